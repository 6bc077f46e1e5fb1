using System;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.Scroll
{
    /// <summary>
    /// <para>This class is used as an infinity scrollable list.</para>
    /// <para>The Setup creates a fixed number of scroll items with their views which become children of the Content item.</para>
    /// <para>The Content item is aligned at the top and bottom and dynamically given a new height depending on the number of data items passed in.</para>
    /// <para>Based on the position of the scrollbar, the scroll contoller then enables the scroll items corresponding to the data items and calls SetupDataItem.</para>
    /// </summary>
    public abstract class GuiSubViewInfinityScrollController<T, U, V> : GuiSubViewController<T,U>, IGuiSubViewController, IGuiSubViewInfinityScrollController
        where T : IGuiViewController where U : IGuiSubViewController where V : IGuiPoolItemController
    {
        private const float COVERAGE_MULTIPLIER = 8f;       //The number of extra item heights covered beyond the scroll window
        private const float SCROLLED_ITEM_BUFFER = COVERAGE_MULTIPLIER / 2;     //The number of item gaps used as the buffer for the scroll limits: half the extra coverage, on each side of the window

        private int itemCount;                      //The amount of dynamic scroll items being displayed within the scroller
        private float itemGap;                      //The vertical distance between each of the scroll items
        private float upperLimit;                   //The threashhold which triggers a downward scroll event
        private float lowerLimit;                   //The threshhold which triggers an upward scroll event
        private float itemHeight;                   //The height of each of the dynamic scroll items
        private float lastPercent;                  //The tracks the previous scroll percentage for use in determining scroll direction
        private float scrollHeight;                 //The height of the scroll view
        private float contentHeight;                //The height of the scroll contents
        private Scrollbar scrollbar;                //The reference to the Scrollbar object within the Unity view as we track its value
        private IGuiElement content;                //TThe Content gameObject which the dynamic scrollitems are aligned with

        private bool wasScrollingUp;                //A flag for determining the scroll direction
        private bool isDataLessThanWindow;          //This flag indicates the passed in data list is smaller than the scroll window capacity

        private V lowestItem;                       //The scroll item with the lowest global y position on screen at a given time
        private V highestItem;                      //The scroll item with the highest global y position on screen at a given time
        protected V[] Items;                        //The dynamic list of scroll items

        private float buffer;                       //The extra movement that triggers an update
        private float globalPosY;                   //The global y position of the scroll window
        private float radius;                       //The vertical distance from the scroll window center to the top of the scroll window

        /// <summary>
        /// This method is overriden to return the item height for the scroll items the client plans to use.  All scroll items must be of the same height
        /// </summary>
        protected abstract float GetItemHeight();

        /// <summary>
        /// This method is overriden to do the positioning and other data refresh based on the data it passed in.
        /// </summary>
        protected abstract void LoadItem(V item);

        /// <summary>
        /// This method is overriden to load an instance of each of the controllers the client plans to use.
        /// </summary>
        protected abstract V[] InstantiateControllers(int count);

        public GuiSubViewInfinityScrollController(IGuiService guiService) : base(guiService) { }

        protected Transform ItemParent
        {
            get { return content.Transform; }
        }

        protected override void SetupInterface()
        {
            scrollHeight = View.RectTransform.sizeDelta.y;
            content = View.GetElement(ElementsInfinityScroll.Content);
            scrollbar = View.GetElement(ElementsInfinityScroll.ScrollBar).GetComponent<Scrollbar>();
            itemHeight = GetItemHeight();
            // Pool size covers the visible window plus eight extra item heights, rounded up. For
            // example, a 600 high window with 100 high items gives (600 + 800) / 100 = 14 items.
            itemCount = Mathf.CeilToInt((View.RectTransform.sizeDelta.y + (COVERAGE_MULTIPLIER * itemHeight)) / itemHeight);
            Items = InstantiateControllers(itemCount);
            // The scrollbar drives recycling, so every value change, including the one set by
            // ResetScroll, runs ValueChange.
            scrollbar.onValueChanged.AddListener((float value) => { ValueChange(value); });
        }

        /// <summary>
        /// This method detect the direction of the scolling and the percentage and passes it to the RefreshItems method
        /// </summary>
        /// <param name="percent"></param>
        private void ValueChange(float percent)
        {
            // A rising scrollbar value counts as "up", and an unchanged value counts as down.
            // Direction here follows the scrollbar value, not the on-screen movement of the items.
            bool isUp = percent - lastPercent > 0;
            // On a direction change the leader on the new leading end is stale, so it is
            // recomputed before any item is recycled.
            if (isUp != wasScrollingUp) { RefreshEdgeItems(); }                 //Update the upperItem and LowerItem if the scrolling direction changes
            lastPercent = percent;
            wasScrollingUp = isUp;
            // When all data fits in the pool, items never move and only the edge tracking above is
            // updated.
            if (!isDataLessThanWindow)
            {
                //If there are more data items than scroll window can hold only in that case we need to move up or down.
                if (isUp) ScrollUp();
                else ScrollDown();
            }
        }

        /// <summary>
        /// When the scroll reverses, the "leader" won't actually be the leader on its end, becuase the last items from the last scroll will become the new leaders
        /// This method updates those values, so the scrolls have the correct data to work with
        /// </summary>
        private void RefreshEdgeItems()
        {
            // This walks the pool once and compares each item against the current leaders only.
            // Because of the else-if, an item that replaces highestItem is never also tested
            // against lowestItem in the same pass.
            foreach (V item in Items)
            {
                float itemGlobalPosition = item.GetGlobalPositionY();
                if (!item.Equals(highestItem) && itemGlobalPosition > highestItem.GetGlobalPositionY())
                {
                    highestItem = item;
                }
                else if (!item.Equals(lowestItem) && itemGlobalPosition < lowestItem.GetGlobalPositionY())
                {
                    lowestItem = item;
                }
            }
        }

        private void ScrollUp()
        {
            //If an item moves above the lower limit, move the item to the bottom of the stack and update it based on the index of the new leader
            foreach (var item in Items)
            {
                // Items that fall to or below the lower limit are moved one slot above the current
                // highest item and take the index before it. The leader is updated per item, so
                // several items recycled in one call stack in order.
                if (item.GetGlobalPositionY() <= lowerLimit)
                {
                    item.SetLocalPositionY(highestItem.GetLocalPositionY() + itemHeight);
                    item.Index = highestItem.Index - 1;

                    //Call LoadItem whenver the item cell is updated or changed
                    this.LoadItem(item);

                    highestItem = item;
                }
            }
        }

        private void ScrollDown()
        {
            //If an item moves below the upper limit, move the item to the top of the stack and update it based on the index of the new leader
            foreach (V item in Items)
            {
                // Items that reach or pass the upper limit are moved one slot below the current
                // lowest item and take the next index. The leader is updated per item, so multiple
                // recycles in one call stay contiguous.
                if (item.GetGlobalPositionY() >= upperLimit)
                {
                    item.SetLocalPositionY(lowestItem.GetLocalPositionY() - itemHeight);
                    item.Index = lowestItem.Index + 1;

                    //Call LoadItem whenver the item cell is updated or changed
                    this.LoadItem(item);

                    lowestItem = item;
                }
            }
        }

        /// <summary>
        /// This method is used whenever there is a implmentation on the UI side which requires the scrollview to reset.
        /// For example, an applied filter or a change of data request.
        /// </summary>
        /// <param name="dataLength"></param>
        protected void ResetScroll(int dataLength)
        {
            // lastPercent is cleared so the next scrollbar change is measured from zero.
            lastPercent = 0.0f;
            // Content height is data count times item height. For example, 50 items of height 100
            // give a content height of 5000.
            contentHeight = dataLength * itemHeight;
            // When the data count is less than or equal to the pool size, recycling is switched
            // off.
            isDataLessThanWindow = dataLength <= Items.Length;

            //Update the content height
            content.RectTransform.sizeDelta = new Vector2(content.RectTransform.sizeDelta.x, contentHeight);

            //Setup each of the items based on their index in the scroll.
            for (int i = 0; i < Items.Length; i++)
            {
                V item = Items[i];
                item.Index = i;
                // Items are laid out downward from local y 0 in steps of one item height.
                item.View.SetLocalPositionY(itemHeight * -i);
                // Only pool items with a data item stay active: with 3 data items, indices 0 to 2.
                item.View.GameObject.SetActive(i < dataLength);

                //Call LoadItem whenver the item cell is updated or changed
                this.LoadItem(item);
            }

            // Gap and limits are measured once, on the first reset with at least two items, and
            // then kept. They depend on the global position at that moment, so a view that later
            // moves keeps the old limits.
            if (itemGap == 0 && dataLength > 1)
            {
                itemGap = Items[0].GetGlobalPositionY() - Items[1].GetGlobalPositionY();
                // The buffer is SCROLLED_ITEM_BUFFER item gaps past each window edge before an item is
                // recycled.
                buffer = itemGap * SCROLLED_ITEM_BUFFER;
                globalPosY = View.GetGlobalPositionY();
                // Radius is the global distance from the view's pivot y to a point half the view
                // height above its pivot. This assumes the pivot is at the center.
                radius = View.Transform.TransformPoint(new Vector3(0, View.RectTransform.sizeDelta.y * 0.5f, 0)).y - globalPosY;
                upperLimit = globalPosY + radius + buffer;
                lowerLimit = globalPosY - radius - buffer;
            }

            //Set the leaders to their starting positions
            highestItem = Items[0];
            lowestItem = Items[Items.Length - 1];

            // Setting the value fires onValueChanged, which runs ValueChange with lastPercent
            // already zero.
            scrollbar.value = 1.0f;          //Set the scrollbar to the top position.
        }
    }
}
