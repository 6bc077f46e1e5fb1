/*
 * Clones an IAP item controller and binds it to a product, so SpawnItem returns an item already
 * drawn with that product's data.
 */
using BranoVex.InAppPurchase;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Interface.Views;
using BranoVex.Interface.PoolManager;

namespace BranoVex.Interface.Common.PopupIAP
{
    public abstract class PoolManagerIAP<T> : PoolManagerItem<T> where T : ControllerCommonDynamicIAP
    {
        protected IGuiService GuiService;

        public PoolManagerIAP(
            IMappedGameDataManager mappedGameDataManager,
            ITweenFactory tweenFactory,
            IGuiService guiService) : base(mappedGameDataManager, tweenFactory)
        {
            this.GuiService = guiService;
        }

        public T SpawnItem(DataContainer<AppProduct> appProduct)
        {
            T clone = CloneController();
            clone.UpdateAppProduct(appProduct);
            return clone;
        }
    }
}
