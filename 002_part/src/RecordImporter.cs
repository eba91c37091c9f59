/*
 * Customizes SchemaLoader's code generation. It maps type names and decimal places, decides for
 * each row and column whether an element is skipped, computes key names and column values, and
 * fills row values from header and period rows after a row is processed. GenerateCodeFile stores
 * the mode and filter flag, and when filtering it loads a keyed lookup table before handing off to
 * the base. IsExcluded reads that shared state, so GenerateCodeFile must set it first.
 * IsKnownType, IsUnknownType and IsSpecialType supply the type checks that IsExcluded applies
 * differently per generation mode.
 */
using System;
using System.Data;

public sealed class RecordImporter : SchemaLoader
{
    /// <summary>
    /// Set by GenerateCodeFile. IsExcluded consults it only for rows whose flag column for the
    /// current column is false.
    /// </summary>
    bool filterHierarchy;
    /// <summary>
    /// Reset to null on every GenerateCodeFile call and filled only when filtering is on.
    /// IsExcluded calls Find on it only while filterHierarchy is true, so the two must be set
    /// together.
    /// </summary>
    DataTable hierarchyTable;
    /// <summary>
    /// Initializes a new instance of the <see cref="RecordImporter"/> class.
    /// </summary>
    public RecordImporter()
    {
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="RecordImporter"/> class.
    /// </summary>
    /// <param name="caption"></param>
    public RecordImporter(string caption) : base(caption)
    {
    }

    /// <summary>
    /// Lowercases the name and compares it against fixed table strings. Three different names all
    /// map to the same result, and any unmatched name returns defaultType unchanged. A null
    /// typeName throws on ToLower.
    /// </summary>
    public override string MapTypeName(string typeName, string defaultType)
    {
        // A table string can only match here if it is itself lower case, since nothing lowercases
        // the right-hand side.
        typeName = typeName.ToLower();
        if (typeName == StringTable.Get(-1167355210))
            return StringTable.Get(-1167383038);
        if (typeName == StringTable.Get(-1167355198))
            return StringTable.Get(-1167348276);
        else if (typeName == StringTable.Get(-1167355261) || typeName == StringTable.Get(-1167355235) || typeName == StringTable.Get(-1167355160))
            return StringTable.Get(-1167383017);
        else
            return defaultType;
    }

    /// <summary>
    /// Returns 100 for one specific type name regardless of defaultLength. Every other name keeps
    /// the caller's default.
    /// </summary>
    public override int MapDecimalPlaces(string typeName, int defaultLength)
    {
        typeName = typeName.ToLower();
        if (typeName == StringTable.Get(-1167355198))
            return 100;
        return defaultLength;
    }

    /// <summary>
    /// Captures mode and filter in state that IsExcluded reads later, then delegates all actual
    /// generation to the base class with the same arguments.
    /// </summary>
    public override bool GenerateCodeFile(DataTable elementTable, DataTable headerTable, DataTable detailTable, DataTable contextTable, string templatePath, string outputPath, Granularity.GenerationMode mode, bool filter, string fileName, out string message)
    {
        // Cleared first so a run without filtering does not keep the table loaded by an earlier
        // filtered run.
        hierarchyTable = null;

        Mode = mode;
        filterHierarchy = filter;
        if ((filter))
        {
            DataAccessor accessor = DatabaseFactory.Create();
            var query = StringTable.Get(-1167348262);
            hierarchyTable = accessor.GetDataTable(query);
            // DataRowCollection.Find requires a primary key. Without this line the lookup in
            // IsExcluded would throw MissingPrimaryKeyException.
            hierarchyTable.PrimaryKey = new DataColumn[] { hierarchyTable.Columns[StringTable.Get(-1167348635)] };
        }
        return base.GenerateCodeFile(elementTable, headerTable, detailTable, contextTable, templatePath, outputPath, mode, filter, fileName, out message);
    }

    protected override ImportContext CreateXmlResolver()
    {
        return base.CreateXmlResolver();
    }

    /// <summary>
    /// Returns true to skip the element for this column. Checks run in a fixed order, and the first
    /// two can keep a row that the later flag check would otherwise exclude.
    /// </summary>
    protected override bool IsExcluded(DataRow row, string column)
    {
        // The flag column name is a fixed prefix plus the column name, so each output column has
        // its own flag.
        if (!ValueConverter.ToBoolean(row[StringTable.Get(-1167384283) + column]))
        {
            if (filterHierarchy)
            {
                if (!IsProcessed(row, column))
                {
                    // The element name goes through two string replacements so it matches the key
                    // format of hierarchyTable. Find returns null when no row has that key, and
                    // the row then falls through to the checks below.
                    if (hierarchyTable.Rows.Find((ValueConverter.ToText(row[StringTable.Get(-1167385722)])).Replace(StringTable.Get(-1167348621), StringTable.Get(-1167348668)).Replace(StringTable.Get(-1167348663), StringTable.Get(-1167348648))) != null)
                    {
                        return false;
                    }
                }
            }
        }
        // One specific element is always kept for the OutputNamespace column. This check runs
        // before the flag test, so it wins even when the row is unflagged or already processed.
        if (ValueConverter.ToText(row[StringTable.Get(-1167385722)]) == StringTable.Get(-1167348565))
        {
            if (column == OutputNamespace)
            {
                return false;
            }
        }

        // An unflagged row, or one IsProcessed reports for this column, is excluded unless one of
        // the earlier overrides already returned false.
        if (!ValueConverter.ToBoolean(row[StringTable.Get(-1167384283) + column]) || IsProcessed(row, column))
        {
            return true;
        }
        if (ValueConverter.ToBoolean(row[StringTable.Get(-1167384283) + column]) && ValueConverter.ToText(row[StringTable.Get(-1167386431)]).ToLower() == StringTable.Get(-1167383423).ToLower()) //elements from statement of cash flow can be duplicated
        {
            return true;
        }
        // In PL mode a row survives only if its type is known and its lowercased name is not in
        // SecondaryKeywords.
        if (Mode == Granularity.GenerationMode.PL)
        {
            // IndexOf compares against the lowercased name, so keyword entries match only if they
            // are stored in lower case.
            if (!IsKnownType(ValueConverter.ToText(row[StringTable.Get(-1167380502)])) || System.Array.IndexOf(ColumnCatalog.SecondaryKeywords, ValueConverter.ToText(row[StringTable.Get(-1167385722)]).ToLower()) > -1)
            {
                return true;
            }
        }
        // BalanceSheet mode uses the opposite type test. Special types pass in both modes, plain
        // known types pass only in PL, and types matching neither list pass only here.
        if (Mode == Granularity.GenerationMode.BalanceSheet)
        {
            if (!IsUnknownType(ValueConverter.ToText(row[StringTable.Get(-1167380502)])) || System.Array.IndexOf(ColumnCatalog.PrimaryKeywords, ValueConverter.ToText(row[StringTable.Get(-1167385722)]).ToLower()) > -1)
            {
                return true;
            }
        }
        // Any mode other than PL and BalanceSheet keeps every row that got past the flag checks.
        return false;
    }

    /// <summary>
    /// True for any type that is not known, or that is special. Because IsKnownType already
    /// includes the special types, a special type counts as both known and unknown.
    /// </summary>
    public bool IsUnknownType(string typeName)
    {
        typeName = typeName.ToLower();
        if (!IsKnownType(typeName) || IsSpecialType(typeName))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Matches nine fixed names, case-insensitively, plus every name IsSpecialType accepts.
    /// </summary>
    public bool IsKnownType(string typeName)
    {
        typeName = typeName.ToLower();
        if (typeName == StringTable.Get(-1167383931).ToLower() || typeName == StringTable.Get(-1167383254).ToLower() || typeName == StringTable.Get(-1167348593).ToLower() || typeName == StringTable.Get(-1167348534).ToLower() || typeName == StringTable.Get(-1167347950).ToLower() || typeName == StringTable.Get(-1167347793).ToLower() || typeName == StringTable.Get(-1167347771).ToLower() || typeName == StringTable.Get(-1167348194).ToLower() || typeName == StringTable.Get(-1167348036).ToLower() || IsSpecialType(typeName))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Matches seventeen fixed names, case-insensitively. The first of them is also the value
    /// OnRowProcessed tests the type column against.
    /// </summary>
    public bool IsSpecialType(string typeName)
    {
        typeName = typeName.ToLower();
        if (typeName == StringTable.Get(-1167360449).ToLower() || typeName == StringTable.Get(-1167348018).ToLower() || typeName == StringTable.Get(-1167351444).ToLower() || typeName == StringTable.Get(-1167351411).ToLower() || typeName == StringTable.Get(-1167351762).ToLower() || typeName == StringTable.Get(-1167351688).ToLower() || typeName == StringTable.Get(-1167351678).ToLower() || typeName == StringTable.Get(-1167351608).ToLower() || typeName == StringTable.Get(-1167351010).ToLower() || typeName == StringTable.Get(-1167350946).ToLower() || typeName == StringTable.Get(-1167350812).ToLower() || typeName == StringTable.Get(-1167351243).ToLower() || typeName == StringTable.Get(-1167351173).ToLower() || typeName == StringTable.Get(-1167351153).ToLower() || typeName == StringTable.Get(-1167351077).ToLower() || typeName == StringTable.Get(-1167350411).ToLower() || typeName == StringTable.Get(-1167350378).ToLower())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Replaces one fixed substring of a row's text column with a string built around the column
    /// name. If the substring is absent, the text comes back unchanged.
    /// </summary>
    protected override string GetKeyName(DataRow row, string column)
    {
        return ValueConverter.ToText(row[StringTable.Get(-1167380486)]).Replace(StringTable.Get(-1167388842), StringTable.Get(-1167388850) + column + StringTable.Get(-1167350308));
    }

    /// <summary>
    /// Chooses the value written for a column. For the special element it returns a fixed string
    /// depending on Mode. Otherwise it formats the raw column value according to the type recorded
    /// in typeRow.
    /// </summary>
    protected override string GetColumnSource(DataRow row, DataRow typeRow, string column)
    {
        if (ValueConverter.ToText(row[StringTable.Get(-1167385722)]) == StringTable.Get(-1167348565))
        {
            // For the special element in any mode other than BalanceSheet or PL, neither branch
            // returns, so the raw value at the end is used.
            if (Mode == Granularity.GenerationMode.BalanceSheet)
            {
                return StringTable.Get(-1167362739);
            }
            else if (Mode == Granularity.GenerationMode.PL)
            {
                return StringTable.Get(-1167350747);
            }
        }
        else
        {
            if (SchemaLoader.IsNullLiteral(ValueConverter.ToText(typeRow[StringTable.Get(-1167380933)])))
            {
                // A type that IsNullLiteral accepts yields the raw value lowercased.
                return ValueConverter.ToText(row[StringTable.Get(-1167380750) + column]).ToLower();
            }
            else if (SchemaLoader.IsCharacterType(ValueConverter.ToText(typeRow[StringTable.Get(-1167380933)])))
            {
                // Divides by 100 and rounds to two places using banker's rounding, so 12345 gives
                // 123.45 and 1234.5 gives 12.34. ToString uses the current culture's decimal
                // separator.
                return (Math.Round((ValueConverter.ToDecimal(row[StringTable.Get(-1167380750) + column]) / 100M), 2)).ToString();
            }
        }
        // Fallback for every case not returned above: the raw text of the value column for this
        // column.
        return ValueConverter.ToText(row[StringTable.Get(-1167380750) + column]);
    }

    /// <summary>
    /// No decoration is applied, and the value passes through unchanged.
    /// </summary>
    protected override string DecorateColumn(DataRow row, DataRow typeRow, string column, string value)
    {
        return value;
    }

    /// <summary>
    /// Acts only on rows whose type column equals the first special type name. It picks a branch by
    /// lowercased element name, and the first matching name wins. Most branches write only for the
    /// OutputNamespace column, and only when the source header or period field is not empty. Other
    /// rows and columns are left as they are.
    /// </summary>
    public override void OnRowProcessed(DataRow row, DataRow headerRow, DataRow periodRow, string column, Granularity.ReportScope scope)
    {
        string elementName = ValueConverter.ToText(row[StringTable.Get(-1167385722)]).ToLower();
        if (ValueConverter.ToText(row[StringTable.Get(-1167380582)]).ToLower() == StringTable.Get(-1167360449).ToLower())
        {
            if (elementName == StringTable.Get(-1167350779).ToLower() && column == OutputNamespace)
            {
                if (!ValueConverter.IsEmpty(headerRow[StringTable.Get(-1167374990)]))
                {
                    row[StringTable.Get(-1167380750) + column] = ValueConverter.ToText(headerRow[StringTable.Get(-1167374990)]);
                }
            }
            else if (elementName == StringTable.Get(-1167350757).ToLower() && column == OutputNamespace)
            {
                if (!ValueConverter.IsEmpty(headerRow[StringTable.Get(-1167381440)]))
                {
                    row[StringTable.Get(-1167380750) + column] = ValueConverter.ToText(headerRow[StringTable.Get(-1167381440)]);
                }
            }
            else if (elementName == StringTable.Get(-1167350713).ToLower() && column == OutputNamespace)
            {
                if (!ValueConverter.IsEmpty(headerRow[StringTable.Get(-1167374570)]))
                {
                    row[StringTable.Get(-1167380750) + column] = ValueConverter.ToText(headerRow[StringTable.Get(-1167374570)]);
                }
            }
            else if (elementName == StringTable.Get(-1167350614).ToLower() && column == OutputNamespace)
            {
                if (!ValueConverter.IsEmpty(headerRow[StringTable.Get(-1167374487)]))
                {
                    if (column == OutputNamespace)
                    {
                        row[StringTable.Get(-1167380750) + column] = ValueConverter.ToText(headerRow[StringTable.Get(-1167374487)]);
                    }
                }
            }
            else if (elementName == StringTable.Get(-1167350627).ToLower() && column == OutputNamespace)
            {
                if (!ValueConverter.IsEmpty(headerRow[StringTable.Get(-1167350544)]))
                {
                    row[StringTable.Get(-1167380750) + column] = ValueConverter.ToText(headerRow[StringTable.Get(-1167350544)]);
                }
            }
            else if (elementName == StringTable.Get(-1167360353).ToLower())
            {
                // Unlike most branches, this fixed value is written for every column.
                row[StringTable.Get(-1167380750) + column] = StringTable.Get(-1167350579);
            }
            else if (elementName == StringTable.Get(-1167360306).ToLower())
            {
                // The OutputNamespace column receives the period date, and every other column
                // receives the same date one year earlier, both formatted with one fixed format
                // string.
                if (!ValueConverter.IsEmpty((periodRow[StringTable.Get(-1167378146)])))
                {
                    if (column == OutputNamespace)
                    {
                        row[StringTable.Get(-1167380750) + column] = ValueConverter.ToDateTime((periodRow[StringTable.Get(-1167378146)])).ToString(StringTable.Get(-1167377448));
                    }
                    else
                    {
                        var ns = ValueConverter.ToDateTime((periodRow[StringTable.Get(-1167378146)]));
                        ns = ns.AddYears(-1);
                        row[StringTable.Get(-1167380750) + column] = ns.ToString(StringTable.Get(-1167377448));
                    }
                }
            }
            else if (elementName == StringTable.Get(-1167363785).ToLower())
            {
                // Same split as the branch above, applied to a different period field. This branch
                // writes without first checking the field for emptiness.
                if (column == OutputNamespace)
                {
                    row[StringTable.Get(-1167380750) + column] = ValueConverter.ToDateTime((periodRow[StringTable.Get(-1167378068)])).ToString(StringTable.Get(-1167377448));
                }
                else
                {
                    var ns = ValueConverter.ToDateTime((periodRow[StringTable.Get(-1167378068)]));
                    ns = ns.AddYears(-1);
                    row[StringTable.Get(-1167380750) + column] = ns.ToString(StringTable.Get(-1167377448));
                }
            }
            else if (elementName == StringTable.Get(-1167350563).ToLower() && column == OutputNamespace)
            {
                // Writes the name of the ReportScope enum value the caller passed.
                row[StringTable.Get(-1167380750) + column] = scope.ToString();
            }
            else if (elementName == StringTable.Get(-1167350006).ToLower() && column == OutputNamespace)
            {
                row[StringTable.Get(-1167380750) + column] = StringTable.Get(-1167366816);
            }
            else if (elementName == StringTable.Get(-1167349892).ToLower() && column == OutputNamespace)
            {
                if (!ValueConverter.IsEmpty(periodRow[StringTable.Get(-1167349847)]))
                {
                    row[StringTable.Get(-1167380750) + column] = ValueConverter.ToText(periodRow[StringTable.Get(-1167349847)]);
                }
            }
            else if (elementName == StringTable.Get(-1167349832).ToLower() && column == OutputNamespace)
            {
                if (!ValueConverter.IsEmpty(periodRow[StringTable.Get(-1167349861)]))
                {
                    row[StringTable.Get(-1167380750) + column] = ValueConverter.ToText(periodRow[StringTable.Get(-1167349861)]);
                }
            }
            else if (elementName == StringTable.Get(-1167349782).ToLower() && column == OutputNamespace)
            {
                if (!ValueConverter.IsEmpty(periodRow[StringTable.Get(-1167349816)]))
                {
                    row[StringTable.Get(-1167380750) + column] = ValueConverter.ToText(periodRow[StringTable.Get(-1167349816)]);
                }
            }
            else if (elementName == StringTable.Get(-1167349797).ToLower() && column == OutputNamespace)
            {
                if (!ValueConverter.IsEmpty(periodRow[StringTable.Get(-1167350265)]))
                {
                    row[StringTable.Get(-1167380750) + column] = ValueConverter.ToText(periodRow[StringTable.Get(-1167350265)]);
                }
            }
        }
    }

}
