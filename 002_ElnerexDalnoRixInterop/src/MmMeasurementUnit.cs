/*
 * Five units, from millimetres at 0 to pixels at 4, with bounds over all five.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMeasurementUnit
	{
		mmMeasurementUnitMillimeters = 0,
		mmMeasurementUnitCentimeters = 1,
		mmMeasurementUnitInches = 2,
		mmMeasurementUnitPoints = 3,
		mmMeasurementUnitPixels = 4,
		MM_MEASUREMENT_LOWER_ENUM = mmMeasurementUnitMillimeters,
		MM_MEASUREMENT_UPPER_ENUM = mmMeasurementUnitPixels
	}
}
