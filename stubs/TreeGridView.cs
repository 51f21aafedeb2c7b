// Stand-in for the AdvancedDataGridView library (TreeGridView), which is not served here: a
// DataGridView that shows TreeGridNode rows as a tree. A node's children show as rows below it
// while it is expanded; a press on the +/- box of the tree column expands or collapses it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedDataGridView
{
    public class TreeGridView : DataGridView
    {
        internal const int Indent = 16;
        private readonly TreeGridNode mRoot;

        public TreeGridView()
        {
            mRoot = new TreeGridNode();
            mRoot.mGrid = this;
            mRoot.mExpanded = true;
            AllowUserToAddRows = false;
        }

        public TreeGridNodeCollection Nodes { get { return mRoot.Nodes; } }

        /// <summary>
        /// This stub stores ImageList but never draws from it, and DefaultNodeImage is likewise
        /// never painted. The library shows node images in the tree column.
        /// </summary>
        public ImageList ImageList { get; set; }

        internal bool IsRoot(TreeGridNode node) { return node == mRoot; }

        public TreeGridNode GetNodeForRow(int index)
        {
            return (index >= 0 && index < Rows.Count) ? Rows[index] as TreeGridNode : null;
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            TreeGridNode node = GetNodeForRow(e.RowIndex);
            if (e.ColumnIndex != 0 || node == null || e.Handled)
            {
                return;
            }
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
            if (node.Nodes.Count > 0)
            {
                Rectangle box = new Rectangle(e.CellBounds.X + node.Level * Indent + 4, e.CellBounds.Y + (e.CellBounds.Height - 9) / 2, 8, 8);
                e.Graphics.FillRectangle(Brushes.White, box);
                e.Graphics.DrawRectangle(Pens.Gray, box);
                e.Graphics.DrawLine(Pens.Black, box.X + 2, box.Y + 4, box.X + 6, box.Y + 4);
                if (!node.IsExpanded)
                {
                    e.Graphics.DrawLine(Pens.Black, box.X + 4, box.Y + 2, box.X + 4, box.Y + 6);
                }
            }
            e.Handled = true;
        }

        private bool mSkipClick;

        // A press on the +/- box only expands or collapses its node. Mono's DataGridView raises
        // no RowValidating: a press on another row raises it here first, and a cancelled
        // validation keeps the current row. Either way the click that follows is dropped.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            TreeGridNode node = GetNodeForRow(hit.RowIndex);
            mSkipClick = false;
            if (hit.ColumnIndex == 0 && node != null && node.Nodes.Count > 0
                && e.X - GetCellDisplayRectangle(0, hit.RowIndex, false).X < (node.Level + 1) * Indent)
            {
                if (node.IsExpanded) node.Collapse(); else node.Expand();
                mSkipClick = true;
            }
            else if (hit.RowIndex >= 0 && CurrentCellAddress.Y >= 0 && hit.RowIndex != CurrentCellAddress.Y)
            {
                var args = new DataGridViewCellCancelEventArgs(CurrentCellAddress.X, CurrentCellAddress.Y);
                OnRowValidating(args);
                mSkipClick = args.Cancel;
            }
            if (!mSkipClick) base.OnMouseDown(e);
        }

        // Mono starts editing a clicked cell even under EditProgrammatically; the tree is not
        // edited by the user.
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = EditMode == DataGridViewEditMode.EditProgrammatically;
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            if (!mSkipClick) base.OnCellClick(e);
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (!mSkipClick) base.OnCellMouseClick(e);
        }
    }

    public class TreeGridColumn : DataGridViewTextBoxColumn
    {
        public Image DefaultNodeImage { get; set; }
    }

    public class TreeGridNode : DataGridViewRow
    {
        internal TreeGridView mGrid;
        internal TreeGridNode mParent;
        internal bool mExpanded;
        private readonly TreeGridNodeCollection mNodes;

        public TreeGridNode()
        {
            mNodes = new TreeGridNodeCollection(this);
        }

        public TreeGridNodeCollection Nodes { get { return mNodes; } }

        public TreeGridNode Parent { get { return mParent; } }

        public bool IsExpanded { get { return mExpanded; } }

        public int Level { get { return mParent == null ? 0 : mParent.Level + 1; } }

        /// <summary>Shown in the grid: the root, or a node whose parent is shown and expanded.</summary>
        internal bool IsShown
        {
            get { return mGrid != null && (mGrid.IsRoot(this) || (DataGridView != null && Index >= 0)); }
        }

        /// <summary>Index of the last grid row that belongs to this node's shown subtree.</summary>
        internal int LastShownIndex()
        {
            int last = mGrid.IsRoot(this) ? -1 : Index;
            if (mExpanded)
            {
                foreach (TreeGridNode child in mNodes)
                {
                    if (child.IsShown) last = child.LastShownIndex();
                }
            }
            return last;
        }

        internal void ShowChild(TreeGridNode child, int at)
        {
            mGrid.Rows.Insert(at, child);
            child.Cells[0].Style.Padding = new Padding((child.Level + 1) * TreeGridView.Indent, 0, 0, 0);
            if (child.mExpanded)
            {
                int next = at + 1;
                foreach (TreeGridNode grandChild in child.mNodes)
                {
                    child.ShowChild(grandChild, next);
                    next = grandChild.LastShownIndex() + 1;
                }
            }
        }

        internal void HideChildren()
        {
            foreach (TreeGridNode child in mNodes)
            {
                if (child.IsShown)
                {
                    child.HideChildren();
                    mGrid.Rows.Remove(child);
                }
            }
        }

        /// <summary>
        /// This stub raises no expand events and always returns true. The library raises
        /// NodeExpanding, whose handlers can cancel the expand and make it return false.
        /// </summary>
        public bool Expand()
        {
            if (!mExpanded)
            {
                mExpanded = true;
                if (IsShown)
                {
                    int next = Index + 1;
                    foreach (TreeGridNode child in mNodes)
                    {
                        ShowChild(child, next);
                        next = child.LastShownIndex() + 1;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// As with Expand, no collapse events are raised here and the result is always true, while
        /// the library lets NodeCollapsing handlers cancel.
        /// </summary>
        public bool Collapse()
        {
            if (mExpanded)
            {
                if (IsShown) HideChildren();
                mExpanded = false;
            }
            return true;
        }
    }

    public class TreeGridNodeCollection : IEnumerable<TreeGridNode>
    {
        private readonly TreeGridNode mOwner;
        private readonly List<TreeGridNode> mList = new List<TreeGridNode>();

        internal TreeGridNodeCollection(TreeGridNode owner)
        {
            mOwner = owner;
        }

        public int Count { get { return mList.Count; } }

        public TreeGridNode this[int index] { get { return mList[index]; } }

        public void Add(TreeGridNode node)
        {
            node.mParent = mOwner.mGrid != null && mOwner.mGrid.IsRoot(mOwner) ? null : mOwner;
            node.mGrid = mOwner.mGrid;
            if (mOwner.mExpanded && mOwner.IsShown)
            {
                int at = mOwner.LastShownIndex() + 1;
                mList.Add(node);
                mOwner.ShowChild(node, at);
            }
            else
            {
                mList.Add(node);
            }
        }

        public void Clear()
        {
            if (mOwner.IsShown && mOwner.mExpanded) mOwner.HideChildren();
            mList.Clear();
        }

        public IEnumerator<TreeGridNode> GetEnumerator() { return mList.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return mList.GetEnumerator(); }
    }
}
