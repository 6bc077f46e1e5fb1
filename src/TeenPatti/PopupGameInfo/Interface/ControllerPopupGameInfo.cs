/*
 * Fills the table info popup from the packets that carry the table configuration. SM_TABLE_INFO
 * sets the labels and the title, and SM_GAME_CONFIG_UPDATE refreshes the labels only. Every view
 * write is wrapped in ExecuteWhenPopupIsEnabled. The close button and the background both close
 * the popup, and it is disabled along with the game table view.
 */
using System;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Locale;
using BranoVex.Network.Packets;
using CmnTools.Suice;
using TeenPatti.Game;
using TeenPatti.GameTable.Interface;
using TeenPatti.Interface;
using TeenPatti.Network.Packets;
using UnityEngine;

namespace TeenPatti.PopupGameInfo.Interface
{
  [Singleton]
  public class ControllerPopupGameInfo : GuiPopupController, IControllerPopupGameInfo
  {
    [Inject]
    public ControllerPopupGameInfo(IGuiService guiService)
      : base(guiService)
    {
    }

    protected override void SetupInterface()
    {
      View.GetElement<IElementButton>(ElementsGameInfo.ButtonClose).Register(OnClickCancel);
      // The background texture is registered as a button, so tapping outside the content closes
      // the popup as well.
      View.GetElement<IElementButton>(ElementsGameInfo.TextureBackground).Register(OnClickCancel);
      GuiService.RegisterViewOnDisabledEvent<ControllerGameTable>(Disable);
    }

    [PacketListener]
    public void OnGameConfigUpdate(SM_GAME_CONFIG_UPDATE packet)
    {
      // A config update changes the bet labels but leaves the title as set by the last table info
      // packet.
      UpdateFromConfig(packet.config);
    }

    [PacketListener]
    public void OnTableInfo(SM_TABLE_INFO packet)
    {
      UpdateFromConfig(packet.config);
      // Any sngTemplateId above zero marks the table as a tournament for the title.
      SetTitle(packet.gameType, (packet.sngTemplateId > 0), packet.config.isLimited);
    }

    private void UpdateFromConfig(TeenpattiGameConfig config)
    {
      GuiService.ExecuteWhenPopupIsEnabled<ControllerPopupGameInfo>((Action) (() => {
        this.View.GetElement<IElementLabel>(ElementsGameInfo.LabelBlindLimit).SetText(config.blindRounds);
        this.View.GetElement<IElementLabel>(ElementsGameInfo.LabelBootAmount).SetText(config.boot);

        // On unlimited tables both the max bet and the pot limit show the text "not limited"
        // instead of the config values.
        if (!config.isLimited)
        {
          this.View.GetElement<IElementLabel>(ElementsGameInfo.LabelMaxBet).SetText("not limited");
          this.View.GetElement<IElementLabel>(ElementsGameInfo.LabelPotLimit).SetText("not limited");
        }
        else
        {
          this.View.GetElement<IElementLabel>(ElementsGameInfo.LabelMaxBet).SetText(config.maxBet);
          this.View.GetElement<IElementLabel>(ElementsGameInfo.LabelPotLimit).SetText(config.potLimit);
        }
      }));
    }

    private void SetTitle(TeenPattiGameType gameType, bool isTournament, bool isLimit)
    {
      GuiService.ExecuteWhenPopupIsEnabled<ControllerPopupGameInfo>((Action) (() =>
      {
        string labelString = string.Empty;
        switch (gameType)
        {
          // TEENPATTI shares the default branch, so any unlisted game type is titled "Normal
          // Table".
          case TeenPattiGameType.TEENPATTI:
          default:
            labelString = "Normal Table";
            break;
          case TeenPattiGameType.BEST_OF_FOUR:
            labelString = "4 Card";
            break;
          case TeenPattiGameType.IMAGINE_ONE:
            labelString = "2 Card";
            break;
          case TeenPattiGameType.ROYAL_TEENPATTI:
            labelString = "Royal";
            break;
          case TeenPattiGameType.MUFLIS:
            labelString = "Muflis";
            break;
        }
        // The later checks override the game type name. A Muflis limited table shows "Muflis", a
        // Muflis non-limited table shows "No-Limit/High Limit Table", and any tournament shows
        // "Tournament" whatever its type or limit.
        if (isTournament)
          labelString = "Tournament";
        else if (!isLimit)
          labelString = "No-Limit/High Limit Table";

        this.View.GetElement<IElementLabel>(ElementsGameInfo.LabelTitle).SetText(labelString);
      }));
    }

    public override Enum GetViewName()
    {
      return (Enum) SceneNames.ViewPopupGameInfo;
    }
  }
}
