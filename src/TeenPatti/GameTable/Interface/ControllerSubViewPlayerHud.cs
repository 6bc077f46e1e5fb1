/*
 * Holds the behaviour shared by each seat's HUD on the game table: avatar and profile picture, VIP
 * badge, chat bubble, gift icon, chip label and the radial turn timer. A subclass supplies the
 * state manager plus the card and result handlers; SetupInterface must run before the rest, since
 * it fetches the elements and records the starting color, position and scale that state changes
 * are compared with. UpdateGamePlayer binds the HUD to one player and moves event subscriptions
 * from the previous one, and UpdateState maps a status through the state manager into image
 * updates, the subclass hook and timer changes. Timers and delayed hides run on the injected task
 * manager.
 */
using BranoVex.Animation.Tween;
using BranoVex.Image;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Profile;
using BranoVex.Util;
using BranoVex.Util.Extension;
using BranoVex.Util.TaskManager;
using TeenPatti.Data;
using TeenPatti.Game;
using TeenPatti.Game.Model;
using TeenPatti.GameTable.Avatar;
using TeenPatti.GameTable.PlayerSeat;
using UnityEngine;
using UnityEngine.UI;
using BranoVex.Chat;
using BranoVex.Interface.RectTrans;
using BranoVex.CardGame.Model;
using BranoVex.Friend;

namespace TeenPatti.GameTable.Interface
{
	public abstract class ControllerSubViewPlayerHud : GuiMappedSubviewController, IControllerSubViewPlayerHud
	{
		/// <summary>
		/// Timer refresh period in milliseconds; the radial fill is recomputed this often.
		/// </summary>
		private const long REFRESH_RADIAL_INTERVAL = 50;
		/// <summary>
		/// Marker held until a caller sets SideShowTime; the SIDESHOW status starts its timer from
		/// whatever value is stored.
		/// </summary>
		private const long SIDE_SHOW_NOT_SET = -8888;
		protected readonly IProviderMaterial ProviderMaterial;
		protected readonly IUnityTaskManager TaskManager;

		private readonly IServiceSave save;
		private readonly IServiceProfile profile;
		
		private readonly IServiceImage serviceImage;

		/// <summary>
		/// Created in the constructor through the abstract factory, which runs before a subclass
		/// constructor body, so overrides must not rely on the subclass's own fields.
		/// </summary>
		private readonly IManagerStateAvatar stateManager;

		private long sideShowTime = SIDE_SHOW_NOT_SET;

		private IElementLabel labelName;
		private IElementSprite radialTimer;
		private IElementTexture textureGift;
		private IElementSprite objChatMessage;
		private IElementLabel labelChatMessage;
		private IGuiElement vipBadge;

		/// <summary>
		/// Last applied avatar and image state, used to skip color updates that would not change
		/// anything.
		/// </summary>
		private Color32 actualColorAvatar;
		private Color32 actualColorImage;
		private Vector3 actualPositionAvatar;
		private Vector3 actualPositionImage;
		private Vector3 actualScaleAvatar;
		private Vector3 actualScaleImage;

		private Material playerMaterial
		{
			get
			{
				return View.GetElement(ElementsPlayerHud.ElementTextureImage).GetComponent<RawImage>().material;
			}
			set
			{
				View.GetElement(ElementsPlayerHud.ElementTextureImage).GetComponent<RawImage>().material = value;
			}
		}

		protected IGuiElement BetParent;
		protected IElementLabel LabelChips;
		protected IElementSprite SpriteCircle;
		protected IElementTexture AvatarImage;
		protected IElementTexture FacebookImage;
		protected IPlayerGameData GamePlayer;
		protected ActiveTurnSettings ActiveTurnSettings;

		public ITeenPattiGameConfig GameConfig
		{
			protected get;
			set;
		}

