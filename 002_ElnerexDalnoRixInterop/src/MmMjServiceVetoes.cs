/*
 * Each bit blocks one service action, and named groups or related bits together.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMjServiceVetoes
	{
		mmMjServiceVetoNone = 0,
		mmMjServiceVetoInviteOwner = 0x00000001,
		mmMjServiceVetoInviteAdmin = 0x00000002,
		mmMjServiceVetoInviteMember = 0x00000004,
		mmMjServiceVetoInviteGuest = 0x00000008,
		/// <summary>
		/// Invite is 0xF, the four invite bits, so (x &amp; Invite) != 0 holds when any one of them
		/// is set.
		/// </summary>
		mmMjServiceVetoInvite = (mmMjServiceVetoInviteOwner |
								 mmMjServiceVetoInviteAdmin | mmMjServiceVetoInviteMember | mmMjServiceVetoInviteGuest),
		mmMjServiceVetoCreateMap = 0x000000010,
		mmMjServiceVetoCreateDoc = 0x000000020,
		mmMjServiceVetoCreateFolder = 0x000000040,
		mmMjServiceVetoShareMemberEdit = 0x000000100,
		mmMjServiceVetoShareMember = 0x000000200,
		mmMjServiceVetoShareGuestEdit = 0x000000400,
		mmMjServiceVetoShareGuest = 0x000000800,
		/// <summary>
		/// Share equals 0xF00, the four share bits from 0x100 to 0x800.
		/// </summary>
		mmMjServiceVetoShare = (mmMjServiceVetoShareMemberEdit | mmMjServiceVetoShareMember |
								mmMjServiceVetoShareGuestEdit | mmMjServiceVetoShareGuest),
		/// <summary>
		/// Edit through Destroy take one bit each, from 0x1000 up to 0x80000.
		/// </summary>
		mmMjServiceVetoEdit = 0x000001000,
		mmMjServiceVetoRename = 0x000002000,
		mmMjServiceVetoVersion = 0x000004000,
		mmMjServiceVetoCheckOut = 0x000008000,
		mmMjServiceVetoShowDeleted = 0x000010000,
		mmMjServiceVetoSoftDelete = 0x000020000,
		mmMjServiceVetoUndelete = 0x000040000,
		mmMjServiceVetoDestroy = 0x000080000,
	}
}
