/*
 * Wraps a COM host and forwards four callbacks to it. Each call runs under the shared
 * Domain.CallbackGuard lock and retries after a COMException, sleeping between attempts. It writes
 * an error log if any attempt failed and rethrows the last COMException if every attempt failed.
 * OnGetConnections allows RetryCount attempts, while the three exception callbacks allow
 * ExceptionRetryCount attempts. Both limits and the sleep come from the static settings in
 * HostProxy.
 */
namespace Elnerex.Denali.Client
{
    using System.Threading;
    using System.Runtime.InteropServices;

    internal class DirectoryHostProxy : HostProxy, IGlobalDirectoryHost
    {
#region Members

        /// <summary>
        /// substitute host, COM object
        /// </summary>
        IGlobalDirectoryHost _host;
#endregion

#region Constructors
        /// <summary>
        /// The host is stored without a null check. A null host makes each callback throw
        /// NullReferenceException, which is not retried because only COMException is caught.
        /// </summary>
        public DirectoryHostProxy(IGlobalDirectoryHost host)
        {
            _host = host;
        }
#endregion

#region IGlobalDirectoryHost Methods

        public void OnGetConnections(IGlobalIdentity globalIdentity)
        {
            int retries = 0;
            bool success = false;
            COMException ex = null;

            // Holding the shared lock serializes this call with every other callback that locks
            // Domain.CallbackGuard. The lock stays held through the sleeps, so other threads wait
            // for the whole retry sequence.
            lock (Domain.CallbackGuard)
            {
                // With the default values of 20 attempts and 250 ms, a host that keeps failing
                // holds the lock for about 5 seconds of sleep alone.
                while (retries < RetryCount && !success)
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", () => LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnGetConnections", "COM", "Before OnGetConnections"));
                        _host.OnGetConnections(globalIdentity);
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", () => LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnGetConnections", "COM", "After OnGetConnections"));
                        success = true;
                    }
                    catch (COMException e)
                    {
                        // Other exception types leave the loop immediately and propagate, and the
                        // lock statement releases the lock.
                        retries++;
                        ex = e;
                        success = false;
                        // The sleep also follows the last failed attempt: when retries goes from
                        // 19 to 20, the thread sleeps before the loop condition ends the loop.
                        Thread.Sleep(SleepTimeout);
                        continue;
                    }
                }
            }

            // This fires after any failed attempt, even when a later attempt succeeded and no
            // exception is thrown.
            if (retries > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM", () => LogFormatter.LogWithDescription(LogLevel.LogError, "OnGetConnections(IConnectionList connections) failed", "COM", "OnGetConnections(IConnectionList connections) failed"));
            }

            // ex is set only when a COMException was caught. Rethrowing it with "throw ex" starts
            // its stack trace here.
            if (!success && ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This uses the same pattern but with ExceptionRetryCount. With the defaults of 1000
        /// attempts and 250 ms, a failing host can keep the lock for about 250 seconds.
        /// </summary>
        public void OnWebException(string message)
        {
            int retries = 0;
            bool success = false;
            COMException ex = null;

            lock (Domain.CallbackGuard)
            {
                while (retries < ExceptionRetryCount && !success)
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", () => LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnWebException (GetConnections)", "COM", "Before OnWebException (GetConnections)"));
                        _host.OnWebException(message);
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", () => LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnWebException (GetConnections)", "COM", "After OnWebException (GetConnections)"));
                        success = true;
                    }
                    catch (COMException e)
                    {
                        // success needs no reset here, because it becomes true only after the host
                        // call returns.
                        retries++;
                        ex = e;
                        Thread.Sleep(SleepTimeout);
                        continue;
                    }
                }
            }
            
            if (retries > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM", () => LogFormatter.LogWithDescription(LogLevel.LogError, "OnWebException(string message) failed", "COM", "OnWebException(string message) failed"));
            }
            
            if (!success && ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This follows the same lock, retry, log and rethrow sequence as OnWebException, with the
        /// same attempt limit.
        /// </summary>
        public void OnProxyAuthenticationRequired(string message)
        {
            int retries = 0;
            bool success = false;
            COMException ex = null;

            lock (Domain.CallbackGuard)
            {
                while (retries < ExceptionRetryCount && !success)
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", () => LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnProxyAuthenticationRequired (GetConnections)", "COM", "Before OnProxyAuthenticationRequired (GetConnections)"));
                        _host.OnProxyAuthenticationRequired(message);
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", () => LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnProxyAuthenticationRequired (GetConnections)", "COM", "After OnProxyAuthenticationRequired (GetConnections)"));
                        success = true;
                    }
                    catch (COMException e)
                    {
                        retries++;
                        ex = e;
                        Thread.Sleep(SleepTimeout);
                        continue;
                    }
                }
            }
            
            if (retries > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM", () => LogFormatter.LogWithDescription(LogLevel.LogError, "OnProxyAuthenticationRequired(string message) failed", "COM", "OnProxyAuthenticationRequired(string message) failed"));
            }
            
            if (!success && ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This follows the same lock, retry, log and rethrow sequence as OnWebException, with the
        /// same attempt limit.
        /// </summary>
        public void OnUnauthorizedException(string message)
        {
            int retries = 0;
            bool success = false;
            COMException ex = null;

            lock (Domain.CallbackGuard)
            {
                while (retries < ExceptionRetryCount && !success)
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", () => LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnUnauthorizedException (GetConnections)", "COM", "Before OnUnauthorizedException (GetConnections)"));
                        _host.OnUnauthorizedException(message);
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", () => LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnUnauthorizedException (GetConnections)", "COM", "After OnUnauthorizedException (GetConnections)"));
                        success = true;
                    }
                    catch (COMException e)
                    {
                        retries++;
                        ex = e;
                        Thread.Sleep(SleepTimeout);
                        continue;
                    }
                }
            }
            
            if (retries > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM", () => LogFormatter.LogWithDescription(LogLevel.LogError, "OnUnauthorizedException(string message) failed", "COM", "OnUnauthorizedException(string message) failed"));
            }
            
            if (!success && ex != null)
            {
                throw ex;
            }
        }
#endregion

#region Properties

        /// <summary>
        /// Calls made directly on the returned host skip the lock, the retries and the logging.
        /// </summary>
        public IGlobalDirectoryHost Host
        {
            get { return _host; }
        }
#endregion
    }
}
