/*
 * Links spreadsheet cells to records of detailTable chosen in mainTree, refined by the category,
 * second-level and third-level trees, and undoes those links. Each linked or marked cell carries a
 * Hashtable in its Tag, which is its status table: the cell's captured original format, a state
 * value, the record id and cube name, and fields copied from the selected node's name segments.
 * ApplyCellRecord and UnlinkCellRecord write the per-cube columns of the matching detailTable row
 * and call UpdateParentTotals, while factView and contextTable are committed with AcceptChanges
 * after edits. Context-menu and tree handlers route user actions into LinkCellToNode, ClearCells,
 * MarkCellsForLink and UnmarkCells, which all act on the selection range that holds the active
 * cell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Xml.Schema;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread.CellType;
using System.Drawing;
using Telerik.WinControls.UI;

public sealed partial class CellLinkEditorForm : RadForm {

	/// <summary>
	/// Mirrors the mainTree selection in gridView by walking the same child-index path. Suppose the
	/// selected node B is child index 0 of A, and A is the root node. The indices list is then [0],
	/// and the walk goes from the first grid row to its ChildRows[0]. An index outside a row's
	/// ChildRows leaves the walk on the current row. If the selected node has no parent, no step is
	/// taken and the first row itself is selected.
	/// </summary>
	void SelectNodeInGrid(){
		List<int> indices = new List<int>();
		Telerik.WinControls.UI.RadTreeNode node = mainTree.SelectedNode;
		// Indices are gathered from the leaf upward and stop below the root node, so they are read
		// back in reverse order.
		while (node.Parent != null) {
			indices.Add(node.Index);
			node = node.Parent;
			if (node == mainTree.SelectedNode.RootNode)
				break;
		}
		Telerik.WinControls.UI.GridViewRowInfo currentRow = gridView.MasterTemplate.DataView[0];
		for (int i = indices.Count-1; i >= 0; --i) {
			
			if (indices[i] < currentRow.ChildRows.Count) {
				currentRow = currentRow.ChildRows[indices[i]];
			}
			
			// Only intermediate rows are expanded (i > 0). The final target row is selected but
			// not expanded.
			if (currentRow!=null && i>0)
			{
				currentRow.IsExpanded = true;	
			}
			
		}
		if (currentRow!=null)
		{
			currentRow.IsSelected = true;
			currentRow.EnsureVisible();
			this.gridView.GridNavigator.SelectRow(currentRow);
			this.gridView.TableElement.ScrollToRow(currentRow);
		}
	}
	
	/// <summary>
	/// Accepts every drag over the target as a move and refreshes the drag label on each DragOver
	/// event.
	/// </summary>
	void HandleDragOver(object sender,DragEventArgs e)
	{
		e.Effect = DragDropEffects.Move;
		UpdateDragLabel();
	}
	
	void HandleDragDenied(object sender,DragEventArgs e)
	{
		e.Effect = DragDropEffects.None;
	}
	
	/// <summary>
	/// Only leaf nodes start a hover. The clicked tree decides activeTreeKind, which
	/// ApplyTreeSelection later uses to choose its branch. A click in any other tree leaves
	/// activeTreeKind as it was.
	/// </summary>
	void HandleLeafNodeClick(object sender,RadTreeViewMouseEventArgs e)
	{
		if (e.Node.Nodes.Count>0)
		{
			return;
		}
		currentDisplayText = string.Empty;
		if (e.TreeView == categoryTree)
		{
			activeTreeKind = DragSource.CategoryTree;
		}
		else if (e.TreeView == secondLevelTree)
		{
			activeTreeKind = DragSource.SecondLevelTree;
		}
		else if (e.TreeView == thirdLevelTree)
		{
			activeTreeKind = DragSource.ThirdLevelTree;
		}
		StartHoverTimer();
	}
	
	/// <summary>
	/// Cancels any attempt to select a node that has children, so only leaves can become selected.
	/// Before the new selection, every previously selected node gets the first icon back.
	/// </summary>
	void HandleNodeChanging(object sender,RadTreeViewCancelEventArgs e)
	{
		if (e.Node.Nodes.Count > 0) 
		{
			e.Cancel = true;
			return;
		}
		// Passing true detaches these handlers. Clearing SelectedNodes then cannot re-enter
		// HandleNodeChanging or HandleNodeChanged, and the handlers are attached again afterwards.
		SetTreeSelectionHandlers(true,e.TreeView);
		Telerik.WinControls.UI.RadTreeView myTreeView = e.TreeView;
		if (myTreeView!=null)
		{
			for (int i = 0;i<myTreeView.SelectedNodes.Count;i++)
			{
				myTreeView.SelectedNodes[i].Image = iconList2.Images[0];
			}
			myTreeView.SelectedNodes.Clear();
		}
		SetTreeSelectionHandlers(false,e.TreeView);
	}
	
	/// <summary>
	/// Marks the newly selected leaf with the second icon, the counterpart of the first icon
	/// restored in HandleNodeChanging.
	/// </summary>
	void HandleNodeChanged(object sender,RadTreeViewEventArgs e)
	{
		e.Node.Image = iconList2.Images[1];
	}
	
	/// <summary>
	/// bRemove true detaches both selection handlers and false attaches them. Calls must come in
	/// pairs, or the handlers run twice or not at all.
	/// </summary>
	void SetTreeSelectionHandlers(bool bRemove,RadTreeView myTreeView)
	{
		if (bRemove)
		{
			myTreeView.SelectedNodeChanging -= new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.HandleNodeChanging);
			myTreeView.SelectedNodeChanged -= new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.HandleNodeChanged);
		}
		else
		{
			myTreeView.SelectedNodeChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.HandleNodeChanging);
			myTreeView.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.HandleNodeChanged);
		}
	}
	
	/// <summary>
	/// Cancels the menu when the cursor is not over a cell. The cell under the cursor is made
	/// active because every menu action works on ActiveCell.
	/// </summary>
	void HandleCellMenuOpening(object sender,System.ComponentModel.CancelEventArgs e)
	{
		FarPoint.Win.Spread.Cell cell = GetCellUnderCursor();
		
		if (cell==null)
		{
			e.Cancel = true;
			return;
		}
		spreadSheet.ActiveSheet.SetActiveCell(cell.Row.Index,cell.Column.Index,false);
		System.Collections.Hashtable st = cell.Tag as System.Collections.Hashtable;
		// All three items start disabled. A cell with no status table can only be added. Clear is
		// enabled for the state value that LinkCellToNode stores, and reload for the one that
		// MarkCellsForLink stores.
		addMenuItem.Enabled = false;
		clearMenuItem.Enabled = false;
		menuItemReload.Enabled = false;
		if (st == null) {
			addMenuItem.Enabled = true;
			return;
		}
		if (ValueConverter.ToText(st[StringTable.Get(-1167384434)]) == StringTable.Get(-1167386482)) {
			clearMenuItem.Enabled = true;
		}
		if (ValueConverter.ToText(st[StringTable.Get(-1167384434)]) == StringTable.Get(-1167385604)) {
			menuItemReload.Enabled = true;
		}
	}

	/// <summary>
	/// Chooses the action by the clicked item's Name and runs at most one of ClearCells,
	/// UnmarkCells or MarkCellsForLink.
	/// </summary>
	void HandleMenuItemClicked(object sender,ToolStripItemClickedEventArgs e)
	{
		if (e.ClickedItem.Name == StringTable.Get(-1167387586))
		{
			ClearCells();
			return;
		}
		if (e.ClickedItem.Name == StringTable.Get(-1167387574))
		{
			UnmarkCells(this.spreadSheet.ActiveSheet.ActiveCell);
			return;
		}
		if (e.ClickedItem.Name == StringTable.Get(-1167387551))
		{
			MarkCellsForLink(this.spreadSheet.ActiveSheet.ActiveCell);
			return;
		}
	}
	
	/// <summary>
	/// A picker item's Tag is the cube name to link to. One reserved Tag value is skipped, the same
	/// value ApplyTreeSelection excludes when it bolds items.
	/// </summary>
	void HandlePickerItemClicked(object sender,ToolStripItemClickedEventArgs e)
	{
		if (ValueConverter.ToText(e.ClickedItem.Tag) != StringTable.Get(-1167390003)) {
			LinkCellToNode(null, this.spreadSheet.ActiveSheet.ActiveCell, ValueConverter.ToText(e.ClickedItem.Tag), false);
		}
	}
	
	/// <summary>
	/// actionMenu.Tag holds the cube name stashed by LinkCellToNode before it showed this menu. One
	/// item relinks the active cell with replace set. The other binds the record through
	/// AssignCellToNode without a cell position.
	/// </summary>
	void HandleActionItemClicked(object sender,ToolStripItemClickedEventArgs e)
	{
		if (ValueConverter.ToText(e.ClickedItem.Tag) == StringTable.Get(-1167382258)) {
			LinkCellToNode(null, this.spreadSheet.ActiveSheet.ActiveCell, ValueConverter.ToText(actionMenu.Tag), true);
		} else if (ValueConverter.ToText(e.ClickedItem.Tag) == StringTable.Get(-1167385960)) {
			AssignCellToNode(this.spreadSheet.ActiveSheet.ActiveCell, ValueConverter.ToText(actionMenu.Tag));
		}
	}
	
	/// <summary>
	/// Has two modes, chosen by activeTreeKind. From mainTree it links the active cell to the
	/// record for the selected node. From any of the other three trees it edits the records already
	/// linked to every tagged cell of the selection. Both paths end by committing factView.
	/// </summary>
	void ApplyTreeSelection()
	{
		RadTreeNode linkbaseNode = this.mainTree.SelectedNode;
		if (activeTreeKind == DragSource.MainTree)
		{
			// Linking needs a selection in all three auxiliary trees, because LinkCellToNode reads
			// the second- and third-level selections for numeric types.
			if (this.categoryTree.SelectedNode == null || this.secondLevelTree.SelectedNode == null || this.thirdLevelTree.SelectedNode == null)
			{
				MessageService.ShowError(StringTable.Get(-1167378251));
				return;
			}
			string cubeName = categoryTree.SelectedNode.Name;
			// The filter is built from the first four name segments of the selected node plus its
			// Tag, the same filter LinkCellToNode and AssignCellToNode build.
			DataRow drBinding = FindFirstRow(detailTable,StringTable.Get(-1167382765) + GetFirstSegment(linkbaseNode.Name) 
			                                    + StringTable.Get(-1167382687) + GetSecondSegment(linkbaseNode.Name) 
			                                    + StringTable.Get(-1167382663) + GetThirdSegment(linkbaseNode.Name) 
			                                    + StringTable.Get(-1167382703) + GetFourthSegment(linkbaseNode.Name) 
			                                    + StringTable.Get(-1167382603) + ValueConverter.ToText(linkbaseNode.Tag) 
			                                    + StringTable.Get(-1167388884));
			if (drBinding == null)
			{
				return;
			}
			FarPoint.Win.Spread.Cell cell = this.spreadSheet.ActiveSheet.ActiveCell;
			FarPoint.Win.Spread.Cell cellExisting = FindCellByKey(ValueConverter.ToText(drBinding[StringTable.Get(-1167384265) + cubeName]));
			// The record's key column for this cube names the cell that already holds the binding.
			// If that is a different cell, the picker is shown instead of overwriting it.
			if (cellExisting != null && !cellExisting.Equals(cell))
			{
				//Existing mapping found, show context menu
				for (int i = 0; i < pickerMenu.Items.Count; i++ )
				{
					// Bolds every picker entry except the reserved one and the current cube, so
					// the other cubes stand out.
					if (ValueConverter.ToText(this.pickerMenu.Items[i].Tag) != StringTable.Get(-1167390003) && ValueConverter.ToText(this.pickerMenu.Items[i].Tag) != cubeName)
					{
						this.pickerMenu.Items[i].Font = new Font(pickerMenu.Items[i].Font, FontStyle.Bold);
					}
					else
					{
						this.pickerMenu.Items[i].Font = new Font(pickerMenu.Items[i].Font, FontStyle.Regular);
					}
				}
				this.pickerMenu.Show(System.Windows.Forms.Cursor.Position);
				return;
			}
			//New or same mapping, assign without context menu
			LinkCellToNode(drBinding, cell, this.categoryTree.SelectedNode.Name, false);
		}
		else
		{
			// Uses the selection range that contains the active cell, or just that cell if none
			// does.
			FarPoint.Win.Spread.Model.CellRange cellRange = GetSelectedRange(this.spreadSheet.ActiveSheet.ActiveCell);
			for (int iRow = cellRange.Row; iRow < cellRange.Row + cellRange.RowCount; iRow++)
			{
				for (int iCol = cellRange.Column; iCol < cellRange.Column + cellRange.ColumnCount; iCol++)
				{
					Cell cell = this.spreadSheet.ActiveSheet.Cells[iRow, iCol];
					if (cell != null)
					{
						Hashtable statusTable = cell.Tag as Hashtable;
						// Only cells whose cube has an id column in detailTable are processed.
						// Cells marked for linking, which have no cube name, are skipped.
						if (statusTable != null && detailTable.Columns.Contains(StringTable.Get(-1167380779) + ValueConverter.ToText(statusTable[StringTable.Get(-1167385795)])))
						{
							string cubeName = ValueConverter.ToText(statusTable[StringTable.Get(-1167385795)]);
							DataRow drBinding = FindFirstRow(detailTable,StringTable.Get(-1167380779) + cubeName
							                                    + StringTable.Get(-1167378185) + ValueConverter.ToText(statusTable[StringTable.Get(-1167377986)])
							                                    + StringTable.Get(-1167388884));
							if (drBinding != null)
							{
								drBinding.BeginEdit();
								string dataType = ValueConverter.ToText(drBinding[StringTable.Get(-1167380933)]);
								// Moves the binding from the cell's current cube to the cube
								// chosen in categoryTree. Values, flag, key, row and column are
								// copied across, the status table is repointed, and the old cube's
								// columns are set to null or false.
								if (activeTreeKind == DragSource.CategoryTree)
								{
									//Remove old address first
									if (cubeName != this.categoryTree.SelectedNode.Name)
									{
										drBinding[StringTable.Get(-1167380750) + this.categoryTree.SelectedNode.Name] = drBinding[StringTable.Get(-1167380750) + cubeName];
										drBinding[StringTable.Get(-1167384283) + this.categoryTree.SelectedNode.Name] = true;
										// The cell previously bound on the target cube is looked
										// up before the target's key column is overwritten on the
										// next lines. Doing it later would find the cell being
										// moved instead.
										Cell oldCell = FindCellByKey(ValueConverter.ToText(drBinding[StringTable.Get(-1167384265) + this.categoryTree.SelectedNode.Name]));
										if (oldCell != null)
										{
											Hashtable oldST = oldCell.Tag as Hashtable;
											if (oldST != null)
											{
												CellFormatter.Restore(oldCell, oldST[StringTable.Get(-1167384386)] as CellFormatter);
											}
											oldCell.Tag = null;
										}
										//move old
										drBinding[StringTable.Get(-1167384265) + this.categoryTree.SelectedNode.Name] = drBinding[StringTable.Get(-1167384265) + cubeName];
										drBinding[StringTable.Get(-1167384311) + this.categoryTree.SelectedNode.Name] = drBinding[StringTable.Get(-1167384311) + cubeName];
										drBinding[StringTable.Get(-1167384318) + this.categoryTree.SelectedNode.Name] = drBinding[StringTable.Get(-1167384318) + cubeName];
										statusTable[StringTable.Get(-1167377986)] = ValueConverter.ToText(drBinding[StringTable.Get(-1167380779) + this.categoryTree.SelectedNode.Name]);
										
										statusTable[StringTable.Get(-1167385795)] = this.categoryTree.SelectedNode.Name;
										
										drBinding[StringTable.Get(-1167380750) + cubeName] = System.DBNull.Value;
										drBinding[StringTable.Get(-1167384283) + cubeName] = false;
										drBinding[StringTable.Get(-1167384265) + cubeName] = System.DBNull.Value;
										drBinding[StringTable.Get(-1167384311) + cubeName] = System.DBNull.Value;
										drBinding[StringTable.Get(-1167384318) + cubeName] = System.DBNull.Value;
										UpdateParentTotals(ValueConverter.ToText(drBinding[StringTable.Get(-1167380907)]), ValueConverter.ToText(drBinding[StringTable.Get(-1167380927)]));
									}
								}
								else if (activeTreeKind == DragSource.SecondLevelTree)
								{
									// Non-numeric data types get an empty type name in both the
									// status table and the record.
									if (SchemaLoader.IsNumericTypeName(dataType))
									{
										string typeName = dataSource.MapTypeName(dataType, this.secondLevelTree.SelectedNode.Name);
										statusTable[StringTable.Get(-1167385745)] = typeName;
										drBinding[StringTable.Get(-1167385745)] = typeName;
									}
									else
									{
										statusTable[StringTable.Get(-1167385745)] = string.Empty;
										drBinding[StringTable.Get(-1167385745)] = string.Empty;
									}
								}
								else if (activeTreeKind == DragSource.ThirdLevelTree)
								{
									// Writes the third-tree node name into the field that
									// LinkCellToNode fills from MapDecimalPlaces. Non-numeric
									// types get DBNull.
									if (SchemaLoader.IsNumericTypeName(dataType))
									{
										string memberName = this.thirdLevelTree.SelectedNode.Name;
										statusTable[StringTable.Get(-1167385788)] = memberName;
										drBinding[StringTable.Get(-1167385788)] = memberName;
									}
									else
									{
										statusTable[StringTable.Get(-1167385788)] = System.DBNull.Value;
										drBinding[StringTable.Get(-1167385788)] = System.DBNull.Value;
									}
								}
								drBinding.EndEdit();
							}
						}
					}
				}
			}
		}
		this.factView.AcceptChanges();
	}
	
	/// <summary>
	/// Fills the cell's status table from the selected mainTree node and binds the cell to
	/// drBinding, resolving the record from the node when drBinding is null. A cell that already
	/// has a status table is relinked only when bReplace is true. Otherwise the action menu asks
	/// what to do, and that menu calls back here with bReplace true or goes to AssignCellToNode.
	/// </summary>
	void LinkCellToNode(DataRow drBinding, FarPoint.Win.Spread.Cell cell, string cubeName, bool bReplace)
	{
		RadTreeNode linkbaseNode = this.mainTree.SelectedNode;
		if (drBinding == null)
		{
			drBinding = FindFirstRow(detailTable,StringTable.Get(-1167382765) + GetFirstSegment(linkbaseNode.Name) 
			                         + StringTable.Get(-1167382687) + GetSecondSegment(linkbaseNode.Name) 
			                         + StringTable.Get(-1167382663) + GetThirdSegment(linkbaseNode.Name) 
			                         + StringTable.Get(-1167382703) + GetFourthSegment(linkbaseNode.Name) 
			                         + StringTable.Get(-1167382603) + ValueConverter.ToText(linkbaseNode.Tag) 
			                         + StringTable.Get(-1167388884));
		}
		if (drBinding == null)
		{
			return;
		}
		Hashtable statusTable = cell.Tag as Hashtable;
		if (statusTable == null)
		{
			statusTable = new Hashtable();
		}
		else
		{
			if (!bReplace)
			{
				actionMenu.Tag = cubeName;
				actionMenu.Show(System.Windows.Forms.Cursor.Position);
				return;
			}
			// Releases the old record and unhighlights the old node before the status table is
			// overwritten, because both steps read the old values.
			UnlinkCellRecord(statusTable);
			SetNodeHighlightByName(ValueConverter.ToText(statusTable[StringTable.Get(-1167380886)]), false);
		}
		// The original format is captured only once, so ClearCells can restore the cell's look
		// from before its first link even after several relinks.
		if (statusTable[StringTable.Get(-1167384386)] == null)
		{
			statusTable[StringTable.Get(-1167384386)] = CellFormatter.Capture(cell);
		}
		statusTable[StringTable.Get(-1167383486)] = GetSixthSegmentValue(linkbaseNode.Name);
		statusTable[StringTable.Get(-1167385722)] = GetFirstSegment(linkbaseNode.Name);
		statusTable[StringTable.Get(-1167386431)] = GetSecondSegment(linkbaseNode.Name);
		statusTable[StringTable.Get(-1167380502)] = GetThirdSegment(linkbaseNode.Name);
		statusTable[StringTable.Get(-1167380945)] = GetFourthSegment(linkbaseNode.Name);
		statusTable[StringTable.Get(-1167380486)] = ValueConverter.ToText(linkbaseNode.Tag);
		statusTable[StringTable.Get(-1167380886)] = GetNodePath(linkbaseNode);
		string typeName = GetFifthSegment(linkbaseNode.Name);
		// The type name comes from the fifth name segment. Numeric types take the mapped type and
		// decimal places from the second- and third-level tree selections, and the third-level
		// node name is read as an integer.
		if (SchemaLoader.IsNumericTypeName(typeName))
		{
			statusTable[StringTable.Get(-1167385745)] = dataSource.MapTypeName(typeName, this.secondLevelTree.SelectedNode.Name);
			statusTable[StringTable.Get(-1167385788)] = dataSource.MapDecimalPlaces(typeName, ValueConverter.ToInt(this.thirdLevelTree.SelectedNode.Name));
		}
		else
		{
			statusTable[StringTable.Get(-1167385788)] = System.DBNull.Value;
			statusTable[StringTable.Get(-1167385745)] = string.Empty;
		}
		statusTable[StringTable.Get(-1167385795)] = cubeName;
		statusTable[StringTable.Get(-1167384434)] = StringTable.Get(-1167386482);
		cell.Tag = statusTable;
		// Linked cells are shown in orange, while MarkCellsForLink uses yellow for marked cells.
		cell.BackColor = Color.FromArgb(244, 163, 51);
		SetNodeHighlight(linkbaseNode, true);
		// Passes 0-based indices and a sheet-qualified 1-based key, which ApplyCellRecord stores.
		ApplyCellRecord(drBinding, cell, cell.Row.Index, cell.Column.Index, BuildCellKey(cell, this.spreadSheet.ActiveSheet.SheetName), cubeName);
		UpdateFactDetails();
	}
	
	/// <summary>
	/// Unlinks every tagged cell of the selection range. A single cell is cleared without asking,
	/// and a larger range only after a Yes answer. Because &amp;&amp; binds tighter than ||, the
	/// question is asked only for multi-cell ranges.
	/// </summary>
	void ClearCells()
	{
		FarPoint.Win.Spread.Model.CellRange cellRange = GetSelectedRange(this.spreadSheet.ActiveSheet.ActiveCell);
		if ((cellRange.RowCount == 1 && cellRange.ColumnCount == 1) || (cellRange.RowCount > 1 || cellRange.ColumnCount > 1) && MessageService.AskYesNo(StringTable.Get(-1167378180)) == DialogResult.Yes)
		{
			for (int i = cellRange.Row; i < cellRange.Row + cellRange.RowCount; i++)
			{
				for (int j = cellRange.Column; j < cellRange.Column + cellRange.ColumnCount; j++)
				{
					Cell cell = this.spreadSheet.ActiveSheet.Cells[i, j];
					if (cell != null)
					{
						Hashtable statusTable = cell.Tag as Hashtable;
						if (statusTable != null)
						{
							// The format is restored and the record unlinked while the status
							// table is still read from the cell. After that the tag is dropped.
							CellFormatter.Restore(cell, statusTable[StringTable.Get(-1167384386)] as CellFormatter);
							UnlinkCellRecord(statusTable);
							SetNodeHighlightByName(ValueConverter.ToText(statusTable[StringTable.Get(-1167380886)]), false);
							cell.Tag = null;
						}
					}
				}
			}
		}
		this.factView.AcceptChanges();
	}
	
	/// <summary>
	/// Releases the record bound through a status table. It clears the cube's flag, key and value,
	/// recomputes the parent totals, and deletes the factView rows with the cell's record id. If
	/// the cube has no id column, for example on a cell that is only marked, nothing is changed.
	/// </summary>
	void UnlinkCellRecord(Hashtable statusTable)
	{
		string cubeName = ValueConverter.ToText(statusTable[StringTable.Get(-1167385795)]);
		if (!detailTable.Columns.Contains(StringTable.Get(-1167380779) + cubeName))
		{
			return;
		}
		DataRow drBinding = FindFirstRow(detailTable,StringTable.Get(-1167380779) + cubeName
		                                 + StringTable.Get(-1167378185) + ValueConverter.ToText(statusTable[StringTable.Get(-1167377986)])
		                                 + StringTable.Get(-1167388884));
		if (drBinding != null)
		{
			drBinding.BeginEdit();
			drBinding[StringTable.Get(-1167384283) + cubeName] = false;
			drBinding[StringTable.Get(-1167384265) + cubeName] = System.DBNull.Value;
			drBinding[StringTable.Get(-1167380750) + cubeName] = System.DBNull.Value;
			drBinding.EndEdit();
			UpdateParentTotals(ValueConverter.ToText(drBinding[StringTable.Get(-1167380907)]), ValueConverter.ToText(drBinding[StringTable.Get(-1167380927)]));
		}
		foreach (DataRow dr in this.factView.Select(StringTable.Get(-1167377657) + ValueConverter.ToText(statusTable[StringTable.Get(-1167377986)]) + StringTable.Get(-1167388884)))
		{
			dr.Delete();
		}
		// Committing makes the deleted factView rows disappear instead of staying in Deleted
		// state.
		this.factView.AcceptChanges();
	}
	
	/// <summary>
	/// Binds the record for the selected mainTree node to the cell's cube without a sheet position.
	/// With -1 indices, ApplyCellRecord stores row and column 0 (-1 + 1) and an empty key.
	/// </summary>
	void AssignCellToNode(FarPoint.Win.Spread.Cell cell, string cubeName)
	{
		RadTreeNode linkbaseNode = this.mainTree.SelectedNode;
		DataRow drBinding = FindFirstRow(detailTable,StringTable.Get(-1167382765) + GetFirstSegment(linkbaseNode.Name) 
		                                 + StringTable.Get(-1167382687) + GetSecondSegment(linkbaseNode.Name) 
		                                 + StringTable.Get(-1167382663) + GetThirdSegment(linkbaseNode.Name) 
		                                 + StringTable.Get(-1167382703) + GetFourthSegment(linkbaseNode.Name) 
		                                 + StringTable.Get(-1167382603) + ValueConverter.ToText(linkbaseNode.Tag) 
		                                 + StringTable.Get(-1167388884));
		SetNodeHighlight(linkbaseNode, true);
		ApplyCellRecord(drBinding, cell, -1, -1, string.Empty, cubeName);
	}
	
	/// <summary>
	/// Gives every untagged cell in the selection the marked state, its captured format, a yellow
	/// background and one shared new GUID. Cells that are already linked or marked are left alone.
	/// One contextTable row for the GUID is added only if at least one cell was marked.
	/// </summary>
	void MarkCellsForLink(FarPoint.Win.Spread.Cell activeCell)
	{
		FarPoint.Win.Spread.Model.CellRange cellRange = GetSelectedRange(activeCell);
		string linkId = Guid.NewGuid().ToString();
		bool bMarked = false;
		for (int i = cellRange.Row; i < cellRange.Row + cellRange.RowCount; i++)
		{
			for (int j = cellRange.Column; j < cellRange.Column + cellRange.ColumnCount; j++)
			{
				Cell cell = this.spreadSheet.ActiveSheet.Cells[i, j];
				if (cell != null)
				{
					Hashtable statusTable = cell.Tag as Hashtable;
					if (statusTable == null)
					{
						statusTable = new Hashtable();
						if (statusTable[StringTable.Get(-1167384386)] == null)
						{
							statusTable[StringTable.Get(-1167384386)] = CellFormatter.Capture(cell);
						}
						statusTable[StringTable.Get(-1167384434)] = StringTable.Get(-1167385604);
						statusTable[StringTable.Get(-1167377646)] = linkId;
						cell.Tag = statusTable;
						cell.BackColor = Color.FromArgb(255, 255, 128);
						bMarked = true;
					}
				}
			}
		}
		if (bMarked)
		{
			// Stores the clip text of the whole selection range, not only of the newly marked
			// cells.
			AddLinkRow(linkId, this.spreadSheet.ActiveSheet.GetClip(cellRange.Row, cellRange.Column, cellRange.RowCount, cellRange.ColumnCount));
		}
	}

	/// <summary>
	/// Restores and untags every marked cell in the selection. It collects each distinct link id
	/// once, since the Contains check prevents duplicates, and then deletes the contextTable rows
	/// found by a filter built from that list.
	/// </summary>
	void UnmarkCells(FarPoint.Win.Spread.Cell activeCell){
		FarPoint.Win.Spread.Model.CellRange cellRange = GetSelectedRange(activeCell);
		string tempSurroundingString = StringTable.Get(-1167388928);
		for (int i = cellRange.Row; i < cellRange.Row + cellRange.RowCount; i++)
		{
			for (int j = cellRange.Column; j < cellRange.Column + cellRange.ColumnCount; j++)
			{
				Cell cell = this.spreadSheet.ActiveSheet.Cells[i, j];
				if (cell != null)
				{
					Hashtable statusTable = cell.Tag as Hashtable;
					if (statusTable != null && ValueConverter.ToText(statusTable[StringTable.Get(-1167384434)]) == StringTable.Get(-1167385604))
					{
						if (!tempSurroundingString.Contains(StringTable.Get(-1167377565) + ValueConverter.ToText(statusTable[StringTable.Get(-1167377646)]) + StringTable.Get(-1167377560)))
						{
							tempSurroundingString = tempSurroundingString + StringTable.Get(-1167388884) + ValueConverter.ToText(statusTable[StringTable.Get(-1167377646)]) + StringTable.Get(-1167377560);
						}
						CellFormatter.Restore(cell, statusTable[StringTable.Get(-1167384386)] as CellFormatter);
						cell.Tag = null;
					}
				}
			}
		}
		string trimmedString = tempSurroundingString;
		char[] tempArray = new char[2] {',', ' '};
		// Commas and spaces are trimmed from both ends of the collected list before it is used in
		// the filter.
		tempSurroundingString = trimmedString.Trim(tempArray);

		// When the trimmed list is empty, no contextTable rows are selected or deleted.
		if (tempSurroundingString != string.Empty)
		{
			DataRow[] drTempRows = this.contextTable.Select(StringTable.Get(-1167377551) + tempSurroundingString + StringTable.Get(-1167382795));
			foreach(DataRow dr in drTempRows)
			{
				dr.Delete();
			}
			this.contextTable.AcceptChanges();
		}
	}
	
	/// <summary>
	/// Points drBinding's cube columns at the cell. Suppose a cell at row index 4, column index 2
	/// is linked: row 5 and column 6-style 1-based numbers are not used, instead the record stores
	/// row 5 and column 3. The cell's status table must already exist, because its decimal and type
	/// fields are copied into the record.
	/// </summary>
	void ApplyCellRecord(DataRow drBinding, FarPoint.Win.Spread.Cell cell, int iRowIndex, int iCollIndex, string cellKey, string cubeName)
	{
		Hashtable statusTable = cell.Tag as Hashtable;
		FarPoint.Win.Spread.Cell cellExisting = FindCellByKey(ValueConverter.ToText(drBinding[StringTable.Get(-1167384265) + cubeName]));
		// A different cell that still holds this record's binding for the same cube is released
		// first. Its format is restored, its tag dropped, and its record's value and flag cleared.
		// One cube binding is kept per record this way.
		if (cellExisting != null && !cellExisting.Equals(cell))
		{
			//Remove existing mapping
			Hashtable stOld = cellExisting.Tag as Hashtable;
			if (stOld != null && detailTable.Columns.Contains(StringTable.Get(-1167380779) + ValueConverter.ToText(stOld[StringTable.Get(-1167385795)])))
			{
				CellFormatter.Restore(cellExisting, stOld[StringTable.Get(-1167384386)] as CellFormatter);
				DataRow drBindingOld = FindFirstRow(detailTable,StringTable.Get(-1167380779) + ValueConverter.ToText(stOld[StringTable.Get(-1167385795)])
				                                       + StringTable.Get(-1167378185) + ValueConverter.ToText(stOld[StringTable.Get(-1167377986)])
				                                       + StringTable.Get(-1167388884));
				cellExisting.Tag = null;
				if (drBindingOld != null)
				{
					drBindingOld.BeginEdit();
					drBindingOld[StringTable.Get(-1167380750) + ValueConverter.ToText(stOld[StringTable.Get(-1167385795)])] = System.DBNull.Value;
					drBindingOld[StringTable.Get(-1167384283) + ValueConverter.ToText(stOld[StringTable.Get(-1167385795)])] = false;
					drBindingOld.EndEdit();
					UpdateParentTotals(ValueConverter.ToText(drBindingOld[StringTable.Get(-1167380907)]), ValueConverter.ToText(drBindingOld[StringTable.Get(-1167380927)]));
				}
			}
		}
		statusTable[StringTable.Get(-1167377986)] = ValueConverter.ToText(drBinding[StringTable.Get(-1167380779) + cubeName]);
		
		drBinding.BeginEdit();
		drBinding[StringTable.Get(-1167384265) + cubeName] = cellKey;
		drBinding[StringTable.Get(-1167384318) + cubeName] = iRowIndex + 1;
		drBinding[StringTable.Get(-1167384311) + cubeName] = iCollIndex + 1;
		drBinding[StringTable.Get(-1167384283) + cubeName] = true;
		// DBNull in the status table stays DBNull in the record. Any other value is stored as an
		// integer.
		if (statusTable[StringTable.Get(-1167385788)] == System.DBNull.Value)
		{
			drBinding[StringTable.Get(-1167385788)] = System.DBNull.Value;
		}
		else
		{
			drBinding[StringTable.Get(-1167385788)] = ValueConverter.ToInt(statusTable[StringTable.Get(-1167385788)]);
		}
		drBinding[StringTable.Get(-1167385745)] = ValueConverter.ToText(statusTable[StringTable.Get(-1167385745)]);
		// Empty cells store DBNull. Other values are formatted by the element type named in the
		// status table's first-segment field.
		if (ValueConverter.IsEmpty(cell.Value))
		{
			drBinding[StringTable.Get(-1167380750) + cubeName] = System.DBNull.Value;
		}
		else
		{
			drBinding[StringTable.Get(-1167380750) + cubeName] = FormatCellValue(cell.Value, ValueConverter.ToText(statusTable[StringTable.Get(-1167385722)]));
		}
		drBinding.EndEdit();
		
		UpdateParentTotals(ValueConverter.ToText(drBinding[StringTable.Get(-1167380907)]), ValueConverter.ToText(drBinding[StringTable.Get(-1167380927)]));
	}
	
	/// <summary>
	/// Adds a new contextTable row holding 0, the link id in two columns, the current user name,
	/// and value2. The row is left uncommitted here.
	/// </summary>
	void AddLinkRow(string value1, string value2)
	{
		DataRow drTempRow = this.contextTable.NewRow();
		drTempRow[StringTable.Get(-1167377591)] = 0;
		drTempRow[StringTable.Get(-1167377498)] = value1;
		drTempRow[StringTable.Get(-1167384503)] = value1;
		drTempRow[StringTable.Get(-1167377483)] = currentUserName;
		drTempRow[StringTable.Get(-1167385604)] = value2;
		this.contextTable.Rows.Add(drTempRow);
	}
	
	/// <summary>
	/// Returns the first row that DataTable.Select finds for the filter, or null when none match.
	/// </summary>
	DataRow FindFirstRow(DataTable myDataTable, string filter)
	{
		DataRow[] foundRows = myDataTable.Select(filter);
		if (foundRows != null && foundRows.Length > 0)
		{
			return foundRows[0];
		}
		return null;
	}
	
	/// <summary>
	/// Adds the Left and Top of every ancestor to the control's own position, skipping ancestor
	/// offsets that are not positive. A control at (10, 20) in a panel at (5, 0) on a form at (100,
	/// 50) gives (115, 70).
	/// </summary>
	Point GetControlOffset(Control control){
		int top = control.Top;
		int left = control.Left;
		if (control.Parent != null) {
			Point pp = GetControlOffset(control.Parent);
			if (pp.Y>0) {
				top+= pp.Y;
			}
			if (pp.X>0) {
				left+= pp.X;
			}
		}
		return new Point(left,top);
	}

	/// <summary>
	/// Maps the screen cursor position into the spreadsheet's first viewport with GetCellFromPixel.
	/// Returns null when the position falls outside any cell, which shows up as a negative row or
	/// column.
	/// </summary>
	FarPoint.Win.Spread.Cell GetCellUnderCursor(){
		Point pp = GetControlOffset(spreadSheet);
		FarPoint.Win.Spread.Model.CellRange cr = this.spreadSheet.GetCellFromPixel(0,0,System.Windows.Forms.Cursor.Position.X-pp.X,System.Windows.Forms.Cursor.Position.Y-pp.Y-55);
		if (cr!=(FarPoint.Win.Spread.Model.CellRange)null && cr.Row>-1 && cr.Column>-1)
		{
			return this.spreadSheet.ActiveSheet.Cells[cr.Row,cr.Column];
		}
		return null;
	}

	/// <summary>
	/// Returns the first selection range whose inclusive bounds contain the cell. A range with Row
	/// 3 and RowCount 4 covers rows 3 to 6. If no range contains the cell, a 1-by-1 range at the
	/// cell is returned.
	/// </summary>
	FarPoint.Win.Spread.Model.CellRange GetSelectedRange(FarPoint.Win.Spread.Cell cell) {
		FarPoint.Win.Spread.Model.CellRange[] cellRanges = this.spreadSheet.ActiveSheet.GetSelections();
		for (int i = 0; i < cellRanges.Length; i++)
		{
			if (cellRanges[i].Column <= cell.Column.Index
			    && cellRanges[i].Column + cellRanges[i].ColumnCount - 1 >= cell.Column.Index
			    && cellRanges[i].Row <= cell.Row.Index
			    && cellRanges[i].Row + cellRanges[i].RowCount -1 >= cell.Row.Index)
			{
				return cellRanges[i];
			}
		}
		return new FarPoint.Win.Spread.Model.CellRange(cell.Row.Index,cell.Column.Index,1,1);
	}

	/// <summary>
	/// Builds the key as sheet name, separator, 1-based row, separator, 1-based column. A cell at
	/// index (0, 1) on a sheet gets row 1 and column 2 in its key.
	/// </summary>
	string BuildCellKey(FarPoint.Win.Spread.Cell cell, string sheetName) {
		return sheetName + StringTable.Get(-1167377536) + (cell.Row.Index + 1) + StringTable.Get(-1167385960) + (cell.Column.Index + 1);
	}

	/// <summary>
	/// Looks up a sheet by the name in front of the key's separator, strips that prefix and one
	/// more token, then reads the numbers on either side of the row/column separator that
	/// BuildCellKey also uses. Both numbers are converted to 0-based indices. Returns null when the
	/// sheet name is empty, no sheet has that name, or either index is negative.
	/// </summary>
	FarPoint.Win.Spread.Cell FindCellByKey(string mark)
	{
		string sheetName = ExtractSheetName(mark);
		if (ValueConverter.IsEmpty(sheetName)) 
		{
			return null;
		}
		FarPoint.Win.Spread.SheetView sheetView = this.spreadSheet.Sheets.Find(sheetName);
		if (sheetView != null) {
			mark = mark.Replace(sheetName + StringTable.Get(-1167377527), string.Empty).Replace(StringTable.Get(-1167377519),string.Empty);
			int cellRow = ValueConverter.ToInt(mark.Substring(0,mark.IndexOf(StringTable.Get(-1167385960)))) - 1;
			mark = mark.Substring(mark.IndexOf(StringTable.Get(-1167385960)) + 1);
			int cellCol = ValueConverter.ToInt(mark) - 1;
			if (cellRow >= 0 && cellCol >= 0) {
				return sheetView.Cells[cellRow,cellCol];
			} 
		}
		return null;
	}
	
	/// <summary>
	/// cellRow and cellCol are 1-based. Returns empty text when the sheet in the key cannot be
	/// found.
	/// </summary>
	string ReadCellText(string mark, int cellRow, int cellCol){
		string sheetName = ExtractSheetName(mark);
		FarPoint.Win.Spread.SheetView sheetView = this.spreadSheet.Sheets.Find(sheetName);
		if (sheetView != null) {
			FarPoint.Win.Spread.Cell cell = sheetView.Cells[cellRow-1,cellCol-1];
			if (cell != null) {
				return ValueConverter.ToText(cell.Value);
			}
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Returns the text before the first separator, or empty text when the key has no separator.
	/// FindCellByKey treats empty text as "no cell".
	/// </summary>
	string ExtractSheetName(string mark) {
		string sheetNameOfAddress = mark;
		if (sheetNameOfAddress.Contains(StringTable.Get(-1167377527))) {
			sheetNameOfAddress = sheetNameOfAddress.Substring(0, sheetNameOfAddress.IndexOf(StringTable.Get(-1167377527)));
			return sheetNameOfAddress;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// One category builds a composite key from the row, the column and the sheet name extracted
	/// from the address. Every other category wraps the category and the address.
	/// </summary>
	string BuildLinkKey(int rowIndex, int colIndex, string category, string address){
		if (category == StringTable.Get(-1167377511)){
			object[] tempObjects = new object[] {StringTable.Get(-1167377429), rowIndex, StringTable.Get(-1167388928), colIndex, StringTable.Get(-1167377414), ExtractSheetName(address), StringTable.Get(-1167377461)};
			return string.Concat(tempObjects);
		} else {
			return category + StringTable.Get(-1167377456) + address + StringTable.Get(-1167382795);
		}
	}
	
	/// <summary>
	/// Finds the element row by dataType in the elements table's primary key and formats by its
	/// type. Text is returned unchanged when the element is unknown or its type matches neither
	/// branch.
	/// </summary>
	string FormatCellValue(object valueObject, string dataType) {
		string myValue = ValueConverter.ToText(valueObject);
		
		DataRow drRow = dataSource.GetElementsTable().Rows.Find(dataType);
		if (drRow == null) {
			return myValue;
		}
		string xbrlDataType = ValueConverter.ToText(drRow[StringTable.Get(-1167380933)]);
		DateTime dtStartDate;
		if (SchemaLoader.IsNumericTypeName(xbrlDataType)) {
			// Numeric values are rounded to two places with decimal Math.Round, which rounds
			// halves to even. For example, 12.345 becomes 12.34 and 12.355 becomes 12.36.
			myValue = Math.Round(ValueConverter.ToDecimal(myValue),2).ToString();
		} else if (SchemaLoader.IsEmptyLiteral(xbrlDataType)) {
			if (valueObject is DateTime) {
				myValue = ((DateTime)valueObject).ToString(StringTable.Get(-1167377448));
			} else {
				dtStartDate = ValueConverter.ToDateTime(ValueConverter.NormalizeDateText(myValue));
				// Parsed dates with a year before 1800 produce empty text instead of a formatted
				// date.
				if (dtStartDate.Year < 1800) {
					myValue = string.Empty;
				} else {
					myValue = dtStartDate.ToString(StringTable.Get(-1167377448));
				}
			}
		}
		return myValue;
	}
			
}
