using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport
{
    /// <summary>
    /// The Html report generator.
    /// </summary>
    [ExportReportGenerator(".html", "HTML (*.html)")]
    public class HtmlReportGenerator : IReportGenerator
    {
        #region Internal Class

        /// <summary>
        /// One block of the report: an editor root, an element to summarize, or the Properties
        /// section holding whatever groups are left. Title also serves as the anchor name used by
        /// summary links.
        /// </summary>
        private class RootElementSection
        {
            #region Properties And Internal Fields

            internal Element RootElement { get; private set; }

            internal string Title { get; private set; }

            internal int Counts { get; }

            internal string SummaryDescription { get; private set; }

            internal RootComponentFilterViewModel Filter { get; private set; }
            
            internal ICollection<GroupedResultViewModel> ResultGroups { get; }

            /// <summary>
            /// True only for sections made by CreateSummarized with a non-empty description.
            /// </summary>
            internal bool ShouldSummarize => !String.IsNullOrEmpty(SummaryDescription);
            #endregion
            #region Creator

            /// <summary>
            /// Filter may be null, as for the Properties section.
            /// </summary>
            internal static RootElementSection Create(Element rootElement,
                ICollection<GroupedResultViewModel> resultGroups, string title, RootComponentFilterViewModel filter)
            {
                return new RootElementSection(rootElement, resultGroups, title)
                {
                    Filter = filter
                };
            }

            /// <summary>
            /// Summarized sections carry no filter, and their description replaces the per-group
            /// details.
            /// </summary>
            internal static RootElementSection CreateSummarized(ElementToSummarize elementToSummarize,
                ICollection<GroupedResultViewModel> resultGroups)
            {
                return new RootElementSection(elementToSummarize.RootElement, resultGroups, elementToSummarize.Title)
                {
                    SummaryDescription = elementToSummarize.Description
                };
            }

            private RootElementSection(Element rootElement,
                ICollection<GroupedResultViewModel> resultGroups, string title)
            {
                RootElement = rootElement;
                Title = title;
                ResultGroups = resultGroups;
                // Total number of changes over all groups of the section, shown in the summary
                // unless the section is summarized.
                Counts = ResultGroups.Sum(g => g.ResultGroup.Changes.Count);
            }

            #endregion
        }

        #endregion

        #region Constant

        private static readonly string ReportTitleStyle = "ReportTitle".NotLocalized();
        private static readonly string SubDefinitionStyle = "SubDefinition".NotLocalized();
        private static readonly string FileInformationCellStyle = "FileInformationCell".NotLocalized();
        private static readonly string ScreenCaptureStyle = "ScreenCapture".NotLocalized();
        private static readonly string ObjectScreenCaptureStyle = "ObjectScreenCapture".NotLocalized();
        private static readonly string ScreenCaptureCellStyle = "ScreenCaptureCell".NotLocalized();
        private static readonly string RootContainerSummaryStyle = "RootContainerSummary".NotLocalized();
        private static readonly string GroupSummaryStyle = "GroupSummary".NotLocalized();
        private static readonly string GroupDescriptionStyle = "GroupDescription".NotLocalized();
        private static readonly string TypeElementsStyle = "TypedElements".NotLocalized();
        private static readonly string ElementChangeInformationStyle = "ElementChangeInformation".NotLocalized();
        private static readonly string PropertyStyle = "Property".NotLocalized();
        private static readonly string PropertyTitleStyle = "PropertyTitle".NotLocalized();
        private static readonly string ElementChangeInformationTitleStyle = "ElementChangeInformationTitle".NotLocalized();
        internal static readonly string RootContainerTypeStyle = "RootContainerType".NotLocalized();
        private static readonly string RootContainerTypeTableStyle = "RootContainerTypeTable".NotLocalized();
        private static readonly string GroupScreenCaptureCellStyle = "GroupScreenCaptureCell".NotLocalized();
        private static readonly string GeneralTableStyle = "GeneralTable".NotLocalized();
        private static readonly string Width960CellStyle = "Width960Cell".NotLocalized();
        private static readonly string SmallTextStyle = "smallText".NotLocalized();
        private static readonly string SamllBoldTextStyle = "smallBoldText".NotLocalized().Normalize();
        private static readonly string ImageDivContainerStyle = "ImageDiv".NotLocalized();
        /// <summary>
        /// The number of the columns in the change summary part
        /// </summary>
        private const int NumberOfColumnsInGroupSummary = 4;

        private static readonly string JavascriptWarningStyle = "jsWarning".NotLocalized();

        // The HTML report doesn't keep track of the actual size of a Group Placeholder,
        // so just use 84 pixels which is the minimum size of an unplaced item.
        private const int UnplacedItemWidthAndHeight = 84;

        /// <summary>
        /// The report style file name.
        /// </summary>
        public const string ReportStyleFile = "ReportStyle.css";

        /// <summary>
        /// The javascript file name.
        /// </summary>
        public const string JavascriptFile = "Javascript.js";

        #endregion

        #region Fields

        /// <summary>
        /// These fields hold the state of one report run and are overwritten by the next one.
        /// </summary>
        private ICollection<RootElementSection> _rootElementSections;
        private CompareDocument _compareDocument;
        private string _reportName;
        private string _parentFolder;
        private string _resourceFolder;

        /// <summary>
        /// This is a dictionary mapping between between root editor type and the corresponding overview screen capture
        /// </summary>
        private readonly IDictionary<string, Tuple<string, string>> _editorTypeAndScreenCapturePathsMapping = new Dictionary<string, Tuple<string, string>>();
        /// <summary>
        /// Keys are GroupedResultViewModel for actual groups and SingleObjectCompareResultViewModel
        /// otherwise. Item1 is the source capture path and Item2 the target.
        /// </summary>
        private readonly IDictionary<ViewModelBase, Tuple<string, string>> _screenCapturePaths = new Dictionary<ViewModelBase, Tuple<string, string>>();
        private readonly IDictionary<Content, SMRect> _rootContainerBoundingRects = new Dictionary<Content, SMRect>();

        #endregion

        #region IReportGenerator methods

        /// <summary>
        /// Implementation of the <see cref="IReportGenerator.GenerateReportAsync"/> method.
        /// </summary>
        /// <param name="compareDocument">The compared document.</param>
        /// <param name="storageManager">The StorageManager for accessing the storage.</param>
        public async Task GenerateReportAsync(CompareDocument compareDocument, IStorageManager storageManager)
        {
            // GenerateHtmlAsync reads this field, so it must be set first.
            _compareDocument = compareDocument;
            ComparisonUsageData.LogReportGenerated(compareDocument);
            // GenerateHtmlAsync fills the two path maps that are handed to the capture generator
            // below, so it has to run first. The PNG files the HTML points at are written only
            // afterwards. If the HTML step fails, its error is shown and not rethrown, so capture
            // generation still runs.
            await GenerateHtmlAsync(compareDocument.ReportPath, storageManager);
            var screenCaptureGenerator = new ScreenCaptureGenerator(_compareDocument, _editorTypeAndScreenCapturePathsMapping, _screenCapturePaths, _compareDocument.SilentModel);
            await screenCaptureGenerator.GenerateAsync();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Generates an html report.
        /// </summary>
        /// <param name="path">Html path.</param>
        /// <param name="storageManager">The StorageManager for accessing the storage.</param>
        internal async Task GenerateHtmlAsync(string path, IStorageManager storageManager)
        {
            try
            {
                // If opening the report stream fails, EndSaveAsync is not reached and the outer
                // handler reports the error.
                var htmlStream = await storageManager.BeginSaveAsync(null, path);

                try
                {
                    _parentFolder = storageManager.GetDirectory(path);
                    storageManager.CreateDirectory(_parentFolder);
                    _reportName = LongPath.GetFileNameWithoutExtension(path);
                    // Resources go into a folder named after the report, next to it. For example,
                    // a report Diff.html gets its stylesheet, script and captures in a sibling
                    // folder Diff.
                    _resourceFolder = LongPath.Combine(_parentFolder, _reportName);
                    storageManager.CreateDirectory(_resourceFolder);

                    await CopyTextFileResourceAsync(LongPath.Combine(_resourceFolder, ReportStyleFile), storageManager, typeof(HtmlReportGenerator).Namespace + ".Style.ReportStyle.css".NotLocalized());
                    await CopyTextFileResourceAsync(LongPath.Combine(_resourceFolder, JavascriptFile), storageManager, typeof(HtmlReportGenerator).Namespace + ".Style.Javascript.js".NotLocalized());
                    // Paths and sections must exist before writing. The overview loop reads the
                    // editor path map, the sections read the element map, and the summary iterates
                    // the sections.
                    GenerateScreenCapturePaths(_resourceFolder);
                    _rootElementSections = CreateRootElementSections(_compareDocument);

                    // No XML declaration is written, so the output starts directly with the HTML
                    // markup.
                    using (var htmlWriter = XmlWriter.Create(htmlStream, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true}))
                    {
                        HtmlUtilities.CreateHtmlTop(htmlWriter, _resourceFolder);
                        // Uri requires an absolute path here; a relative report folder makes the
                        // constructor throw.
                        GenerateReportForComparedFiles(_compareDocument, htmlWriter, new Uri(_parentFolder));
                        HtmlUtilities.CreateHtmlFoot(htmlWriter, _resourceFolder);
                    }
                }
                finally
                {
                    await storageManager.EndSaveAsync(htmlStream);
                }
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                ShowErrorMessage(false, exception);
            }
        }

        /// <summary>
        /// Copies the contents of a resource file to a file.
        /// </summary>
        /// <param name="destinationPath">Destination of the text.</param>
        /// <param name="storageManager">The StorageManager for accessing the storage.</param>
        /// <param name="resourceName">The resource name that will be copied.</param>
        internal async Task CopyTextFileResourceAsync(string destinationPath, IStorageManager storageManager, string resourceName)
        {
            // A missing resource is skipped without an error, and the report is then written
            // without that stylesheet or script file.
            var resourceStream = typeof(HtmlReportGenerator).Assembly.GetManifestResourceStream(resourceName);
            if (resourceStream == null)
            {
                return;
            }

            try
            {
                var sourceStreamReader = new StreamReader(resourceStream);
                var destinationStream = await storageManager.BeginSaveAsync(null, destinationPath);

                try
                {
                    // The writer is flushed but not disposed. Its buffered text reaches the
                    // destination stream while the stream itself stays open for EndSaveAsync.
                    StreamWriter destinationStreamWriter = new StreamWriter(destinationStream);
                    destinationStreamWriter.Write(sourceStreamReader.ReadToEnd());
                    destinationStreamWriter.Flush();
                }
                finally
                {
                    await storageManager.EndSaveAsync(destinationStream);
                }
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                // The error is shown but not rethrown, so report generation continues after a
                // failed copy.
                ShowErrorMessage(false, exception);
            }
        }

        /// <summary>
        /// Generates an Html report fot the compared files
        /// </summary>
        /// <param name="compareDocument">The compared document.</param>
        /// <param name="htmlWriter">The html writer.</param>
        /// <param name="directoryToCreateScreenCapture">The path of the folder to hold the png file.</param>
        internal void GenerateReportForComparedFiles(CompareDocument compareDocument, XmlWriter htmlWriter, Uri directoryToCreateScreenCapture)
        {
            // Display warning if support for JavaScript is disabled.
            GenerateJavascriptDisabledWarning(htmlWriter);

            // Output the Title
            new HtmlText(LocalizedStrings.CompareReport, ReportTitleStyle).CreateHtmlElement(htmlWriter);

            // Output the diff file information
            new HtmlText(LocalizedStrings.Report_ComparedFiles_Title, SubDefinitionStyle).CreateHtmlElement(htmlWriter);
            HtmlText sourceFileName = new HtmlText(LocalizedStrings.SourceFile + compareDocument.SourceDocument.DocumentName);
            HtmlText targetFileName = new HtmlText(LocalizedStrings.TargetFile + compareDocument.TargetDocument.DocumentName);
            HtmlText sourceFilePath = new HtmlText(LocalizedStrings.FilePath + compareDocument.SourceFile.StoragePath);
            HtmlText targetFilePath = new HtmlText(LocalizedStrings.FilePath + compareDocument.TargetFile.StoragePath);
            var comparedFileTable = new HtmlTable(new Collection<HtmlTableRow>()
            {
                new HtmlTableRow(new Collection<HtmlTableCell>()
                {
                    new HtmlTableCell(sourceFileName, FileInformationCellStyle),
                    new HtmlTableCell(targetFileName, FileInformationCellStyle)
                }),
                new HtmlTableRow(new Collection<HtmlTableCell>()
                {
                    new HtmlTableCell(sourceFilePath, FileInformationCellStyle),
                    new HtmlTableCell(targetFilePath, FileInformationCellStyle)
                })
            }, GeneralTableStyle);
            comparedFileTable.CreateHtmlElement(htmlWriter);

            // Output screenshots for editor box overview if applicable.
            foreach (var entry in _editorTypeAndScreenCapturePathsMapping)
            {
                var capturePaths = new Tuple<String, String>(entry.Value.Item1, entry.Value.Item2);

                var HtmlBrackets = new HtmlTable(new Collection<HtmlTableRow>
                {
                    new HtmlTableRow(new Collection<HtmlTableCell>
                    {
                        new HtmlTableCell(new HtmlText(entry.Key), RootContainerTypeStyle)
                    })
                }, RootContainerTypeTableStyle);
                HtmlBrackets.CreateHtmlElement(htmlWriter);

                var comparedScreenCaptureTable = new HtmlTable(new Collection<HtmlTableRow>()
                {
                    new HtmlTableRow(new Collection<HtmlTableCell>()
                    {
                        new HtmlTableCell(new HtmlImage(new Uri(capturePaths.Item1), ScreenCaptureStyle), ScreenCaptureCellStyle),
                        new HtmlTableCell(new HtmlImage(new Uri(capturePaths.Item2), ScreenCaptureStyle), ScreenCaptureCellStyle)
                    })
                }, GeneralTableStyle);
                comparedScreenCaptureTable.CreateHtmlElement(htmlWriter);
            }

            // Output the change summary section.
            GenerateSummarySection(compareDocument, htmlWriter);

            // Output the group of Differences
            GenerateRootElementSections(htmlWriter, directoryToCreateScreenCapture);

        }

        /// <summary>
        /// Displays a message indicating that the user should enable javascript for their browser.
        /// </summary>
        /// <remarks>The html will still function without JavaScript, although it will not display
        /// the expand link.
        /// </remarks>
        private static void GenerateJavascriptDisabledWarning(XmlWriter htmlWriter)
        {
            // The warning sits inside noscript, so browsers show it only when scripting is off.
            htmlWriter.WriteStartElement("noscript");
            new HtmlText(LocalizedStrings.HtmlReport_JavascriptNotSupported, JavascriptWarningStyle).CreateHtmlElement(htmlWriter);
            htmlWriter.WriteEndElement();
        }

        /// <summary>
        /// This method Generates a summary section of the compare report for the given Compare Document
        /// </summary>
        /// <param name="compareDocument">The Compare Document to write to Html.</param>
        /// <param name="htmlWriter">The html writer.</param>
        internal void GenerateSummarySection(CompareDocument compareDocument, XmlWriter htmlWriter)
        {
            new HtmlText(LocalizedStrings.Report_Summary_Title, SubDefinitionStyle)
                .CreateHtmlElement(htmlWriter);

            // When the definition result has no result groups, a single no-change row replaces all
            // per-section summaries.
            if (!compareDocument.OverviewCompareResult.DefinitionCompareResult.ResultGroups.Any())
            {
                var changeTable = new HtmlTable(new Collection<HtmlTableRow>
                {
                    new HtmlTableRow(new Collection<HtmlTableCell>
                    {
                        new HtmlTableCell(new HtmlText(LocalizedStrings.Report_No_Change), RootContainerSummaryStyle)
                    })
                });
                changeTable.CreateHtmlElement(htmlWriter);
            }
            else
            {
                foreach (var section in _rootElementSections)
                {
                    // The link target is the raw section title, matching the anchor written for
                    // the section heading in GenerateRootElementSections.
                    var rootItem = new HtmlAnchor(CreateStringForSummaryChangeCount(section), "#" + section.Title);

                    HtmlTable changeTable = new HtmlTable(new List<HtmlTableRow>
                    {
                        new HtmlTableRow(new Collection<HtmlTableCell>
                        {
                            new HtmlTableCell(rootItem, RootContainerTypeStyle)
                        })
                    }, GeneralTableStyle);
                    changeTable.CreateHtmlElement(htmlWriter);

                    // Only editor root sections carry a filter; summarized sections and Properties
                    // have none.
                    if (section.Filter != null)
                    {
                        var filterRows = new List<HtmlTableRow>();
                        foreach (var filterViewModel in section.Filter.FilterItemCollection)
                        {
                            var filterText = string.Empty;
                            foreach (var contentFilterViewModel in filterViewModel.ContentFilters)
                            {
                                // Only content filters that are turned off are listed. For
                                // example, a filter named Wires with Color and Bends off gives the
                                // row "Wires: Color; Bends; ", trailing separator included.
                                if (contentFilterViewModel.IsFilterOff)
                                {
                                    filterText += contentFilterViewModel.FilterDisplayName + "; ";
                                }
                            }
                            // Filter categories with nothing turned off get no row.
                            if (!filterText.IsEmpty())
                            {
                                filterText = filterViewModel.FilterDisplayName + ": " + filterText;
                                filterRows.Add(new HtmlTableRow(new List<HtmlTableCell>
                                    {
                                        new HtmlTableCell(new HtmlText(filterText, SmallTextStyle)), 
                                    }));                               
                            }
                        }

                        // If no filter is turned off anywhere, the cell still holds an empty
                        // table.
                        var tableCell = new HtmlTableCell(new HtmlTable(filterRows), Width960CellStyle); ;
  
                        changeTable = new HtmlTable(new Collection<HtmlTableRow>
                        {
                            new HtmlTableRow(new Collection<HtmlTableCell>
                            {
                                new HtmlTableCell(new HtmlText(LocalizedStrings.HtmlReport_ComparedItems), RootContainerSummaryStyle),
                                tableCell
                            })
                        }, GeneralTableStyle);
                        changeTable.CreateHtmlElement(htmlWriter);
                    }
                    else if (compareDocument.LeftFile.SupportsFiltering) // specifically don't check left and right file type, since we don't have access to right file for par changes.
                    {
                        changeTable = new HtmlTable(new Collection<HtmlTableRow>
                        {
                            new HtmlTableRow(new Collection<HtmlTableCell>
                            {
                                new HtmlTableCell(new HtmlText(LocalizedStrings.HtmlReport_ComparedItems), RootContainerSummaryStyle),
                                new HtmlTableCell(new HtmlText(LocalizedStrings.HtmlReport_ComparedItems_All), Width960CellStyle)
                            })
                        }, GeneralTableStyle);
                        changeTable.CreateHtmlElement(htmlWriter);                        
                    }

                    // Output a table that provides links to each group that was detected.
                    var summaryRow = new Collection<HtmlTableRow>();
                    // Whether the whole section gets the group link table is decided by its first
                    // group only. Every section has at least one group, because GroupBy never
                    // yields an empty bucket and the Properties section is added only when
                    // remaining groups exist.
                    if (section.ResultGroups.First().ResultGroup.HasActualGroup)
                    {
                        var groupCount = section.ResultGroups.Count;
                        //Each row is NumberOfColumnsInGroupSummary tables
                        var rowCount = (groupCount % NumberOfColumnsInGroupSummary == 0) ? groupCount / NumberOfColumnsInGroupSummary : groupCount / NumberOfColumnsInGroupSummary + 1;
                        List<HtmlTableRow> tableRows = new List<HtmlTableRow>();
                        for (int currentRow = 0; currentRow < rowCount; currentRow++)
                        {
                            Collection<HtmlTableCell> rowValues = new Collection<HtmlTableCell>();
                            // The second condition stops the last row at the final group, so a
                            // short last row has fewer cells rather than empty ones.
                            for (int currentColumn = 0; currentColumn < NumberOfColumnsInGroupSummary && currentRow * NumberOfColumnsInGroupSummary + currentColumn < groupCount; currentColumn++)
                            {
                                var groupViewModel = section.ResultGroups.ElementAt(currentRow * NumberOfColumnsInGroupSummary + currentColumn);
                                // Each link targets the anchor named by the bare group index,
                                // which is written for the group heading in
                                // GenerateSectionForGroupOfDifference.
                                rowValues.Add(new HtmlTableCell(new HtmlAnchor(String.Format(CultureInfo.InvariantCulture, LocalizedStrings.HtmlReport_Group_ChangeSummary, groupViewModel.GroupIndex, groupViewModel.ChangeType), "#" + groupViewModel.GroupIndex), GroupSummaryStyle));
                            }
                            tableRows.Add(new HtmlTableRow(rowValues));
                        }
                        summaryRow.Add(new HtmlTableRow(new List<HtmlTableCell>
                        {
                                new HtmlTableCell(new HtmlText(LocalizedStrings.HtmlReport_LinkToGroups), RootContainerSummaryStyle),
                                new HtmlTableCell(new HtmlTable(tableRows), Width960CellStyle)
                        }));
                    }
                    if (summaryRow.Count > 0)
                    {
                        var summaryTable = new HtmlTable(summaryRow, GeneralTableStyle);
                        summaryTable.CreateHtmlElement(htmlWriter);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the string to explain how many changes have been detected from a given RootElementSection
        /// </summary>
        /// <param name="section">The section to create a string for.</param>
        /// <returns>A localized string explaining how many changes been detected.</returns>
        private static string CreateStringForSummaryChangeCount(RootElementSection section)
        {
            if (section.ShouldSummarize)
            {
                // Summarized sections show their description instead of details, so their title is
                // given without a change count.
                return string.Format(CultureInfo.InvariantCulture, LocalizedStrings.HtmlReport_RootElement_ChangeSummaryNoCount, section.Title);
            }
            return string.Format(CultureInfo.InvariantCulture, LocalizedStrings.HtmlReport_RootElement_ChangeSummary, section.Title, section.Counts);
        }

        /// <summary>
        /// This method Generates sections of the root grouped differences for the given Compare Document
        /// </summary>
        /// <param name="htmlWriter">The html writer.</param>
        /// <param name="directoryToCreateScreenCapture">The path of the folder to hold the png file.</param>
        internal void GenerateRootElementSections(XmlWriter htmlWriter, Uri directoryToCreateScreenCapture)
        {

            foreach (var section in _rootElementSections)
            {
                // The visible heading gets spaces between words, while the anchor name keeps the
                // raw title so the summary links still match.
                new HtmlHref(CompareEngineUtilityFunctions.InsertSpaceBetweenWords(section.Title), section.Title, SubDefinitionStyle)
                    .CreateHtmlElement(htmlWriter);

                // Summarized sections print only their description; their result groups are not
                // detailed.
                if (section.ShouldSummarize)
                {
                    new HtmlText(section.SummaryDescription, SmallTextStyle).CreateHtmlElement(htmlWriter);
                }
                else
                {
                    foreach (var groupOfDifference in section.ResultGroups)
                    {
                        GenerateSectionForGroupOfDifference(htmlWriter, groupOfDifference, directoryToCreateScreenCapture);
                    }
                }
            }
        }

        /// <summary>
        /// This method Generates a section for a group of difference for the given Compare Result
        /// </summary>
        /// <param name="htmlWriter">The html writer.</param>
        /// <param name="groupedResultViewModel">The GroupedResultViewModel to write to Html.</param>
        /// <param name="directoryToCreateScreenCapture">The path of the folder to hold the png file.</param>
        internal void GenerateSectionForGroupOfDifference(XmlWriter htmlWriter, GroupedResultViewModel groupedResultViewModel, Uri directoryToCreateScreenCapture)
        {
            // Only actual groups get a heading and a group capture. Single-element groups go
            // straight to their element details.
            if (groupedResultViewModel.ResultGroup.HasActualGroup)
            {
                //Output a link that can be used to go back to the summary section.
                var linkText = String.Format(CultureInfo.InvariantCulture, LocalizedStrings.HtmlReport_Group_ChangeSummary, groupedResultViewModel.GroupIndex, groupedResultViewModel.ChangeType);
                // The anchor name is the group index as plain digits, which the summary links
                // address as "#" plus the index.
                new HtmlHref(linkText, groupedResultViewModel.GroupIndex.ToString("0", CultureInfo.InvariantCulture), GroupDescriptionStyle).CreateHtmlElement(htmlWriter);

                Tuple<String, String> screenCapturePaths = null;
                // Group captures exist only for actual groups that are not root element results,
                // as set up in GenerateScreenCapturePaths.
                if (_screenCapturePaths.TryGetValue(groupedResultViewModel, out screenCapturePaths))
                {
                    // Output screenshots for all compared group(if screenCapturePath is not empty).
                    HtmlTable groupTypeScreenCaptureTable = null;
                    CompareResultChangeType changeType;
                    // All returns true on an empty sequence, so a group with no single results
                    // counts as Added. Any mix of change types is shown as Modified.
                    if (groupedResultViewModel.SingleCompareResults.All(e => e.ChangeType.Equals(CompareResultChangeType.Added)))
                    {
                        changeType = CompareResultChangeType.Added;
                    }
                    else if (groupedResultViewModel.SingleCompareResults.All(e => e.ChangeType.Equals(CompareResultChangeType.Deleted)))
                    {
                        changeType = CompareResultChangeType.Deleted;
                    }
                    else
                    {
                        changeType = CompareResultChangeType.Modified;
                    }
                    switch (changeType)
                    {
                        case CompareResultChangeType.Added:
                            // Added groups leave the source column empty and show only the target
                            // capture; Deleted does the reverse.
                            groupTypeScreenCaptureTable = new HtmlTable(new Collection<HtmlTableRow>()
                            {
                                new HtmlTableRow(new Collection<HtmlTableCell>()
                                {
                                    new HtmlTableCell(null, GroupScreenCaptureCellStyle),
                                    new HtmlTableCell(new HtmlImage(new Uri(screenCapturePaths.Item2), ScreenCaptureStyle), GroupScreenCaptureCellStyle)
                                })
                            }, GeneralTableStyle);
                            break;
                        case CompareResultChangeType.Deleted:
                            groupTypeScreenCaptureTable = new HtmlTable(new Collection<HtmlTableRow>()
                            {
                                new HtmlTableRow(new Collection<HtmlTableCell>()
                                {
                                    new HtmlTableCell(new HtmlImage(new Uri(screenCapturePaths.Item1), ScreenCaptureStyle), GroupScreenCaptureCellStyle),
                                    new HtmlTableCell(null, GroupScreenCaptureCellStyle)
                                })
                            }, GeneralTableStyle);
                            break;
                        case CompareResultChangeType.Modified:
                            groupTypeScreenCaptureTable = new HtmlTable(new Collection<HtmlTableRow>()
                            {
                                new HtmlTableRow(new Collection<HtmlTableCell>()
                                {
                                    new HtmlTableCell(new HtmlImage(new Uri(screenCapturePaths.Item1), ScreenCaptureStyle), GroupScreenCaptureCellStyle),
                                    new HtmlTableCell(new HtmlImage(new Uri(screenCapturePaths.Item2), ScreenCaptureStyle), GroupScreenCaptureCellStyle)
                                })
                            }, GeneralTableStyle);
                            break;
                        // changeType is always one of the three cases above, so this branch leaves
                        // the table null and nothing is written.
                        default:
                            break;
                    }
                    if (groupTypeScreenCaptureTable != null)
                    {
                        groupTypeScreenCaptureTable.CreateHtmlElement(htmlWriter);
                    }
                }
            }

            // Output the change summary section.
            GeneratSectionForElementsOfSameType(htmlWriter, groupedResultViewModel, directoryToCreateScreenCapture, groupedResultViewModel.GroupIndex);
        }

        /// <summary>
        /// This method Generates a section grouped by element type for the given Compare Result
        /// </summary>
        /// <param name="htmlWriter">The html writer.</param>
        /// <param name="groupedResultViewModel">The GroupedResultViewModel to write to Html.</param>
        /// <param name="directoryToCreateScreenCapture">The path of the folder to hold the png file.</param>
        /// <param name="groupIndex">The groupIndex.</param>
        internal void GeneratSectionForElementsOfSameType(XmlWriter htmlWriter, GroupedResultViewModel groupedResultViewModel, Uri directoryToCreateScreenCapture, int groupIndex)
        {

            if (groupedResultViewModel.ResultGroup.HasActualGroup)
            {
                //Output Current GroupIndex
                new HtmlText(String.Format(CultureInfo.InvariantCulture, LocalizedStrings.HtmlReport_GroupDetails, groupedResultViewModel.GroupIndex), TypeElementsStyle).CreateHtmlElement(htmlWriter);
            }

            //Output the difference description.
            foreach (var compareResult in groupedResultViewModel.SingleCompareResultsOfSameElementType)
            {
                foreach (var result in compareResult.SingleCompareResults)
                {
                    GenerateSectionForOneDifference(htmlWriter, result, directoryToCreateScreenCapture, groupedResultViewModel);
                }
            }
        }

        /// <summary>
        /// This method Generates a section for one element comparison
        /// </summary>
        /// <param name="htmlWriter">The html writer</param>
        /// <param name="singleCompareResultViewModel">The <see cref="SingleObjectCompareResultViewModel"/> of the single compare result</param>
        /// <param name="directoryToCreateScreenCapture">The path of the folder to hold the png file</param>
        /// <param name="groupedResultViewModel">The result view model containing the parent group of the single comparison</param>
        internal void GenerateSectionForOneDifference(XmlWriter htmlWriter, SingleObjectCompareResultViewModel singleCompareResultViewModel, Uri directoryToCreateScreenCapture, GroupedResultViewModel groupedResultViewModel)
        {
            //Output the type of the elements
            var elementTypeTable = GenerateElementTypeTable(singleCompareResultViewModel);
            elementTypeTable.CreateHtmlElement(htmlWriter);
            Tuple<String, String> screenCapturePaths = null;

            // An element has its own capture only when its group is not an actual group. Inside an
            // actual group it falls back to the group capture cropped to the element. With
            // neither, no image table is written.
            if (_screenCapturePaths.TryGetValue(singleCompareResultViewModel, out screenCapturePaths))
            {
                // Output screenshots for all compared elements(if screenCapturePath is not empty).
                var elementScreenCaptureTable = GenerateScreenCaptureTable(singleCompareResultViewModel, screenCapturePaths, ScreenCaptureStyle, null, null);
                elementScreenCaptureTable.CreateHtmlElement(htmlWriter);
            }
            else if (_screenCapturePaths.TryGetValue(groupedResultViewModel, out screenCapturePaths))
            {
                // Both root bounds are looked up even when they are then replaced by an empty rect
                // below.
                var sourceRoot = GetBoundingRectOfComponentsOfRootContainer(groupedResultViewModel.ResultGroup.GroupSourceOwner, _compareDocument.Definition.SourceFullContentInformation);
                var targetRoot = GetBoundingRectOfComponentsOfRootContainer(groupedResultViewModel.ResultGroup.GroupTargetOwner, _compareDocument.Definition.TargetFullContentInformation);

                // Expand the root-bounds only if the <see cref="ElementWrapper"/> is within the <see cref="ViewModel.GroupedResultViewModel.ResultGroup"/>
                var source = singleCompareResultViewModel.CompareResult.Source as ContentWrapper;
                var target = singleCompareResultViewModel.CompareResult.Target as ContentWrapper;
                // A null wrapper gets an empty root rect, as on the source side of an added
                // element. So does an element outside the group owner.
                sourceRoot = (source != null && ShouldExpand(source, groupedResultViewModel.ResultGroup.GroupSourceOwner)) ? sourceRoot : SMRect.EmptySMRect;
                targetRoot = (target != null && ShouldExpand(target, groupedResultViewModel.ResultGroup.GroupTargetOwner)) ? targetRoot : SMRect.EmptySMRect;

                var sourceCaptureInfo = CreateCroppingAndHighlightAttributes(source, groupedResultViewModel.SourceAbsoluteBounds, sourceRoot);
                var targetCaptureInfo = CreateCroppingAndHighlightAttributes(target, groupedResultViewModel.TargetAbsoluteBounds, targetRoot);

                // Output screenshots for all compared elements(if screenCapturePath is not empty).
                var elementScreenCaptureTable = GenerateScreenCaptureTable(singleCompareResultViewModel, screenCapturePaths, ObjectScreenCaptureStyle, sourceCaptureInfo, targetCaptureInfo);
                elementScreenCaptureTable.CreateHtmlElement(htmlWriter);
            }

            // Convert the difference description into html table.
            var singleElementDifferenceDescriptions = ConvertDifferenceDescriptionIntoTable(singleCompareResultViewModel);
            // Null when the result has no property differences.
            singleElementDifferenceDescriptions?.CreateHtmlElement(htmlWriter);
        }

        /// <summary>
        /// Returns true if the <see cref="ElementWrapper"/> is grandchild or a direct child of the given group owner.
        /// </summary>
        /// <param name="element">The <see cref="ElementWrapper"/> to check</param>
        /// <param name="groupOwner">The owning element of the given group.</param>
        /// <returns>True if the <see cref="ElementWrapper"/> is contained in a group.</returns>
        private bool ShouldExpand(ElementWrapper element, Element groupOwner)
        {
            // Starts at the element's owner, so the element itself is never compared with
            // groupOwner. The walk climbs any number of levels and returns false once the owner
            // chain ends without reaching groupOwner.
            var curOwner = element.Owner;
            while (curOwner.Element != groupOwner)
            {
                curOwner = curOwner.Owner;
                if (curOwner == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Retrieves the bounding rect of all components in and recursively in the given root container. The bounding 
        /// rect is based on the calculated RelativeBounds of the components, not the actual bounds of the rendered element.
        /// </summary>
        /// <param name="rootContainer">The root container whose bounds are to be retrieved.</param>
        /// <param name="definitionInformation">Used to determine what elements are contained in the given root container.</param>
        /// <returns>The bounds of the root container.</returns>
        private SMRect GetBoundingRectOfComponentsOfRootContainer(Content rootContainer, IDefinitionContentInformation definitionInformation)
        {
            SMRect cachedRootBounds;
            // Bounds are cached per root container for the lifetime of this generator, and the
            // cache is never cleared, unlike the path maps.
            if (!_rootContainerBoundingRects.TryGetValue(rootContainer, out cachedRootBounds))
            {
                // Only components whose owner is the root container itself are measured. Deeper
                // components returned for the container are filtered out.
                var contentChildren = definitionInformation.GetContentWrappersInOwner(rootContainer).Where(x => ((Element)x.Content).Owner == rootContainer);
                cachedRootBounds = ScreenCaptureUtilities.BoundingRectOfElements(contentChildren);
                _rootContainerBoundingRects.Add(rootContainer, cachedRootBounds);
            }

            return cachedRootBounds;
        }

        /// <summary>
        /// Helper method that generates a HTML <see cref="Dictionary{TKey,TValue}"/> containing the necessary elements to crop/highlight a screen capture. 
        /// Expects an empty <paramref name="groupBounds"/> if the given <see cref="ContentWrapper"/> does not belong within the a group. 
        /// An empty rectangle or a null content creates an empty <see cref="Dictionary{TKey,TValue}"/>.
        /// </summary>
        /// <param name="content">The <see cref="ContentWrapper"/> whose attributes to use.</param>
        /// <param name="groupBounds">The bounds of the group that the wrapper belongs to (absolute bounds).</param>
        /// <param name="overallBounds">The bounds that make up the entire root container of the wrapper (absolute bounds).</param>
        /// <returns>A <see cref="Dictionary{TKey,TValue}"/> containing what options to apply to a <see cref="HtmlImage"/></returns>
        private static Dictionary<string, string> CreateCroppingAndHighlightAttributes(ContentWrapper content, SMRect groupBounds, SMRect overallBounds)
        {
            // Stays empty when the group bounds are empty or there is no content, as for the
            // missing side of an added or deleted element. The image is then written without
            // cropping or hiding attributes.
            var result = new Dictionary<string, string>();

            // If the group bounds are empty or we recieve a null content then no need for highlighting this element.
            if (groupBounds != SMRect.EmptySMRect && content != null)
            {
                // For unplaced items:
                // The screen capture rect of the unplaced item is always the size of the unplaced item
                //  placeholder group, as they don't keep track of the individual placed items's size.
                //  We don't have the actual on-screen location of the item in the HTML report so we can't extract the correct portion of the group.
                //  So instead we draw a fixed rectangle around the unplaced item's placeholder group,
                var isUnplacedItem = content.Owner?.Element is DiagramUnplacedItems;

                // Unplaced items are drawn as a fixed square at the origin for both the group and
                // the element, so the element offset below comes out as zero.
                var groupScreenCaptureRect = isUnplacedItem ? new SMRect(0, 0, UnplacedItemWidthAndHeight, UnplacedItemWidthAndHeight)
                    : ScreenCaptureUtilities.GetScreenCaptureRect(groupBounds, overallBounds);
                var elementAbsoluteBounds = CompareEngineUtilityFunctions.GetAbsoluteBoundsWithFollowers(content);
                var elementScreenCaptureRect = isUnplacedItem ? new SMRect(0, 0, UnplacedItemWidthAndHeight, UnplacedItemWidthAndHeight)
                    : ScreenCaptureUtilities.GetScreenCaptureRect(elementAbsoluteBounds, overallBounds);
                // Moves the element's capture rect into the coordinates of the group capture. For
                // example, a group capture at (100, 50) and an element capture at (130, 80) sized
                // 40 by 20 give (30, 30) sized 40 by 20.
                SMRect elementInCaptureRect = new SMRect(elementScreenCaptureRect.Left - groupScreenCaptureRect.Left, elementScreenCaptureRect.Top - groupScreenCaptureRect.Top,
                    elementScreenCaptureRect.Width, elementScreenCaptureRect.Height);

                result.Add("width".NotLocalized(), groupScreenCaptureRect.Width + "px".NotLocalized());
                result.Add("height".NotLocalized(), groupScreenCaptureRect.Height + "px".NotLocalized());
                // CSS clip takes the edges in the order top, right, bottom, left, all measured
                // from the image's top-left corner.
                result.Add("clip".NotLocalized(), String.Format(CultureInfo.InvariantCulture, "rect({0}px, {1}px, {2}px, {3}px)".NotLocalized(), elementInCaptureRect.Top, elementInCaptureRect.Right, elementInCaptureRect.Bottom, elementInCaptureRect.Left));

                StringBuilder highlightClip = new StringBuilder();
                // Unplaced items get one highlight covering the whole fixed square, which also
                // guarantees a contentClip entry.
                if (isUnplacedItem)
                {
                    highlightClip.Append(String.Format(CultureInfo.InvariantCulture, "rect({0}px, {1}px, {2}px, {3}px)".NotLocalized(), 0, UnplacedItemWidthAndHeight, UnplacedItemWidthAndHeight, 0));
                }
                else
                {
                    // Figure out the locations of everything that is being highlighted in the image and update the CSS accordingly.
                    foreach (var highlightRect in CompareEngineUtilityFunctions.GetBoundingRects(content))
                    {
                        // Highlight offsets are taken from the element capture rect, not from the
                        // group capture rect used for the clip above. For example, a highlight at
                        // (150, 90) sized 10 by 5 with the element capture at (130, 80) gives
                        // rect(10px, 30px, 15px, 20px).
                        var currentLeft = highlightRect.Left - elementScreenCaptureRect.Left;
                        var currentTop = highlightRect.Top - elementScreenCaptureRect.Top;
                        // Each rect is appended with no separator, so several highlights reach the
                        // page as rect(...)rect(...) in one contentClip value.
                        highlightClip.Append(String.Format(CultureInfo.InvariantCulture, "rect({0}px, {1}px, {2}px, {3}px)".NotLocalized(), currentTop, currentLeft + highlightRect.Width, currentTop + highlightRect.Height, currentLeft));
                    }
                }

                if (highlightClip.Length > 0)
                {
                    result.Add("contentClip".NotLocalized(), highlightClip.ToString());
                }

                // Do not show image until JavaScript hides it. Otherwise users may see images briefly.
                result.Add("style", "display:none");
            }

            return result;
        }

        /// <summary>
        /// This method Generates a element type table for the given Compare Result
        /// </summary>
        /// <param name="singleCompareResultViewModel">The single ContentCompareResultViewModel to write to Html.</param>
        internal HtmlTable GenerateElementTypeTable(SingleObjectCompareResultViewModel singleCompareResultViewModel)
        {
            string content;
            // A modified element whose readable type name changed is shown as a change from the
            // source type to the target type. Otherwise it is shown by the source display name.
            if (singleCompareResultViewModel.CompareResult is CompareResultModified)
            {
                var compareResultModified = singleCompareResultViewModel.CompareResult;
                var typeName = ElementWrapper.GetReadableSourceAndTargetTypeNames(compareResultModified.Source.Element, compareResultModified.Target.Element);
                var sourceType = typeName.Item1;
                var targetType = typeName.Item2;
                if (sourceType != targetType)
                {
                    content = String.Format(CultureInfo.InvariantCulture, LocalizedStrings.Change_To, sourceType, targetType);
                }
                else
                {
                    content = singleCompareResultViewModel.CompareResult.Source.GetDisplayName();
                }
            }
            else if (singleCompareResultViewModel.CompareResult is CompareResultAdded)
            {
                // Added elements have no source side, so the target names the object. Deleted and
                // any other results use the source.
                content = singleCompareResultViewModel.CompareResult.Target.GetDisplayName();
            }
            else
            {
                content = singleCompareResultViewModel.CompareResult.Source.GetDisplayName();
            }

            return new HtmlTable(new Collection<HtmlTableRow>
            {
                new HtmlTableRow(new Collection<HtmlTableCell>
                {
                    new HtmlTableCell(new HtmlText(LocalizedStrings.HtmlReport_Object, SamllBoldTextStyle), ElementChangeInformationTitleStyle),
                    new HtmlTableCell(new HtmlText(content, SmallTextStyle), ElementChangeInformationTitleStyle),
                }),
                new HtmlTableRow(new Collection<HtmlTableCell>
                {
                    new HtmlTableCell(new HtmlText(LocalizedStrings.HtmlReport_HowChanged, SamllBoldTextStyle), ElementChangeInformationStyle),
                    new HtmlTableCell(new HtmlText(singleCompareResultViewModel.ChangeType.GetDisplayName(), SmallTextStyle), ElementChangeInformationStyle)
                })
            }, GeneralTableStyle);
        }

        /// <summary>
        /// This method Generates a element type table for the given Compare Result
        /// </summary>
        /// <param name="singleCompareResultViewModel">The single ContentCompareResultViewModel to write to Html.</param>
        /// <param name="screenCapturePaths">The filePaths to hold the screenshots of the elements.</param>
        /// <param name="style">The CSS that is used to modify the captures.</param>
        /// <param name="sourceAttr">Mapping of the attributes to be applied to the HTML img tag for source element.</param>
        /// <param name="targetAttr">Mapping of the attributes to be applied to the HTML img tag for target element.</param>
        /// <returns>A reference to a HtmlTable containing the screen captures for the given left and right results.</returns>
        internal HtmlTable GenerateScreenCaptureTable(SingleObjectCompareResultViewModel singleCompareResultViewModel, Tuple<string, string> screenCapturePaths, string style, IDictionary<string, string> sourceAttr, IDictionary<string, string> targetAttr)
        {
            IList<HtmlTableRow> rows = null;

            // The columns follow the result type: modified shows both captures, deleted only the
            // left one, and anything else only the right one.
            if (singleCompareResultViewModel.CompareResult is CompareResultModified)
            {
                rows = new Collection<HtmlTableRow>()
                {
                    new HtmlTableRow(new Collection<HtmlTableCell>()
                    {
                        new HtmlTableCell(new Htmldiv(new HtmlImage(new Uri(screenCapturePaths.Item1), style, sourceAttr), ImageDivContainerStyle), ScreenCaptureCellStyle),
                        new HtmlTableCell(new Htmldiv(new HtmlImage(new Uri(screenCapturePaths.Item2), style, targetAttr), ImageDivContainerStyle), ScreenCaptureCellStyle)
                    })
                };
            }
            else if (singleCompareResultViewModel.CompareResult is CompareResultDeleted)
            {
                rows = new Collection<HtmlTableRow>()
                {
                    new HtmlTableRow(new Collection<HtmlTableCell>()
                    {
                        new HtmlTableCell(new Htmldiv(new HtmlImage(new Uri(screenCapturePaths.Item1), style, sourceAttr), ImageDivContainerStyle), ScreenCaptureCellStyle),
                        new HtmlTableCell(null, ScreenCaptureCellStyle),
                    })
                };
            }
            else
            {
                rows = new Collection<HtmlTableRow>()
                {
                    new HtmlTableRow(new Collection<HtmlTableCell>()
                    {
                        new HtmlTableCell(null, ScreenCaptureCellStyle),
                        new HtmlTableCell(new Htmldiv(new HtmlImage(new Uri(screenCapturePaths.Item2), style,  targetAttr), ImageDivContainerStyle), ScreenCaptureCellStyle)
                    })
                };
            }

            return new HtmlTable(rows, GeneralTableStyle);
        }

        /// <summary>
        /// This method Converts the different description into HtmlTable
        /// </summary>
        /// <param name="singleCompareResultViewModel">The ContentCompareResultViewModel to Converts.</param>
        internal HtmlTable ConvertDifferenceDescriptionIntoTable(SingleObjectCompareResultViewModel singleCompareResultViewModel)
        {
            var rowsForPropertyDifference = new List<HtmlTableRow>();

            //Output the different properties if there are any.
            if (singleCompareResultViewModel.PropertiesCompareResults.Count > 0)
            {
                rowsForPropertyDifference.Add(new HtmlTableRow(new Collection<HtmlTableCell>()
                {
                    new HtmlTableCell(new HtmlText(LocalizedStrings.HtmlReport_PropertyName), PropertyTitleStyle),
                    new HtmlTableCell(new HtmlText(LocalizedStrings.HtmlReport_SourcePropertyValue), PropertyTitleStyle),
                    new HtmlTableCell(new HtmlText(LocalizedStrings.HtmlReport_TargetPropertyValue), PropertyTitleStyle),
                }));

                foreach (var propertyDifference in singleCompareResultViewModel.PropertiesCompareResults)
                {
                    rowsForPropertyDifference.Add(new HtmlTableRow(new Collection<HtmlTableCell>()
                    {
                        new HtmlTableCell(new HtmlText(propertyDifference.PropertyName), PropertyStyle),
                        new HtmlTableCell(new HtmlText(propertyDifference.SourceValue), PropertyStyle),
                        new HtmlTableCell(new HtmlText(propertyDifference.TargetValue), PropertyStyle)
                    }));
                }
            }

            if (rowsForPropertyDifference.Count > 0)
            {
                return new HtmlTable(rowsForPropertyDifference, GeneralTableStyle);
            }

            return null;
        }

        /// <summary>
        /// Generate screen capture paths (png files in the given folder).
        /// </summary>
        /// <param name="rootFolderPath">The path of the folder to hold the png file.</param>
        private void GenerateScreenCapturePaths(string rootFolderPath)
        {
            // Both maps are cleared so a reused generator does not keep paths from an earlier
            // report.
            _editorTypeAndScreenCapturePathsMapping.Clear();
            _screenCapturePaths.Clear();
            string imageSourcePostfix = "_Source.png".NotLocalized();
            string imageTargetPostfix = "_Target.png".NotLocalized();
            string sourceCaptureBaseName = "Left".NotLocalized();
            string targetCaptureBaseName = "Right".NotLocalized();

            foreach (var editorType in _compareDocument.EditorInfos)
            {
                var editInfoDerivedNamePrefix = string.IsNullOrEmpty(editorType.Name) ? string.Empty : "_" + editorType.Name;
                string sourceCaptureName = sourceCaptureBaseName + editInfoDerivedNamePrefix + ".png";
                string targetCaptureName = targetCaptureBaseName + editInfoDerivedNamePrefix + ".png";
                // Editor names serve as keys, so two editors with the same name, or a null name,
                // make Add throw. An empty name gives the plain files Left.png and Right.png,
                // while a name such as Panel gives Left_Panel.png.
                _editorTypeAndScreenCapturePathsMapping.Add(editorType.Name, new Tuple<string, string>(LongPath.Combine(rootFolderPath, sourceCaptureName),
                                                                                                    LongPath.Combine(rootFolderPath, targetCaptureName)));
            }

            foreach (var groupedResult in _compareDocument.OverviewCompareResult.GroupedResultViewModels)
            {
                // Root element results get no group or element capture here.
                if (!groupedResult.ResultGroup.IsRootElementResult)
                {
                    //if current groupedResultViewModel contains more than one element item, we create one group screen capture 
                    if (groupedResult.ResultGroup.HasActualGroup)
                    {
                        // A GUID without dashes, 32 hex digits, keeps capture file names unique
                        // within the shared resource folder. The source file is those 32 digits
                        // followed by _Source.png.
                        var groupName = Guid.NewGuid().ToString().Replace("-", string.Empty);
                        var sourceGroupName = groupName + imageSourcePostfix;
                        var targetGroupName = groupName + imageTargetPostfix;
                        _screenCapturePaths.Add(groupedResult, new Tuple<string, string>(LongPath.Combine(rootFolderPath, sourceGroupName),
                            LongPath.Combine(rootFolderPath, targetGroupName)));
                    }
                    else
                    {
                        //otherwise we create one screen capture for each element item.
                        foreach (var singleCompareResult in groupedResult.SingleCompareResults)
                        {
                            // Don't create screen captures for changes of the definition itself.

                            if ((singleCompareResult.CompareResult.Source != null) && singleCompareResult.CompareResult.Source.Element is Definition)
                            {
                                continue;
                            }

                            if ((singleCompareResult.CompareResult.Target != null) && singleCompareResult.CompareResult.Target.Element is Definition)
                            {
                                continue;
                            }

                            var elementScreenCapture = Guid.NewGuid().ToString().Replace("-", string.Empty);
                            var sourceElementScreenCaptureName = elementScreenCapture + imageSourcePostfix;
                            var targetElementScreenCaptureName = elementScreenCapture + imageTargetPostfix;
                            _screenCapturePaths.Add(singleCompareResult, new Tuple<string, string>(LongPath.Combine(rootFolderPath, sourceElementScreenCaptureName),
                                LongPath.Combine(rootFolderPath, targetElementScreenCaptureName)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates RootElementSections. The RootElementSections are what is displayed in the Summary and
        /// are used to link to the rest of the report.
        /// </summary>
        /// <param name="compareDocument">Compared document.</param>
        private static ICollection<RootElementSection> CreateRootElementSections(CompareDocument compareDocument)
        {
            // Every grouped result is bucketed by its source owner, and each bucket is claimed by
            // at most one section. A claimed bucket is removed, so later passes only see what is
            // left. Summarized elements claim first, then editor roots, and the rest falls into
            // Properties.
            var groupsWithoutResults = compareDocument.OverviewCompareResult.GroupedResultViewModels
                .GroupBy(g => g.ResultGroup.GroupSourceOwner)
                .ToList();

            var rootSections = new List<RootElementSection>();
            var summarizedSections = new List<RootElementSection>();

            foreach (var elementToSummarize in compareDocument.SourceFile.ElementsToSummarize)
            {
                // Takes the first remaining bucket whose source owner equals the summarized root
                // element.
                var gr = groupsWithoutResults.FirstOrDefault(g => g.Key == elementToSummarize.RootElement);

                if (gr != null)
                {
                    summarizedSections.Add(RootElementSection.CreateSummarized(elementToSummarize, gr.ToList()));
                    groupsWithoutResults.Remove(gr);
                }
            }

            foreach (var editInfo in compareDocument.SourceDocument.EditorInfos)
            {
                if (editInfo.RootElement != null)
                {
                    var gr = groupsWithoutResults.FirstOrDefault(g => g.Key.IsGroupRootElementLinkedWithRootElementOfEditInfo(editInfo.RootElement));

                    if (gr != null)
                    {
                        // The filter is looked up by the runtime type of the editor's root
                        // element.
                        var rootComponentFilter = compareDocument.UserSettings.DocumentFilterViewModel.GetFilterByRootComponentType(editInfo.RootElement.GetType());
                        rootSections.Add(RootElementSection.Create(editInfo.RootElement, gr.ToList(), editInfo.Name, rootComponentFilter));
                        groupsWithoutResults.Remove(gr);
                    }
                }
            }

            // All unclaimed buckets are merged into one Properties section with no root element
            // and no filter.
            var remainingGroups = groupsWithoutResults.SelectMany(g => g).ToList();

            // Avoid creating the Properties root element section if there are no
            // remaining results.
            if (remainingGroups.Any())
            {
                rootSections.Add(RootElementSection.Create(null, remainingGroups, LocalizedStrings.Properties, null));
            }

            // Add the summarized sections after everything else.
            // This will allows things like properties to be first in the report.
            rootSections.AddRange(summarizedSections);

            return rootSections;
        }

        /// <summary>
        /// Returns the live map held by this generator, so a later run changes what callers see.
        /// </summary>
        internal IDictionary<string, Tuple<string, string>> EditorOverviewScreenCapture => _editorTypeAndScreenCapturePathsMapping;
        #endregion


        #region private methods

        /// <summary>
        /// This method Show the error message Compare Engine throws
        /// </summary>
        /// <param name="success">Indicate the generation result is success or not.</param>
        /// <param name="errorInfo">Information about the exception.</param>
        private void ShowErrorMessage(bool success, Exception errorInfo)
        {
            // No dialog is shown before a compare document has been set.
            if (_compareDocument != null)
            {
                // IO and access denied errors show the exception's own message; other failures
                // show a generic message.
                if (errorInfo is IOException || errorInfo is UnauthorizedAccessException)
                {
                    CompareErrorHandlingUtility.ShowCompareErrorMessage(errorInfo.Message, LocalizedStrings.ErrorDialogTitle_GenerateReportFail,
                        NIMessageBoxButton.OK, _compareDocument.Host, _compareDocument.Arguments, false, errorInfo);
                }
                else if (!success)
                {
                    CompareErrorHandlingUtility.ShowCompareErrorMessage(LocalizedStrings.ErrorMessage_GenerateReportFail, LocalizedStrings.ErrorDialogTitle_GenerateReportFail,
                        NIMessageBoxButton.OK, _compareDocument.Host, _compareDocument.Arguments, false, errorInfo);
                }
            }
        }
        #endregion
    }
}
