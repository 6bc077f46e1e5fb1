/*
 * Tracks incoming game requests (invitations to join a table) and sends this player's own requests
 * and responses. Pending requests live in the inherited gameRequests dictionary keyed by requester
 * id. The dictionary is filled from SM_GAME_REQUESTS, emptied on disconnection and reduced when
 * the player responds. After additions and responses a GameRequestSettings event carries a count
 * to listeners. The id of the table from the last SM_TABLE_INFO is kept, so SendRequest(friendId)
 * invites a friend to the current table. Failed accepts are reported through generic popups.
 */
using System.Collections.Generic;
using BranoVex.Interface;
using System;
using System.Linq;
using BranoVex.Data;
using BranoVex.Interface.Views;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.EventDispatcher;
using BranoVex.Network.Event;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Request;
using TeenPatti.Network.Packets;
using TeenPatti.GameRequests;
using TeenPatti.Lobby.Service;
using UnityEngine;
using TeenPatti.GameRequest;
using CmnTools.Suice;

namespace TeenPatti.PopupGameRequest
{
  [Singleton]
  public class TeenPattiGameRequest : ServiceGameRequest, IServiceGameRequest
  {
    private readonly IGuiService guiService;
    private readonly IServiceLobby serviceLobby;
    private readonly IGlobalEventDispatcher eventDispatcher;
        private readonly TeenPatti.GameTable.Interface.IControllerSubViewGameTableTopHud gameTableTopHud;
    /// <summary>
    /// Stays 0 until the first SM_TABLE_INFO packet arrives. Requests sent before then carry table
    /// id 0.
    /// </summary>
    private long tableId;

    [Inject]
    public TeenPattiGameRequest(IConnection connection, IGlobalEventDispatcher eventDispatcher, IGuiService guiService, IServiceLobby serviceLobby, TeenPatti.GameTable.Interface.IControllerSubViewGameTableTopHud gameTableTopHud)
      : base(connection, eventDispatcher)
    {
      this.guiService = guiService;
      this.serviceLobby = serviceLobby;
      this.gameTableTopHud = gameTableTopHud;
      this.eventDispatcher = eventDispatcher;
    }

    [EventListener]
    private void EventOnDisconnection(EventDisconnectedFromServer evt)
    {
      // Pending requests are dropped on disconnection and are not kept across reconnects.
      this.ClearPendingRequests();
    }

