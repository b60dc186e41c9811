namespace Elnerex.Denali.Client
{
	/// <summary>
	/// The library's message strings.
	/// </summary>
	internal static class Resources
	{
		internal const string ErrorWeightingCountExceededMax = "The number of objects to weight exceeds the maximum count of weights (4294967295).";
	}
}
