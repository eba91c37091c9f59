using System.Windows.Forms;
using System;
using System.Data;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.UI;

/// <summary>
/// Implementing a text editor with a button for the grid
/// </summary>
internal sealed class IconEditor : BaseGridEditor
{
    /// <summary>
    /// A text editor for grid cells with a button that opens an expanded text box. This flag starts
    /// true; the button click sets it false, and BeginEdit sets it back to true.
    /// </summary>
    private bool endOnLostFocus = true;
    //---------------------
    // Methods
    //---------------------- 
    public IconEditor()
    {
    }

    /// <summary>
    /// Gets or sets the current value of the editor.
    /// </summary>
    public override object Value
    {
        set
        {
            // Both boxes receive the value so whichever one is shown holds it. Null and DBNull
            // become an empty string.
            TextEditorElement editor = (TextEditorElement)EditorElement;
            if ((value != null) && (value != DBNull.Value))
            {
                editor.GetTextBox().Text = value.ToString();
                editor.GetExpandedTextBox().Text = value.ToString();
            }
            else
            {
                editor.GetTextBox().Text = string.Empty;
                editor.GetExpandedTextBox().Text = string.Empty;
            }
        }
        get
        {
            TextEditorElement editor = (TextEditorElement)EditorElement;
            // Only the button click disables the main box, so a disabled box means the expanded
            // box holds the text being edited.
            if (editor.GetTextBox().Enabled == true)
            {
                return editor.GetTextBox().Text;
            }
            else
            {
                return editor.GetExpandedTextBox().Text;
            }
        }
    }

    /// <summary>
    /// Gets if editing controls should end edit if focus is lost.
    /// </summary>
    public override bool EndEditOnLostFocus
    {
        get
        {
            return this.endOnLostFocus;
        }
    }

    /// <summary>
    /// sets the image
    /// </summary>
    /// <param name="img">image</param>
    public void SetButtonImage(System.Drawing.Image img)
    {
        TextEditorElement editor = (TextEditorElement)EditorElement;
        ((RadButtonItem)editor.GetButton()).Image = img;
        editor.GetButton().Text = string.Empty;
    }

    public void SetIcon(System.Drawing.Image img) { SetButtonImage(img); }

    /// <summary>
    /// Initialize the editor with the specified data context and the current row.
    /// </summary>
    /// <param name="dataContext"></param>
    /// <param name="currentRow"></param>
    public override void Initialize(object dataContext, object currentRow)
    {
        base.Initialize(dataContext, currentRow);
    }

    /// <summary>
    /// This method is called before the you start editing the element.
    /// </summary>
    public override void BeginEdit()
    {
        base.BeginEdit();
        this.endOnLostFocus = true;
        // Every handler added here is removed in EndEdit. Removing with a new delegate instance
        // works because delegates compare by target and method. Without that removal, each
        // BeginEdit would add another copy of each handler.
        TextEditorElement editor = (TextEditorElement)EditorElement;
        editor.GetTextBox().SelectAll();
        editor.GetTextBox().HostedControl.Focus();
        editor.GetTextBox().TextChanging += new Telerik.WinControls.TextChangingEventHandler(HandleTextChanging);
        editor.GetExpandedTextBox().TextChanging += new Telerik.WinControls.TextChangingEventHandler(HandleTextChanging);
        editor.GetTextBox().TextChanged += new EventHandler(HandleTextChanged);
        editor.GetExpandedTextBox().TextChanged += new EventHandler(HandleTextChanged);
        editor.GetTextBox().KeyDown += new System.Windows.Forms.KeyEventHandler(HandleKeyDown);
        editor.GetButton().Click += new EventHandler(HandleButtonClick);
    }

    /// <summary>
    /// This method is called after the editing has ended.
    /// </summary>
    /// <returns>Returns whether the editor component is closed properly.</returns>
    public override bool EndEdit()
    {
        TextEditorElement editor = (TextEditorElement)EditorElement;
        editor.GetTextBox().TextChanging -= new Telerik.WinControls.TextChangingEventHandler(HandleTextChanging);
        editor.GetExpandedTextBox().TextChanging -= new Telerik.WinControls.TextChangingEventHandler(HandleTextChanging);
        editor.GetTextBox().TextChanged -= new EventHandler(HandleTextChanged);
        editor.GetExpandedTextBox().TextChanged -= new EventHandler(HandleTextChanged);
        editor.GetTextBox().KeyDown -= new System.Windows.Forms.KeyEventHandler(HandleKeyDown);
        editor.GetButton().Click -= new EventHandler(HandleButtonClick);
        return base.EndEdit();
    }

    /// <summary>
    /// Creates the editor element tree that will support the editing.
    /// </summary>
    /// <returns></returns>
    protected override RadElement CreateEditorElement()
    {
        return new TextEditorElement();
    }

    /// <summary>
    /// TEXT CHANGING EVENT
    /// handles the changing eventhandler
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">TextChangingEventArgs</param>
    private void HandleTextChanging(object sender, Telerik.WinControls.TextChangingEventArgs e)
    {
        Telerik.WinControls.UI.ValueChangingEventArgs args = new Telerik.WinControls.UI.ValueChangingEventArgs(e.NewValue);
        args.OldValue = e.OldValue;
        this.OnValueChanging(args);
        // Passing Cancel back lets ValueChanging listeners reject a keystroke before the text
        // changes.
        e.Cancel = args.Cancel;
    }

    /// <summary>
    /// TEXT CHANGED EVENT
    /// handles the changed eventhandler
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs</param>
    private void HandleTextChanged(object sender, EventArgs e)
    {
        this.OnValueChanged();
    }

    /// <summary>
    /// KEYDOWN EVENT
    /// handles the keydown eventhandler
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">KeyEventArgs</param>
    private void HandleKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        RadGridView grid = ((RadElement)sender).ElementTree.Control as RadGridView;
        // The handler does nothing when the hosting control is not a RadGridView.
        if (grid != null)
        {
            switch (e.KeyCode)
            {
                // Only these keys go to the grid for commit, cancel and row moves; all other keys
                // stay in the text box.
                case System.Windows.Forms.Keys.Return:
                case System.Windows.Forms.Keys.Escape:
                case System.Windows.Forms.Keys.Up:
                case System.Windows.Forms.Keys.Down:
                    grid.GridBehavior.ProcessKeyDown(e);
                    break;
            }
        }
    }

    /// <summary>
    /// CLICK EVENT
    /// handles the Click eventhandler
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs</param>
    private void HandleButtonClick(object sender, EventArgs e)
    {
        // Focus is about to move into the expanded box, and turning this off keeps that move from
        // ending the edit.
        this.endOnLostFocus = false;
        TextEditorElement editor = (TextEditorElement)EditorElement;
        editor.GetExpandedTextBox().Visibility = Telerik.WinControls.ElementVisibility.Visible;
        editor.GetTextBox().Enabled = false;

        editor.GetExpandedTextBox().HostedControl.Focus();
        editor.GetExpandedTextBox().Focus();

        // Puts the caret at the end of the text with nothing selected.
        editor.GetExpandedTextBox().Select(editor.GetExpandedTextBox().Text.Length, 0);
    }

    /// <summary>
    /// Gets the preffered data type that this editor can edit.
    /// </summary>
    public override Type DataType
    {
        get
        {
            return typeof(string);
        }
    }
}
