using HtmlAgilityPack;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.UsageDataLogging;
using NationalInstruments.VireoTarget.JSLibrary.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// The model definition of a JavaScript Library.
    /// </summary>
    public class JSLibraryDefinition : ExternalLibraryDefinition
    {
        /// <summary>
        /// The same keyword instance backs both ModelDefinitionTypeKeyword and ModelDefinitionType,
        /// so the two always compare equal.
        /// </summary>
        private static readonly BindingKeyword _modelDefinitionType = new BindingKeyword("JavaScriptLibrary", JSLibraryNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// The model definition type keyword of this JSLibrary.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = _modelDefinitionType;

        /// <summary>
        /// The location used when logging usage data for JSLibrary.
        /// </summary>
        internal static readonly string JSLibraryCeipLocation = "JSLibrary";

        /// <summary>
        /// This is used to correlate, concisely, the id of an entry point.
        /// DO NOT CHANGE ORDER OR TYPE.
        /// </summary>
        internal enum JSLibraryCeipKeys
        {
            EntryPointID = 0,
            ParameterID = 1,
            ParameterDataType = 2,
        }

        /// <summary>
        /// The XML element name of this class.
        /// </summary>
        public const string ElementName = "JavaScriptLibrary";

        /// <summary>
        /// The moc identifier local name for this JSLibrary.
        /// </summary>
        public const string MocIdentifierLocalName = ElementName + ".Moc";

        /// <summary>
        /// The file extension for this JSLibrary.
        /// </summary>
        public const string FileExtension = ".jsli";

        /// <summary>
        /// The model definition type local name for this JSLibrary.
        /// </summary>
        public const string ModelDefinitionTypeLocalName = ElementName;

        /// <summary>
        /// Gets the dependencies derived from the user entered script and link tag paths.
        /// </summary>
        internal IEnumerable<JSLibraryDependencyData> JSLibraryDependencies = new List<JSLibraryDependencyData>();

        /// <summary>
        /// Gets the value for <see cref="NationalInstruments.ExternalCode.SourceModel.ExternalLibraryDefinition.GetOwnedDataType" /> for a JSLibrary entry point.
        /// </summary>
        public override ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            // JavaScript library entry points carry no owned data type, so every symbol reads as
            // void.
            return PFTypes.Void;
        }

        /// <summary>
        /// Sets the value for <see cref="NationalInstruments.ExternalCode.SourceModel.ExternalLibraryDefinition.SetOwnedDataType" /> for a JSLibrary entry point.
        /// </summary>
        public override void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // Writes are ignored, so GetOwnedDataType keeps returning void whatever is set here.
            return;
        }

        /// <summary>
        /// Gets the <see cref="NationalInstruments.Core.BindingKeyword" /> of the entry point definition linked to this type of external library definition.
        /// It is not the KeywordName.
        /// </summary>
        public override BindingKeyword EntryPointModelDefinitionType
        {
            get
            {
                return JSLibraryEntryPoint.ModelDefinitionTypeKeyword;
            }
        }

        /// <summary>
        /// Gets the unique <see cref="NationalInstruments.Core.BindingKeyword" /> associated with this type of definition.
        /// It is not the KeywordName.
        /// </summary>
        public override BindingKeyword ModelDefinitionType
        {
            get
            {
                return _modelDefinitionType;
            }
        }

        /// <inheritdoc/>
        public override System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return System.Xml.Linq.XName.Get(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// The main factory that is called by the persistence framework.
        /// </summary>
        /// <param name="elementCreateInfo">The create info object.</param>
        /// <returns>The created element.</returns>
        [XmlParserFactoryMethod(JSLibraryDefinition.ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName)]
        [ExportDefinitionFactory(JSLibraryDefinition.ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName)]
        [StaticBindingKeywords(JSLibraryDefinition.MocIdentifierLocalName, JSLibraryNamespaceSchema.ParsableNamespaceName)]
        [StaticBindingKeywords("ProjectItemInfoDefaultService")]
        [StaticBindingKeywords("ExternalLibraryPaletteSupport")]
        public static JSLibraryDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            JSLibraryDefinition result = new JSLibraryDefinition();
            // Initialize must run before the element is used: through Init it adds the dependencies
            // text box to a new library.
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// When overridden allows deriving from ElementFactory create definitions to provide their own implementation.
        /// </summary>
        /// <remarks>
        ///     It is recommended to always call the virtual Method before performing any work. This allows derived classes to set components or override the create info,
        ///     prior to the call to OnInit.
        /// </remarks>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // When parsing, the text box comes from the persisted child element instead. Adding a
            // second one here would make the Single() call in DependenciesTextBox throw.
            if (!info.ForParse)
            {
                // The resource default is in the same HTML-encoded form that the property symbol
                // persists. Decoding it gives the raw tag text that the text box holds in memory.
                AddComponent(JSLibraryDependenciesTextBox.Create(info, HttpUtility.HtmlDecode(JSLibraryStrings.DefaultDependenciesTextBoxText)));
            }
        }

        /// <summary>
        /// Make a duplicate of the entry point and add it to the library.
        /// </summary>
        /// <param name="entryPointToDuplicate">The selected entry point to be duplicated and added to the library.</param>
        public override void DuplicateEntryPoint(ExternalLibraryEntryPoint entryPointToDuplicate)
        {
            // The base class duplicates first, and only then is the action logged. The logged id
            // is that of the source entry point, not the copy.
            base.DuplicateEntryPoint(entryPointToDuplicate);

            // Usage Data Logging
            UserActionMetadata jslUserActionMetadata = UserActionMetadataHelper.Create("JSLibrary:DuplicateEntryPoint", CommandSourceType.UserDefinedGesture, JSLibraryCeipLocation);
            // The key is logged by name through ToString, so renaming EntryPointID changes the
            // metadata key in usage data.
            JSLibraryCeipKeys vslCeipEntryPoint = JSLibraryCeipKeys.EntryPointID;
            jslUserActionMetadata.AddCustomMetadata(vslCeipEntryPoint.ToString(), entryPointToDuplicate.Identifier.ToString());
            UserActionUsageEvent.LogUserAction(jslUserActionMetadata);
        }

        /// <summary>
        /// Called when the source file has finished loading on a background thread. Derived classes can override this method to customize model post load behavior.
        /// </summary>
        protected override void OnSourceFileBackgroundLoadComplete()
        {
            base.OnSourceFileBackgroundLoadComplete();

            // The from-XML flow may not set value directly. Avoid batch rule failure by making a transaction.
            TransactionManager.TransactTopLevelAndDiscard("Set dependencies on load", () =>
            {
                // Running the parse on load makes Dependencies match the persisted text without
                // waiting for a user edit.
                ParseAndUpdateDependencies();
            });
        }

        /// <summary>
        /// Create the set of batch rule to this definition. This method is only called if <see cref="IBatchRuleReceiver" /> is not implemented by the definition.
        /// </summary>
        /// <param name="rules">The rules to add to.</param>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            rules.Add(new CoreBatchRule());
            rules.Add(new ExternalLibraryUniqueNamesBatchRule());
        }
        /// <summary>
        /// Gets the namespace and version that this element can parse elements from. This enables elements that have moved to new namespaces and versions to be loaded by old and new elements without
        /// resorting to fix-up passes.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var ns in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return ns;
                }
                // This is appended after the base entries, so the JSLI namespace at version zero
                // is accepted in addition to what the base class allows.
                yield return new ParsableNamespaceVersionCompatibility(JSLibraryNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Gets the script and link dependencies text box component.
        /// </summary>
        internal JSLibraryDependenciesTextBox DependenciesTextBox
        {
            get
            {
                // Single throws if there are zero or several text boxes. Both Init and parsing
                // must leave exactly one.
                return this.Components.OfType<JSLibraryDependenciesTextBox>().Single();
            }
        }

        /// <summary>
        /// Gets the script and link dependencies set by user.
        /// </summary>
        public string ScriptAndLinkDependencies
        {
            get
            {
                return DependenciesTextBox.ScriptAndLinkDependencies;
            }
        }

        /// <summary>
        /// Updates the script and link dependencies.
        /// </summary>
        /// <param name="scriptAndLinkDependencies">Script and link HTML tags declared by user.</param>
        public void UpdateScriptAndLinkDependencies(string scriptAndLinkDependencies)
        {
            DependenciesTextBox.ScriptAndLinkDependencies = scriptAndLinkDependencies;
            // Setting the text alone does not refresh Dependencies. The parse must follow the
            // assignment because it reads the new text back from the box.
            ParseAndUpdateDependencies();
        }

        /// <summary>
        /// Rebuilds JSLibraryDependencies from the current text, then reconciles Dependencies with
        /// it. Targets no longer named are removed and newly named ones are added. Dependencies
        /// whose target is still named are kept as they are, not recreated.
        /// </summary>
        private void ParseAndUpdateDependencies()
        {
            JSLibraryDependencies = ParseScriptAndLinkDependencies();

            // Creates the dependency relationships for the new file(s).
            var currentDependencies = GetCurrentDependencies();
            // URL entries all carry QualifiedName.Empty, so they collapse into a single Empty
            // entry in this set.
            var finalDependencies = JSLibraryDependencies.Select(item => item.Name).ToHashSet();

            // This must be computed before RemoveWhere changes Dependencies, because it enumerates
            // them.
            var staleDependenciesToRemove = GetStaleDependenciesToRemove(finalDependencies);

            // removes any RelativeQualifiedDependencyItem that are in the staleDependenciesToRemove from dependencies.
            foreach (var dependency in this.Dependencies.Where(dependency => staleDependenciesToRemove.Contains(dependency.TargetName)).ToList())
            {
                this.Dependencies.Remove(this, dependency);
            }

            // This uses the snapshot taken before removal. The removed targets were absent from
            // finalDependencies, so the result is the same as it would be after removal.
            var newDependenciesToAdd = GetNewDependenciesToAdd(finalDependencies, currentDependencies);

            // Adds any new dependencies from the finalDependencies that don't exist
            foreach (var dependencyTarget in newDependenciesToAdd)
            {
                // Only names whose last segment ends in .js, .css or .mjs become dependency items.
                // Other entries stay in JSLibraryDependencies but get no item.
                if (JSLibraryDependency.IsValidDependencyTarget(dependencyTarget))
                {
                    Dependencies.Add(this, new JSLibraryDependency(this, dependencyTarget));
                }
            }
        }

        /// <summary>
        /// Returns the target names of the existing dependencies.
        /// </summary>
        /// <returns>The current dependencies.</returns>
        private HashSet<QualifiedName> GetCurrentDependencies()
        {
            var currentDependencies = new HashSet<QualifiedName>();
            foreach (var dependencyItem in Dependencies)
            {
                currentDependencies.Add(dependencyItem.TargetName);
            }
            return currentDependencies;
        }

        /// <summary>
        /// Returns stale dependencies to be removed.
        /// </summary>
        /// <param name="finalDependencies">The final set of dependencies.</param>
        /// <returns>A set of dependencies that are not found in the final dependencies.</returns>
        private HashSet<QualifiedName> GetStaleDependenciesToRemove(HashSet<QualifiedName> finalDependencies)
        {
            var staleDependenciesToRemove = new HashSet<QualifiedName>();
            foreach (var currentDependency in Dependencies)
            {
                if (!finalDependencies.Any(item => item == currentDependency.TargetName))
                {
                    staleDependenciesToRemove.Add(currentDependency.TargetName);
                }
            }
            return staleDependenciesToRemove;
        }

        /// <summary>
        /// Returns new dependencies to add to the file.
        /// </summary>
        /// <param name="finalDependencies">The final set of dependencies.</param>
        /// <param name="existingDependencies">The existing set of dependencies.</param>
        /// <returns> A set of dependencies that are not found in the existing dependencies.</returns>
        private HashSet<QualifiedName> GetNewDependenciesToAdd(HashSet<QualifiedName> finalDependencies, HashSet<QualifiedName> existingDependencies)
        {
            var dependenciesToAdd = new HashSet<QualifiedName>();
            foreach (var dependencyTarget in finalDependencies)
            {
                if (!existingDependencies.Any(item => item == dependencyTarget))
                {
                    dependenciesToAdd.Add(dependencyTarget);
                }
            }
            return dependenciesToAdd;
        }

        /// <summary>
        /// Performs the actual parsing of the <see cref="ScriptAndLinkDependencies"/> string and generates data used to derive the <see cref="IDependency"/>s for the owning <see cref="JSLibraryDefinition"/>.
        /// </summary>
        /// <returns>A <see cref="IEnumerable{JSLibraryDependencyData}"/> containing data relevant for each valid script/link tag found to generate a <see cref="IDependency"/>.</returns>
        private IEnumerable<JSLibraryDependencyData> ParseScriptAndLinkDependencies()
        {
            // CeipData is a struct, so each counter update returns a modified copy that must be
            // assigned back.
            var ceipData = new CeipData();
            var jslibDependencies = new List<JSLibraryDependencyData>();
            // HtmlAgilityPack returns null rather than an empty collection when nothing matches.
            // Text with no script or link tags therefore yields an empty list.
            var scriptAndLinkHtmlNodes = GetScriptAndLinkHtmlNodes(ScriptAndLinkDependencies);
            if (scriptAndLinkHtmlNodes != null)
            {
                foreach (var node in scriptAndLinkHtmlNodes)
                {
                    var isScriptNode = node.Name == "script";
                    // These names depend only on this definition, not on the node, so they come
                    // out the same for every tag.
                    var componentDefinition = this.ReferencingEnvoy.GetSelfOrOwningComponentDefinition();
                    var owningComponentName = componentDefinition.ReferencingEnvoy.MakeAbsoluteQualifiedName();
                    var componentRootNamespaceName = componentDefinition.RootNamespace.MakeAbsoluteQualifiedName();
                    var owningTargetScopeName = componentDefinition.GetSelfOwningTargetScope().Envoy.MakeAbsoluteQualifiedName();

                    var pathAttributeValue = GetPathAttributeValue(node);
                    // Tags with a missing or empty src or href are skipped and are not counted.
                    if (!string.IsNullOrEmpty(pathAttributeValue))
                    {
                        if (IsUrl(pathAttributeValue))
                        {
                            // A URL names no project item, so its data carries QualifiedName.Empty
                            // and counts only toward usage data.
                            jslibDependencies.Add(new JSLibraryDependencyData(node, QualifiedName.Empty, owningComponentName, componentRootNamespaceName, owningTargetScopeName, true));
                            ceipData = UpdateCeipNodeCounters(ceipData, isScriptNode, isUrl: true);
                        }
                        else
                        {
                            // Rooted paths resolve from the component root namespace, and other
                            // paths from the folder holding this file. Example: "../shared/a.js"
                            // under folder [Root, Lib] gives [Root, shared, a.js].
                            var qualifiedName = LongPath.IsPathRooted(pathAttributeValue)
                                ? GenerateNameFromAbsolutePath(ReferencingEnvoy, pathAttributeValue)
                                : GenerateNameFromRelativePath(ReferencingEnvoy, pathAttributeValue);

                            jslibDependencies.Add(new JSLibraryDependencyData(node, qualifiedName, owningComponentName, componentRootNamespaceName, owningTargetScopeName, false));
                            ceipData = UpdateCeipNodeCounters(ceipData, isScriptNode, isUrl: false);
                        }
                    }
                }
            }

            // This is logged on every parse, including on load, and with all counts at zero when
            // no tags were found.
            ReportCeipData(ceipData);
            return jslibDependencies;
        }

        private static string GetPathAttributeValue(HtmlNode node)
        {
            if (node.Name == "script")
            {
                // GetAttributeValue returns the given default, null, when the attribute is absent.
                return node.GetAttributeValue("src", null);
            }
            else if (node.Name == "link")
            {
                return node.GetAttributeValue("href", null);
            }
            // Other element names give no path, so the caller skips them.
            return null;
        }

        /// <summary>
        /// Gets the Html nodes for the supported html elements supported by the JavaScript library.
        /// </summary>
        private static HtmlNodeCollection GetScriptAndLinkHtmlNodes(string htmlToParse)
        {
            // First we need to parse the html content into an html document, which we will use as the source
            // of a trimmed document made up of only the supported html nodes we expect to find from the user.
            HtmlDocument sourceDocument = HtmlGenerationHelpers.CreateHtmlDocument();
            // This makes OuterHtml write empty elements such as link in closed form. OuterHtml is
            // the text that JSLibraryDependencyData stores.
            sourceDocument.OptionWriteEmptyNodes = true;
            sourceDocument.LoadHtml(htmlToParse);

            // Now we discard any supported nodes that are not expected to be updated and persist those which are allowed and expected to be updated.
            return sourceDocument.DocumentNode.SelectNodes("//script | //link");
        }

        /// <summary>
        /// Returns true if we determine the given value is a <see cref="Uri"/> of some kind, ie a url.
        /// </summary>
        internal static bool IsUrl(string resourceSource)
        {
            Uri uri;
            // Any string that Uri accepts as absolute counts here. That includes drive-letter and
            // UNC paths, which parse with the file scheme, so they are treated as URLs rather than
            // project files.
            return Uri.TryCreate(resourceSource, UriKind.Absolute, out uri) && !string.IsNullOrEmpty(uri.Scheme);
        }

        /// <summary>
        /// Generates a qualified name from the src attribute of a html element present in the jslib source.
        /// </summary>
        /// <param name="envoy">The envoy associated with the currently active jslib source file.</param>
        /// <param name="srcAttributeValue">The value of the src attribute</param>
        private static QualifiedName GenerateNameFromRelativePath(Envoy envoy, string srcAttributeValue)
        {
            // We are dealing with a relative path.  We need the containing folder to appropriately generate the absolute qualified name.
            // By using the source envoy's parent scope, we are determining where the referring files location.
            QualifiedName parentAbsoluteQualifiedName = ((Element)envoy).ParentScope.MakeAbsoluteQualifiedName();
            // The parent scope of the library's envoy is its containing folder, so relative
            // segments are applied from there.
            return AppendPathSegmentsToName(srcAttributeValue, parentAbsoluteQualifiedName);
        }

        /// <summary>
        /// Generates a qualified name from the src attribute of a html element present in the jslib source.
        /// </summary>
        /// <param name="envoy">The envoy associated with the currently active jslib source file.</param>
        /// <param name="srcAttributeValue">The value of the src attribute</param>
        private static QualifiedName GenerateNameFromAbsolutePath(Envoy envoy, string srcAttributeValue)
        {
            // We are dealing with an absolute path, so we want to find the root project's root namespace container as a starting point.
            var containingScope = envoy.GetSelfOrOwningComponentDefinition().RootNamespace;
            // A rooted path such as "/lib/a.js" starts from the root namespace, giving [Root, lib,
            // a.js].
            return AppendPathSegmentsToName(srcAttributeValue, containingScope.MakeAbsoluteQualifiedName());
        }

        /// <summary>
        /// Appends pieces of the srcAttributeValue to the absolute qualified name to create the corresponding dependency name of the file being references
        /// from the jslib js source file.
        /// </summary>
        private static QualifiedName AppendPathSegmentsToName(string srcAttributeValue, QualifiedName dependencyRoot)
        {
            // Both separators split the path, so "lib\a.js" and "lib/a.js" give the same segments.
            var pathSegments = srcAttributeValue.Split(LongPath.DirectorySeparatorChar, LongPath.AltDirectorySeparatorChar);
            foreach (var segment in pathSegments)
            {
                // The first segment may be empty for a rooted value on a windows VM, in that case we want to ignore it.
                if (!string.IsNullOrEmpty(segment))
                {
                    // Add the relative segment to the dependency root
                    if (segment == "..")
                    {
                        // If we only have 1 segment in our path already, it is the root namespace for the project, so we don't remove any additional
                        // segments on the '..', or there won't be a way to store anything in that other "directory".
                        if (dependencyRoot.NumberOfIdentifiers > 1)
                        {
                            // This removes one identifier at the last index, stepping up one
                            // level. With a single identifier left, ".." is ignored instead.
                            dependencyRoot = dependencyRoot.RemoveIdentifiers(dependencyRoot.NumberOfIdentifiers - 1, 1);
                        }
                    }
                    else
                    {
                        // Each segment becomes one identifier, the file name included. Example:
                        // "lib/a.js" adds "lib" and then "a.js".
                        dependencyRoot = dependencyRoot.Add(segment);
                    }
                }
            }
            return dependencyRoot;
        }

        /// <summary>
        /// Increments the proper counter based on the passed in boolean flag value.
        /// </summary>
        private CeipData UpdateCeipNodeCounters(CeipData ceipData, bool isScriptNode, bool isUrl)
        {
            // A node that is not a script is counted as a link, since only those two element names
            // are selected.
            if (isUrl)
            {
                if (isScriptNode)
                {
                    ceipData.UrlScriptNodeCount++;
                }
                else
                {
                    ceipData.UrlLinkNodeCount++;
                }
            }
            else
            {
                if (isScriptNode)
                {
                    ceipData.FileScriptNodeCount++;
                }
                else
                {
                    ceipData.FileLinkNodeCount++;
                }
            }
            return ceipData;
        }

        /// <summary>
        /// Logs the collected html parsing ceip data.
        /// </summary>
        private static void ReportCeipData(CeipData data)
        {
            // One event is sent per parse, carrying all four counters together.
            var dependencyItemCeipMetadata = UserActionMetadataHelper.Create("JSLibrary:DependenciesTextboxUpdate", CommandSourceType.UserDefinedGesture, JSLibraryCeipLocation);
            dependencyItemCeipMetadata.AddCustomMetadata("UrlScriptNodeCount", data.UrlScriptNodeCount);
            dependencyItemCeipMetadata.AddCustomMetadata("FileScriptNodeCount", data.FileScriptNodeCount);
            dependencyItemCeipMetadata.AddCustomMetadata("UrlLinkNodeCount", data.UrlLinkNodeCount);
            dependencyItemCeipMetadata.AddCustomMetadata("FileLinkNodeCount", data.FileLinkNodeCount);
            UserActionUsageEvent.LogUserAction(dependencyItemCeipMetadata);
        }

        /// <summary>
        /// A value type: copies passed to methods do not share counts with the caller.
        /// </summary>
        private struct CeipData
        {
            public int UrlScriptNodeCount;
            public int FileScriptNodeCount;
            public int UrlLinkNodeCount;
            public int FileLinkNodeCount;
        }
    }
}
