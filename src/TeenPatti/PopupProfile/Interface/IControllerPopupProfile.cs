/*
 * Profile popup that adds a write-only seat index and a readable, writable player id to the common
 * profile popup.
 */
using CmnTools.Suice;
using BranoVex.Interface.Common.PopupProfile;
using UnityEngine;

namespace TeenPatti.PopupProfile.Interface
{
	[ImplementedBy(typeof(ControllerPopupProfile))]
	public interface IControllerPopupProfile: ICommonControllerPopupProfile
	{
		int SeatIndex { set; }
		long PlayerId { get; set; }
	}
}
