// Stand-in for the Telerik UI for WinForms library (not served by any registry): text box items, the text editor element and the change event arguments.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public partial class TextChangingEventArgs : CancelEventArgs
    {
        public TextChangingEventArgs(string oldValue, string newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public string OldValue { get; private set; }
        public string NewValue { get; private set; }
    }

    public delegate void TextChangingEventHandler(object sender, TextChangingEventArgs e);
}

namespace Telerik.WinControls.UI
{
    public partial class ValueChangingEventArgs : CancelEventArgs
    {
        public ValueChangingEventArgs(object newValue)
        {
            this.NewValue = newValue;
        }

        public object NewValue { get; set; }
        public object OldValue { get; set; }
    }

    public partial class StateChangedEventArgs : EventArgs
    {
    }

    public partial class RadTextBoxItem : RadItem
    {
        private readonly TextBox textBox = new TextBox();
        private string lastText = string.Empty;
        private bool reverting;

        public RadTextBoxItem()
        {
            this.textBox.TextChanged += this.OnHostedTextChanged;
            this.textBox.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (this.KeyDown != null)
                {
                    this.KeyDown(this, e);
                }
            };
        }

        public event TextChangingEventHandler TextChanging;
        public event EventHandler TextChanged;
        public event KeyEventHandler KeyDown;

        public Control HostedControl { get { return this.textBox; } }

        internal bool Multiline
        {
            get { return this.textBox.Multiline; }
            set { this.textBox.Multiline = value; }
        }

        public override string Text
        {
            get { return this.textBox.Text; }
            set { this.textBox.Text = value; }
        }

        public new bool Focus()
        {
            return this.textBox.Focus();
        }

        public void Select(int start, int length)
        {
            this.textBox.Select(start, length);
        }

        public void SelectAll()
        {
            this.textBox.SelectAll();
        }

        // The hosted box has already changed when it tells; a cancelled change puts the old text back.
        private void OnHostedTextChanged(object sender, EventArgs e)
        {
            if (this.reverting)
            {
                return;
            }
            TextChangingEventArgs args = new TextChangingEventArgs(this.lastText, this.textBox.Text);
            if (this.TextChanging != null)
            {
                this.TextChanging(this, args);
            }
            if (args.Cancel)
            {
                this.reverting = true;
                this.textBox.Text = this.lastText;
                this.reverting = false;
                return;
            }
            this.lastText = this.textBox.Text;
            if (this.TextChanged != null)
            {
                this.TextChanged(this, e);
            }
        }

        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == RadElement.EnabledProperty)
            {
                this.textBox.Enabled = (bool)e.NewValue;
            }
            else if (e.Property == RadElement.VisibilityProperty)
            {
                this.textBox.Visible = (ElementVisibility)e.NewValue == ElementVisibility.Visible;
            }
        }
    }

    public partial class TextEditorElement : RadItem
    {
        private readonly RadTextBoxItem textBox = new RadTextBoxItem();
        private readonly RadTextBoxItem expandedTextBox = new RadTextBoxItem();
        private readonly RadButtonElement button = new RadButtonElement("...");

        public TextEditorElement()
        {
            this.expandedTextBox.Multiline = true;
            this.expandedTextBox.Visibility = ElementVisibility.Collapsed;
            this.Children.Add(this.textBox);
            this.Children.Add(this.expandedTextBox);
            this.Children.Add(this.button);
        }

        public RadTextBoxItem GetTextBox()
        {
            return this.textBox;
        }

        public RadTextBoxItem GetExpandedTextBox()
        {
            return this.expandedTextBox;
        }

        public RadButtonElement GetButton()
        {
            return this.button;
        }
    }
}