    [PacketListener]
    private void OnGameRequestAcceptResponse(SM_ACCEPT_GAME_REQUEST_RESPONSE packet)
    {
      // Only these three responses show a popup; any other response value is ignored here.
      switch (packet.response)
      {
        case GameRequestResponseType.NOT_IN_GAME:
          guiService.ShowGenericPopup(new PopupCommonMessageData(
                          GameDataKeyHelper.ToLocalizationText(GameDataKey.GameRequest_JoinFailed_Title),
                          GameDataKeyHelper.ToLocalizationText(GameDataKey.GameRequest_JoinFailed_NotInTable_Message),
                          GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonOk), true));
          break;
        case GameRequestResponseType.NOT_ONLINE:
          guiService.ShowGenericPopup(new PopupCommonMessageData(
                          GameDataKeyHelper.ToLocalizationText(GameDataKey.GameRequest_JoinFailed_Title),
                          GameDataKeyHelper.ToLocalizationText(GameDataKey.GameRequest_JoinFailed_NotOnline_Message),
                          GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonOk), true));
          break;
        case GameRequestResponseType.TABLE_FULL:
          guiService.ShowGenericPopup(new PopupCommonMessageData(
                        GameDataKeyHelper.ToLocalizationText(GameDataKey.GameRequest_JoinFailed_Title),
                        GameDataKeyHelper.ToLocalizationText(GameDataKey.GameRequest_JoinFailed_FullTable_Message),
                        GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonOk), true));
          break;
      }
    }

        [PacketListener]
        private void EventOnReceivedGameRequest(SM_GAME_REQUESTS packet)
        {
            UnityEngine.Debug.Log("Received game requests TeenPattiGameRequest : " + packet.gameRequests.Count<TeenPatti.Network.Packets.GameRequest>().ToString());

            // gameRequests and creationTimestamps are parallel arrays. Entry i of the timestamps
            // becomes the PendingSince of request i, so the timestamps must have at least as many
            // entries.
            for (int index = 0; index < packet.gameRequests.Count<TeenPatti.Network.Packets.GameRequest>(); ++index)
            {
                IGameRequest gameRequest = (IGameRequest) packet.gameRequests[index];
                gameRequest.PendingSince = packet.creationTimestamps[index];
                this.SaveGameRequest(gameRequest);
            }
            // The count broadcast is the packet's length, not the stored total. Example: a packet
            // with 3 requests, two of them from one requester, stores 2 entries but announces 3.
            this.eventDispatcher.BroadcastEvent(new GameRequestSettings(packet.gameRequests.Length));
        }

        private void SaveGameRequest(IGameRequest gameRequest)
        {
            Debug.Log("Adding new game request from: " +  gameRequest.RequesterId + " for table: " + gameRequest.TableId);
            // Only one request per requester is kept; a newer request from the same requester
            // replaces the older one.
            if (this.gameRequests.ContainsKey(gameRequest.RequesterId))
                this.gameRequests[gameRequest.RequesterId] = gameRequest;
            else
                this.gameRequests.Add(gameRequest.RequesterId, gameRequest);
        }

        public List<IGameRequest> GetPendingRequests()
        {
            // Returns a new list in dictionary enumeration order, so callers may change it without
            // touching the stored requests.
            return this.gameRequests.Values.ToList<IGameRequest>();
        }

        public int GetPendingRequestsCount()
        {
            return this.Count;
        }

        private void ClearPendingRequests()
        {
            this.gameRequests.Clear();
        }

        [PacketListener]
        public void OnTableInfoPacket(SM_TABLE_INFO packet)
        {
            this.tableId = packet.id;
        }

        /// <summary>
        /// Uses the table id remembered from the last table info packet.
        /// </summary>
        public void SendRequest(long friendId)
    {
      this.SendRequest(this.tableId, friendId);
    }

        public void SendRequest(long tableId, long friendId)
        {
            this.connection.SendPacket(new CM_SEND_GAME_REQUEST()
            {
                tableId = tableId,
                friendId = friendId
            });
        }

        public void SendRequestResponse(IGameRequest gameRequest, bool accepted)
        {
            // The request is removed locally before the response is sent, so the count broadcast
            // below already excludes it.
            if (this.gameRequests.ContainsKey(gameRequest.RequesterId))
                this.gameRequests.Remove(gameRequest.RequesterId);
            this.connection.SendPacket(new CM_GAME_REQUEST_RESPONSE()
            {
                accept = accepted,
                gameRequest = (TeenPatti.Network.Packets.GameRequest) gameRequest

            });
            this.eventDispatcher.BroadcastEvent(new GameRequestSettings(this.gameRequests.Count<KeyValuePair<long, IGameRequest>>()));
        }

        /// <summary>
        /// The explicit interface members from here on forward to the inherited ServiceGameRequest
        /// navigation and response methods.
        /// </summary>
        IGameRequest IServiceGameRequest.GetNextRequest()
    {
      return this.GetNextRequest();
    }

    IGameRequest IServiceGameRequest.GetFirstRequest()
    {
      return this.GetFirstRequest();
    }

    IGameRequest IServiceGameRequest.GetPreviousRequest()
    {
      return this.GetPreviousRequest();
    }

    IGameRequest IServiceGameRequest.GetCurrentOrNextRequest()
    {
      return this.GetCurrentOrNextRequest();
    }

    void IServiceGameRequest.RespondToCurrentRequest(bool accept)
    {
      this.RespondToCurrentRequest(accept);
    }

    void IServiceGameRequest.SendGameInvitationResponse(long friendId, bool accepted)
    {
      this.SendGameInvitationResponse(friendId, accepted);
    }

    int IServiceGameRequest.Count
    {
      get
      {
        return this.Count;
      }
    }
  }
}
