/*
 * Tracks loading progress as a tree, where each node holds its own progress from 0 to 1 and a list
 * of child nodes. Reading Progress gives the unweighted mean over every node in the subtree, so a
 * parent at 0 with one finished child reports 0.5. Children are attached through the constructor
 * or SetChildLoadingStatus. IsDone holds only when that mean is exactly 1.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BranoVex.Util
{
    public class LoadingStatus
    {
        public readonly string Name;
        protected float progress = 0;

        internal Action<float> OnProgressUpdated = null;

        private List<LoadingStatus> ChildrenLoadingStatuses;

        public LoadingStatus(string name, LoadingStatus childLoadingStatus=null)
        {
            Name = name;
            SetChildLoadingStatus(childLoadingStatus);
        }

        public static readonly float COMPLETED_PROGRESS = 1f;

        public static LoadingStatus COMPLETED_LOADING_STATUS(string name="") {
            // Creates a leaf that starts at full progress, so as a child it counts as one finished
            // node.
            return new LoadingStatus("COMPLETED_LOADING:" + name){progress=COMPLETED_PROGRESS};
        }

        /// <summary>
        /// Counts this node and every descendant; a child reachable by two paths is counted once
        /// per path.
        /// </summary>
        private int StatusesCount{
            get {
                var childCount = 0;
                if (ChildrenLoadingStatuses != null) {
                    foreach (var childLoadingStatus in ChildrenLoadingStatuses) {
                        childCount += childLoadingStatus.StatusesCount;
                    }
                }
                return 1 + childCount;
            }
        }

        private float TotalProgress{
            get {
                var total = progress;
                if (ChildrenLoadingStatuses != null) {
                    foreach (var childLoadingStatus in ChildrenLoadingStatuses) {
                        total += childLoadingStatus.TotalProgress;
                    }
                }
                return total;
            }
        }

        public virtual float Progress{
            // Each node has equal weight: a root at 0.5 with children at 1 and 0 gives (0.5 + 1 +
            // 0) / 3 = 0.5.
            get { return TotalProgress / StatusesCount; }
            // Setting changes only this node's own share, while reading returns the subtree mean.
            // The callback receives the raw value before the range check, so listeners also see
            // values outside 0..1, which are then not stored; NaN passes the check.
            set {
                if (OnProgressUpdated != null) {
                    OnProgressUpdated(value);
                }
                if (!(value > 1f || value < 0f)) {
                    progress = value;
                }
            }
        }

        public LoadingStatus SetChildLoadingStatus(LoadingStatus childLoadingStatus)
        {
            // A null child is ignored and the node is returned unchanged, which lets the
            // constructor accept its optional argument.
            if(childLoadingStatus != null) {
                var sb = new StringBuilder("Setting child LoadingStatus.\nPARENT:");
                PrintHierarchy(sb, 1);
                sb.Append("\nAPPENDED CHILD:");
                childLoadingStatus.PrintHierarchy(sb, 1);
                SetChildLoadingStatusInternal(childLoadingStatus);
            }
            return this;
        }

        private void PrintHierarchy(StringBuilder sb, int indentLevel)
        {
            sb.Append("\n").Append(new string('\t', indentLevel)).Append(" LoadingStatus hc=").Append(GetHashCode()).Append(" name=").Append(Name);
            if(ChildrenLoadingStatuses != null) {
                foreach(var childLoadingStatus in ChildrenLoadingStatuses) {
                    childLoadingStatus.PrintHierarchy(sb, indentLevel+1);
                }
            }
        }

        public LoadingStatus SetChildLoadingStatusInternal(LoadingStatus childLoadingStatus)
        {
            // A node cannot become its own child, the list is created when the first child is
            // added, and adding the same child twice keeps a single entry.
            if (childLoadingStatus != this) {
                if (ChildrenLoadingStatuses == null) {
                    ChildrenLoadingStatuses = new List<LoadingStatus>();
                }
                if (!ChildrenLoadingStatuses.Contains(childLoadingStatus)) {
                    ChildrenLoadingStatuses.Add(childLoadingStatus);
                }
            }
            return this;
        }

        public bool IsDone {
            // The mean reaches exactly 1 only when every node in the subtree has its own progress
            // set to 1.
            get { return Progress == COMPLETED_PROGRESS; }
        }
    }
}
