using CmnTools.Suice;

namespace TeenPatti.Vibrate
{
	/// <summary>
	/// Provide a service for getting the device vibrate
	/// </summary>
	[ImplementedBy(typeof(ServiceVibrate))]
	public interface IServiceVibrate
	{
		/// <summary>
		/// Vibration reads and sets the on/off flag. Vibrate is a separate call.
		/// </summary>
		bool Vibration { get; set; }
		void Vibrate();
	}
}
