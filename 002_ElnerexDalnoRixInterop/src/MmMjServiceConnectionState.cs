/*
 * Connection states from offline at 0 to disconnecting at 4; offline is the default.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMjServiceConnectionState
	{
		mmMjServiceConnectionStateOffline = 0,
		mmMjServiceConnectionStateSigningIn = 1,
		mmMjServiceConnectionStateConnecting = 2,
		mmMjServiceConnectionStateConnected = 3,
		mmMjServiceConnectionStateDisconnecting = 4,
	}
}
