// Stand-in for the Telerik UI for WinForms library (not served by any registry): RadDropDownList, a control hosting a ComboBox that keeps its own list of data items.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls
{
    public enum RadDropDownStyle
    {
        DropDown,
        DropDownList
    }
}

namespace Telerik.WinControls.UI.Data
{
    public partial class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position)
        {
            this.Position = position;
        }

        public int Position { get; private set; }
    }

    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);
}

namespace Telerik.WinControls.UI
{
    public partial class RadListDataItem
    {
        private string text;
        private object value;

        public RadListDataItem(string text)
        {
            this.text = text;
        }

        internal RadDropDownList Owner { get; set; }

        public object DataBoundItem { get; internal set; }

        public string Text
        {
            get { return this.text; }
            set
            {
                this.text = value;
                if (this.Owner != null)
                {
                    this.Owner.RefreshItem(this);
                }
            }
        }

        public object Value
        {
            get { return this.value ?? this.text; }
            internal set { this.value = value; }
        }

        public bool Selected
        {
            get { return this.Owner != null && this.Owner.SelectedItem == this; }
            set
            {
                if (this.Owner != null && value)
                {
                    this.Owner.SelectedItem = this;
                }
                else if (this.Owner != null && this.Selected)
                {
                    this.Owner.SelectedItem = null;
                }
            }
        }

        public override string ToString()
        {
            return this.text ?? string.Empty;
        }
    }

    public partial class RadListDataItemCollection : Collection<RadListDataItem>
    {
        private readonly RadDropDownList owner;

        internal RadListDataItemCollection(RadDropDownList owner)
        {
            this.owner = owner;
        }

        public void Add(string text)
        {
            this.Add(new RadListDataItem(text));
        }

        protected override void InsertItem(int index, RadListDataItem item)
        {
            base.InsertItem(index, item);
            item.Owner = this.owner;
            this.owner.ComboBox.Items.Insert(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            this.owner.ComboBox.Items.RemoveAt(index);
        }

        protected override void SetItem(int index, RadListDataItem item)
        {
            this[index].Owner = null;
            base.SetItem(index, item);
            item.Owner = this.owner;
            this.owner.ComboBox.Items[index] = item;
        }

        protected override void ClearItems()
        {
            foreach (RadListDataItem item in this)
            {
                item.Owner = null;
            }
            base.ClearItems();
            this.owner.ComboBox.Items.Clear();
        }
    }

    public partial class RadListVisualItem : LightVisualElement
    {
        public RadListDataItem Data { get; set; }
    }

    public partial class RadDropDownList : Control, ISupportInitialize
    {
        private readonly ComboBox comboBox = new ComboBox();
        private object dataSource;
        private string displayMember = string.Empty;
        private string valueMember = string.Empty;

        public RadDropDownList()
        {
            this.Items = new RadListDataItemCollection(this);
            this.comboBox.Dock = DockStyle.Fill;
            this.comboBox.SelectedIndexChanged += delegate
            {
                if (this.SelectedIndexChanged != null)
                {
                    this.SelectedIndexChanged(this, new PositionChangedEventArgs(this.comboBox.SelectedIndex));
                }
            };
            this.Controls.Add(this.comboBox);
            this.Height = this.comboBox.Height;
        }

        public event PositionChangedEventHandler SelectedIndexChanged;

        internal ComboBox ComboBox { get { return this.comboBox; } }

        public RadListDataItemCollection Items { get; private set; }
        public bool DropDownAnimationEnabled { get; set; }
        public bool ShowImageInEditorArea { get; set; }

        public RadDropDownStyle DropDownStyle
        {
            get { return this.comboBox.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown; }
            set { this.comboBox.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public object DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.dataSource = value;
                this.Rebind();
            }
        }

        public string DisplayMember
        {
            get { return this.displayMember; }
            set
            {
                this.displayMember = value ?? string.Empty;
                this.Rebind();
            }
        }

        public string ValueMember
        {
            get { return this.valueMember; }
            set
            {
                this.valueMember = value ?? string.Empty;
                this.Rebind();
            }
        }

        public int SelectedIndex
        {
            get { return this.comboBox.SelectedIndex; }
            set { this.comboBox.SelectedIndex = value; }
        }

        public RadListDataItem SelectedItem
        {
            get { return this.comboBox.SelectedIndex >= 0 ? this.Items[this.comboBox.SelectedIndex] : null; }
            set { this.comboBox.SelectedIndex = value == null ? -1 : this.Items.IndexOf(value); }
        }

        // Values are matched as they are or by their text, as callers pass both numbers and strings.
        public object SelectedValue
        {
            get { return this.SelectedItem == null ? null : this.SelectedItem.Value; }
            set
            {
                int found = -1;
                for (int i = 0; i < this.Items.Count && found < 0; i++)
                {
                    object itemValue = this.Items[i].Value;
                    if (object.Equals(itemValue, value) || (itemValue != null && value != null && itemValue.ToString() == value.ToString()))
                    {
                        found = i;
                    }
                }
                this.comboBox.SelectedIndex = found;
            }
        }

        internal void RefreshItem(RadListDataItem item)
        {
            int index = this.comboBox.Items.IndexOf(item);
            if (index >= 0)
            {
                this.comboBox.Items[index] = item;
            }
        }

        private void Rebind()
        {
            this.Items.Clear();
            IList list = this.dataSource == null ? null : ListBindingHelper.GetList(this.dataSource) as IList;
            if (list == null)
            {
                return;
            }
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(this.dataSource);
            PropertyDescriptor display = this.displayMember.Length > 0 ? properties.Find(this.displayMember, true) : null;
            PropertyDescriptor valueProperty = this.valueMember.Length > 0 ? properties.Find(this.valueMember, true) : null;
            foreach (object row in list)
            {
                RadListDataItem item = new RadListDataItem(Convert.ToString(display != null ? display.GetValue(row) : row));
                item.DataBoundItem = row;
                item.Value = valueProperty != null ? valueProperty.GetValue(row) : row;
                this.Items.Add(item);
            }
            if (this.Items.Count > 0)
            {
                this.comboBox.SelectedIndex = 0;
            }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }
}
