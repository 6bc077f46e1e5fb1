/*
 * Runs the table chat popup. An outgoing message is sent to the server as a
 * CM_SEND_CHAT_MESSAGE_TO_TABLE packet. It is then echoed locally into this popup and onto the
 * game table, and the popup closes. Incoming EventChatMessage events, such as those that
 * ServiceChat broadcasts from server packets, are added to the popup only when they come from
 * another seat. The popup is disabled whenever the game table view is disabled.
 */
using CmnTools.Advertisement;
using CmnTools.Plugins.AntiAbuse;
using CmnTools.Suice;
using BranoVex;
using BranoVex.Chat;
using BranoVex.EventDispatcher;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.Common.PopupChat;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Player;
using TeenPatti.GameTable;
using TeenPatti.GameTable.Close;
using TeenPatti.GameTable.Constants;
using TeenPatti.GameTable.Interface;
using TeenPatti.Interface;
using TeenPatti.Network.Packets;
using System;
using UnityEngine;

namespace TeenPatti.PopupChat.Interface
{
  [Singleton]
  public class ControllerPopupChat : CommonControllerPopupChat, IControllerPopupChat, ICommonControllerPopupChat
  {
   
    private readonly IConnection connection;
    private readonly IPlayerService servicePlayer;
    private readonly IServiceGameTable serviceGameTable;
    private readonly IControllerGameTable controllerGameTable;
    /// <summary>
    /// Hex colour given to each locally echoed message; ServiceChat uses the same literal for
    /// received messages.
    /// </summary>
    private readonly string chatColorCode = "#01bafa";

    [Inject]
    public ControllerPopupChat(IGuiService guiService,
      IConnection connection,
      IServiceGameTable serviceGameTable,
      IPlayerService servicePlayer,
      IControllerGameTable controllerGameTable)
      : base(guiService)
    {
    
      this.connection = connection;
      this.servicePlayer = servicePlayer;
      this.serviceGameTable = serviceGameTable;
      this.controllerGameTable = controllerGameTable;
    }

    protected override void SetupInterface()
    {
      base.SetupInterface();
      // Ties this popup's lifetime to the game table, so leaving the table also disables the chat
      // popup.
      this.GuiService.RegisterViewOnDisabledEvent<ControllerGameTable>(this.Disable);
    }
    public override void SendMessage(string message)
    {
      // Only the text in the packet is passed through ReplaceAbusiveWords; the local echo below is
      // built from the message as it was passed in.
      this.connection.SendPacket(new CM_SEND_CHAT_MESSAGE_TO_TABLE()
      {
        message = message.ReplaceAbusiveWords()
      });
      // The sender is identified by this client's seat index and display name, matching the seat
      // check in ReceiveChatMessage.
      EventChatMessage evt = new EventChatMessage()
      {
        Message = (IChatMessage) new ChatMessage(this.serviceGameTable.MyPlayerSeatIndex, this.servicePlayer.MyPlayerData.PlayerInfo.DisplayName.Data, message, chatColorCode)
      };
      this.AddChatMessage(evt);
      // The same event object goes to the game table controller, so the message appears in the
      // popup history and on the table.
      this.controllerGameTable.DisplayChatMessage(evt);

      this.GuiService.ClosePopup<ControllerPopupChat>();
    }
    [EventListener]
    public void ReceiveChatMessage(EventChatMessage chat)
    {
      this.GuiService.ExecuteWhenPopupIsEnabled<ControllerPopupChat>((Action) (() =>
      {
        // Own-seat messages are skipped because SendMessage already added them locally, which
        // keeps them from showing twice. Convert.ToByte throws if SeatIndex does not fit in 0 to
        // 255.
        if (this.serviceGameTable.IsMyPlayer(System.Convert.ToByte(chat.Message.SeatIndex)))
          return;
        this.AddChatMessage(chat);
      }));
    }

    public override void ClearChatWindow()
    {
      // Wipes the whole chat history label. ServiceChat calls this when the table id changes.
      this.GuiService.ExecuteWhenPopupIsEnabled<ControllerPopupChat>((Action) (() => this.View.GetElement<IElementLabel>(ElementsPopupChat.LabelChatWindow).ClearText()));
    }

    public override Enum GetViewName()
    {
      return (Enum) SceneNames.ViewPopupChat;
    }
  }
}
