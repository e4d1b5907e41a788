using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using VirtualInstrument = NationalInstruments.SourceModel.VirtualInstrument;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Parse RCX streams
    /// </summary>
    internal sealed class RcxStreamParser : EnvoyService, IRcxParserService
    {
        private readonly ValriTorXmlParser _xmlTypeParser;

        private TaskCompletionSource<object> _parseTaskCompletionSource;

        private Palette _frontPanelPalette;
        private Dictionary<string, VisualModel> _parsedVisuals;

        internal const string IONameConstantResourceRegistrationFeature =
            "NationalInstruments.VI.SourceModel.RcxStreamParser.IONameConstantResourceRegistrationFeature";

        private VirtualInstrument _scratchVI;

        /// <summary>
        /// RcxStreamParser constructor
        /// </summary>
        /// <param name="host">the host that we are running in.</param>
        public RcxStreamParser(ICompositionHost host)
        {
            _xmlTypeParser = new ValriTorXmlParser(PFTypes.Factory, host);
        }

        /// <summary>
        /// Parse the rcx support in all of the loaded plugins
        /// </summary>
        public void ParseUdrDefinition()
        {
            var requestedNamespace = AssociatedEnvoy.Name.Last;
            var rcxStreams = new List<Stream>();
            var providerAssemblyPaths = new List<string>();
            // Only providers whose metadata namespace equals the last segment of this envoy's name
            // are used. Each stream gets the path of the assembly that supplied it.
            foreach (var provider in ((Element)AssociatedEnvoy).Host.GetExports<IRcxProvider, IRcxProviderInfo>().Where(e => e.Metadata.UdrNamespace == requestedNamespace))
            {
                var assemblyPath = provider.Value.GetType().Assembly.GetAssemblyLocation();
                foreach (var stream in provider.Value.LoadRcxStreams())
                {
                    rcxStreams.Add(stream);
                    // The path list is filled in step with the stream list, so index i of both
                    // lists refers to the same stream. ParseStreams zips them on that basis.
                    providerAssemblyPaths.Add(assemblyPath);
                }
            }

            if (!rcxStreams.Any())
            {
                // No providers were found, so there's nothing to parse. (All of the namespace environment files are currently defined with at least the first step, if nothing else:
                // defining and registering a resource path.)
                return;
            }

            // Palette is null here, so palette leaves are stored as attached values rather than
            // inflated into visuals.
            ParseUdrDefinition(rcxStreams, providerAssemblyPaths, null, true);
        }

        /// <summary>
        /// Parse the UDR definition
        /// </summary>
        /// <param name="rcxStreams">list of streams to parse</param>
        /// <param name="frontPanelPalette">optional front panel palette for UI hints</param>
        /// <param name="udrNamespaceTracksFileName">Name the namespace scope after the file name rather than the ID string.</param>
        /// <remarks>for unit testing only, because we need to inject a List<T> instead of an IEnumerable</remarks>
        public void ParseUdrDefinition(IEnumerable<Stream> rcxStreams, Palette frontPanelPalette, bool udrNamespaceTracksFileName)
        {
            // No provider paths are given, so ParseStreams substitutes an empty path for each
            // namespace element and no assembly location is attached to the classes.
            ParseUdrDefinition(rcxStreams, null, frontPanelPalette, udrNamespaceTracksFileName);
        }

        // Parse the UDR definition.
        // There could be one or multiple rcx streams depending on where the rcx file is loaded.
        // The provider paths is a list of local file paths that were loaded for each rcx stream in our stream collection (same ordering).
        private void ParseUdrDefinition(IEnumerable<Stream> rcxStreams, IEnumerable<string> providerPaths, Palette frontPanelPalette, bool udrNamespaceTracksFileName)
        {
            //Completion is signaled asynchronously due to deadlock problems with the Singleton implementation.
            var taskCompletionSource = new TaskCompletionSource<object>();
            // Only the first call proceeds; the field is set once and never reset, so every later
            // call (including a reload) returns at once and ParseTask keeps returning the first
            // task.
            if (Interlocked.CompareExchange(ref _parseTaskCompletionSource, taskCompletionSource, null) != null)
            {
                return;
            }
            _frontPanelPalette = frontPanelPalette;

            Exception parseException = null;

            var requestedNamespace = AssociatedEnvoy.Name.Last;

            // Argument types in function metadata need to be associated with a UserDefinedRefnum definition.
            // Namespace-based metadata may reference UDTs in other namespaces, so the UserDefinedRefnum definition
            // needs to have the UserDataTypeScope as its namespace. UserDataTypeScope names must not include
            // the version.
            var udrEnvoy = (SourceFileReference)AssociatedEnvoy;
            var udrFile = udrEnvoy.ReferencedFile;
            if (udrFile == null)
            {
                // A reference without a file gets one created, so the definition lookup below has
                // a file to add to.
                udrEnvoy.CreateReferencedFileDeprecated();
                udrFile = udrEnvoy.ReferencedFile;
            }
            // Recording is disabled so that building the definition model is not captured as an
            // undoable user transaction.
            using (udrFile.TransactionRecruiter.DisableTransactionRecording())
            {
                var udrDefinition = (UdrDefinition)udrEnvoy.ReferenceDefinition;
                if (udrDefinition == null)
                {
                    // On first load the file gains both the UdrDefinition and an EnvoyManagerFile.
                    // ParseStreams requires the manager, because it calls First() on it.
                    udrDefinition = UdrDefinition.Create(ElementCreateInfo.ForNew);
                    udrFile.AddDefinition(udrDefinition);

                    var manager = EnvoyManagerFile.CreateEnvoyManagerFile(new ElementCreateInfo(udrFile.Host));
                    udrFile.AddDefinition(manager);
                }
                else
                {
                    // Apply changes if the metadata is being reloaded, but leave any class definition in place if the
                    // UDC was already opened and reloaded.
                    udrDefinition.AssociatedClassEnvoys.First().Delete();

                    Log.Assert(449745997u, !udrDefinition.AssociatedClassEnvoys.Any(),
                        "RCX parser service invoked with non-empty namespace.");

                    // Do not delete the UdrDefinition's class scope, as there could be references in other objects or open code to the LV_UDRApp class.
                    if (!udrNamespaceTracksFileName)
                    {
                        // The class scope is kept when the namespace tracks the file name, so
                        // references to it remain valid across the reload.
                        udrDefinition.ClassScope.Delete();
                    }
                }

                // Only these four exception types are turned into a faulted ParseTask. Any other
                // exception propagates from this method and the task is never completed.
                try
                {
                    ParseStreams(rcxStreams, providerPaths, udrDefinition);
                }
                catch (ArgumentException e)
                {
                    parseException = e;
                    Log.ReportErrorInternal(830142880u, e, "XML schema validation failed while initializing " + requestedNamespace);
                }
                catch (FormatException e)
                {
                    parseException = e;
                    Log.ReportErrorInternal(2886268993u, e, "XML data parsing failed while initializing " + requestedNamespace);
                }
                catch (XmlException e)
                {
                    parseException = e;
                    Log.ReportErrorInternal(2837076293u, e, "XML structural parsing failed while initializing " + requestedNamespace);
                }
                catch (InvalidOperationException e)
                {
                    parseException = e;
                    // InvalidOperationException is also what First() throws when there are no
                    // namespace elements, for example when every stream is null.
                    Log.ReportErrorInternal(1655882254u, parseException, "XML schema validation failed while initializing " + requestedNamespace);
                }
            }

            ((Element)AssociatedEnvoy).Host.Dispatcher.BeginInvoke(
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () =>
                {
                    if (parseException != null)
                    {
                        // The completion source is completed on the dispatcher, after the
                        // transaction scope above has closed. Waiters resume only then, never
                        // while this method is still on the stack.
                        _parseTaskCompletionSource.SetException(parseException);
                    }
                    else
                    {
                        _parseTaskCompletionSource.SetResult(null);
                    }
                }, "ParseUdrDefinition");
        }

        /// <summary>
        /// Returns a task that allows the caller to wait until the async operation to parse the RCX is complete.
        /// </summary>
        public Task ParseTask
        {
            // Throws NullReferenceException if read before any ParseUdrDefinition overload has
            // passed the CompareExchange above, because the field is still null.
            get { return _parseTaskCompletionSource.Task; }
        }

        /// <summary>
        /// Parse all elements of all of the streams and populate the UdrDefinition
        /// </summary>
        /// <param name="rcxStreams">sequence of streams to parse</param>
        /// <param name="providerPaths">local file paths that were loaded for each rcx stream in our stream collection (same ordering).</param>
        /// <param name="udrDefinition">the definition to populate</param>
        private void ParseStreams(IEnumerable<Stream> rcxStreams, IEnumerable<string> providerPaths, UdrDefinition udrDefinition)
        {
            // Assumes the file holds an EnvoyManagerFile; one is added whenever a new
            // UdrDefinition is created above.
            var envoyManager = udrDefinition.File.Components.OfType<EnvoyManagerFile>().First();
            var targetScope = (Envoy)envoyManager.Components.OfType<ITargetScope>().FirstOrDefault();

            // Materialized because the sequence is read more than once (First, Count, Zip).
            // Enumerating it parses every stream and disposes each one through its StreamReader.
            List<XElement> namespaceElements;
            try
            {
                namespaceElements = GetNamespacesFromStreams(rcxStreams).ToList();
            }
            finally
            {
                // Streams not reached because parsing stopped early are released here as well.
                foreach (var stream in rcxStreams)
                {
                    stream?.Dispose();
                }
            }
            // Uses the ID of the first non-null namespace element for the whole set. Streams
            // without a UDRNamespace root give null entries, which are passed over here.
            var udrNamespace = GetRequiredAttribute(namespaceElements.First(e => e != null), "ID");
            string namespaceName;
            // The UDC directive will create a target scope, but others do not. Create a target scope for the others, but not for UDC target-based
            // scopes.
            if (targetScope != null)
            {
                namespaceName = targetScope.Name.Last;
            }
            else
            {
                // Without a target scope the namespace name is the stream's ID, and a scope of
                // that name is created under the manager so that later lookups can resolve upward.
                namespaceName = udrNamespace;
                ((IQualifiedScopeService)envoyManager.AddNewScope(envoyManager, BindingKeyword.Empty, BindingKeyword.Empty, new QualifiedName(namespaceName))).Scope.AutomaticallyResolveUp = true;
            }

            if (udrDefinition.ReferencingEnvoy.BindingKeywords.Contains("RcxNamespaceKeyword"))
            {
                // NamespaceName is validated and may differ from the file name (version identifier) in the case of UDCs.
                if (udrDefinition.ReferencingEnvoy.Name.Last != namespaceName)
                {
                    var message = String.Format("UdrNamespace {0} found in stream did not match the metadata namespace: {1}.", namespaceName, udrDefinition.ReferencingEnvoy.Name.Last);
                    Log.ReportError(1533218005u, message);
                }
            }

            if (_frontPanelPalette != null)
            {
                // The visual cache exists only for the duration of one ParseStreams call while a
                // palette is present. It is cleared at the end of the method.
                _parsedVisuals = new Dictionary<string, VisualModel>();
            }

            if (providerPaths == null)
            {
                // An empty path means no assembly location is saved for the class (see the
                // IsNullOrEmpty check below).
                providerPaths = Enumerable.Repeat(String.Empty, namespaceElements.Count);
            }

            Log.Assert(0u, providerPaths.Count() == namespaceElements.Count, "There should be one provider path per namespace element");
            using (udrDefinition.ParentScope?.Linker.BeginLinkerUpdates())
            {
                // Zip pairs by position, so the paths must be in the same order as the streams
                // that produced the namespace elements.
                foreach (var namespaceElementAndSource in namespaceElements.Zip(providerPaths))
                {
                    var udrElement = namespaceElementAndSource.Key;
                    var sourceFilePath = namespaceElementAndSource.Value;
                    // A stream whose root is not UDRNamespace gives a null element and is skipped.
                    if (udrElement != null)
                    {
                        var parsedNamespace = GetRequiredAttribute(udrElement, "ID");
                        // Classes from a namespace element whose ID differs from the first one are
                        // not parsed; only an internal error is logged.
                        if (udrNamespace != parsedNamespace)
                        {
                            // Even if the namespaces do not match, allow the remainder of the data to be parsed.
                            var message = String.Format("Inconsistent UdrNamespace strings found in rcx streams: {0}, {1}.", udrNamespace, parsedNamespace);
                            Log.ReportErrorInternal(1733333306u, message);
                        }
                        else
                        {
                            // This might be called more than once, possibly from different environment providers. (See ParseUdrDefinition)
                            foreach (var udrClassElement in udrElement.Elements("UDRClass"))
                            {
                                var className = new QualifiedName(GetRequiredAttribute(udrClassElement, "ID"));
                                var classObjectType = ParseEnum<RefnumOrTag>(GetOptionalAttribute(udrClassElement, "ObjectType", "TagRefnum"));
                                // Reuses an existing class of the same name, so several streams
                                // may contribute to one class. The last value wins for scalar
                                // settings such as ObjectType.
                                var definition = udrDefinition.AssociatedClasses.FirstOrDefault(c => c.Name == className) ?? AddClassWithoutControlDefinition(udrDefinition, className);

                                if (!String.IsNullOrEmpty(sourceFilePath))
                                {
                                    // Save assembly location for use in DataDiagram extensions.
                                    AttachedPropertyStorage.Instance.SetAttachedValue(RcxReferencedFileService.AssemblyStoragePathSymbol, definition, sourceFilePath);
                                }

                                definition.ObjectType = classObjectType;

                                // Boolean.Parse accepts only "True"/"False" in any case; any other
                                // text throws FormatException, which ends the whole parse.
                                definition.IsInterface = Boolean.Parse(GetOptionalAttribute(udrClassElement, "Interface", "False"));
                                var dataTypeString = GetOptionalAttribute(udrClassElement, "Implements", "");
                                if (!String.IsNullOrEmpty(dataTypeString))
                                {
                                    var implementsClass = ParseUdrDataTypeString(dataTypeString, namespaceName);
                                    definition.ImplementedClassName = implementsClass;
                                }

                                // Common attributes are applied first from the namespace element
                                // and then, in ParseClass, from the class element. Because each
                                // call defaults to the current value, class-level attributes
                                // override namespace-level ones.
                                ParseCommonAttributes(udrElement, definition);

                                dataTypeString = GetOptionalAttribute(udrClassElement, "Parent", "");
                                if (!String.IsNullOrEmpty(dataTypeString))
                                {
                                    var parent = ParseUdrDataTypeString(dataTypeString, namespaceName);
                                    definition.BaseClassName = parent;
                                }

                                ParseClass(udrClassElement, definition);
                            }
                        }
                    }
                }
            }

            // Runs after all streams, so each class, including those merged from several streams,
            // gets a ControlDefinition exactly once per parse.
            AddControlDefinitionsToClasses(udrDefinition);

            // Clearing the cache keeps pasted visuals from one parse from being reused by a later
            // parse.
            _parsedVisuals = null;
        }

        private IEnumerable<XElement> GetNamespacesFromStreams(IEnumerable<Stream> streams)
        {
            foreach (var stream in streams)
            {
                if (stream == null)
                {
                    Log.ReportError(2871697807u, "Invalid rcx stream while parsing " + AssociatedEnvoy.Name);
                    yield return null;
                }
                else
                {
                    using (var reader = new StreamReader(stream))
                    {
                        var udrXmlElement = XDocument.Parse(reader.ReadToEnd());
                        // Element() returns null when the root is not named UDRNamespace; the
                        // caller skips such entries.
                        yield return udrXmlElement.Element("UDRNamespace");
                    }
                }
            }
        }
        private UdrClass AddClassWithoutControlDefinition(UdrDefinition definition, QualifiedName className)
        {
            return
                (UdrClass)
                    definition.ClassScope.AddNewEmbeddedDefinitionReference((BindingKeyword)"NationalInstruments.VI.SourceModel.UdrClass", className)
                        .ReferenceDefinition;
        }

        private void AddControlDefinitionsToClasses(UdrDefinition definition)
        {
            foreach (Envoy udrClassEnvoy in definition.AssociatedClassEnvoys)
            {
                // Each class gets its own name-tracking scope that resolves upward, and the
                // ControlDefinition is embedded in that scope.
                var scopeService = (IQualifiedScopeService)udrClassEnvoy.AddNewNameTrackingScope();
                scopeService.Scope.AutomaticallyResolveUp = true;

                scopeService.Envoy.AddNewEmbeddedDefinitionReference((BindingKeyword)"NationalInstruments.PanelCommon.SourceModel.ControlDefinition", new QualifiedName("ControlDefinition"));
            }
        }
        private void ParseClass(XElement udrClassElement, UdrClass parseResult)
        {
            ParseCommonAttributes(udrClassElement, parseResult);
            parseResult.LongName = ParseDisplayString(udrClassElement, "LongName");
            parseResult.ShortName = ParseDisplayString(udrClassElement, "ShortName");
            parseResult.HelpDescription = ParseDisplayString(udrClassElement, "HelpDescription");

            // The BatchFunction element can exist in multiple scopes.  Start with the UdrClass,
            // then search its ancestors.
            var batchElement = udrClassElement.AncestorsAndSelf().Select(e => e.Element("BatchFunction")).FirstOrDefault(e => e != null);
            if (batchElement != null)
            {
                parseResult.BatchFunction = ParseFunction(batchElement, parseResult);

                // Check if the last argument is the required vararg argument.
                var lastArgument = parseResult.BatchFunction.ArgumentList.Arguments.LastOrDefault();
                // The batch function must end with the UDR_PropertyValuesVararg argument. An error
                // is reported otherwise, but the function is still kept.
                if (lastArgument == null || lastArgument.UdrIdentifier != "UDR_PropertyValuesVararg")
                {
                    var message = String.Format(CultureInfo.InvariantCulture, LocalizedStrings.RcxStreamParser_LastBatchArgumentError, "UDR_PropertyValuesVararg",
                        parseResult.Name);
                    Log.ReportErrorInternal(3624755856u, message);
                }
            }
            parseResult.IsStatic = bool.Parse(GetOptionalAttribute(udrClassElement, "StaticClass", "False"));
            parseResult.SortProperties = bool.Parse(GetOptionalAttribute(udrClassElement, "SortProperties", "False"));

            // The nearest FilterList wins in the same way as BatchFunction. A namespace-level list
            // is therefore shared by every class that has none of its own.
            var filtersElement = udrClassElement.AncestorsAndSelf().Select(e => e.Element("FilterList")).FirstOrDefault(e => e != null);
            if (filtersElement != null)
            {
                parseResult.IncludeFilterInRightRail = bool.Parse(GetOptionalAttribute(filtersElement, "IncludeInRightRail", "False"));
                parseResult.DefaultFilterIdentifier = GetOptionalAttribute(filtersElement, "DefaultFilter", null);
                foreach (var filterElement in filtersElement.Elements("Filter"))
                {
                    ParseFilter(filterElement, parseResult);
                }
            }

            foreach (var propertyElement in udrClassElement.Elements("Property"))
            {
                ParseProperty(propertyElement, parseResult);
            }

            foreach (var eventElement in udrClassElement.Elements("Event"))
            {
                ParseEvent(eventElement, parseResult);
            }

            // Lazily evaluated: a GenericParameter lacking an ID throws only when the sequence is
            // enumerated, not during this parse.
            parseResult.GenericParameterNames = udrClassElement.Elements("GenericParameter").Select(e => GetRequiredAttribute(e, "ID"));

            var deploymentIDElement = udrClassElement.Element("DeploymentDependency");
            if (deploymentIDElement != null)
            {
                parseResult.DeploymentDependencyName = new QualifiedName(GetRequiredAttribute(deploymentIDElement, "ID"));
            }
        }

        private void ParseEvent(XElement eventElement, UdrClass parseResult)
        {
            var udrEvent = UdrEvent.Create(ElementCreateInfo.ForNew);
            udrEvent.UdrIdentifier = GetRequiredAttribute(eventElement, "ID");
            // Parsed with the invariant culture. A negative, non-numeric or out-of-range value
            // throws, and that aborts the whole parse.
            udrEvent.ArgumentId = uint.Parse(GetRequiredAttribute(eventElement, "ArgumentID"), CultureInfo.InvariantCulture);
            // The event is attached before its names and parameters are set; ParseEventParameter
            // follows the same order.
            parseResult.AddEvent(udrEvent);

            udrEvent.LongName = ParseDisplayString(eventElement, "LongName");
            udrEvent.ShortName = ParseDisplayString(eventElement, "ShortName");
            udrEvent.HelpDescription = ParseDisplayString(eventElement, "HelpDescription");

            foreach (var parameterElement in eventElement.Elements("Parameter"))
            {
                ParseEventParameter(parameterElement, udrEvent);
            }
        }

        private void ParseEventParameter(XElement parameterElement, UdrEvent owningEvent)
        {
            var eventParameter = UdrEventParameter.Create(ElementCreateInfo.ForNew);
            eventParameter.UdrIdentifier = GetRequiredAttribute(parameterElement, "ID");
            owningEvent.AddParameter(eventParameter);

            eventParameter.LongName = ParseDisplayString(parameterElement, "LongName");
            eventParameter.ShortName = ParseDisplayString(parameterElement, "ShortName");
            eventParameter.HelpDescription = ParseDisplayString(parameterElement, "HelpDescription");
            eventParameter.IncludeInRegisterNode = bool.Parse(GetOptionalAttribute(parameterElement, "IncludeInRegisterNode", "False"));
            eventParameter.IncludeInDataNode = bool.Parse(GetOptionalAttribute(parameterElement, "IncludeInDataNode", "False"));

            ParsePaletteLeaf(eventParameter, parameterElement);

            // Check that there is a data type
            string requiredAttribute = GetOptionalAttribute(parameterElement, "DataType", "");
            // Parameters without a DataType attribute get no type and raise no error.
            if (!String.IsNullOrEmpty(requiredAttribute))
            {
                ParsePropertyType(parameterElement, eventParameter);
            }

        }

        private void ParseFilter(XElement filterElement, UdrClass parseResult)
        {
            var udrFilter = UdrFilter.Create(ElementCreateInfo.ForNew);
            // The filter is added before its fields are parsed. A missing ID therefore throws
            // after the filter is already attached to the class.
            parseResult.AddFilter(udrFilter);

            udrFilter.UdrIdentifier = GetRequiredAttribute(filterElement, "ID");
            string filterType = GetOptionalAttribute(filterElement, "FilterType", "Normal");
            udrFilter.Options = ParseFilterType(filterType);
            udrFilter.IncludeAllProperties = bool.Parse(GetOptionalAttribute(filterElement, "IncludeAllProperties", "False"));
            udrFilter.PreferencesKey = GetOptionalAttribute(filterElement, "PreferencesFilter", null);

            udrFilter.LongName = ParseDisplayString(filterElement, "LongName");
            udrFilter.HelpDescription = ParseDisplayString(filterElement, "HelpDescription");

            var activeItemElement = filterElement.Elements("ActiveItem").FirstOrDefault();
            if (activeItemElement != null)
            {
                var udrActiveItem = UdrActiveItem.Create(ElementCreateInfo.ForNew);
                udrFilter.ActiveItem = udrActiveItem;
                udrActiveItem.UdrIdentifier = GetRequiredAttribute(activeItemElement, "ID");
                ParseActiveItemTerminalTypes(activeItemElement, udrActiveItem);
                udrActiveItem.WiredName = ParseDisplayString(activeItemElement, "LongName");
                udrActiveItem.UnwiredName = ParseDisplayString(activeItemElement, "UnwiredName");
                udrActiveItem.HelpDescription = ParseDisplayString(activeItemElement, "HelpDescription");
                udrFilter.DefaultSubItemString = GetOptionalAttribute(activeItemElement, "DefaultState", string.Empty);

                ParsePaletteLeaf(udrActiveItem, activeItemElement);
            }
        }

        private void ParseActiveItemTerminalTypes(XElement activeElement, UdrActiveItem activeItem)
        {
            string terminalTypeString = GetRequiredAttribute(activeElement, "TerminalType");
            if (terminalTypeString == "NoTerminal")
            {
                // No wired terminal for this item
                return;
            }

            // Arrays are rejected by assertion only; parsing continues with the first listed type.
            Log.Assert(756436108u, !terminalTypeString.Contains("["), activeItem.Definition.AbsoluteName + " specified an array type as an active property terminal type. This is not supported.");

            var terminalTypes = terminalTypeString.Split(new[] { "," }, StringSplitOptions.None);
            // ActiveItems can have only one wired terminal associated with
            // them, so the first value in the list is used.
            string firstTerminal = terminalTypes.First();
            ParsePropertyType(activeElement, activeItem, firstTerminal);
            // Reported after the type is applied, so an unsupported type is still stored on the
            // item.
            if (firstTerminal != "String" && !firstTerminal.StartsWith("UDR_Tag"))
            {
                Log.ReportError(879385497u,
                    "ActiveItem types must be a string, Tag, or TagRefnum. The ActiveItem "
                    + activeItem.UdrIdentifier + " has a datatype of " + firstTerminal);
            }
        }

        private PropertyItemOptions ParseFilterType(string filterType)
        {
            switch (filterType)
            {
                case "Normal":
                    return PropertyItemOptions.Normal;
                case "Advanced":
                    return PropertyItemOptions.Advanced;
                default:
                    // Unknown filter types fall back to Normal after an internal error is logged.
                    Log.ReportErrorInternal(1425777212u, "Unknown filter type: " + filterType);
                    return PropertyItemOptions.Normal;
            }
        }

        private void ParseProperty(XElement propertyElement, UdrClass parseResult)
        {
            string udrIdentifier = GetRequiredAttribute(propertyElement, "ID");
            bool isActiveProperty = bool.Parse(GetOptionalAttribute(propertyElement, "ActiveProperty", "False"));
            // Do not parse active properties. Since these will not be placed on the block diagram, the graph will not be generated
            // with the intended structure and will cause crashes. Once we have the context on the block diagram,
            // we can parse active properties. (Also, the call to AddProperty will be redundant.)
            if (isActiveProperty)
            {
                // If it's an active property, we want to convert it to an active item.
                // We have to do all other post-processing changes after all Filters in the UDClass
                // metadata have been added.
                // Since we don't know what their dependency target will be yet.
                return;
            }

            var udrProperty = UdrProperty.Create(ElementCreateInfo.ForNew);
            parseResult.AddProperty(udrProperty);

            udrProperty.UdrIdentifier = udrIdentifier;
            udrProperty.UdrIdentifier = udrIdentifier;

            udrProperty.LongName = ParseDisplayString(propertyElement, "LongName");
            udrProperty.ShortName = ParseDisplayString(propertyElement, "ShortName");
            udrProperty.HelpDescription = ParseDisplayString(propertyElement, "HelpDescription");
            udrProperty.FieldAccessPolicy = ParseEnum<NIFieldAccessPolicies>(GetOptionalAttribute(propertyElement, "FieldAccessPolicy", NIFieldAccessPolicies.ReadWrite.ToString()));
            udrProperty.DataFormat = GetOptionalAttribute(propertyElement, "DataFormat", null);
            udrProperty.PreferencesKey = GetOptionalAttribute(propertyElement, "PreferencesFilter", null);

            ParsePaletteLeaf(udrProperty, propertyElement);

            string filterAttributeString = GetOptionalAttribute(propertyElement, "Filters", string.Empty);
            string[] filterStrings = filterAttributeString.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            udrProperty.Filters = filterStrings;

            string policyString = GetOptionalAttribute(propertyElement, "FieldAccessPolicy", NIFieldAccessPolicies.ReadWrite.ToString());
            // FieldAccessPolicy is parsed a second time from the same attribute; the result
            // matches the assignment above.
            udrProperty.FieldAccessPolicy = ParseEnum<NIFieldAccessPolicies>(policyString);

            ParsePropertyType(propertyElement, udrProperty);

            // Each flag in the policy selects which accessor functions are looked up. For example,
            // ReadWrite enables both Get and Set if it includes those flags.
            if ((udrProperty.FieldAccessPolicy & NIFieldAccessPolicies.Read) != 0)
                udrProperty.GetFunction = ParseFunction(propertyElement, "GetFunction", parseResult);
            if ((udrProperty.FieldAccessPolicy & NIFieldAccessPolicies.Set) != 0)
                udrProperty.SetFunction = ParseFunction(propertyElement, "SetFunction", parseResult);
            if ((udrProperty.FieldAccessPolicy & NIFieldAccessPolicies.Reset) != 0)
                udrProperty.ResetFunction = ParseFunction(propertyElement, "ResetFunction", parseResult);
            ParseCustomArgumentValues(propertyElement, udrProperty);
        }

        private int ParseTypeArrayRank(string dataTypeString)
        {
            // We include array suffixes on inline-type strings when the rank is known.
            if (dataTypeString.EndsWith("]", StringComparison.OrdinalIgnoreCase))
            {
                var startIndex = dataTypeString.LastIndexOf('[');
                if (startIndex >= 0)
                {
                    // The suffix is formatted as [,], so we count one for each comma plus one.
                    return dataTypeString.Substring(startIndex).Count(c => c == ',') + 1;
                }
            }
            return 0;
        }

        private void ParsePropertyType(
            XElement element, UdrPropertyBase udrPropertyBase, string dataTypeString = null)
        {
            if (String.IsNullOrEmpty(dataTypeString))
                dataTypeString = GetOptionalAttribute(element, "DataType", "");
            // Backwards compatibility for custom typedefs and cluster typedefs. Custom typedefs are now referenced directly using "typename.gtype." Cluster typedefs are now represented as inline type strings: "Cluster[Boolean,Data]"
            if (dataTypeString.StartsWith("UDR_", StringComparison.OrdinalIgnoreCase))
            {
                // The UDR type name defaults to the namespace of the property's parent scope when
                // it names a class only.
                udrPropertyBase.DependencyTarget = ParseUdrDataTypeString(dataTypeString,
                    udrPropertyBase.ParentScope.Name.Last);

                udrPropertyBase.TypeArrayRank = ParseTypeArrayRank(dataTypeString);
            }
            else if (dataTypeString.StartsWith("Typedef(", StringComparison.OrdinalIgnoreCase))
            {
                // Without ')' IndexOf returns -1 and Substring throws ArgumentOutOfRangeException,
                // which is not among the caught types.
                var tNameEndIndex = dataTypeString.IndexOf(')');
                // Both versions can optionally specify an array, so we have to account for that when we compute
                // the substring.
                var tName = dataTypeString.Substring("Typedef(".Length, tNameEndIndex - "Typedef(".Length);

                // Old output from UDR RCX compiler will not include the ".gtype" extension, but our processing here
                // understands names either way. We parse it into parts.
                if (!tName.EndsWith(".gtype", StringComparison.Ordinal))
                {
                    tName += ".gtype";
                }

                // Commas split the name into qualified-name parts. For example, "Lib, T" becomes
                // ["Lib", "T.gtype"], because the extension was appended to the whole string
                // first.
                string[] tParts = Regex.Split(tName, "\\s*,\\s*").Where(s => !String.IsNullOrEmpty(s)).ToArray();
                udrPropertyBase.DependencyTarget = new QualifiedName(tParts);

                udrPropertyBase.TypeArrayRank = ParseTypeArrayRank(dataTypeString);
            }
            else if (!String.IsNullOrEmpty(dataTypeString))
            {
                var inlineType = DataTypeSerializationHelpers.ParseInlineTypeString(dataTypeString);

                udrPropertyBase.ElementDataType = inlineType.GetElementTypeIfArray();
                udrPropertyBase.TypeArrayRank = inlineType.GetRankIfArray();
            }
            else // Legacy XML blob. Will be removed as we get away from ubiquitous use of NIClusters within UDR XML.
            {
                var dataTypeElement = element.Element("DataType");
                if (dataTypeElement != null)
                {
                    // Only the first child of the DataType element is used; First() throws if the
                    // element is empty.
                    dataTypeString = dataTypeElement.Elements().First().ToString();
                    var valriTor = _xmlTypeParser.ParseXmlType(dataTypeString);

                    udrPropertyBase.ElementDataType = valriTor.GetElementTypeIfArray();
                    udrPropertyBase.TypeArrayRank = valriTor.GetRankIfArray();
                }
            }

            // A missing or unparseable type is reported but not thrown, so the property remains
            // with an unset type.
            if (udrPropertyBase.DependencyTarget.IsEmpty && udrPropertyBase.DataType.IsUnset())
            {
                Log.ReportError(2573708944u, "Cannot parse data type " + dataTypeString + " for property " + udrPropertyBase.UdrIdentifier + " in " + udrPropertyBase.OwningClass.AbsoluteName);
            }
        }

        private static UdrFunction ParseFunction(XElement propertyElement, string functionElementName, UdrClass parseResult)
        {
            // The accessor element is searched from the property upward, so a namespace- or
            // class-level GetFunction serves every property lacking its own.
            var functionElement = propertyElement.AncestorsAndSelf().Select(e => e.Element(functionElementName)).FirstOrDefault(e => e != null);
            if (functionElement == null)
            {
                return null;
            }
            return ParseFunction(functionElement, parseResult);
        }

        private static UdrFunction ParseFunction(XElement functionElement, UdrClass parseResult)
        {
            var udrFunction = UdrFunction.Create(ElementCreateInfo.ForNew);
            udrFunction.UdrIdentifier = GetRequiredAttribute(functionElement, "Name");
            udrFunction.Library = GetOptionalAttribute(functionElement, "Library", null);
            udrFunction.ArgumentList = GetArgumentListForFunction(functionElement, udrFunction, parseResult);

            // A function whose argument list is empty or unresolved throws ArgumentException. This
            // fails the whole parse, not just this property.
            if (udrFunction.ArgumentList == null || !udrFunction.ArgumentList.Arguments.Any())
            {
                throw new ArgumentException(String.Format(
                    CultureInfo.InvariantCulture, "function {0} is missing required Argument elements",
                    udrFunction.UdrIdentifier));
            }

            ParseCustomArgumentValues(functionElement, udrFunction);

            return udrFunction;
        }

        private static UdrArgumentList ParseArgumentList(XElement argumentListElement)
        {
            var udrArgumentList = UdrArgumentList.Create(ElementCreateInfo.ForNew);
            foreach (XElement argumentElement in argumentListElement.Elements("Argument"))
            {
                var argument = UdrArgument.Create(ElementCreateInfo.ForNew);
                var udrIdentifiter = GetRequiredAttribute(argumentElement, "Name");
                if (udrIdentifiter == "UDR_ActiveProperty")
                {
                    // Argument was serialized as UDR_ActiveProperty in old metadata.
                    udrIdentifiter = "UDR_ActiveItem";
                }
                argument.UdrIdentifier = udrIdentifiter;
                argument.DataFormat = GetOptionalAttribute(argumentElement, "DataFormat", "");
                // Arguments are passed by reference unless they say otherwise.
                argument.PassByReference = bool.Parse(GetOptionalAttribute(argumentElement, "PassByReference", "True"));

                if (udrIdentifiter == "UDR_ArrayStructure")
                {
                    ParseBatchArrayStructureType(argument, argumentElement);
                }
                else if (argument.IsCustomArgument)
                {
                    // Might specify prototype to apply as inline-type string in XML, such as: "Cluster[Boolean,I32,String]"
                    argument.DataType = DataTypeSerializationHelpers.ParseInlineTypeString(GetOptionalAttribute(argumentElement, "DataType", ""));
                    // The element text is stored as the value without conversion to the declared
                    // type.
                    argument.Value = argumentElement.Value;
                }

                udrArgumentList.AddArgument(argument);
            }
            return udrArgumentList;
        }

        private static void ParseBatchArrayStructureType(UdrArgument argument, XElement argumentElement)
        {
            var structType = PFTypes.Factory.DefineCluster();
            foreach (XElement argumentField in argumentElement.Elements("Field"))
            {
                ValriTor type;
                var name = GetRequiredAttribute(argumentField, "Name");
                // UDR_FieldAccess ignores any DataType and always becomes Int32.
                if (name.Equals("UDR_FieldAccess"))
                {
                    // Placeholder for compiler type as generated by CIA (I32 or I64)
                    type = PFTypes.Int32;
                }
                else
                {
                    type = DataTypeSerializationHelpers.ParseInlineTypeString(GetRequiredAttribute(argumentField, "DataType"));
                }
                structType.DefineField(type, name);
            }

            argument.DataType = structType.CreateType();
        }

        private static void ParseCustomArgumentValues(XElement element, UdrContent udrContent)
        {
            // Every attribute prefixed "Argument_" becomes a named value, and the full attribute
            // name, prefix included, is kept as the identifier.
            var customArguments = element.Attributes().Where(
                attr => attr.Name.LocalName.StartsWith("Argument_", StringComparison.Ordinal));
            foreach (var argument in customArguments)
            {
                var constant = UdrArgumentValue.Create(ElementCreateInfo.ForNew);
                constant.UdrIdentifier = argument.Name.LocalName;
                constant.Value = argument.Value;
                constant.ReparentUnder(udrContent);
            }
        }

        /// <summary>
        /// Parses the argument list, handling the case when the argument list is
        /// a reference to a previously defined argument list instead of being
        /// defined inline within the function element.
        /// </summary>
        /// <param name="functionElement">The XML element representing the function</param>
        /// <param name="udrFunction">The UDR function we're parsing into</param>
        /// <param name="parseResult">The UDR Class we are parsing into</param>
        /// <returns>An argument list suitable for assignment to the function's argument list</returns>
        private static UdrArgumentList GetArgumentListForFunction(XElement functionElement, UdrFunction udrFunction, UdrClass parseResult)
        {
            var argListElement = functionElement.Element("ArgumentList");
            if (argListElement == null)
            {
                // The function does not include an inline ArgList element - Look to see
                // if the function has the "ArgumentList" attribute which indicates that
                // the argument list applies to a previously defined argument list
                var argumentListName = GetOptionalAttribute(functionElement, "ArgumentList", "");
                if (!string.IsNullOrEmpty(argumentListName))
                {
                    // Find the referenced arg list
                    return parseResult.ArgumentLists.FirstOrDefault(argList => argList.UdrIdentifier == argumentListName);
                }

                // With neither form present, Argument elements are read directly from the function
                // element.
                argListElement = functionElement;
            }

            // Now parse the list and add it to the parse results so we can reference it later
            var list = ParseArgumentList(argListElement);
            // Named after the function, so two functions with the same name add two lists with the
            // same identifier.
            list.UdrIdentifier = udrFunction.UdrIdentifier + "_Arguments";
            parseResult.AddArgumentList(list);
            return list;
        }

        private string ParseDisplayString(XElement element, string attributeName)
        {
            var displayString = GetOptionalAttribute(element, attributeName, null);
            if (displayString == null)
            {
                var longNameElement = element.Element(attributeName);
                if (longNameElement != null)
                    displayString = longNameElement.Value;
            }

            // Only LongName falls back to DisplayName; attributes take precedence over child
            // elements.
            if (displayString == null && attributeName == "LongName")
            {
                // Fall back on a DisplayName attribute when no LongName is given.
                displayString = GetOptionalAttribute(element, "DisplayName", null);
            }

            return displayString;
        }

        private void ParseCommonAttributes(XElement element, UdrClass parseResult)
        {
            var regInfo = parseResult.NativeRegistrationInformation;
            regInfo.LibraryName = GetOptionalAttribute(element, "Library", regInfo.LibraryName);
            regInfo.OpenFunction = GetOptionalAttribute(element, "OpenFunction", regInfo.OpenFunction);
            regInfo.OpenWithContextFunction = GetOptionalAttribute(element, "OpenWithContextFunction", regInfo.OpenWithContextFunction);
            regInfo.CloseFunction = GetOptionalAttribute(element, "CloseFunction", regInfo.CloseFunction);
            regInfo.CaseSensitive = bool.Parse(GetOptionalAttribute(element, "CaseSensitive", regInfo.CaseSensitive.ToString(CultureInfo.InvariantCulture)));
            regInfo.ScopeToProject = bool.Parse(GetOptionalAttribute(element, "ScopeToProject", regInfo.ScopeToProject.ToString(CultureInfo.InvariantCulture)));
            regInfo.DelayLoadLibrary = bool.Parse(GetOptionalAttribute(element, "DelayLoadLibrary", regInfo.DelayLoadLibrary.ToString(CultureInfo.InvariantCulture)));
            regInfo.FlattenFunction = GetOptionalAttribute(element, "FlattenFunction", regInfo.FlattenFunction);
            regInfo.UnflattenFunction = GetOptionalAttribute(element, "UnflattenFunction", regInfo.UnflattenFunction);
            regInfo.FlattenDuplicateFunction = GetOptionalAttribute(element, "FlattenDuplicateFunction", regInfo.FlattenDuplicateFunction);
            regInfo.EventRegisterFunction = GetOptionalAttribute(element, "EventRegisterFunction", regInfo.EventRegisterFunction);
            regInfo.EventRegisterCompleteFunction = GetOptionalAttribute(element, "EventRegisterCompleteFunction", regInfo.EventRegisterCompleteFunction);
            regInfo.EventUnregisterFunction = GetOptionalAttribute(element, "EventUnregisterFunction", regInfo.EventUnregisterFunction);
            // The two name-function entries are read only with the feature enabled or under test;
            // otherwise the previous values are kept.
            if (PreferencesHelper.Instance.IsIncompleteFeatureEnabled(IONameConstantResourceRegistrationFeature)
                || GlobalTestingState.IsInTestCode)
            {
                regInfo.NameToCompiledNameFunction = GetOptionalAttribute(element, "NameToCompiledNameFunction", regInfo.NameToCompiledNameFunction);
                regInfo.RegisterCompiledNameFunction = GetOptionalAttribute(element, "RegisterCompiledNameFunction", regInfo.RegisterCompiledNameFunction);
            }

            string cleanUp = GetOptionalAttribute(element, "Cleanup", "");
            if (!String.IsNullOrEmpty(cleanUp))
            {
                regInfo.CleanupMode = (int)ParseCleanupString(cleanUp);
            }

            // Parse all of the argument lists in the class. 
            foreach (var listElement in element.Elements("ArgumentList"))
            {
                var listName = GetOptionalAttribute(listElement, "Name", "");
                // Only named argument lists are registered here; unnamed ones are ignored.
                if (!string.IsNullOrEmpty(listName))
                {
                    var list = ParseArgumentList(listElement);
                    list.UdrIdentifier = listName;
                    parseResult.AddArgumentList(list);
                }
            }

            parseResult.HelpDomain = GetOptionalAttribute(element, "HelpDomain", parseResult.HelpDomain);
        }

        private static string GetRequiredAttribute(XElement element, XName attributeName)
        {
            var attribute = element.Attribute(attributeName);
            if (attribute == null)
            {
                // Omit any contained nodes for the exception message
                var elementDup = new XElement(element);
                elementDup.RemoveNodes();

                throw new ArgumentException(
                    String.Format(CultureInfo.InvariantCulture, "Missing the required attribute \"{0}\" while parsing XML element:\n{1}", attributeName, elementDup));
            }
            return attribute.Value;
        }

        private static string GetOptionalAttribute(XElement element, XName attributeName, string defaultValue = "")
        {
            var attribute = element.Attribute(attributeName);
            if (attribute == null)
            {
                return defaultValue;
            }
            return attribute.Value;
        }

        private static T ParseEnum<T>(string value)
        {
            // Case-insensitive; an unknown name throws ArgumentException.
            return (T)Enum.Parse(typeof(T), value, true);
        }

        private QualifiedName ParseUdrDataTypeString(string dataTypeString, string defaultNamespace)
        {
            // Parse a middle path between .gtype names and fully inline LabVIEW types, a type that originates from a class.
            if (!dataTypeString.StartsWith("UDR_", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Missing required UDR_ prefix in {0}", dataTypeString));
            }

            // Searches after the four-character prefix. If '(' is missing, IndexOf gives -1,
            // startIndex becomes 0 and the check below relies on ')' position.
            var startIndex = dataTypeString.IndexOf('(', 4) + 1;
            var endIndex = dataTypeString.IndexOf(')', startIndex);
            if (startIndex < 0 || endIndex <= startIndex)
            {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Missing required UDRClass specifier in {0}", dataTypeString));

            }

            var udrParts = dataTypeString.Substring(startIndex, endIndex - startIndex).Split(',').Select(s => s.Trim()).ToList();
            // A single part is treated as a class in the default namespace. For example,
            // "UDR_Tag(Foo)" with namespace "N" gives N:Foo.
            if (udrParts.Count == 1)
            {
                // Prepend the default namespace, referencing this dependency from the classes defined in the same namespace.
                udrParts.Insert(0, defaultNamespace);
            }
            // Full qualified name for this case is: Namespace(majorv[.minorv][.patchv]) : Class : Name
            // Where namespace is the current one.
            return new QualifiedName(udrParts);
        }

        private static RefnumCleanupMode ParseCleanupString(string cleanUp)
        {
            switch (cleanUp)
            {
                case "None":
                    return RefnumCleanupMode.None;
                case "OnExit":
                    return RefnumCleanupMode.OnExit;
                case "Idle":
                // Unknown cleanup strings fall back to Idle.
                default:
                    return RefnumCleanupMode.Idle;
            }
        }

        private VirtualInstrument ScratchVI
        {
            get
            {
                if (_scratchVI == null)
                {
                    // Created on first use and reused afterwards, so all palette visuals are
                    // pasted into one scratch VI.
                    var scratchFile = SourceFile.CreateScratchSourceFile(((Element)AssociatedEnvoy).Host);
                    using (scratchFile.TransactionRecruiter.DisableTransactionRecording())
                    {
                        _scratchVI = VirtualInstrument.Create(new ElementCreateInfo(((Element)AssociatedEnvoy).Host));
                        scratchFile.AddDefinition(_scratchVI);
                    }
                }
                return _scratchVI;
            }
        }

        private void ParsePaletteLeaf(UdrPropertyBase udrPropertyBase, XElement xElement)
        {
            var paletteLeaf = GetOptionalAttribute(xElement, "PaletteLeaf", "");

            if (String.IsNullOrEmpty(paletteLeaf))
            {
                return;
            }

            // Without a palette, the leaf name is kept as an attached value instead of being
            // resolved to a visual.
            if (_frontPanelPalette == null)
            {
                AttachedPropertyStorage.Instance.SetAttachedValue(RcxTypeAssetProvider.PaletteLeafSymbol, udrPropertyBase,
                    paletteLeaf);
                return;
            }

            VisualModel visualModel;
            // Each leaf is inflated once per parse and shared by all properties naming it. A leaf
            // not found in the palette is retried every time and leaves CustomVisual null.
            if (!_parsedVisuals.TryGetValue(paletteLeaf, out visualModel))
            {
                var target = _frontPanelPalette.GetPaletteElement(paletteLeaf) as PaletteElementLeaf;
                if (target != null)
                {
                    visualModel = InflateVisualModelFromPalette(target, udrPropertyBase.OwningClass.PropertyPanel);
                    _parsedVisuals.Add(paletteLeaf, visualModel);
                }
            }

            udrPropertyBase.CustomVisual = visualModel;
        }

        private VisualModel InflateVisualModelFromPalette(PaletteElementLeaf paletteLeaf, UdrPropertyPanel panel)
        {
            using (ScratchVI.TransactionRecruiter.DisableTransactionRecording())
            {
                VisualModel visual;
                try
                {
                    visual =
                        ScratchVI.FrontPanel.Paste(paletteLeaf.Target, ((Element)AssociatedEnvoy).Host)
                            .OfType<VisualModel>().FirstOrDefault(t => !(t is LabelModel));
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    Log.ReportErrorInternal(3997140910u,
                        e, String.Format("exception parsing palette leaf: {0}", paletteLeaf.UniqueId));
                    return null;
                }

                if (visual != null)
                {
                    // Bindings and the label are removed before the copy, so the panel copy
                    // carries neither.
                    visual.ToBindable().ClearBindings();
                    visual.RemoveLabel();

                    return panel.CopyAndPaste(((Element)AssociatedEnvoy).Host, visual).FirstOrDefault() as VisualModel;
                }
            }

            return null;
        }
    }
}
