/*
 * Sets up the SNG waiting popup from one template and an array of waiting players.
 */
using CmnTools.Suice;

namespace TeenPatti.SNG
{
	[ImplementedBy(typeof(ControllerPopupWaitingSng))]
	public interface IControllerPopupWaitingSng
	{
		void SetupWaitingSng(
			ISNGTemplateData template,  
			ISngWaitingPlayerInfo [] players);
	}
}
