/*
 * Keeps the editor's detail rows, grid styling and export in step. UpdateParentTotals recomputes a
 * group row's per-column weighted sums from its member rows, copies them to rows naming the group
 * as their ParentTitle, and recurses upward through each row's Group. The grid formatting handlers
 * colour rows and cells from the IsAbstract, IsHypercube, HasUnitInElement and HasNilValue flags,
 * and add button elements whose "Jump|..." or "!|..." tags drive OnActionButtonClick. A jump moves
 * the tree selection and records history, while "!" opens a record editor and refreshes the node
 * highlight. SaveData writes the tables through the data loader, and ExportToExcel rebuilds five
 * named sheets, fills two and saves to outputPath.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using FarPoint.Win.Spread;

#pragma warning disable 1591

public sealed partial class CellLinkEditorForm : RadForm
{
	/// <summary>
	/// Doubles single quotes so a value can sit inside a quoted DataTable.Select filter literal;
	/// e.g. O'Neil becomes O''Neil. Null passes through as null.
	/// </summary>
	private static string EscapeFilterValue(string value)
	{
		return value == null ? null : value.Replace("'", "''");
	}

	/// <summary>
	/// Recomputes the totals of the detail row whose Title equals title. For each column in
	/// columnTable the total is the sum of Value&lt;id&gt; × Weight over rows whose Group is title
	/// and whose Has&lt;id&gt; is true; e.g. values 10 and 4 with weights 1 and -1 give 6. Rows
	/// whose ParentTitle equals title receive that total. Recursive calls pass an empty
	/// parentTitle, so only the outermost call copies member values to parent rows.
	/// </summary>
	private void UpdateParentTotals(string title, string parentTitle)
	{
		// Blank and "General" titles are not treated as groups and are left untouched; title must
		// be non-null because Trim is called on it.
		if (title.Trim() == string.Empty || title.Trim() == "General")
		{
			return;
		}
		// Stops when no detail row carries this title.
		DataRow groupRow = FindFirstRow(detailTable, "Title='" + EscapeFilterValue(title) + "'");
		if (groupRow == null)
		{
			return;
		}
		// Both dictionaries are keyed by Value<ColumnID>; hasTotals separates a real zero sum from
		// the case where no member had a value.
		Dictionary<string, double> totals = new Dictionary<string, double>();
		Dictionary<string, bool> hasTotals = new Dictionary<string, bool>();
		for (int columnIndex = 0; columnIndex < columnTable.Rows.Count; columnIndex++)
		{
			var columnId = ValueConverter.AsString(columnTable.Rows[columnIndex]["ColumnID"]);
			totals["Value" + columnId] = 0;
			hasTotals["Value" + columnId] = false;
		}
		// The group row stays in edit mode until every column is written, and EndEdit then commits
		// them together.
		groupRow.BeginEdit();
		DataRow[] parentRows = null;
		DataRow[] memberRows = detailTable.Select("Group='" + EscapeFilterValue(title) + "'");
		// Parent rows are looked up only when a real parent title is given.
		if (parentTitle != string.Empty && parentTitle != "General")
		{
			parentRows = detailTable.Select("ParentTitle='" + EscapeFilterValue(parentTitle) + "'");
		}
		// Child rows list this group as their ParentTitle and mirror its total.
		DataRow[] childRows = detailTable.Select("ParentTitle='" + EscapeFilterValue(title) + "'");
		for (int columnIndex = 0; columnIndex < columnTable.Rows.Count; columnIndex++)
		{
			var columnId = ValueConverter.AsString(columnTable.Rows[columnIndex]["ColumnID"]);
			string valueKey = "Value" + columnId;
			int memberIndex;
			for (memberIndex = 0; memberIndex < memberRows.Length; memberIndex++)
			{
				if (ValueConverter.AsBool(memberRows[memberIndex]["Has" + columnId]))
				{
					totals[valueKey] += ValueConverter.AsDouble(memberRows[memberIndex][valueKey]) * ValueConverter.AsDouble(memberRows[memberIndex]["Weight"]);
					hasTotals[valueKey] = true;
				}
				// When a member's Period equals parentTitle, its value and Has flag are copied
				// onto every row whose ParentTitle is parentTitle; if several members match, the
				// last one processed wins for that column.
				if (parentRows != null && parentTitle != string.Empty && parentTitle != "General" && parentTitle == ValueConverter.AsString(memberRows[memberIndex]["Period"]))
				{
					for (int parentIndex = 0; parentIndex < parentRows.Length; parentIndex++)
					{
						parentRows[parentIndex].BeginEdit();
						parentRows[parentIndex][valueKey] = ValueConverter.AsDouble(memberRows[memberIndex][valueKey]);
						parentRows[parentIndex]["Has" + columnId] = ValueConverter.AsBool(memberRows[memberIndex]["Has" + columnId]);
						if (ValueConverter.AsBool(memberRows[memberIndex]["Has" + columnId]))
						{
							parentRows[parentIndex][valueKey] = ValueConverter.AsDouble(memberRows[memberIndex][valueKey]);
						}
						else
						{
							parentRows[parentIndex][valueKey] = DBNull.Value;
						}
						parentRows[parentIndex].EndEdit();
					}
				}
			}
			// A column with no flagged members is cleared to DBNull with Has<id> false instead of
			// being set to 0, so the grid shows an empty cell rather than a zero total.
			if (hasTotals[valueKey])
			{
				groupRow[valueKey] = totals[valueKey];
				groupRow["Has" + columnId] = true;
				for (int childIndex = 0; childIndex < childRows.Length; childIndex++)
				{
					childRows[childIndex].BeginEdit();
					childRows[childIndex][valueKey] = totals[valueKey];
					childRows[childIndex]["Has" + columnId] = true;
					childRows[childIndex].EndEdit();
					// A child that itself belongs to a group causes that group to be recomputed,
					// carrying the change upward; recursion stops at rows whose Group is blank or
					// "General".
					if (ValueConverter.AsString(childRows[childIndex]["Group"]).Trim() != string.Empty && ValueConverter.AsString(childRows[childIndex]["Group"]).Trim() != "General")
					{
						UpdateParentTotals(ValueConverter.AsString(childRows[childIndex]["Group"]), string.Empty);
					}
				}
			}
			else
			{
				groupRow[valueKey] = DBNull.Value;
				groupRow["Has" + columnId] = false;
				for (int childIndex = 0; childIndex < childRows.Length; childIndex++)
				{
					childRows[childIndex].BeginEdit();
					childRows[childIndex][valueKey] = DBNull.Value;
					childRows[childIndex]["Has" + columnId] = false;
					childRows[childIndex].EndEdit();
					if (ValueConverter.AsString(childRows[childIndex]["Group"]).Trim() != string.Empty && ValueConverter.AsString(childRows[childIndex]["Group"]).Trim() != "General")
					{
						UpdateParentTotals(ValueConverter.AsString(childRows[childIndex]["Group"]), string.Empty);
					}
				}
			}
		}
		groupRow.EndEdit();
		// Finally the group's own containing group is recomputed, moving the new totals one level
		// higher.
		if (ValueConverter.AsString(groupRow["Group"]).Trim() != string.Empty && ValueConverter.AsString(groupRow["Group"]).Trim() != "General")
		{
			UpdateParentTotals(ValueConverter.AsString(groupRow["Group"]), string.Empty);
		}
	}

	/// <summary>
	/// Picks a row background by priority: unit or nil rows get light grey, otherwise abstract rows
	/// pink, otherwise hypercube rows light cyan, and anything else has its local styling reset.
	/// Hot-tracked, current and selected rows are reset first so the theme's selection colours
	/// show. The reset branches matter because the grid reuses row elements for different data
	/// rows, and a leftover local colour would appear on an unrelated row.
	/// </summary>
	private void FormatRowHighlight(object sender, Telerik.WinControls.UI.RowFormattingEventArgs e)
	{
		if (e.RowElement.RowVisualState == GridRowElement.RowVisualStates.HotTracking || e.RowElement.RowVisualState == GridRowElement.RowVisualStates.Current || e.RowElement.RowVisualState == GridRowElement.RowVisualStates.Selected)
		{
			e.RowElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
			e.RowElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
			e.RowElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
			return;
		}
		if (ValueConverter.AsInt(e.RowElement.RowInfo.Cells["HasUnitInElement"].Value) == 1 || ValueConverter.AsInt(e.RowElement.RowInfo.Cells["HasNilValue"].Value) == 1)
		{
			e.RowElement.DrawFill = true;
			e.RowElement.NumberOfColors = 1;
			e.RowElement.BackColor = Color.FromArgb(242, 242, 242);
		}
		else if (ValueConverter.AsInt(e.RowElement.RowInfo.Cells["IsAbstract"].Value) == 1)
		{
			e.RowElement.DrawFill = true;
			e.RowElement.NumberOfColors = 1;
			e.RowElement.BackColor = Color.FromArgb(254, 236, 244);
		}
		else if (ValueConverter.AsInt(e.RowElement.RowInfo.Cells["IsHypercube"].Value) == 1)
		{
			e.RowElement.DrawFill = true;
			e.RowElement.NumberOfColors = 1;
			e.RowElement.BackColor = Color.LightCyan;
		}
		else
		{
			e.RowElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
			e.RowElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
			e.RowElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
		}
	}

	private void ReadCellColumn(object sender, Telerik.WinControls.UI.CellFormattingEventArgs e)
	{
		var column = e.Column;
	}

	/// <summary>
	/// Styles the Name and Value&lt;id&gt; cells; hypercube rows get bold text in both. Name cells
	/// can gain a language marker and, for rows with a positive ReportID, an underlined blue button
	/// tagged "Jump|ReportID|FactID". Value cells are coloured from their Has&lt;id&gt; flag and
	/// the row kind, and report rows get a "!" button tagged "!|RelationshipTargetID|column name".
	/// Buttons are added once and reused on later passes, since the event fires again for recycled
	/// cell elements.
	/// </summary>
	private void FormatCellAppearance(object sender, Telerik.WinControls.UI.CellFormattingEventArgs e)
	{
		if (e.Column == null)
		{
			return;
		}
		if (e.Column.Name == "Name")
		{
			if (ValueConverter.AsBool(e.Row.Cells["IsHypercube"].Value))
			{
				e.CellElement.Font = new Font(gridView.Font, FontStyle.Bold);
			}
			else
			{
				e.CellElement.Font = new Font(gridView.Font, FontStyle.Regular);
			}
			var rowView = e.Row.DataBoundItem as DataRowView;
			if (rowView != null && !ValueConverter.IsEmpty(e.CellElement.Text))
			{
				// The marker is added only when the Label ends with the Name; ExtractTagValue
				// derives it from those two strings, and "no-lang" is shown as "en".
				if (ValueConverter.AsString(rowView["Label"]).EndsWith(ValueConverter.AsString(rowView["Name"])))
				{
					var language = ExtractTagValue(ValueConverter.AsString(rowView["Label"]), ValueConverter.AsString(rowView["Name"]));
					if (language == "no-lang")
					{
						language = "en";
					}
					// Checking for " (lang) " in the current text keeps the marker from being
					// inserted again on each reformat; e.g. "Revenue" becomes " (en) Revenue" and
					// then, with the leading space, "  (en) Revenue".
					if (language != string.Empty && !e.CellElement.Text.Contains(" (" + language + ") "))
					{
						e.CellElement.DisableHTMLRendering = false;
						string text = e.CellElement.Text;
						var trimmedText = e.CellElement.Text.Trim();
						var labelledText = text.Replace(trimmedText, " (" + language + ") " + trimmedText);
						e.CellElement.Text = " " + labelledText;
					}
				}
				if (ValueConverter.AsInt(rowView["ReportID"]) > 0)
				{
					RadButtonElement linkButton = null;
					// A cell normally holds one child at index 0; a second child is the link
					// button from an earlier pass and is reused rather than added again.
					if (e.CellElement.Children.Count <= 1)
					{
						linkButton = new RadButtonElement();
						linkButton.MouseEnter += OnActionButtonMouseEnter;
						linkButton.MouseLeave += OnActionButtonMouseLeave;
						linkButton.Click += OnActionButtonClick;
						e.CellElement.Children.Add(linkButton);
					}
					else
					{
						linkButton = e.CellElement.Children[1] as RadButtonElement;
					}
					linkButton.Tag = "Jump|" + ValueConverter.AsInt(rowView["ReportID"]) + "|" + ValueConverter.AsString(rowView["FactID"]);
					linkButton.Text = e.CellElement.Text;
					// The cell's own text is made transparent so only the button's copy of the
					// text is visible, while the stack element is kept black.
					e.CellElement.ForeColor = Color.Transparent;
					var stackElement = e.CellElement.Children[0] as StackLayoutElement;
					if (stackElement != null)
					{
						stackElement.ForeColor = Color.Black;
					}
					linkButton.AutoSize = false;
					// The button is the measured text width plus 20 pixels wide and a fixed 20
					// pixels high.
					linkButton.Size = new Size(TextRenderer.MeasureText(e.CellElement.Text, e.CellElement.Font).Width + 20, 20);
					linkButton.TextAlignment = ContentAlignment.MiddleLeft;
					linkButton.ButtonFillElement.BackColor = Color.Transparent;
					linkButton.ButtonFillElement.NumberOfColors = 1;
					linkButton.ButtonFillElement.GradientStyle = GradientStyles.Solid;
					linkButton.Font = new Font(linkButton.Font, FontStyle.Underline);
					linkButton.ForeColor = Color.Blue;
					// NotifyParentOnMouseInput lets the cell still receive mouse input that lands
					// on the button.
					linkButton.NotifyParentOnMouseInput = true;
					linkButton.BorderElement.Visibility = ElementVisibility.Collapsed;
				}
			}
			// Rows without a positive ReportID restore black text and drop the first button child
			// left on a recycled element.
			if (rowView == null || ValueConverter.AsInt(rowView["ReportID"]) <= 0)
			{
				e.CellElement.ForeColor = Color.Black;
				for (int childIndex = 0; childIndex < e.CellElement.Children.Count; childIndex++)
				{
					if (e.CellElement.Children[childIndex] is RadButtonElement)
					{
						e.CellElement.Children.RemoveAt(childIndex);
						break;
					}
				}
				return;
			}
		}
		else if (e.Column.Name.StartsWith("Value"))
		{
			// Value<id> maps to Has<id> by removing "Value" from the column name; e.g. Value12
			// reads Has12.
			if (ValueConverter.AsBool(e.Row.Cells["Has" + e.Column.Name.Replace("Value", "")].Value))
			{
				e.CellElement.DrawFill = true;
				e.CellElement.NumberOfColors = 1;
				if (ValueConverter.AsInt(e.Row.Cells["IsAbstract"].Value) == 1)
				{
					e.CellElement.BackColor = Color.FromArgb(254, 236, 244);
				}
				else if (ValueConverter.AsInt(e.Row.Cells["IsHypercube"].Value) == 1)
				{
					e.CellElement.BackColor = Color.LightCyan;
				}
				else
				{
					e.CellElement.BackColor = Color.White;
				}
			}
			else if (ValueConverter.AsInt(e.Row.Cells["HasUnitInElement"].Value) != 1 && ValueConverter.AsInt(e.Row.Cells["HasNilValue"].Value) != 1)
			{
				// Reached when Has<id> is false and the row is neither a unit nor a nil row; such
				// empty cells get the same light grey that FormatRowHighlight uses for whole unit
				// or nil rows.
				e.CellElement.DrawFill = true;
				e.CellElement.NumberOfColors = 1;
				e.CellElement.BackColor = Color.FromArgb(242, 242, 242);
			}
			else
			{
				// Unit or nil rows without a value fall back to the row's own styling.
				e.CellElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
				e.CellElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
				e.CellElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
			}
			if (ValueConverter.AsBool(e.Row.Cells["IsHypercube"].Value))
			{
				e.CellElement.Font = new Font(gridView.Font, FontStyle.Bold);
			}
			else
			{
				e.CellElement.Font = new Font(gridView.Font, FontStyle.Regular);
			}
			var rowView = e.Row.DataBoundItem as DataRowView;
			// SchemaLoader.IsBinaryType on IsReport decides whether the cell gets a "!" button;
			// the tag keeps the RelationshipTargetID and column name so the click handler can find
			// the row and column.
			if (rowView != null && SchemaLoader.IsBinaryType(ValueConverter.AsString(rowView["IsReport"])))
			{
				RadButtonElement reportButton = null;
				if (e.CellElement.Children.Count == 0)
				{
					reportButton = new RadButtonElement();
					reportButton.Text = "!";
					e.CellElement.Children.Add(reportButton);
					reportButton.MouseEnter += OnActionButtonMouseEnter;
					reportButton.MouseLeave += OnActionButtonMouseLeave;
					reportButton.Click += OnActionButtonClick;
				}
				else
				{
					reportButton = e.CellElement.Children[0] as RadButtonElement;
				}
				reportButton.Tag = "!|" + ValueConverter.AsInt(e.Row.Cells["RelationshipTargetID"].Value) + "|" + e.Column.Name;
				if (ValueConverter.AsBool(e.Row.Cells["Has" + e.Column.Name.Replace("Value", "")].Value))
				{
					// Green marks a column that already has a value.
					reportButton.ForeColor = Color.Green;
				}
				else
				{
					reportButton.ForeColor = Color.Black;
				}
				reportButton.NotifyParentOnMouseInput = true;
			}
			else if (e.CellElement.Children.Count == 1 && e.CellElement.Children[0] is RadButtonElement)
			{
				// A cell of a non-report row that still holds a button from a recycled element is
				// emptied.
				e.CellElement.Children.Clear();
			}
		}
	}

	/// <summary>
	/// Hovering any action button shows a hand cursor; jump links also turn red and lose their
	/// underline, and MouseLeave restores blue underlined text.
	/// </summary>
	private void OnActionButtonMouseEnter(object sender, EventArgs e)
	{
		gridView.Cursor = Cursors.Hand;
		var button = sender as RadButtonElement;
		if (ValueConverter.AsString(button.Tag).Contains("Jump|"))
		{
			button.ForeColor = Color.Red;
			button.Font = new Font(button.Font, FontStyle.Regular);
		}
	}

	private void OnActionButtonMouseLeave(object sender, EventArgs e)
	{
		gridView.Cursor = Cursors.Default;
		var button = sender as RadButtonElement;
		if (ValueConverter.AsString(button.Tag).Contains("Jump|"))
		{
			button.ForeColor = Color.Blue;
			button.Font = new Font(button.Font, FontStyle.Underline);
		}
	}

	/// <summary>
	/// Dispatches on the first tag segment. For "!" the second segment is the key passed to
	/// detailTable.Rows.Find, so detailTable needs a primary key, and the third is the column name
	/// with "Value" removed. For "Jump" the second segment is matched against ElementID and the
	/// third is the path of the node being left, pushed to history before the target is selected.
	/// </summary>
	private void OnActionButtonClick(object sender, EventArgs e)
	{
		var tag = ValueConverter.AsString(((RadButtonElement)sender).Tag);
		string[] parts = tag.Split('|');
		if (parts[0] == "!")
		{
			var rowId = ValueConverter.AsInt(parts[1]);
			var columnId = ValueConverter.AsString(parts[2]).Replace("Value", string.Empty);
			var row = detailTable.Rows.Find(rowId);
			if (row != null)
			{
				var editForm = new EditRecordForm(row, columnId);
				editForm.Text = "Report - " + ValueConverter.AsString(row["Name"]);
				if (editForm.ShowDialog() == DialogResult.OK)
				{
					// After a confirmed edit the tree node is highlighted when any Has* column of
					// the row is true, and unhighlighted otherwise.
					bool hasValue = false;
					for (int columnIndex = 0; columnIndex < detailTable.Columns.Count; columnIndex++)
					{
						if (detailTable.Columns[columnIndex].ColumnName.StartsWith("Has") && ValueConverter.AsBool(row[detailTable.Columns[columnIndex].ColumnName]))
						{
							hasValue = true;
						}
					}
					SetNodeHighlightByName(ValueConverter.AsString(row["FactID"]), hasValue);
					return;
				}
			}
		}
		else if (parts[0] == "Jump")
		{
			var elementId = ValueConverter.AsInt(parts[1]);
			var row = FindFirstRow(detailTable, "ElementID=" + elementId + "");
			if (row != null)
			{
				var targetNode = FindNodeByPath(ValueConverter.AsString(row["FactID"]));
				if (targetNode != null)
				{
					var currentNode = FindNodeByPath(parts[2]);
					if (currentNode != null)
					{
						PushHistory(currentNode);
					}
					SelectNode(targetNode);
					gridView.Cursor = Cursors.Default;
				}
			}
		}
	}

	/// <summary>
	/// Fills a missing DocumentCurrentID with the current user name and a missing DocumentUnitID
	/// with a new GUID string; existing values are kept, so repeated calls leave a row unchanged.
	/// </summary>
	private void AssignRowDefaults(object sender, Telerik.WinControls.UI.GridViewRowEventArgs e)
	{
		var rowView = (DataRowView)e.Row.DataBoundItem;
		if (rowView != null)
		{
			if (ValueConverter.IsEmpty(rowView["DocumentCurrentID"]))
			{
				rowView["DocumentCurrentID"] = currentUserName;
			}
			if (ValueConverter.IsEmpty(rowView["DocumentUnitID"]))
			{
				rowView["DocumentUnitID"] = Guid.NewGuid().ToString();
			}
		}
	}

	/// <summary>
	/// Clicking a Name cell selects the matching tree node and shows its element definition in the
	/// property grid. SelectedNodeChanged is detached during the selection so
	/// OnTreeSelectionChanged does not react to this programmatic change, and is reattached
	/// afterwards.
	/// </summary>
	private void SyncTreeSelection(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
	{
		if (e.Column.Name == "Name")
		{
			var rowView = e.Row.DataBoundItem as DataRowView;
			if (rowView == null)
			{
				return;
			}
			mainTree.SelectedNodeChanged -= OnTreeSelectionChanged;
			var node = FindNodeByPath(ValueConverter.AsString(rowView["FactID"]));
			if (node != null)
			{
				SelectNode(node);
				// The relations row is found by the key GetSixthSegmentValue takes from the node's
				// Name.
				var relationRow = dataSource.GetRelationsTable().Rows.Find(GetSixthSegmentValue(node.Name));
				propertyGrid.SelectedObject = BuildElementDefinition(relationRow);
			}
			mainTree.SelectedNodeChanged += OnTreeSelectionChanged;
		}
	}

	/// <summary>
	/// Uses a data cell's full text as its tooltip; other senders leave the tooltip unchanged.
	/// </summary>
	private void ProvideToolTip(object sender, ToolTipTextNeededEventArgs e)
	{
		var cell = sender as GridDataCellElement;
		if (cell != null)
		{
			e.ToolTipText = cell.Text;
		}
	}

	/// <summary>
	/// Writes the five tables through dataLoader and clears hasChanges whatever the outcome. An
	/// empty last message is reported as "No values found" only when silent is false, while a
	/// non-empty message is shown even in silent mode.
	/// </summary>
	private void SaveData(bool silent)
	{
		dataLoader.SaveTables(baseTable, detailTable, columnTable, factView, contextTable);
		hasChanges = false;
		if (dataLoader.GetLastMessage() == string.Empty && !silent)
		{
			MessageService.ShowWarning("No values found");
			return;
		}
		if (dataLoader.GetLastMessage() != string.Empty)
		{
			MessageService.ShowMessage(dataLoader.GetLastMessage());
		}
	}

	/// <summary>
	/// The five named sheets are removed and recreated empty, so each export starts from blank
	/// sheets. FactsActive is filled from factsTable: Link rows get BuildLinkKey formulas in the
	/// LinkLocation, LinkRow and LinkColumn columns and text elsewhere, String rows get text in
	/// every column, and rows of other formats stay blank. FactsAll receives every factView cell as
	/// text at the same row and column index.
	/// </summary>
	public void ExportToExcel()
	{
		SheetView sourceSheet = spreadSheet.Sheets.Find("SourceData");
		SheetView activeFactsSheet = spreadSheet.Sheets.Find("FactsActive");
		SheetView conceptsSheet = spreadSheet.Sheets.Find("Concepts");
		SheetView allFactsSheet = spreadSheet.Sheets.Find("FactsAll");
		SheetView currencySheet = spreadSheet.Sheets.Find("CurrencyCodes");
		spreadSheet.Sheets.Remove(sourceSheet);
		spreadSheet.Sheets.Remove(activeFactsSheet);
		spreadSheet.Sheets.Remove(conceptsSheet);
		spreadSheet.Sheets.Remove(allFactsSheet);
		spreadSheet.Sheets.Remove(currencySheet);
		sourceSheet = new SheetView("SourceData");
		activeFactsSheet = new SheetView("FactsActive");
		conceptsSheet = new SheetView("Concepts");
		allFactsSheet = new SheetView("FactsAll");
		currencySheet = new SheetView("CurrencyCodes");
		spreadSheet.Sheets.Add(sourceSheet);
		spreadSheet.Sheets.Add(activeFactsSheet);
		spreadSheet.Sheets.Add(conceptsSheet);
		spreadSheet.Sheets.Add(allFactsSheet);
		spreadSheet.Sheets.Add(currencySheet);
		for (int rowIndex = 0; rowIndex < factsTable.Rows.Count; rowIndex++)
		{
			DataRow factRow = factsTable.Rows[rowIndex];
			for (int columnIndex = 0; columnIndex < factsTable.Columns.Count; columnIndex++)
			{
				if (ValueConverter.AsString(factRow["Format"]) == "Link")
				{
					if (factsTable.Columns[columnIndex].ColumnName == "LinkLocation")
					{
						// Each of the three link columns passes a different third argument to
						// BuildLinkKey with the same row, column and location values.
						activeFactsSheet.Cells[rowIndex, columnIndex].Formula = BuildLinkKey(ValueConverter.AsInt(factRow["LinkRow"]), ValueConverter.AsInt(factRow["LinkColumn"]), "Facts!A1", ValueConverter.AsString(factRow["LinkLocation"]));
					}
					else if (factsTable.Columns[columnIndex].ColumnName == "LinkRow")
					{
						activeFactsSheet.Cells[rowIndex, columnIndex].Formula = BuildLinkKey(ValueConverter.AsInt(factRow["LinkRow"]), ValueConverter.AsInt(factRow["LinkColumn"]), "FactRow", ValueConverter.AsString(factRow["LinkLocation"]));
					}
					else if (factsTable.Columns[columnIndex].ColumnName == "LinkColumn")
					{
						activeFactsSheet.Cells[rowIndex, columnIndex].Formula = BuildLinkKey(ValueConverter.AsInt(factRow["LinkRow"]), ValueConverter.AsInt(factRow["LinkColumn"]), "FactColumn", ValueConverter.AsString(factRow["LinkLocation"]));
					}
					else
					{
						// ResetFormula clears any formula before a plain value is written to the
						// cell.
						activeFactsSheet.Cells[rowIndex, columnIndex].ResetFormula();
						activeFactsSheet.Cells[rowIndex, columnIndex].Value = ValueConverter.AsString(factRow[columnIndex]);
					}
				}
				else if (ValueConverter.AsString(factRow["Format"]) == "String")
				{
					activeFactsSheet.Cells[rowIndex, columnIndex].Value = ValueConverter.AsString(factRow[columnIndex]);
				}
			}
		}
		for (int rowIndex = 0; rowIndex < factView.Rows.Count; rowIndex++)
		{
			DataRow viewRow = factView.Rows[rowIndex];
			for (int columnIndex = 0; columnIndex < factView.Columns.Count; columnIndex++)
			{
				allFactsSheet.Cells[rowIndex, columnIndex].Value = ValueConverter.AsString(viewRow[columnIndex]);
			}
		}
		// Paths ending in ".xbrl" or ".xlsx" (any case) are written in OOXML format. Any other path
		// uses the library's default format.
		if (outputPath.ToLower().EndsWith(".xbrl") || outputPath.ToLower().EndsWith(".xlsx"))
		{
			spreadSheet.SaveExcel(outputPath, FarPoint.Excel.ExcelSaveFlags.UseOOXMLFormat);
		}
		else
		{
			spreadSheet.SaveExcel(outputPath);
		}
	}

	/// <summary>
	/// Shows or hides the filter panel on each call.
	/// </summary>
	private void ToggleSidePanel2(object sender, System.EventArgs e)
	{
		filterPanel.Visible = !filterPanel.Visible;
	}
}
