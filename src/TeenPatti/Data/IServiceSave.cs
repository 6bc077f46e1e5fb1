using System;
using CmnTools.Suice;

namespace TeenPatti.Data
{
	/// <summary>
	/// Avatar mode changes go through SetAvatarMode, while personalization has a public setter.
	/// </summary>
	[ImplementedBy(typeof(ServiceSave))]
	public interface IServiceSave
	{
		/// <summary>
		/// Event fired when changing between avatar modes or personalization modes.
		/// </summary>
		event Action<Boolean> AvatarModeEvent;

		/// <summary>
		/// Returns true if avatar mode is enabled, false otherwise
		/// </summary>
		Boolean IsAvatarOn{ get; }

		/// <summary>
		/// Sets the avatar mode to on or off
		/// </summary>
		/// <param name="isAvatarOn">If set to <c>true</c> is avatar is displayed next to hud, otherwise it is not.</param>
		void SetAvatarMode(Boolean isAvatarOn);

		/// <summary>
		/// Sets the personalization on or off mode.
		/// </summary>
		/// <value><c>true</c> if is personalization on; otherwise, <c>false</c>.</value>
		Boolean IsPersonalizationOn{ get; set;}

		/// <summary>
		/// Whether or not the user is a paying user
		/// </summary>
		Boolean IsPayingUser{ get; }
	}
}
