using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace BranoVex.Interface {

    /// <summary>
    /// Base for lists of pooled items. Every add or remove reparents the new items, reapplies
    /// filters and sort, then calls OnUpdateItems.
    /// </summary>
    public abstract class GuiListController<T> : IEnumerable, IEnumerable<T> where T : GuiPoolItemController {
        protected readonly List<T> Items = new List<T>();
        private List<GuiListFilter<T>> activeFilters = new List<GuiListFilter<T>>();
        private Comparison<T> activeSort;

        protected GuiListController() {
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        protected virtual void OnUpdateItems() {
        }

        protected virtual void OnUpdateFilter() {
        }

        protected abstract Transform GetParent();

        #region API

        public virtual void Initialize() {
        }

        public int Count {
            get { return Items.Count; }
        }

        /// <summary>
        /// Get the item with the given index.
        /// </summary>
        /// <param name="i">The index of the item to return</param>
        /// <returns>The item with index <i>i</i></returns>
        public T this[int i] {
            get { return Items[i]; }
        }

        /// <summary>
        /// Determines whether this instance is empty.
        /// </summary>
        /// <returns><c>true</c> if this instance is empty; otherwise, <c>false</c>.</returns>
        public bool IsEmpty() {
            return Items.Count == 0;
        }

        /// <summary>
        /// Destroys all items.
        /// </summary>
        public virtual void Clear() {
            // Destroy is called on each item before the list is emptied, so no item outlives Clear
            // as a list member.
            foreach (var item in Items) {
                item.Destroy();
            }

            Items.Clear();
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <returns>The item with the given index.</returns>
        /// <param name="index">Index.</param>
        public T GetItem(int index) {
            return Items[index];
        }

        /// <summary>
        /// Adds the item at the given index.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <param name="item">Item.</param>
        public void AddItemAtIndex(int index, T item) {
            // Items are reparented before insertion so the view hierarchy already holds them when
            // UpdateItems runs.
            SetItemsParent(Enumerable.Repeat(item, 1));

            Items.Insert(index, item);

            UpdateItems();
        }

        /// <summary>
        /// Adds the given items.
        /// </summary>
        /// <param name="items">Items.</param>
        public void AddItems(params T[] items) {
            SetItemsParent(items);

            Items.AddRange(items);

            UpdateItems();
        }

        public void InsertRangeItems(int index, params T[] items) {
            SetItemsParent(items);

            Items.InsertRange(index, items.ToArray());

            UpdateItems();
        }

        /// <summary>
        /// Removes items in the range of the given indices.
        /// </summary>
        /// <param name="start">Start.</param>
        /// <param name="finish">Finish.</param>
        /// <param name="destroyItem">If set to <c>true</c> destroy item.</param>
        public void RemoveRangeItems(int start, int finish, bool destroyItem = true) {
            // Walks backwards and stops before start, so the item at start is kept. For example,
            // start 2 and finish 5 removes indices 5, 4 and 3.
            for (int i = finish; i > start; i--) {
                var item = Items[i];
                Items.RemoveAt(i);

                if (destroyItem) {
                    item.Destroy();
                }
            }


            UpdateItems();
        }

        /// <summary>
        /// Removes items in the given collection.
        /// </summary>
        /// <param name="items">Items.</param>
        /// <param name="destroyItem">If set to <c>true</c> destroy item.</param>
        public void RemoveItems(IEnumerable<T> items, bool destroyItem = true) {
            // Iterates from the end so RemoveAt does not shift indices that are still to be
            // visited.
            for (int i = Items.Count() - 1; i >= 0; --i) {
                var item = Items[i];
                if (items.Contains(item)) {
                    Items.RemoveAt(i);
                    if (destroyItem) {
                        item.Destroy();
                    }
                }
            }

            UpdateItems();
        }

        /// <summary>
        /// Removes the given item.
        /// </summary>
        /// <param name="item">Item.</param>
        /// <param name="destroyItem">If set to <c>true</c> destroy item.</param>
        public void RemoveItem(T item, bool destroyItem = true) {
            // The item is destroyed even if it was not in the list.
            Items.Remove(item);
            if (destroyItem) {
                item.Destroy();
            }

            UpdateItems();
        }

        /// <summary>
        /// Filtering runs before sorting. Filtered-out items stay in Items, only disabled, so Count
        /// includes them.
        /// </summary>
        protected virtual void UpdateItems() {
            
            ApplyFilter();
            ApplySort();
            OnUpdateItems();
        }

        private void SetItemsParent(IEnumerable<T> items) {
            foreach (T item in items) {
                item.View.SetParent(GetParent());
            }
        }

        #endregion API

        #region Filter functionality

        /// <summary>
        /// Clears all filters.
        /// </summary>
        protected void ClearFilters() {
            activeFilters.Clear();
        }

        /// <summary>
        /// Adds filters based on the GuiListFilter.
        /// </summary>
        /// <param name="filters">Filters.</param>
        protected void AddFilter(params GuiListFilter<T>[] filters) {
            activeFilters.AddRange(filters);
            // Filters accumulate across calls. With no filters, TrueForAll is true and every item
            // is enabled.
            UpdateFilter();
        }
        
        protected void UpdateFilter() {
            ApplyFilter();
            OnUpdateFilter();
        }

        private void ApplyFilter() {
            foreach(var item in Items) {
                if (activeFilters.TrueForAll((filter) => filter.MeetsFilter(item)))
                    item.Enable();
                else
                    item.Disable();
            }
        }
        #endregion Filter functionality

        #region Sort functionality

        /// <summary>
        /// Sorts this instance based on the given comparison. This results instantaneously changes.
        /// </summary>
        /// <param name="activeSort">Active sort.</param>
        protected void SetSort(Comparison<T> activeSort, bool isRename = true) {
            this.activeSort = activeSort;
            ApplySort(isRename);
        }

        /// <summary>
        /// Lists of zero or one item are neither sorted nor renamed.
        /// </summary>
        private void ApplySort(bool isRename = true) {
            if (this.activeSort != null && Items.Count() > 1) {
                Items.Sort(this.activeSort);
                if (isRename) {
                    for (int i = 0; i < Items.Count; i++) {
                        var item = Items[i];
                        // Renames the views by sorted position so hierarchy order by name matches
                        // sort order.
                        item.View.SetName(getSortName(i));
                    }
                }
            }
        }

        /// <summary>
        /// Pads the index to four digits: 7 becomes "0007", 42 becomes "0042", 123 becomes "0123".
        /// From 1000 up the name has five digits.
        /// </summary>
        private string getSortName(int count) {
            Func<int, string> zeroString = (index) => {
                if (index < 10)
                    return "000";
                else if (index < 100)
                    return "00";
                else
                    return "0";
            };

            return zeroString(count) + count;
        }
        #endregion Sort functionality

        #region IEnumerable implementation

        public IEnumerator<T> GetEnumerator() {
            return Items.GetEnumerator();
        }

        #endregion IEnumerable implementation
    }
}
