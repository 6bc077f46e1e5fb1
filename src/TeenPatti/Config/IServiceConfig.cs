using System;
using CmnTools.Suice;
using BranoVex.Data;
using TeenPatti.Network.Packets;

namespace TeenPatti.Config
{
	/// <summary>
	/// Interface for a service which provides a single point of truth for the various application config data on the client.
	/// </summary>
	[ImplementedBy( typeof(ServiceConfig) )]
	public interface IServiceConfig
	{
		/// <summary>
		/// Gets the main server config data.
		/// </summary>
		/// <returns>Sm config.</returns>
		SM_CONFIG GetConfig ();

		/// <summary>
		/// Gets the InitConfig object.
		/// </summary>
		/// <value>The init config object.</value>
		InitConfig initConfig{ get; }

		/// <summary>
		/// A container for the value it takes to reward someone the FB bonus for connecting.
		/// </summary>
		/// <value>The FB connect bonus.</value>
		DataContainer<Int32> FBConnectBonus{ get; }
	}
}
