/*
 * Chat popup controller that extends the common one with a method to send a message string.
 */
using CmnTools.Suice;
using BranoVex.Interface.Common.PopupChat;

namespace TeenPatti.PopupChat.Interface
{
	[ImplementedBy(typeof(ControllerPopupChat))]
	public interface IControllerPopupChat: ICommonControllerPopupChat
	{
		void SendMessage(string message);
	}
}
