// Stand-in for the Telerik UI for WinForms library (not served by any registry): the list view and waiting bar controls that host 001's items.
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public partial class RadListViewElement : StackLayoutPanel
    {
        public RadListViewElement()
        {
            this.Orientation = Orientation.Vertical;
            this.Items = new RadListViewItemCollection(this);
            this.Items.CollectionChanged += this.OnItemsChanged;
        }

        public RadListViewItemCollection Items { get; private set; }

        private void OnItemsChanged(object sender, CollectionChangedEventArgs e)
        {
            RadElement item = (RadElement)e.Target;
            if (e.Operation == ItemsChangeOperation.Inserted)
            {
                this.Children.Insert(e.Index, item);
            }
            else if (e.Operation == ItemsChangeOperation.Removed)
            {
                this.Children.Remove(item);
            }
        }
    }

    public partial class RadListView : RadControl
    {
        public RadListViewElement ListViewElement { get; private set; }

        protected override void CreateChildItems(RadElement parent)
        {
            this.ListViewElement = new RadListViewElement();
            parent.Children.Add(this.ListViewElement);
        }

        public RadListViewItemCollection Items
        {
            get { return this.ListViewElement.Items; }
        }
    }

    public partial class RadWaitingBar : RadControl
    {
        private readonly Timer timer = new Timer();
        private readonly FillPrimitive thumb = new FillPrimitive();
        private int offset;

        public RadWaitingBar()
        {
            this.thumb.Class = "WaitingBarThumb";
            this.thumb.BackColor = SystemColors.Highlight;
            this.WaitingBarElement.Children.Add(this.thumb);
            this.timer.Tick += delegate { this.Step(); };
        }

        public RadWaitingBarItem WaitingBarElement { get; private set; }

        public FillPrimitive Thumb
        {
            get { return this.thumb; }
        }

        public bool IsWaiting
        {
            get { return this.timer.Enabled; }
        }

        protected override void CreateChildItems(RadElement parent)
        {
            this.WaitingBarElement = new RadWaitingBarItem();
            parent.Children.Add(this.WaitingBarElement);
        }

        public void StartWaiting()
        {
            this.timer.Interval = 1000 / Math.Max(1, this.WaitingBarElement.WaitingBarSpeed);
            this.timer.Start();
        }

        public void StopWaiting()
        {
            this.timer.Stop();
        }

        private void Step()
        {
            RadWaitingBarItem item = this.WaitingBarElement;
            bool horizontal = item.WaitingBarOrientation == Orientation.Horizontal;
            int length = horizontal ? item.Size.Width : item.Size.Height;
            this.offset += item.WaitingBarStep;
            if (this.offset > length)
            {
                this.offset = -item.WaitingBarWidth;
            }
            this.thumb.Bounds = horizontal
                ? new Rectangle(this.offset, 0, item.WaitingBarWidth, item.Size.Height)
                : new Rectangle(0, this.offset, item.Size.Width, item.WaitingBarWidth);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
