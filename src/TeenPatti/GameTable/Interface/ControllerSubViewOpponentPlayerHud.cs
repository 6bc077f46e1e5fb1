/*
 * Drives the table display of one opponent seat: name, state label, bet chips, up to four cards
 * and the invite controls shown on an empty seat. It extends the shared player HUD, which fetches
 * view elements in SetupInterface and passes each status change to OnUpdatedState; this class
 * turns those into card reveals, bet visibility and chip amounts. The four injected card
 * controllers are parented to four anchors once and reused each hand: SetCardData fills them,
 * ShowCardsFaceUp reveals three or four, and the winner paths add a bobbing tween that
 * RemovePlayingCardsTween and DelayHideCards clear. The invite buttons open the friends popup or
 * send a request to one chosen friend.
 */
using UnityEngine;
using UnityEngine.UI;
using BranoVex.Util.Extension;
using TeenPatti.GameTable.Avatar;
using I2.TeenPatti;
using TeenPatti.Data;
using TeenPatti.GameTable.PlayingCard;
using TeenPatti.GameTable.PlayerSeat;
using BranoVex.CardGame.Model;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.RectTrans;
using BranoVex.Interface.Views;
using BranoVex.Util.TaskManager;
using BranoVex.Image;
using BranoVex.Util;
using BranoVex.Friend;
using BranoVex.Request;
using BranoVex.Profile;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using TeenPatti.Game;
using TeenPatti.Game.Model;
using TeenPatti.PopupInviteFriends.Interface;

namespace TeenPatti.GameTable.Interface
{
	public class ControllerSubViewOpponentPlayerHud: ControllerSubViewPlayerHud,IControllerSubViewOpponentPlayerHud
	{
		
		
		/// <summary>
		/// Anchors, rotate transforms and card controllers are all indexed 0 to 3, so playingCards
		/// must hold at least this many entries.
		/// </summary>
		private const int COUNT_ANCHOR = 4;
		private const int WAITING_BET_AMOUNT = 0;
		
		private readonly IGuiElement[] cardAnchors = new IGuiElement[COUNT_ANCHOR];
		private readonly ISaveRectTransform[] rotateCards = new ISaveRectTransform[COUNT_ANCHOR];
		private readonly IServiceImage imageService;
		private readonly IServiceGameRequest serviceGameRequest;
		/// <summary>
		/// Owned for the life of the HUD; cards are shown, hidden and refilled rather than
		/// recreated.
		/// </summary>
		private readonly IControllerPlayingCard[] playingCards;
		
		private IElementLabel labelName;
		private IElementLabel labelState;
		private IElementSprite spriteState;
		private IElementButton buttonInvite;
		private IElementButton buttonInviteSpecific;
		private IElementTexture textureToInvite;
		private IGuiElement objSeated;
		private IGuiElement objUnseated;
		private IGuiElement groupCards;
		
		/// <summary>
		/// Non-null only while a winner bob is running; RemovePlayingCardsTween uses it to decide
		/// whether to stop the bob and hide the cards.
		/// </summary>
		private IActiveTween activeCardsTween;
		/// <summary>
		/// Kept between calls so ShowCardsFaceUp knows whether the fourth card is part of the hand.
		/// </summary>
		private TypePlayerCards playerCardsType;
		/// <summary>
		/// Remembered so the specific-invite button click knows which friend to send the request
		/// to.
		/// </summary>
		private FriendData currentFriendToInvite; 
		
		public ControllerSubViewOpponentPlayerHud (
			IGuiService guiService,
			IUnityTaskManager taskManager,
			IServiceProfile profile,
			IServiceSave save,
			IServiceImage imageService,
			IServiceGameRequest serviceGameRequest,
			IControllerPlayingCard[] playingCards,
			IProviderMaterial providerMaterial)
			:base(guiService,taskManager,profile,save,imageService,providerMaterial)
		{
			this.imageService = imageService;
			this.playingCards = playingCards;
			this.serviceGameRequest = serviceGameRequest;
		}

		private Material textureToInviteMaterial{
			get{
				return View.GetElement(ElementsOpponentPlayerHud.ElementImageProfileToInvite).GetComponent<RawImage>().material;
			}
			set {
				View.GetElement(ElementsOpponentPlayerHud.ElementImageProfileToInvite).GetComponent<RawImage>().material = value;
			}
		}