		/// <summary>
		/// currentTimer is the running radial timer and chatBubbleHidingTask the pending bubble
		/// hide; each is replaced only after the old one is cancelled.
		/// </summary>
		private RepeatableTask currentTimer;
		private SingleTask chatBubbleHidingTask = null;
		/// <summary>
		/// The player whose update events this HUD is subscribed to, so the handlers can be removed
		/// when the seat changes.
		/// </summary>
		private IPlayerGameData subscribedPlayer;
		
		public ControllerSubViewPlayerHud(
			IGuiService guiService,
			IUnityTaskManager taskManager,
			IServiceProfile profile,
			IServiceSave save,
			IServiceImage serviceImage,
			IProviderMaterial providerMaterial)
			: base(guiService)
		{
			this.save = save;
			this.profile = profile;
			TaskManager = taskManager;
			this.serviceImage = serviceImage;
			ProviderMaterial = providerMaterial;
			stateManager = InstantiateStateManager();
		}
		
		public long SideShowTime {
			private get {
				
				return sideShowTime;
			}
			set {
				sideShowTime = value;
			}
		}

		protected override void SetupInterface()
		{
			SpriteCircle = View.GetElement<IElementSprite>(ElementsPlayerHud.ElementSpriteCircle);
			AvatarImage = View.GetElement<IElementTexture>(ElementsPlayerHud.ElementTextureAvatar);
			FacebookImage = View.GetElement<IElementTexture>(ElementsPlayerHud.ElementTextureImage);
			playerMaterial = ProviderMaterial.ProfileMatInstance();
			BetParent = View.GetElement(ElementsPlayerHud.ElementBackground);

			LabelChips = View.GetElement<IElementLabel>(ElementsPlayerHud.ElementLabelChips);
			radialTimer = View.GetElement<IElementSprite>(ElementsPlayerHud.ElementRadialTimer);
			textureGift = View.GetElement<IElementTexture>(ElementsPlayerHud.ElementTextureGift);
			objChatMessage = View.GetElement<IElementSprite>(ElementsPlayerHud.SpriteChatMessage);
			labelChatMessage = View.GetElement<IElementLabel>(ElementsPlayerHud.LabelChatMessage);
			vipBadge = View.GetElement<IGuiElement>(ElementsPlayerHud.ElementVIP);

			
			this.View.GetElement<IElementButtonTexture>(ElementsPlayerHud.ElementButtonImage).Register(OpenProfile,false);
			this.View.GetElement<IElementButtonTexture>(ElementsPlayerHud.ElementButtonAvatar).Register(OpenProfile,false);
			
			
			// Each time the table view is enabled again, the timer fill and chat bubble are
			// cleared so stale state is not shown.
			GuiService.RegisterViewOnEnabledEvent<ControllerGameTable>(()=>{
				radialTimer.EmptyFillAmount();
				objChatMessage.SetActive( false );
			});

			// Avatar mode toggles between the avatar picture and the circle sprite.
			save.AvatarModeEvent += OnAvatarModeUpdated;

			// Starting values become the baseline for the first state comparison.
			actualColorAvatar 		= AvatarImage.GetColor();
			actualPositionAvatar 	= AvatarImage.GetLocalPosition();
			actualScaleAvatar 		= AvatarImage.GetLocalScale();

			actualColorImage 		= FacebookImage.GetColor();
			actualPositionImage 	= FacebookImage.GetLocalPosition();
			actualScaleImage 		= FacebookImage.GetLocalScale();
		}

