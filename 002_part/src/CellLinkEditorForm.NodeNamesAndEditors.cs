/*
 * Validates tree nodes whose names pack several fields into one delimited string, and handles the
 * grid, menu and property-grid events that edit fact values in a bound hierarchical grid. Node
 * names are split on a delimiter from the string table, and each segment is read as text or as an
 * integer with a default. OnContextMenuOpening records activeCell and activeRow, and the menu and
 * combo handlers then act on them. OnEditorRequired fills cellEditorSource, and
 * OnCellEditorActivated binds it to a drop-down editor afterwards. Edits set hasChanges and call
 * UpdateParentTotals and SetNodeHighlightByName so that totals and the tree highlight stay in step
 * with the rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using InstantXbrl;
using Telerik.WinControls;
using Telerik.WinControls.UI;

public sealed partial class CellLinkEditorForm : RadForm
{
    #region Methods

    /// <summary>
    /// Checks run in a fixed order, and the first failing check stores its message in
    /// currentDisplayText and returns false. The element row is found by primary key using the
    /// first name segment, so the elements table must have a primary key. The type column is
    /// compared twice: one value is rejected with a message, and only the second listed value
    /// returns true. Any other type returns false with currentDisplayText left empty, because the
    /// field was cleared on entry.
    /// </summary>
    private bool ValidateNode(RadTreeNode node)
    {
        this.currentDisplayText = string.Empty;
        DataRow dataRow = this.dataSource.GetElementsTable().Rows.Find(this.GetFirstSegment(node.Name));
        if (dataRow == null)
        {
            this.currentDisplayText = StringTable.Get(-1167377879);
            return false;
        }

        if (ValueConverter.ToBoolean(dataRow[StringTable.Get(-1167383443)]))
        {
            this.currentDisplayText = StringTable.Get(-1167377897);
            return false;
        }

        if (ValueConverter.ToText(dataRow[StringTable.Get(-1167377972)]) == StringTable.Get(-1167377807))
        {
            this.currentDisplayText = StringTable.Get(-1167377851);
            return false;
        }

        // Missing segments read as 0, so a name with fewer than nine segments always passes this
        // check. If it has nine but not ten, it passes only when the ninth is zero.
        if (ValueConverter.ToBoolean(this.GetNinthSegmentValue(node.Name)) && !ValueConverter.ToBoolean(this.GetTenthSegmentValue(node.Name)))
        {
            this.currentDisplayText = StringTable.Get(-1167377757);
            return false;
        }

        // The eleventh segment must be absent or convert to a non-positive integer for the node to
        // continue.
        if (this.GetEleventhSegmentValue(node.Name) > 0)
        {
            this.currentDisplayText = StringTable.Get(-1167377779);
            return false;
        }

        if (ValueConverter.ToText(dataRow[StringTable.Get(-1167377972)]) == StringTable.Get(-1167377667))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The segment getters split with StringSplitOptions.None, so empty segments keep their
    /// positions. For a name made of A, an empty segment and C, GetSecondSegment returns an empty
    /// string and GetThirdSegment returns C. String.Split always returns at least one element, so a
    /// non-null name always yields a first segment. Each getter splits the whole name again on
    /// every call.
    /// </summary>
    private string GetFirstSegment(string name)
    {
        string[] strs;
        strs = name.Split(new string[] { StringTable.Get(-1167383428) }, StringSplitOptions.None);
        if (strs.Length >= 1)
        {
            return strs[0];
        }

        return string.Empty;
    }

    private string GetSecondSegment(string name)
    {
        string[] strs;
        strs = name.Split(new string[] { StringTable.Get(-1167383428) }, StringSplitOptions.None);
        if (strs.Length >= 2)
        {
            return strs[1];
        }

        return string.Empty;
    }

    private string GetThirdSegment(string name)
    {
        string[] strs;
        strs = name.Split(new string[] { StringTable.Get(-1167383428) }, StringSplitOptions.None);
        if (strs.Length >= 3)
        {
            return strs[2];
        }

        return string.Empty;
    }

    private string GetFourthSegment(string name)
    {
        string[] strs;
        strs = name.Split(new string[] { StringTable.Get(-1167383428) }, StringSplitOptions.None);
        if (strs.Length >= 4)
        {
            return strs[3];
        }

        return string.Empty;
    }

    private string GetFifthSegment(string name)
    {
        string[] strs;
        strs = name.Split(new string[] { StringTable.Get(-1167383428) }, StringSplitOptions.None);
        if (strs.Length >= 5)
        {
            return strs[4];
        }

        return string.Empty;
    }

    /// <summary>
    /// Getters from the sixth segment on convert with ValueConverter.ToInt32 and return a default
    /// when the name has too few segments. For this one the default is 0.
    /// </summary>
    private int GetSixthSegmentValue(string name)
    {
        string[] strs;
        strs = name.Split(new string[] { StringTable.Get(-1167383428) }, StringSplitOptions.None);
        if (strs.Length >= 6)
        {
            return ValueConverter.ToInt32(strs[5]);
        }

        return 0;
    }

    /// <summary>
    /// Unlike the other numeric getters, this one defaults to 1 when the seventh segment is absent.
    /// </summary>
    private int GetSeventhSegmentValue(string name)
    {
        string[] strs;
        strs = name.Split(new string[] { StringTable.Get(-1167383428) }, StringSplitOptions.None);
        if (strs.Length >= 7)
        {
            return ValueConverter.ToInt32(strs[6]);
        }

        return 1;
    }

    private int GetEighthSegmentValue(string name)
    {
        string[] strs;
        strs = name.Split(new string[] { StringTable.Get(-1167383428) }, StringSplitOptions.None);
        if (strs.Length >= 8)
        {
            return ValueConverter.ToInt32(strs[7]);
        }

        return 0;
    }

    private int GetNinthSegmentValue(string name)
    {
        string[] strs;
        strs = name.Split(new string[] { StringTable.Get(-1167383428) }, StringSplitOptions.None);
        if (strs.Length >= 9)
        {
            return ValueConverter.ToInt32(strs[8]);
        }

        return 0;
    }

    private int GetTenthSegmentValue(string name)
    {
        string[] strs;
        strs = name.Split(new string[] { StringTable.Get(-1167383428) }, StringSplitOptions.None);
        if (strs.Length >= 10)
        {
            return ValueConverter.ToInt32(strs[9]);
        }

        return 0;
    }

    private int GetEleventhSegmentValue(string name)
    {
        string[] strs;
        strs = name.Split(new string[] { StringTable.Get(-1167383428) }, StringSplitOptions.None);
        if (strs.Length >= 11)
        {
            return ValueConverter.ToInt32(strs[10]);
        }

        return 0;
    }

    /// <summary>
    /// Points currentField.CurrentList at one of three lists according to the label of the newly
    /// selected grid item. Any other label leaves the previous list in place.
    /// </summary>
    private void OnGridItemSelectionChanged(object sender, SelectedGridItemChangedEventArgs e)
    {
        if (e.NewSelection.Label == StringTable.Get(-1167385843))
        {
            this.currentField.CurrentList = this.currentField.PeriodList;
        }
        else if (e.NewSelection.Label == StringTable.Get(-1167385745))
        {
            this.currentField.CurrentList = this.currentField.UnitList;
        }
        else if (e.NewSelection.Label == StringTable.Get(-1167385788))
        {
            this.currentField.CurrentList = this.currentField.PrecisionList;
        }
    }

    /// <summary>
    /// Writes a changed property back to the fact row whose filter matches the selected field's ID.
    /// If the active spreadsheet cell carries a Hashtable tag, the value is mirrored there too.
    /// ChangedItem.Value is cast directly to PropertyItem, so the cast throws if it holds anything
    /// else. The second branch stores an integer, and the other two store text. The first branch
    /// writes to a column key that differs from the label it matched.
    /// </summary>
    private void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
    {
        FieldInfo field = this.fieldPropertyGrid.SelectedObject as FieldInfo;
        if (field != null)
        {
            DataRow factRow = FindFirstRow(this.factsTable, StringTable.Get(-1167377728) + field.ID + StringTable.Get(-1167388884));
            if (factRow != null)
            {
                // The cell tag is optional. When it is null, only the fact row is updated.
                System.Collections.Hashtable cellTag = this.spreadSheet.ActiveSheet.ActiveCell.Tag as System.Collections.Hashtable;
                PropertyItem item = (PropertyItem)e.ChangedItem.Value;
                if (e.ChangedItem.Label == StringTable.Get(-1167385843))
                {
                    factRow[StringTable.Get(-1167385795)] = ValueConverter.ToText(item.Value);
                    if (cellTag != null)
                    {
                        cellTag[StringTable.Get(-1167385795)] = item.Value;
                    }
                }
                else if (e.ChangedItem.Label == StringTable.Get(-1167385788))
                {
                    factRow[StringTable.Get(-1167385788)] = ValueConverter.ToInt32(item.Value);
                    if (cellTag != null)
                    {
                        cellTag[StringTable.Get(-1167385788)] = ValueConverter.ToInt32(item.Value);
                    }
                }
                else if (e.ChangedItem.Label == StringTable.Get(-1167385745))
                {
                    factRow[StringTable.Get(-1167385745)] = ValueConverter.ToText(item.Value);
                    if (cellTag != null)
                    {
                        cellTag[StringTable.Get(-1167385745)] = ValueConverter.ToText(item.Value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Filters factView's default view down to the current field's ID and hands that same filtered
    /// view to the modal dialog. hasChanges is set once the dialog closes, whatever the dialog
    /// returned. A null field or an empty ID does nothing.
    /// </summary>
    private void OnOpenFactDetails(object sender, EventArgs e)
    {
        if ((this.currentField != null) && !ValueConverter.IsNullOrEmpty(this.currentField.ID))
        {
            this.factView.DefaultView.RowFilter = StringTable.Get(-1167377657) + this.currentField.ID + StringTable.Get(-1167388884);
            FactDetailsDialog dialog = new FactDetailsDialog();
            dialog.SetUserName( this.currentUserName );
            dialog.SetElementId( this.currentField.ID );
            dialog.SetContextTable( this.contextTable );
            dialog.SetFactView( this.factView.DefaultView );
            dialog.ShowDialog();
            this.hasChanges = true;
        }
    }

    /// <summary>
    /// Wires the menu handlers and binds the two combo boxes. This must run before the context
    /// menus are used. Both combos are bound to DataView.ToTable copies, so rows added to unitTable
    /// or periodsTable later do not appear in them. comboItemLanguage is bound to unitTable's copy
    /// and comboItemUnit to periodsTable's copy. Both combos share OnComboSelectionChanged, which
    /// tells them apart by ValueMember.
    /// </summary>
    private void ConfigureMenus()
    {
        #region ContextMenu
        // Copy and paste both route to OnOpenReportClick. The item's Tag carries the action passed
        // on to HierarchyGridForm.
        this.menuItemGridCopy.Click += new EventHandler(this.OnOpenReportClick);
        this.menuItemGridPaste.Click += new EventHandler(this.OnOpenReportClick);

        this.comboItemLanguage.ComboBoxElement.DataSource = this.unitTable.DefaultView.ToTable();
        this.comboItemLanguage.ComboBoxElement.DisplayMember = StringTable.Get(-1167378017);
        this.comboItemLanguage.ComboBoxElement.ValueMember = StringTable.Get(-1167381304);
        this.comboItemLanguage.ComboBoxElement.DropDownStyle = RadDropDownStyle.DropDownList;
        this.comboItemLanguage.ComboBoxElement.SelectedIndexChanged += new EventHandler(this.OnComboSelectionChanged);
        this.comboItemLanguage.BindingContext = this.BindingContext;

        this.comboItemUnit.ComboBoxElement.DataSource = this.periodsTable.DefaultView.ToTable();
        this.comboItemUnit.ComboBoxElement.DisplayMember = StringTable.Get(-1167377938);
        this.comboItemUnit.ComboBoxElement.ValueMember = StringTable.Get(-1167377697);
        this.comboItemUnit.BindingContext = this.BindingContext;
        this.comboItemUnit.ComboBoxElement.DropDownStyle = RadDropDownStyle.DropDownList;
        this.comboItemUnit.ComboBoxElement.SelectedIndexChanged += new EventHandler(this.OnComboSelectionChanged);

        this.menuItemRemoveNode.Click += new EventHandler(this.OnValueMenuItemClick);
        this.menuItemRenameNode.Click += new EventHandler(this.OnValueMenuItemClick);
        this.clearPendingItem.Click += new EventHandler(this.OnValueMenuItemClick);
        this.clearItem.Click += new EventHandler(this.OnValueMenuItemClick);

        // Adjusts the size, padding and margin of child elements inside each context-menu item.
        // Items with more than three children are set directly on children 2 and 3. Items with two
        // or three children are reached through a fixed nested path. That path assumes this exact
        // element tree, and indexing throws if the structure differs.
        for (int i = 0; i < this.radContextMenuTree.Items.Count; i++)
        {
            if (this.radContextMenuTree.Items[i].Children.Count > 1)
            {
                if (this.radContextMenuTree.Items[i].Children.Count > 3)
                {
                    this.radContextMenuTree.Items[i].Children[2].MinSize = new Size(20, 20);
                    this.radContextMenuTree.Items[i].Children[2].Padding = new Padding(2, 2, 2, 2);

                    this.radContextMenuTree.Items[i].Children[3].Margin = new Padding(10, 2, 2, 2);
                }
                else
                {
                    this.radContextMenuTree.Items[i].Children[2].Children[0].Children[0].Children[3].Padding = new Padding(2, 2, 2, 2);
                    this.radContextMenuTree.Items[i].Children[2].Children[0].Children[0].Children[3].MinSize = new Size(20, 20);

                    this.radContextMenuTree.Items[i].Children[2].Children[0].Children[1].Children[0].Margin = new Padding(10, 2, 2, 2);
                }
            }
        }
        #endregion ContextMenu
    }

    /// <summary>
    /// Acts on activeCell, which OnContextMenuOpening set. The element name is the cell's column
    /// name with the value prefix removed, and it is joined to other prefixes to reach sibling
    /// columns in the same row. The Tag action that opens the details dialog returns before
    /// BeginEdit, so that path changes no row data.
    /// </summary>
    private void OnValueMenuItemClick(object sender, EventArgs e)
    {
        RadMenuItem menuItem = sender as RadMenuItem;
        if ((menuItem != null) && (this.activeCell != null))
        {
            DataRowView rowView = this.activeCell.RowInfo.DataBoundItem as DataRowView;
            if (rowView == null)
            {
                return;
            }

            this.hasChanges = true;

            string sElementName = this.activeCell.ColumnInfo.Name.Replace(StringTable.Get(-1167380750), string.Empty);
            string tagId = ValueConverter.ToText( rowView[StringTable.Get(-1167380779) + sElementName] );
            string action = ValueConverter.ToText( menuItem.Tag );

            if (action == StringTable.Get(-1167387101))
            {
                this.factView.DefaultView.RowFilter = StringTable.Get(-1167377657) + tagId + StringTable.Get(-1167388884);
                FactDetailsDialog dialog = new FactDetailsDialog();
                dialog.SetUserName( this.currentUserName );
                dialog.SetElementId( tagId );
                dialog.SetElementName( sElementName );
                dialog.SetContextTable( this.contextTable );
                dialog.SetFactView( this.factView.DefaultView );
                dialog.ShowDialog();
                return;
            }
            // Two actions set the per-element flag column to false or true. All three listed
            // actions clear the value column, refresh the parent totals and recompute the node
            // highlight.
            rowView.Row.BeginEdit();

            if (action == StringTable.Get(-1167386993))
            {
                rowView[StringTable.Get(-1167384283) + sElementName] = false;
            }

            if (action == StringTable.Get(-1167386936))
            {
                rowView[StringTable.Get(-1167384283) + sElementName] = true;
            }

            if ((action == StringTable.Get(-1167385960)) || (action == StringTable.Get(-1167386993)) || (action == StringTable.Get(-1167386936)))
            {
                rowView[StringTable.Get(-1167380750) + sElementName] = DBNull.Value;

                this.UpdateParentTotals(ValueConverter.ToText( rowView[StringTable.Get(-1167380907)] ), ValueConverter.ToText( rowView[StringTable.Get(-1167380927)] ) );

                // The flag column is written before this scan, so the scan sees the new value. The
                // node stays highlighted if any flag-prefixed column in the row is still true, and
                // is unhighlighted only when every one is false.
                bool highlight = false;
                for (int j = 0; j < this.detailTable.Columns.Count; j++)
                {
                    if (this.detailTable.Columns[j].ColumnName.StartsWith( StringTable.Get(-1167384283) ))
                    {
                        if (ValueConverter.ToBoolean( rowView[this.detailTable.Columns[j].ColumnName] ))
                        {
                            highlight = true;
                        }
                    }
                }
                this.SetNodeHighlightByName(ValueConverter.ToText( rowView[StringTable.Get(-1167380886)] ), highlight);
            }

            rowView.Row.EndEdit();
        }
    }

    /// <summary>
    /// Shared by both combos, which are identified by their ValueMember in lower case. The selected
    /// value goes into the matching column of the active cell's row, between BeginEdit and EndEdit.
    /// OnContextMenuOpening sets activeCell before it sets each combo's SelectedValue, so this
    /// handler also writes to the row whenever that programmatic change raises
    /// SelectedIndexChanged.
    /// </summary>
    private void OnComboSelectionChanged(object sender, EventArgs e)
    {
        RadComboBoxElement comboElement = sender as RadComboBoxElement;
        if ((comboElement != null) && (this.activeCell != null))
        {
            DataRowView rowView = this.activeCell.RowInfo.DataBoundItem as DataRowView;
            if (rowView == null)
            {
                return;
            }

            this.hasChanges = true;
            rowView.Row.BeginEdit();

            if ( comboElement.ValueMember.ToLower( ) == StringTable.Get(-1167381304) )
            {
                rowView[StringTable.Get(-1167385745)] = comboElement.SelectedValue;
            }
            else if (comboElement.ValueMember.ToLower() == StringTable.Get(-1167381562))
            {
                rowView[StringTable.Get(-1167385788)] = comboElement.SelectedValue;
            }

            rowView.Row.EndEdit();
        }
    }

    /// <summary>
    /// Opens HierarchyGridForm for activeRow, passing the Tag action, the detail and column tables
    /// and three integer columns of the row. The form is shown modeless with this form as owner.
    /// The wait cursor covers the form's construction and is reset as soon as Show returns.
    /// </summary>
    private void OnOpenReportClick(object sender, EventArgs e)
    {
        RadMenuItem menuItem = sender as RadMenuItem;
        if ((menuItem != null) && (this.activeRow != null))
        {
            string action = ValueConverter.ToText( menuItem.Tag );
            DataRow row = this.activeRow;

            this.Cursor = Cursors.WaitCursor;
            HierarchyGridForm gridForm = new HierarchyGridForm(this, ValueConverter.ToText(row[StringTable.Get(-1167385722)]), action, this.detailTable, this.columnTable, ValueConverter.ToInt32( row[StringTable.Get(-1167380602)] ), ValueConverter.ToInt32( row[StringTable.Get(-1167380927)] ), ValueConverter.ToInt32( row[StringTable.Get(-1167382783)] ));
            gridForm.Show(this);
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Both fields are cleared first so that menu handlers never act on a cell from an earlier
    /// opening. Menus open only for the action column or for value-prefixed columns, and every
    /// other element cancels the opening.
    /// </summary>
    private void OnContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
    {
        this.activeCell = null;
        this.activeRow = null;
        GridDataCellElement cell = e.ContextMenuProvider as GridDataCellElement;
        if (cell == null)
        {
            e.Cancel = true;
            return;
        }

        if (cell.ColumnInfo.Name == StringTable.Get(-1167386448))
        {
            e.ContextMenu = this.actionContextMenu.DropDown;
            this.activeCell = cell;
            DataRowView rowView = cell.RowInfo.DataBoundItem as DataRowView;
            // A row whose count column converts to 0 gets no action menu. Paste is enabled only
            // when the row's flag column converts to true.
            if ((rowView == null) || (ValueConverter.ToInt32( rowView[ StringTable.Get(-1167380982) ] ) == 0))
            {
                e.Cancel = true;
                return;
            }
            this.activeRow = rowView.Row;

            this.menuItemGridPaste.Enabled = ValueConverter.ToBoolean( rowView[StringTable.Get(-1167380858)] );
            this.insertRowItem.Visibility = ElementVisibility.Collapsed;
            this.deleteRowItem.Visibility = ElementVisibility.Collapsed;
        }
        else if (cell.ColumnInfo.Name.StartsWith(StringTable.Get(-1167380750)))
        {
            DataRowView rowView = cell.RowInfo.DataBoundItem as DataRowView;
            // The value menu opens only when both blocking flag columns are false. Both combos are
            // then preset from the row before the menu shows.
            if ((rowView != null) && !ValueConverter.ToBoolean(rowView[ StringTable.Get(-1167380534) ]) && !ValueConverter.ToBoolean(rowView[ StringTable.Get(-1167380515) ]))
            {
                string sElementName = cell.ColumnInfo.Name.Replace(StringTable.Get(-1167380750), string.Empty);
                this.activeCell = cell;
                e.ContextMenu = this.radContextMenuTree.DropDown;
                this.comboItemUnit.ComboBoxElement.SelectedValue = ValueConverter.ToInt32(rowView[StringTable.Get(-1167385788)]).ToString();
                this.comboItemLanguage.ComboBoxElement.SelectedValue = ValueConverter.ToText( rowView[StringTable.Get(-1167385745)] );

                bool hasValue = ValueConverter.ToBoolean(rowView[StringTable.Get(-1167384283) + sElementName]);
                this.comboItemLanguage.Enabled = hasValue;
                this.comboItemUnit.Enabled = hasValue;
                this.clearItem.Enabled = hasValue;
                // Rename and remove require a value, together with the first flag being false or
                // the second true. Clear-pending shows only in the opposite case. For example,
                // with hasValue false, the first flag true and the second false, rename is
                // collapsed, remove is disabled and clear-pending is collapsed. With all three
                // false, clear-pending is visible.
                this.menuItemRenameNode.Visibility = hasValue && (!ValueConverter.ToBoolean(rowView[StringTable.Get(-1167380858)]) || ValueConverter.ToBoolean(rowView[StringTable.Get(-1167380844)])) ? ElementVisibility.Visible : ElementVisibility.Collapsed;
                this.menuItemRemoveNode.Enabled = hasValue && (!ValueConverter.ToBoolean(rowView[StringTable.Get(-1167380858)]) || ValueConverter.ToBoolean(rowView[StringTable.Get(-1167380844)]));
                this.clearPendingItem.Visibility = hasValue || (ValueConverter.ToBoolean(rowView[StringTable.Get(-1167380858)]) && !ValueConverter.ToBoolean(rowView[StringTable.Get(-1167380844)])) ? ElementVisibility.Collapsed : ElementVisibility.Visible;
            }
            else
            {
                e.Cancel = true;
            }
        }
        else
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Chooses the editor for value-prefixed columns from the row's element type. cellEditorSource
    /// is reset to an empty array before the null checks, so a list from an earlier cell never
    /// carries over. When no branch assigns e.Editor, the grid's default editor is kept.
    /// </summary>
    private void OnEditorRequired(object sender, EditorRequiredEventArgs e)
    {
        if (!this.gridView.CurrentColumn.Name.StartsWith(StringTable.Get(-1167380750)))
        {
            return;
        }
        GridViewHierarchyRowInfo hierarchyRow = this.gridView.CurrentRow as GridViewHierarchyRowInfo;
        this.cellEditorSource = new string[0];
        if (hierarchyRow == null)
        {
            return;
        }
        DataRowView rowView = (DataRowView)hierarchyRow.DataBoundItem;
        if ((rowView == null) || ValueConverter.ToBoolean( rowView[StringTable.Get(-1167380534)] ) || ValueConverter.ToBoolean( rowView[StringTable.Get(-1167380515)] ))
        {
            return;
        }
        string sbcvElementType = ValueConverter.ToText( rowView[StringTable.Get(-1167380933)] );
        if (SchemaLoader.IsAnyKnownType( sbcvElementType ))
        {
            if (SchemaLoader.IsNumericTypeName( sbcvElementType ))
            {
                GridSpinEditor spinEditor = new GridSpinEditor();
                // Types matching IsCharacterType get whole numbers only. Other numeric types use a
                // fixed range with five decimal places.
                if (SchemaLoader.IsCharacterType( sbcvElementType ))
                {
                    spinEditor.DecimalPlaces = 0;
                }
                else
                {
                    // These bounds have 15 integer digits and 5 fractional digits, which fits
                    // within System.Decimal.
                    spinEditor.MaxValue = 999999999999999.99999M;
                    spinEditor.MinValue = -999999999999999.99999M;
                    spinEditor.DecimalPlaces = 5;
                }

                e.Editor = spinEditor;
                e.EditorType = typeof(GridSpinEditor);
            }
            else if (SchemaLoader.IsNullLiteral( sbcvElementType ))
            {
                // For this type the drop-down offers exactly two string-table entries.
                // OnCellEditorActivated binds them.
                this.cellEditorSource = new string[] { StringTable.Get(-1167377112), StringTable.Get(-1167377089) };
                e.Editor = new RadDropDownListEditor();
                e.EditorType = typeof(RadDropDownListEditor);
            }
            else if (SchemaLoader.IsEmptyLiteral( sbcvElementType ))
            {
                RadDateTimeEditor dateEditor = new RadDateTimeEditor();
                dateEditor.CustomFormat = StringTable.Get(-1167384195);
                e.Editor = dateEditor;
                e.EditorType = typeof(RadDateTimeEditor);
            }
            else
            {
                IconEditor iconEditor = new IconEditor();
                // Uses the image at index 8, so iconList must hold at least nine images.
                iconEditor.SetIcon(this.iconList.Images[8]);
                e.Editor = iconEditor;
                e.EditorType = typeof(IconEditor);
            }
        }
        else
        {
            // Types outside the known set are looked up in the simple-types table. A drop-down is
            // used when the type row has a sequence marker or when the type equals one specific
            // name. That name draws its choices from labelsTable. Other types split one type-row
            // column on the same delimiter used for node names.
            DataRow typeRow = FindFirstRow(this.dataSource.GetSimpleTypesTable(), StringTable.Get(-1167377149) + sbcvElementType + StringTable.Get(-1167388884));
            if (typeRow != null)
            {
                if (SchemaLoader.HasSequenceMarker( ValueConverter.ToText( typeRow[ StringTable.Get(-1167377136) ] ) ) || sbcvElementType == StringTable.Get(-1167377042))
                {
                    if (sbcvElementType == StringTable.Get(-1167377042))
                    {
                        this.cellEditorSource = this.labelsTable;
                    }
                    else
                    {
                        this.cellEditorSource = ValueConverter.ToText(typeRow[StringTable.Get(-1167377084)]).Split(new string[] { StringTable.Get(-1167383428) }, StringSplitOptions.None);
                    }

                    e.Editor = new RadDropDownListEditor();
                    e.EditorType = typeof(RadDropDownListEditor);
                }
            }
        }
    }

    /// <summary>
    /// Cancels editing of value cells when the row is blocked: either blocking flag is true, the
    /// count column is positive, the first flag is true while the second is false, or the type is
    /// binary. When editing proceeds, the drop-down is bound to the cellEditorSource that
    /// OnEditorRequired prepared, so that handler must run first for the same cell.
    /// </summary>
    private void OnCellEditorActivated(object sender, GridViewCellCancelEventArgs e)
    {
        if (e.Column.Name.StartsWith(StringTable.Get(-1167380750)))
        {
            DataRowView rowView = (DataRowView)e.Row.DataBoundItem;
            if ((rowView == null) || ValueConverter.ToBoolean( rowView[ StringTable.Get(-1167380534) ] ) || ValueConverter.ToBoolean( rowView[ StringTable.Get(-1167380515) ] ) || (ValueConverter.ToInt32( rowView[ StringTable.Get(-1167380767) ] ) > 0) || (ValueConverter.ToBoolean( rowView[ StringTable.Get(-1167380858) ] ) && !ValueConverter.ToBoolean( rowView[ StringTable.Get(-1167380844) ] )) || SchemaLoader.IsBinaryType( ValueConverter.ToText( rowView[ StringTable.Get(-1167380933) ] ) ))
            {
                e.Cancel = true;
                return;
            }
            RadDropDownListEditor dropDownEditor = this.gridView.ActiveEditor as RadDropDownListEditor;
            if (dropDownEditor != null)
            {
                RadDropDownListEditorElement editorElement = (RadDropDownListEditorElement)dropDownEditor.EditorElement;
                editorElement.DataSource = this.cellEditorSource;
                // A DataTable source displays its first column. String arrays display their items
                // directly.
                if (this.cellEditorSource is DataTable)
                {
                    editorElement.DisplayMember = ( (DataTable)this.cellEditorSource ).Columns[0].ColumnName;
                }
                editorElement.DropDownStyle = RadDropDownStyle.DropDownList;
            }
        }
    }

    /// <summary>
    /// Unsubscribes itself at the start because the cell writes below raise ValueChanged again. The
    /// finally block re-subscribes on every exit path, including the early return and any
    /// exception. The current row must have a hierarchy parent row, because the parent is cast
    /// directly to GridViewHierarchyRowInfo.
    /// </summary>
    private void OnCheckBoxValueChanged(object sender, EventArgs e)
    {
        this.gridView.ValueChanged -= new EventHandler(this.OnCheckBoxValueChanged);
        try
        {
            if (this.gridView.CurrentColumn.Name == StringTable.Get(-1167377079))
            {
                RadCheckBoxEditor checkBoxEditor = sender as RadCheckBoxEditor;
                if (checkBoxEditor == null)
                {
                    return;
                }

                this.hasChanges = true;
                DataRowView rowView = this.gridView.CurrentRow.DataBoundItem as DataRowView;
                if (rowView != null)
                {
                    DataRowView parentView = ((GridViewHierarchyRowInfo)this.gridView.CurrentRow.Parent).DataBoundItem as DataRowView;
                    rowView.Row.BeginEdit();
                    parentView.Row.BeginEdit();

                    bool highlight = false;
                    // When the checkbox text differs from the string-table value, the child's
                    // value is moved into the parent's value column named after the child's
                    // column, and the child cell is cleared. Numeric parent types get their unit
                    // and decimal places from the data source's mapping, with the form defaults as
                    // fallback. Other types get null.
                    if (ValueConverter.ToText(checkBoxEditor.Value) != StringTable.Get(-1167377064))
                    {
                        parentView[StringTable.Get(-1167380750) + ValueConverter.ToText(rowView[StringTable.Get(-1167385795)])] = rowView[StringTable.Get(-1167382555)];

                        this.gridView.CurrentRow.Cells[StringTable.Get(-1167382555)].Value = DBNull.Value;

                        if (SchemaLoader.IsNumericTypeName( ValueConverter.ToText( parentView[StringTable.Get(-1167376991)] ) ))
                        {
                            this.gridView.CurrentRow.Cells[StringTable.Get(-1167385745)].Value = this.dataSource.MapTypeName( ValueConverter.ToText(parentView[StringTable.Get(-1167376991)]), this.defaultUnit );
                            this.gridView.CurrentRow.Cells[StringTable.Get(-1167385788)].Value = this.dataSource.MapDecimalPlaces( ValueConverter.ToText(parentView[StringTable.Get(-1167376991)]), this.decimalPlaces );
                        }
                        else
                        {
                            this.gridView.CurrentRow.Cells[StringTable.Get(-1167385745)].Value = DBNull.Value;
                            this.gridView.CurrentRow.Cells[StringTable.Get(-1167385788)].Value = DBNull.Value;
                        }
                    }
                    else
                    {
                        highlight = true;
                    }

                    // The parent stays highlighted if the edited row is itself the highlighting
                    // case, or if any other sibling's check cell is true.
                    for (int i = 0; i < this.gridView.CurrentRow.Parent.ChildRows.Count; i++)
                    {
                        if ((this.gridView.CurrentRow != this.gridView.CurrentRow.Parent.ChildRows[i]) && ValueConverter.ToBoolean( this.gridView.CurrentRow.Parent.ChildRows[i].Cells[StringTable.Get(-1167377079)].Value ))
                        {
                            highlight = true;
                        }
                    }

                    this.SetNodeHighlightByName(ValueConverter.ToText( parentView[StringTable.Get(-1167380886)] ), highlight);

                    // Totals are recalculated only after both rows have committed their edits, so
                    // UpdateParentTotals reads the final values.
                    parentView.Row.EndEdit();
                    rowView.Row.EndEdit();

                    this.UpdateParentTotals(ValueConverter.ToText( parentView[StringTable.Get(-1167380907)] ), ValueConverter.ToText( parentView[StringTable.Get(-1167380927)]) );
                }
            }
        }
        finally
        {
            this.gridView.ValueChanged += new EventHandler(this.OnCheckBoxValueChanged);
        }
    }

    /// <summary>
    /// Every change sets hasChanges, but only value-prefixed columns are processed further.
    /// Exceptions from any step are caught and discarded, and the handler returns silently.
    /// </summary>
    private void OnCellValueChanged(object sender, GridViewCellEventArgs e)
    {
        this.hasChanges = true;
        if (e.Column.Name.StartsWith( StringTable.Get(-1167380750) ))
        {
            try
            {
                DataRowView rowView = e.Row.DataBoundItem as DataRowView;
                rowView.Row.BeginEdit();
                // For this type the value is stored as a formatted date string. Dates in year 1800
                // or earlier count as no value and are stored as DBNull, so the default DateTime
                // of year 1 clears the cell.
                if (SchemaLoader.IsEmptyLiteral( ValueConverter.ToText( rowView[ StringTable.Get(-1167380933) ] ) ))
                {
                    System.DateTime date = ValueConverter.ToDateTime( e.Value );
                    if (date.Year > 1800)
                    {
                        rowView[e.Column.Name] = date.ToString(StringTable.Get(-1167377448));
                    }
                    else
                    {
                        rowView[e.Column.Name] = DBNull.Value;
                    }
                }

                rowView.Row.EndEdit();

                // The flag cell is found by swapping the value prefix for the flag prefix in the
                // column name. The first non-null value sets the flag, highlights the node and
                // refreshes totals. A cell whose flag was already set only refreshes totals.
                if ((rowView[e.Column.Name] != DBNull.Value) && (!ValueConverter.ToBoolean(e.Row.Cells[e.Column.Name.Replace(StringTable.Get(-1167380750), StringTable.Get(-1167384283))].Value)))
                {
                    e.Row.Cells[e.Column.Name.Replace(StringTable.Get(-1167380750), StringTable.Get(-1167384283))].Value = true;

                    this.SetNodeHighlightByName(ValueConverter.ToText( rowView[ StringTable.Get(-1167380886) ] ), true );
                    this.UpdateParentTotals(ValueConverter.ToText( rowView[ StringTable.Get(-1167380907) ] ), ValueConverter.ToText( rowView[ StringTable.Get(-1167380927) ] ) );
                }
                else if (ValueConverter.ToBoolean(e.Row.Cells[e.Column.Name.Replace(StringTable.Get(-1167380750), StringTable.Get(-1167384283))].Value))
                {
                    this.UpdateParentTotals(ValueConverter.ToText( rowView[ StringTable.Get(-1167380907) ] ), ValueConverter.ToText( rowView[ StringTable.Get(-1167380927) ] ) );
                }
            }
            catch
            {
            }
        }
    }
    #endregion Methods
}
