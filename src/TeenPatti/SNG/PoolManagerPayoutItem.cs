/*
 * Pools the payout row controllers used by the SNG waiting popup. It supplies the tag and the
 * factory that the PoolManagerItem base works with; InstantiateController wraps a prefab view in a
 * ControllerGroupPayout. GetControllerGroupPayout clones a row and attaches it under a given
 * layout element.
 */
using CmnTools.Suice;
using BranoVex.Animation.Interface;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.PoolManager;

namespace TeenPatti.SNG
{
    [Singleton]
    public class PoolManagerPayoutItem : PoolManagerItem<IControllerGroupPayout>, IPoolManagerPayoutItem
    {
        private readonly IGuiService guiService;
        private string TAG = "SNG_GroupPayout";

        [Inject]
        public PoolManagerPayoutItem(IMappedGameDataManager mappedGameDataManager, ITweenFactory tweenFactory,
            IGuiService guiService)
            : base(mappedGameDataManager, tweenFactory)
        {
            this.guiService = guiService;
        }

        protected override string GetPooledItemTag()
        {
            return TAG;
        }

        protected override IControllerGroupPayout InstantiateController(IGuiView prefabView)
        {
            var controller = new ControllerGroupPayout(guiService, prefabView);

            return controller;
        }

        public IControllerGroupPayout GetControllerGroupPayout(IGuiElement parent)
        {
            var pool = CloneController();
            // The row is reparented first and then gets unit scale and zero local position, so its
            // size and place come from the new parent.
            pool.SetParent(parent.Transform);
            pool.View.SetLocalScale(UnityEngine.Vector3.one);
            pool.View.SetLocalPosition(UnityEngine.Vector3.zero);
            
            return pool;
        }
    }
}
