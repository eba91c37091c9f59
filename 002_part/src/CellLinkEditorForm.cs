/*
 * Builds a node tree from a self-referencing DataTable and flattens it into detailTable rows. It
 * also lets the user insert or remove copies of a node, keeping row ids, positions and paths
 * consistent. BuildTreeNodes packs each source row's fields into node.Name as separator-joined
 * segments and a path into node.Tag. AddNodeRow later reads those segments back to fill one
 * detailTable row per node, numbered by the shared loadedRowCount. The copy and remove handlers
 * edit the tree and detailTable together through currentNode, then RecreateGrid rebuilds the
 * dataset, with its self relation from id to parent id, and a fresh grid. Three further loaders
 * fill side trees from unitTable, columnTable and periodsTable and mark their default selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using InstantXbrl;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

public sealed partial class CellLinkEditorForm : Telerik.WinControls.UI.RadForm
{
    /// <summary>
    /// Recursively adds one node under parentNode for each source row whose parent key matches
    /// parentStructuredName. It then recurses with that row's own key as the next parent value, so
    /// tree depth follows the row hierarchy. Each node's children are built before the node itself
    /// is attached to parentNode.
    /// </summary>
    public void BuildTreeNodes(Telerik.WinControls.UI.RadTreeNode parentNode, System.Data.DataTable sourceTable, string parentStructuredName, string parentPath)
    {
        // The filter expression is parentStructuredName concatenated between two fixed strings, so
        // each call selects exactly the rows belonging to one parent.
        foreach (System.Data.DataRow sourceRow in sourceTable.Select(StringTable.Get(-1167383373) + parentStructuredName + StringTable.Get(-1167388884)))
        {
            Telerik.WinControls.UI.RadTreeNode node = new Telerik.WinControls.UI.RadTreeNode(ValueConverter.ToText(sourceRow[StringTable.Get(-1167386448)]));
            // Rows with this flag get dark grey text here, and they take icon 3 in the icon choice
            // further down.
            if (ValueConverter.ToBoolean(sourceRow[StringTable.Get(-1167383443)]))
            {
                node.ForeColor = Color.FromArgb(55, 55, 55);
            }

            int mappedId = 0;
            int mappedSecondaryId = 0;
            int matchedElementId = 0;
            // The mapping lookup runs only when neither of the two flags is set. Otherwise all
            // three ids stay 0, and the Name segments below record zeros.
            if (!ValueConverter.ToBoolean(sourceRow[StringTable.Get(-1167380534)]) && !ValueConverter.ToBoolean(sourceRow[StringTable.Get(-1167380515)]))
            {
                // Rows.Find needs a primary key on the mapped columns table and returns null when
                // no row has that key; the null is handled just below.
                DataRow mappedRow = dataSource.GetMappedColumnsTable().Rows.Find(ValueConverter.ToInt32(sourceRow[StringTable.Get(-1167383486)]));
                if (mappedRow != null)
                {
                    mappedId = ValueConverter.ToInt32(mappedRow[StringTable.Get(-1167380858)]);
                    mappedSecondaryId = ValueConverter.ToInt32(mappedRow[StringTable.Get(-1167380844)]);
                }
                // Fallback for a row with no mapping, or whose mappedId converts to false. Unless
                // the second column equals a fixed string, it searches by the first column's value
                // and keeps only that row's element id. mappedId and mappedSecondaryId keep
                // whatever the first lookup gave.
                if (mappedRow == null || !ValueConverter.ToBoolean(mappedId))
                {
                    if (ValueConverter.ToText(sourceRow[StringTable.Get(-1167386431)]) != StringTable.Get(-1167383423))
                    {
                        mappedRow = FindFirstRow(dataSource.GetMappedColumnsTable(), StringTable.Get(-1167383302) + ValueConverter.ToText(sourceRow[StringTable.Get(-1167386398)]) + StringTable.Get(-1167383352));
                        if (mappedRow != null)
                        {
                            matchedElementId = ValueConverter.ToInt32(mappedRow[StringTable.Get(-1167380867)]);
                        }
                    }
                }
            }

            // node.Name carries eleven separator-joined segments in a fixed order: five text
            // columns, three integers, then mappedId, mappedSecondaryId and matchedElementId.
            // AddNodeRow reads them back by position; segment six is the key used for the mapped
            // lookup, and segments seven and eight are the two flags. Reordering these values
            // breaks every reader.
            string separator = StringTable.Get(-1167383428);
            node.Name = string.Concat(new object[]
            {
                ValueConverter.ToText(sourceRow[StringTable.Get(-1167386398)]), separator,
                ValueConverter.ToText(sourceRow[StringTable.Get(-1167386431)]), separator,
                ValueConverter.ToText(sourceRow[StringTable.Get(-1167383717)]), separator,
                ValueConverter.ToText(sourceRow[StringTable.Get(-1167380945)]), separator,
                ValueConverter.ToText(sourceRow[StringTable.Get(-1167380933)]), separator,
                ValueConverter.ToInt32(sourceRow[StringTable.Get(-1167383486)]), separator,
                ValueConverter.ToInt32(sourceRow[StringTable.Get(-1167383443)]), separator,
                ValueConverter.ToInt32(sourceRow[StringTable.Get(-1167380515)]), separator,
                mappedId, separator,
                mappedSecondaryId, separator,
                matchedElementId
            });

            // Icon priority, first match wins: flagged row 3, both mapped ids 7, mappedId only 2,
            // second flag 4, a matched element 6, otherwise 5. For example, mappedId 12 with
            // mappedSecondaryId 0 gives icon 2 when the first flag is false.
            if (ValueConverter.ToBoolean(sourceRow[StringTable.Get(-1167383443)]))
            {
                node.ImageIndex = 3;
            }
            else if (ValueConverter.ToBoolean(mappedId) && ValueConverter.ToBoolean(mappedSecondaryId))
            {
                node.ImageIndex = 7;
            }
            else if (ValueConverter.ToBoolean(mappedId))
            {
                node.ImageIndex = 2;
            }
            else if (ValueConverter.ToBoolean(sourceRow[StringTable.Get(-1167380515)]))
            {
                node.ImageIndex = 4;
            }
            else if (matchedElementId > 0)
            {
                node.ImageIndex = 6;
            }
            else
            {
                node.ImageIndex = 5;
            }

            // Only rows with the second flag extend the path, by a separator string and their
            // first column; other rows inherit parentPath unchanged. Trim removes '>' characters
            // at either end. Flagged nodes are also recorded in nodesByKey under a key built from
            // two columns, and a later row with the same key replaces the earlier node.
            string path = parentPath;
            if (ValueConverter.ToBoolean(sourceRow[StringTable.Get(-1167380515)]))
            {
                path = path + StringTable.Get(-1167382735) + ValueConverter.ToText(sourceRow[StringTable.Get(-1167386398)]);
                path = path.Trim('>');
                nodesByKey[ValueConverter.ToText(sourceRow[StringTable.Get(-1167383717)]) + StringTable.Get(-1167388858) + ValueConverter.ToText(sourceRow[StringTable.Get(-1167386398)])] = node;
            }
            // The path in Tag is stored into a detailTable column by AddNodeRow and is rewritten
            // or parsed by CloneNode, IsCopyableNode and CollectNodeTags.
            node.Tag = path;
            BuildTreeNodes(node, sourceTable, ValueConverter.ToText(sourceRow[StringTable.Get(-1167383480)]), path);

            parentNode.Nodes.Add(node);
        }
    }

    /// <summary>
    /// Flattens every root node and its descendants into detailTable, with lookupExisting true so
    /// values already present in factView are reused. BeginLoadData and EndLoadData bracket the
    /// bulk insert.
    /// </summary>
    private void BuildElementTable()
    {
        detailTable.BeginLoadData();
        // Ids restart at 1 for a full rebuild. Copies added later continue from the current loadedRowCount, so
        // their ids stay above existing ones and remain valid as primary keys.
        loadedRowCount = 0;
        for (int i = 0; i < mainTree.Nodes.Count; i++)
        {
            // Roots get parent id -1, which AddNodeRow treats as no parent. The root's third Name
            // segment is passed unchanged to every descendant as the structured name.
            AddNodeRows(mainTree.Nodes[i], -1, GetThirdSegment(mainTree.Nodes[i].Name), detailTable, true);
        }
        detailTable.EndLoadData();
    }

    private void AddNodeRows(Telerik.WinControls.UI.RadTreeNode node, int parentId, string structuredName, System.Data.DataTable table, bool lookupExisting)
    {
        // loadedRowCount is a running counter shared across the whole recursion, so ids are assigned
        // depth-first in pre-order. The value is captured before children are added because each
        // child advances loadedRowCount.
        AddNodeRow(node, loadedRowCount += 1, parentId, structuredName, table, lookupExisting);
        int nodeId = loadedRowCount;

        if (node.Nodes.Count > 0)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                // Example: starting from loadedRowCount 0, a root with children A (which has child
                // A1) and B gives ids root 1, A 2, A1 3 and B 4. A and B both carry parent id 1,
                // and A1 carries 2.
                AddNodeRows(node.Nodes[i], nodeId, structuredName, table, lookupExisting);
            }
        }
    }

    /// <summary>
    /// Builds one detailTable row from the node's Text, Name segments, Tag, Level, Index and
    /// GetNodePath. It then optionally copies mapping data, fills the per-member columns, and adds
    /// the row last so every column is set before the table checks keys and relations.
    /// </summary>
    private void AddNodeRow(Telerik.WinControls.UI.RadTreeNode node, int rowId, int parentId, string structuredName, System.Data.DataTable table, bool lookupExisting)
    {
        DataRow row = table.NewRow();
        row[StringTable.Get(-1167380602)] = rowId;
        // Root rows leave the parent column as DBNull, which the self relation built in
        // RebuildElementDataSet accepts as a row with no parent.
        if (parentId > 0)
        {
            row[StringTable.Get(-1167380597)] = parentId;
        }
        row[StringTable.Get(-1167386448)] = node.Text;
        row[StringTable.Get(-1167385722)] = GetFirstSegment(node.Name);
        row[StringTable.Get(-1167380582)] = structuredName;
        row[StringTable.Get(-1167386431)] = GetSecondSegment(node.Name);
        row[StringTable.Get(-1167380502)] = GetThirdSegment(node.Name);
        row[StringTable.Get(-1167380534)] = GetSeventhSegmentValue(node.Name);
        row[StringTable.Get(-1167380515)] = GetEighthSegmentValue(node.Name);
        row[StringTable.Get(-1167380945)] = GetFourthSegment(node.Name);
        row[StringTable.Get(-1167380486)] = ValueConverter.ToText(node.Tag);
        row[StringTable.Get(-1167380933)] = GetFifthSegment(node.Name);
        // Level and Index are stored here because ShiftSiblingPositions selects rows by them and
        // rebuilds the last path segment from the Index value.
        row[StringTable.Get(-1167380982)] = node.Level;
        row[StringTable.Get(-1167380966)] = node.Index;
        row[StringTable.Get(-1167380886)] = GetNodePath(node);
        if (!ValueConverter.ToBoolean(row[StringTable.Get(-1167380534)]) && !ValueConverter.ToBoolean(row[StringTable.Get(-1167380515)]))
        {
            // Same lookup as in BuildTreeNodes, keyed by Name segment six. Here more columns are
            // copied, and two of them join the mapped row's value with this row's Tag path text.
            DataRow mappedRow = dataSource.GetMappedColumnsTable().Rows.Find(ValueConverter.ToInt32(GetSixthSegmentValue(node.Name)));
            if (mappedRow != null)
            {
                row[StringTable.Get(-1167380867)] = mappedRow[StringTable.Get(-1167380867)];
                row[StringTable.Get(-1167380927)] = ValueConverter.ToText(mappedRow[StringTable.Get(-1167380927)]) + ValueConverter.ToText(row[StringTable.Get(-1167380486)]);
                row[StringTable.Get(-1167380907)] = string.Concat(mappedRow[StringTable.Get(-1167380907)], ValueConverter.ToText(row[StringTable.Get(-1167380486)]));
                row[StringTable.Get(-1167380811)] = mappedRow[StringTable.Get(-1167380811)];
                row[StringTable.Get(-1167380858)] = ValueConverter.ToInt32(mappedRow[StringTable.Get(-1167380858)]);
                row[StringTable.Get(-1167380844)] = ValueConverter.ToInt32(mappedRow[StringTable.Get(-1167380844)]);
                row[StringTable.Get(-1167382783)] = mappedRow[StringTable.Get(-1167382783)];
            }
            // Mirrors the fallback in BuildTreeNodes. The matched id goes into its own column, and
            // one column set above is overwritten with a different column from the matched row.
            if (mappedRow == null || !ValueConverter.ToBoolean(row[StringTable.Get(-1167380858)]))
            {
                if (ValueConverter.ToText(row[StringTable.Get(-1167386431)]) != StringTable.Get(-1167383423))
                {
                    mappedRow = FindFirstRow(dataSource.GetMappedColumnsTable(), StringTable.Get(-1167383302) + ValueConverter.ToText(row[StringTable.Get(-1167385722)]) + StringTable.Get(-1167383352));
                    if (mappedRow != null)
                    {
                        row[StringTable.Get(-1167380767)] = ValueConverter.ToInt32(mappedRow[StringTable.Get(-1167380867)]);
                        row[StringTable.Get(-1167382783)] = mappedRow[StringTable.Get(-1167380927)];
                    }
                }
            }
        }

        // FillMemberColumns reads the flags and key columns already written above, so it must run
        // after them and before Rows.Add.
        FillMemberColumns(row, lookupExisting);
        table.Rows.Add(row);
    }

    /// <summary>
    /// Rows with either flag set get no member columns. Every other row gets, for each member in
    /// columnTable, either the values of a matching factView row or fresh defaults. Whenever a
    /// member ends up with a value, the tree node at this row's path is highlighted.
    /// </summary>
    private void FillMemberColumns(DataRow row, bool lookupExisting)
    {
        if (ValueConverter.ToBoolean(row[StringTable.Get(-1167380534)]) || ValueConverter.ToBoolean(row[StringTable.Get(-1167380515)]))
        {
            return;
        }
        // There is one set of three columns per row of columnTable, named by prefix plus member name, so
        // the table must already contain those columns.
        for (int i = 0; i < columnTable.Rows.Count; i++)
        {
            DataRow roleRow = columnTable.Rows[i];
            string memberName = ValueConverter.ToText(roleRow[StringTable.Get(-1167381257)]);
            DataRow existingRow = null;
            if (lookupExisting)
            {
                // The match requires five of the row's fields plus the member name. With
                // lookupExisting false no search is made, so every member takes the default
                // branch.
                existingRow = FindFirstRow(factView, string.Concat(new string[]
                {
                    StringTable.Get(-1167382765), ValueConverter.ToText(row[StringTable.Get(-1167385722)]),
                    StringTable.Get(-1167382687), ValueConverter.ToText(row[StringTable.Get(-1167386431)]),
                    StringTable.Get(-1167382663), ValueConverter.ToText(row[StringTable.Get(-1167380502)]),
                    StringTable.Get(-1167382703), ValueConverter.ToText(row[StringTable.Get(-1167380945)]),
                    StringTable.Get(-1167382603), ValueConverter.ToText(row[StringTable.Get(-1167380486)]),
                    StringTable.Get(-1167382643), memberName,
                    StringTable.Get(-1167388884)
                }));
            }
            if (existingRow != null)
            {
                row[StringTable.Get(-1167380779) + memberName] = existingRow[StringTable.Get(-1167385645)];
                row[StringTable.Get(-1167384283) + memberName] = true;
                row[StringTable.Get(-1167380750) + memberName] = existingRow[StringTable.Get(-1167382555)];
                // These two shared columns are overwritten for each matching member, so when
                // several members match, the values from the last one remain.
                row[StringTable.Get(-1167385745)] = existingRow[StringTable.Get(-1167385745)];
                row[StringTable.Get(-1167385788)] = existingRow[StringTable.Get(-1167385788)];
                SetNodeHighlightByName(ValueConverter.ToText(row[StringTable.Get(-1167380886)]), true);
            }
            else
            {
                // A new GUID is generated per member, so rows added for copies never share these
                // identifiers with the rows they were copied from.
                row[StringTable.Get(-1167380779) + memberName] = System.Guid.NewGuid().ToString();
                row[StringTable.Get(-1167384283) + memberName] = false;
                row[StringTable.Get(-1167380750) + memberName] = DBNull.Value;
                string typeName = ValueConverter.ToText(row[StringTable.Get(-1167382551)]);
                if (SchemaLoader.IsNumericTypeName(typeName))
                {
                    // Unit and decimal places are filled only when empty, so values set by an
                    // earlier member in this loop or by a matched row are kept.
                    if (ValueConverter.IsEmpty(row[StringTable.Get(-1167385745)]))
                    {
                        row[StringTable.Get(-1167385745)] = dataSource.MapTypeName(typeName, defaultUnit);
                    }
                    if (ValueConverter.IsEmpty(row[StringTable.Get(-1167385788)]))
                    {
                        row[StringTable.Get(-1167385788)] = dataSource.MapDecimalPlaces(typeName, decimalPlaces);
                    }
                }
                // Both instanceTable and baseTable must have at least one row here, or the indexer
                // throws.
                DataRow instanceRow = instanceTable.Rows[0];
                DataRow contextRow = baseTable.Rows[0];
                dataSource.OnRowProcessed(row, instanceRow, contextRow, memberName, reportType);
                // OnRowProcessed may fill the member's value column. If it did, the member is
                // marked as having a value and the node is highlighted, just as for a matched row.
                if (!ValueConverter.IsEmpty(row[StringTable.Get(-1167380750) + memberName]))
                {
                    row[StringTable.Get(-1167384283) + memberName] = true;
                    SetNodeHighlightByName(ValueConverter.ToText(row[StringTable.Get(-1167380886)]), true);
                }
            }
        }
    }

    /// <summary>
    /// Selects rows by currentNode's Level and Index and the root's third Name segment, then keeps
    /// only rows whose path before its last separator equals currentNode's parent prefix, which
    /// makes them siblings under the same parent. Each kept row's Index moves by offset, and its
    /// path and its descendants' paths are rewritten.
    /// </summary>
    private void ShiftSiblingPositions(int offset)
    {
        DataRow[] rows = detailTable.Select(string.Concat(new object[]
        {
            StringTable.Get(-1167382536), currentNode.Level,
            StringTable.Get(-1167382583), currentNode.Index,
            StringTable.Get(-1167383005), GetThirdSegment(currentNode.RootNode.Name),
            StringTable.Get(-1167388884)
        }));
        string nodePath = GetNodePath(currentNode);
        int parentCut = nodePath.LastIndexOf(StringTable.Get(-1167382982));
        // With no separator in the path, the parent prefix is empty.
        string parentPrefix = parentCut >= 0 ? nodePath.Substring(0, parentCut) : string.Empty;
        for (int i = 0; i < rows.Length; i++)
        {
            string rowPath = ValueConverter.ToText(rows[i][StringTable.Get(-1167380886)]);
            if (rowPath.Substring(0, rowPath.LastIndexOf(StringTable.Get(-1167382982))) != parentPrefix)
            {
                continue;
            }
            rows[i].BeginEdit();
            rows[i][StringTable.Get(-1167380966)] = ValueConverter.ToInt32(rows[i][StringTable.Get(-1167380966)]) + offset;
            string path = ValueConverter.ToText(rows[i][StringTable.Get(-1167380886)]);
            // The Index column is updated first and the new last segment is taken from it. Writing
            // S for the separator, a path P S 3 becomes P S 4 when offset is 1.
            path = path.Substring(0, path.LastIndexOf(StringTable.Get(-1167382982))) + StringTable.Get(-1167382982) + ValueConverter.ToInt32(rows[i][StringTable.Get(-1167380966)]);
            // The old path is read from the row before UpdateIdentifierPath changes it, so the row
            // itself matches exactly and its children match by prefix.
            UpdateIdentifierPath(rows[i], ValueConverter.ToText(rows[i][StringTable.Get(-1167380886)]), path);
            rows[i].EndEdit();
        }
    }

    /// <summary>
    /// Rewrites a row's path from oldPath to newPath, then recurses into child rows through the
    /// self relation created in RebuildElementDataSet. A row matching neither case returns without
    /// visiting its children.
    /// </summary>
    private void UpdateIdentifierPath(DataRow row, string oldPath, string newPath)
    {
        string separator = StringTable.Get(-1167382982);
        string path = ValueConverter.ToText(row[StringTable.Get(-1167380886)]);
        if (path == oldPath)
        {
            row[StringTable.Get(-1167380886)] = newPath;
        }
        else if (path.StartsWith(oldPath + separator))
        {
            row.BeginEdit();
            row[StringTable.Get(-1167380886)] = newPath + separator + path.Substring(oldPath.Length + separator.Length);
            row.EndEdit();
        }
        else
        {
            return;
        }
        DataRow[] childRows = row.GetChildRows(StringTable.Get(-1167384293));
        if (childRows.Length > 0)
        {
            for (int i = 0; i < childRows.Length; i++)
            {
                UpdateIdentifierPath(childRows[i], oldPath, newPath);
            }
        }
    }

    /// <summary>
    /// Rebuilds secondLevelTree with two fixed top nodes, then two group nodes, then one node for
    /// each unitTable row except two excluded names. The node whose name equals defaultUnit is
    /// selected and given image 1. The two SetTreeSelectionHandlers calls, with true before and
    /// false after, bracket the rebuild.
    /// </summary>
    public void LoadElementTree()
    {
        SetTreeSelectionHandlers(true, secondLevelTree);
        selectedPropertyItems = new List<IPropertyListItem>();
        secondLevelTree.Nodes.Clear();
        Telerik.WinControls.UI.RadTreeNode node = new Telerik.WinControls.UI.RadTreeNode(StringTable.Get(-1167383038));
        node.Name = StringTable.Get(-1167383038);
        node.Image = iconList2.Images[0];
        secondLevelTree.Nodes.Add(node);
        selectedPropertyItems.Add(new PropertyItem(node.Text, node.Name));
        node = new Telerik.WinControls.UI.RadTreeNode(StringTable.Get(-1167383017));
        node.Name = StringTable.Get(-1167383017);
        node.Image = iconList2.Images[0];
        secondLevelTree.Nodes.Add(node);
        selectedPropertyItems.Add(new PropertyItem(node.Text, node.Name));
        Telerik.WinControls.UI.RadTreeNode firstGroup = new Telerik.WinControls.UI.RadTreeNode(StringTable.Get(-1167383014));
        firstGroup.Name = StringTable.Get(-1167383014);
        secondLevelTree.Nodes.Add(firstGroup);
        Telerik.WinControls.UI.RadTreeNode secondGroup = new Telerik.WinControls.UI.RadTreeNode(StringTable.Get(-1167382931));
        secondGroup.Name = StringTable.Get(-1167382931);
        secondLevelTree.Nodes.Add(secondGroup);
        for (int i = 0; i < unitTable.Rows.Count; i++)
        {
            DataRow scopeRow = unitTable.Rows[i];
            string name = ValueConverter.ToText(scopeRow[StringTable.Get(-1167381304)]);
            // Names are lowercased only for this exclusion check. The selection check against defaultUnit
            // compares case-sensitively.
            if (!(name.ToLower() == StringTable.Get(-1167382913)) && !(name.ToLower() == StringTable.Get(-1167382976)))
            {
                node = new Telerik.WinControls.UI.RadTreeNode(ValueConverter.ToText(scopeRow[StringTable.Get(-1167382953)]));
                node.Name = name;
                node.Image = iconList2.Images[0];
                // Flagged rows go under the second group. Group nodes themselves are not added to
                // selectedPropertyItems.
                if (ValueConverter.ToBoolean(scopeRow[StringTable.Get(-1167382874)]))
                {
                    secondGroup.Nodes.Add(node);
                }
                else
                {
                    firstGroup.Nodes.Add(node);
                }
                if (name == defaultUnit)
                {
                    node.Selected = true;
                    node.Image = iconList2.Images[1];
                }
                selectedPropertyItems.Add(new PropertyItem(node.Text, node.Name));
            }
        }
        secondLevelTree.ExpandAll();
        SetTreeSelectionHandlers(false, secondLevelTree);
    }

    /// <summary>
    /// One node per columnTable row, named by the same member-name column FillMemberColumns uses.
    /// When any node exists, the first is selected and given image 1; the true/false
    /// SetTreeSelectionHandlers calls bracket the rebuild as in LoadElementTree.
    /// </summary>
    public void LoadRoleTree()
    {
        SetTreeSelectionHandlers(true, categoryTree);
        categoryTree.Nodes.Clear();
        propertyItems = new List<IPropertyListItem>();
        for (int i = 0; i < columnTable.Rows.Count; i++)
        {
            Telerik.WinControls.UI.RadTreeNode node = new Telerik.WinControls.UI.RadTreeNode();
            DataRow roleRow = columnTable.Rows[i];
            node.Text = ValueConverter.ToText(roleRow[StringTable.Get(-1167381339)]);
            node.Name = ValueConverter.ToText(roleRow[StringTable.Get(-1167381257)]);
            node.Image = iconList2.Images[0];
            categoryTree.Nodes.Add(node);
            propertyItems.Add(new PropertyItem(node.Text, node.Name));
        }
        if (categoryTree.Nodes.Count > 0)
        {
            categoryTree.SelectedNode = categoryTree.Nodes[0];
            categoryTree.SelectedNode.Image = iconList2.Images[1];
        }
        categoryTree.ExpandAll();
        SetTreeSelectionHandlers(false, categoryTree);
    }

    /// <summary>
    /// One node per periodsTable row, and each row also goes into allPropertyItems. Several rows
    /// can be marked selected if they share the id that equals decimalPlaces.
    /// </summary>
    public void LoadContextTree()
    {
        SetTreeSelectionHandlers(true, thirdLevelTree);
        thirdLevelTree.Nodes.Clear();
        allPropertyItems = new List<IPropertyListItem>();
        for (int i = 0; i < periodsTable.Rows.Count; i++)
        {
            Telerik.WinControls.UI.RadTreeNode node = new Telerik.WinControls.UI.RadTreeNode();
            DataRow contextRow = periodsTable.Rows[i];
            node.Text = ValueConverter.ToText(contextRow[StringTable.Get(-1167382859)]);
            node.Name = ValueConverter.ToText(contextRow[StringTable.Get(-1167381285)]);
            node.Image = iconList2.Images[0];
            thirdLevelTree.Nodes.Add(node);
            allPropertyItems.Add(new PropertyItem(node.Text, node.Name));
            // node.Name holds the id as text. It is compared as an int against decimalPlaces to pick the
            // selected context.
            if (ValueConverter.ToInt32(contextRow[StringTable.Get(-1167381285)]) == decimalPlaces)
            {
                node.Selected = true;
                node.Image = iconList2.Images[1];
            }
        }
        thirdLevelTree.ExpandAll();
        SetTreeSelectionHandlers(false, thirdLevelTree);
    }

    /// <summary>
    /// CloneNode rewrites each copied Tag by replacing currentNode's Tag text with tag, so the copy
    /// and its descendants get paths under the new copy name.
    /// </summary>
    private Telerik.WinControls.UI.RadTreeNode InsertNodeCopy(string tag, Telerik.WinControls.UI.RadTreeNode parentNode)
    {
        Telerik.WinControls.UI.RadTreeNode copy = CloneNode(currentNode, tag);
        if (parentNode != null)
        {
            // The copy goes directly after currentNode. With a null parentNode, currentNode must not be a root node,
            // since currentNode.Parent is used.
            parentNode.Nodes.Insert(currentNode.Index + 1, copy);
        }
        else
        {
            currentNode.Parent.Nodes.Insert(currentNode.Index + 1, copy);
        }
        return copy;
    }

    /// <summary>
    /// Copies Text, Name and ImageIndex, and rewrites Tag by replacing every occurrence of
    /// currentNode's Tag text with tag. Children of the node being copied are always cloned. Deeper
    /// children are cloned when they have children of their own and segment eight is 0, or when
    /// IsCopyableNode accepts them.
    /// </summary>
    private Telerik.WinControls.UI.RadTreeNode CloneNode(Telerik.WinControls.UI.RadTreeNode source, string tag)
    {
        Telerik.WinControls.UI.RadTreeNode copy = new Telerik.WinControls.UI.RadTreeNode();
        copy.Text = source.Text;
        copy.Name = source.Name;
        copy.ImageIndex = source.ImageIndex;
        copy.Tag = ValueConverter.ToText(source.Tag).Replace(ValueConverter.ToText(currentNode.Tag), tag);
        for (int i = 0; i < source.Nodes.Count; i++)
        {
            Telerik.WinControls.UI.RadTreeNode child = source.Nodes[i];
            Telerik.WinControls.UI.RadTreeNode childCopy = null;
            if (child.Nodes.Count > 0 && GetEighthSegmentValue(child.Name) == 0)
            {
                // currentNode is swapped to the nested child so that the Replace at the top of the
                // recursive call rewrites tags relative to that child's own tag. It must be
                // restored afterwards because callers keep using currentNode as the node being copied.
                Telerik.WinControls.UI.RadTreeNode savedNode = currentNode;
                currentNode = child;
                childCopy = CloneNode(child, tag);
                currentNode = savedNode;
            }
            else if (IsCopyableNode(child) || object.ReferenceEquals(source, currentNode))
            {
                childCopy = CloneNode(child, tag);
            }
            if (childCopy != null)
            {
                // A copied child is dropped only when its segment eight is 1 and it ended up with
                // no children.
                if (GetEighthSegmentValue(childCopy.Name) != 1 || childCopy.Nodes.Count != 0)
                {
                    copy.Nodes.Add(childCopy);
                }
            }
        }
        return copy;
    }

    /// <summary>
    /// Takes the Tag text after the last occurrence of one marker, then cuts it at the first
    /// occurrence of another marker. It returns true only when the remaining part equals a fixed
    /// string.
    /// </summary>
    private bool IsCopyableNode(Telerik.WinControls.UI.RadTreeNode node)
    {
        if (node == null)
        {
            return false;
        }
        string tag = ValueConverter.ToText(node.Tag);
        if (tag.Contains(StringTable.Get(-1167383463)))
        {
            tag = tag.Substring(tag.LastIndexOf(StringTable.Get(-1167383463)) + 1);
        }
        tag = tag.Substring(0, tag.IndexOf(StringTable.Get(-1167388842)));
        if (tag == StringTable.Get(-1167383391))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gathers the tags of node and all its descendants into cachedLabel as a delimited list.
    /// detailTable keeps only the rows that pass a filter built around that list, by copying them
    /// out, clearing the table and merging them back. Finally the node is removed from its parent,
    /// so it must not be a root node.
    /// </summary>
    private void RemoveNodeWithRows(Telerik.WinControls.UI.RadTreeNode node)
    {
        cachedLabel = string.Empty;
        CollectNodeTags(node);
        // Replace runs in a loop because one pass can leave new occurrences of the pattern behind.
        while (cachedLabel.Contains(StringTable.Get(-1167382911)))
        {
            cachedLabel = cachedLabel.Replace(StringTable.Get(-1167382911), StringTable.Get(-1167388928));
        }
        cachedLabel = cachedLabel.Trim(',');
        cachedLabel = StringTable.Get(-1167388884) + cachedLabel.Replace(StringTable.Get(-1167388928), StringTable.Get(-1167382890)) + StringTable.Get(-1167388884);
        // When the list is in its fixed empty form, detailTable is left unchanged and only the
        // tree node is removed.
        if (cachedLabel != StringTable.Get(-1167388876))
        {
            detailTable.BeginLoadData();
            detailTable.DefaultView.RowFilter = StringTable.Get(-1167382884) + cachedLabel + StringTable.Get(-1167382795);
            System.Data.DataTable remainingRows = detailTable.DefaultView.ToTable();
            detailTable.Clear();
            // Merge restores the kept rows into the cleared table, and the RowFilter is then reset
            // so DefaultView shows all rows again.
            detailTable.Merge(remainingRows);
            detailTable.DefaultView.RowFilter = string.Empty;
            detailTable.EndLoadData();
        }
        node.Parent.Nodes.Remove(node);
    }

    /// <summary>
    /// Walks the subtree in pre-order and appends each Tag wrapped in delimiters. A tag already in
    /// the list is not added twice, though the walk still descends into that node's children.
    /// </summary>
    private void CollectNodeTags(Telerik.WinControls.UI.RadTreeNode node)
    {
        if (!cachedLabel.Contains(StringTable.Get(-1167388928) + ValueConverter.ToText(node.Tag) + StringTable.Get(-1167388928)))
        {
            cachedLabel = cachedLabel + StringTable.Get(-1167388928) + ValueConverter.ToText(node.Tag) + StringTable.Get(-1167388928);
        }
        for (int i = 0; i < node.Nodes.Count; i++)
        {
            CollectNodeTags(node.Nodes[i]);
        }
    }

    private string GetNextCopyName()
    {
        int number = 2;
        string name = StringTable.Get(-1167382787) + number;
        // Numbering starts at 2 and skips names already recorded in logBuffer. The chosen name is
        // recorded, so successive calls return increasing numbers.
        while (logBuffer.Contains(StringTable.Get(-1167388928) + name + StringTable.Get(-1167388928)))
        {
            number++;
            name = StringTable.Get(-1167382787) + number;
        }
        logBuffer = logBuffer + StringTable.Get(-1167388928) + name + StringTable.Get(-1167388928);
        return name;
    }

    /// <summary>
    /// The menu item's Tag gives the number of copies. Each pass builds a tag naming a fresh copy,
    /// inserts the copy after currentNode, shifts the later siblings, and adds rows for the copy
    /// under its parent's row. It then makes the copy currentNode, so the next copy lands after it.
    /// With a count of 0 no copy is made, but the grid is still rebuilt.
    /// </summary>
    private void OnAddCopiesClick(object sender, EventArgs e)
    {
        if (!insertRowItem.Enabled)
        {
            return;
        }
        Telerik.WinControls.UI.RadMenuItem menuItem = (Telerik.WinControls.UI.RadMenuItem)sender;
        int copyCount = ValueConverter.ToInt32(menuItem.Tag);
        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        // The grid is detached while detailTable changes in bulk; RecreateGrid replaces it
        // afterwards.
        gridView.DataSource = null;
        detailTable.BeginLoadData();
        for (int i = 0; i < copyCount; i++)
        {
            // The part of the Tag that ends with the first Name segment is swapped for the new
            // copy name plus that segment. Every other part of the path stays as it was.
            string oldPart = ExtractTagValue(ValueConverter.ToText(currentNode.Tag), GetFirstSegment(currentNode.Name)) + StringTable.Get(-1167388842) + GetFirstSegment(currentNode.Name);
            string newTag = ValueConverter.ToText(currentNode.Tag).Replace(oldPart, GetNextCopyName() + StringTable.Get(-1167388842) + GetFirstSegment(currentNode.Name));
            Telerik.WinControls.UI.RadTreeNode copy = InsertNodeCopy(newTag, null);
            // This runs while currentNode is still the original node, using its Level and Index. The copy's
            // rows are added afterwards, so they are not shifted again.
            ShiftSiblingPositions(1);
            // The parent row is looked up by the tree path of the copy's parent, and its id
            // becomes the parent id of the copy's rows.
            DataRow parentRow = FindFirstRow(detailTable, StringTable.Get(-1167382833) + GetNodePath(copy.Parent) + StringTable.Get(-1167388884));
            // lookupExisting false makes every member of the copied rows start from defaults
            // instead of values matched in factView.
            AddNodeRows(copy, ValueConverter.ToInt32(parentRow[StringTable.Get(-1167380602)]), GetThirdSegment(copy.RootNode.Name), detailTable, false);
            currentNode = copy;
        }
        detailTable.EndLoadData();
        RecreateGrid();
        this.Cursor = System.Windows.Forms.Cursors.Default;
    }

    private void OnRemoveCopyClick(object sender, EventArgs e)
    {
        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        ClearHistory();
        gridView.DataSource = null;
        // Positions are shifted before the node is removed, because ShiftSiblingPositions reads
        // currentNode's Level and Index from the tree.
        ShiftSiblingPositions(-1);
        // The removed node's rows are dropped and the node leaves the tree; currentNode still
        // refers to the detached node afterwards.
        RemoveNodeWithRows(currentNode);
        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        RecreateGrid();
        this.Cursor = System.Windows.Forms.Cursors.Default;
    }

    private void InitializeGrids()
    {
        InitializeGrid();
        ConfigureSecondaryGrid();
    }

    /// <summary>
    /// Replaces detailTable with a fresh copy in a new DataSet and restores the primary key on the
    /// id column and the self relation from id to parent id. The relation is cleared before the
    /// constraints because System.Data will not remove a constraint a relation still needs. Adding
    /// the relation enforces that each non-null parent id exists as an id, and GetChildRows in
    /// UpdateIdentifierPath depends on this relation.
    /// </summary>
    private void RebuildElementDataSet()
    {
        detailTable.AcceptChanges();
        dataSet.Relations.Clear();
        detailTable.Constraints.Remove(StringTable.Get(-1167384293));
        detailTable.Constraints.Clear();
        detailTable.PrimaryKey = null;
        dataSet.Tables.Clear();
        dataSet.Dispose();
        dataSet = new DataSet();
        // Clone copies only the schema, and Merge then brings in the rows after AcceptChanges, so
        // the new table starts with no pending changes.
        System.Data.DataTable copy = detailTable.Clone();
        copy.Merge(detailTable);
        detailTable.Dispose();
        detailTable = copy;
        detailTable.PrimaryKey = new DataColumn[] { detailTable.Columns[StringTable.Get(-1167380602)] };
        dataSet.Tables.Add(detailTable);
        dataSet.Relations.Add(new DataRelation(StringTable.Get(-1167384293), detailTable.Columns[StringTable.Get(-1167380602)], detailTable.Columns[StringTable.Get(-1167380597)]));
    }

    private void RecreateGrid()
    {
        // The old grid is disposed and the dataset rebuilt before the new grid is created. Event
        // handlers are attached to the new instance, and InitializeGrid runs after the grid is in
        // documentWindowTables.
        gridView.Dispose();
        gridView = null;
        documentWindowTables.Controls.Clear();
        RebuildElementDataSet();
        gridView = new Telerik.WinControls.UI.RadGridView();
        gridView.BackColor = Color.FromArgb(233, 240, 249);
        gridView.Cursor = System.Windows.Forms.Cursors.Default;
        gridView.Dock = System.Windows.Forms.DockStyle.Fill;
        gridView.Font = new System.Drawing.Font(StringTable.Get(-1167392691), 8.25f);
        gridView.ForeColor = Color.Black;
        gridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        gridView.Location = new Point(0, 0);
        gridView.MasterTemplate.AllowAddNewRow = false;
        gridView.MasterTemplate.AllowDragToGroup = false;
        gridView.MasterTemplate.AllowColumnReorder = false;
        gridView.MasterTemplate.EnableFiltering = true;
        // The same gridTemplate is added to each new grid as its child template.
        gridView.MasterTemplate.Templates.AddRange(new Telerik.WinControls.UI.GridViewTemplate[] { gridTemplate });
        gridView.Name = StringTable.Get(-1167385812);
        gridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
        gridView.RootElement.ForeColor = Color.Black;
        gridView.ShowGroupPanel = false;
        gridView.Size = new System.Drawing.Size(643, 584);
        gridView.TabIndex = 0;
        gridView.Text = StringTable.Get(-1167392201);
        // Each recreated grid gets its own event handlers, since the disposed grid took its
        // subscriptions with it.
        gridView.ValueChanged += new EventHandler(OnCheckBoxValueChanged);
        gridView.CellBeginEdit += new Telerik.WinControls.UI.GridViewCellCancelEventHandler(OnCellEditorActivated);
        gridView.CellEndEdit += new Telerik.WinControls.UI.GridViewCellEventHandler(OnCellValueChanged);
        gridView.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(FormatCellAppearance);
        gridView.EditorRequired += new Telerik.WinControls.UI.EditorRequiredEventHandler(OnEditorRequired);
        gridView.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(FormatRowHighlight);
        gridView.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(SyncTreeSelection);
        gridView.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(ReadCellColumn);
        gridView.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(OnContextMenuOpening);
        gridView.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(ProvideToolTip);
        documentWindowTables.Controls.Add(gridView);
        InitializeGrid();
    }
}