		public virtual void UpdateGamePlayer(IPlayerGameData gamePlayer)
		{
			// GamePlayer stays null for an empty seat, which is what CheckGamePlayer and
			// UpdateState test.
			GamePlayer = gamePlayer.IsEmpty ? null : gamePlayer;

			if(subscribedPlayer != null)
			{
				subscribedPlayer.PlayerInfo.IsVip.OnUpdatedEvent -= this.vipBadge.SetActive;
				subscribedPlayer.PlayerImage.AvatarImage.OnUpdatedEvent -= AvatarImage.SetTexture;
				subscribedPlayer.PlayerImage.FacebookImage.OnUpdatedEvent -= SetPlayerTexture;
				subscribedPlayer = null;
			}

			if(!gamePlayer.IsEmpty)
			{
				this.vipBadge.SetActive(gamePlayer.PlayerInfo.IsVip.Data);
				// Handlers of the previously shown player are removed above before subscribing.
				gamePlayer.PlayerInfo.IsVip.OnUpdatedEvent += this.vipBadge.SetActive;

				UpdatePlayerAvatarOnTable(gamePlayer);

				// The current picture is applied immediately; the subscription below only covers
				// later changes.
				playerMaterial.mainTexture = gamePlayer.PlayerImage.FacebookImage.Data;
				gamePlayer.PlayerImage.AvatarImage.OnUpdatedEvent += AvatarImage.SetTexture;
				gamePlayer.PlayerImage.FacebookImage.OnUpdatedEvent += SetPlayerTexture;
				subscribedPlayer = gamePlayer;
			}
		}

		private void SetPlayerTexture(Texture obj)
		{
			playerMaterial.mainTexture = obj;
		}

		private void UpdatePlayerAvatarOnTable( IPlayerGameData gamePlayer )
		{
			Debug.Log ("#avatar SeatId: " + gamePlayer.SeatIndex + " SeatNumber: "+gamePlayer.SeatNumber + ", Name:" + gamePlayer.PlayerInfo.DisplayName.Data);
			// Seats 1 and 4 get a side-facing avatar looked up by avatar id; other seats use the
			// player's own avatar image.
			if(gamePlayer.SeatNumber == 1 || gamePlayer.SeatNumber == 4) 
			{
				AvatarImage.SetTexture(serviceImage.GetSideAvatar(gamePlayer.PlayerImage.AvatarId.Data));
			}
			else
			{
				AvatarImage.SetTexture(gamePlayer.PlayerImage.AvatarImage.Data);
			}
		}

		public void PlayerBetStatus (bool enabled)
		{
			this.BetParent.SetActive (enabled);
		}


		protected override void OnEnabled ()
		{
			base.OnEnabled ();
			textureGift.SetActive (false);
			vipBadge.SetActive(false);
		}
		
		public void DisplayChatMessage(IChatMessage message)
		{
			this.labelChatMessage.SetText( message.Message );
			
			// A previous hide is cancelled so the new message gets the full 3000 ms on screen.
			if( chatBubbleHidingTask != null )
			{
				chatBubbleHidingTask.Cancel();
				chatBubbleHidingTask = null;
			}
			this.objChatMessage.SetActive( true );
			chatBubbleHidingTask = this.TaskManager.AddTask(
				()=>{
					this.objChatMessage.SetActive( false );
				}
				, 3000
			);
			
		}
		
		
		public virtual void ShowRewardInfo( GameRewardType gameRewardType )
		{
			
		}

		private void OnAvatarModeUpdated(bool isAvatarOn)
		{
			AvatarImage.SetActive(isAvatarOn);
			SpriteCircle.SetActive(!isAvatarOn);
		}
	
		public void UpdateState (TypePlayerStatus status)
		{
			// Status updates are ignored on an empty seat.
			if(GamePlayer != null) 
			{
				// The avatar, then the image, then the subclass hook react to the state before the
				// timer is changed.
				StateAvatar state = stateManager.GetState( status );
				Debug.Log ("#winning PlayerHud.UpdateState PlayerStatus:"+status);
				UpdateCharacterState( state );
				UpdateImageState( state );
				OnUpdatedState(status, state );

				switch (status)
				{
				case TypePlayerStatus.PACKED:
				case TypePlayerStatus.WAITING_FOR_NEXT_ROUND:
				case TypePlayerStatus.WAITING_FOR_PLAYERS:
					ClearTimer();
					break;
				// A side show restarts the timer using SideShowTime as both remaining and total
				// time, so the fill starts full.
				case TypePlayerStatus.SIDESHOW:
					ClearTimer();
					StartTimer(sideShowTime, sideShowTime);
					break;
				case TypePlayerStatus.GAME_WINNER:
				case TypePlayerStatus.GAME_LOSER:
					ClearTimer();
					break;
				}
			}
		}

