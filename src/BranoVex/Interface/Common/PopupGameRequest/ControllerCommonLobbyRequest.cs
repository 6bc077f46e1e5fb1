/*
 * Base for the lobby's request panel, which shows one request at a time. Next and previous buttons
 * step through requests, and accept and reject buttons answer the one shown. Subclasses supply the
 * elements, the click handlers, HandleNewRequest and UpdateView, and call LoadRequest to display a
 * request. OnLobbyEnabled redraws the panel through UpdateView when the lobby is enabled again.
 */
using BranoVex.Auth;
using BranoVex.Friend;
using BranoVex.Image;
using BranoVex.Interface.Element;
using BranoVex.Network;
using BranoVex.Player;
using BranoVex.Request;

namespace BranoVex.Interface.Common.PopupGameRequest
{
    public abstract class ControllerCommonLobbyRequest : GuiPoolItemController
    {
        private readonly IServiceImage serviceImage;
        protected FriendData FriendData;
        /// <summary>
        /// Holds the type most recently passed to LoadRequest, for the subclass handlers.
        /// </summary>
        protected TypeRequest CurrentType;

        protected abstract IElementLabel LabelName { get; }
        protected abstract IElementLabel LabelTitle { get; }
        protected abstract IElementButton ButtonNext { get; }
        protected abstract IElementButton ButtonAccept { get; }
        protected abstract IElementButton ButtonReject { get; }
        protected abstract IElementTexture ImagePlayer { get; }
        protected abstract IElementButton ButtonPrevious { get; }
        
        public ControllerCommonLobbyRequest(IGuiService guiService,
            IGuiView view, IServiceImage serviceImage) : base(guiService, view)
        {
            this.serviceImage = serviceImage;
        }

        public abstract void HandleNewRequest();
        
        public void OnLobbyEnabled()
        {
            UpdateView();
        }
        
        protected abstract void UpdateView();
        
        protected override void RegisterClickHandler()
        {
            ButtonNext.Register(OnClickNext);
            ButtonAccept.Register(OnClickAccept);
            ButtonReject.Register(OnClickReject);
            ButtonPrevious.Register(OnClickPrevious);
        }
        
        protected abstract void OnClickNext(IGuiElement el);
        protected abstract void OnClickAccept(IGuiElement el);
        protected abstract void OnClickReject(IGuiElement el);

        protected abstract void OnClickPrevious(IGuiElement el);

        protected void LoadRequest(FriendData friendData, TypeRequest typeRequest)
        {
            // Stored before the image request starts, because its callback reads FriendData.
            CurrentType = typeRequest;
            FriendData = friendData;
            LabelName.SetText(friendData.Name);

            // Checks against the current FriendData, so a late image for an earlier request is
            // ignored once another has loaded.
            serviceImage.GetFacebook(friendData.FacebookId, (texture, facebookId) =>
            {
                if (facebookId == FriendData.FacebookId)
                {
                    ImagePlayer.SetTexture(texture);
                }
            });

            // A hidden panel is shown as soon as a request loads into it; a visible one is left as
            // it is.
            if (!View.IsActive)
            {
                View.SetActive(true);
            }
        }
    }
}