		protected override IManagerStateAvatar InstantiateStateManager ()
		{
			return new ManagerStateOpponentAvatar();
		}

		protected override void SetupInterface ()
		{
			base.SetupInterface ();
			
			labelState = View.GetElement<IElementLabel>(ElementsOpponentPlayerHud.ElementLabelState);
			spriteState = View.GetElement<IElementSprite>(ElementsOpponentPlayerHud.ElementSpriteState);
			labelName = View.GetElement<IElementLabel>(ElementsOpponentPlayerHud.ElementLabelName);
			buttonInvite = View.GetElement<IElementButton>(ElementsOpponentPlayerHud.ElementButtonInvite);
			buttonInviteSpecific = View.GetElement<IElementButton>(ElementsOpponentPlayerHud.ElementButtonInviteSpecific);
			textureToInvite = View.GetElement<IElementTexture>(ElementsOpponentPlayerHud.ElementImageProfileToInvite);
			// Gives the invite picture its own material instance, so the texture set in
			// ShowInviteFriendUI changes only this image.
			textureToInviteMaterial = ProviderMaterial.ProfileMatInstance();

			objSeated = View.GetElement<IGuiElement>(ElementsOpponentPlayerHud.ElementSeated);
			objUnseated = View.GetElement<IGuiElement>(ElementsOpponentPlayerHud.ElementUnseated);
			groupCards = View.GetElement<IGuiElement>(ElementsOpponentPlayerHud.GroupPlayingCards);

			// Rotate transforms are read before the anchors; both arrays must be filled before
			// SetCardData runs.
			SetupCardRotate();
			SetupCardAnchors();
		}
		
		private void SetupCardAnchors(){
			cardAnchors[0] = View.GetElement(ElementsPlayerHud.CardAnchor0);
			cardAnchors[1] = View.GetElement(ElementsPlayerHud.CardAnchor1);
			cardAnchors[2] = View.GetElement(ElementsPlayerHud.CardAnchor2);
			cardAnchors[3] = View.GetElement(ElementsPlayerHud.CardAnchor3);
			
			// Each card starts face down under its anchor, so a fresh seat shows backs until cards
			// are revealed.
			for(int i=0; i<COUNT_ANCHOR; i++){
				IControllerPlayingCard card = playingCards[i];
				card.SetParent(cardAnchors[i].Transform);
				card.SetCardFaceDown();
			}
		}
		
		private void SetupCardRotate(){
			rotateCards[0] = View.GetElement(ElementsPlayerHud.CardRotate0).GetSaveRectTransform();
			rotateCards[1] = View.GetElement(ElementsPlayerHud.CardRotate1).GetSaveRectTransform();
			rotateCards[2] = View.GetElement(ElementsPlayerHud.CardRotate2).GetSaveRectTransform();
			rotateCards[3] = View.GetElement(ElementsPlayerHud.CardRotate3).GetSaveRectTransform();
		}

		protected override void RegisterClickHandler(){
			base.RegisterClickHandler ();
			this.buttonInvite.Register(OpenInviteFriends,false);
			this.buttonInviteSpecific.Register(OnClickInviteSpecific,false);
		}
		
		private class CardCountException : System.Exception {}

		#region implemented abstract members of ControllerSubViewPlayerHud
		
	
		/// <summary>
		/// Fills the cards and reveals them at once; the number of cards decides whether the fourth
		/// is shown.
		/// </summary>
		public override void SetCards(ICard[] cards){
			SetCardData(cards);
			ShowCardsFaceUp();
		}
		
		public override void SetSideShowCards(ICard[] cards){
			// Drops the reference without destroying the tween, so a later RemovePlayingCardsTween
			// will not hide the cards just set for the side show.
			activeCardsTween = null;
			SetCardData(cards);
		}

		#endregion
		
		/// <summary>
		/// Hides the bet, reveals and bobs the cards, then hides everything after the default delay
		/// of 3000 ms.
		/// </summary>
		public override void PotWinner(){
			PlayerBetStatus(false);
			ShowCardsFaceUp();
			TweenCards();
			DelayHideCards();
		}
		
