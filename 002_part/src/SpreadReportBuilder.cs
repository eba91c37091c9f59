/*
 * Builds a FarPoint Spread workbook from a loaded schema's relation tables, and later reads a
 * filled-in copy of it back into data tables for saving. BuildWorkbook creates five fixed leading
 * sheets. CreateSheets and FillRows then walk the relation rows recursively, writing one sheet per
 * top-level row plus a detail sheet for each flagged row, and recording cell positions and formula
 * pieces in four dictionaries. ApplyFormulas turns those pieces into cell formulas, and
 * HideColumns runs before the Excel save. GenerateReport opens a saved workbook, loads lookup
 * tables, scans each content sheet's value columns into dtMessageAnttValue rows and hands them to
 * MethodPool.SaveTables, so both passes depend on the same row and column layout.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;

using System.Data;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

#endregion //Using Directives

/// <summary>
/// One instance holds a single spMain workbook and the row counters used while filling it.
/// BuildWorkbook resets its own counters and dictionaries, while GenerateReport opens a file into
/// the same spMain.
/// </summary>
internal sealed class SpreadReportBuilder
{
    /// <summary>
    /// Replaced in the constructor; every schema table used below comes from this loader.
    /// </summary>
    private SchemaLoader XbrlFile = null;
    private DataAccessor MethodPool = DatabaseFactory.Create();
    private FarPoint.Win.Spread.FpSpread spMain = new FpSpread();

    /// <summary>
    /// The next row to write on the sheet being built. CreateSheets and FillRows share it, so
    /// FillRows saves and restores it around its nested CreateSheets call.
    /// </summary>
    private int intRow = 0;
    /// <summary>
    /// The next free row on the index sheet and on the three hidden reference sheets. Each one only
    /// grows during a BuildWorkbook run.
    /// </summary>
    private int intRow_Index = 0;
    private int intRow_Definition = 0;
    private int intRow_Role = 0;
    private int intRow_FacttNumberControl = 0;

    /// <summary>
    /// Maps a mapped-column key to the text position of a sum row's first value cell, in the form
    /// FindCell parses.
    /// </summary>
    private Dictionary<string, string> dicIndice = new Dictionary<string, string>();
    /// <summary>
    /// Keys are seeded in BuildWorkbook with empty values. FillRows only overwrites keys that
    /// already exist, so unseeded keys never receive a reference.
    /// </summary>
    private Dictionary<string, string> dicFormulaCol = new Dictionary<string, string>();
    /// <summary>
    /// Both this map and dicFormulaTotal are keyed by a sum key and grow by one appended piece per
    /// contributing row. Pieces here carry a placeholder that ApplyFormulas replaces with each
    /// value column's label; dicFormulaTotal pieces point at the Name column.
    /// </summary>
    private Dictionary<string, string> dicFormulaCells = new Dictionary<string, string>();
    private Dictionary<string, string> dicFormulaTotal = new Dictionary<string, string>();

    /// <summary>
    /// Index of the first content sheet. BuildWorkbook adds four hidden support sheets and then the
    /// index sheet, filling indexes 0 to 4.
    /// </summary>
    int intNameIndex = 5;
    /// <summary>
    /// Column layout shared by the writer and the reader. intColumn_Id has no initializer and so is
    /// 0, giving Id 0 through UnitId 9. Detail sheets then add value/unit column pairs from
    /// intColumn_Value onward, intColumn_MaxItem pairs in all.
    /// </summary>
    int intColumn_Id;
    int intColumn_Label = 1;
    int intColumn_IndexName = 2;
    int intColumn_Reference = 3;
    int intColumn_Definition = 4;
    int intColumn_Name = 5;
    int intColumn_IsSum = 6;
    int intColumn_Category = 7;
    int intColumn_Value = 8;
    int intColumn_UnitId = 9;
    int intColumn_MaxItem = 25;
    /// <summary>
    /// Set by LoadValueTables from the first rows of dtAnttValue and dtDefinition, then read by
    /// GenerateReport and AssignRowInfo.
    /// </summary>
    string powStyles = "";
    string sPrimaryValidField = "";
    string sSecondValidField;
    int intno;

    /// <summary>
    /// Filled by LoadValueTables. dtMessageAnttValue is rebuilt there and receives one row per
    /// value/unit pair read.
    /// </summary>
    DataTable dtTaxonomy = new DataTable();
    DataTable dtAnttValue = new DataTable();
    DataTable dtDefinition = new DataTable();
    DataTable dtCategories = new DataTable();
    DataTable dtUnits = new DataTable();
    DataTable dtDataBusiness = new DataTable();
    DataTable dtStyles = new DataTable();
    DataTable dtMessageAnttValue = new DataTable();

    public SpreadReportBuilder(string name, string xls)
    {
        XbrlFile = Granularity.CreateLoader(name);

        // An empty xls falls back to AppState.ProductTitle. Text without the StringTable marker is
        // prefixed with the startup path and a separator.
        xls = (xls == "") ? AppState.ProductTitle : xls;

        if (!xls.Contains(StringTable.Get(-1167381487)))
        {
            xls = System.Windows.Forms.Application.StartupPath + StringTable.Get(-1167388794) + xls;
        }

        XbrlFile.LoadSchema(xls);

        // The sort order matters: BuildWorkbook copies this view with ToTable, so the sheets are
        // produced in this order.
        XbrlFile.GetRelationsTable().DefaultView.Sort = StringTable.Get(-1167384321);
        XbrlFile.GetSecondaryRelationsTable().DefaultView.Sort = StringTable.Get(-1167384368);
    }

    public void BuildWorkbook()
    {
        // Resetting keeps repeated calls independent; otherwise positions and formula pieces from
        // the previous workbook would leak into the new one.
        dicIndice = new Dictionary<string, string>();
        dicFormulaCol = new Dictionary<string, string>();
        dicFormulaCells = new Dictionary<string, string>();
        dicFormulaTotal = new Dictionary<string, string>();

        intRow = 0;
        intRow_Definition = 0;
        intRow_Role = 0;
        intRow_FacttNumberControl = 0;
        intRow_Index = 0;

        DataTable PDT_dTaxonomy = XbrlFile.GetRelationsTable().DefaultView.ToTable();

        #region SheetCreate
        // The sheet order is fixed: four hidden sheets, then the index sheet at index 4.
        // HideColumns and GenerateReport start at intNameIndex 5 because of this.
        spMain.Sheets.Clear();

        SheetView o_dev = new SheetView(StringTable.Get(-1167345566));
        o_dev.Visible = false;
        spMain.Sheets.Add(o_dev);

        SheetView o_AnttDetal = new SheetView(StringTable.Get(-1167345549));
        o_AnttDetal.Visible = false;
        spMain.Sheets.Add(o_AnttDetal);

        SheetView o_App = new SheetView(StringTable.Get(-1167345596));
        o_App.Visible = false;
        spMain.Sheets.Add(o_App);

        string PDT_GetStyle = StringTable.Get(-1167380996);
        DataTable PDT_Styles = MethodPool.GetDataTable(PDT_GetStyle);

        // Copies one field of every style row into column 0 of the hidden App sheet, one row per
        // style.
        for (int i = 0; i < PDT_Styles.Rows.Count; i++)
        {
            o_App.Cells[i, 0].Value = ValueConverter.ToText(PDT_Styles.Rows[i][StringTable.Get(-1167345582)]);
        }

        SheetView o_AnttValueDetal = new SheetView(StringTable.Get(-1167345504));
        o_AnttValueDetal.Visible = false;
        spMain.Sheets.Add(o_AnttValueDetal);

        SheetView o_Indice = new SheetView(StringTable.Get(-1167383171));
        spMain.Sheets.Add(o_Indice);

        // Only columns 0 and 1 stay visible on the index sheet: column 0 holds the title and
        // column 1 the sheet name. Entries start at row 2, below the title in row 0.
        for (int c = 2; c < o_Indice.Columns.Count; c++)
        {
            o_Indice.Columns[c].Visible = false;
        }

        o_Indice.Cells[0, 0].Value = StringTable.Get(-1167345473);
        o_Indice.Cells[0, 0].Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
        o_Indice.Cells[0, 0].HorizontalAlignment = CellHorizontalAlignment.Center;
        o_Indice.Cells[0, 0].BackColor = Color.FromArgb(188, 204, 228);
        o_Indice.Rows[0].Height = o_Indice.Rows[0].GetPreferredHeight();
        intRow_Index = 2;
        #endregion

        // Seeds dicFormulaCol with the filtered mapped rows; ApplyFormulas later runs over the
        // same filter.
        DataRow[] mappedRows = XbrlFile.GetMappedColumnsTable().Select(StringTable.Get(-1167345508));
        for (int i = 0; i < mappedRows.Length; i++)
        {
            dicFormulaCol[ValueConverter.ToText(mappedRows[i][StringTable.Get(-1167382783)])] = string.Empty;
        }

        // The filtered top-level rows become the main sheets. Detail sheets are created inside
        // this call whenever FillRows meets a flagged row.
        CreateSheets(PDT_dTaxonomy.Select(StringTable.Get(-1167383696)), PDT_dTaxonomy, false);

        // This must come after CreateSheets, because the dictionaries point at cells on any sheet.
        // It must also come before HideColumns, which raises ColumnCount to 300; the formula loops
        // would then write into all 300 columns.
        ApplyFormulas();

        HideColumns();

        o_Indice.Columns[0].Width = 575f;
        spMain.SaveExcel(StringTable.Get(-1167345430));
    }

    /// <summary>
    /// Adds one sheet per entry in rows and fills it. Every sheet gets a title in row 2. A detail
    /// sheet also gets item headers in row 3 and value/unit sub-headers in row 4, which puts its
    /// column header row at 4 instead of 3; GenerateReport detects this offset.
    /// </summary>
    private void CreateSheets(DataRow[] rows, DataTable table, bool isDetail)
    {
        for (int i = 0; i < rows.Length; i++)
        {
            DataRow row = rows[i];
            string sheetName = string.Empty;
            if (isDetail)
            {
                // Detail sheets are named from a different field than main sheets. The index entry
                // title always uses the same field.
                sheetName = BuildSheetName(ValueConverter.ToText(row[StringTable.Get(-1167378047)]));
            }
            else
            {
                sheetName = BuildSheetName(ValueConverter.ToText(row[StringTable.Get(-1167386448)]));
            }

            SheetView sheet = new SheetView(sheetName);
            // AddIndexEntry runs before the sheet joins spMain; it reads only the SheetView's own
            // name and cells.
            AddIndexEntry(sheet, ValueConverter.ToText(row[StringTable.Get(-1167386448)]), isDetail);
            spMain.Sheets.Add(sheet);
            sheet.ColumnCount = intColumn_UnitId + 1;
            // A fixed cap of 7500 on the rows that FillRows can write to each sheet.
            sheet.RowCount = 7500;

            // Rows 0 and 1 stay empty. Row 1's Category cell is the one AddIndexEntry registers
            // for detail sheets.
            intRow = 2;
            sheet.Rows[intRow].Locked = true;
            sheet.Rows[intRow].VerticalAlignment = CellVerticalAlignment.Center;
            sheet.Rows[intRow].Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
            sheet.Cells[intRow, 0].ColumnSpan = sheet.ColumnCount;
            sheet.Cells[intRow, 0].Value = ValueConverter.ToText(row[StringTable.Get(-1167386448)]);
            sheet.Cells[intRow, 0].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheet.Rows[intRow].Height = sheet.Rows[0].GetPreferredHeight();
            if (isDetail)
            {
                sheet.Rows[intRow].BackColor = Color.LightGreen;
            }
            else
            {
                sheet.Rows[intRow].BackColor = Color.FromArgb(197, 217, 241);
            }
            intRow++;

            if (isDetail)
            {
                sheet.Rows[intRow].Locked = true;
                sheet.Rows[intRow].VerticalAlignment = CellVerticalAlignment.Center;
                sheet.Rows[intRow].Font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);
                FarPoint.Win.LineBorder border = new FarPoint.Win.LineBorder(Color.Black, 2);
                // Worked example: 8 + 24*2 + 1 + 1 = 58 columns, so the 25 pairs occupy columns
                // 8–9, 10–11, …, 56–57.
                sheet.ColumnCount = intColumn_Value + (intColumn_MaxItem - 1) * 2 + 1 + 1;

                string[] items = new string[intColumn_MaxItem];
                for (int k = 0; k < intColumn_MaxItem; k++)
                {
                    items[k] = StringTable.Get(-1167382787) + (k + 1);
                }

                for (int k = 0; k < intColumn_MaxItem; k++)
                {
                    int col = intColumn_Value + k * 2;
                    sheet.Cells[intRow, col].Border = border;
                    sheet.Cells[intRow, col].BackColor = Color.FromArgb(197, 217, 241);
                    sheet.Cells[intRow, col].ColumnSpan = 2;
                    sheet.Cells[intRow, col].Value = StringTable.Get(-1167382787) + (k + 1);
                    sheet.Cells[intRow, col].HorizontalAlignment = CellHorizontalAlignment.Center;
                    sheet.Cells[intRow + 1, col].Value = StringTable.Get(-1167345416);
                    sheet.Cells[intRow + 1, col + 1].Value = StringTable.Get(-1167345449);
                    sheet.Cells[intRow + 1, col].HorizontalAlignment = CellHorizontalAlignment.Right;
                    sheet.Cells[intRow + 1, col + 1].HorizontalAlignment = CellHorizontalAlignment.Right;
                    sheet.Columns[col].Width = 125f;
                    sheet.Columns[col + 1].Width = 125f;

                    // When the row flag is set, each pair gets a merged combo in row 5 listing the
                    // 25 item names. GenerateReport later reads these choices.
                    if (ValueConverter.ToBoolean(row[StringTable.Get(-1167378369)]))
                    {
                        sheet.Cells[intRow + 2, col].Border = border;
                        sheet.Cells[intRow + 2, col].ColumnSpan = 2;
                        sheet.Cells[intRow + 2, col].Value = StringTable.Get(-1167344861);
                        sheet.Cells[intRow + 2, col].HorizontalAlignment = CellHorizontalAlignment.Center;
                        ComboBoxCellType combo = new ComboBoxCellType();
                        combo.Items = items;
                        sheet.Cells[intRow + 2, col].CellType = combo;
                    }
                }
                // Only one increment here. The sub-header row written at intRow+1 is also the
                // column header row written next, and its Value and UnitId cells get the same
                // texts as the first pair's sub-headers.
                intRow++;
            }

            sheet.Rows[intRow].Locked = true;
            sheet.Rows[intRow].VerticalAlignment = CellVerticalAlignment.Center;
            sheet.Rows[intRow].BackColor = Color.FromArgb(141, 180, 227);
            sheet.Rows[intRow].Font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);
            sheet.Cells[intRow, intColumn_Id].Value = StringTable.Get(-1167385722);
            sheet.Cells[intRow, intColumn_IndexName].Value = StringTable.Get(-1167386431);
            sheet.Cells[intRow, intColumn_Label].Value = StringTable.Get(-1167380502);
            sheet.Cells[intRow, intColumn_Reference].Value = StringTable.Get(-1167380945);
            sheet.Cells[intRow, intColumn_Definition].Value = StringTable.Get(-1167380933);
            sheet.Cells[intRow, intColumn_Category].Value = StringTable.Get(-1167378420);
            sheet.Cells[intRow, intColumn_Value].Value = StringTable.Get(-1167345416);
            sheet.Cells[intRow, intColumn_UnitId].Value = StringTable.Get(-1167345449);
            sheet.Cells[intRow, intColumn_Value].HorizontalAlignment = CellHorizontalAlignment.Right;
            sheet.Cells[intRow, intColumn_UnitId].HorizontalAlignment = CellHorizontalAlignment.Right;
            sheet.Rows[intRow].Height = sheet.Rows[1].GetPreferredHeight();
            intRow++;

            // Optional selection row. Its Id text is what GenerateReport matches to find the row
            // holding the item choices.
            if (ValueConverter.ToBoolean(row[StringTable.Get(-1167378369)]))
            {
                sheet.Rows[intRow].VerticalAlignment = CellVerticalAlignment.Center;
                sheet.Cells[intRow, intColumn_Id].Value = StringTable.Get(-1167344846);
                sheet.Cells[intRow, intColumn_Reference].Value = ValueConverter.ToText(row[StringTable.Get(-1167380945)]);
                sheet.Rows[intRow].Font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
                sheet.Cells[intRow, intColumn_Category].Value = StringTable.Get(-1167344881);
                intRow++;
            }

            // The sheet's body is the children of this row, starting at indent 0.
            FillRows(sheet, table, ValueConverter.ToText(row[StringTable.Get(-1167383480)]), 0, isDetail);

            sheet.Columns[intColumn_Category].Width = sheet.Columns[intColumn_Category].GetPreferredWidth();
            // The Category width is the preferred width, but never less than 350.
            sheet.Columns[intColumn_Category].Width = sheet.Columns[intColumn_Category].Width < 350f ? 350f : sheet.Columns[intColumn_Category].Width;
            sheet.Columns[intColumn_Value].Width = 125f;
            sheet.Columns[intColumn_UnitId].Width = 125f;
            // With protection on, only cells not marked Locked accept edits. Titles, headers,
            // group rows and locked sum rows are read-only, while ordinary value cells stay
            // editable.
            sheet.Protect = true;
        }
    }

    /// <summary>
    /// Writes each row of table matched by the filter built around parentId at intRow, advancing
    /// intRow once per row, then recurses into that row's children with five more spaces of indent.
    /// A row is one of three kinds: a flagged group row spanning the sheet, a flagged link row that
    /// spawns a detail sheet, or a value row whose cells get formulas or typed editors.
    /// </summary>
    private void FillRows(SheetView sheet, DataTable table, string parentId, int indent, bool isDetail)
    {
        foreach (DataRow row in table.Select(StringTable.Get(-1167383373) + parentId + StringTable.Get(-1167388884)))
        {
            sheet.Rows[intRow].VerticalAlignment = CellVerticalAlignment.Center;
            // Indent example: a row two levels down gets 10 leading spaces before its text.
            sheet.Cells[intRow, intColumn_Category].Value = new string(' ', indent) + ValueConverter.ToText(row[StringTable.Get(-1167386448)]);
            sheet.Cells[intRow, intColumn_Category].Note = ValueConverter.ToText(row[StringTable.Get(-1167378420)]);
            sheet.Cells[intRow, intColumn_Category].Locked = true;
            sheet.Cells[intRow, intColumn_Id].Value = ValueConverter.ToText(row[StringTable.Get(-1167386398)]);
            sheet.Cells[intRow, intColumn_IndexName].Value = ValueConverter.ToText(row[StringTable.Get(-1167386431)]);
            sheet.Cells[intRow, intColumn_Label].Value = ValueConverter.ToText(row[StringTable.Get(-1167383717)]);
            sheet.Cells[intRow, intColumn_Reference].Value = ValueConverter.ToText(row[StringTable.Get(-1167380945)]);
            sheet.Cells[intRow, intColumn_Definition].Value = ValueConverter.ToText(row[StringTable.Get(-1167380933)]);

            // Group row: grey, locked, and its Category cell spans every column of the sheet.
            if (ValueConverter.ToBoolean(row[StringTable.Get(-1167383443)]))
            {
                sheet.Rows[intRow].BackColor = Color.FromArgb(234, 234, 234);
                sheet.Rows[intRow].Locked = true;
                sheet.Cells[intRow, intColumn_Category].ColumnSpan = sheet.ColumnCount;
            }
            else if (ValueConverter.ToBoolean(row[StringTable.Get(-1167380515)]))
            {
                // Link row: the merged Value cell shows the detail sheet's name, and its position
                // is listed on the hidden dev sheet.
                sheet.Rows[intRow].BackColor = Color.LightGreen;
                RegisterDevCell(sheet.Cells[intRow, intColumn_Value]);
                sheet.Cells[intRow, intColumn_Value].ColumnSpan = 2;
                sheet.Cells[intRow, intColumn_Value].Value = BuildSheetName(ValueConverter.ToText(row[StringTable.Get(-1167378047)]));
                sheet.Cells[intRow, intColumn_Value].HorizontalAlignment = CellHorizontalAlignment.Center;
                sheet.Rows[intRow].Locked = true;

                // CreateSheets sets intRow to 2 for the new sheet, so the current position is
                // saved and restored. The detail sheet is filled from this row's children, which
                // is why the recursion at the end skips link rows.
                int savedRow = intRow;
                intRow = 0;
                CreateSheets(new DataRow[] { row }, table, true);
                intRow = savedRow;
            }
            else
            {
                // Rows.Find needs the mapped columns table to have a primary key; the row's field
                // is converted to int to match it.
                DataRow mapped = XbrlFile.GetMappedColumnsTable().Rows.Find(ValueConverter.ToInt32(row[StringTable.Get(-1167383486)]));
                bool isSum = false;

                if (mapped != null)
                {
                    // Seeded keys receive a reference to this row's 1-based number. A later row
                    // with the same key overwrites it, so the last one wins.
                    if (dicFormulaCol.ContainsKey(ValueConverter.ToText(mapped[StringTable.Get(-1167380927)])))
                    {
                        dicFormulaCol[ValueConverter.ToText(mapped[StringTable.Get(-1167380927)])] = StringTable.Get(-1167388884) + sheet.SheetName + StringTable.Get(-1167344830) + (intRow + 1);
                    }

                    // A positive sum key marks this row as contributing to the sum row whose key
                    // text equals it.
                    if (ValueConverter.ToInt32(mapped[StringTable.Get(-1167380907)]) > 0)
                    {
                        string sumKey = ValueConverter.ToText(mapped[StringTable.Get(-1167380907)]);
                        string current = string.Empty;

                        dicFormulaCells.TryGetValue(sumKey, out current);
                        // Worked example: factor 1.5 on row index 40 appends a piece containing
                        // 1.5 and 41. The piece's placeholder is filled per column in
                        // ApplyFormulas.
                        dicFormulaCells[sumKey] = ValueConverter.ToText(current) + StringTable.Get(-1167377456) + ValueConverter.ToDouble(mapped[StringTable.Get(-1167380811)]) + StringTable.Get(-1167344824) + (intRow + 1) + StringTable.Get(-1167344815);

                        dicFormulaTotal.TryGetValue(sumKey, out current);
                        // Adds a reference to this row's Name cell, 1-based, to the total for the
                        // same key.
                        dicFormulaTotal[sumKey] = ValueConverter.ToText(current) + sheet.Columns[intColumn_Name].Label + (intRow + 1) + StringTable.Get(-1167379925);

                        string formula = string.Empty;
                        // The formula takes one piece per value column of this row at the current
                        // ColumnCount: columns 8–9 on a main sheet, 8–57 on a detail sheet.
                        // Leading and trailing '+' and spaces are then trimmed.
                        for (int c = intColumn_Value; c < sheet.ColumnCount; c++)
                        {
                            formula = formula + StringTable.Get(-1167344732) + sheet.Columns[c].Label + (intRow + 1) + StringTable.Get(-1167344725);
                        }
                        formula = formula.Trim('+', ' ');
                        sheet.Cells[intRow, intColumn_Name].Formula = formula;
                    }

                    // Sum row: the position stores sheet name, 1-based row and column 9
                    // (intColumn_Value + 1), so FindCell later returns this row's Value cell.
                    // IsSum is set to 1 for GenerateReport's check.
                    if (ValueConverter.ToBoolean(mapped[StringTable.Get(-1167380858)]))
                    {
                        dicIndice[ValueConverter.ToText(mapped[StringTable.Get(-1167380927)])] = sheet.SheetName + StringTable.Get(-1167377536) + (intRow + 1) + StringTable.Get(-1167385960) + (intColumn_Value + 1);
                        sheet.Cells[intRow, intColumn_IsSum].Value = 1;
                        isSum = true;

                        // A second flag keeps the sum row editable in pink; otherwise it is cyan
                        // and locked.
                        if (ValueConverter.ToBoolean(mapped[StringTable.Get(-1167380844)]))
                        {
                            sheet.Rows[intRow].BackColor = Color.FromArgb(254, 236, 244);
                        }
                        else
                        {
                            sheet.Rows[intRow].BackColor = Color.LightCyan;
                            sheet.Rows[intRow].Locked = true;
                        }
                    }
                }

                // Sum rows keep the default cell type. Every other row gets one editor per value
                // column, chosen by its type name.
                if (!isSum)
                {
                    string typeName = ValueConverter.ToText(row[StringTable.Get(-1167382551)]);

                    if (SchemaLoader.IsAnyKnownType(typeName))
                    {
                        if (SchemaLoader.IsNumericTypeName(typeName))
                        {
                            for (int c = intColumn_Value; c < sheet.ColumnCount; c++)
                            {
                                NumberCellType numberCell = new NumberCellType();
                                numberCell.DecimalPlaces = 2;
                                // Character types are limited to 0..1. All other numeric types get
                                // ±9999999999999.99, both with 2 decimal places.
                                if (SchemaLoader.IsCharacterType(typeName))
                                {
                                    numberCell.MaximumValue = 1d;
                                    numberCell.MinimumValue = 0d;
                                }
                                else
                                {
                                    numberCell.MaximumValue = 9999999999999.99;
                                    numberCell.MinimumValue = -9999999999999.99;
                                }
                                sheet.Cells[intRow, c].CellType = numberCell;
                            }
                        }
                        else if (SchemaLoader.IsNullLiteral(typeName))
                        {
                            for (int c = intColumn_Value; c < sheet.ColumnCount; c++)
                            {
                                ComboBoxCellType combo = new ComboBoxCellType();
                                combo.Items = new string[] { StringTable.Get(-1167377112), StringTable.Get(-1167377089) };
                                sheet.Cells[intRow, c].CellType = combo;
                            }
                        }
                        else if (SchemaLoader.IsEmptyLiteral(typeName))
                        {
                            for (int c = intColumn_Value; c < sheet.ColumnCount; c++)
                            {
                                DateTimeCellType dateCell = new DateTimeCellType();
                                dateCell.DateTimeFormat = DateTimeFormat.UserDefined;
                                dateCell.UserDefinedFormat = StringTable.Get(-1167384195);
                                sheet.Cells[intRow, c].CellType = dateCell;
                            }
                        }
                    }
                    else
                    {
                        // Unknown type names are looked up in the simple types table; no match
                        // leaves the cells untyped.
                        DataRow simpleType = GetFirstRow(XbrlFile.GetSimpleTypesTable(), StringTable.Get(-1167377149) + typeName + StringTable.Get(-1167388884));
                        if (simpleType != null)
                        {
                            // The listed values are split on a separator into combo items. The one
                            // special type name instead lists each cell on the hidden value sheet.
                            if (SchemaLoader.HasSequenceMarker(ValueConverter.ToText(simpleType[StringTable.Get(-1167377136)])) || typeName == StringTable.Get(-1167377042))
                            {
                                string[] values = ValueConverter.ToText(simpleType[StringTable.Get(-1167377084)]).Split(new string[] { StringTable.Get(-1167383428) }, StringSplitOptions.None);

                                for (int c = intColumn_Value; c < sheet.ColumnCount; c++)
                                {
                                    if (typeName == StringTable.Get(-1167377042))
                                    {
                                        RegisterValueCell(sheet.Cells[intRow, c]);
                                    }
                                    else
                                    {
                                        ComboBoxCellType combo = new ComboBoxCellType();
                                        combo.Items = values;
                                        sheet.Cells[intRow, c].CellType = combo;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The row is finished, so its children are written directly below it.
            intRow++;

            // A link row's children were already written onto its detail sheet, so they are not
            // repeated here.
            if (!ValueConverter.ToBoolean(row[StringTable.Get(-1167380515)]))
            {
                FillRows(sheet, table, ValueConverter.ToText(row[StringTable.Get(-1167383480)]), indent + 5, isDetail);
            }
        }
    }

    /// <summary>
    /// Writes one index-sheet row: the title in column 0 (prefixed and green for detail sheets) and
    /// the sheet name in column 1. For a detail sheet, it also lists that sheet's row 1 Category
    /// cell on the hidden AnttDetal sheet.
    /// </summary>
    private void AddIndexEntry(SheetView sheet, string title, bool isDetail)
    {
        SheetView o_Indice = spMain.Sheets[StringTable.Get(-1167383171)];
        o_Indice.Rows[intRow_Index].Font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
        o_Indice.Rows[intRow_Index].Locked = true;
        o_Indice.Rows[intRow_Index].Height = 25f;
        o_Indice.Rows[intRow_Index].VerticalAlignment = CellVerticalAlignment.Center;

        if (isDetail)
        {
            o_Indice.Cells[intRow_Index, 0].Value = StringTable.Get(-1167344720) + title;
            RegisterDetailCell(sheet.Cells[1, intColumn_Category]);
            o_Indice.Cells[intRow_Index, 0].ForeColor = Color.Green;
        }
        else
        {
            o_Indice.Cells[intRow_Index, 0].Value = title;
            o_Indice.Cells[intRow_Index, 0].ForeColor = Color.FromArgb(37, 64, 129);
        }

        o_Indice.Cells[intRow_Index, 1].Value = sheet.SheetName;
        intRow_Index++;
    }

    /// <summary>
    /// Each Register method writes a cell's reference into column 0 of its own hidden sheet at its
    /// own counter. That sheet therefore lists references in creation order with no gaps.
    /// </summary>
    private void RegisterDevCell(Cell cell)
    {
        SheetView o_dev = spMain.Sheets[StringTable.Get(-1167345566)];
        o_dev.Cells[intRow_Definition, 0].Value = GetCellReference(cell);
        intRow_Definition++;
    }

    private void RegisterDetailCell(Cell cell)
    {
        SheetView o_AnttDetal = spMain.Sheets[StringTable.Get(-1167345549)];
        o_AnttDetal.Cells[intRow_Role, 0].Value = GetCellReference(cell);
        intRow_Role++;
    }

    private void RegisterValueCell(Cell cell)
    {
        SheetView o_AnttValueDetal = spMain.Sheets[StringTable.Get(-1167345504)];
        o_AnttValueDetal.Cells[intRow_FacttNumberControl, 0].Value = GetCellReference(cell);
        intRow_FacttNumberControl++;
    }

    /// <summary>
    /// Runs two passes. First, each sum row recorded in dicIndice gets per-column formulas built
    /// from dicFormulaCells and a Name formula from dicFormulaTotal. Second, each filtered mapped
    /// row writes its dicFormulaCol reference into the value columns of the sum row found under its
    /// key.
    /// </summary>
    private void ApplyFormulas()
    {
        foreach (KeyValuePair<string, string> entry in dicIndice)
        {
            Cell cell = FindCell(entry.Value);
            if (cell != null)
            {
                // The cell's Parent.Parent is its SheetView, so formulas land on whichever sheet
                // holds the recorded row.
                SheetView sheet = cell.Parent.Parent as SheetView;

                string formula = GetMapValue(dicFormulaCells, entry.Key).Trim(' ', '+');
                if (formula != string.Empty)
                {
                    for (int c = intColumn_Value; c < sheet.ColumnCount; c++)
                    {
                        // The placeholder becomes each column's label. ColumnCount is still 10 or
                        // 58 at this point.
                        sheet.Cells[cell.Row.Index, c].Formula = formula.Replace(StringTable.Get(-1167388858), sheet.Columns[c].Label);
                    }
                }

                formula = GetMapValue(dicFormulaTotal, entry.Key).Trim('+', ' ');
                if (formula != string.Empty)
                {
                    sheet.Cells[cell.Row.Index, intColumn_Name].Formula = formula;
                }
            }
        }

        // Uses the same filter as the dicFormulaCol seeding in BuildWorkbook.
        foreach (DataRow row in XbrlFile.GetMappedColumnsTable().Select(StringTable.Get(-1167345508)))
        {
            Cell cell = FindCell(GetMapValue(dicIndice, ValueConverter.ToText(row[StringTable.Get(-1167380927)])));
            if (cell != null)
            {
                SheetView sheet = cell.Parent.Parent as SheetView;
                string formula = GetMapValue(dicFormulaCol, ValueConverter.ToText(row[StringTable.Get(-1167382783)]));
                if (formula != string.Empty)
                {
                    for (int c = intColumn_Value; c < sheet.ColumnCount; c++)
                    {
                        sheet.Cells[cell.Row.Index, c].Formula = formula.Replace(StringTable.Get(-1167388858), sheet.Columns[c].Label);
                    }
                }
            }
        }
    }

    /// <summary>
    /// For every content sheet, sets ColumnCount to 300 and hides columns 0–6 and 10–299, leaving
    /// Category, Value and UnitId visible. On detail sheets this also hides pairs 2–25, and
    /// GenerateReport stops at the first hidden value column.
    /// </summary>
    private void HideColumns()
    {
        for (int s = intNameIndex; s < spMain.Sheets.Count; s++)
        {
            SheetView osheet = spMain.Sheets[s];
            osheet.ColumnCount = 300;
            for (int c = 0; c < intColumn_Category; c++)
            {
                osheet.Columns[c].Visible = false;
            }

            for (int c = intColumn_UnitId + 1; c < osheet.Columns.Count; c++)
            {
                osheet.Columns[c].Visible = false;
            }
        }
    }

    private void LoadValueTables(string taxonomyId, string valueId)
    {
        string query = StringTable.Get(-1167344766) + taxonomyId + StringTable.Get(-1167382360);
        dtTaxonomy = MethodPool.GetDataTable(query);

        query = StringTable.Get(-1167345065) + valueId + StringTable.Get(-1167381752);
        dtDefinition = MethodPool.GetDataTable(query);

        query = StringTable.Get(-1167344351);
        dtUnits = MethodPool.GetDataTable(query);
        // Puts a fixed-text row with id 0 in front of the units loaded from the query.
        DataRow emptyUnit = dtUnits.NewRow();
        emptyUnit[StringTable.Get(-1167381608)] = StringTable.Get(-1167344303);
        emptyUnit[StringTable.Get(-1167381562)] = 0;
        dtUnits.Rows.InsertAt(emptyUnit, 0);

        query = StringTable.Get(-1167381977);
        dtCategories = MethodPool.GetDataTable(query);

        query = StringTable.Get(-1167381950) + valueId + StringTable.Get(-1167388884);
        dtAnttValue = MethodPool.GetDataTable(query);

        query = StringTable.Get(-1167344222);
        dtDataBusiness = MethodPool.GetDataTable(query);

        query = StringTable.Get(-1167380996);
        dtStyles = MethodPool.GetDataTable(query);

        // Requires at least two dtDefinition rows and one dtAnttValue row; fewer rows throw index
        // errors here.
        sPrimaryValidField = ValueConverter.ToText(dtDefinition.Rows[0][StringTable.Get(-1167381257)]);
        sSecondValidField = ValueConverter.ToText(dtDefinition.Rows[1][StringTable.Get(-1167381257)]);
        powStyles = ValueConverter.ToText(dtAnttValue.Rows[0][StringTable.Get(-1167381460)]);
        intno = ValueConverter.ToInt32(dtAnttValue.Rows[0][StringTable.Get(-1167381498)]);

        // Seven fixed columns, followed by three columns per definition row.
        dtMessageAnttValue = new DataTable();
        dtMessageAnttValue.Columns.Add(StringTable.Get(-1167385722));
        dtMessageAnttValue.Columns.Add(StringTable.Get(-1167380486));
        dtMessageAnttValue.Columns.Add(StringTable.Get(-1167385745));
        dtMessageAnttValue.Columns.Add(StringTable.Get(-1167385788));
        dtMessageAnttValue.Columns.Add(StringTable.Get(-1167386431));
        dtMessageAnttValue.Columns.Add(StringTable.Get(-1167380502));
        dtMessageAnttValue.Columns.Add(StringTable.Get(-1167380945));

        // Each definition suffix yields two text columns and one bool column. GenerateReport
        // addresses them with sPrimaryValidField and sSecondValidField, so those values must
        // appear among the suffixes or the DataRow indexer throws.
        for (int i = 0; i < dtDefinition.Rows.Count; i++)
        {
            DataRow definition = dtDefinition.Rows[i];
            string suffix = ValueConverter.ToText(definition[StringTable.Get(-1167380793)]);
            dtMessageAnttValue.Columns.Add(StringTable.Get(-1167380750) + suffix);
            dtMessageAnttValue.Columns.Add(StringTable.Get(-1167380779) + suffix);
            dtMessageAnttValue.Columns.Add(StringTable.Get(-1167384283) + suffix, typeof(bool));
        }
    }

    /// <summary>
    /// Opens sPath into spMain and loads the lookup tables. It then reads every content sheet row
    /// by row and saves the collected rows, notes and loaded tables in one SaveTables call.
    /// </summary>
    public void GenerateReport(string sPath, string taxonomyId, string valueId)
    {
        // labelPaths spans all sheets, so entries recorded on earlier detail sheets can prefix
        // paths on later ones; the sheet order matters.
        Dictionary<string, string> labelPaths = new Dictionary<string, string>();

        spMain.OpenExcel(sPath);

        LoadValueTables(taxonomyId, valueId);

        for (int i = intNameIndex; i < spMain.Sheets.Count; i++)
        {
            var sheet = spMain.Sheets[i];

            // On a main sheet, row 3 is the column header row with the category header text. On a
            // detail sheet, row 3 holds item headers and its Category cell is empty. So iRowValue
            // is 3 or 4, and data starts on the next row.
            bool isDetail = ValueConverter.ToText(sheet.Cells[3, intColumn_Category].Value) != StringTable.Get(-1167378420);
            int iRowValue = isDetail ? 4 : 3;

            Dictionary<string, int> dicControl = new Dictionary<string, int>();

            for (int r = iRowValue + 1; r < sheet.RowCount; r++)
            {
                // FillRows sets Category on every row it writes, so the first empty Category cell
                // marks the end of the data.
                if (ValueConverter.IsEmpty(sheet.Cells[r, intColumn_Category].Value))
                    break;

                // Skips sum rows whose Name total, read as an integer, is zero or less.
                if (ValueConverter.ToBoolean(sheet.Cells[r, intColumn_IsSum].Value) && ValueConverter.ToInt32(sheet.Cells[r, intColumn_Name].Value) <= 0)
                    continue;

                // Selection row: each pair's header in row iRowValue-1 is renumbered per chosen
                // item. Example: if pairs 1 and 3 choose the same item, they become the prefix
                // plus 1 and the prefix plus 2; dicControl keeps the counts.
                if (ValueConverter.ToText(sheet.Cells[r, intColumn_Id].Value) == StringTable.Get(-1167344846))
                {
                    for (int c = intColumn_Value; c < sheet.ColumnCount; c++)
                    {
                        if (ValueConverter.ToText(sheet.Cells[iRowValue, c].Value) == StringTable.Get(-1167345416))
                        {
                            int iIndex = 0;
                            dicControl.TryGetValue(ValueConverter.ToText(sheet.Cells[iRowValue + 1, c].Value), out iIndex);
                            iIndex += 1;
                            sheet.Cells[iRowValue - 1, c].Value = StringTable.Get(-1167382787) + iIndex;
                            dicControl[ValueConverter.ToText(sheet.Cells[iRowValue + 1, c].Value)] = iIndex;
                        }
                    }
                }
                else if (ValueConverter.ToText(sheet.Cells[r, intColumn_Value].Value) != StringTable.Get(-1167345403))
                {
                    // Other rows are read one pair at a time. The value column starts a new dr
                    // with the primary field, and the unit column that follows fills the same dr
                    // with the secondary field.
                    DataRow dr = null;

                    for (int c = intColumn_Value; c < sheet.ColumnCount; c++)
                    {
                        // Hidden columns end the scan, so only pairs made visible in the workbook
                        // are read.
                        if (!sheet.Columns[c].Visible)
                            break;

                        string TypeField = sPrimaryValidField;

                        if (ValueConverter.ToText(sheet.Cells[iRowValue, c].Value) == StringTable.Get(-1167345416))
                        {
                            dr = dtMessageAnttValue.NewRow();
                            AssignRowInfo(dr, r, sheet);
                            TypeField = sPrimaryValidField;
                        }
                        else
                        {
                            TypeField = sSecondValidField;
                        }

                        // Detail sheets build a path from the item label. A placeholder label from
                        // the combo row is replaced by a fixed text.
                        if (isDetail && ValueConverter.ToText(sheet.Cells[iRowValue, c].Value) == StringTable.Get(-1167345416))
                        {
                            string curLabel = ValueConverter.ToText(sheet.Cells[iRowValue - 1, c].Value);
                            string parentPath = string.Empty;
                            curLabel = curLabel == StringTable.Get(-1167344861) ? StringTable.Get(-1167383391) : curLabel;

                            // When a selection row exists, the chosen item plus that row's
                            // Reference forms the key. The key's chain in labelPaths is then
                            // walked, prepending each stored parent path.
                            if (ValueConverter.ToText(sheet.Cells[iRowValue + 1, intColumn_Id].Value) == StringTable.Get(-1167344846))
                            {
                                string key = ValueConverter.ToText(sheet.Cells[iRowValue + 1, c].Value);
                                key = (key == StringTable.Get(-1167344861) ? StringTable.Get(-1167383391) : key) + StringTable.Get(-1167388842) + ValueConverter.ToText(sheet.Cells[iRowValue + 1, intColumn_Reference].Value);
                                parentPath = key;

                                while (labelPaths.ContainsKey(key))
                                {
                                    parentPath = labelPaths[key] + StringTable.Get(-1167383463) + parentPath;
                                    labelPaths.TryGetValue(labelPaths[key], out key);
                                    key = ValueConverter.ToText(key);
                                }

                                // After trimming '>' and spaces, an empty path skips this column,
                                // so no value is recorded for it.
                                parentPath = parentPath.Trim('>', ' ');
                                if (ValueConverter.IsEmpty(parentPath))
                                    continue;
                            }

                            // Records this item's path so that later selections can chain onto it,
                            // and stores the full path in dr.
                            labelPaths[curLabel + StringTable.Get(-1167388842) + ValueConverter.ToText(sheet.Cells[r, intColumn_Reference].Value)] = parentPath;
                            dr[StringTable.Get(-1167380486)] = (parentPath == string.Empty ? string.Empty : parentPath + StringTable.Get(-1167383463)) + curLabel + StringTable.Get(-1167388842) + ValueConverter.ToText(sheet.Cells[r, intColumn_Reference].Value);
                        }

                        // Main sheets always record. Detail sheets record only when a path was set
                        // for this pair.
                        if (!isDetail || !ValueConverter.IsEmpty(dr[StringTable.Get(-1167380486)]))
                        {
                            // A non-empty cell gets a fresh Guid, a true flag and its text under
                            // the current field. Its note, if any, is stored against that Guid.
                            if (!ValueConverter.IsEmpty(sheet.Cells[r, c].Value))
                            {
                                dr[StringTable.Get(-1167380779) + TypeField] = Guid.NewGuid().ToString();
                                dr[StringTable.Get(-1167384283) + TypeField] = true;
                                dr[StringTable.Get(-1167380750) + TypeField] = ValueConverter.ToText(sheet.Cells[r, c].Value);

                                AddNote(ValueConverter.ToText(dr[StringTable.Get(-1167380779) + TypeField]), sheet.Cells[r, c].Note);
                            }

                            // At the unit column, the pair is complete. It is added only if at
                            // least one of its two cells held a value, so a fully empty pair adds
                            // nothing.
                            if (ValueConverter.ToText(sheet.Cells[iRowValue, c].Value) == StringTable.Get(-1167345449))
                            {
                                if (ValueConverter.ToBoolean(dr[StringTable.Get(-1167384283) + sPrimaryValidField]) || ValueConverter.ToBoolean(dr[StringTable.Get(-1167384283) + sSecondValidField]))
                                {
                                    dtMessageAnttValue.Rows.Add(dr);
                                }
                            }
                        }
                    }
                }
            }
        }

        MethodPool.SaveTables(dtAnttValue, dtMessageAnttValue, dtDefinition, dtDataBusiness, null);
    }

    /// <summary>
    /// Empty notes are ignored. Otherwise one dtDataBusiness row links a new id, the value's
    /// generated id and the note text.
    /// </summary>
    private void AddNote(string valueId, string note)
    {
        if (ValueConverter.IsEmpty(note))
        {
            return;
        }

        DataRow row = dtDataBusiness.NewRow();
        row[StringTable.Get(-1167377498)] = Guid.NewGuid().ToString();
        row[StringTable.Get(-1167374044)] = valueId;
        row[StringTable.Get(-1167378736)] = note;
        dtDataBusiness.Rows.Add(row);
    }

    /// <summary>
    /// Copies the row's four identity cells. Only numeric definition types also get a type name
    /// mapped with powStyles and the intno value; other types leave those two columns unset.
    /// </summary>
    private void AssignRowInfo(DataRow dr, int r, SheetView sheet)
    {
        dr[StringTable.Get(-1167385722)] = ValueConverter.ToText(sheet.Cells[r, intColumn_Id].Value);
        dr[StringTable.Get(-1167386431)] = ValueConverter.ToText(sheet.Cells[r, intColumn_IndexName].Value);
        dr[StringTable.Get(-1167380502)] = ValueConverter.ToText(sheet.Cells[r, intColumn_Label].Value);
        dr[StringTable.Get(-1167380945)] = ValueConverter.ToText(sheet.Cells[r, intColumn_Reference].Value);

        string definition = ValueConverter.ToText(sheet.Cells[r, intColumn_Definition].Value);
        if (SchemaLoader.IsNumericTypeName(definition))
        {
            dr[StringTable.Get(-1167385745)] = XbrlFile.MapTypeName(definition, powStyles);
            dr[StringTable.Get(-1167385788)] = intno;
        }
    }

    /// <summary>
    /// Returns the first row matching filter, or null when none match.
    /// </summary>
    private DataRow GetFirstRow(DataTable table, string filter)
    {
        DataRow[] rows = table.Select(filter);
        if (rows != null && rows.Length > 0)
        {
            return rows[0];
        }
        return null;
    }

    /// <summary>
    /// Removes two StringTable texts, then trims. Text of 31 characters or fewer is kept as is.
    /// Longer text keeps its first 24 and last 3 characters around a separator: a 40-character
    /// title keeps characters 0–23 and 37–39.
    /// </summary>
    private string BuildSheetName(string text)
    {
        text = text.Replace(StringTable.Get(-1167376504), string.Empty).Replace(StringTable.Get(-1167384113), string.Empty).Trim();
        string name = string.Empty;
        if (text.Length <= 31)
        {
            name = text;
        }
        else
        {
            name = text.Substring(0, 24) + StringTable.Get(-1167385610) + text.Substring(text.Length - 3);
        }
        return name;
    }

    /// <summary>
    /// The reference is the sheet name, a separator, the column label and the 1-based row, so row
    /// index 9 is written as 10.
    /// </summary>
    private string GetCellReference(Cell cell)
    {
        string sheetName = ((SheetView)cell.Parent.Parent).SheetName;
        return sheetName + StringTable.Get(-1167377527) + cell.Column.Label + (cell.Row.Index + 1);
    }

    /// <summary>
    /// Returns the text before the first separator, or empty when there is none.
    /// </summary>
    private string GetSheetPart(string reference)
    {
        string sheetName = reference;
        if (sheetName.Contains(StringTable.Get(-1167377527)))
        {
            sheetName = sheetName.Substring(0, sheetName.IndexOf(StringTable.Get(-1167377527)));
            return sheetName;
        }
        return string.Empty;
    }

    /// <summary>
    /// Parses text in the dicIndice form. It returns null when there is no sheet part, the sheet is
    /// not in spMain, or the row or column is below 1. Example: row part 41 and column part 9 give
    /// Cells[40, 8].
    /// </summary>
    private Cell FindCell(string reference)
    {
        string sheetName = GetSheetPart(reference);
        if (ValueConverter.IsEmpty(sheetName))
        {
            return null;
        }

        SheetView sheet = spMain.Sheets.Find(sheetName);
        if (sheet != null)
        {
            reference = reference.Replace(sheetName + StringTable.Get(-1167377527), string.Empty).Replace(StringTable.Get(-1167377519), string.Empty);
            int row = ValueConverter.ToInt32(reference.Substring(0, reference.IndexOf(StringTable.Get(-1167385960)))) - 1;
            reference = reference.Substring(reference.IndexOf(StringTable.Get(-1167385960)) + 1);
            int column = ValueConverter.ToInt32(reference) - 1;
            if (row >= 0 && column >= 0)
            {
                return sheet.Cells[row, column];
            }
            return null;
        }
        return null;
    }

    /// <summary>
    /// An empty key returns empty at once; any other key is looked up with TryGetValue.
    /// </summary>
    public string GetMapValue(Dictionary<string, string> map, string key)
    {
        if (key == string.Empty)
        {
            return string.Empty;
        }

        string value = string.Empty;
        map.TryGetValue(key, out value);
        return ValueConverter.ToText(value);
    }
}
