/*
 * Controls one pooled list row for a pending friend or game request. The row shows the sender's
 * name, a description chosen by request type and the sender's Facebook picture, and it forwards
 * accept or reject to the subclass. Subclasses name the view elements through the Enum methods and
 * decide what responding does. UpdateRequest must be called before the row is drawn, because
 * UpdateView checks that friend data is set.
 */
using BranoVex.Friend;
using BranoVex.Image;
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using BranoVex.Request;
using BranoVex.Util.Precondition;
using UnityEngine;

namespace BranoVex.Interface.Common.PopupGameRequest
{
    public abstract class ControllerCommonDynamicRequest : GuiPoolItemController
    {
        protected readonly IServiceImage ServiceImage;

        protected abstract System.Enum EnumImage();
        protected abstract System.Enum EnumAccept();
        protected abstract System.Enum EnumReject();
        protected abstract System.Enum EnumPlayerName();
        protected abstract System.Enum EnumDescription();
        protected abstract void RespondRequest(bool accept);
        
        /// <summary>
        /// Looked up on every access through the subclass's enum; these element properties are not
        /// cached.
        /// </summary>
        private IElementTexture Image
        {
            get { return View.GetElement<IElementTexture>(EnumImage()); }
        }

        private IElementButton ButtonAccept 
        {
            get { return View.GetElement<IElementButton>(EnumAccept()); }
        }
        
        private IElementButton ButtonReject
        {
            get { return View.GetElement<IElementButton>(EnumReject()); }
        }

        private IElementLabel LabelPlayerName
        {
            get { return View.GetElement<IElementLabel>(EnumPlayerName()); }
        }
        
        private IElementLabel LabelDescription
        {
            get { return View.GetElement<IElementLabel>(EnumDescription()); }
        }

        public FriendData FriendData { get; private set; }
        protected TypeRequest TypeRequest { get; private set; }
        
        public ControllerCommonDynamicRequest(IGuiService guiService,
			IGuiView view, IServiceImage serviceImage
		) : base(guiService, view)
        {
            ServiceImage = serviceImage;
        }
        
        protected override void RegisterClickHandler()
        {
            ButtonAccept.Register(OnClickAccept);
            ButtonReject.Register(OnClickReject);
        }
        
        private void OnClickAccept(IGuiElement el)
        {
            RespondRequest(true);
        }
        
        private void OnClickReject(IGuiElement el)
        {
            RespondRequest(false);
        }
        
        public void UpdateRequest(FriendData friendData, TypeRequest typeRequest)
        {
            FriendData = friendData;
            TypeRequest = typeRequest;
            
            UpdateView();
        }
        
        private void UpdateView()
        {
            Preconditions.CheckNotNullCondition(FriendData, "Friend data not set yet!");
            
            LabelPlayerName.SetText(FriendData.Name);
            // Any type other than FriendRequest gets the game-request text.
            LabelDescription.SetGameDataText(TypeRequest == TypeRequest.FriendRequest ? GameDataKey.REQUEST_FRIEND_REQUEST_TEXT : GameDataKey.REQUEST_GAME_REQUEST_TEXT, true);

            ServiceImage.GetFacebook(FriendData.FacebookId, (Texture texture, string facebookId) =>
            {
                // UpdateRequest can reassign the row before the download returns; the id check
                // drops a picture that belongs to the previous friend.
                if (facebookId == FriendData.FacebookId)
                {
                    Image.SetTexture(texture);
                }
            });
        }
    }
}
