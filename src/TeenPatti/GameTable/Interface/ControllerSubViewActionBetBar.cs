/*
 * Drives the local player's action bar at the table. Packet listeners keep the game id, pot limit
 * and a running pot total. RefreshButtons is given the show options and bet settings from outside,
 * and StateMachineActionBetBar decides which buttons appear. Each click handler sends a bet, fold,
 * show or side-show packet carrying the stored game id. RefreshButtons sets betSettings and
 * OnDisabled clears it, so handlers that call CheckBetSettings only work between a refresh and the
 * next disable; betting and show also raise HasBetEvent before the bar disables itself.
 */
using System;
using System.Linq;
using CmnTools.Suice;
using BranoVex.Audio;
using TeenPatti.Audio;
using TeenPatti.Network.Packets;
using BranoVex.Network;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Network.Packets;
using TeenPatti.Game;
using TeenPatti.GameTable.ActionBetBar;

namespace TeenPatti.GameTable.Interface
{
	[Singleton]
	public sealed class ControllerSubViewActionBetBar : GuiSubViewController<ControllerSubViewMyPlayerHud, IControllerSubViewActionBetBar>, IControllerSubViewActionBetBar
	{
		public event Action HasBetEvent;

		private readonly IConnection connection;
		private readonly IServiceAudio serviceAudio;

		private readonly StateMachineActionBetBar betBar = new StateMachineActionBetBar();
		/// <summary>
		/// Sized to the number of TypeButton values and indexed by each value cast to int, so the
		/// values must run from zero without gaps; SetupInterface never fills the NONE slot and
		/// RefreshButtons skips it.
		/// </summary>
		private readonly IElementButton[] buttonCollection = new IElementButton[Enum.GetValues(typeof(TypeButton)).Length];
		private readonly TypeButton[] betButtons = new TypeButton[]
		{
			TypeButton.CHAAL,
			TypeButton.BLIND,
			TypeButton.ALL_IN,
			TypeButton.BET_ADD,
			TypeButton.BET_MINUS
		};

		/// <summary>
		/// Extra minus button, shown only when the bet settings report a raised all-in; it shares
		/// OnClickBetMin with the regular minus button.
		/// </summary>
		private IElementButton betMinAllButton;

		/// <summary>
		/// Blind, all-in and chaal amount labels; RefreshButtons sets all three to the same amount.
		/// </summary>
		private IElementLabel[] labelBetAmounts = new IElementLabel[3];

		private long gameId;
		private ShowOptions showOptions;
		private ManagerActiveBetSettings betSettings;
		private long potLimit;
		/// <summary>
		/// Running pot total: reset on game start, increased by every SM_BET, and replaced by the
		/// server's total on reconnect.
		/// </summary>
		private long mainPotAmount;

		[Inject]
		public ControllerSubViewActionBetBar(IGuiService guiService, IConnection connection, IServiceAudio serviceAudio) : base(guiService)
		{
			this.connection = connection;
			this.serviceAudio = serviceAudio;
		}

