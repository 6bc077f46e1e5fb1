/*
 * Pool of request row controllers. SpawnItem hands out a clone for each row, and the stored GUI
 * and image services are kept for subclasses.
 */
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Image;
using BranoVex.Interface.PoolManager;

namespace BranoVex.Interface.Common.PopupGameRequest
{
    public abstract class PoolManagerRequest : PoolManagerItem<ControllerCommonDynamicRequest>
    {
        protected readonly IGuiService GuiService;
        protected readonly IServiceImage ServiceImage;
        public PoolManagerRequest(IMappedGameDataManager mappedGameDataManager, ITweenFactory tweenFactory, IGuiService guiService, IServiceImage serviceImage) : base(mappedGameDataManager, tweenFactory)
        {
            GuiService = guiService;
            ServiceImage = serviceImage;
        }
        
        public ControllerCommonDynamicRequest SpawnItem()
        {
            // Returns a newly cloned controller on each call.
            var request = CloneController();
            
            return request;
        }
    }
}
