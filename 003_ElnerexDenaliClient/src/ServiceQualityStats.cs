/*
 * Carries service quality figures to COM callers as plain get/set pairs. The last network and
 * server delays are whole numbers, and the average, mean and overall round-trip delays are floats.
 * The class does no measuring or arithmetic of its own, so whatever code sets the values decides
 * them. A getter returns exactly what its setter last stored, or zero if the setter was never
 * called.
 */
namespace Elnerex.Denali.Client
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The delays of the polls since the last GetServiceQualityStats, in milliseconds.
	/// </summary>
	[Guid("E1A521BF-001B-469F-8B51-F5C2BC438E6F")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IServiceQualityStats
	{
		/// <summary>
		/// The interface is IUnknown-only, so COM callers bind to the order of these methods;
		/// reordering or inserting members shifts the slots that existing clients call.
		/// </summary>
		int GetLastNetworkDelay();
		void SetLastNetworkDelay(int delay);
		int GetLastServerDelay();
		void SetLastServerDelay(int delay);
		float GetAverageNetworkDelay();
		void SetAverageNetworkDelay(float delay);
		float GetMeanNetworkDelay();
		void SetMeanNetworkDelay(float delay);
		float GetAverageServerDelay();
		void SetAverageServerDelay(float delay);
		float GetMeanServerDelay();
		void SetMeanServerDelay(float delay);
		float GetOveralRoundTripDelay();
		void SetOveralRoundTripDelay(float delay);
	}

	/// <summary>
	/// ClassInterfaceType.None means COM clients reach this class only through
	/// IServiceQualityStats, so a new figure needs a get/set pair in the interface as well as here.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), Guid("E1A521BF-001C-469F-8B51-F5C2BC438E6F")]
	public class ServiceQualityStats : IServiceQualityStats
	{
		private int _lastNetworkDelay;
		private int _lastServerDelay;
		private float _averageNetworkDelay;
		private float _meanNetworkDelay;
		private float _averageServerDelay;
		private float _meanServerDelay;
		private float _overalRoundTripDelay;

		public int GetLastNetworkDelay() { return _lastNetworkDelay; }
		public void SetLastNetworkDelay(int delay) { _lastNetworkDelay = delay; }
		public int GetLastServerDelay() { return _lastServerDelay; }
		public void SetLastServerDelay(int delay) { _lastServerDelay = delay; }
		public float GetAverageNetworkDelay() { return _averageNetworkDelay; }
		public void SetAverageNetworkDelay(float delay) { _averageNetworkDelay = delay; }
		public float GetMeanNetworkDelay() { return _meanNetworkDelay; }
		public void SetMeanNetworkDelay(float delay) { _meanNetworkDelay = delay; }
		public float GetAverageServerDelay() { return _averageServerDelay; }
		public void SetAverageServerDelay(float delay) { _averageServerDelay = delay; }
		public float GetMeanServerDelay() { return _meanServerDelay; }
		public void SetMeanServerDelay(float delay) { _meanServerDelay = delay; }
		public float GetOveralRoundTripDelay() { return _overalRoundTripDelay; }
		public void SetOveralRoundTripDelay(float delay) { _overalRoundTripDelay = delay; }
	}
}
