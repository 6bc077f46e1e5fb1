/*
 * Join-SNG popup controller that can be shown and hidden and is given an array of SNG templates to
 * keep; bound to ControllerPopupJoinSNG.
 */
using CmnTools.Suice;
using BranoVex.Animation.Tween;
using BranoVex.Interface.PoolManager;
using BranoVex.Interface;
using BranoVex.Interface.Controller;
using TeenPattiStars.Interface.Views;

namespace TeenPatti.SNG
{
	[ImplementedBy(typeof(ControllerPopupJoinSNG))]
	public interface IControllerPopupJoinSNG
	{
		void Show();
		void Hide();
		void SaveSNGTemplateData(ISNGTemplateData[] templates);
	}
}
