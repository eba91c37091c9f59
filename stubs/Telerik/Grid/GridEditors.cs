// Stand-in for the Telerik UI for WinForms library (not served by any registry): the grid's cell editors and the multi-column combo box.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public delegate void ValueChangingEventHandler(object sender, ValueChangingEventArgs e);

    public partial interface IInputEditor
    {
        object Value { get; set; }
        void BeginEdit();
        bool EndEdit();
    }

    public abstract partial class BaseInputEditor : IInputEditor
    {
        private RadElement editorElement;
        private object value;

        public RadElement EditorElement
        {
            get
            {
                if (this.editorElement == null)
                {
                    this.editorElement = this.CreateEditorElement();
                }
                return this.editorElement;
            }
        }

        internal object OwnerElement { get; private set; }
        public virtual bool EndEditOnLostFocus { get { return true; } }
        public virtual Type DataType { get { return typeof(object); } }

        public virtual object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public virtual void Initialize(object owner, object value)
        {
            this.OwnerElement = owner;
            RadControl control = owner as RadControl;
            if (control != null)
            {
                this.EditorElement.ElementTree = control.ElementTree;
            }
            this.Value = value;
        }

        public virtual void BeginEdit() { }

        internal virtual Control CreateHostControl()
        {
            return null;
        }

        internal virtual void ReadHostControl(Control control)
        {
        }

        public virtual bool EndEdit()
        {
            return true;
        }

        protected virtual RadElement CreateEditorElement()
        {
            return new LightVisualElement();
        }

        protected virtual void OnValueChanging(ValueChangingEventArgs e)
        {
            RadGridView grid = this.OwnerElement as RadGridView;
            if (grid != null)
            {
                grid.RaiseValueChanging(this, e);
            }
        }

        protected virtual void OnValueChanged()
        {
            RadGridView grid = this.OwnerElement as RadGridView;
            if (grid != null)
            {
                grid.RaiseValueChanged(this);
            }
        }
    }

    public abstract partial class BaseGridEditor : BaseInputEditor { }

    public partial class GridSpinEditor : BaseGridEditor
    {
        public int DecimalPlaces { get; set; }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public override Type DataType { get { return typeof(decimal); } }

        public GridSpinEditor()
        {
            this.MinValue = decimal.MinValue;
            this.MaxValue = decimal.MaxValue;
        }

        internal override Control CreateHostControl()
        {
            NumericUpDown box = new NumericUpDown();
            box.Minimum = this.MinValue;
            box.Maximum = this.MaxValue;
            box.DecimalPlaces = this.DecimalPlaces;
            decimal number;
            if (decimal.TryParse(Convert.ToString(this.Value), out number))
            {
                box.Value = Math.Min(box.Maximum, Math.Max(box.Minimum, number));
            }
            return box;
        }

        internal override void ReadHostControl(Control control)
        {
            this.Value = ((NumericUpDown)control).Value;
        }
    }

    public partial class RadDateTimeEditor : BaseGridEditor
    {
        public string CustomFormat { get; set; }
        public override Type DataType { get { return typeof(DateTime); } }

        internal override Control CreateHostControl()
        {
            DateTimePicker picker = new DateTimePicker();
            picker.Format = this.CustomFormat == null ? DateTimePickerFormat.Short : DateTimePickerFormat.Custom;
            picker.CustomFormat = this.CustomFormat;
            if (this.Value is DateTime)
            {
                picker.Value = (DateTime)this.Value;
            }
            return picker;
        }

        internal override void ReadHostControl(Control control)
        {
            this.Value = ((DateTimePicker)control).Value;
        }
    }

    public partial class RadDropDownListEditorElement : LightVisualElement
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public RadDropDownStyle DropDownStyle { get; set; }
    }

    public partial class RadDropDownListEditor : BaseGridEditor
    {
        protected override RadElement CreateEditorElement()
        {
            return new RadDropDownListEditorElement();
        }

        internal override Control CreateHostControl()
        {
            RadDropDownListEditorElement element = (RadDropDownListEditorElement)this.EditorElement;
            ComboBox box = new ComboBox();
            box.DropDownStyle = element.DropDownStyle == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            IList items = element.DataSource == null ? null : ListBindingHelper.GetList(element.DataSource) as IList;
            if (items != null)
            {
                PropertyDescriptor display = string.IsNullOrEmpty(element.DisplayMember) ? null : ListBindingHelper.GetListItemProperties(items).Find(element.DisplayMember, true);
                foreach (object item in items)
                {
                    box.Items.Add(Convert.ToString(display == null ? item : display.GetValue(item)));
                }
            }
            box.SelectedItem = Convert.ToString(this.Value);
            if (box.DropDownStyle == ComboBoxStyle.DropDown)
            {
                box.Text = Convert.ToString(this.Value);
            }
            return box;
        }

        internal override void ReadHostControl(Control control)
        {
            this.Value = control.Text;
        }
    }

    public partial class RadCheckBoxEditor : BaseGridEditor
    {
        public override Type DataType { get { return typeof(bool); } }
    }

    public partial class RadMultiColumnComboBox : RadControl
    {
        private readonly TextBox text = new TextBox();
        private readonly ToolStripDropDown dropDown = new ToolStripDropDown();

        public RadMultiColumnComboBox()
        {
            this.EditorControl = new RadGridView();
            this.text.Dock = DockStyle.Fill;
            this.text.ReadOnly = true;
            this.text.Click += (s, e) => this.dropDown.Show(this, new Point(0, this.Height));
            this.Controls.Add(this.text);
            this.dropDown.Items.Add(new ToolStripControlHost(this.EditorControl));
            this.EditorControl.CurrentRowChanged += (s, e) => this.text.Text = e.CurrentRow == null || this.EditorControl.ColumnCount == 0 ? string.Empty : Convert.ToString(e.CurrentRow.Cells[0].Value);
        }

        public RadGridView EditorControl { get; private set; }
    }
}
