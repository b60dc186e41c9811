/*
 * Holds mutable static retry settings; changing them affects all proxies.
 */
namespace Elnerex.Denali.Client
{
    class HostProxy
    {
        public static int SleepTimeout = 250;
        public static int RetryCount = 20;
        public static int ExceptionRetryCount = 1000;
    }
}
