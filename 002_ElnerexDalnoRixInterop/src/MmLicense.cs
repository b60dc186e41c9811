/*
 * Invalid (0) or professional (1); an unset value reads as invalid.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmLicense
	{
		mmLicenseInvalid = 0,
		mmLicenseProfessional = 1,
	}
}
