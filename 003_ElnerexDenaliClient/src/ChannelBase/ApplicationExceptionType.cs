namespace Elnerex.Denali.Client.ChannelBase
{
    /// <summary>
    /// The kinds of application fault (SOAP fault codes) that the server answers with.
    /// </summary>
    public enum ApplicationExceptionType
    {
        Fatal = 0,
        Critical,
        Rerun,
        Ignore,
        Immutable,
        LockedByAnotherUser,
        ContinueOnlineIdMismatch,
        FailedAuthentication,
        AccessDenied,
        AccessDeniedCredentialsNotValid,
        AccessDeniedUserDisabled,
        AccessDeniedDomainDisabled,
        AccessDeniedRetrieveOnlyDomain,
        AccessDeniedNewRootOccurrence
    }
}
