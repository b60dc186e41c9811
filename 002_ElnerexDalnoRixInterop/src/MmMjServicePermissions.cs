/*
 * One bit per permission, from 0x01 to 0x10, and the bits combine; all five give 0x1F.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMjServicePermissions
	{
		mmMjServicePermissionNone = 0,
		mmMjServicePermissionRead = 0x00000001,
		mmMjServicePermissionWrite = 0x00000002,
		mmMjServicePermissionCreate = 0x00000004,
		mmMjServicePermissionDelete = 0x00000008,
		mmMjServicePermissionShare = 0x00000010,
	}
}
