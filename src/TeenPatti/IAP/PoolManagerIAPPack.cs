/*
 * Supplies pooled shop-item controllers for the IAP scroll lists. The base pool keys its items by
 * the "IAPPacks" tag and calls InstantiateController to build each controller around its view.
 * GetControllerIAPItem clones one, parents it under a given element and resets its local scale and
 * position.
 */
using CmnTools.Suice;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupIAP;
using BranoVex.Interface.Element;
using BranoVex.Purchase;
using UnityEngine;

namespace TeenPatti.IAP
{
    [Singleton]
    public class PoolManagerIAPPack : PoolManagerIAP<ControllerDynamicIAP>, IPoolManagerIAPPack
    {
        private const string TAG = "IAPPacks";

        private readonly IGuiService guiService;
        private readonly IMobilePurchaseService mobilePurchaseService;

        [Inject]
        public PoolManagerIAPPack(IMappedGameDataManager mappedGameDataManager, ITweenFactory tweenFactory, IGuiService guiService, IMobilePurchaseService mobilePurchaseService) : base(mappedGameDataManager, tweenFactory, guiService)
        {
            this.guiService = guiService;
            this.mobilePurchaseService = mobilePurchaseService;
        }

        protected override string GetPooledItemTag()
        {
            // The tag names the pooled prefab group inside the base pool.
            return TAG;
        }

        protected override ControllerDynamicIAP InstantiateController(IGuiView prefabView)
        {
            return new ControllerDynamicIAP(guiService, prefabView, mobilePurchaseService);
        }

        public ControllerDynamicIAP GetControllerIAPItem(IGuiElement parent)
        {
            // CloneController comes from the base pool; the new item is then placed under the
            // element the caller passes in.
            ControllerDynamicIAP shopItem = CloneController();
            shopItem.SetParent(parent.Transform);
            // Unit scale and zero local position place the item at the parent's origin, whatever
            // transform it carried before.
            shopItem.View.SetLocalScale(Vector3.one);
            shopItem.View.SetLocalPosition(Vector3.zero);


            return shopItem;
        }
    }
}