		protected override void SetupInterface()
		{
			this.buttonCollection[(int)TypeButton.CHAAL] = RegisterButton(ElementsActionBetBar.ElementButtonChaal, OnClickChaal);
			this.buttonCollection[(int)TypeButton.PACK] = RegisterButton(ElementsActionBetBar.ElementButtonPack, OnClickPack);
			this.buttonCollection[(int)TypeButton.BET_ADD] = RegisterButton(ElementsActionBetBar.ElementButtonBetAdd, OnClickBetAdd);
			this.buttonCollection[(int)TypeButton.BET_MINUS] = RegisterButton(ElementsActionBetBar.ElementButtonBetMinus, OnClickBetMin);
			this.buttonCollection[(int)TypeButton.ALL_IN] = RegisterButton(ElementsActionBetBar.ElementButtonAllIn, OnClickAllIn);
			this.buttonCollection[(int)TypeButton.SHOW] = RegisterButton(ElementsActionBetBar.ElementButtonShow, OnClickShow);
			this.buttonCollection[(int)TypeButton.SIDE_SHOW] = RegisterButton(ElementsActionBetBar.ElementButtonSideShow, OnClickSideShow);
			this.buttonCollection[(int)TypeButton.BLIND] = RegisterButton(ElementsActionBetBar.ElementButtonBlind, OnClickBlind);
			this.betMinAllButton = RegisterButton(ElementsActionBetBar.ElementButtonBetAllInMinus, this.OnClickBetMin);

			labelBetAmounts[0] =  View.GetElement<IElementLabel>(ElementsActionBetBar.ElementLabelBetAmountBlind);
			labelBetAmounts[1] =  View.GetElement<IElementLabel>(ElementsActionBetBar.ElementLabelBetAmountAllIn);
			labelBetAmounts[2] =  View.GetElement<IElementLabel>(ElementsActionBetBar.ElementLabelBetAmountChaal);
			// Disable is queued to run when the game table view is enabled, so the bar starts
			// hidden when the table opens.
			GuiService.ExecuteWhenViewIsEnabled<ControllerGameTable>(Disable);
		}

		/// <summary>
		/// Two listeners take SM_GAME_START: this one stores the game id, and OnGameStart resets
		/// the pot total.
		/// </summary>
		[PacketListener]
		private void OnGameStartPacket(SM_GAME_START packet)
		{
			this.gameId = packet.gameId;
		}

		[PacketListener]
		private void OnGameReconnect(SM_FULL_GAME_STATE gameInfo)
		{
			this.gameId = gameInfo.GameId;
		    this.mainPotAmount = gameInfo.totalChipsInAllPots;
		}

		private void OnClickChaal(IGuiElement el)
		{
			BetCurrentChips();
            serviceAudio.StopTurnTimerSound();
		}

		private void OnClickBlind(IGuiElement el)
		{
			BetCurrentChips();
            serviceAudio.StopTurnTimerSound();
		}

		/// <summary>
		/// Shared by chaal and blind, it sends the bet amount currently chosen, which
		/// RefreshButtons has already capped at the player's chips. The packet is built from
		/// betSettings before Disable runs.
		/// </summary>
		private void BetCurrentChips()
		{
			CheckBetSettings();
			connection.SendPacket(new CM_BET()
			{
				gameId = this.gameId,
				amount = this.betSettings.GetCurrentBet()
			});
			this.HasBetEvent();
			Disable ();
		}

		/// <summary>
		/// Has no bet settings check and does not disable the bar, so it only needs a game id to
		/// have been received.
		/// </summary>
		public void ClickSeeButton()
		{
			connection.SendPacket(new CM_SEE_CARDS()
			{
				gameId = this.gameId
			});
		}

		/// <summary>
		/// All-in sends the player's full current chips rather than the selected bet amount.
		/// </summary>
		private void OnClickAllIn(IGuiElement el)
		{
			CheckBetSettings();
			connection.SendPacket(new CM_BET()
			{
				gameId = this.gameId,
				amount = this.betSettings.GetCurrentChips()
			});
            serviceAudio.StopTurnTimerSound();
			HasBetEvent ();
			Disable ();
		}

		/// <summary>
		/// Folding needs no bet settings and does not raise HasBetEvent.
		/// </summary>
		private void OnClickPack(IGuiElement el)
		{
			connection.SendPacket(new CM_FOLD()
			{
				gameId = this.gameId
			});
            serviceAudio.StopTurnTimerSound();
			Disable ();
		}

		/// <summary>
		/// BetMax and BetMin change the stored bet, and RefreshButtons then runs again with the
		/// stored options so the button states and labels follow the new amount.
		/// </summary>
		private void OnClickBetAdd(IGuiElement el)
		{
			CheckBetSettings();
			betSettings.BetMax();
			RefreshButtons(showOptions, betSettings);
		}

