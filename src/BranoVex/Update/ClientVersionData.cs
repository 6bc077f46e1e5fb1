using BranoVex.Network;
namespace BranoVex.Update
{
	/// <summary>
	/// This interface has no leading I. A client below MinVersion is forced to update, while one
	/// below LatestVersion is only out of date.
	/// </summary>
	public interface ClientVersionData
	{
		/// <summary>
		/// The source from which the client data pertains
		/// </summary>
		ClientSource ClientSource { get; }

		/// <summary>
		/// The minimum version before an update is forced
		/// </summary>
		int MinVersion { get; }

		/// <summary>
		/// The latest version.
		/// </summary>
		int LatestVersion { get; }
	}
}
