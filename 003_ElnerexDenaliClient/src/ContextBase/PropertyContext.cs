namespace Elnerex.Denali.Client.ContextBase
{
    /// <summary>
    /// The enum of contexts used to access properties in a property container.
    /// </summary>
    internal enum PropertyContext
    {
        /// <summary>
        /// Private access to the map.
        /// </summary>
        Private = 0,

        /// <summary>
        /// Access to the map while checked out.
        /// </summary>
        Active,

        /// <summary>
        /// The session version of the map of a collaborative subscription.
        /// </summary>
        Shared,

        /// <summary>
        /// The public version of the map.
        /// </summary>
        Public,

        /// <summary>
        /// Access to the isolated map container.
        /// </summary>
        Isolated
    }
}
