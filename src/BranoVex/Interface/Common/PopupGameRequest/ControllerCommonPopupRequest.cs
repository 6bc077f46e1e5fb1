/*
 * Base for a popup that lists requests in a scroll view. SetupInterface builds the list controller
 * over the scroll element named by the subclass, and the tint and cancel buttons both close the
 * popup. Filling the list from the request pool and updating the count are left to subclasses
 * through the pool, the friend service and UpdateRequestCount.
 */
using System;
using BranoVex.Friend;
using BranoVex.Interface.Element;
using UnityEngine;

namespace BranoVex.Interface.Common.PopupGameRequest
{
    public abstract class ControllerCommonPopupRequest : GuiPopupController
    {
        protected readonly PoolManagerRequest PoolRequest;
        protected readonly IServiceFriend ServiceFriend;
        /// <summary>
        /// Null until SetupInterface has run.
        /// </summary>
        protected ControllerCommonListRequest List;

        protected abstract Enum EnumTint ();
        protected abstract Enum EnumTitle ();
        protected abstract Enum EnumCancel ();
        protected abstract Enum EnumScroll ();
        protected abstract void UpdateRequestCount();
        
        public ControllerCommonPopupRequest(IGuiService guiService, IServiceFriend serviceFriend,
            PoolManagerRequest poolRequest) : base(guiService)
        {
            PoolRequest = poolRequest;
            ServiceFriend = serviceFriend;
        }
        
        /// <summary>
        /// Looked up through the subclass's enum on each access rather than cached.
        /// </summary>
        protected IElementLabel LabelTitle
        {
            get { return View.GetElement<IElementLabel>(EnumTitle()); }
        }
        
        protected IElementScroll Scroll
        {
            get { return View.GetElement<IElementScroll>(EnumScroll()); }
        }

        protected override void SetupInterface()
        {
            Debug.Log("Setup Interface for Common Popup Request");
            List = new ControllerCommonListRequest(Scroll);
        }

        protected override void RegisterClickHandler()
        {
            View.GetElement<IElementButton>(EnumTint()).Register(OnClickCancel);
            View.GetElement<IElementButton>(EnumCancel()).Register(OnClickCancel);
        }
    }
}