		public override void PotLoser(){
			PlayerBetStatus(false);
			ShowCardsFaceUp ();
			DelayHideCards();
		}

		public override void SideShowLoser(){
			ShowCardsFaceUp();
			DelayHideCards();
		}
		
		public override void SideShowWinner(){
			ShowCardsFaceUp();
			TweenCards();
			DelayHideCards();
		}
		
		/// <summary>
		/// Moves the card group up 10 units over 0.5 and back, six loops; the tween handle is kept
		/// so a new turn or player can cut it short.
		/// </summary>
		private void TweenCards(float duration=0.5f){
			int loopCount = 6;
			activeCardsTween = groupCards.Tween(0.5f)
				.TweenLocalY(groupCards.GetLocalPosition().y+10f)
				.SetLoopPingLong()
				.SetLoopCount(loopCount)
				.Start();
		}
		
		/// <summary>
		/// Runs after the delay (3000 ms by default) but only once the game table view is enabled,
		/// so hiding is deferred if the table is not showing.
		/// </summary>
		private void DelayHideCards(long delay=3000){
			TaskManager.AddTask(new System.Action(()=>{
				GuiService.ExecuteWhenViewIsEnabled<ControllerGameTable>(()=>{
					SetCardGlow(false);
					RemovePlayingCardsTween();
					HideCards();
				});
			}),delay);
		}
		
		protected override void OnUpdatedState (TypePlayerStatus status, StateAvatar state)
		{
			switch (status)
			{
			// Game result statuses reuse the pot winner and loser paths, including their delayed
			// hide.
			case TypePlayerStatus.GAME_LOSER:					
				PotLoser (); 
				break;
			case TypePlayerStatus.GAME_WINNER:
				PotWinner (); 
				break;
			// Both waiting statuses hide bet and cards; SetChips with 0 leaves the chip label text
			// as it was, because it only updates on positive amounts.
			case TypePlayerStatus.WAITING_FOR_PLAYERS:
				this.BetParent.SetActive (false);
				HideCards ();
				SetChips (WAITING_BET_AMOUNT);
				break;
			case TypePlayerStatus.WAITING_FOR_NEXT_ROUND:
				this.BetParent.SetActive (false);
				HideCards ();
				SetChips (WAITING_BET_AMOUNT);
				break;	
			// Betting actions show the player's last bet; SetChips throws if no player is bound,
			// though UpdateState only calls in here when one is.
			case TypePlayerStatus.CHAAL:
			case TypePlayerStatus.BLIND:
			case TypePlayerStatus.ALL_IN:
				this.BetParent.SetActive (true);
				SetChips(GamePlayer.LastBet);
				break;	
			default:
					this.BetParent.SetActive (true);
					break;
			}

			// The cast assumes the opponent state manager yields OpponentStateAvatar instances.
			this.labelState.SetGameDataText ((state as OpponentStateAvatar).StateName);
			// The state icon shows only when the label ended up with text.
			this.spriteState.SetActive (!string.IsNullOrEmpty(labelState.GetText()));
		}
		
		public void HideCards(){
			foreach(IControllerPlayingCard card in playingCards) {
				card.Disable();
			}
		}

		public override bool IsSeated ()
		{
			return objSeated.IsActive;
		}
		
		public override bool IsDisplayingInvite ()
		{
			return buttonInviteSpecific.IsActive;
		}
		
		public override void ShowInviteFriendUI(FriendData fd){
			this.currentFriendToInvite = fd;
			// Loads the friend's picture asynchronously and applies it only when the returned id
			// matches this friend's id.
			imageService.GetFacebook(fd.FacebookId,(Texture texture, string facebookId)=>{
				if(fd.FacebookId == facebookId){
					
					this.textureToInviteMaterial.mainTexture = texture;
				}
			});
			this.buttonInviteSpecific.SetActive(true);
			// A zero-length scale tween with a start delay of 3 and disable-on-complete hides the
			// invite button again after that delay.
			this.buttonInviteSpecific
				.Tween(0)
				.TweenScale(new Vector3(1,1))
				.SetDisableOnComplete()
				.SetStartDelay(3)
				.Start();
		}
		
