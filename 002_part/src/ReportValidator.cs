/*
 * Validates an XML report held in the inherited Document against rules stored in a database table
 * and in catalog tables, recording findings through AddIssue into the inherited issues table.
 * Validate first calls HasMissingSettings, which fills in default instant contexts and loads the
 * basis, option and filing-category fields. If anything is missing, validation stops there.
 * Otherwise each rule row is dispatched by its label to a check that queries Document with the
 * prefixes registered in the constructor. Three later passes check context usage, current/prior
 * context pairing and calculation totals, and the result is sorted and numbered before it is
 * returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Xml;

/// <summary>
/// Most shared inputs come from the base: Document, issues, periodEntries and the four contexts
/// currentInstant, currentRange, priorInstant and priorRange. The private fields below are filled
/// by HasMissingSettings and read by the rule filters.
/// </summary>
internal sealed class ReportValidator : ReportBase
{
	/// <summary>
	/// Starts empty and is replaced in HasMissingSettings by one of two table strings. Every filter
	/// converts it with ValueConverter.ToInt32 and compares the result with 0 or 1 to decide
	/// whether IsUnknownType or IsKnownType must hold for a concept.
	/// </summary>
	private string reportingBasis = string.Empty;
	/// <summary>
	/// Taken from the first child node's Value of a query in the currentRange context. It is
	/// compared in lower case to choose branches in several rules and in the context pass.
	/// </summary>
	private string filingCategory = string.Empty;
	/// <summary>
	/// primaryOption and statementOption are set only on one basis path, and secondaryOption only
	/// on the other, so the unused ones stay empty. IsOptionExcluded and the calculation pass
	/// compare them in lower case.
	/// </summary>
	private string primaryOption = string.Empty;
	private string secondaryOption = string.Empty;
	private string statementOption = string.Empty;
	/// <summary>
	/// Scratch text that is cleared and rebuilt for each node in the child-name rule before the
	/// issue message uses it.
	/// </summary>
	private string missingMembers = string.Empty;
	/// <summary>
	/// Set to empty before the context passes and passed as the related-element argument of their
	/// issues, so those rows carry no parent name.
	/// </summary>
	private string emptyReference = string.Empty;
	/// <summary>
	/// Created once per instance. Validate uses it for the single query that returns the rule rows.
	/// </summary>
	private DataAccessor dataAccessor = DatabaseFactory.Create();

	/// <summary>
	/// Validator is given a fresh RecordImporter here. Validate later reads its element,
	/// mapped-column and relation tables, so it must be set before Validate runs.
	/// </summary>
	public ReportValidator(string taxonomyVersion, string businessProfileSector, DateTime reportFromdate, DateTime reportToDate)
	: base(taxonomyVersion, businessProfileSector, reportFromdate, reportToDate)
	{
		// The namespace manager shares Document's name table. All prefixed XPath queries below depend on
		// these prefixes being registered here.
		Validator = new RecordImporter();
		namespaceManager = new XmlNamespaceManager(Document.NameTable);
		namespaceManager.AddNamespace(StringTable.Get(-1167371021), StringTable.Get(-1167371065));
		namespaceManager.AddNamespace(StringTable.Get(-1167364868), StringTable.Get(-1167364928));
		namespaceManager.AddNamespace(StringTable.Get(-1167364302), StringTable.Get(-1167364348));
	}

	/// <summary>
	/// Returns the issues table unchanged when settings are missing. Otherwise it runs every rule
	/// and pass and returns a sorted, renumbered copy.
	/// </summary>
	public override DataTable Validate()
	{
		// The early return skips base.Validate, all rules and the final sort and numbering, so the
		// rows recorded by HasMissingSettings come back unnumbered.
		if (HasMissingSettings() == true)
			return issues;
		// Runs only after HasMissingSettings has set the defaults for currentInstant and
		// priorInstant. Its return value is not used here.
		base.Validate();
		// A separate importer used only for IsUnknownType and IsKnownType classification; the
		// metadata tables come from Validator.
		RecordImporter importer = new RecordImporter();

		string rulesQuery = StringTable.Get(-1167364236);
		// Each returned row is one rule: a label selecting the check, the concept name, and
		// optional related-concept columns that individual cases read.
		DataTable validationRulesTable = dataAccessor.GetDataTable(rulesQuery);

		// rulesTable is searched with Rows.Find, which needs a primary key on the table.
		// validationMessageTable feeds the calculation pass, and specialConditionTable feeds the
		// short-name lookup and both context passes.
		DataTable rulesTable = Validator.GetElementsTable();
		DataTable validationMessageTable = Validator.GetMappedColumnsTable();
		DataTable specialConditionTable = Validator.GetRelationsTable();
		// Called for its effect; the returned table is not kept.
		Validator.GetSimpleTypesTable();

		// element is reassigned for every rule and by some cases; elements1 to elements3 hold
		// lookups of related concepts within a case.
		XmlNodeList element = null;
		XmlNodeList elements1 = null;
		XmlNodeList elements2;
		XmlNodeList elements3;

		DataRow rulesrow = null;

		// Captured once, so every date comparison in this run uses the same current time however
		// long the rules take.
		DateTime dt = DateTime.Now;
		string tableName = string.Empty;
		string tableShortName = string.Empty;
		int rulesType = 0;
		string rulesLabel = string.Empty;
		string elementId = string.Empty;
		string relatedConceptId;
		string shortName = string.Empty;
		string relatedElementId = string.Empty;
		string label;
		string contextId;
		string errorValue;
		string dateList;
		string balanceContexts;
		string[] conceptsArray;
		string[] childNames;
		string[] contextIds;
		bool instantElements;
		bool isPresent;
		int months;
		DateTime dateCheck, endDate, latestDate;
		decimal percentageValue;
		decimal expenseTotal, incomeTotal;
		decimal expenseBalance, incomeBalance, otherBalance;
		decimal varType1Total, varType2Total, varType3Total;
		Dictionary<string, decimal> percentageTotals;
		ArrayList percentageConcepts;
		List<string> values;

		if (validationRulesTable.Rows.Count > 0)
		{
			// Rules run in the row order of the query, and issues are recorded in that order until
			// the final sort.
			for (int i = 0; i < validationRulesTable.Rows.Count; i++)
			{
				// Reset so that a value from the previous rule cannot leak into a case that reads
				// elementId before assigning it.
				elementId = string.Empty;
				label = string.Empty;

				label = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167364272)]);
				tableName = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167378047)]);

				// Colons become underscores to match the key format of rulesTable; for example, a
				// concept named a:b is looked up as a_b. A rule whose concept has no row is
				// skipped without an issue.
				rulesrow = rulesTable.Rows.Find(tableName.Replace(':', '_'));
				if (rulesrow != null)
				{
					// Type 1 rules are evaluated against the currentInstant context title, and all other rules
					// against currentRange.
					rulesType = (ValueConverter.ToText(rulesrow[StringTable.Get(-1167378386)]).ToLower() == StringTable.Get(-1167370342) ? 1 : 2);

					// rulesLabel is the title of the context the rule is judged against. Several
					// cases compare node context ids with it.
					rulesLabel = ValueConverter.ToText(rulesType == 1 ? currentInstant.GetTitle() : currentRange.GetTitle());

					// Used by the sum and balance cases as the first step of their query paths,
					// and by one presence case as the concept to look for.
					tableShortName = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167380486)]);

					// The boolean column chooses which of two fixed XPath prefixes the concept
					// name is appended to. The same column later chooses between parent-relative
					// and document-wide lookups in one case. element holds the rule's nodes for
					// the switch below.
					if (ValueConverter.ToBoolean(rulesrow[StringTable.Get(-1167378369)]))
						element = Document.SelectNodes(StringTable.Get(-1167364181) + tableName, namespaceManager);
					else
						element = Document.SelectNodes(StringTable.Get(-1167364217) + tableName, namespaceManager);

					// Select returns the relation rows for this concept, and indexing [0] requires
					// at least one; with none, IndexOutOfRangeException is thrown. The short name
					// read here drives the type filter and IsOptionExcluded.
					shortName = ValueConverter.ToText(specialConditionTable.Select(StringTable.Get(-1167364206) + tableName.Replace(':', '_') + StringTable.Get(-1167388884))[0][StringTable.Get(-1167383717)]);

					// A rule applies only when the short name's classification matches
					// reportingBasis: IsUnknownType with basis 0, or IsKnownType with basis 1. Any
					// other combination skips the rule silently. The same test is repeated in the
					// later passes.
					if ((importer.IsUnknownType(shortName) && ValueConverter.ToInt32(reportingBasis) == 0) || (importer.IsKnownType(shortName) && ValueConverter.ToInt32(reportingBasis) == 1))
					{
						if (ValueConverter.ToText(tableName) != string.Empty)
						{
							// Each guard compares label with one table string, and the first match
							// wins. A label that matches none falls to default and does nothing. A
							// continue inside a case skips to the next rule row, not just out of
							// the switch.
							switch (label)
							{
								case string rule when rule == StringTable.Get(-1167364121):
									// continue leaves both the switch and this iteration of the
									// rule loop, so no issue is recorded for an excluded option.
									if (IsOptionExcluded(importer, shortName))
										continue;

									CheckMissingNodes(tableName, element, rulesType);
									break;
								case string rule when rule == StringTable.Get(-1167364105):
									contextId = string.Empty;
									if (IsOptionExcluded(importer, shortName))
										continue;

									// Every node whose context differs from the rule's context
									// title is reported with its parent name. The break after the
									// loop stops the not-found issue below from also being added.
									if (element.Count > 0)
									{
										for (int j = 0; j < element.Count; j++)
										{
											relatedElementId = element[j].ParentNode.Name.Replace(':', '_');
											// The context id is read from the same fixed attribute
											// name through GetAttributeValue everywhere in this
											// method.
											contextId = GetAttributeValue(element[j], StringTable.Get(-1167370355));

											if (rulesType == 1)
											{
												if (currentInstant.GetTitle() != contextId)
													AddIssue(tableName, string.Concat(StringTable.Get(-1167367316), currentInstant.GetTitle()), 3, relatedElementId);
											}
											else if (currentRange.GetTitle() != contextId)
											{
												AddIssue(tableName, string.Concat(StringTable.Get(-1167367316), currentRange.GetTitle()), 3, relatedElementId);
											}
										}
										break;
									}

									// Reached only when the concept has no nodes at all. The
									// related element is empty because there is no parent to name.
									AddIssue(tableName, StringTable.Get(-1167367335), 3, string.Empty);
									break;
								case string rule when rule == StringTable.Get(-1167364150):
									// Presence rule: any node satisfies it, and the issue is
									// recorded only when the concept is absent.
									if (element.Count > 0)
										break;

									issues = AddIssue(tableName, StringTable.Get(-1167367266), 3, string.Empty);
									break;
								case string rule when rule == StringTable.Get(-1167364569):
									instantElements = false;
									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									// The related-concept column is a comma-separated list.
									// string.Split returns at least one element, even for empty
									// text.
									conceptsArray = ValueConverter.ToText(elementId).Split(new char[] { ',' });

									if (conceptsArray.Length <= 0)
										break;

									// elements1 is the same query on every pass, so the outcome
									// depends only on whether some listed concept exists and
									// whether the first node of the rule's concept has child
									// nodes. A childless first node sets the flag; a node with
									// children clears it and ends the loop.
									for (int j = 0; j < conceptsArray.Length; j++)
									{
										// Overwrites element with the listed concept's nodes.
										// Later rules are not affected because each rule reselects
										// element before the switch.
										element = Document.SelectNodes(StringTable.Get(-1167364217) + conceptsArray[j], namespaceManager);

										if (element.Count > 0)
										{
											elements1 = Document.SelectNodes(StringTable.Get(-1167364217) + tableName, namespaceManager);

											if (elements1.Count > 0)
											{
												if (elements1[0].ChildNodes.Count == 0)
												{
													instantElements = true;
												}
												else
												{
													instantElements = false;
													break;
												}
											}
										}
									}

									// Example: with the list a,b, if a is present and the first
									// node of the rule's concept has no children, the flag is true
									// and one issue is recorded. If that node has children, no
									// issue is recorded.
									if (instantElements == false)
										break;

									issues = AddIssue(tableName, StringTable.Get(-1167367645), 3, string.Empty);
									break;
								case string rule when rule == StringTable.Get(-1167364559):
									if (element.Count <= 0)
										break;

									// For each node, the related concept must exist with the
									// node's context id. The query is evaluated relative to the
									// node's parent, so matches elsewhere in the document do not
									// count.
									for (int j = 0; j < element.Count; j++)
									{
										relatedElementId = element[j].ParentNode.Name.Replace(':', '_');
										// Read inside the loop, but the value is the same on every
										// pass because it comes from the current rule row.
										elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);

										elements1 = element[j].ParentNode.SelectNodes(elementId + StringTable.Get(-1167367558) + GetAttributeValue(element[j], StringTable.Get(-1167370355)) + StringTable.Get(-1167367593), namespaceManager);

										if (elements1.Count == 0)
											AddIssue(tableName, string.Concat(StringTable.Get(-1167367588), elementId, StringTable.Get(-1167367495), GetAttributeValue(element[j], StringTable.Get(-1167370355))), 3, relatedElementId);
									}
									break;
								case string rule when rule == StringTable.Get(-1167364585):
									if (element.Count <= 0)
										break;

									CheckNegativeValues(tableName, element);
									break;
								case string rule when rule == StringTable.Get(-1167364507):
									if (element.Count <= 0)
										break;

									// Nodes whose text does not parse as a date are skipped
									// without an issue. Parsed dates later than dt are reported
									// with code 16 and the node's context.
									dateCheck = default(DateTime);
									for (int ck = 0; ck < element.Count; ck++)
									{
										if (DateTime.TryParse(element[ck].InnerText, out dateCheck))
										{
											relatedElementId = element[ck].ParentNode.Name.Replace(':', '_');

											if (dateCheck > dt)
												AddIssue(tableName, string.Concat(StringTable.Get(-1167367443), GetAttributeValue(element[ck], StringTable.Get(-1167370355))), 16, relatedElementId);
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167364541):
									if (element.Count <= 0)
										break;

									CheckPatternMatches(tableName, element);
									break;
								case string rule when rule == StringTable.Get(-1167364516):
									errorValue = string.Empty;
									if (element.Count <= 0)
										break;

									// For each node, the related concept in the same context is
									// looked up document-wide with the first prefix. Only its
									// first match is compared, and identical text records an issue
									// with code 11.
									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);

									for (int x = 0; x < element.Count; x++)
									{
										errorValue = ValueConverter.ToText(element[x].InnerText);
										elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364181), elementId, StringTable.Get(-1167367558), GetAttributeValue(element[x], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);

										if (elements1.Count > 0 && errorValue == elements1[0].InnerText)
											issues = AddIssue(tableName, string.Concat(StringTable.Get(-1167366870), elementId, StringTable.Get(-1167366885)), 11, relatedElementId);
									}
									break;
								case string rule when rule == StringTable.Get(-1167364422):
									// No count guard is needed because the loop body does not run
									// for an empty list. The node text is upper-cased before the
									// comparison, so the letter case of the stored value does not
									// matter.
									for (int j = 0; j < element.Count; j++)
									{
										if (ValueConverter.ToText(element[j].InnerText).ToUpper() != StringTable.Get(-1167366816))
											AddIssue(tableName, string.Concat(StringTable.Get(-1167366794), GetAttributeValue(element[j], StringTable.Get(-1167370355)), StringTable.Get(-1167382982)), 3, relatedElementId);
									}
									break;
								case string rule when rule == StringTable.Get(-1167364471):
									if (element.Count <= 0)
										break;

									// Only years are compared, not months or days. Example: a
									// parsed value ten years before dt gives 10, which is under
									// 18, so it is reported with code 19. Dates not before dt are
									// skipped.
									for (int j = 0; j < element.Count; j++)
									{
										dateCheck = default(DateTime);
										if (DateTime.TryParse(element[j].InnerText, out dateCheck) && dateCheck < dt && ValueConverter.ToInt32(dt.Year) - ValueConverter.ToInt32(dateCheck.Year) < 18)
											AddIssue(tableName, string.Concat(StringTable.Get(-1167366749), GetAttributeValue(element[j], StringTable.Get(-1167370355)), StringTable.Get(-1167382982)), 19, relatedElementId);
									}
									break;
								case string rule when rule == StringTable.Get(-1167364381):
									if (element.Count <= 0)
										break;

									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);

									// The node's date must not be earlier than the related
									// concept's date in the same context. If either value fails to
									// parse, or the related concept is missing, nothing is
									// recorded. An earlier date gives code 18.
									for (int x = 0; x < element.Count; x++)
									{
										dateCheck = default(DateTime);
										if (DateTime.TryParse(element[x].InnerText, out dateCheck))
										{
											elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364181), elementId, StringTable.Get(-1167367558), GetAttributeValue(element[x], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);

											if (elements1.Count > 0)
											{
												endDate = default(DateTime);
												if (DateTime.TryParse(elements1[0].InnerText, out endDate) && dateCheck < endDate)
												{
													AddIssue(tableName, string.Concat(StringTable.Get(-1167366690), elementId, StringTable.Get(-1167367146), GetAttributeValue(element[x], StringTable.Get(-1167370355)), StringTable.Get(-1167382982)), 18, relatedElementId);
												}
											}
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167364393):
									if (element.Count <= 0)
										break;

									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);

									// Same comparison as the previous case, but the related
									// concept is searched only under the node's parent, and the
									// issue uses code 17 with a different message fragment.
									for (int x = 0; x < element.Count; x++)
									{
										dateCheck = default(DateTime);
										if (DateTime.TryParse(element[x].InnerText, out dateCheck))
										{
											elements1 = element[x].ParentNode.SelectNodes(elementId + StringTable.Get(-1167367558) + GetAttributeValue(element[x], StringTable.Get(-1167370355)) + StringTable.Get(-1167367593), namespaceManager);
											endDate = default(DateTime);
											if (elements1.Count > 0 && DateTime.TryParse(elements1[0].InnerText, out endDate) && dateCheck < endDate)
											{
												AddIssue(tableName, string.Concat(StringTable.Get(-1167366690), elementId, StringTable.Get(-1167367050), GetAttributeValue(element[x], StringTable.Get(-1167370355)), StringTable.Get(-1167382982)), 17, relatedElementId);
											}
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167367880):
									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									// The conditions are evaluated left to right.
									// CheckNegativeValues runs only when elementId is non-empty
									// and the concept has nodes, and the case continues only if it
									// returns true.
									if (ValueConverter.ToText(elementId) == string.Empty || element.Count <= 0 || !CheckNegativeValues(tableName, element))
										break;

									for (int gg = 0; gg < element.Count; gg++)
									{
										// Uses the second prefix, unlike several other cases, and
										// takes only the first match of the related concept for
										// the comparison.
										elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), elementId, StringTable.Get(-1167367558), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);
										// An issue is raised when this value exceeds the related
										// concept's value in the same context. The case only runs
										// after CheckNegativeValues has returned true.
										if (elements1.Count > 0 && ValueConverter.ToDecimal(element[gg].InnerText) > ValueConverter.ToDecimal(elements1[0].InnerText))
										{
											AddIssue(tableName, string.Concat(StringTable.Get(-1167367085), elementId, StringTable.Get(-1167367018), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167366933)), 6, relatedElementId);
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167367836):
									contextId = string.Empty;
									// Individual contexts are checked only under this filing
									// category. Under any other category the case falls through to
									// the single issue below.
									if (filingCategory.ToLower() == StringTable.Get(-1167366928))
									{
										if (element.Count <= 0)
											break;

										for (int gg = 0; gg < element.Count; gg++)
										{
											contextId = GetAttributeValue(element[gg], StringTable.Get(-1167370355));

											// The rule's own context is allowed. Any other context
											// that appears in periodEntries is reported.
											if (rulesLabel == contextId)
												continue;

											// Keys are unique, so a context id is reported at most
											// once: when it is a key of periodEntries. Context ids
											// that are not keys record nothing.
											foreach (string key in periodEntries.Keys)
											{
												if (rulesLabel != key && key == contextId)
													AddIssue(tableName, string.Concat(StringTable.Get(-1167366975), key, StringTable.Get(-1167382982)), 2, relatedElementId);
											}
										}
										break;
									}

									// For other filing categories, the presence of the concept
									// alone is reported once with code 1, however many nodes it
									// has.
									if (element.Count <= 0)
										break;
									AddIssue(tableName, StringTable.Get(-1167366341), 1, relatedElementId);
									break;
								case string rule when rule == StringTable.Get(-1167367857):
									if (element.Count <= 0)
										break;
									CheckPercentageRange(tableName, element);
									break;
								case string rule when rule == StringTable.Get(-1167367855):
									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									// element is replaced by the nodes of the related concept, so
									// the loop below walks the related concept rather than the
									// rule's own concept.
									element = Document.SelectNodes(StringTable.Get(-1167364217) + elementId, namespaceManager);
									if (element.Count <= 0)
										break;
									for (int gj = 0; gj < element.Count; gj++)
									{
										// Each positive related value requires the rule's concept
										// in the same context. Example: a related value of 5 in a
										// context with no rule concept records code 7. Values of 0
										// or less are ignored.
										if (ValueConverter.ToDouble(element[gj].InnerText) > 0.0)
										{
											elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), tableName, StringTable.Get(-1167367558), GetAttributeValue(element[gj], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);
											if (elements1.Count == 0)
												issues = AddIssue(tableName, string.Concat(StringTable.Get(-1167366278), elementId, StringTable.Get(-1167366308), GetAttributeValue(element[gj], StringTable.Get(-1167370355))), 7, relatedElementId);
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167367798):
									contextId = string.Empty;
									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									// The rule concept is read only in the rule's own context, and
									// only its first node decides whether the check runs at all.
									element = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), tableName, StringTable.Get(-1167367558), rulesLabel, StringTable.Get(-1167367593)), namespaceManager);
									elements1 = Document.SelectNodes(StringTable.Get(-1167364217) + elementId, namespaceManager);

									// Nothing is checked when the concept is absent in rulesLabel
									// or its first value is not above zero.
									if (element.Count <= 0 || !(ValueConverter.ToDouble(element[0].InnerText) > 0.0))
										break;

									// When the related concept does not exist anywhere, the issue
									// is recorded at once. Its message lacks the closing fragment
									// used by the issue at the end of this case.
									if (elements1.Count == 0)
									{
										AddIssue(tableName, string.Concat(StringTable.Get(-1167366242), elementId, StringTable.Get(-1167366610), rulesLabel), 8, relatedElementId);
										break;
									}

									isPresent = false;

									for (int ll = 0; ll < elements1.Count; ll++)
									{
										// Only children of related nodes are examined. A related
										// node without children never counts as present.
										if (elements1[ll].ChildNodes.Count > 0)
										{
											for (int ck = 0; ck < elements1[ll].ChildNodes.Count; ck++)
											{
												contextId = GetAttributeValue(elements1[ll].ChildNodes[ck], StringTable.Get(-1167370355));
												// Disclosure counts as present if any child of any
												// related node uses either the currentInstant or the currentRange context.
												if (contextId == currentInstant.GetTitle() || contextId == currentRange.GetTitle())
												{
													isPresent = true;
													break;
												}
											}
										}

										if (isPresent == true)
											break;
									}

									if (isPresent == true)
										break;

									AddIssue(tableName, string.Concat(StringTable.Get(-1167366242), elementId, StringTable.Get(-1167366610), rulesLabel, StringTable.Get(-1167382982)), 8, relatedElementId);
									break;
								case string rule when rule == StringTable.Get(-1167367743):
									contextId = string.Empty;
									if (element.Count <= 0)
										break;

									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									for (int n = 0; n < element.Count; n++)
									{
										if (element[n].ChildNodes.Count > 0)
										{
											// Child names and listed concepts are both lower-cased
											// before searching, so matching ignores case. The
											// context id comes from the first child only.
											childNames = new string[element[n].ChildNodes.Count];
											contextId = GetAttributeValue(element[n].ChildNodes[0], StringTable.Get(-1167370355));
											for (int o = 0; o < element[n].ChildNodes.Count; o++)
											{
												childNames[o] = element[n].ChildNodes[o].Name.ToLower();
											}

											conceptsArray = elementId.Split(new char[] { ',' });
											missingMembers = string.Empty;
											// Each listed concept that is absent from the child
											// names is appended with a separator. Example:
											// children x and y with the list x,z give a missing
											// list of z, and issue 9 is recorded for that node.
											for (int q = 0; q < conceptsArray.Length; q++)
											{
												if (Array.IndexOf(childNames, conceptsArray[q].ToLower()) == -1)
													missingMembers = string.Concat(missingMembers, ValueConverter.ToText(conceptsArray[q]), StringTable.Get(-1167388777));
											}

											if (missingMembers.Trim() != string.Empty)
												issues = AddIssue(tableName, string.Concat(StringTable.Get(-1167366643), contextId, StringTable.Get(-1167366565), missingMembers.Trim()), 9, relatedElementId);
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167368156):
									if (element.Count <= 0)
										break;

									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									// Each date is paired with the related concept's value in the
									// same context, and the rule limits the span between them.
									for (int r = 0; r < element.Count; r++)
									{
										dateCheck = default(DateTime);
										endDate = default(DateTime);
										if (DateTime.TryParse(element[r].InnerText, out dateCheck))
										{
											elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), elementId, StringTable.Get(-1167367558), GetAttributeValue(element[r], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);
											if (elements1.Count > 0)
											{
												if (DateTime.TryParse(elements1[0].InnerText, out endDate))
												{
													// Counts whole months inclusively, ignoring days, in
													// either direction. Example: a start in month 1 and
													// an end in month 7 of the following year give 12
													// plus 6, absolute 18, plus 1 is 19. That is over 18
													// and is reported with code 20.
													months = Math.Abs(12 * (endDate.Year - dateCheck.Year) + endDate.Month - dateCheck.Month) + 1;
													if (months > 18)
														issues = AddIssue(tableName, string.Concat(StringTable.Get(-1167366496), elementId, StringTable.Get(-1167366512), GetAttributeValue(element[r], StringTable.Get(-1167370355))), 20, relatedElementId);
												}
												else
												{
													// An unparseable related date is filed under
													// elementId, while an unparseable start date below
													// is filed under tableName. A missing related node
													// records nothing.
													issues = AddIssue(elementId, string.Concat(StringTable.Get(-1167366444), GetAttributeValue(element[r], StringTable.Get(-1167370355))), 20, relatedElementId);
												}
											}
										}
										else
										{
											issues = AddIssue(tableName, string.Concat(StringTable.Get(-1167366444), GetAttributeValue(element[r], StringTable.Get(-1167370355))), 20, relatedElementId);
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167368170):
									values = new List<string>();
									if (element.Count <= 0)
										break;

									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									relatedConceptId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167361769)]);
									// Holds one slot per node. A context id is stored at the
									// node's own index only the first time it appears, so repeats
									// leave their slot null. Each node's context is read from its
									// first child, so every node needs at least one child.
									contextIds = new string[element.Count];
									for (int x = 0; x < element.Count; x++)
									{
										if (Array.IndexOf(contextIds, GetAttributeValue(element[x].ChildNodes[0], StringTable.Get(-1167370355))) == -1)
											contextIds[x] = GetAttributeValue(element[x].ChildNodes[0], StringTable.Get(-1167370355));
									}

									// For each slot, the values of the related path in that
									// context are gathered. When there is more than one value,
									// they are passed on to be searched for repeats.
									for (int y = 0; y < contextIds.GetLength(0); y++)
									{
										// values is shared across contexts and cleared here, so
										// each context is judged on its own values.
										values.Clear();
										elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), tableName, StringTable.Get(-1167388834), elementId, StringTable.Get(-1167367558), contextIds[y], StringTable.Get(-1167367593)), namespaceManager);
										if (elements1.Count > 0)
										{
											for (int z = 0; z < elements1.Count; z++)
											{
												values.Add(ValueConverter.ToText(elements1[z].InnerText));
											}
										}

										if (values.Count > 1)
											ReportDuplicateValues(elementId, tableName, values, contextIds[y]);
									}
									break;
								case string rule when rule == StringTable.Get(-1167368085):
									if (element.Count <= 0)
										break;

									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									relatedConceptId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167361769)]);

									for (int gg = 0; gg < element.Count; gg++)
									{
										errorValue = element[gg].InnerText;
										// Only nodes whose text equals elementId, ignoring case,
										// trigger the lookup.
										if (errorValue.ToLower() == elementId.ToLower())
										{
											// One special related-concept value switches the
											// lookup to tableShortName anywhere in the document.
											// Otherwise the related concept is required in the
											// node's context.
											if (relatedConceptId == StringTable.Get(-1167361695))
											{
												elements1 = Document.SelectNodes(StringTable.Get(-1167364217) + tableShortName, namespaceManager);
											}
											else
											{
												elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364181), relatedConceptId, StringTable.Get(-1167367558), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);
											}
											if (elements1.Count == 0)
											{
												issues = AddIssue(tableName, string.Concat(StringTable.Get(-1167361673), errorValue, StringTable.Get(-1167361706), relatedConceptId, StringTable.Get(-1167361622), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167382982)), 3, relatedElementId);
											}
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167368112):
									if (element.Count <= 0)
										break;

									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									for (int gg = 0; gg < element.Count; gg++)
									{
										relatedConceptId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167361769)]);
										// With a related concept, the compared value is found
										// through the related concept path combined with
										// elementId. Without one, elementId is looked up directly
										// in the same context.
										if (relatedConceptId != string.Empty)
										{
											elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), relatedConceptId, StringTable.Get(-1167388834), elementId, StringTable.Get(-1167367558), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);
										}
										else
										{
											elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), elementId, StringTable.Get(-1167367558), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);
										}

										// Equal text between the node and the first match,
										// ignoring case, is reported with code 12.
										if (elements1.Count > 0 && element[gg].InnerText.ToLower() == elements1[0].InnerText.ToLower())
										{
											issues = AddIssue(tableName, string.Concat(StringTable.Get(-1167361642), elementId, StringTable.Get(-1167361595), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167382982)), 12, relatedElementId);
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167368013):
									if (element.Count <= 0)
										break;

									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									relatedConceptId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167361769)]);
									for (int gg = 0; gg < element.Count; gg++)
									{
										// Only nodes whose lower-cased text equals a fixed value
										// are checked.
										if (element[gg].InnerText.ToLower() == StringTable.Get(-1167362002))
										{
											relatedElementId = element[gg].ParentNode.Name.Replace(':', '_');
											// For one specific concept, either of two related
											// concepts in the same context satisfies the rule. For
											// all other concepts, elementId alone must be present.
											// For each lookup, the rulesrow flag chooses between a
											// parent-relative and a document-wide search.
											if (tableName == StringTable.Get(-1167361998))
											{
												if (ValueConverter.ToBoolean(rulesrow[StringTable.Get(-1167378369)]))
													elements1 = element[gg].ParentNode.SelectNodes(string.Concat(elementId, StringTable.Get(-1167367558), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);
												else
													elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364181), elementId, StringTable.Get(-1167367558), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);

												if (ValueConverter.ToBoolean(rulesrow[StringTable.Get(-1167378369)]))
													elements2 = element[gg].ParentNode.SelectNodes(string.Concat(relatedConceptId, StringTable.Get(-1167367558), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);
												else
													elements2 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364181), relatedConceptId, StringTable.Get(-1167367558), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);

												if (elements1.Count == 0 && elements2.Count == 0)
												{
													issues = AddIssue(tableName, string.Concat(StringTable.Get(-1167361932), elementId, StringTable.Get(-1167361878), relatedConceptId, StringTable.Get(-1167361622), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167366885)), 3, relatedElementId);
												}
											}
											else
											{
												if (ValueConverter.ToBoolean(rulesrow[StringTable.Get(-1167378369)]))
													elements1 = element[gg].ParentNode.SelectNodes(string.Concat(elementId, StringTable.Get(-1167367558), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);
												else
													elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364181), elementId, StringTable.Get(-1167367558), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);

												if (elements1.Count == 0)
												{
													// This issue is filed under elementId, not
													// tableName, and names tableName in the message.
													issues = AddIssue(elementId, string.Concat(StringTable.Get(-1167366278), tableName, StringTable.Get(-1167361863), GetAttributeValue(element[gg], StringTable.Get(-1167370355)), StringTable.Get(-1167366885)), 3, relatedElementId);
												}
											}
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167368046):
									if (element.Count <= 0)
										break;

									for (int gj = 0; gj < element.Count; gj++)
									{
										// Both sides are lower-cased, so any node that differs
										// from the fixed value by more than letter case is
										// reported with code 1.
										if (element[gj].InnerText.ToLower() != StringTable.Get(-1167375037).ToLower())
											issues = AddIssue(tableName, string.Concat(StringTable.Get(-1167361799), GetAttributeValue(element[gj], StringTable.Get(-1167370355))), 1, relatedElementId);
									}
									break;
								case string rule when rule == StringTable.Get(-1167367956):
									percentageValue = decimal.Zero;
									// Runs only under one filing category and for one specific
									// concept; otherwise the case ends without an issue.
									if (filingCategory.ToLower() != StringTable.Get(-1167366928) || ValueConverter.ToText(tableName) != StringTable.Get(-1167361271))
										break;

									percentageTotals = new Dictionary<string, decimal>();
									// Requires the current filing category and this specific
									// concept. Percentages are summed per context, for the currentInstant and
									// currentRange contexts only.
									percentageConcepts = ColumnCatalog.GetAllowedList();

									if (percentageConcepts.Count <= 0)
										break;

									for (int j = 0; j < percentageConcepts.Count; j++)
									{
										elements1 = Document.SelectNodes(StringTable.Get(-1167364217) + percentageConcepts[j], namespaceManager);
										if (elements1.Count > 0)
										{
											for (int j1 = 0; j1 < elements1.Count; j1++)
											{
												contextId = GetAttributeValue(elements1[j1], StringTable.Get(-1167370355));
												if (contextId == currentInstant.GetTitle() || contextId == currentRange.GetTitle())
												{
													// The entry is created before parsing, so a context
													// whose values all fail to parse still gets a total
													// of zero and is reported below.
													if (!percentageTotals.ContainsKey(contextId))
														percentageTotals[contextId] = decimal.Zero;

													// Unparseable values are reported with code 15 under
													// the concept that holds them and add nothing to the
													// total.
													if (decimal.TryParse(elements1[j1].InnerText, out percentageValue))
														percentageTotals[contextId] += percentageValue;
													else
														issues = AddIssue(ValueConverter.ToText(percentageConcepts[j]), string.Concat(StringTable.Get(-1167361158), contextId), 15, relatedElementId);
												}
											}
										}
									}

									foreach (KeyValuePair<string, decimal> keyValuePair in percentageTotals)
									{
										// Totals must equal exactly one, so shares are expected as
										// fractions. Example: 0.25 and 0.75 give 1 and pass; 0.3
										// and 0.6 give 0.9 and are reported; 25 and 75 give 100
										// and are also reported.
										if (keyValuePair.Value != decimal.One)
											issues = AddIssue(tableName, string.Concat(StringTable.Get(-1167361096), keyValuePair.Key), 15, relatedElementId);
									}
									break;
								case string rule when rule == StringTable.Get(-1167367942):
									contextId = string.Empty;
									if (element.Count <= 0)
										break;

									for (int j1 = 0; j1 < element.Count; j1++)
									{
										// Only values above zero are checked.
										if (ValueConverter.ToDecimal(element[j1].InnerText) > decimal.Zero)
										{
											contextId = GetAttributeValue(element[j1], StringTable.Get(-1167370355));
											elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
											relatedConceptId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167361769)]);

											elements1 = element[j1].ParentNode.SelectNodes(string.Concat(elementId, StringTable.Get(-1167367558), contextId, StringTable.Get(-1167367593)), namespaceManager);
											elements2 = element[j1].ParentNode.SelectNodes(string.Concat(relatedConceptId, StringTable.Get(-1167367558), contextId, StringTable.Get(-1167367593)), namespaceManager);

											// Both factors must exist under the node's parent in
											// the same context, and their product must equal the
											// node exactly, with no rounding tolerance. Example: 4
											// times 2.5 gives 10, so a node of 10 passes and 10.01
											// is reported with code 14.
											if (elements1.Count > 0 && elements2.Count > 0 && ValueConverter.ToDecimal(elements1[0].InnerText) * ValueConverter.ToDecimal(elements2[0].InnerText) != ValueConverter.ToDecimal(element[j1].InnerText))
											{
												issues = AddIssue(tableName, string.Concat(StringTable.Get(-1167361032), elementId, StringTable.Get(-1167361488), relatedConceptId, StringTable.Get(-1167365449), contextId, StringTable.Get(-1167382982)), 14, relatedElementId);
											}
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167367988):
									dateList = null;
									if (element.Count <= 0)
										break;

									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									// The related column must list at least three concepts, since
									// indexes 0, 1 and 2 are read for every node.
									conceptsArray = elementId.Split(new char[] { ',' });

									for (int j1 = 0; j1 < element.Count; j1++)
									{
										// Reset per node so that dates collected for one context
										// are not mixed with the next.
										dateList = null;
										elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), conceptsArray[0], StringTable.Get(-1167367558), GetAttributeValue(element[j1], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);
										elements2 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), conceptsArray[1], StringTable.Get(-1167367558), GetAttributeValue(element[j1], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);
										elements3 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), conceptsArray[2], StringTable.Get(-1167367558), GetAttributeValue(element[j1], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);

										// Only the first value of the second listed concept is
										// collected, but all values of the first and third. Each
										// is reformatted with the same format string and followed
										// by a separator before ParseLatestDate reads the list.
										if (elements2.Count > 0)
										{
											dateList = dateList + ValueConverter.ToDateTime(elements2[0].InnerText).ToString(StringTable.Get(-1167361531)) + StringTable.Get(-1167388928);
										}

										if (elements1.Count > 0)
										{
											for (int j2 = 0; j2 < elements1.Count; j2++)
											{
												dateList = dateList + ValueConverter.ToDateTime(elements1[j2].InnerText).ToString(StringTable.Get(-1167361531)) + StringTable.Get(-1167388928);
											}
										}
										if (elements3.Count > 0)
										{
											for (int j2 = 0; j2 < elements3.Count; j2++)
											{
												dateList = dateList + ValueConverter.ToDateTime(elements3[j2].InnerText).ToString(StringTable.Get(-1167361531)) + StringTable.Get(-1167388928);
											}
										}

										// When none of the three concepts has a value in this
										// context, dateList stays null and the node is skipped.
										if (dateList != null)
										{
											latestDate = ParseLatestDate(dateList);
											dateCheck = default(DateTime);

											// A node date earlier than the latest collected date
											// is reported with code 18. A node that does not parse
											// is skipped.
											if (DateTime.TryParse(element[j1].InnerText, out dateCheck) && dateCheck < latestDate)
											{
												AddIssue(tableName, string.Concat(StringTable.Get(-1167361518), conceptsArray[0], StringTable.Get(-1167382890), conceptsArray[1], StringTable.Get(-1167382890), conceptsArray[2], StringTable.Get(-1167361363), GetAttributeValue(element[j1], StringTable.Get(-1167370355)), StringTable.Get(-1167382982)), 18, relatedElementId);
											}
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167367377):
									expenseTotal = decimal.Zero;

									if (element.Count <= 0)
										break;

									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									relatedConceptId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167361769)]);

									for (int j1 = 0; j1 < element.Count; j1++)
									{
										// Finds the values reached through tableShortName and
										// elementId in the node's context. Each one contributes
										// only when its parent's related concept has a first value
										// equal, in lower case, to a fixed category.
										elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), tableShortName, StringTable.Get(-1167388834), elementId, StringTable.Get(-1167367558), GetAttributeValue(element[j1], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);
										if (elements1.Count > 0)
										{
											// Reset per node so that totals from different
											// contexts are not added together.
											expenseTotal = decimal.Zero;
											for (int j2 = 0; j2 < elements1.Count; j2++)
											{
												elements2 = elements1[j2].ParentNode.SelectNodes(relatedConceptId, namespaceManager);
												if (elements2.Count > 0 && ValueConverter.ToText(elements2[0].InnerText).ToLower() == StringTable.Get(-1167361403))
												{
													expenseTotal = expenseTotal + ValueConverter.ToDecimal(elements1[j2].InnerText);
												}
											}

											// A zero total means no value matched the category,
											// and the comparison is skipped. Example: matching
											// values 40 and 60 give 100, so a node of 90 is
											// reported with code 18 while a node of 100 passes.
											if (expenseTotal > decimal.Zero && ValueConverter.ToDecimal(element[j1].InnerText) != expenseTotal)
											{
												AddIssue(tableName, string.Concat(new object[] { StringTable.Get(-1167361386), tableName, StringTable.Get(-1167361297), ValueConverter.ToDecimal(element[j1].InnerText), StringTable.Get(-1167361284), expenseTotal, StringTable.Get(-1167360713), tableShortName, StringTable.Get(-1167360763), GetAttributeValue(element[j1], StringTable.Get(-1167370355)), StringTable.Get(-1167382982) }), 18, relatedElementId);
											}
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167367366):
									incomeTotal = decimal.Zero;

									if (element.Count <= 0)
										break;

									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									relatedConceptId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167361769)]);

									// Mirrors the previous case with a different category value,
									// so only values whose related concept carries that category
									// are added.
									for (int j1 = 0; j1 < element.Count; j1++)
									{
										elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), tableShortName, StringTable.Get(-1167388834), elementId, StringTable.Get(-1167367558), GetAttributeValue(element[j1], StringTable.Get(-1167370355)), StringTable.Get(-1167367593)), namespaceManager);
										if (elements1.Count > 0)
										{
											incomeTotal = decimal.Zero;
											for (int j2 = 0; j2 < elements1.Count; j2++)
											{
												elements2 = elements1[j2].ParentNode.SelectNodes(relatedConceptId, namespaceManager);
												if (elements2.Count > 0 && ValueConverter.ToText(elements2[0].InnerText).ToLower() == StringTable.Get(-1167360742))
												{
													incomeTotal = incomeTotal + ValueConverter.ToDecimal(elements1[j2].InnerText);
												}
											}

											if (incomeTotal > decimal.Zero && ValueConverter.ToDecimal(element[j1].InnerText) != incomeTotal)
											{
												AddIssue(tableName, string.Concat(new object[] { StringTable.Get(-1167361386), tableName, StringTable.Get(-1167361297), ValueConverter.ToDecimal(element[j1].InnerText), StringTable.Get(-1167360661), incomeTotal, StringTable.Get(-1167360713), tableShortName, StringTable.Get(-1167360763), GetAttributeValue(element[j1], StringTable.Get(-1167370355)), StringTable.Get(-1167382982) }), 18, relatedElementId);
											}
										}
									}
									break;
								case string rule when rule == StringTable.Get(-1167367403):
									balanceContexts = string.Empty;
									expenseBalance = decimal.Zero;
									incomeBalance = decimal.Zero;
									otherBalance = decimal.Zero;
									varType1Total = decimal.Zero;
									varType2Total = decimal.Zero;
									varType3Total = decimal.Zero;

									if (element.Count <= 0)
										break;

									elementId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167367223)]);
									relatedConceptId = ValueConverter.ToText(validationRulesTable.Rows[i][StringTable.Get(-1167361769)]);
									conceptsArray = ValueConverter.ToText(relatedConceptId).Split(new char[] { ',' });

									// Builds a list of distinct context ids from the nodes.
									// Membership is tested with string.Contains on the text
									// gathered so far.
									for (int j1 = 0; j1 < element.Count; j1++)
									{
										if (balanceContexts.Contains(GetAttributeValue(element[j1], StringTable.Get(-1167370355))) == false)
											balanceContexts = string.Concat(balanceContexts, GetAttributeValue(element[j1], StringTable.Get(-1167370355)), StringTable.Get(-1167388928));
									}

									// Leading and trailing commas are trimmed before splitting,
									// and each resulting context is balanced separately.
									contextIds = balanceContexts.Trim(new char[] { ',' }).Split(new char[] { ',' });

									if (contextIds.GetLength(0) > 0)
									{
										// For each context, the values reached through
										// tableShortName and tableName are split into three
										// buckets by the first value of the elementId concept
										// under their parent. Values whose category matches none
										// of the three fixed strings are ignored.
										for (int j1 = 0; j1 < contextIds.GetLength(0); j1++)
										{
											elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), tableShortName, StringTable.Get(-1167388834), tableName, StringTable.Get(-1167367558), contextIds[j1], StringTable.Get(-1167367593)), namespaceManager);
											expenseBalance = decimal.Zero;
											incomeBalance = decimal.Zero;
											otherBalance = decimal.Zero;

											if (elements1.Count > 0)
											{
												for (int j2 = 0; j2 < elements1.Count; j2++)
												{
													elements2 = elements1[j2].ParentNode.SelectNodes(elementId, namespaceManager);
													if (elements2.Count > 0)
													{
														if (ValueConverter.ToText(elements2[0].InnerText).ToLower() == StringTable.Get(-1167360594))
															expenseBalance = expenseBalance + ValueConverter.ToDecimal(elements1[j2].InnerText);

														if (ValueConverter.ToText(elements2[0].InnerText).ToLower() == StringTable.Get(-1167360627))
															incomeBalance = incomeBalance + ValueConverter.ToDecimal(elements1[j2].InnerText);

														if (ValueConverter.ToText(elements2[0].InnerText).ToLower() == StringTable.Get(-1167360535))
															otherBalance = otherBalance + ValueConverter.ToDecimal(elements1[j2].InnerText);
													}
												}

												// Each non-zero bucket must equal the sum of its
												// pair of listed concepts in the same context: 0 and
												// 1, then 2 and 3, then 4 and 5. A list used with a
												// positive third bucket therefore needs six entries.
												// Example: a bucket of 150 passes with values 100
												// and 50, but with 100 and 40 it is reported with
												// code 18.
												if (expenseBalance > decimal.Zero)
												{
													elements2 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), conceptsArray[0], StringTable.Get(-1167367558), contextIds[j1], StringTable.Get(-1167367593)), namespaceManager);
													elements3 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), conceptsArray[1], StringTable.Get(-1167367558), contextIds[j1], StringTable.Get(-1167367593)), namespaceManager);

													varType1Total = decimal.Zero;

													// Only the first match of each concept is added; a
													// missing concept contributes zero.
													if (elements2.Count > 0)
														varType1Total = varType1Total + ValueConverter.ToDecimal(elements2[0].InnerText);

													if (elements3.Count > 0)
														varType1Total = varType1Total + ValueConverter.ToDecimal(elements3[0].InnerText);

													if (expenseBalance != varType1Total)
													{
														AddIssue(tableName, string.Concat(new object[] { StringTable.Get(-1167360554), conceptsArray[0], StringTable.Get(-1167360970), conceptsArray[1], StringTable.Get(-1167361024), varType1Total, StringTable.Get(-1167361004), expenseBalance, StringTable.Get(-1167360713), tableShortName, StringTable.Get(-1167361363), contextIds[j1], StringTable.Get(-1167382982) }), 18, relatedElementId);
													}
												}

												if (incomeBalance > decimal.Zero)
												{
													elements2 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), conceptsArray[2], StringTable.Get(-1167367558), contextIds[j1], StringTable.Get(-1167367593)), namespaceManager);
													elements3 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), conceptsArray[3], StringTable.Get(-1167367558), contextIds[j1], StringTable.Get(-1167367593)), namespaceManager);

													varType2Total = decimal.Zero;

													if (elements2.Count > 0)
														varType2Total = varType2Total + ValueConverter.ToDecimal(elements2[0].InnerText);

													if (elements3.Count > 0)
														varType2Total = varType2Total + ValueConverter.ToDecimal(elements3[0].InnerText);

													if (incomeBalance != varType2Total)
													{
														AddIssue(tableName, string.Concat(new object[] { StringTable.Get(-1167360554), conceptsArray[2], StringTable.Get(-1167360970), conceptsArray[3], StringTable.Get(-1167361024), varType2Total, StringTable.Get(-1167360935), incomeBalance, StringTable.Get(-1167360713), tableShortName, StringTable.Get(-1167361363), contextIds[j1], StringTable.Get(-1167382982) }), 18, relatedElementId);
													}
												}

												if (otherBalance > decimal.Zero)
												{
													elements2 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), conceptsArray[4], StringTable.Get(-1167367558), contextIds[j1], StringTable.Get(-1167367593)), namespaceManager);
													elements3 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), conceptsArray[5], StringTable.Get(-1167367558), contextIds[j1], StringTable.Get(-1167367593)), namespaceManager);

													varType3Total = decimal.Zero;

													if (elements2.Count > 0)
														varType3Total = varType3Total + ValueConverter.ToDecimal(elements2[0].InnerText);

													if (elements3.Count > 0)
														varType3Total = varType3Total + ValueConverter.ToDecimal(elements3[0].InnerText);

													if (otherBalance != varType3Total)
													{
														AddIssue(tableName, string.Concat(new object[] { StringTable.Get(-1167360554), conceptsArray[4], StringTable.Get(-1167360970), conceptsArray[5], StringTable.Get(-1167361024), varType3Total, StringTable.Get(-1167360789), otherBalance, StringTable.Get(-1167360713), tableShortName, StringTable.Get(-1167361363), contextIds[j1], StringTable.Get(-1167382982) }), 18, relatedElementId);
													}
												}
											}
										}
									}
									break;
								default:
									break;
							}
						}
					}
				}
			}
		}

		// The context pass starts here; its issues carry an empty related element.
		emptyReference = string.Empty;

		// tableNames lists the groups whose relation rows are checked. excludedElements lists
		// names that are exempt from the filing-category issue in one group.
		string[] tableNames = ColumnCatalog.GetExtendedValues();
		string[] excludedElements = ColumnCatalog.GetDefaultValues();
		string checkedContext = string.Empty;
		ArrayList relatedElements = new ArrayList();
		DataRow[] finalValues;

		for (int j = 0; j < tableNames.GetLength(0); j++)
		{
			if ((importer.IsUnknownType(tableNames[j]) && ValueConverter.ToInt32(reportingBasis) == 0) || (importer.IsKnownType(tableNames[j]) && ValueConverter.ToInt32(reportingBasis) == 1))
			{
				// For each group that passes the same basis filter, the relation rows of that
				// group are read. Only rows with a non-empty name column and both flag columns
				// false are checked.
				finalValues = specialConditionTable.Select(string.Concat(StringTable.Get(-1167360194), tableNames[j], StringTable.Get(-1167388884)));
				for (int j1 = 0; j1 < finalValues.Length; j1++)
				{
					if (ValueConverter.ToText(finalValues[j1][StringTable.Get(-1167378047)]) != string.Empty &&
						!ValueConverter.ToBoolean(finalValues[j1][StringTable.Get(-1167380515)]) &&
						!ValueConverter.ToBoolean(finalValues[j1][StringTable.Get(-1167380534)]))
					{
						// GetElementsByTagName matches the qualified name directly, so it needs no
						// namespace manager. Underscores are turned back into colons to form that
						// name.
						element = Document.GetElementsByTagName(ValueConverter.ToText(finalValues[j1][StringTable.Get(-1167386398)]).Replace('_', ':'));

						if (element.Count > 0)
						{
							// Three groups never take the filing-category branch and go straight
							// to the context check below.
							if ((ValueConverter.ToText(tableNames[j]) != StringTable.Get(-1167360255)) &&
								(ValueConverter.ToText(tableNames[j]) != StringTable.Get(-1167360174)) &&
								(ValueConverter.ToText(tableNames[j]) != StringTable.Get(-1167360029)))
							{
								// Under this filing category, any present element of the other
								// groups is reported with code 1 and skips the context check. In
								// one group, names listed in excludedElements are exempt.
								if (filingCategory.ToLower() == StringTable.Get(-1167381418))
								{
									if (ValueConverter.ToText(tableNames[j]) == StringTable.Get(-1167360449))
									{
										if (Array.IndexOf(excludedElements, ValueConverter.ToText(finalValues[j1][StringTable.Get(-1167386398)])) != -1)
											continue;

										AddIssue(ValueConverter.ToText(finalValues[j1][StringTable.Get(-1167386398)]), StringTable.Get(-1167360431), 1, emptyReference);
										continue;
									}

									AddIssue(ValueConverter.ToText(finalValues[j1][StringTable.Get(-1167386398)]), StringTable.Get(-1167360431), 1, emptyReference);
									continue;
								}
							}

							// Outside one group every element is checked; in that group three
							// names are left out. Checked names are added to relatedElements so
							// that the pairing pass below skips them.
							if ((ValueConverter.ToText(tableNames[j]) != StringTable.Get(-1167360449)) ||
								((ValueConverter.ToText(finalValues[j1][StringTable.Get(-1167386398)]) != StringTable.Get(-1167360353)) &&
								(ValueConverter.ToText(finalValues[j1][StringTable.Get(-1167386398)]) != StringTable.Get(-1167360306)) &&
								(ValueConverter.ToText(finalValues[j1][StringTable.Get(-1167386398)]) != StringTable.Get(-1167363785))))
							{
								relatedElements.Add(ValueConverter.ToText(finalValues[j1][StringTable.Get(-1167386398)]));

								for (int j2 = 0; j2 < element.Count; j2++)
								{
									checkedContext = GetAttributeValue(element[j2], StringTable.Get(-1167370355));

									// Nodes in either current context pass. Other contexts are
									// reported only when they are keys of periodEntries, so an
									// unknown context records nothing.
									if ((currentInstant.GetTitle() != checkedContext) && (currentRange.GetTitle() != checkedContext))
									{
										foreach (string s1 in periodEntries.Keys)
										{
											// A context that is neither current title is reported
											// only if periodEntries knows it.
											if ((currentInstant.GetTitle() != s1) && (currentRange.GetTitle() != checkedContext) && (s1 == checkedContext))
												AddIssue(ValueConverter.ToText(finalValues[j1][StringTable.Get(-1167386398)]), string.Concat(StringTable.Get(-1167363810), checkedContext, StringTable.Get(-1167382982)), 2, emptyReference);
										}
									}
								}
							}
						}
					}
				}
			}
		}

		// The pairing pass reads relation rows selected by a fixed filter and skips names already
		// collected in relatedElements.
		finalValues = specialConditionTable.Select(StringTable.Get(-1167363754));

		bool compulsoryColumn1Flag = false;
		bool compulsoryColumn2Flag = false;
		bool compulsoryColumn3Flag = false;
		bool compulsoryColumn4Flag = false;

		for (int j = 0; j < finalValues.Length; j++)
		{
			if ((ValueConverter.ToText(finalValues[j][StringTable.Get(-1167386398)]) != string.Empty) && (!relatedElements.Contains(ValueConverter.ToText(finalValues[j][StringTable.Get(-1167386398)]))))
			{
				if ((importer.IsUnknownType(ValueConverter.ToText(finalValues[j][StringTable.Get(-1167383717)])) && ValueConverter.ToInt32(reportingBasis) == 0) || (importer.IsKnownType(ValueConverter.ToText(finalValues[j][StringTable.Get(-1167383717)])) && ValueConverter.ToInt32(reportingBasis) == 1))
				{
					element = Document.SelectNodes(StringTable.Get(-1167364217) + ValueConverter.ToText(finalValues[j][StringTable.Get(-1167386398)]).Replace('_', ':'), namespaceManager);

					if (element.Count != 0)
					{
						// Flags are reset for every element so that one element's contexts do not
						// count for the next.
						compulsoryColumn1Flag = false;
						compulsoryColumn2Flag = false;
						compulsoryColumn3Flag = false;
						compulsoryColumn4Flag = false;

						for (int gg = 0; gg < element.Count; gg++)
						{
							checkedContext = GetAttributeValue(element[gg], StringTable.Get(-1167370355));

							// Each flag records whether the element has any node in one of the
							// four contexts.
							if (checkedContext == currentRange.GetTitle())
								compulsoryColumn1Flag = true;

							if (checkedContext == currentInstant.GetTitle())
								compulsoryColumn2Flag = true;

							if (checkedContext == priorRange.GetTitle())
								compulsoryColumn3Flag = true;

							if (checkedContext == priorInstant.GetTitle())
								compulsoryColumn4Flag = true;
						}

						// The currentRange and priorRange contexts must appear together, as must currentInstant and priorInstant. Either
						// one without its partner is reported, naming the missing one.
						if ((compulsoryColumn1Flag == true) && (compulsoryColumn3Flag == false))
						{
							AddIssue(ValueConverter.ToText(finalValues[j][StringTable.Get(-1167386398)]), string.Concat(StringTable.Get(-1167363698), priorRange.GetTitle(), StringTable.Get(-1167382982)), 2, emptyReference);
						}

						// Example: an element used in priorRange but not in currentRange is
						// reported naming currentRange. An element used in neither range context
						// records nothing for ranges.
						if (compulsoryColumn1Flag == false)
						{
							if (compulsoryColumn3Flag == true)
							{
								AddIssue(ValueConverter.ToText(finalValues[j][StringTable.Get(-1167386398)]), string.Concat(StringTable.Get(-1167363619), currentRange.GetTitle(), StringTable.Get(-1167382982)), 2, emptyReference);
							}
						}

						if (compulsoryColumn2Flag == true && compulsoryColumn4Flag == false)
						{
							AddIssue(ValueConverter.ToText(finalValues[j][StringTable.Get(-1167386398)]), string.Concat(StringTable.Get(-1167363698), priorInstant.GetTitle(), StringTable.Get(-1167382982)), 2, emptyReference);
						}

						if (compulsoryColumn2Flag == false)
						{
							if (compulsoryColumn4Flag == true)
							{
								AddIssue(ValueConverter.ToText(finalValues[j][StringTable.Get(-1167386398)]), string.Concat(StringTable.Get(-1167363619), currentInstant.GetTitle(), StringTable.Get(-1167382982)), 2, emptyReference);
							}
						}
					}
				}
			}
		}

		int calculationGroup = 0;
		int missingCount = 0;
		decimal calculatedTotal = decimal.Zero;
		decimal reportedTotal;
		string memberList = string.Empty;
		string columnType = string.Empty;

		if (validationMessageTable.Rows.Count > 0)
		{
			// ToTable copies the filtered rows because the view's RowFilter is reassigned inside
			// the loop. Iterating the copy keeps the outer loop independent of that change.
			validationMessageTable.DefaultView.RowFilter = StringTable.Get(-1167363992);
			DataTable relatedCalculationData = validationMessageTable.DefaultView.ToTable();
			reportedTotal = decimal.Zero;

			if (relatedCalculationData.Rows.Count > 0)
			{
				for (int r = 0; r < relatedCalculationData.Rows.Count; r++)
				{
					// calculationGroup links this total row to its member rows, which are found
					// below by filtering the same table on the group.
					calculationGroup = ValueConverter.ToInt32(relatedCalculationData.Rows[r][StringTable.Get(-1167380927)]);
					columnType = ValueConverter.ToText(relatedCalculationData.Rows[r][StringTable.Get(-1167383717)]);

					// Rows are skipped when the statement option or the basis-specific option
					// excludes their type. Unlike IsOptionExcluded, a row whose type fails the
					// basis test is not skipped here; it only escapes the option checks.
					if (columnType.ToLower() == StringTable.Get(-1167383232).ToLower())
					{
						if (statementOption.ToLower() == StringTable.Get(-1167383062).ToLower())
							continue;
					}
					else if (columnType.ToLower() == StringTable.Get(-1167383098).ToLower() && statementOption.ToLower() == StringTable.Get(-1167383533).ToLower())
						continue;

					// Basis-specific options apply only when the type passes the basis test for
					// the current reportingBasis.
					if (importer.IsUnknownType(columnType) && ValueConverter.ToInt32(reportingBasis) == 0)
					{
						if (columnType.ToLower() == StringTable.Get(-1167383634).ToLower())
						{
							if (primaryOption.ToLower() == StringTable.Get(-1167383602).ToLower())
								continue;
						}
						else if (columnType.ToLower() == StringTable.Get(-1167384007).ToLower() && primaryOption.ToLower() == StringTable.Get(-1167383988).ToLower())
							continue;
					}
					else if (importer.IsKnownType(columnType) && ValueConverter.ToInt32(reportingBasis) == 1)
					{
						if (columnType.ToLower() == StringTable.Get(-1167383931).ToLower())
						{
							if (secondaryOption.ToLower() == StringTable.Get(-1167383844).ToLower())
								continue;
						}
						else if (columnType.ToLower() == StringTable.Get(-1167383254).ToLower() && secondaryOption.ToLower() == StringTable.Get(-1167383171).ToLower())
							continue;
					}

					// Every node of the total is checked in its own context. That context is read
					// into rulesLabel, which replaces the rule-pass value for the rest of the
					// method.
					element = Document.SelectNodes(StringTable.Get(-1167364217) + ValueConverter.ToText(relatedCalculationData.Rows[r][StringTable.Get(-1167385722)]).Replace('_', ':'), namespaceManager);

					if (element.Count > 0)
					{
						for (int gj = 0; gj < element.Count; gj++)
						{
							calculatedTotal = decimal.Zero;
							// reportedTotal is the node's own value, and calculatedTotal restarts
							// at zero for each node.
							reportedTotal = ValueConverter.ToDecimal(element[gj].InnerText);
							rulesLabel = GetAttributeValue(element[gj], StringTable.Get(-1167370355));

							// The filter is rebuilt for each node with the group number appended,
							// so the view lists the members of this total.
							validationMessageTable.DefaultView.RowFilter = StringTable.Get(-1167363925) + calculationGroup;
							memberList = string.Empty;

							if (validationMessageTable.DefaultView.Count > 0)
							{
								missingCount = 0;
								for (int k1 = 0; k1 < validationMessageTable.DefaultView.Count; k1++)
								{
									// Each member is appended to memberList for the message. Its
									// values in the same context are multiplied by the member's
									// weight column and summed. Example: member A of 100 with
									// weight 1 and member B of 30 with weight -1 give 70.
									memberList = string.Concat(memberList, ValueConverter.ToText(validationMessageTable.DefaultView[k1][StringTable.Get(-1167385722)]), StringTable.Get(-1167388777));
									elements1 = Document.SelectNodes(string.Concat(StringTable.Get(-1167364217), ValueConverter.ToText(validationMessageTable.DefaultView[k1][StringTable.Get(-1167385722)]).Replace('_', ':'), StringTable.Get(-1167363964), rulesLabel, StringTable.Get(-1167367593)), namespaceManager);

									if (elements1.Count == 0)
									{
										missingCount = missingCount + 1;
									}
									else
									{
										for (int k2 = 0; k2 < elements1.Count; k2++)
										{
											calculatedTotal = calculatedTotal + (ValueConverter.ToDecimal(elements1[k2].InnerText) * ValueConverter.ToDecimal(validationMessageTable.DefaultView[k1][StringTable.Get(-1167380811)]));
										}
									}
								}

								// When no member has a value in this context, a non-zero total is
								// reported with code 25 and the member list, and a zero total
								// passes. Otherwise missing members count as zero, and the sum
								// must equal the total exactly.
								if (missingCount == validationMessageTable.DefaultView.Count)
								{
									if (reportedTotal != decimal.Zero)
									{
										issues = AddIssue(ValueConverter.ToText(relatedCalculationData.Rows[r][StringTable.Get(-1167385722)]), string.Concat(StringTable.Get(-1167363940), ValueConverter.ToText(relatedCalculationData.Rows[r][StringTable.Get(-1167385722)]), StringTable.Get(-1167363852), rulesLabel, StringTable.Get(-1167363874), memberList.Trim(), StringTable.Get(-1167363328)), 25, emptyReference);
									}
								}
								else if (calculatedTotal != reportedTotal)
								{
									issues = AddIssue(ValueConverter.ToText(relatedCalculationData.Rows[r][StringTable.Get(-1167385722)]), string.Concat(StringTable.Get(-1167363227), rulesLabel, StringTable.Get(-1167382982)), 25, emptyReference);
								}
							}
						}
					}
				}
			}
		}

		// Sorting the default view and writing the sequence number through it numbers the rows in
		// sorted order, starting at 1. ToTable then returns a copy in that order.
		DataView resultView = issues.DefaultView;
		resultView.Sort = StringTable.Get(-1167371129);
		for (int i = 0; i < resultView.Count; i++)
		{
			resultView[i][StringTable.Get(-1167376496)] = i + 1;
		}

		return resultView.ToTable();
	}

	/// <summary>
	/// Returns true when a rule should be skipped. A type that fails the basis test is always
	/// excluded, and a basis-specific type is excluded when its option holds one fixed value. Any
	/// other type falls through to the statement-option checks.
	/// </summary>
	private bool IsOptionExcluded(RecordImporter importer, string columnType)
	{
		// Lower-cased once. Every compared table string is lower-cased too, so matching ignores
		// case.
		string type = columnType.ToLower();

		if (importer.IsUnknownType(columnType) && ValueConverter.ToInt32(reportingBasis) == 0)
		{
			if (type == StringTable.Get(-1167383634).ToLower())
				return primaryOption.ToLower() == StringTable.Get(-1167383602).ToLower();
			if (type == StringTable.Get(-1167384007).ToLower())
				return primaryOption.ToLower() == StringTable.Get(-1167383988).ToLower();
		}
		else if (importer.IsKnownType(columnType) && ValueConverter.ToInt32(reportingBasis) == 1)
		{
			if (type == StringTable.Get(-1167383931).ToLower())
				return secondaryOption.ToLower() == StringTable.Get(-1167383844).ToLower();
			if (type == StringTable.Get(-1167383254).ToLower())
				return secondaryOption.ToLower() == StringTable.Get(-1167383171).ToLower();
		}
		else
		{
			return true;
		}

		// Reached for types that match the basis but are neither basis-specific type.
		// statementOption is empty on the secondary path, so these comparisons then see an empty
		// string.
		if (type == StringTable.Get(-1167383232).ToLower())
			return statementOption.ToLower() == StringTable.Get(-1167383062).ToLower();

		return type == StringTable.Get(-1167383098).ToLower() && statementOption.ToLower() == StringTable.Get(-1167383533).ToLower();
	}

	/// <summary>
	/// Orders two fixed-width strings by comparing characters 6 to 9 first, then 3 to 4, then 0 to
	/// 1, and returns the first non-zero result. A positive value means the first string is greater
	/// under that layout.
	/// </summary>
	private int CompareDates(string first, string second)
	{
		int result = string.Compare(first, 6, second, 6, 4);

		if (result == 0)
			result = string.Compare(first, 3, second, 3, 2);

		if (result == 0)
			result = string.Compare(first, 0, second, 0, 2);

		return result;
	}

	/// <summary>
	/// Splits a comma-separated list and keeps the greatest entry by CompareDates, starting from a
	/// fixed seed string. The winner, or the seed when no entry beats it, is parsed with the same
	/// format used to build the list.
	/// </summary>
	public DateTime ParseLatestDate(object value)
	{
		string latest;
		DateTime latestDate;
		// Leading and trailing commas are trimmed so that a trailing comma does not produce an
		// empty last entry.
		string text = ValueConverter.ToText(value).Trim(new char[] { ',' });
		string[] dates = text.Split(new char[] { ',' });
		latest = StringTable.Get(-1167363239);
		foreach (string date in dates)
		{
			if (CompareDates(date, latest) > 0)
				latest = date;
		}
		// ParseExact throws a FormatException when the chosen entry does not match the format.
		latestDate = DateTime.ParseExact(latest, StringTable.Get(-1167361531), null);
		return latestDate;
	}

	/// <summary>
	/// Each node whose text does not match the fixed pattern is reported with code 13, quoting the
	/// text and the node's context.
	/// </summary>
	private void CheckPatternMatches(string tableName, XmlNodeList nodes)
	{
		string relatedElementId = string.Empty;
		string pattern = StringTable.Get(-1167363146);

		for (int index = 0; index < nodes.Count; index++)
		{
			relatedElementId = nodes[index].ParentNode.Name.Replace(':', '_');

			if (!Regex.IsMatch(ValueConverter.ToText(nodes[index].InnerText), pattern))
				AddIssue(tableName, StringTable.Get(-1167363180) + nodes[index].InnerText + StringTable.Get(-1167363176) + GetAttributeValue(nodes[index], StringTable.Get(-1167370355)) + StringTable.Get(-1167382982), 13, relatedElementId);
		}
	}

	/// <summary>
	/// Values above 100 or below 0 are reported with code 5, and both ends are allowed. Example:
	/// 100 passes, while 100.5 and -1 are reported.
	/// </summary>
	private void CheckPercentageRange(string tableName, XmlNodeList nodes)
	{
		string relatedElementId = string.Empty;

		for (int index = 0; index < nodes.Count; index++)
		{
			relatedElementId = nodes[index].ParentNode.Name.Replace(':', '_');

			string contextId = GetAttributeValue(nodes[index], StringTable.Get(-1167370355));
			if (ValueConverter.ToDouble(nodes[index].InnerText) > 100.0 || ValueConverter.ToDouble(nodes[index].InnerText) < 0.0)
				AddIssue(tableName, StringTable.Get(-1167363127) + contextId, 5, relatedElementId);
		}
	}

	/// <summary>
	/// Compares every pair of positions, so each occurrence of a repeated value records its own
	/// issue. Example: a, b, a gives two issues for a, one for position 0 and one for position 2.
	/// The guard below repeats the caller's count check.
	/// </summary>
	private void ReportDuplicateValues(string elementId, string tableName, List<string> values, string contextId)
	{
		bool duplicateFound = false;
		string duplicateValue = string.Empty;
		if (values.Count > 1)
		{
			for (int first = 0; first < values.Count; first++)
			{
				duplicateFound = false;
				for (int second = 0; second < values.Count; second++)
				{
					if (first != second && values[first] == values[second])
					{
						duplicateFound = true;
						duplicateValue = values[first];
						break;
					}
				}
				if (duplicateFound)
				{
					issues = AddIssue(elementId, StringTable.Get(-1167363574) + duplicateValue + StringTable.Get(-1167363481) + tableName + StringTable.Get(-1167363461) + contextId + StringTable.Get(-1167382982), 10, string.Empty);
				}
			}
		}
	}

	/// <summary>
	/// Returns true, after recording an issue, when any required context or setting is missing. It
	/// also fills in default currentInstant and priorInstant contexts and loads the basis and option fields used by the
	/// rules.
	/// </summary>
	private bool HasMissingSettings()
	{
		XmlNodeList basisNodes, optionNodes;
		string contextKey = string.Empty;
		ReportParameters parameters = new ReportParameters();

		// A missing currentInstant is built from endDate as an instant, titled with fixed parts
		// around the previous year and the year of endDate; for an endDate in year N, the title
		// holds N-1 and N. The same string keys periodEntries and replaces any entry already under
		// that key.
		if (currentInstant == null)
		{
			contextKey = string.Empty;
			parameters.SetReportType(Granularity.ReportType.Instant);
			parameters.SetGeneratedOn(ValueConverter.ToDateTime(endDate));
			string previousYear = ValueConverter.ToText(endDate.Year - 1);
			// The title combines the previous year with the year of the date, and the same string
			// becomes the key in periodEntries.
			parameters.SetTitle(StringTable.Get(-1167363491) + previousYear + StringTable.Get(-1167363410) + ValueConverter.ToText(endDate.Year));
			contextKey = StringTable.Get(-1167363491) + previousYear + StringTable.Get(-1167363410) + ValueConverter.ToText(endDate.Year);
			periodEntries[contextKey] = parameters;
			currentInstant = parameters;
		}

		// Applies the same defaulting to priorInstant from priorEndDate, so both instant contexts
		// exist before any rule runs.
		if (priorInstant == null)
		{
			contextKey = string.Empty;
			parameters = new ReportParameters();
			parameters.SetReportType(Granularity.ReportType.Instant);
			parameters.SetGeneratedOn(ValueConverter.ToDateTime(priorEndDate));
			string previousYear = ValueConverter.ToText(priorEndDate.Year - 1);
			parameters.SetTitle(StringTable.Get(-1167363491) + previousYear + StringTable.Get(-1167363410) + ValueConverter.ToText(priorEndDate.Year));
			contextKey = StringTable.Get(-1167363491) + previousYear + StringTable.Get(-1167363410) + ValueConverter.ToText(priorEndDate.Year);
			periodEntries[contextKey] = parameters;
			priorInstant = parameters;
		}

		// A missing currentRange or priorRange stops validation. The issue names the date range that the missing
		// context should cover.
		if (currentRange == null || priorRange == null)
		{
			// When both ranges are missing, only the currentRange issue is recorded because the
			// else branch is skipped, and the method still returns true.
			if (currentRange == null)
			{
				AddIssue(StringTable.Get(-1167363406), string.Concat(
					StringTable.Get(-1167363446),
					startDate.ToString(StringTable.Get(-1167361531)),
					StringTable.Get(-1167363332),
					endDate.ToString(StringTable.Get(-1167361531)),
					StringTable.Get(-1167382982)), 0, string.Empty);
			}
			else if (priorRange == null)
			{
				AddIssue(StringTable.Get(-1167363406), string.Concat(
					StringTable.Get(-1167363446),
					priorStartDate.ToString(StringTable.Get(-1167361531)),
					StringTable.Get(-1167363332),
					priorEndDate.ToString(StringTable.Get(-1167361531)),
					StringTable.Get(-1167382982)), 0, string.Empty);
			}
			return true;
		}

		// The basis is read from the first child node's Value of the query in the currentRange
		// context. A missing node records code 0 and stops validation.
		basisNodes = Document.SelectNodes(StringTable.Get(-1167363389) + currentRange.GetTitle() + StringTable.Get(-1167367593), namespaceManager);
		if (basisNodes.Count == 0)
		{
			AddIssue(StringTable.Get(-1167362755), StringTable.Get(-1167362795), 0, string.Empty);
			return true;
		}
		reportingBasis = basisNodes[0].ChildNodes[0].Value;

		// One basis value selects the primary path, which also needs the statement option; any
		// other value selects the secondary path. On both paths, reportingBasis is replaced by a
		// table string that later filters convert to 0 or 1.
		if (reportingBasis == StringTable.Get(-1167362739))
		{
			reportingBasis = StringTable.Get(-1167390003);
			optionNodes = Document.SelectNodes(StringTable.Get(-1167362727) + currentRange.GetTitle() + StringTable.Get(-1167367593), namespaceManager);
			if (optionNodes.Count == 0)
			{
				AddIssue(StringTable.Get(-1167362658), StringTable.Get(-1167362574), 0, string.Empty);
				return true;
			}
			primaryOption = optionNodes[0].InnerText;
			basisNodes = Document.SelectNodes(StringTable.Get(-1167363019) + currentRange.GetTitle() + StringTable.Get(-1167367593), namespaceManager);
			if (basisNodes.Count == 0)
			{
				AddIssue(StringTable.Get(-1167362953), StringTable.Get(-1167362988), 0, string.Empty);
				return true;
			}
			statementOption = basisNodes[0].InnerText;
		}
		else
		{
			reportingBasis = StringTable.Get(-1167384921);
			optionNodes = Document.SelectNodes(StringTable.Get(-1167362928) + currentRange.GetTitle() + StringTable.Get(-1167367593), namespaceManager);
			if (optionNodes.Count == 0)
			{
				AddIssue(StringTable.Get(-1167362860), StringTable.Get(-1167362250), 0, string.Empty);
				return true;
			}
			secondaryOption = optionNodes[0].InnerText;
		}
		// The filing category is read on both paths and is the last requirement. Reaching the
		// final return means every field was found.
		basisNodes = Document.SelectNodes(StringTable.Get(-1167362185) + currentRange.GetTitle() + StringTable.Get(-1167367593), namespaceManager);

		if (basisNodes.Count == 0)
		{
			AddIssue(StringTable.Get(-1167362118), StringTable.Get(-1167362155), 0, string.Empty);
			return true;
		}
		filingCategory = basisNodes[0].ChildNodes[0].Value;

		return false;
	}
}
