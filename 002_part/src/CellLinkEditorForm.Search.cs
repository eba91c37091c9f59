/*
 * Searches the relations table for the text in the search box and collects the matching tree nodes
 * into linksTable, tinting each one purple. It binds those results to a numbered drop-down and
 * walks through them with ShowNextResult or by user choice. Both paths share currentRowIndex and
 * find nodes again through the index paths made by GetNodePath and read by FindNodeByPath. The
 * button's caption decides whether a click starts a new search or moves to the next result, and
 * editing the search resets it. The file also keeps a back/forward node history, draws the drag
 * label, hosts an embedded preview form and applies zoom.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

public sealed partial class CellLinkEditorForm : RadForm { 

	/// <summary>
	/// Genera la lista de cuentas que han sido previamente buscadas
	/// </summary>
	private void RunSearch(object sender, EventArgs e){
		filterPanel.Visible = false;
		// This caption is set only after a search finds results, so in that state a click moves to
		// the next result instead of searching again.
		if  (buttonFactsAdd.Text == StringTable.Get(-1167377163)){
			if (currentRowIndex < linksTable.Rows.Count)
				this.ShowNextResult();
		} else {
			// Blank text disables the lower panel and returns before the cursor changes, leaving
			// the previous results as they are.
			if (searchTextBox2.Text.Trim() == String.Empty){
				panelLower.Enabled = false;
				return;
			}
			
			this.Cursor = Cursors.WaitCursor;
			
			//Recorrer todas las cuentas resultado y volver a ponerlas en su color original
			for (int i = 0 ; i < linksTable.DefaultView.Count ; i++){
				// Each earlier result is found again by its stored index path. Nodes with one of
				// two tooltip values get their highlight set again, and the others get back the
				// color saved when they were added. This must happen before Clear, because the
				// saved colors live only in linksTable.
				RadTreeNode rtreenodoresul = FindNodeByPath(ValueConverter.ToText(linksTable.DefaultView[i][StringTable.Get(-1167380677)]));
				if (rtreenodoresul != null){
					if (rtreenodoresul.ToolTipText == StringTable.Get(-1167378406))
						SetNodeHighlight(rtreenodoresul, true);					
					else if (rtreenodoresul.ToolTipText == StringTable.Get(-1167378333))
						SetNodeHighlight(rtreenodoresul, false);						
					else rtreenodoresul.ForeColor = (Color)linksTable.DefaultView[i][StringTable.Get(-1167380670)];
				}
			}
			
			//Limpiar toda la tabla de resultados
			linksTable.Clear();
			dropDownListPeriod.DataSource = null;
			// currentFilterText collects the delimited path key of every node added, so a node
			// matched by several rows is added only once.
			currentFilterText 	= String.Empty;
			currentRowIndex = 0;
			
			// The filter is set on the relations table's shared DefaultView, so it stays on that
			// view after this method.
			DataView dww = dataSource.GetRelationsTable().DefaultView;
			// Escaping makes wildcard, bracket and quote characters in the user's text count as
			// literal text in the RowFilter expression.
			string sFilteCriterioBusqueda = EscapeFilterText(searchTextBox2.Text);
			
			String sBDB_Filtro_Filter = String.Empty;
			if (checkBoxShowEmpty.Checked)
				sBDB_Filtro_Filter = StringTable.Get(-1167377160) + sFilteCriterioBusqueda + StringTable.Get(-1167377186);
			else {
				// Without checkBoxShowEmpty, the criterion is put in three places, and in a fourth
				// when checkBoxShowErrors is checked.
				sBDB_Filtro_Filter = StringTable.Get(-1167376604) + sFilteCriterioBusqueda + StringTable.Get(-1167376582) + sFilteCriterioBusqueda 
								   + StringTable.Get(-1167376614) + sFilteCriterioBusqueda + StringTable.Get(-1167377186);
				if (checkBoxShowErrors.Checked){
					sBDB_Filtro_Filter += StringTable.Get(-1167376523) + sFilteCriterioBusqueda + StringTable.Get(-1167377186);
				}
			}
			
			if (checkBoxShowAll.Checked){
				// This rewrites parts of the filter built above by plain text replacement, so it
				// depends on the exact strings that were joined there.
				sBDB_Filtro_Filter = sBDB_Filtro_Filter.Replace(StringTable.Get(-1167376553), StringTable.Get(-1167376550)).Replace(StringTable.Get(-1167376478), StringTable.Get(-1167388884)).Replace(StringTable.Get(-1167376469), StringTable.Get(-1167388884));
			}
			
			dww.RowFilter = sBDB_Filtro_Filter;
			
			// sGNI stays empty when nothing is selected. When checkBoxShowHidden is checked, only
			// matches whose name has the same third segment are kept.
			string sGNI = String.Empty;
			if (mainTree.SelectedNode != null)
				sGNI = GetThirdSegment(mainTree.SelectedNode.Name);
			
			RadTreeNode[] nodosResultados;
			for (int i = 0 ; i < dww.Count ; i++){
				// One filtered row can match several tree nodes, and each of them is checked on
				// its own.
				nodosResultados = mainTree.FindNodes(ValueConverter.ToText(dww[i][StringTable.Get(-1167386448)]));
				for (int k = 0 ; k < nodosResultados.Length ; k++){
					string sKey = GetNodePath(nodosResultados[k]);
					if (!checkBoxShowHidden.Checked || ((GetThirdSegment(nodosResultados[k].Name) == sGNI))){
						if (!currentFilterText.Contains(StringTable.Get(-1167388928) + sKey + StringTable.Get(-1167388928))){
							
							currentFilterText += StringTable.Get(-1167388928) + sKey + StringTable.Get(-1167388928);
							DataRow dNewRow = linksTable.NewRow();
							
							dNewRow[StringTable.Get(-1167380684)]  	= nodosResultados[k].Text;
							// The sequence number is the row count before the add, so the results
							// are numbered 0, 1, 2 and so on.
							dNewRow[StringTable.Get(-1167386398)]  	= linksTable.Rows.Count;
							dNewRow[StringTable.Get(-1167380677)]	= sKey;
							dNewRow[StringTable.Get(-1167380706)]  	= nodosResultados[k].Index;
							dNewRow[StringTable.Get(-1167380726)]  	= nodosResultados[k].Level;
							dNewRow[StringTable.Get(-1167380638)] 	= nodosResultados[k].RootNode.Index;
							// The node's color is saved before the purple tint, so the next search
							// can put it back.
							dNewRow[StringTable.Get(-1167380670)] 	= nodosResultados[k].ForeColor;
							dNewRow[StringTable.Get(-1167380622)]	= GetNodeSortKey(nodosResultados[k]);
							nodosResultados[k].ForeColor = Color.Purple;
							linksTable.Rows.Add(dNewRow);
						}
					}
				}	
			}

			if (linksTable.Rows.Count > 0){
				buttonFactsAdd.Text = StringTable.Get(-1167377163);
				// The position handler is detached while binding and relabeling, so any selection
				// change during the rebuild does not move through the tree.
				dropDownListPeriod.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.OnResultPositionChanged);			
				dropDownListPeriod.DataSource 	= linksTable.DefaultView;
				dropDownListPeriod.DisplayMember = StringTable.Get(-1167380684);					
				
				// Each item gets its 1-based number as a prefix, padded to 7 characters, in front
				// of the node text.
				for (int i = 0 ; i < dropDownListPeriod.Items.Count ; i++)
					dropDownListPeriod.Items[i].Text = (StringTable.Get(-1167377456) + (i + 1) + StringTable.Get(-1167382795)).PadRight(7) + dropDownListPeriod.Items[i].Text;
					
				dropDownListPeriod.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.OnResultPositionChanged);
				// currentRowIndex was reset to 0 above, so this selects the first result and moves
				// the index to 1.
				ShowNextResult();

			} else {
				mainTree.Focus();
				MessageService.ShowInformation(StringTable.Get(-1167376464));					
				dropDownListPeriod.DataSource = null;
				panelLower.Enabled = false;
			}
		}
		this.Cursor = Cursors.Default;
	}
	
	/// <summary>
	/// Escapa los caracteres especiales del criterio de búsqueda
	/// </summary>
	private string EscapeFilterText(string sTexto){
		// Each '*', '%', '[' or ']' is wrapped between two fixed strings, a single quote is
		// replaced, and all other characters are copied as they are. Null input would throw at
		// Length.
		StringBuilder sbRet = new StringBuilder();
		for (int i = 0 ; i < sTexto.Length ; i++){
			char cCar = sTexto[i];
			if (cCar == '*' || cCar == '%' || cCar == '[' || cCar == ']')
				sbRet.Append(StringTable.Get(-1167376504)).Append(cCar).Append(StringTable.Get(-1167384113));
			else if (cCar == '\'')
				sbRet.Append(StringTable.Get(-1167388876));
			else sbRet.Append(cCar);
		}
		return sbRet.ToString();
	}
	
	private void OnResultPositionChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e){
		// When the user picks an item, its index becomes currentRowIndex and is then moved one
		// step on, so the next button press goes on after the picked item. For example, picking
		// index 2 of 5 leaves currentRowIndex at 3 and the button enabled.
		if (dropDownListPeriod.SelectedItem != null){
			DataRowView dRow = (DataRowView)dropDownListPeriod.SelectedItem.DataBoundItem;
			RadTreeNode gNode = FindNodeByPath(ValueConverter.ToText(dRow[StringTable.Get(-1167380677)]));
			currentRowIndex = dropDownListPeriod.SelectedIndex;
			SelectNode(gNode);
			currentRowIndex ++;
			buttonFactsAdd.Enabled = currentRowIndex < linksTable.Rows.Count;
		}
	}
	
	private void OnTooltipNeeded(object sender, Telerik.WinControls.ToolTipTextNeededEventArgs e){
		// The tooltip shows the full item text, number prefix included, for items that may be too
		// wide for the list.
		RadListVisualItem vItem = sender as RadListVisualItem;
		if (vItem != null)
			e.ToolTipText = vItem.Data.Text;
	}
	
	/// <summary>
	/// Ubica la siguiente cuenta de la lista de resultados
	/// </summary>
	private void ShowNextResult(){
		if (currentRowIndex < linksTable.DefaultView.Count){
			SelectNode(FindNodeByPath(ValueConverter.ToText(linksTable.DefaultView[currentRowIndex][StringTable.Get(-1167380677)])));
			RadListDataItem dItem = dropDownListPeriod.Items[currentRowIndex];
			if (dItem != null){
				dropDownListPeriod.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.OnResultPositionChanged);
				dItem.Selected = true;
				dropDownListPeriod.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.OnResultPositionChanged);
			}
			currentRowIndex ++;
		}
		// Once every result has been shown, the button is disabled until a new search or an edit
		// of the search text.
		if (currentRowIndex >= linksTable.Rows.Count)
			buttonFactsAdd.Enabled = false;
	}
	
	/// <summary>
	/// Devuelve la ruta de índices de un nodo
	/// </summary>
	private string GetNodePath(RadTreeNode gNode){
		String sStrRet = String.Empty;
		// Walks from the node up to the root, putting each level's index in front of the
		// separator. The loop stops at the root, so the root's index is added after it. Trailing
		// periods are then trimmed.
		for (; gNode.Parent != null ; gNode = gNode.Parent)
			sStrRet = gNode.Index + StringTable.Get(-1167382982) + sStrRet;
		sStrRet = gNode.Index + StringTable.Get(-1167382982) + sStrRet;
		return sStrRet.Trim('.');
	}
	
	public RadTreeNode FindNodeByPath(string sKey){
		RadTreeNode gNode = null; 
		// Splits on '.', so "1.0.2" gives mainTree.Nodes[1].Nodes[0].Nodes[2]. Empty segments are
		// skipped, and any index that is out of range or not valid ends in the catch and returns
		// null.
		string[] arrKeys = sKey.Split('.');
		int i;
		
		try {
			for (i = 0 ; i < arrKeys.Length ; i++) {
					if (!ValueConverter.IsEmpty(arrKeys[i]))
						gNode =(i == 0 ? this.mainTree.Nodes[ValueConverter.ToInt(arrKeys[i])] : gNode.Nodes[ValueConverter.ToInt(arrKeys[i])]);
		  	}
	  	} catch {
	  		gNode = null;
	  	}
		return gNode;
	}
	
	/// <summary>
	/// Referencia la propiedad de ordenamiento jerárquico
	/// </summary>
	private decimal GetNodeSortKey(RadTreeNode gNode){
		String sStrRet = String.Empty;
		RadTreeNode rw = gNode;
		while (rw.Parent != null) {
			// Levels below the root give their 1-based index padded to 3 digits, in root-to-leaf
			// order, because each one is put in front. Child 4 then grandchild 11 gives "005012",
			// which follows the root's 1-based index and the separator before it is parsed as a
			// decimal.
			sStrRet = (rw.Index + 1).ToString().PadLeft(3,'0') + sStrRet;
			rw = rw.Parent;
		}
		sStrRet = (rw.Index + 1).ToString() + StringTable.Get(-1167382982) + sStrRet;
		return ValueConverter.ToDecimal(sStrRet);
	}
	
	/// <summary>
	/// Recibe un nodo y se encarga de ubicarlo para hacerlo visible.
	/// </summary>		
	 public void SelectNode(RadTreeNode gNode) {
		
		// A null node, for example a path FindNodeByPath could not resolve, is ignored.
		if (gNode == null) return;
		
		RadTreeNode gNodeRoot = gNode;
		// Only the ancestors are expanded, not the node itself, so the node can be seen without
		// opening its own children.
		while (gNodeRoot.Parent != null){
			gNodeRoot  = gNodeRoot.Parent;
			gNodeRoot.Expand();
		}
		
		// Setting Selected on a node that is already selected would not change the selection, so
		// the grid is synced directly. If that fails, the grid is rebuilt and synced once more.
		if (mainTree.SelectedNode == gNode){
			try {
				SelectNodeInGrid();
			} catch (Exception ){
				RecreateGrid();
				SelectNodeInGrid();
			}
		} else gNode.Selected = true;
		
		gNode.EnsureVisible();
	}
	
	
	private void OnSearchKeyDown(object sender, KeyEventArgs e)  {			
		// Enter works like the button. RunSearch does not read its arguments, so passing null is
		// enough.
		if(e.KeyCode == Keys.Return)
			RunSearch(null, null);
	}
	
	/// <summary>
	/// Cuando se cambia la peticion de búsqueda hay que hacer visible nuevamente el botón de búsqueda
	/// </summary>
	private void OnSearchTextChanging(object sender, Telerik.WinControls.TextChangingEventArgs e) {
		this.buttonFactsAdd.Text = StringTable.Get(-1167388451);
		panelLower.Enabled		 = true;
		buttonFactsAdd.Enabled	 = true;
	}
	
	/// <summary>
	/// Cuando se cambia la peticion de búsqueda hay que hacer visible nuevamente el botón de búsqueda
	/// </summary>
	private void OnSearchStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args){
		// Same reset as OnSearchTextChanging, for the other control event.
		this.buttonFactsAdd.Text = StringTable.Get(-1167388451);
		panelLower.Enabled		 = true;
		buttonFactsAdd.Enabled	 = true;
	}
	
	public DataTable BuildDistinctTable(){
		DataTable tbMede 		= new DataTable();
					
		tbMede.Columns.Add(StringTable.Get(-1167376496), typeof(int));
		tbMede.Columns.Add(StringTable.Get(-1167376401));
		tbMede.Columns.Add(StringTable.Get(-1167376390));
		tbMede.Columns.Add(StringTable.Get(-1167380886));
		
		// Works on a filtered and sorted copy of the detail view, so that rows with the same key
		// sit next to each other.
		DataTable dtAuxi = detailTable.DefaultView.ToTable();
		dtAuxi.DefaultView.RowFilter = StringTable.Get(-1167376440);
		dtAuxi.DefaultView.Sort 	 = StringTable.Get(-1167376805);
		
		DataView dv = dtAuxi.DefaultView;
		Dictionary<String, String>  diAUXI = new Dictionary<String, String>();
		int iorden = 1;
		// With fewer than two rows there is nothing to compare, and the table comes back empty.
		if (dv.Count > 1){
			for (int i = 1 ; i < dv.Count ; i++){
				DataRowView dwkroww_i 		= dv[i];
				DataRowView dwkroww_i_1 	= dv[i - 1];
				if (SchemaLoader.IsNumericTypeName(ValueConverter.ToText(dwkroww_i[StringTable.Get(-1167380933)]))){
					// Only a numeric-type row whose key matches the row before it is checked, and
					// a row with a new key is skipped.
					if (ValueConverter.ToText(dwkroww_i[StringTable.Get(-1167385722)]) != ValueConverter.ToText(dwkroww_i_1[StringTable.Get(-1167385722)]))
						continue;
					if (!diAUXI.ContainsKey(ValueConverter.ToText(dwkroww_i[StringTable.Get(-1167385722)]))){
						for (int k = 0 ; k < columnTable.Rows.Count ; k++){
							String sContextHeader = ValueConverter.ToText(columnTable.Rows[k][StringTable.Get(-1167380793)]);
							// Each header in columnTable names one value column. For example,
							// adjacent rows A with 10 and A with 12 in the same column add A with
							// order 1. diAUXI then keeps A from being added again.
							if (ValueConverter.ToDouble(dwkroww_i[StringTable.Get(-1167380750) + sContextHeader]) != 
							    ValueConverter.ToDouble(dwkroww_i_1[StringTable.Get(-1167380750) + sContextHeader])){
									
								DataRow dNewRow = tbMede.NewRow();
								dNewRow[StringTable.Get(-1167376496)] = iorden;
								dNewRow[StringTable.Get(-1167376401)] = ValueConverter.ToText(dwkroww_i[StringTable.Get(-1167385722)]);
								dNewRow[StringTable.Get(-1167376390)] = StringTable.Get(-1167376713);
								dNewRow[StringTable.Get(-1167380886)] = ValueConverter.ToText(dwkroww_i[StringTable.Get(-1167380886)]);
								tbMede.Rows.Add(dNewRow);
								
								diAUXI[ValueConverter.ToText(dwkroww_i[StringTable.Get(-1167385722)])] = String.Empty;
								iorden ++;
								break;
							}
						}
					}
				}
			}
		}
		return tbMede;
	}
	

	public void EmbedForm(RadForm vw) {
		// A form must stop being top-level before WinForms will let it be added to another
		// control's collection.
		vw.TopLevel = false;
		vw.ShowInTaskbar = false;				
		vw.FormBorderStyle = FormBorderStyle.None;
		
		flowPanelChecks.Controls.Add(vw);
		previewWindow.Height = 180;
		previewWindow.Show();			
	}
	
	
	public void SelectByCode(string sMapIDEF) {
		
		// The filter is built by joining the given code into the expression without escaping.
		DataRow[] dr = detailTable.Select(StringTable.Get(-1167382765) + sMapIDEF + StringTable.Get(-1167388884));
		
		if (dr.Length > 0){
			string sNCI = ValueConverter.ToText(dr[0][StringTable.Get(-1167380886)]);
			// If several rows match, the first row whose other column is not the fixed value wins.
			// If there is none, the first row's path is used.
			if (dr.Length > 1){
				for (int i = 0 ; i < dr.Length ; i++){
					if (ValueConverter.ToText(dr[i][StringTable.Get(-1167385626)]) != StringTable.Get(-1167376656)){
						sNCI = ValueConverter.ToText(dr[i][StringTable.Get(-1167380886)]);
						break;
					}
				}					
			}
			RadTreeNode sNodoea = FindNodeByPath(sNCI);
			if (sNodoea == null) return;
			SelectNode(sNodoea);
			((Form)this).Activate();
			((Control)this).BringToFront();
		}
	}
	
	
	private void OnPreviewHostResize(object sender, EventArgs e) {
		// Only the first embedded control is resized, to fill the host panel.
		if (flowPanelChecks.Controls.Count > 0) flowPanelChecks.Controls[0].Size = flowPanelChecks.Size;
	}
	
	/// <summary>
	/// Evento producido cuando la ventana de selección de resultados se cierra.
	/// </summary>
	private void OnDockWindowClosed(object sender, Telerik.WinControls.UI.Docking.DockWindowEventArgs e) {
		if (e.DockWindow == previewWindow) CloseDocPreview();
	}
	

	/// <summary>
	/// Cierra la ventana de selección de resultados.
	/// </summary>
	public void CloseDocPreview() {
		
		// The null and count checks mean a second call only hides the window.
		if (previewForm != null) {
			((Form)previewForm).Close();
			previewForm = null;
		}
		if (flowPanelChecks.Controls.Count > 0) {
			// The embedded form is disposed before it is removed, because Clear alone does not
			// dispose controls.
			flowPanelChecks.Controls[0].Dispose();
			flowPanelChecks.Controls.Clear();
		}
		previewWindow.Hide();
	}
	
	
	private void OnSelectedTabChanged(object sender, Telerik.WinControls.UI.Docking.SelectedTabChangedEventArgs e) {
		ToggleSheetPanel();
	}
	
		
	private void StartHoverTimer() {
		// Sets a 150 ms interval before starting, and OnTreeDragStart stops the timer again.
		autoSaveTimer.Interval = 150;
		autoSaveTimer.Start();
	}
	
	private void OnTreeDragStart(object sender, EventArgs e) {
		if (Control.MouseButtons == MouseButtons.Left){
			dragLabel.Visible =true;
			// DoDragDrop blocks until the drop ends, so the label is updated and the timer started
			// after the drag is over.
			DoDragDrop(mainTree.SelectedNode, DragDropEffects.Move);
			UpdateDragLabel();
			dragTimer.Start();
		}
		autoSaveTimer.Stop();
	}
	
	private void OnDragTick(object sender, EventArgs e) {
		// The timer hides the label once no mouse button is held.
		if (Control.MouseButtons == MouseButtons.None){
			dragLabel.Visible = false;
			dragTimer.Stop();
		}
	}
	
	private void OnDragOver(object sender, DragEventArgs e) {
		UpdateDragLabel();
	}
	
	private void UpdateDragLabel() {
		Point ndpoint;
		if (activeTreeKind == DragSource.MainTree) {
			// With no display text, the label is built from the main tree's node and the
			// selections in the three other trees. An empty string stands in for any tree with
			// nothing selected.
			if (currentDisplayText == String.Empty) {
				dragLabel.Text = StringTable.Get(-1167380182) + mainTree.SelectedNode.Text + StringTable.Get(-1167380166) 
						   + (categoryTree.SelectedNode != null ? categoryTree.SelectedNode.Text : String.Empty) + StringTable.Get(-1167380205) 
						   + (secondLevelTree.SelectedNode != null ? secondLevelTree.SelectedNode.Text : String.Empty) 
						   + StringTable.Get(-1167380118) + (thirdLevelTree.SelectedNode != null ? thirdLevelTree.SelectedNode.Text : String.Empty) 
						   + StringTable.Get(-1167380146);
			} else {
				dragLabel.Text = StringTable.Get(-1167380139) + currentDisplayText + StringTable.Get(-1167380146);
			}
		} else if (activeTreeKind == DragSource.CategoryTree) {
			dragLabel.Text = categoryTree.SelectedNode.Text;
		} else if (activeTreeKind == DragSource.SecondLevelTree){
			dragLabel.Text = secondLevelTree.SelectedNode.Text;
		} else if (activeTreeKind == DragSource.ThirdLevelTree){
			dragLabel.Text = thirdLevelTree.SelectedNode.Text;
		}

		// Cursor.Position is in screen coordinates, so the form offset is taken away to place the
		// label 10 px up and to the left of the pointer.
		ndpoint 		= GetControlOffset(this);
		dragLabel.Top  		= Cursor.Position.Y - 10 - ndpoint.Y;
		dragLabel.Left 		= Cursor.Position.X - 10 - ndpoint.X;
	}
	

	private void OnNavigate(object sender, EventArgs e) {
		buttonClearAll.Enabled = true;
		backButton.Enabled = true;
		String sDir = ValueConverter.ToText(((RadButton)sender).Tag);
		RadTreeNode selNodo = null;
		
		// One Tag value steps back, and any other value steps forward.
		if (sDir == StringTable.Get(-1167386252))
			historyIndex --;
		else historyIndex ++;
		
		// The index is kept within [0, Count-1]. For example, with 3 entries, going forward from 2
		// stays at 2 and disables buttonClearAll, which here works as the forward button.
		if (historyIndex >= navigationHistory.Count - 1) {
			historyIndex = navigationHistory.Count - 1;
			buttonClearAll.Enabled = false;
		}
		
		if (historyIndex <= 0) {
			historyIndex = 0;
			backButton.Enabled = false;
		}
			
		selNodo = navigationHistory[historyIndex];
		isDirty = true;
		
		if (selNodo != null)
			SelectNode(selNodo);
	}
	
	/// <summary>
	/// Guarda en el arreglo, la cuenta solicitada de ser visitada
	/// </summary>
	private void PushHistory(RadTreeNode eNODE) {
		// Entries after the current one are dropped before the new one is added. With 5 entries at
		// index 1, indices 2 to 4 are removed, then the add leaves 3 entries at index 2.
		if (navigationHistory.Count > 0 && historyIndex < navigationHistory.Count - 1 && historyIndex >= 0)
			navigationHistory.RemoveRange( historyIndex + 1, navigationHistory.Count - (historyIndex + 1));
		navigationHistory.Add(eNODE);
		historyIndex = navigationHistory.Count - 1;
		buttonClearAll.Enabled = false;
		backButton.Enabled = true;
	}
	
	/// <summary>
	/// Limpia la lista que soporta la acción de los botones atrás y adelante
	/// </summary>
	private void ClearHistory(){
		// Resets both navigation buttons and sets the index back to 0.
		navigationHistory.Clear();
		historyIndex= 0;
		buttonClearAll.Enabled = false;
		backButton.Enabled = false;
	}
	
	private void CollectDuplicates(){
		DataTable dtMapeo = dataSource.GetMappedColumnsTable();
		String sDuplicados = String.Empty;
		for (int i = 0 ; i < dtMapeo.Rows.Count ; i++){
			DataRow dRow = dtMapeo.Rows[i];
			// A row's key is added to sDuplicados, with a separator, when its boolean column is
			// true and a Select built around that key matches at least one row.
			if (ValueConverter.ToBoolean(dRow[StringTable.Get(-1167380858)]) && 
			    dtMapeo.Select(StringTable.Get(-1167380080) + ValueConverter.ToText(dRow[StringTable.Get(-1167385722)]) + StringTable.Get(-1167379986)).Length > 0)
				sDuplicados += ValueConverter.ToText(dRow[StringTable.Get(-1167385722)]) + StringTable.Get(-1167380018);
		}
	}
	
	private void OnZoomChanged(object sender, EventArgs e){
		// The track bar value is used as an index into zoomFactors, so the bar's range must stay
		// within that array.
		spreadSheet.ZoomFactor = zoomFactors[trackBarZoom.Value];
	}

}