		/// <summary>
		/// Any running winner bob is stopped before the seat switches players.
		/// </summary>
		public override void UpdateGamePlayer(IPlayerGameData gamePlayer){
			 base.UpdateGamePlayer (gamePlayer);
			 RemovePlayingCardsTween();
			 objSeated.SetActive(!gamePlayer.IsEmpty);
			// An empty seat in an SNG game shows neither the seated nor the unseated group, so no
			// invite is offered; other empty seats show the general invite and hide the specific
			// one.
			if(gamePlayer.IsSNG && gamePlayer.IsEmpty){
				objUnseated.SetActive(false);
			}else{
				objUnseated.SetActive(gamePlayer.IsEmpty);
				if(gamePlayer.IsEmpty){
					buttonInvite.SetActive(true);
					buttonInviteSpecific.SetActive(false);
				}
			}
			// Leftover cards from the previous occupant are hidden when a real player takes the
			// seat.
			if(!gamePlayer.IsEmpty) {
				HideCards();
				labelName.SetText(gamePlayer.PlayerInfo.DisplayName);
			}
		}
		
		public override void StartTurn(ActiveTurnSettings activeTurnSettings){
			base.StartTurn(activeTurnSettings);
			// In a limited game the state label shows the player's chip balance during their turn.
			if(GameConfig.IsLimited){
				labelState.SetText( GamePlayer.PlayerInfo.Chips.Data.Balancify());
			}
			RemovePlayingCardsTween();

		}
		
		private void RemovePlayingCardsTween(){
			if(activeCardsTween!=null){
				activeCardsTween.Destroy();
				HideCards();
				activeCardsTween = null;
			}
		}
		
		/// <summary>
		/// cards must hold at most four entries; a length other than 3 or 4 keeps the previous
		/// card-count type, which also picks the saved layout by its enum name.
		/// </summary>
		private void SetCardData(ICard[] cards){
			switch(cards.Length){
			case 3:playerCardsType=TypePlayerCards.Card3;break;
			case 4:playerCardsType=TypePlayerCards.Card4;break;
			}
			for(int i=0; i<cards.Length; i++){
				playingCards[i].SetCard(cards[i]);
				rotateCards[i].SetRectTransform(playerCardsType.ToString());
			}
		}
		
		/// <summary>
		/// Cards 0 to 2 are always enabled; card 3 is enabled only for a four-card hand, e.g. Card3
		/// disables it even though it was turned face up.
		/// </summary>
		private void ShowCardsFaceUp(){
			for(int i=0; i<playingCards.Length; i++){
				IControllerPlayingCard card = playingCards[i];
				card.SetCardFaceUp();
				if(i==3){
					switch(playerCardsType){
					case TypePlayerCards.Card3:card.Disable();break;
					case TypePlayerCards.Card4:card.Enable();break;
					}
				}else{
					card.Enable();
				}
			}
		}
		
		private void SetCardGlow(bool status){
			System.Array.ForEach(playingCards,card=>card.SetGlowEffect(status));
		}
		
		/// <summary>
		/// Opens the invite popup already switched to its play-with-friends tab.
		/// </summary>
		private void OpenInviteFriends(IGuiElement el){
			this.GuiService.OpenPopup<ControllerPopupInviteFriends>(controller=>{
				controller.SetTabPlayWithFriends();
			});
		}
		
		/// <summary>
		/// Does nothing until ShowInviteFriendUI has chosen a friend; after sending, the button
		/// hides and a confirmation popup opens.
		/// </summary>
		private void OnClickInviteSpecific(IGuiElement obj){
			if(currentFriendToInvite!=null){
				serviceGameRequest.SendRequest(currentFriendToInvite.Id);
				buttonInviteSpecific.SetActive(false);
				GuiService.ShowGenericPopup(
					new BranoVex.Interface.Common.PopupConfirmation.PopupCommonMessageData(
						GameDataKeyHelper.ToLocalizationText(GameDataKey.ViewPopupInviteFriend_InviteSelected_Title),
						GameDataKeyHelper.ToLocalizationText(GameDataKey.ViewPopupInviteFriend_InviteOne_Message),
						GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonOk),
						true)
				);
			}
		}
	}
}
