/*
 * Pools PDM item controllers under the "PDM" tag. Each Instantiate call clones one, sets its text
 * and parent, zeroes local Z and resets scale before returning it.
 */
using System;
using CmnTools.Suice;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Interface.PoolManager;
using UnityEngine;

namespace BranoVex.Interface.Common.PopupChat
{
    [Singleton]
    public class ProviderPDM : PoolManagerItem<ControllerItemPDM>, IProviderPDM
    {
        private readonly IGuiService guiService;

        [Inject]
        public ProviderPDM(IGuiService guiService, IMappedGameDataManager mappedGameDataManager, ITweenFactory tweenFactory)
            : base(mappedGameDataManager, tweenFactory)
        {
            this.guiService = guiService;
        }

        public IControllerItemPDM Instantiate(String text, Transform parent)
        {
            var item = CloneController();
            item.SetText(text);
            item.SetParent(parent);
            // The parent is set first so that the Z and scale resets act in the new parent's local
            // space.
            item.SetLocalPositionZ(0);
            item.ResetLocalScale();

            return item;
        }
        protected override ControllerItemPDM InstantiateController(IGuiView prefabView){ return new ControllerItemPDM(guiService, prefabView); }
        protected override String GetPooledItemTag() { return "PDM"; }
    }
}
