/*
 * Tells a file (0) from a folder (1), with bounds over both.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmFileCustomPropertyType
	{
		mmFileCustomPropertyTypeFile = 0,
		mmFileCustomPropertyTypeFolder = 1,

		MM_FILE_CUSTOMPROPERTY_TYPE_LOWER_ENUM = mmFileCustomPropertyTypeFile,
		MM_FILE_CUSTOMPROPERTY_TYPE_UPPER_ENUM = mmFileCustomPropertyTypeFolder
	}
}