		/// <summary>
		/// Guards calls that need a bound player; throws GamePlayerNotSetException on an empty
		/// seat.
		/// </summary>
		protected void CheckGamePlayer()
		{
			if(GamePlayer == null)
			{
				throw new GamePlayerNotSetException();
			}
		}

		public abstract void PotWinner();

		public abstract void PotLoser();

		public abstract void SideShowWinner();

		public abstract void SideShowLoser();

		public abstract void SetCards(ICard[] cards);

		public abstract void SetSideShowCards(ICard[] cards);

		protected abstract IManagerStateAvatar InstantiateStateManager();

		protected abstract void OnUpdatedState(TypePlayerStatus status, StateAvatar state);
		
		
		private void UpdateImageState(StateAvatar state)
		{
			// Despite the names, each flag is true when the stored value already equals the new
			// state; the color is set or tweened only when it is false.
			bool changedColor = actualColorImage.Equals(state.Color);
			bool changedPosition = actualPositionImage == state.LocalPosition;
			bool changedScale = actualScaleImage == state.LocalScale;
			
			// A visible image is tweened over the state's time; a hidden one is set directly.
			if( FacebookImage.IsActive )
			{
				ITweenActions tweenActions = TweenAvatarTransform( SpriteCircle.Tween(state.Time), state, changedPosition, changedScale );
				ITweenActions tweenAvatar = TweenAvatarColor( FacebookImage, FacebookImage.Tween(state.Time), state, changedColor );
				
				tweenActions.Start();
				tweenAvatar.Start();
			}
			else
			{
				if( !changedColor )
				{
					FacebookImage.SetColor( state.Color );
				}
				UpdateAvatarTransform( SpriteCircle, state, changedPosition, changedScale );
			}
			
			// The new state becomes the baseline for the next comparison.
			UpdateTextureImageLocalState(state);
		}
		
		private void UpdateTextureImageLocalState(StateAvatar state)
		{
			actualColorImage 			= state.Color;
			actualPositionImage 	= state.LocalPosition;
			actualScaleImage 		= state.LocalScale;
		}
		
		private void UpdateCharacterState(StateAvatar state)
		{
			bool changedColor = actualColorAvatar.Equals(state.Color);
			bool changedPosition = actualPositionAvatar == state.LocalPosition;
			bool changedScale = actualScaleAvatar == state.LocalScale;
			
			if(AvatarImage.IsActive)
			{
				ITweenActions tweenActions = 	TweenAvatarTransform( AvatarImage.Tween(state.Time), state, changedPosition, changedScale );
				ITweenActions tweenAvatar = TweenAvatarColor( AvatarImage, AvatarImage.Tween(state.Time), state, changedColor );
				
				tweenActions.Start();
				tweenAvatar.Start();
			}
			else
			{
				if(!changedColor)
				{
					AvatarImage.SetColor(state.Color);
				}
				UpdateAvatarTransform( AvatarImage, state, changedPosition, changedScale );
			}

			UpdateTextureAvatarLocalState(state);
		}

		/// <summary>
		/// actualScaleAvatar is not updated here, so avatar scale comparisons keep the value read
		/// in SetupInterface.
		/// </summary>
		private void UpdateTextureAvatarLocalState(StateAvatar state)
		{
			actualColorAvatar 			= state.Color;
			actualPositionAvatar 	= state.LocalPosition;
		}
		
		protected void UpdateAvatarTransform(IGuiElement target, StateAvatar state, bool isPosition, bool isScale)
		{
		}
		
		/// <summary>
		/// Adds a color tween from the current color to the state color only when they differ; the
		/// same actions object is returned for chaining.
		/// </summary>
		protected ITweenActions TweenAvatarColor(IElementTexture objectToTween, ITweenActions tweenActions, StateAvatar state, bool isSameColor)
		{
			if(!isSameColor)
				tweenActions.TweenColor(objectToTween.GetColor(), state.Color,objectToTween.SetColor);
			return tweenActions;
		}
		
