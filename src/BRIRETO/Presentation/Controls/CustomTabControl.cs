using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRIRETO.Presentation.Controls
{
    /// <summary>
    /// Tab control whose tabs the user can reorder by dragging them with the mouse
    /// </summary>
    public class CustomTabControl : TabControl
    {
        private TabPage _lastTabPageClicked;
        private TabPage _draggedPage;
        private Point _dragStart;
        private bool _reordered;

        /// <summary>
        /// Raised after a drag has changed the order of the tabs
        /// </summary>
        public event EventHandler OnTabsReordered;

        /// <summary>
        /// True while a tab is being dragged
        /// </summary>
        public bool InDragAndDrop { get; private set; }

        /// <summary>
        /// The tab under the last mouse click, or null when the click was not on a tab
        /// </summary>
        public TabPage GetLastTabPageClicked()
        {
            return _lastTabPageClicked;
        }

        private TabPage GetTabPageAt(Point location)
        {
            for (int i = 0; i < TabPages.Count; i++)
            {
                if (GetTabRect(i).Contains(location))
                    return TabPages[i];
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _lastTabPageClicked = GetTabPageAt(e.Location);
            if (e.Button == MouseButtons.Left)
            {
                _draggedPage = _lastTabPageClicked;
                _dragStart = e.Location;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_draggedPage == null || e.Button != MouseButtons.Left)
                return;

            Size dragSize = SystemInformation.DragSize;
            if (!InDragAndDrop && Math.Abs(e.X - _dragStart.X) < dragSize.Width && Math.Abs(e.Y - _dragStart.Y) < dragSize.Height)
                return;
            InDragAndDrop = true;

            TabPage target = GetTabPageAt(e.Location);
            if (target == null || target == _draggedPage)
                return;

            int targetIndex = TabPages.IndexOf(target);
            SuspendLayout();
            TabPages.Remove(_draggedPage);
            TabPages.Insert(targetIndex, _draggedPage);
            SelectedTab = _draggedPage;
            ResumeLayout();
            _reordered = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left)
                return;

            bool reordered = _reordered;
            _draggedPage = null;
            _reordered = false;
            InDragAndDrop = false;
            if (reordered && OnTabsReordered != null)
                OnTabsReordered(this, EventArgs.Empty);
        }
    }
}
