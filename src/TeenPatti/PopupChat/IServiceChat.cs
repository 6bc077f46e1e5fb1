/*
 * Adds a readable and writable chat-enabled flag to the common chat service.
 */
using BranoVex.Chat;
using CmnTools.Suice;

namespace TeenPatti.PopupChat
{
	[ImplementedBy(typeof(ServiceChat))]
	public interface IServiceChat: ICommonServiceChat
	{
        bool ChatEnabled { get; set; }
    }
}
