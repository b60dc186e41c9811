/*
 * Object kinds as single bits from 0x001 to 0x100, where the singular and plural forms each get
 * their own bit and Any is 0.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMjServiceObjectType
	{
		mmMjServiceObjectTypeAny = 0x000,
		mmMjServiceObjectTypeFile = 0x001,
		mmMjServiceObjectTypeFiles = 0x002,
		mmMjServiceObjectTypeFolder = 0x004,
		mmMjServiceObjectTypeFolders = 0x008,
		mmMjServiceObjectTypeFileVersion = 0x010,
		mmMjServiceObjectTypeFileVersions = 0x020,
		mmMjServiceObjectTypeAccount = 0x040,
		mmMjServiceObjectTypeAccounts = 0x080,
		mmMjServiceObjectTypeUser = 0x100,
		MM_MJSERVICE_OBJECT_TYPE_LOWER_ENUM = mmMjServiceObjectTypeAny,
		/// <summary>
		/// UPPER ors every member into 0x1FF, which is 511; Any adds nothing because it is 0, and a
		/// new bit above 0x100 would fall outside the mask.
		/// </summary>
		MM_MJSERVICE_OBJECT_TYPE_UPPER_ENUM = mmMjServiceObjectTypeAny |
											  mmMjServiceObjectTypeFile |
											  mmMjServiceObjectTypeFiles |
											  mmMjServiceObjectTypeFolder |
											  mmMjServiceObjectTypeFolders |
											  mmMjServiceObjectTypeFileVersion |
											  mmMjServiceObjectTypeFileVersions |
											  mmMjServiceObjectTypeAccount |
											  mmMjServiceObjectTypeAccounts |
											  mmMjServiceObjectTypeUser
	}
}
