/*
 * Base controller for one leaderboard entry. Subclasses supply the element keys through the four
 * Enum methods, and the properties look each element up on first use and cache it. UpdateMyEntry
 * writes the points and the rank, then calls a hook that subclasses can override.
 */
using System;
using BranoVex.Image;
using BranoVex.Interface.Element;

namespace BranoVex.Interface.Common.PopupLeaderboard
{
    public abstract class ControllerCommonDynamicLeaderboard : GuiPoolItemController
    {
        protected readonly IServiceImage ServiceImage;
        private IElementTexture image;
        private IElementLabel displayName, rank, point;
        
        protected ControllerCommonDynamicLeaderboard(IGuiService guiService, IGuiView view, IServiceImage serviceImage)
            : base(guiService, view)
        {
            ServiceImage = serviceImage;
        }

        protected IElementTexture Image
        {
            // The lookup is lazy, so the key from EnumImage is only used, and must be valid, on
            // first access; later calls return the cached element.
            get { return image ?? (image = View.GetElement<IElementTexture>(EnumImage())); }
        }

        protected IElementLabel DisplayName
        {
            get { return displayName ?? (displayName = View.GetElement<IElementLabel>(EnumDisplayName())); }
        }

        protected IElementLabel Rank
        {
            get { return rank ?? (rank = View.GetElement<IElementLabel>(EnumRank())); }
        }

        protected IElementLabel Point
        {
            get { return point ?? (point = View.GetElement<IElementLabel>(EnumPoint())); }
        }
        
        public void UpdateMyEntry(long points, long position)
        {
            Point.SetText(points);
            // A position of -1 is shown as "100k+"; any other value is shown as its number, for
            // example 42 as "42".
            Rank.SetText(position == -1 ? "100k+" : position.ToString());
            OnUpdateMyEntry();
        }

        protected virtual void OnUpdateMyEntry()
        {
        }

        protected abstract Enum EnumRank();
        protected abstract Enum EnumImage();
        protected abstract Enum EnumPoint();
        protected abstract Enum EnumDisplayName();
    }
}
