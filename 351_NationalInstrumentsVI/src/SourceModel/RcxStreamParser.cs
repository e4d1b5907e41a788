/*
 * Reads XML resource-class descriptions from streams and builds a UdrDefinition under the
 * associated envoy, holding classes, properties, events, filters, functions and argument lists.
 * The parameterless entry point gathers streams from exported IRcxProvider instances whose
 * metadata namespace matches the envoy's name. The other entry point takes caller-supplied streams
 * plus an optional palette for conversion. Both reach the private ParseUdrDefinition, which lets
 * only one run start per instance, prepares the referenced file and definition with transaction
 * recording off, and calls ParseStreams. It then completes ParseTask on the dispatcher.
 * ParseStreams walks each UDRNamespace element and hands every UDRClass to ParseClass, which fans
 * out to the property, event, filter and function parsers; the palette, visual cache and upgrade
 * manager fields hold state for that one run.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.VI.SourceModel;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;
using System.Xml;
using NationalInstruments.Dfir;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.FeatureToggles;
using TaskEx = System.Threading.Tasks.Task;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Parses resource class definitions out of RCX-formatted streams and initializes the UdrDefinition of the associated envoy with the results.
    /// </summary>
    internal sealed class RcxStreamParser : EnvoyService, IRcxParserService
    {
        //used to parse any xml types we find in the rcx files.
        private readonly ValriTorXmlParser _xmlTypeParser;

        /// <summary>
        /// Installed once by the first parse call through CompareExchange and never set back to
        /// null; ParseTask exposes its Task, so the field stays null until a parse has started.
        /// </summary>
        private TaskCompletionSource<object> _parseTaskCompletionSource;
        /// <summary>
        /// Palette for the current run; it is null on the provider-loading path, and
        /// ParsePaletteLeaf then stores leaf ids as attached values instead of inflating visuals.
        /// </summary>
        private Palette _frontPanelPalette;
        /// <summary>
        /// Cache from palette leaf id to inflated visual, created in ParseStreams only when a
        /// palette is present and dropped at its end; null results are cached too, so a leaf that
        /// failed once is not inflated again.
        /// </summary>
        private Dictionary<string, VisualModel> _parsedVisuals;
        /// <summary>
        /// Fetched only when converting; while it is null, TryUpgradeQualifiedName leaves names
        /// unchanged.
        /// </summary>
        private IPackageUpgradeManager _upgradeManager;
        /// <summary>
        /// Backing field for ScratchVI, created on first use and kept for the parser's lifetime.
        /// </summary>
        private VirtualInstrument _scratchVI;

        public RcxStreamParser(ICompositionHost host)
        {
            // Used only by ParsePropertyType for the legacy form where a DataType child element
            // carries the type as XML.
            _xmlTypeParser = new ValriTorXmlParser(PFTypes.Factory, host);
        }

        /// <summary><see cref="IRcxParserService.ParseUdrDefinition()"/></summary>
        public void ParseUdrDefinition()
        {
            // This entry point is for providers loaded under the repository, where the envoy
            // carries the namespace binding keyword.
            Log.Assert(508999813, !ForConversion, "Should not be loading rcx providers outside the rcx repository.");
            // The last segment of the envoy's name is the namespace that provider metadata must
            // match.
            var namespaceId = AssociatedEnvoy.Name.Last;
            var rcxStreams = new List<Stream>();
            var providerPaths = new List<string>();
            // Only providers whose metadata names exactly one namespace equal to this envoy's name
            // are used; a provider that lists several is skipped.
            foreach (var provider in AssociatedEnvoy.Host.GetExports<IRcxProvider, IRcxProviderInfo>().Where(e =>
            {
                // Taking two entries is enough to tell one namespace from several; a provider with
                // no namespace yields null from FirstOrDefault and matches only a null
                // namespaceId.
                var namespaces = e.Metadata.UdrNamespace.ToSafeEnumerable().Take(2).ToList();
                return namespaces.Count <= 1 && namespaces.FirstOrDefault() == namespaceId;
            }))
            {
                // The provider's assembly location is recorded once per stream so that rcxStreams
                // and providerPaths stay parallel lists, index for index.
                var assemblyPath = provider.Value.GetType().Assembly.GetAssemblyLocation();
                foreach (var stream in provider.Value.LoadRcxStreams())
                {
                    rcxStreams.Add(stream);
                    providerPaths.Add(assemblyPath);
                }
            }

            // With no matching streams the method returns before the core parse, so no task
            // completion source is installed by this call.
            if (!rcxStreams.Any())
            {
                return;
            }

            // A null palette means palette leaves become attached values rather than inflated
            // visuals.
            ParseUdrDefinition(rcxStreams, providerPaths, null);
        }

        /// <summary>
        /// <see cref="IRcxParserService.ParseUdrDefinition(IEnumerable&lt;Stream&gt;, Palette)"/>
        /// Should only be called when converting a .rcx file to .rc.
        /// </summary>
        /// <param name="rcxStreams">
        /// An enumerable containing the Streams representing the .rcx files to be converted.
        /// After the method is complete these streams will be closed.
        /// </param>
        /// <param name="frontPanelPalette">A palette linking UI elements to properties. May be null.</param>
        public void ParseUdrDefinition(IEnumerable<Stream> rcxStreams, Palette frontPanelPalette)
        {
            Log.Assert(2529683839, ForConversion, "Should not be converting rcx files under the rcx repository.");
            // Conversion has no provider assemblies, so paths are null and ParseStreams
            // substitutes empty strings.
            ParseUdrDefinition(rcxStreams, null, frontPanelPalette);
        }

        /// <summary>
        /// Both public entry points arrive here; streams and paths, when both are given, must have
        /// the same count, since ParseStreams pairs them by position.
        /// </summary>
        private void ParseUdrDefinition(IEnumerable<Stream> rcxStreams, IEnumerable<string> providerPaths, Palette frontPanelPalette)
        {
            // The new source is installed only if none exists yet; because it is never cleared, a
            // second call on the same instance returns here even after the first parse finished.
            var newTask = new TaskCompletionSource<object>();
            if (Interlocked.CompareExchange(ref _parseTaskCompletionSource, newTask, null) != null)
            {
                // already in progress, don't start two parse tasks against the same envoy at the same time.
                return;
            }

            // Stored for ParsePaletteLeaf, which runs deep inside the property and filter parsers.
            _frontPanelPalette = frontPanelPalette;
            if (ForConversion)
            {
                // Only conversions upgrade qualified names, so the manager is fetched only then.
                _upgradeManager = Host.GetSharedExportedValue<IPackageUpgradeManager>();
            }

            // Captured here and read by the dispatcher callback below to decide between
            // SetException and SetResult.
            Exception parseException = null;
            var sourceName = AssociatedEnvoy.Name.Last;
            // The associated envoy is assumed to be a SourceFileReference; any other envoy type
            // fails this cast with InvalidCastException.
            var envoy = (SourceFileReference)AssociatedEnvoy;
            var sourceFileBase = envoy.ReferencedFile;
            if (!ForConversion)
            {
                // We shouldn't have a resolved reference yet.
                Log.Assert(493778949, sourceFileBase == null, "non null source file when loading under rcx repository");
                // The referenced file is created under a write lock, then read back so the rest of
                // the method works on the new file.
                using (envoy.AcquireModelReadLock(ReadLockType.Write))
                {
                    envoy.CreateReferencedFileDeprecated();
                    sourceFileBase = envoy.ReferencedFile;
                }
            }
            // Recording is off for the whole build so that creating and deleting elements here is
            // not captured in a transaction.
            using (sourceFileBase.TransactionRecruiter.DisableTransactionRecording())
            {
                // A definition that already exists is reused and emptied; otherwise a new one is
                // created.
                var definition = (UdrDefinition)envoy.ReferenceDefinition;
                if (definition == null)
                {
                    // The definition and an EnvoyManagerFile are added to the same file, because
                    // ParseStreams finds the manager through the definition's file and First
                    // throws when none is present.
                    definition = UdrDefinition.Create(ElementCreateInfo.ForNew);
                    ((SourceFile)sourceFileBase).AddDefinition(definition);
                    var envoyManagerFile = EnvoyManagerFile.CreateEnvoyManagerFile(new ElementCreateInfo(sourceFileBase.Host));
                    ((SourceFile)sourceFileBase).AddDefinition(envoyManagerFile);
                }
                else
                //UDR Definition already created. Remove all Envoys/ArgumentList values that we might create.
                {
                    // Only the first class envoy and the first argument list are deleted; First
                    // throws InvalidOperationException if either collection is empty, and the
                    // assert then checks that no class envoys remain.
                    definition.AssociatedClassEnvoys.First().Delete();
                    definition.ArgumentLists.First().Delete();
                    Log.Assert(449745997, !definition.AssociatedClassEnvoys.Any(), "RCX parser service invoked with non-empty namespace.");
                }

                // Only the four exception types below are caught and turned into a faulted task;
                // any other exception leaves this method before the dispatcher call.
                try
                {
                    ParseStreams(rcxStreams, providerPaths, definition);
                }
                catch (ArgumentException e)
                {
                    // ArgumentException comes from GetRequiredAttribute, ParseFunction,
                    // ParseUdrDataTypeString and Enum.Parse; ArgumentOutOfRangeException from
                    // Substring is also an ArgumentException and lands here.
                    parseException = e;
                    Log.ReportErrorInternal(830142880, e, ("XML schema validation failed while initializing " + sourceName));
                }
                catch (FormatException e)
                {
                    // FormatException comes from bool.Parse or uint.Parse on attribute values that
                    // are not valid booleans or numbers.
                    parseException = e;
                    Log.ReportErrorInternal(2886268993, e, ("XML data parsing failed while initializing " + sourceName));
                }
                catch (XmlException e)
                {
                    // XmlException comes from XDocument.Parse on a stream that is not well-formed
                    // XML.
                    parseException = e;
                    Log.ReportErrorInternal(2837076293, e, ("XML structural parsing failed while initializing " + sourceName));
                }
                catch (InvalidOperationException e)
                {
                    // InvalidOperationException comes from First on an empty sequence, for example
                    // when every namespace element is null or a legacy DataType element has no
                    // child.
                    parseException = e;
                    Log.ReportErrorInternal(1655882254, parseException, ("XML schema validation failed while initializing " + sourceName));
                }
            }

            // Finish the task back on the UI thread
            AssociatedEnvoy.Host.Dispatcher.BeginInvoke(
                PlatformDispatcher.AsyncOperationAlwaysValid,
                new Action(() =>
                {
                    // The completion is posted to the dispatcher, so continuations on ParseTask
                    // see the result or exception only after this callback runs.
                    if (parseException != null)
                    {
                        _parseTaskCompletionSource.SetException(parseException);
                    }
                    else
                    {
                        _parseTaskCompletionSource.SetResult(null);
                    }
                }),
                "ParseUdrDefinition");
        }

        /// <summary>
        /// <see cref="IRcxParserService.ParseTask"/>.
        /// </summary>
        public Task ParseTask => _parseTaskCompletionSource.Task;

        /// <summary>
        /// The keyword is present on envoys created under the rcx repository; its absence marks a
        /// conversion run, and it selects the code path throughout the parser.
        /// </summary>
        private bool ForConversion => !AssociatedEnvoy.BindingKeywords.Contains((BindingKeyword)"RcxNamespaceKeyword");

        private void ParseStreams(IEnumerable<Stream> rcxStreams, IEnumerable<string> providerPaths, UdrDefinition udrDefinition)
        {
            // The EnvoyManagerFile added together with the definition is located through the
            // definition's file; First throws if it is absent.
            var envoyManager = udrDefinition.File.Components.OfType<EnvoyManagerFile>().First();
            // A scope envoy exists only when converting; on the provider path it is null and one
            // is created below.
            var envoy = (Envoy)envoyManager.Components.OfType<ITargetScope>().FirstOrDefault();

            // ToList forces every stream to be read and closed before parsing begins; streams left
            // unread because one failed to parse are closed in the finally. The namespace id comes
            // from the first non-null element, and First throws if there is none.
            List<XElement> namespaceElements;
            try
            {
                namespaceElements = GetNamespacesFromStreams(rcxStreams).ToList();
            }
            finally
            {
                // Disposal covers streams that GetNamespacesFromStreams never reached because
                // parsing stopped early; null streams are skipped by the null-conditional call.
                foreach (var stream in rcxStreams)
                {
                    stream?.Dispose();
                }
            }

            var udrNamespaceId = GetRequiredAttribute(namespaceElements.First(e => e != null), "ID");
            // The namespace id from the first non-null stream becomes the definition's namespace;
            // later streams must match it or they are skipped.
            udrDefinition.UdrNamespace = udrNamespaceId;

            string scopeName;
            // The scope name becomes the default first segment for one-part class names in
            // Implements and Parent attributes.
            if (envoy != null)
            {
                Log.Assert(3108803212, ForConversion, "non-null scope while loading rcx provider.");
                scopeName = envoy.Name.Last;
            }
            else
            {
                Log.Assert(2726223547, !ForConversion, "null scope while converting rcx file.");
                // On the provider path a new scope is named after the namespace id and set to
                // resolve upward.
                scopeName = udrNamespaceId;
                var scopeEnvoyIService = envoyManager.AddNewScope(null, BindingKeyword.Empty, BindingKeyword.Empty, new QualifiedName(scopeName));
                scopeEnvoyIService.Scope.AutomaticallyResolveUp = true;
            }

            if (!ForConversion)
            {
                // Make sure the namespaces match.
                if (udrDefinition.ReferencingEnvoy.Name.Last != scopeName)
                {
                    var message = string.Format("UdrNamespace {0} found in stream did not match the metadata namespace: {1}.", scopeName, udrDefinition.ReferencingEnvoy.Name.Last);
                    Log.ReportError(1533218005, message);
                }
            }

            if (_frontPanelPalette != null)
            {
                // The visual cache exists only when a palette can be inflated.
                _parsedVisuals = new Dictionary<string, VisualModel>();
            }

            if (providerPaths == null)
            {
                // We don't have paths for conversions. We should have paths for all others.
                providerPaths = Enumerable.Repeat(string.Empty, namespaceElements.Count);
            }
            // A count mismatch is only asserted; the pairing below stops at the shorter sequence.
            Log.Assert(2393882839, providerPaths.Count() == namespaceElements.Count, "There should be one provider path per namespace element");

            // Linker updates are batched for the whole class build; a null ParentScope gives a
            // null disposable, which the using statement accepts.
            using (udrDefinition.ParentScope?.Linker.BeginLinkerUpdates())
            {
                // Each namespace element is paired by position with the provider assembly path of
                // the stream it came from.
                foreach (var pair in namespaceElements.Zip(providerPaths))
                {
                    var udrDefinitionElement = pair.Key;
                    var providerPath = pair.Value;
                    // Null elements come from null streams or from a document whose root is not
                    // UDRNamespace, and are skipped.
                    if (udrDefinitionElement != null)
                    {
                        var id = GetRequiredAttribute(udrDefinitionElement, "ID");
                        // A stream whose ID differs from the first one is logged and ignored in
                        // full.
                        if (id != udrDefinition.UdrNamespace)
                        {
                            var message = string.Format("Inconsistent UdrNamespace strings found in rcx streams: {0}, {1}.", udrDefinition.UdrNamespace, id);
                            Log.ReportErrorInternal(1733333306, message);
                        }
                        else
                        {
                            // Named argument lists at namespace level attach to the definition,
                            // where GetArgumentListForFunction looks after the class's own lists.
                            ParseArgumentLists(udrDefinitionElement, udrDefinition);

                            foreach (var udrClassElement in udrDefinitionElement.Elements("UDRClass"))
                            {
                                // The class ID becomes a one-segment qualified name, used both for
                                // lookup and for creation.
                                var className = new QualifiedName(GetRequiredAttribute(udrClassElement, "ID"));

                                // ObjectType defaults to TagRefnum and is parsed without regard to
                                // case; an unknown name throws ArgumentException.
                                var refnumType = ParseEnum<RefnumOrTag>(GetOptionalAttribute(udrClassElement, "ObjectType", "TagRefnum"));

                                // A class already created by an earlier stream with the same ID is
                                // reused, so later streams add to it rather than duplicate it.
                                var udrClass = udrDefinition.AssociatedClasses.FirstOrDefault(c => c.Name == className);
                                if (udrClass == null)
                                {
                                    udrClass = AddClassWithoutControlDefinition(udrDefinition, className);
                                }

                                if (!string.IsNullOrEmpty(providerPath))
                                {
                                    // The provider assembly path is attached to the class only
                                    // when one is known, which excludes conversions.
                                    AttachedPropertyStorage.Instance.SetAttachedValue(RcxReferencedFileService.AssemblyStoragePathSymbol, udrClass, providerPath);
                                }
                                udrClass.ObjectType = refnumType;
                                // bool.Parse accepts "True" or "False" in any case; any other text
                                // throws FormatException.
                                udrClass.IsInterface = bool.Parse(GetOptionalAttribute(udrClassElement, "Interface", "False"));

                                var implements = GetOptionalAttribute(udrClassElement, "Implements", "");
                                if (!string.IsNullOrEmpty(implements))
                                {
                                    // Implements must use the UDR_ form; a single name such as
                                    // "UDR_Tag(Base)" is qualified with scopeName.
                                    var implementsName = ParseUdrDataTypeString(implements, scopeName);
                                    udrClass.ImplementedClassName = implementsName;
                                }

                                // Namespace-level attributes are applied first; ParseClass then
                                // applies the class element's own attributes over them, so class
                                // values override namespace values.
                                ParseCommonAttributes(udrDefinitionElement, udrClass);

                                var parent = GetOptionalAttribute(udrClassElement, "Parent", "");
                                if (!string.IsNullOrEmpty(parent))
                                {
                                    var parentName = ParseUdrDataTypeString(parent, scopeName);
                                    udrClass.BaseClassName = parentName;
                                }

                                // Properties, events, filters and functions are parsed only after
                                // the base class and interface names are set.
                                ParseClass(udrClassElement, udrClass);
                            }
                        }
                    }
                }
            } // end of the using{}
             
            // Runs outside the linker batch and gives every class envoy of the definition a
            // ControlDefinition, including classes from all streams.
            AddControlDefinitionsToClasses(udrDefinition);

            // The cache is dropped so that visuals from this run are not reused by another.
            _parsedVisuals = null;
        }

        /// <summary>
        /// This is a lazy iterator; ParseStreams forces it with ToList, and each StreamReader
        /// disposes its stream once that document has been read.
        /// </summary>
        IEnumerable<XElement> GetNamespacesFromStreams(IEnumerable<Stream> streams)
        {
            foreach (var stream in streams)
            {
                // Null streams are reported and give a null element, so the elements stay in step
                // with the provider paths.
                if (stream == null)
                {
                    Log.ReportError(2871697807, "Invalid rcx stream while parsing " + AssociatedEnvoy.Name);
                    // A null element stands in the sequence at the null stream's position so that
                    // it stays aligned with the provider paths.
                    yield return null;
                    continue;
                }
                using (var reader = new StreamReader(stream))
                {
                    // The whole stream is read as text and parsed; malformed XML throws
                    // XmlException here.
                    var xdoc = XDocument.Parse(reader.ReadToEnd());
                    // Element on the document returns the root only when the root is named
                    // UDRNamespace; otherwise null is yielded.
                    yield return xdoc.Element("UDRNamespace");
                }
            }
        }

        UdrClass AddClassWithoutControlDefinition(UdrDefinition definition, QualifiedName className)
        {
            // The class is created as an embedded definition reference in the class scope, and its
            // referenced definition is returned as the UdrClass.
            return (UdrClass)definition.ClassScope.AddNewEmbeddedDefinitionReference((BindingKeyword)"NationalInstruments.VI.SourceModel.UdrClass", className).ReferenceDefinition;
        }

        void AddControlDefinitionsToClasses(UdrDefinition definition)
        {
            foreach (var udrClass in definition.AssociatedClassEnvoys)
            {
                // Each class gets a name-tracking scope that resolves upward, holding a
                // ControlDefinition reference named "ControlDefinition".
                var newNameTrackingScopeService = udrClass.AddNewNameTrackingScope();
                newNameTrackingScopeService.Scope.AutomaticallyResolveUp = true;
                newNameTrackingScopeService.Envoy.AddNewEmbeddedDefinitionReference((BindingKeyword)"NationalInstruments.PanelCommon.SourceModel.ControlDefinition", new QualifiedName("ControlDefinition"));
            }
        }

        private void ParseClass(XElement udrClassElement, UdrClass parseResult)
        {
            // Applying the class element's attributes a second time layers them over the namespace
            // values set by ParseStreams.
            ParseCommonAttributes(udrClassElement, parseResult);
            // Class-level named lists are attached before any function is parsed, so functions
            // naming them by attribute can find them.
            ParseArgumentLists(udrClassElement, parseResult);
            parseResult.LongName = ParseDisplayString(udrClassElement, "LongName");
            parseResult.ShortName = ParseDisplayString(udrClassElement, "ShortName");
            parseResult.HelpDescription = ParseDisplayString(udrClassElement, "HelpDescription");

            // search for batch function in ancestor files since we cascade that information.
            var batchFunctionoElement = udrClassElement.AncestorsAndSelf().Select(e => e.Element("BatchFunction")).FirstOrDefault(e => e != null);
            if (batchFunctionoElement != null)
            {
                // ParseFunction throws ArgumentException when the function has no arguments, which
                // aborts the whole parse.
                parseResult.BatchFunction = ParseFunction(batchFunctionoElement, parseResult);
                // last argument to batch function must be UDR_PropertyValuesVararg.
                var lastArg = parseResult.BatchFunction.ArgumentList.Arguments.LastOrDefault();
                // A batch function whose last argument is not the property-values vararg is
                // logged, and the class keeps it.
                if (lastArg == null || lastArg.UdrIdentifier != "UDR_PropertyValuesVararg")
                {
                    // we expect that all batch functions accept a vararg of variants representing the property values so that we can set the properties
                    // in batch settings and they're initialized before open is called.
                    var error = string.Format(CultureInfo.InvariantCulture, global::NationalInstruments.VI.Resources.LocalizedStrings.RcxStreamParser_LastBatchArgumentError,
                        "UDR_PropertyValuesVararg", parseResult.Name.Last);
                    Log.ReportErrorInternal(3624755856, error);
                }
            }

            // Both flags default to False and use bool.Parse, so any text other than a boolean
            // throws FormatException.
            parseResult.IsStatic = bool.Parse(GetOptionalAttribute(udrClassElement, "StaticClass", "False"));
            parseResult.SortProperties = bool.Parse(GetOptionalAttribute(udrClassElement, "SortProperties", "False"));

            // As with the batch function, the nearest FilterList, on the class or on the
            // namespace, is used.
            var filterListElement = udrClassElement.AncestorsAndSelf().Select(e => e.Element("FilterList")).FirstOrDefault(e => e != null); // Search all ancestor files
            if (filterListElement != null)
            {
                parseResult.IncludeFilterInRightRail = bool.Parse(GetOptionalAttribute(filterListElement, "IncludeInRightRail", "False"));
                // DefaultFilter stays null when the attribute is absent.
                parseResult.DefaultFilterIdentifier = GetOptionalAttribute(filterListElement, "DefaultFilter", null);
                foreach (var e in filterListElement.Elements("Filter"))
                {
                    ParseFilter(e, parseResult);
                }
            }

            // Each Property child is parsed in document order; properties marked ActiveProperty
            // are skipped inside ParseProperty.
            foreach (var propertyElement in udrClassElement.Elements("Property"))
            {
                ParseProperty(propertyElement, parseResult);
            }

            foreach (var eventElement in udrClassElement.Elements("Event"))
            {
                ParseEvent(eventElement, parseResult);
            }

            // Each GenericParameter must carry an ID; its value becomes a generic parameter name.
            parseResult.GenericParameterNames = udrClassElement.Elements("GenericParameter").Select(e=> GetRequiredAttribute(e, "ID"));

            // Only the first DeploymentDependency child is read.
            var deploymentDependencyElement = udrClassElement.Element("DeploymentDependency");
            if (deploymentDependencyElement != null)
            {
                parseResult.DeploymentDependencyName = new QualifiedName(GetRequiredAttribute(deploymentDependencyElement, "ID"));
            }
        }

        void ParseEvent(XElement eventElement, UdrClass parseResult)
        {
            var udrEvent = UdrEvent.Create(ElementCreateInfo.ForNew);
            udrEvent.UdrIdentifier = GetRequiredAttribute(eventElement, "ID");
            // ArgumentID is parsed with the invariant culture; non-numeric text throws
            // FormatException.
            udrEvent.ArgumentId = uint.Parse(GetRequiredAttribute(eventElement, "ArgumentID"), CultureInfo.InvariantCulture);

            // The event joins the class before its parameters are parsed; ParsePropertyType later
            // reads OwningClass from those parameters.
            parseResult.AddEvent(udrEvent);

            udrEvent.LongName = ParseDisplayString(eventElement, "LongName");
            udrEvent.ShortName = ParseDisplayString(eventElement, "ShortName");
            udrEvent.HelpDescription = ParseDisplayString(eventElement, "HelpDescription");

            foreach (var parameterElement in eventElement.Elements("Parameter"))
            {
                ParseEventParameter(parameterElement, udrEvent);
            }
        }

        void ParseEventParameter(XElement parameterElement, UdrEvent owningEvent)
        {
            var udrEventParameter = UdrEventParameter.Create(ElementCreateInfo.ForNew);
            udrEventParameter.UdrIdentifier = GetRequiredAttribute(parameterElement, "ID");

            // The parameter is added to its event before ParsePropertyType runs, because that
            // method reads the parameter's OwningClass.
            owningEvent.AddParameter(udrEventParameter);

            udrEventParameter.LongName = ParseDisplayString(parameterElement, "LongName");
            udrEventParameter.ShortName = ParseDisplayString(parameterElement, "ShortName");
            udrEventParameter.HelpDescription = ParseDisplayString(parameterElement, "HelpDescription");
            // Both node flags default to False.
            udrEventParameter.IncludeInRegisterNode = bool.Parse(GetOptionalAttribute(parameterElement, "IncludeInRegisterNode", "False"));
            udrEventParameter.IncludeInDataNode = bool.Parse(GetOptionalAttribute(parameterElement, "IncludeInDataNode", "False"));

            ParsePaletteLeaf(udrEventParameter, parameterElement);

            // event paramaters aren't required to have a datatype
            var dataType = GetOptionalAttribute(parameterElement, "DataType", "");
            // The type is parsed only when the attribute is non-empty; a parameter with only a
            // DataType child element gets no type.
            if (!string.IsNullOrEmpty(dataType))
            {
                ParsePropertyType(parameterElement, udrEventParameter);
            }
        }

        void ParseFilter(XElement filterElement, UdrClass parseResult)
        {
            var udrFilter = UdrFilter.Create(ElementCreateInfo.ForNew);
            // The filter is added to the class before its ID is read, so a missing ID throws after
            // the filter is attached.
            parseResult.AddFilter(udrFilter);
            udrFilter.UdrIdentifier = GetRequiredAttribute(filterElement, "ID");
            // FilterType defaults to Normal; ParseFilterType maps Advanced to Hidden.
            var filterType = GetOptionalAttribute(filterElement, "FilterType", "Normal");
            udrFilter.Options = ParseFilterType(filterType);
            udrFilter.IncludeAllProperties = bool.Parse(GetOptionalAttribute(filterElement, "IncludeAllProperties", "False"));
            udrFilter.PreferencesKey = GetOptionalAttribute(filterElement, "PreferencesFilter", null);
            udrFilter.LongName = ParseDisplayString(filterElement, "LongName");
            udrFilter.HelpDescription = ParseDisplayString(filterElement, "HelpDescription");

            // support for ActiveItems required when showing just essential properties.
            var activeElement = filterElement.Elements("ActiveItem").FirstOrDefault();
            if (activeElement != null)
            {
                var udrActiveProperty = UdrActiveItem.Create(ElementCreateInfo.ForNew);
                udrFilter.ActiveItem = udrActiveProperty;
                udrActiveProperty.UdrIdentifier = GetRequiredAttribute(activeElement, "ID");
                ParseActiveItemTerminalTypes(activeElement, udrActiveProperty);
                udrActiveProperty.WiredName = ParseDisplayString(activeElement, "LongName");
                udrActiveProperty.UnwiredName = ParseDisplayString(activeElement, "UnwiredName");
                udrActiveProperty.HelpDescription = ParseDisplayString(activeElement, "HelpDescription");
                // DefaultState defaults to an empty string.
                udrFilter.DefaultSubItemString = GetOptionalAttribute(activeElement, "DefaultState", string.Empty);
                ParsePaletteLeaf(udrActiveProperty, activeElement);
            }
        }

        void ParseActiveItemTerminalTypes(XElement activeElement, UdrActiveItem activeItem)
        {
            var dataTypeString = GetRequiredAttribute(activeElement, "TerminalType");
            // NoTerminal means the active item has no data type, so nothing more is parsed.
            if (dataTypeString == "NoTerminal")
            {
                return; // no data type to parse
            }

            // The terminal type string is passed in, so the element's DataType attribute is
            // ignored.
            ParsePropertyType(activeElement, activeItem, dataTypeString);

            // The type has already been applied before this check; a prefix such as
            // "UDR_TagRefnum(X)" passes, while "I32" is logged but kept.
            if (dataTypeString != "String" && !dataTypeString.StartsWith("UDR_Tag"))
            {
                Log.ReportError(879385497, "ActiveItem types must be a string, Tag, or TagRefnum. The ActiveItem " + activeItem.UdrIdentifier + " has a datatype of " + dataTypeString);
            }
        }

        PropertyItemOptions ParseFilterType(string filterType)
        {
            // The match is case-sensitive; an unknown value is logged and treated as Normal.
            switch (filterType)
            {
                case "Normal":
                    return PropertyItemOptions.None;
                case "Advanced":
                    return PropertyItemOptions.Hidden;
                default:
                    Log.ReportErrorInternal(1425777212, "Unknown filter type: " + filterType);
                    return PropertyItemOptions.None;
            }
        }

        void ParseProperty(XElement propertyElement, UdrClass parseResult)
        {
            var udrIdentifier = GetRequiredAttribute(propertyElement, "ID");
            // The ID is read first, so a property marked ActiveProperty still needs an ID even
            // though it is then skipped entirely.
            if (bool.Parse(GetOptionalAttribute(propertyElement, "ActiveProperty", "False")))
            {
                return;
            }

            var property = UdrProperty.Create(ElementCreateInfo.ForNew);
            // The property joins the class before its type is parsed, since ParsePropertyType
            // reads its OwningClass.
            parseResult.AddProperty(property);
            property.UdrIdentifier = udrIdentifier;
            property.LongName = ParseDisplayString(propertyElement, "LongName");
            property.ShortName = ParseDisplayString(propertyElement, "ShortName");
            property.HelpDescription = ParseDisplayString(propertyElement, "HelpDescription");
            property.DataFormat = GetOptionalAttribute(propertyElement, "DataFormat", null);
            property.PreferencesKey = GetOptionalAttribute(propertyElement, "PreferencesFilter", null);

            ParsePaletteLeaf(property, propertyElement);

            // Split removes empty entries but does not trim, so "A, B" gives the filters "A" and "
            // B".
            string[] filters = GetOptionalAttribute(propertyElement, "Filters", string.Empty).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            property.Filters = filters;

            ParsePropertyType(propertyElement, property);

            property.FieldAccessPolicy = ParseFieldAccessPolicy(propertyElement);

            // Each access flag that is set gets its function from the nearest element of that
            // name; without one the function stays null.
            if ((property.FieldAccessPolicy & NIFieldAccessPolicies.Read) != NIFieldAccessPolicies.None)
            {
                property.GetFunction = ParseFunction(propertyElement, "GetFunction", parseResult);
            }

            if ((property.FieldAccessPolicy & NIFieldAccessPolicies.Write) != NIFieldAccessPolicies.None)
            {
                property.SetFunction = ParseFunction(propertyElement, "SetFunction", parseResult);
            }

            if ((property.FieldAccessPolicy & NIFieldAccessPolicies.Reset) != NIFieldAccessPolicies.None)
            {
                property.ResetFunction = ParseFunction(propertyElement, "ResetFunction", parseResult);
            }

            // Argument_ attributes on the property element become custom argument values on the
            // property.
            ParseCustomArgumentValues(propertyElement, property);
        }

        NIFieldAccessPolicies ParseFieldAccessPolicy(XElement propertyElement)
        {
            // Absent means ReadWrite; the flags come from substring tests, so "ReadWriteReset"
            // gives all three and "None" gives no flag and no functions.
            var fieldAccessString = GetOptionalAttribute(propertyElement, "FieldAccessPolicy", "ReadWrite");

            var hasRead = fieldAccessString.Contains("Read");
            var hasWrite = fieldAccessString.Contains("Write");
            var hasReset = fieldAccessString.Contains("Reset");

            var policy = (hasRead ? NIFieldAccessPolicies.Read : NIFieldAccessPolicies.None) |
                         (hasWrite ? NIFieldAccessPolicies.Write : NIFieldAccessPolicies.None) |
                         (hasReset ? NIFieldAccessPolicies.Reset : NIFieldAccessPolicies.None);

            return policy;
        }

        int ParseTypeArrayRank(string dataTypeString)
        {
            // compute and apply rank
            if (dataTypeString.EndsWith("]", StringComparison.OrdinalIgnoreCase))
            {
                // Only the last bracket group is counted, so "UDR_Tag(X)[]" has rank 1 and
                // "UDR_Tag(X)" rank 0.
                var index = dataTypeString.LastIndexOf('[');
                if (index >= 0)
                {
                    // one rank for each comma in the typestring. For example, "I32[,,]" would return 3.
                    var rank = dataTypeString.Substring(index).Count(c => c == ',');
                    return rank + 1; // add one to the rank -- there's one rank per comma so, "I32[]" has zero comma's but has rank is 1.
                }
            }

            return 0;
        }

        void ParsePropertyType(XElement element, UdrPropertyBase udrPropertyBase, string dataTypeString = null)
        {
            if (string.IsNullOrEmpty(dataTypeString))
            {
                // The default of an empty string keeps dataTypeString non-null for the StartsWith
                // calls below.
                dataTypeString = GetOptionalAttribute(element, "DataType");
            }

            // The branches are tried in order: UDR_ class reference, Typedef path, inline type
            // string, then the legacy DataType child element.
            if (dataTypeString.StartsWith("UDR_", StringComparison.OrdinalIgnoreCase))
            {
                // A one-part class name is qualified with the namespace of the owning class's
                // definition.
                udrPropertyBase.DependencyTarget = ParseUdrDataTypeString(dataTypeString, udrPropertyBase.OwningClass.UdrDefinition.UdrNamespace);
                udrPropertyBase.TypeArrayRank = ParseTypeArrayRank(dataTypeString);
            }
            else if (dataTypeString.StartsWith("Typedef(", StringComparison.OrdinalIgnoreCase))
            {
                // The text between "Typedef(" and the first ')' is taken; with no ')' the length
                // is negative and Substring throws ArgumentOutOfRangeException.
                var typedef = dataTypeString.IndexOf(')');
                var typedefString = dataTypeString.Substring("Typedef(".Length, typedef - "Typedef(".Length);
                if (!typedefString.EndsWith(".gtype", StringComparison.Ordinal))
                {
                    // For example "Typedef(Lib, Shape)" gives "Lib, Shape", then "Lib,
                    // Shape.gtype", then the segments "Lib" and "Shape.gtype".
                    typedefString += ".gtype";
                }

                var names = Regex.Split(typedefString, @"\s*,\s*").Where(s => !string.IsNullOrEmpty(s)).ToArray();
                var target = new QualifiedName(names);
                // In conversion runs the name may be remapped through the upgrade manager.
                TryUpgradeQualifiedName(ref target);
                udrPropertyBase.DependencyTarget = target;
                udrPropertyBase.TypeArrayRank = ParseTypeArrayRank(dataTypeString);
            }
            else if (!string.IsNullOrEmpty(dataTypeString))
            {
                // An inline type such as an array is split into its element type and its rank.
                var type = DataTypeSerializationHelpers.ParseInlineTypeString(dataTypeString);
                var element_type = ValriTorExtensions.GetElementTypeIfArray(type);
                udrPropertyBase.ElementDataType = element_type;
                udrPropertyBase.TypeArrayRank = ValriTorExtensions.GetRankIfArray(type);
            }
            else
            {
                // if we don't find a primitive data type, check if we find the old UdrTypeString.
                var udrTypeElement = element.Element("DataType");
                if (udrTypeElement != null)
                {
                    // The first child of the DataType element is passed as XML text to the type
                    // parser; First throws when that element is empty.
                    var dataType = udrTypeElement.Elements().First().ToString();
                    dataTypeString = dataType as string;
                    var type = _xmlTypeParser.ParseXmlType(dataTypeString);
                    var element_type = ValriTorExtensions.GetElementTypeIfArray(type);
                    udrPropertyBase.ElementDataType = element_type;
                    udrPropertyBase.TypeArrayRank = ValriTorExtensions.GetRankIfArray(type);
                }
            }

            // A property with neither a dependency target nor a data type is logged and kept as
            // is.
            if (udrPropertyBase.DependencyTarget.IsEmpty && udrPropertyBase.DataType.IsUnset())
            {
                Log.ReportError(2573708944, "Cannot parse data type " + dataTypeString + " for property " + udrPropertyBase.UdrIdentifier + " in " + udrPropertyBase.OwningClass.AbsoluteName);
            }
        }

        private static UdrFunction ParseFunction(XElement propertyElement, string functionElementName, UdrClass parseResult)
        {
            // Functions can also be defined in ancestor files
            var functionElement = propertyElement.AncestorsAndSelf().Select(e => e.Element(functionElementName)).FirstOrDefault(e => e != null);
            if (functionElement == null)
            {
                // A null result leaves the property without that accessor.
                return null;
            }

            return ParseFunction(functionElement, parseResult);
        }

        private static UdrFunction ParseFunction(XElement functionElement, UdrClass parseResult)
        {
            var udrFunction = UdrFunction.Create(ElementCreateInfo.ForNew);
            udrFunction.UdrIdentifier = GetRequiredAttribute(functionElement, "Name");
            // Library stays null when the attribute is absent.
            udrFunction.Library = GetOptionalAttribute(functionElement, "Library", null);

            // A named list that cannot be found yields null here, and the check below then throws.
            udrFunction.ArgumentList = GetArgumentListForFunction(functionElement, udrFunction, parseResult);
            if (udrFunction.ArgumentList == null || !udrFunction.ArgumentList.Arguments.Any())
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "function {0} is missing required Argument elements", udrFunction.UdrIdentifier));
            }

            // not all arguments are defined in the function. some are defined in the property element.
            ParseCustomArgumentValues(functionElement, udrFunction);

            return udrFunction;
        }

        private static void ParseArgumentLists(XElement element, Element owner)
        {
            // custom arguments can be defined in property or function elements. they can also be macrod out and included as a named argument list.
            foreach (var argumentListElement in element.Elements("ArgumentList"))
            {
                // Only lists with a Name are attached; unnamed lists are parsed only as a
                // function's own argument list.
                var identifier = GetOptionalAttribute(argumentListElement, "Name");
                if (!string.IsNullOrEmpty(identifier))
                {
                    var argumentList = ParseArgumentList(argumentListElement);
                    argumentList.UdrIdentifier = identifier;
                    // The named list is moved under the owner, a class or the definition, where
                    // GetArgumentListForFunction searches.
                    argumentList.ReparentUnder(owner);
                }
            }
        }

        private static UdrArgumentList ParseArgumentList(XElement argumentListElement)
        {
            var udrArgumentList = UdrArgumentList.Create(ElementCreateInfo.ForNew);
            foreach (var argumentElement in argumentListElement.Elements("Argument"))
            {
                var argument = UdrArgument.Create(ElementCreateInfo.ForNew);
                var udrIdentifier = GetRequiredAttribute(argumentElement, "Name");

                // ActiveProperty was renamed to ActiveItem but we still accept ActiveProperty as well
                if (udrIdentifier == "UDR_ActiveProperty")
                {
                    // "UDR_ActiveProperty" is stored as "UDR_ActiveItem", so later code sees a
                    // single identifier.
                    udrIdentifier = "UDR_ActiveItem";
                }

                argument.UdrIdentifier = udrIdentifier;
                argument.DataFormat = GetOptionalAttribute(argumentElement, "DataFormat", "");
                // PassByReference defaults to True, unlike the other boolean attributes.
                argument.PassByReference = bool.Parse(GetOptionalAttribute(argumentElement, "PassByReference", "True"));

                // An array structure argument gets a cluster type built from its Field children;
                // custom arguments get a DataType attribute and take the element text as their
                // value.
                if (udrIdentifier == "UDR_ArrayStructure")
                {
                    ParseBatchArrayStructureType(argument, argumentElement);
                }
                else if (argument.IsCustomArgument)
                {
                    argument.DataType = DataTypeSerializationHelpers.ParseInlineTypeString(GetOptionalAttribute(argumentElement, "DataType", ""));
                    argument.Value = argumentElement.Value;
                }

                udrArgumentList.AddArgument(argument);
            }

            return udrArgumentList;
        }

        private static void ParseBatchArrayStructureType(UdrArgument argument, XElement argumentElement)
        {
            // The cluster's fields follow the order of the Field elements.
            var builder = ValriTorExtensions.DefineCluster(PFTypes.Factory);
            foreach (var field in argumentElement.Elements("Field"))
            {
                ValriTor t;
                var name = GetRequiredAttribute(field, "Name");
                if (name.Equals("UDR_FieldAccess"))
                {
                    // A field named UDR_FieldAccess is typed as a 32-bit integer whatever the
                    // element says, and its DataType attribute is not read.
                    t = PFTypes.Int32; // this should really be enum but function hasn't migrated yet to ask for UDRFieldAccess.
                }
                else
                {
                    // Every other field requires a DataType attribute.
                    t = DataTypeSerializationHelpers.ParseInlineTypeString(GetRequiredAttribute(field, "DataType"));
                }
                builder.DefineField(t, name);
            }
            argument.DataType = builder.CreateType();
        }

        private static void ParseCustomArgumentValues(XElement element, UdrContent udrContent)
        {
            // custom arguments can be defined in property or function elements. they can also be macrod out and included as a named argument list.
            // find all the attributes with the name Argument_ and create custom argument elements on the content.
            var arguments = element.Attributes().Where(attr => attr.Name.LocalName.StartsWith("Argument_", StringComparison.Ordinal));
            foreach (var argumentAttribute in arguments)
            {
                var customArgument = UdrArgumentValue.Create(ElementCreateInfo.ForNew);
                // The identifier keeps its prefix, so Argument_Mode="1" gives a value named
                // "Argument_Mode" holding "1".
                customArgument.UdrIdentifier = argumentAttribute.Name.LocalName;
                customArgument.Value = argumentAttribute.Value;
                customArgument.ReparentUnder(udrContent);
            }
        }

        private static UdrArgumentList GetArgumentListForFunction(XElement functionElement, UdrFunction udrFunction, UdrClass parseResult)
        {
            // search for child argument list first.
            var argumentListElement = functionElement.Element("ArgumentList");
            if (argumentListElement == null)
            {
                // look for named argument list
                var argumentListName = GetOptionalAttribute(functionElement, "ArgumentList");
                if (!string.IsNullOrEmpty(argumentListName))
                {
                    // We search all arg lists defined in ancestor files as well.
                    return parseResult.ArgumentLists.Concat(parseResult.UdrDefinition.ArgumentLists).FirstOrDefault(argList => argList.UdrIdentifier == argumentListName);
                }
                // With neither a child list nor a name, Argument children are read straight from
                // the function element.
                argumentListElement = functionElement;
            }

            var udrArgumentList = ParseArgumentList(argumentListElement);
            // For example a function named "Open" gets a list named "Open_Arguments", added to the
            // class's argument lists.
            udrArgumentList.UdrIdentifier = udrFunction.UdrIdentifier + "_Arguments";

            // functions are siblings of UdrDefinitions. create all temporary functions on the class itself.
            parseResult.AddArgumentList(udrArgumentList);

            return udrArgumentList;
        }

        private string ParseDisplayString(XElement element, string attributeName)
        {
            // An attribute wins over a child element, and an attribute present with empty text
            // returns "" without checking the child.
            var str = GetOptionalAttribute(element, attributeName, null);
            if (str == null)
            {
                var displayStringElement = element.Element(attributeName);
                if (displayStringElement != null)
                {
                    str = displayStringElement.Value;
                }
            }

            // Only LongName falls back to a DisplayName attribute.
            if (str == null && attributeName == "LongName")
            {
                // happens on references to macros that already contain a long name element.
                str = GetOptionalAttribute(element, "DisplayName", null);
            }

            return str;
        }

        private void ParseCommonAttributes(XElement element, UdrClass parseResult)
        {
            // Each value defaults to its current setting, so attributes missing from the class
            // element keep what the namespace element set.
            var nativeRegistrationInformation = parseResult.NativeRegistrationInformation;
            // Any of these attributes is allowed to be inherited from a parent definition.
            nativeRegistrationInformation.LibraryName = GetOptionalAttribute(element, "Library", nativeRegistrationInformation.LibraryName);
            nativeRegistrationInformation.OpenFunction = GetOptionalAttribute(element, "OpenFunction", nativeRegistrationInformation.OpenFunction);
            nativeRegistrationInformation.OpenWithContextFunction = GetOptionalAttribute(element, "OpenWithContextFunction", nativeRegistrationInformation.OpenWithContextFunction);
            nativeRegistrationInformation.CloseFunction = GetOptionalAttribute(element, "CloseFunction", nativeRegistrationInformation.CloseFunction);
            // Boolean defaults round-trip through invariant ToString, giving "True" or "False",
            // which bool.Parse accepts.
            nativeRegistrationInformation.CaseSensitive = bool.Parse(GetOptionalAttribute(element, "CaseSensitive", nativeRegistrationInformation.CaseSensitive.ToString(CultureInfo.InvariantCulture)));
            nativeRegistrationInformation.ScopeToProject = bool.Parse(GetOptionalAttribute(element, "ScopeToProject", nativeRegistrationInformation.ScopeToProject.ToString(CultureInfo.InvariantCulture)));
            nativeRegistrationInformation.DelayLoadLibrary = bool.Parse(GetOptionalAttribute(element, "DelayLoadLibrary", nativeRegistrationInformation.DelayLoadLibrary.ToString(CultureInfo.InvariantCulture)));
            nativeRegistrationInformation.FlattenFunction = GetOptionalAttribute(element, "FlattenFunction", nativeRegistrationInformation.FlattenFunction);
            nativeRegistrationInformation.UnflattenFunction = GetOptionalAttribute(element, "UnflattenFunction", nativeRegistrationInformation.UnflattenFunction);
            nativeRegistrationInformation.FlattenDuplicateFunction = GetOptionalAttribute(element, "FlattenDuplicateFunction", nativeRegistrationInformation.FlattenDuplicateFunction);
            nativeRegistrationInformation.EventRegisterFunction = GetOptionalAttribute(element, "EventRegisterFunction", nativeRegistrationInformation.EventRegisterFunction);
            nativeRegistrationInformation.EventRegisterCompleteFunction = GetOptionalAttribute(element, "EventRegisterCompleteFunction", nativeRegistrationInformation.EventRegisterCompleteFunction);
            nativeRegistrationInformation.EventUnregisterFunction = GetOptionalAttribute(element, "EventUnregisterFunction", nativeRegistrationInformation.EventUnregisterFunction);
            // These two functions are read only when the feature toggle is on or under test.
            if (VIFeatureToggles.IsIONameConstantResourceRegistrationEnabled || GlobalTestingState.IsInTestCode)
            {
                nativeRegistrationInformation.NameToCompiledNameFunction = GetOptionalAttribute(element, "NameToCompiledNameFunction", nativeRegistrationInformation.NameToCompiledNameFunction);
                nativeRegistrationInformation.RegisterCompiledNameFunction = GetOptionalAttribute(element, "RegisterCompiledNameFunction", nativeRegistrationInformation.RegisterCompiledNameFunction);
            }
            var cleanup = GetOptionalAttribute(element, "Cleanup", "");
            if (!string.IsNullOrEmpty(cleanup))
            {
                // The cleanup text is mapped by ParseCleanupString and cast to the CleanupMode
                // type of the registration information.
                nativeRegistrationInformation.CleanupMode = (NationalInstruments.UserDefinedRefnums.CommonModel.CleanupMode)ParseCleanupString(cleanup);
            }
            // HelpDomain keeps its current value when the element lacks the attribute.
            parseResult.HelpDomain = GetOptionalAttribute(element, "HelpDomain", parseResult.HelpDomain);
        }

        private static string GetRequiredAttribute(XElement element, XName attributeName)
        {
            var attr = element.Attribute(attributeName);
            if (attr == null)
            {
                // The element is cloned and emptied so that the message shows only its tag and
                // attributes, and the source tree is left unchanged.
                var cloned = new XElement(element);
                cloned.RemoveNodes();
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Missing the required attribute \"{0}\" while parsing XML element:\n{1}", attributeName, cloned));
            }
            return attr.Value;
        }

        private static string GetOptionalAttribute(XElement element, XName attributeName, string defaultValue = "")
        {
            var attr = element.Attribute(attributeName);
            // A present but empty attribute returns "" rather than the default.
            return attr == null ? defaultValue : attr.Value;
        }

        private static T ParseEnum<T>(string value)
        {
            // Matching ignores case; a name not in the enum throws ArgumentException.
            return (T)Enum.Parse(typeof(T), value, true);
        }

        private QualifiedName ParseUdrDataTypeString(string dataTypeString, string defaultScopeName)
        {
            // Callers pass Implements, Parent and UDR_ data type strings, and all of them must
            // carry the prefix.
            if (!dataTypeString.StartsWith("UDR_", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Missing required UDR_ prefix in {0}", dataTypeString));
            }

            // The search for '(' starts after the four-character prefix, and start points just
            // past it.
            var start = dataTypeString.IndexOf('(', 4) + 1; // 4 == "UDR_".Length
            var end = dataTypeString.IndexOf(')', start);
            if (start < 0 || end <= start)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Missing required UDRClass specifier in {0}", dataTypeString));
            }

            // For "UDR_Tag(Ns, Session)" this is "Ns, Session", split and trimmed to "Ns" and
            // "Session"; any "[]" after ')' is ignored here.
            var udrClassString = dataTypeString.Substring(start, end - start);
            var nameElements = udrClassString.Split(',').Select(s => s.Trim()).ToList();

            if (nameElements.Count == 1)
            {
                // if there is only one element, UDRClass(RequestedOutputOption) insert the default scope name.
                nameElements.Insert(0, defaultScopeName);
            }

            var defNameString = new QualifiedName(nameElements);
            TryUpgradeQualifiedName(ref defNameString);
            return defNameString;
        }

        private void TryUpgradeQualifiedName(ref QualifiedName qualifiedName)
        {
            // Outside conversions there is no manager and the name stays unchanged.
            if (_upgradeManager == null)
            {
                return;
            }

            // See if the entire name has an entry
            Tuple<QualifiedName, NameMappingInformation> newNameKVP;
            if (_upgradeManager.FileNameMappings.TryGetValue(qualifiedName, out newNameKVP))
            {
                qualifiedName = newNameKVP.Item1;
            }
            // See if just the first part of the name has an upgrade...
            else if (_upgradeManager.FileNameMappings.TryGetValue(qualifiedName.BeginningSegment, out newNameKVP))
            {
                // Only the BeginningSegment matched, so the mapped name gets the original last
                // segment appended.
                qualifiedName = newNameKVP.Item1.Add(qualifiedName.Last);
            }
        }

        private static RefnumCleanupMode ParseCleanupString(string cleanUp)
        {
            // Matching is case-sensitive; OnExit maps to Indisputable, and both Idle and any
            // unrecognised text map to All.
            switch (cleanUp)
            {
                case "None":
                    return RefnumCleanupMode.None;
                case "OnExit":
                    return RefnumCleanupMode.Indisputable;
                case "Idle":
                    return RefnumCleanupMode.All;
                default:
                    return RefnumCleanupMode.All;
            }
        }

        /// <summary>
        /// Created on first use in a scratch source file with recording off; it serves as the paste
        /// target when palette leaves are inflated.
        /// </summary>
        VirtualInstrument ScratchVI
        {
            get
            {
                if (_scratchVI == null)
                {
                    SourceFile sourceFile = SourceFile.CreateScratchSourceFile(AssociatedEnvoy.Host);
                    using (sourceFile.TransactionRecruiter.DisableTransactionRecording())
                    {
                        var createInfo = new ElementCreateInfo(AssociatedEnvoy.Host);
                        _scratchVI = VirtualInstrument.Create(createInfo);
                        sourceFile.AddDefinition(_scratchVI);
                    }
                }
                return _scratchVI;
            }
        }

        private void ParsePaletteLeaf(UdrPropertyBase udrPropertyBase, XElement xElement)
        {
            var paletteLeaf = GetOptionalAttribute(xElement, "PaletteLeaf", string.Empty);
            // Elements without a PaletteLeaf attribute get no custom visual.
            if (string.IsNullOrEmpty(paletteLeaf))
            {
                return;
            }

            if (_frontPanelPalette == null)
            {
                // The resource palette is limited to the front panel. DEPENDENCY_LINK: If another service parses the
                // resource palette then they will need to listen for AttachedPropertyStorage changes and handle them appropriately.
                AttachedPropertyStorage.Instance.SetAttachedValue(RcxTypeAssetProvider.PaletteLeafSymbol, udrPropertyBase, paletteLeaf);
                // Without a palette the leaf id stays only as an attached value on the property.
                return;
            }

            VisualModel visual;
            // The dictionary exists whenever a palette is set, because ParseStreams creates it in
            // that case before any property is parsed.
            if (!_parsedVisuals.TryGetValue(paletteLeaf, out visual))
            {
                // It wasn't in the dictionary already, try to inflate / parse it.
                var paletteElement = _frontPanelPalette.GetPaletteElement(paletteLeaf) as PaletteElementLeaf;
                // An id that does not resolve to a leaf element leaves visual null, and that null
                // is cached.
                if (paletteElement != null)
                {
                    // Inflate the model for the property
                    // Do we need to initialize bindings? Currently these bindings aren't stored in the UDR definition, so parsing them
                    // will only create binding files and add a "link" to the bindings to IPanelControlModel that currently does nothing.
                    var panel = udrPropertyBase.OwningClass.UdrDefinition.GetOrCreatePropertyPanel();
                    visual = InflateVisualModelFromPalette(paletteElement, panel, paletteLeaf);
                }

                // Add follows a failed lookup, so the key is never duplicated; null results are
                // cached as well.
                _parsedVisuals.Add(paletteLeaf, visual);
            }
            // CustomVisual is set to null when inflation failed or the leaf was not found.
            udrPropertyBase.CustomVisual = visual;
        }

        private VisualModel InflateVisualModelFromPalette(PaletteElementLeaf paletteLeaf, UdrPropertyPanel panel, string defaultName)
        {
            VisualModel visual;
            using (ScratchVI.TransactionRecruiter.DisableTransactionRecording())
            {
                try
                {
                    // The leaf's target is pasted into the scratch front panel, and the first
                    // visual that is not a follower model is kept.
                    visual = ScratchVI.FrontPanel.Paste(paletteLeaf.Target, AssociatedEnvoy.Host).OfType<VisualModel>().FirstOrDefault(t => !(t is IFollowerModel));
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    // We could end up with null paletteLeaf.Target if we fail to load the assembly containing the type being referenced or the referenced type.
                    Log.ReportErrorInternal(3997140910, e, string.Format("exception parsing palette leaf: {0}", paletteLeaf.UniqueId));
                    // Failures are logged and give null, which the caller caches for this leaf.
                    return null;
                }
                if (visual != null)
                {
                    // Since we are not adding this item to a similation/timing diagram, clear out all those bindings,
                    // otherwise we may end up reading from bindable files that don't actually do anything, like simulation/timing
                    // diagram bindable files. These bindable files have no target to bind to and will not hook up compiler demand
                    // resolution, which causes certain bind states to be frozen.
                    visual.ToBindable().ClearBindings();
                    
                    // The visual is copied into the property panel, and the panel's copy, not the
                    // scratch one, is returned.
                    visual = panel.CopyAndPaste(AssociatedEnvoy.Host, visual).OfType<VisualModel>().FirstOrDefault(t => !(t is IFollowerModel));
                    var panelControl = visual.ToPanelControl();
                    // A copy without a label is named after the leaf id and gets a new label
                    // reparented under the panel.
                    if (panelControl.Label == null)
                    {
                        panelControl.Name = defaultName;
                        panel.LabelModelFactory.CreateLabel(visual).ReparentUnder(panel);
                    }

                    return visual;
                }
            }

            // Reached when the paste produced no visual that is not a follower model.
            return null;
        }
    }
}
