/*
 * Base for the per-mode layouts of one invite row. The constructor looks up the nine shared row
 * elements from the view once. Subclasses set visibility and positions in Execute and override the
 * Update overload for the data they show. Execute should set each element the mode relies on,
 * since a previous state or SetEmpty may have left it hidden or moved.
 */
using BranoVex.InviteFriend;
using BranoVex.Interface.Element;

namespace BranoVex.Interface.Common.PopupInviteFriends
{
    public abstract class StateItemInviteFriend
    {
        protected IElementSprite OnlineStatus;
        protected IElementLabel PlayerName;
        protected IElementTexture PlayerImage;
        protected IElementButton ButtonJoin;
        protected IElementButton ButtonInviteFB;
        protected IElementButton ButtonInfo;
        /// <summary>
        /// Checkbox and InvitationSent are kept as plain elements because the states only toggle
        /// their visibility.
        /// </summary>
        protected IGuiElement Checkbox;
        protected IGuiElement InvitationSent;
        protected IElementSprite SpriteCircle;

        public abstract void Execute();

        public StateItemInviteFriend(IGuiView guiView)
        {
            Checkbox = guiView.GetElement(ElementsItemInviteFriends.Checkbox);
            OnlineStatus = guiView.GetElement<IElementSprite>(ElementsItemInviteFriends.SpriteOnlineStatus);
            PlayerName = guiView.GetElement<IElementLabel>(ElementsItemInviteFriends.LabelPlayerName);
            PlayerImage = guiView.GetElement<IElementTexture>(ElementsItemInviteFriends.TexturePlayerImage);
            ButtonJoin = guiView.GetElement<IElementButton>(ElementsItemInviteFriends.ButtonJoin);
            ButtonInviteFB = guiView.GetElement<IElementButton>(ElementsItemInviteFriends.ButtonFBInvite);
            ButtonInfo = guiView.GetElement<IElementButton>(ElementsItemInviteFriends.ButtonInfo);
            InvitationSent = guiView.GetElement(ElementsItemInviteFriends.LabelInvitationSent);
            SpriteCircle = guiView.GetElement<IElementSprite>(ElementsItemInviteFriends.SpriteCircle);
        }

        /// <summary>
        /// Hides all nine elements for the placeholder row. A later Execute is needed to bring them
        /// back, which UpdateData does.
        /// </summary>
        public void SetEmpty()
        {
            Checkbox.SetActive(false);
            OnlineStatus.SetActive(false);
            PlayerName.SetActive(false);
            PlayerImage.SetActive(false);
            ButtonJoin.SetActive(false);
            ButtonInviteFB.SetActive(false);
            ButtonInfo.SetActive(false);
            InvitationSent.SetActive(false);
            SpriteCircle.SetActive(false);
        }

        /// <summary>
        /// Both Update overloads do nothing by default, so a state quietly ignores the kind of data
        /// it doesn't display.
        /// </summary>
        public virtual void Update(InviteFriendFBDData data)
        {
         
        }

        public virtual void Update(InviteFriendData data)
        {
            
        }
     }
}