		private void OnClickBetMin(IGuiElement el)
		{
			CheckBetSettings();
			betSettings.BetMin();
			RefreshButtons(showOptions, betSettings);
		}

		private void OnClickShow(IGuiElement el)
		{
			CheckBetSettings();
			connection.SendPacket(new CM_SHOW()
			{
				gameId = this.gameId
			});
            serviceAudio.StopTurnTimerSound();
			HasBetEvent ();
			Disable ();
		}

		/// <summary>
		/// Unlike show, side show does not raise HasBetEvent.
		/// </summary>
		private void OnClickSideShow(IGuiElement el)
		{
			CheckBetSettings();
			connection.SendPacket(new CM_SIDE_SHOW()
			{
				gameId = this.gameId
			});
            serviceAudio.StopTurnTimerSound();
			Disable ();
		}

		[PacketListener]
		public void OnGameConfigUpdate(SM_GAME_CONFIG_UPDATE packet)
		{
			this.potLimit = packet.config.PotLimit;
		}

		[PacketListener]
		public void OnTableInfo(SM_TABLE_INFO packet)
		{
			this.potLimit = packet.config.PotLimit;
		}

		[PacketListener]
		public void OnGameStart(SM_GAME_START packet)
		{
			this.mainPotAmount = 0;
		}

		[PacketListener]
		public void OnBet(SM_BET packet)
		{
			this.mainPotAmount += packet.bet;
		}

		/// <summary>
		/// Both arguments are kept for the later click handlers. The shown bet is capped at the
		/// player's chips: a bet of 200 with 150 chips gives betAmount 150, which is written back
		/// with UpdateCurrentBet and shown on all three labels. When the amount is 0, the labels
		/// keep their previous text.
		/// </summary>
		public void RefreshButtons(ShowOptions showOptions, ManagerActiveBetSettings betSettings)
		{
			this.showOptions = showOptions;
			this.betSettings = betSettings;

			var activeButtons = this.betBar.GetAllButtons(showOptions, betSettings);
			foreach (TypeButton buttonType in Enum.GetValues(typeof(TypeButton)))
			{
				if (buttonType == TypeButton.NONE)
				{
					continue;
				}
				// Add and minus stay visible and are only made non-interactable, while every other
				// button is shown or hidden outright.
				if (buttonType == TypeButton.BET_ADD || buttonType == TypeButton.BET_MINUS)
				{
					this.buttonCollection[(int)buttonType].SetInteractable(activeButtons.Contains(buttonType));
				}
				else
				{
					this.buttonCollection[(int)buttonType].SetActive(activeButtons.Contains(buttonType));
				}
			}

			betMinAllButton.SetActive(betSettings.IsRaisedAllIn());
			var betAmount = Math.Min(betSettings.GetCurrentBet(), betSettings.GetCurrentChips());
			betSettings.UpdateCurrentBet(betAmount);
			if (betAmount > 0)
			{
				foreach(var labelBetAmount in labelBetAmounts)
				{
					labelBetAmount.SetText(betAmount);
				}
			}
		}

		/// <summary>
		/// Thrown by CheckBetSettings when a handler runs before RefreshButtons has run or after
		/// OnDisabled has cleared the settings.
		/// </summary>
		private class BetSettingsNotSetException : Exception
		{ }

		public override Enum GetViewName()
		{
			return ElementsGameTable.ElementActionBetBar;
		}

		private IElementButton RegisterButton(Enum key, Action<IGuiElement> action)
		{
			var button = View.GetElement<IElementButton>(key);
			button.Register(action, false);
			return button;
		}

		/// <summary>
		/// Because the settings are dropped here, a click after the bar closes fails in
		/// CheckBetSettings instead of using an old bet.
		/// </summary>
		protected override void OnDisabled()
		{
			this.betSettings = null;
		}

		private void CheckBetSettings(){
			if(betSettings == null){
				throw new BetSettingsNotSetException();
			}
		}
	}
}