		protected ITweenActions TweenAvatarTransform(ITweenActions tweenActions, StateAvatar state, bool isPosition, bool isScale)
		{
			return tweenActions;
		}
		
		/// <summary>
		/// Stores the settings and replaces any running timer with one for this turn.
		/// </summary>
		public virtual void StartTurn(ActiveTurnSettings activeTurnSettings)
		{
			ActiveTurnSettings = activeTurnSettings;
			ClearTimer();
			StartTimer(activeTurnSettings.RemainingTime, activeTurnSettings.TotalTime);
		}
		
		public IGuiElement GetGiftElement()
		{
			return textureGift;
		}
		
		
		/// <summary>
		/// Null check lets this be called before SetupInterface has fetched the gift element.
		/// </summary>
		public void EnableGiftElement( bool enable )
		{	
			if( textureGift != null )
				textureGift.SetActive( enable );
		}

		public virtual void TimedOut()
		{}
		
		public void SetGift(string spriteName)
		{
			textureGift.SetTexture(spriteName);
		}
		
		/// <summary>
		/// giftDuration is in the task manager's delay units, the same as the 3000 used for chat
		/// bubbles.
		/// </summary>
		public void DisableGift(long giftDuration)
		{
			TaskManager.AddTask(()=>{
				textureGift.SetActive(false);
			}, giftDuration);
		}

		public void StartTimer( long remainingTime, long totalTime )
		{
			// End time in milliseconds; e.g. remaining 10000 and total 20000 give a fill of 0.5 at
			// start, falling to 0 after 10 seconds.
			float finalTime = Time.time * 1000 + remainingTime;
			
			currentTimer = 
			TaskManager.AddRepetableTask(
				()=>{

					float time = Time.time * 1000;
					float amount = ((finalTime-time)/totalTime);
					radialTimer.SetFilledAmount ( amount );
					// Returning false ends the repeating task once the fill reaches zero or below.
					return amount > 0;
				}
				, REFRESH_RADIAL_INTERVAL
				, true
			);
		}
		
		
		public virtual bool IsSeated()
		{
			return true;
		}
		
		public virtual bool IsDisplayingInvite ()
		{
			return false;
		}
		
		public virtual void ShowInviteFriendUI(FriendData fd)
		{
			
		}
		
		public virtual void EnableSideShow()
		{
			
		}

		/// <summary>
		/// Safe to call with no timer running; otherwise the task is flagged cancelled and the fill
		/// emptied.
		/// </summary>
		public virtual void ClearTimer()
		{

			if(currentTimer != null)
			{
				currentTimer.IsCancelled = true;
				radialTimer.EmptyFillAmount();
				currentTimer = null;
			}
		}
		
		/// <summary>
		/// Throws on an empty seat; zero or negative amounts leave the label as it was.
		/// </summary>
		protected virtual void SetChips(long chips)
		{
			CheckGamePlayer();
			
			if(chips > 0)
			{
				LabelChips.SetText(chips.Balancify());
				// The chip label is visible only when a config is set and it is a limited game.
				LabelChips.SetActive(GameConfig != null && GameConfig.IsLimited);
			}
		}

		private void OpenProfile(IGuiElement el)
		{
			CheckGamePlayer();

			// The flag tells the profile service whether this HUD is the local player's own.
			profile.OpenGameTableProfile(GamePlayer, this is ControllerSubViewMyPlayerHud);
		}
		
		
		/// <summary>
		/// Bobs the gift icon toward (0, 20, 0) over 0.4 and back, four loops.
		/// </summary>
		public void NewGiftAnimation()
		{
			this.GetGiftElement().Tween(.4f)
            	.TweenLocalPosition(new Vector3(0, 20, 0))
				.SetLoopCount(4).SetLoopPingLong().Start();
		}

		protected class GamePlayerNotSetException : System.Exception {}
		private class SideShowTimeNotSetException : System.Exception { }
	}

}
