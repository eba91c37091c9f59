/*
 * Loads an instance document from a file, indexes its contexts as period entries, and checks its
 * facts against a schema held by SchemaLoader, gathering each problem as a row in a shared issue
 * table. The constructor's order matters: it builds the issue table and the namespace manager,
 * stores the dates, loads the file, and then LoadContexts parses the contexts and uses those dates
 * to pick the current and prior range and instant entries. Validate loads the schema when needed
 * and passes the nodes found by a root query to ValidateNodes, which recurses into nested
 * elements. All checks report through AddIssue, which numbers rows from one shared counter.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;


public class ReportBase
{
    //--------------------------------------------
    // Properties
    //--------------------------------------------
    public SchemaLoader Validator = new SchemaLoader();
    /// <summary>
    /// Keyed by each context's id attribute; contexts that share an id overwrite each other, so the
    /// last one read wins.
    /// </summary>
    protected Dictionary<string, ReportParameters> periodEntries;
    /// <summary>
    /// Supplies the number of each issue row. It is never reset, so numbering continues across
    /// repeated Validate calls on the same instance.
    /// </summary>
    private int issueCount = 0;
    /// <summary>
    /// LoadContexts sets this to the range context whose start and end equal the report dates; it
    /// stays null when none matches. priorRange does the same for the prior period.
    /// </summary>
    protected ReportParameters currentRange;
    protected ReportParameters priorRange;
    /// <summary>
    /// The instant context generated on endDate; priorInstant holds the one generated on
    /// priorEndDate. Either stays null when no instant matches.
    /// </summary>
    protected ReportParameters currentInstant;
    protected ReportParameters priorInstant;
    /// <summary>
    /// InitializeIssueTable replaces this table in the constructor, so the table that callers
    /// receive is the unnamed one built there.
    /// </summary>
    protected DataTable issues = new DataTable(StringTable.Get(-1167371026));
    protected string reportId = string.Empty;
    protected DateTime startDate = new DateTime();
    protected DateTime endDate = new DateTime();
    /// <summary>
    /// These two are derived in LoadContexts from startDate and endDate; they are default values
    /// until the constructor has run.
    /// </summary>
    protected DateTime priorStartDate = new DateTime();
    protected DateTime priorEndDate = new DateTime();
    /// <summary>
    /// Built on the document's name table in the constructor; every XPath query on Document passes
    /// it so the registered prefix resolves.
    /// </summary>
    protected System.Xml.XmlNamespaceManager namespaceManager;

    /// <summary>
    /// Starts false for each new instance, so the constructor always loads the file.
    /// </summary>
    public bool IsLoaded = false;

    public XmlDocument Document = new XmlDocument();
    //---------------------
    // Methods
    //---------------------- 
    private DataAccessor dataAccessor = DatabaseFactory.CreateAccessor();
    /// <summary>
    /// Loads fileName into Document and parses its contexts. Exceptions from XmlDocument.Load, such
    /// as for a missing file or malformed XML, propagate out of the constructor.
    /// </summary>
    public ReportBase(string reportId, string fileName, DateTime startDate, DateTime endDate)
    {
        InitializeIssueTable();
        namespaceManager = new System.Xml.XmlNamespaceManager(Document.NameTable);
        namespaceManager.AddNamespace(StringTable.Get(-1167371021), StringTable.Get(-1167371065));
        this.startDate = startDate;
        this.endDate = endDate;
        this.reportId = reportId;
        if (IsLoaded == false)
        {
            Document.Load(fileName);
            IsLoaded = true;
        }

        // Must run after the dates are stored, because the prior period and the current and prior
        // entries are derived from them.
        LoadContexts();
    }

    /// <summary>
    /// Initializes the error table structure
    /// </summary>
    private void InitializeIssueTable()
    {
        // AddIssue writes to these six columns by the same string-table names, so a renamed column
        // here has to be renamed there too. The number and code columns hold integers; the others
        // hold strings.
        issues = new DataTable();
        DataColumn numberColumn = new DataColumn(StringTable.Get(-1167376496), typeof(int));
        DataColumn prefixColumn = new DataColumn(StringTable.Get(-1167376401));
        DataColumn emptyColumn = new DataColumn(StringTable.Get(-1167371089));
        DataColumn messageColumn = new DataColumn(StringTable.Get(-1167376390));
        DataColumn codeColumn = new DataColumn(StringTable.Get(-1167371129));
        DataColumn contextColumn = new DataColumn(StringTable.Get(-1167371116));
        issues.Columns.Add(numberColumn);
        issues.Columns.Add(prefixColumn);
        issues.Columns.Add(emptyColumn);
        issues.Columns.Add(messageColumn);
        issues.Columns.Add(codeColumn);
        issues.Columns.Add(contextColumn);
    }

    /// <summary>
    /// Initializes and populates context collection contents from the xml document.
    /// </summary>
    private void LoadContexts()
    {
        periodEntries = new Dictionary<string, ReportParameters>();
        System.Xml.XmlNodeList contextNodes = Document.SelectNodes(StringTable.Get(-1167370449), namespaceManager);
        for (int i = 0; i < contextNodes.Count; i++)
        {
            System.Xml.XmlNode contextNode = contextNodes[i];
            string contextId = GetAttributeValue(contextNode, StringTable.Get(-1167370481));
            System.Xml.XmlNodeList instantNodes = contextNode.SelectNodes(StringTable.Get(-1167370476), namespaceManager);
            // A context with an instant child becomes an Instant entry dated by that child's text.
            // Any other context is read as a date range and must have start and end children, each
            // with a text node as its first child.
            if (instantNodes.Count > 0)
            {
                System.Xml.XmlNode instantNode = instantNodes[0];
                ReportParameters instantEntry = new ReportParameters();
                instantEntry.SetReportType(Granularity.ReportType.Instant);
                instantEntry.SetGeneratedOn(ValueConverter.ToDateTime(instantNode.InnerText));
                instantEntry.SetTitle(contextId);
                periodEntries[contextId] = instantEntry;
            }
            else
            {
                System.Xml.XmlNodeList startNodes = contextNode.SelectNodes(StringTable.Get(-1167370379), namespaceManager);
                System.Xml.XmlNodeList endNodes = contextNode.SelectNodes(StringTable.Get(-1167370416), namespaceManager);
                System.Xml.XmlNode startNode = startNodes[0];
                System.Xml.XmlNode endNode = endNodes[0];
                ReportParameters rangeEntry = new ReportParameters();
                rangeEntry.SetReportType(Granularity.ReportType.DateRange);
                rangeEntry.SetStartDate(ValueConverter.ToDateTime(startNode.ChildNodes[0].Value));
                rangeEntry.SetEndDate(ValueConverter.ToDateTime(endNode.ChildNodes[0].Value));
                rangeEntry.SetTitle(contextId);
                periodEntries[contextId] = rangeEntry;
            }
        }

        // Counts the months of the report inclusively. For example, a report from January to March
        // of the same year gives 12*0 + 1 - 3 = -2, absolute value 2, plus 1 = 3, so the prior
        // period is shifted back three months and runs from October to December.
        int monthSpan = Math.Abs(12 * (startDate.Year - endDate.Year) + startDate.Month - endDate.Month) + 1;
        priorStartDate = startDate.AddMonths(-1 * monthSpan);
        priorEndDate = endDate.AddMonths(-1 * monthSpan);
        // When the report ends on the last day of its month, the prior end is moved to the last
        // day of its month too. For example, a report ending on the last day of a 28-day February
        // shifts back one month to the 28th of January, and 31 - 28 = 3 days are added to reach
        // the 31st.
        if (endDate.Day == DateTime.DaysInMonth(endDate.Year, endDate.Month))
        {
            priorEndDate = priorEndDate.AddDays(DateTime.DaysInMonth(priorEndDate.Year, priorEndDate.Month) - priorEndDate.Day);
        }
        // Dates are compared exactly, including the time of day. If several entries match, the
        // last one enumerated is kept.
        foreach (string key in periodEntries.Keys)
        {
            ReportParameters entry = periodEntries[key];
            if (entry.GetReportType() == Granularity.ReportType.DateRange)
            {
                if (entry.GetStartDate() == startDate && entry.GetEndDate() == endDate)
                {
                    currentRange = entry;
                }

                if (entry.GetStartDate() == priorStartDate && entry.GetEndDate() == priorEndDate)
                {
                    priorRange = entry;
                }
            }
            else
            {
                if (entry.GetGeneratedOn() == endDate)
                {
                    currentInstant = entry;
                }

                if (entry.GetGeneratedOn() == priorEndDate)
                {
                    priorInstant = entry;
                }
            }
        }
    }

    /// <summary>
    /// This method serves as a template for validation methods.
    /// </summary>
    /// <returns>Returns the error table for the given Xbrl inputs of this instance.</returns>
    public virtual DataTable Validate()
    {
        // The schema for reportId is loaded only when the validator says it is not loaded yet.
        if (Validator.IsLoaded == false)
        {
            Validator.LoadSchema(reportId);
        }

        DataTable elements = Validator.GetElementsTable();
        Validator.GetSimpleTypesTable();
        // Node checks run only when the schema has element rows; otherwise the issue table is
        // returned as it already stands.
        if (elements.Rows.Count > 0)
        {
            System.Xml.XmlNodeList rootNodes = Document.SelectNodes(StringTable.Get(-1167370319), namespaceManager);
            if (rootNodes.Count > 0)
            {
                ValidateNodes(rootNodes);
            }
        }

        // Returns the shared table itself, not a copy, so rows from earlier calls and from other
        // checks are included.
        return issues;
    }

    /// <summary>
    /// Validates the content of the given nodes against the schema.
    /// </summary>
    /// <param name="nodes">the nodelist of root.elements</param>
    public void ValidateNodes(System.Xml.XmlNodeList nodes)
    {
        System.Xml.XmlNode node;
        System.Data.DataRow elementRow = null;
        string elementName = string.Empty;
        DataTable elements = Validator.GetElementsTable();
        DataTable simpleTypes = Validator.GetSimpleTypesTable();
        object value = string.Empty;
        string query = StringTable.Get(-1167380996);
        // The lookup table is fetched through the data accessor on every call, including each
        // recursive call made for child nodes.
        DataTable lookupTable = dataAccessor.GetTable(query);
        string contextName = string.Empty;
        if (nodes.Count > 0)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                value = string.Empty;
                node = nodes[i];
                if (node.InnerText != null)
                {
                    value = node.InnerText;
                }

                // The lookup key is the node's prefix and local name joined by a separator.
                // Rows.Find needs the elements table to have a primary key in that form, and a
                // node with no matching row is skipped without any issue.
                elementName = ValueConverter.ToSafeString(node.Prefix) + StringTable.Get(-1167384139) + ValueConverter.ToSafeString(node.LocalName);
                elementRow = elements.Rows.Find(elementName);
                
                // The context column holds the parent's qualified name with colons turned into
                // underscores, the same change AddIssue makes to the prefix.
                contextName = node.ParentNode.Name.Replace(':', '_');
                if (elementRow != null)
                {
                    // The lowercased kind chooses the branch. One kind is treated as a container
                    // whose element children are date-checked and recursed into. Another kind must
                    // hold only text.
                    string kind = ValueConverter.ToSafeString(elementRow[StringTable.Get(-1167377972)]).ToLower();
                    if (kind == StringTable.Get(-1167377807))
                    {
                        // Collects one date per fact child: the generated-on date when the
                        // context's type string matches the compared value, otherwise the end
                        // date.
                        System.Collections.Generic.List<DateTime> dates = new System.Collections.Generic.List<DateTime>();
                        ReportParameters period;
                        System.Xml.XmlNode child = null;
                        string contextRef = string.Empty;
                        if (node.ChildNodes.Count > 0)
                        {
                            for (int j = 0; j < node.ChildNodes.Count; j++)
                            {
                                child = node.ChildNodes[j];
                                // An element child whose first child is not an element counts as a
                                // fact. An empty child also passes, since its null first child is
                                // not an XmlElement. A contextRef missing from periodEntries adds
                                // no date here.
                                if (child is XmlElement && !(child.ChildNodes[0] is XmlElement))
                                {
                                    contextRef = GetAttributeValue(child, StringTable.Get(-1167370355));
                                    if (!periodEntries.TryGetValue(contextRef, out period))
                                    {
                                        continue;
                                    }
                                    if (ValueConverter.ToSafeString(period.GetReportType()).ToLower() == StringTable.Get(-1167370342))
                                    {
                                        dates.Add(period.GetGeneratedOn());
                                    }
                                    else
                                    {
                                        dates.Add(period.GetEndDate());
                                    }
                                }
                            }

                            // Each adjacent pair of differing dates adds its own issue, so dates
                            // A, B, A give two issues. The message names the last child and
                            // contextRef that were scanned, not the pair that differed.
                            if (dates.Count > 1)
                            {
                                for (int k = 1; k < dates.Count; k++)
                                {
                                    if (dates[k] != dates[k - 1])
                                    {
                                        AddIssue(elementName, StringTable.Get(-1167370260) + child.Name + StringTable.Get(-1167370302) + contextRef + StringTable.Get(-1167370705), 0, contextName);
                                    }
                                }
                            }

                            // The children are checked by the same rules, so nested containers are
                            // validated to any depth.
                            ValidateNodes(node.ChildNodes);
                        }

                        // Every attribute on a container-kind node adds one code 0 issue.
                        foreach (System.Xml.XmlAttribute attribute in node.Attributes)
                        {
                            AddIssue(elementName, StringTable.Get(-1167370690) + attribute.Name + StringTable.Get(-1167370650), 0, contextName);
                        }
                    }
                    else if (kind == StringTable.Get(-1167377667) && node.ChildNodes.Count > 0 && !(node.ChildNodes[0] is System.Xml.XmlText))
                    {
                        // A node of this kind whose first child is not a text node is reported,
                        // and the continue skips all later checks for it, including the contextRef
                        // checks.
                        AddIssue(elementName, StringTable.Get(-1167370635), 0, contextName);
                        continue;
                    }

                    // When this schema column converts to true, the node is reported before any
                    // type checks run.
                    if (ValueConverter.ToBoolean(elementRow[StringTable.Get(-1167380534)]))
                    {
                        AddIssue(elementName, StringTable.Get(-1167370592), 0, contextName);
                    }

                    // Elements whose lowercased name contains the string-table fragment must have
                    // text matching the string-table pattern; a mismatch adds a code 23 issue.
                    if (elementName.ToLower().Contains(StringTable.Get(-1167370526)) && !System.Text.RegularExpressions.Regex.IsMatch(ValueConverter.ToSafeString(value), StringTable.Get(-1167370558)))
                    {
                        AddIssue(elementName, StringTable.Get(-1167370552) + GetAttributeValue(node, StringTable.Get(-1167370355)) + StringTable.Get(-1167382982), 23, contextName);
                    }

                    // Type checks run only when the schema gives a type name. The branches are
                    // tried in this order: GUID, numeric, null literal, the date type, and then
                    // the simple-type table.
                    string typeName = ValueConverter.ToSafeString(elementRow[StringTable.Get(-1167380933)]).ToLower();
                    if (ValueConverter.ToSafeString(typeName) != string.Empty)
                    {
                        if (SchemaLoader.IsGuidType(typeName))
                        {
                            // The filter string is built from the raw value once it parses as a
                            // GUID; otherwise nothing matches. The node is reported with code 3
                            // when no row matches.
                            Guid guidValue;
                            System.Data.DataRow[] matches = Guid.TryParse(ValueConverter.ToSafeString(value), out guidValue) ? lookupTable.Select(StringTable.Get(-1167365877) + ValueConverter.ToSafeString(value) + StringTable.Get(-1167388884)) : new System.Data.DataRow[0];
                            if (matches.GetLength(0) == 0)
                            {
                                // AddIssue returns the same shared table, so this assignment
                                // leaves issues referring to that table.
                                this.issues = AddIssue(elementName, StringTable.Get(-1167365787) + value + StringTable.Get(-1167365820) + GetAttributeValue(node, StringTable.Get(-1167370355)) + StringTable.Get(-1167382982), 3, contextName);
                            }
                        }
                        else if (SchemaLoader.IsNumericTypeName(typeName))
                        {
                            decimal parsed;
                            // decimal.TryParse(string, out) uses the current culture, so group and
                            // decimal separators are read according to the machine's locale;
                            // failure adds a code 4 issue.
                            if (!decimal.TryParse(node.InnerText, out parsed))
                            {
                                AddIssue(elementName, StringTable.Get(-1167365708) + GetAttributeValue(node, StringTable.Get(-1167370355)) + StringTable.Get(-1167382982), 4, contextName);
                            }

                            // GetAttributeValue returns an empty string when the attribute is
                            // absent, so a missing attribute and an empty one are reported in the
                            // same way.
                            if (ValueConverter.IsEmpty(GetAttributeValue(node, StringTable.Get(-1167365656))))
                            {
                                AddIssue(elementName, StringTable.Get(-1167365638) + GetAttributeValue(node, StringTable.Get(-1167370355)) + StringTable.Get(-1167382982), 0, contextName);
                            }

                            if (typeName == StringTable.Get(-1167366093))
                            {
                                // The substring starts after the separator found by the
                                // string-table lookup, but its length is taken from the position
                                // of '.'. More than two counted characters add a code 4 issue.
                                int separatorIndex = node.InnerText.IndexOf(StringTable.Get(-1167382982));
                                if (separatorIndex != -1)
                                {
                                    int decimalCount = node.InnerText.Substring(separatorIndex + 1, node.InnerText.Length - node.InnerText.IndexOf('.') - 1).Length;
                                    if (decimalCount > 2)
                                    {
                                        AddIssue(elementName, StringTable.Get(-1167366134) + GetAttributeValue(node, StringTable.Get(-1167370355)) + StringTable.Get(-1167382982), 4, contextName);
                                    }
                                }

                                string parentName = ValueConverter.ToSafeString(node.ParentNode.LocalName);
                                // Reported with code 2 only when the parent's local name is none
                                // of the three listed names and the attribute checked above,
                                // lowercased, differs from the fixed value.
                                if (parentName != StringTable.Get(-1167365979) && parentName != StringTable.Get(-1167365959) && parentName != StringTable.Get(-1167365898) && ValueConverter.ToSafeString(GetAttributeValue(node, StringTable.Get(-1167365656))).ToLower() != StringTable.Get(-1167365341))
                                {
                                    AddIssue(elementName, StringTable.Get(-1167365335) + GetAttributeValue(node, StringTable.Get(-1167370355)) + StringTable.Get(-1167382982), 2, contextName);
                                }
                            }
                        }
                        else if (SchemaLoader.IsNullLiteral(typeName))
                        {
                            // The text is lowercased and compared with two accepted values; any
                            // other text, including an empty string, adds a code 21 issue.
                            if (node.InnerText.ToLower() != StringTable.Get(-1167377112) && node.InnerText.ToLower() != StringTable.Get(-1167377089))
                            {
                                AddIssue(elementName, StringTable.Get(-1167365263) + GetAttributeValue(node, StringTable.Get(-1167370355)) + StringTable.Get(-1167382982), 21, contextName);
                            }
                        }
                        else if (typeName == StringTable.Get(-1167365199))
                        {
                            DateTime parsedDate = DateTime.Now;
                            // Uses the current culture; the initial DateTime.Now is always
                            // overwritten by TryParse and serves only as a placeholder.
                            if (!DateTime.TryParse(ValueConverter.ToSafeString(node.InnerText), out parsedDate))
                            {
                                AddIssue(elementName, StringTable.Get(-1167365236) + GetAttributeValue(node, StringTable.Get(-1167370355)) + StringTable.Get(-1167382982), 16, contextName);
                            }
                        }
                        else
                        {
                            // Type names not handled above are looked up in the simple-type table;
                            // a missing row or the excluded name skips the checks. One branch
                            // checks membership in a delimited list, and the other checks length
                            // and pattern.
                            DataRow simpleType = simpleTypes.Rows.Find(typeName);
                            if (simpleType != null && typeName != StringTable.Get(-1167365171))
                            {
                                if (SchemaLoader.HasSequenceMarker(ValueConverter.ToSafeString(simpleType[StringTable.Get(-1167377136)])))
                                {
                                    // Wrapping both the list and the value in the same delimiter D
                                    // makes Contains match whole entries only. For example, the
                                    // list x D yz becomes D x D yz D, and the value y becomes D y
                                    // D, which is not contained, so y is rejected.
                                    string allowedValues = StringTable.Get(-1167383428) + ValueConverter.ToSafeString(simpleType[StringTable.Get(-1167365597)]).ToLower() + StringTable.Get(-1167383428);
                                    value = StringTable.Get(-1167383428) + ValueConverter.ToSafeString(value).ToLower() + StringTable.Get(-1167383428);
                                    if (!allowedValues.Contains(ValueConverter.ToSafeString(value)))
                                    {
                                        AddIssue(elementName, StringTable.Get(-1167365580) + GetAttributeValue(node, StringTable.Get(-1167370355)) + StringTable.Get(-1167382982), 22, contextName);
                                    }
                                }
                                else
                                {
                                    // The stored length must be non-negative and equal to the
                                    // value's length. A length of 4 rejects both "123" and
                                    // "12345", and a negative stored length is always reported.
                                    if (ValueConverter.ToInt32(simpleType[StringTable.Get(-1167365506)]) < 0 || ValueConverter.ToSafeString(value).Length != ValueConverter.ToInt32(simpleType[StringTable.Get(-1167365506)]))
                                    {
                                        AddIssue(elementName, StringTable.Get(-1167365565) + ValueConverter.ToInt32(simpleType[StringTable.Get(-1167365506)]) + StringTable.Get(-1167365449) + GetAttributeValue(node, StringTable.Get(-1167370355)) + StringTable.Get(-1167382982), 23, contextName);
                                    }

                                    string pattern = string.Empty;
                                    // Names containing either fragment use a fixed pattern in
                                    // place of the schema's; an empty pattern skips the regex
                                    // check entirely.
                                    if (elementName.ToLower().Contains(StringTable.Get(-1167381440)) || elementName.ToLower().Contains(StringTable.Get(-1167365490)))
                                    {
                                        pattern = StringTable.Get(-1167365408);
                                    }
                                    else
                                    {
                                        pattern = ValueConverter.ToSafeString(simpleType[StringTable.Get(-1167365412)]);
                                    }

                                    if (ValueConverter.ToSafeString(pattern) != string.Empty && !System.Text.RegularExpressions.Regex.IsMatch(ValueConverter.ToSafeString(value), pattern))
                                    {
                                        AddIssue(elementName, StringTable.Get(-1167364818) + GetAttributeValue(node, StringTable.Get(-1167370355)), 23, contextName);
                                    }
                                }
                            }
                        }
                    }

                    // Every matched element that has a contextRef must name a known context of the
                    // expected type. An element without one is reported unless it is the container
                    // kind.
                    string nodeContextRef = GetAttributeValue(node, StringTable.Get(-1167370355));
                    if (nodeContextRef != string.Empty)
                    {
                        ReportParameters entry;
                        if (!periodEntries.TryGetValue(nodeContextRef, out entry))
                        {
                            AddIssue(elementName, StringTable.Get(-1167364752) + nodeContextRef + StringTable.Get(-1167364690), 0, contextName);
                        }
                        else
                        {
                            // expectedType is 1 when the schema column equals the same value that
                            // chose generated-on dates above, and 2 otherwise. It is cast to
                            // Granularity.ReportType to compare with the entry.
                            int expectedType = ValueConverter.ToInt32(ValueConverter.ToSafeString(elementRow[StringTable.Get(-1167378386)]).ToLower() == StringTable.Get(-1167370342) ? 1 : 2);
                            if (entry.GetReportType() != (Granularity.ReportType)expectedType)
                            {
                                AddIssue(elementName, StringTable.Get(-1167364681) + (expectedType == 1 ? StringTable.Get(-1167364623) : StringTable.Get(-1167364626)) + StringTable.Get(-1167364669), 0, contextName);
                            }
                        }
                    }
                    else if (nodeContextRef == string.Empty && ValueConverter.ToSafeString(elementRow[StringTable.Get(-1167377972)]).ToLower() != StringTable.Get(-1167377807))
                    {
                        AddIssue(elementName, StringTable.Get(-1167364653), 0, contextName);
                    }
                }
            }
        }
    }

    /// <summary>
    /// That if something is in the contexts then the context must be relevant for the xbrl that is being validated as well.
    /// </summary>
    /// <param name="prefix">the validation that failed</param>
    /// <param name="nodes">the nodelist for the xbrl</param>
    /// <param name="reportType">the type of date context that is relevant</param>
    public bool CheckMissingNodes(string prefix, System.Xml.XmlNodeList nodes, int reportType)
    {
        // For every context whose report type equals reportType, looks for a node whose contextRef
        // names it, and reports each context that no node references. The return value reflects
        // only the last context of that type and is false when no context has that type. The
        // context column gets the parent name of the last node scanned, or empty when nodes is
        // empty.
        string contextName = string.Empty;
        bool isIdentified = false;
        string contextRef = string.Empty;
        foreach (string contextId in periodEntries.Keys)
        {
            contextName = string.Empty;
            isIdentified = false;
            ReportParameters entry = periodEntries[contextId];
            if (reportType == (int)entry.GetReportType())
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    contextName = nodes[i].ParentNode.Name.Replace(':', '_');
                    contextRef = GetAttributeValue(nodes[i], StringTable.Get(-1167370355));
                    if (contextId == contextRef)
                    {
                        isIdentified = true;
                        break;
                    }
                }

                if (isIdentified == false)
                {
                    // Adds one code 3 issue for each context of the requested type that no node in
                    // the list references.
                    AddIssue(prefix, StringTable.Get(-1167365113) + contextId, 3, contextName);
                }
            }
        }

        return isIdentified;
    }

    /// <summary>
    /// negative values not allowed</summary>
    /// <param name="pre">prefix</param>
    /// <param name="nodes">the nodelist</param>
    /// <returns>result</returns>
    public bool CheckNegativeValues(string pre, System.Xml.XmlNodeList nodes)
    {
        string contextName = string.Empty;
        string contextRef = string.Empty;
        if (nodes.Count > 0)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                // Null entries are skipped. Each node whose text converts below zero adds a code 4
                // issue naming its contextRef, and the method returns true whatever it finds.
                if (nodes[i] != null && (ValueConverter.ToDouble(nodes[i].InnerText) < 0))
                {
                    contextName = nodes[i].ParentNode.Name.Replace(':', '_');
                    contextRef = GetAttributeValue(nodes[i], StringTable.Get(-1167370355));
                    AddIssue(pre, StringTable.Get(-1167365001) + contextRef, 4, contextName);
                }
            }
        }

        return true;
    }

    /// <summary>
    /// 0 is not allowed</summary>
    /// <param name="pre">prefix</param>
    /// <param name="nodes">the nodelist</param>
    /// <returns>result</returns>
    public bool CheckNonPositiveValues(string pre, System.Xml.XmlNodeList nodes)
    {
        string contextName = string.Empty;
        if (nodes.Count > 0)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                // Zero counts here as well: text converting to 0 or less adds a code 8 issue.
                if (ValueConverter.ToDouble(nodes[i].InnerText) <= 0)
                {
                    contextName = nodes[i].ParentNode.Name.Replace(':', '_');
                    string contextRef = GetAttributeValue(nodes[i], StringTable.Get(-1167370355));
                    AddIssue(pre, StringTable.Get(-1167364946) + contextRef, 8, contextName);
                }
            }
        }

        // Always true, so callers learn about failures only from the issue table.
        return true;
    }

    /// <summary>
    /// this method is used to add a new error as one found in the xbrl instance
    /// upon succesfull execution of this method a new row will be added to the error datatable.
    /// </summary>
    /// <param name="prefix">A unique string identifying the nature of the error</param>
    /// <param name="message">The errormessage</param>
    /// <param name="code">The code of the error</param>
    /// <param name="context">The name of the context that generated the error</param>
    /// <returns>DataTable</returns>
    protected DataTable AddIssue(string prefix, string message, int code, string context)
    {
        // The counter is incremented before the row is built, so the first issue is numbered 1.
        issueCount++;
        DataRow row = issues.NewRow();
        row[StringTable.Get(-1167376496)] = issueCount;
        // The prefix column gets colons turned into underscores, but the message substitution
        // below uses the prefix unchanged.
        row[StringTable.Get(-1167376401)] = prefix.Replace(':', '_');
        row[StringTable.Get(-1167371089)] = string.Empty;
        // Every occurrence of the string-table placeholder in the message is replaced with the
        // prefix.
        row[StringTable.Get(-1167376390)] = message.Replace(StringTable.Get(-1167364895), prefix);
        row[StringTable.Get(-1167371129)] = code;
        row[StringTable.Get(-1167371116)] = context;
        issues.Rows.Add(row);
        return issues;
    }

    /// <summary>
    /// This gets the attribute from the parameter in the name and returns it as a string
    /// </summary>
    /// <param name="node">The xml node</param>
    /// <param name="name">This is the name of the attribute</param>
    /// <returns>Attributevalue for the name param, an empty string if the attribute does not exist.</returns>
    protected string GetAttributeValue(System.Xml.XmlNode node, string name)
    {
        // XmlNode.Attributes is null for nodes without attributes, such as text nodes, so this
        // call expects an element. The indexer returns null for a missing attribute, which becomes
        // an empty string.
        System.Xml.XmlAttribute attributt = node.Attributes[name];
        if (attributt != null)
        {
            return attributt.Value;
        }
        else
        {
            return string.Empty;
        }
    }
}
