/*
 * Builds a ResourceConfiguration from the stored element properties of a process, reports
 * configuration errors onto a Frame, and replaces invalid initial values with type defaults. It
 * then scripts an ordered chain of DFIR method calls that creates a static tag endpoint from that
 * configuration. Each Script helper takes the previous node, adds an order connection from it to a
 * new call, and returns the new call, so the caller passes each returned node into the next step.
 * The configuration session terminal produced by the define-configuration call is wired into every
 * property request, into the endpoint creation and into the final delete-configuration call. Input
 * constants are created on the target terminal's parent diagram and wired in by parameter index.
 */
#region Using Directives

using System;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SharedResourceCollections.SystemModel;
using System.IO;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.ExecutionFramework;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using Diagram = NationalInstruments.Dfir.Diagram;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

#endregion
namespace NationalInstruments.DataComms.Compiler
{
    /// <summary>
    /// Has methods to help build DFIR for resources
    /// </summary>
    public static class DfirBuilderHelper
    {
        /// <summary>
        /// Category attached to every DfirMessage reported by this class.
        /// </summary>
        private const string CategoryProcessDfirBuilderTransform = "ProcessDfirBuilderTransformCategory";

        /// <summary>
        /// Creates a resource configuration from the element properties of the "process"
        /// </summary>
        public static ResourceConfiguration CreateResourceConfigurationFromProcess(IProcess process, Frame destination)
        {
            ResourceConfiguration resourceConfiguration = new ResourceConfiguration();
            // The casts require the process's associated envoy to be an Element whose ParentScope
            // implements IElementServices. The name is taken from the envoy that references that
            // scope, as a relative dependency name in user-visible form.
            resourceConfiguration.ContainerName = ((IElementServices)((Element)process.GetAssociatedEnvoy()).ParentScope).ReferencingEnvoy.MakeRelativeDependencyName().ToUserVisibleString();
            resourceConfiguration.DataType = process.GetValue(NationalInstruments.SystemModel.Symbols.DataType);
            resourceConfiguration.HasDeterministicAccess = process.GetValue(DataCommsResourceSymbols.HasDeterministicAccess);

            object initialValue;
            // The success flag is kept apart from the value so that error reporting can tell an
            // initial value that was never stored from one that was stored.
            bool isValueSet = process.TryGetValue((DynamicPropertySymbol<object>)NationalInstruments.SystemModel.Symbols.InitialValue, out initialValue);
            resourceConfiguration.InitialValue = initialValue;

            // The paradigm is always Tag and is not read from the process.
            resourceConfiguration.Paradigm = PluginParadigm.Tag;
            // GetValueOrProvidedSymbolDefault falls back to the symbol's declared default. For
            // PluginName that default is the no-plugin display name, which later causes the
            // plugin-name request to be skipped.
            resourceConfiguration.PluginName = process.GetValueOrProvidedSymbolDefault(DataCommsResourceSymbols.PluginName);
            resourceConfiguration.ResourceName = process.AliasName;
            // The stored Scope enum is cast to PluginScope through its underlying value, with
            // Local as the symbol default.
            resourceConfiguration.Scope = (PluginScope)process.GetValueOrProvidedSymbolDefault(DataCommsResourceSymbols.Scope);
            resourceConfiguration.SupportsRemoteWrite = process.GetValueOrProvidedSymbolDefault(DataCommsResourceSymbols.SupportsRemoteWrite);
            resourceConfiguration.Timestamp = process.GetValue(DataCommsResourceSymbols.HasTimestamps);
            resourceConfiguration.Uri = process.GetValueOrProvidedSymbolDefault(DataCommsResourceSymbols.Url);
            resourceConfiguration.UseInitialValueDefault = process.GetValue(SharedResourceSymbols.UseInitialValueDefault);

            // When the default is requested and the type is a typedef, the typedef's default
            // replaces any initial value read above.
            if (resourceConfiguration.UseInitialValueDefault && resourceConfiguration.DataType.IsTypedef())
            {
                resourceConfiguration.InitialValue = GetTypeDefinitionDefaultValue(process, resourceConfiguration.DataType);
            }

            // Errors are reported first so that an invalid stored value is still flagged.
            // Sanitizing afterwards then replaces it with the data type's default, except when the
            // type is void.
            ReportResourceConfigurationErrors(resourceConfiguration, destination, isValueSet);
            SanitizeInitialValue(resourceConfiguration);

            return resourceConfiguration;
        }

        /// <summary>
        /// The three checks are independent and none of them returns early, so one configuration
        /// can trigger several SetDfirMessage calls with Error severity.
        /// </summary>
        private static void ReportResourceConfigurationErrors(ResourceConfiguration config, Frame destination, bool isInitialValueSet)
        {
            // IsOrContainsVoid also catches void nested inside a composite type, not only a
            // top-level void.
            if (config.DataType.IsOrContainsVoid())
            {
                destination.SetDfirMessage(new DfirMessage(MessageSeverity.Error, CategoryProcessDfirBuilderTransform,
                    SharedResourceCollectionErrorMessage.UnsupportedDataType));
            }

            // An explicit initial value is required only when the default is not being used.
            // Either a missing value or an invalid value (null for a non-path type, or the unset
            // marker) produces the same error.
            if (!config.UseInitialValueDefault)
            {
                if (!isInitialValueSet || !IsValidInitialValue(config.DataType, config.InitialValue))
                {
                    // the value wasn't set in the resource (either was not set or was set to invalid, e.g. unset)
                    destination.SetDfirMessage(new DfirMessage(MessageSeverity.Error, CategoryProcessDfirBuilderTransform,
                        SharedResourceCollectionErrorMessage.InitialValueNotConfiguredInResource));
                }
            }

            // A name whose length exactly equals StaticTagResourceMaxNameLength passes; only
            // longer names are rejected.
            if (config.ResourceName.Length > DataCommsConstants.StaticTagResourceMaxNameLength)
            {
                destination.SetDfirMessage(new DfirMessage(MessageSeverity.Error, CategoryProcessDfirBuilderTransform,
                    DataCommsErrorMessage.StaticTagNameTooLong));
            }
        }

        /// <summary>
        /// Null is accepted only for path types, and the serializer's UnsetValue is rejected for
        /// every type. Examples: null with a path type is valid, null with a non-path type is
        /// invalid, and UnsetValue is invalid for any type.
        /// </summary>
        internal static bool IsValidInitialValue(ValriTor dataType, object initialValue)
        {
            return (initialValue != null || dataType.IsPath()) && initialValue != (object)DataValueSerializer.UnsetValue;
        }

        private static void SanitizeInitialValue(ResourceConfiguration configuration)
        {
            // Void types are left untouched, so a void configuration can keep a null or unset
            // initial value.
            if (!IsValidInitialValue(configuration.DataType, configuration.InitialValue) && !configuration.DataType.IsVoid())
            {
                configuration.InitialValue = configuration.DataType.CreateDefaultValue();
            }
        }

        /// <summary>
        /// Rewrites fixed-size arrays, including nested ones, to variable-size arrays.
        /// CreateResourceConfigurationFromProcess does not call this, so callers must apply it
        /// themselves when needed.
        /// </summary>
        internal static void SanitizeDataType(ResourceConfiguration configuration)
        {
            if (configuration.DataType.IsOrContainsFixedSizeArray())
            {
                configuration.DataType = NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisExtensions.ChangeFixedSizeArrayToVariable(configuration.DataType);
            }
        }

        internal static string CreateDefaultPublishName(ISystemModelContent resource)
        {
            // Combines the last segment of the definition name, without its extension, with the
            // alias. For example, a last segment "Main.xyz" and alias "Speed" give "Main/Speed".
            return StringUtilities.GetFileNameWithoutExtension(((Element)resource).Definition.Name.Last) + "/" + resource.AliasName;
        }

        /// <summary>
        /// The call order is: initialize, define configuration, data type, initial value, linking
        /// role, access, deterministic access, paradigm, plugin name (possibly skipped), scope,
        /// timestamp, remote write, create endpoint, delete configuration. The returned node is the
        /// delete-configuration call, so later work can be ordered after the whole chain.
        /// </summary>
        internal static Node ScriptConfigurationAndEndpointCreation(Diagram diagram, ResourceConfiguration configuration,
                                                                    string nameOnDiagram, out Terminal endpointSession)
        {
            Terminal configurationSession;

            // The initialize call has no predecessor and starts the order chain.
            Node previousNode = ScriptDataCommsInitializeCall(diagram);
            previousNode = ScriptDefineConfigurationCall(diagram, previousNode, out configurationSession);

            // The data type request carries the initial value as a variant typed with DataType, so
            // the request holds both the type and a value of that type.
            previousNode = ScriptRequestDataTypePropertyCall(diagram, previousNode, configurationSession, configuration.DataType, configuration.InitialValue);
            previousNode = ScriptRequestInitialValuePropertyCall(diagram, previousNode, configurationSession, configuration.DataType, configuration.InitialValue);

            previousNode = ScriptRequestLinkingRolePropertyCall(diagram, previousNode, configurationSession, (int)configuration.LinkingRole);
            previousNode = ScriptRequestAccessPropertyCall(diagram, previousNode, configurationSession, (int)configuration.Access);
            previousNode = ScriptDeterministicAccessPropertyCall(diagram, previousNode, configurationSession, configuration.HasDeterministicAccess);
            previousNode = ScriptRequestParadigmPropertyCall(diagram, previousNode, configurationSession, configuration.Paradigm.ToString());
            previousNode = ScriptRequestPluginNamePropertyCall(diagram, previousNode, configurationSession, configuration.PluginName);
            previousNode = ScriptRequestScopePropertyCall(diagram, previousNode, configurationSession, (int)configuration.Scope);
            previousNode = ScriptRequestTimestampPropertyCall(diagram, previousNode, configurationSession, configuration.Timestamp);
            previousNode = ScriptRequestRemoteWriteAccessPropertyCall(diagram, previousNode, configurationSession, configuration.SupportsRemoteWrite);

            // The endpoint must be created while the configuration still exists, so the
            // delete-configuration call is ordered after it.
            previousNode = ScriptCreateStaticTagEndpointCall(diagram, previousNode, configurationSession, nameOnDiagram, configuration.Access, out endpointSession);
            previousNode = ScriptDeleteConfigurationCall(diagram, previousNode, configurationSession);

            return previousNode;
        }

        private static Node ScriptDataCommsInitializeCall(Diagram diagram)
        {
            ValriTor nativeCallSignature;
            // Only the node is needed here; the native signature output is discarded.
            return DataCommsMethodCallHelper.Init(diagram, out nativeCallSignature);
        }

        private static Node ScriptDefineConfigurationCall(Diagram diagram, Node previousNode, out Terminal configurationSession)
        {
            ValriTor nativeMethod;
            MethodCall callDefineConfiguration = DataCommsMethodCallHelper.DefineConfigurationMethodCallForInitDispose(diagram, out nativeMethod);
            Node.CreateOrderConnection(previousNode, callDefineConfiguration);
            // Parameter 0 receives a default UInt64 constant as its input. The Second terminal of
            // that same parameter's pair is returned as the session that every later call
            // consumes.
            CreateConstantAndWireToTerminal(callDefineConfiguration.GetTerminalAtIndex(nativeMethod, 0), PFTypes.UInt64);
            configurationSession = callDefineConfiguration.GetTerminalInfo(nativeMethod.GetParameters().ElementAt(0)).Second;
            return callDefineConfiguration;
        }

        private static Node ScriptDeleteConfigurationCall(Diagram diagram, Node previousNode, Terminal configurationSession)
        {
            ValriTor nativeMethod;
            MethodCall callDeleteConfiguration = DataCommsMethodCallHelper.DeleteConfigurationMethodCallForInitDispose(diagram, out nativeMethod);
            Node.CreateOrderConnection(previousNode, callDeleteConfiguration);
            // The configuration session is wired into the delete call, which ties it to the same
            // configuration that the endpoint and the property requests used.
            WiringHelpers.WireTogether(configurationSession, callDeleteConfiguration.GetTerminalAtIndex(nativeMethod, 0));
            return callDeleteConfiguration;
        }

        /// <summary>
        /// Shared body for every property request. It orders the call after previousNode and wires,
        /// by parameter index, the session, the property name string, the value wrapped in an
        /// NIVariant of the given type, and the usage as an Int32.
        /// </summary>
        private static Node ScriptRequestPropertyCall(Diagram diagram, Node previousNode, Terminal configurationSession, string propertyName, ValriTor type, object value, PropertyUsage usage)
        {
            ValriTor nativeMethod;
            MethodCall callRequestProperty = DataCommsMethodCallHelper.RequestPropertyMethodCallForInitDispose(diagram, out nativeMethod);
            Node.CreateOrderConnection(previousNode, callRequestProperty);
            WiringHelpers.WireTogether(configurationSession, callRequestProperty.GetTerminalAtIndex(nativeMethod, 0));
            CreateConstantAndWireToTerminal(callRequestProperty.GetTerminalAtIndex(nativeMethod, 1), propertyName, PFTypes.String);
            CreateConstantAndWireToTerminal(callRequestProperty.GetTerminalAtIndex(nativeMethod, 2), new NIVariant(value, type), PFTypes.Variant);
            CreateConstantAndWireToTerminal(callRequestProperty.GetTerminalAtIndex(nativeMethod, 3), (int)usage, PFTypes.Int32);
            return callRequestProperty;
        }

        private static Node ScriptRequestAccessPropertyCall(Diagram diagram, Node previousNode, Terminal configurationSession, int access)
        {
            return ScriptRequestPropertyCall(diagram, previousNode, configurationSession, DataCommsConstants.RequestAccess, PFTypes.Int32, access, PropertyUsage.Optional);
        }

        private static Node ScriptRequestDataTypePropertyCall(Diagram diagram, Node previousNode, Terminal configurationSession, ValriTor type, object value)
        {
            return ScriptRequestPropertyCall(diagram, previousNode, configurationSession, DataCommsConstants.RequestDataType, type, value, PropertyUsage.Required);
        }

        private static Node ScriptDeterministicAccessPropertyCall(Diagram diagram, Node previousNode, Terminal configurationSession, bool hasDeterministicAccess)
        {
            // The usage is Required only when deterministic access is true; false is sent as an
            // Optional request.
            return ScriptRequestPropertyCall(diagram, previousNode, configurationSession, DataCommsConstants.RequestDeterministicAccess, PFTypes.Boolean, hasDeterministicAccess,
                                             hasDeterministicAccess ? PropertyUsage.Required : PropertyUsage.Optional);
        }

        private static Node ScriptRequestInitialValuePropertyCall(Diagram diagram, Node previousNode, Terminal configurationSession, ValriTor type, object value)
        {
            return ScriptRequestPropertyCall(diagram, previousNode, configurationSession, DataCommsConstants.RequestInitialValue, type, value, PropertyUsage.Optional);
        }

        private static Node ScriptRequestLinkingRolePropertyCall(Diagram diagram, Node previousNode, Terminal configurationSession, int linkingRole)
        {
            return ScriptRequestPropertyCall(diagram, previousNode, configurationSession, DataCommsConstants.LinkingRoleEndpointPropertyName,
                PFTypes.Int32, linkingRole, PropertyUsage.Optional);
        }

        private static Node ScriptRequestParadigmPropertyCall(Diagram diagram, Node previousNode, Terminal configurationSession, string paradigm)
        {
            return ScriptRequestPropertyCall(diagram, previousNode, configurationSession, DataCommsConstants.RequestParadigm, PFTypes.String, paradigm, PropertyUsage.Required);
        }

        private static Node ScriptRequestPluginNamePropertyCall(Diagram diagram, Node previousNode, Terminal configurationSession, string pluginName)
        {
            // The request is skipped when the name is null or equals the no-plugin display name,
            // which is the PluginName symbol default. In that case previousNode is returned so the
            // order chain stays unbroken.
            if (pluginName != null && pluginName != LocalizedStrings.DataCommsCatalogConstants_NoPluginDisplayName)
            {
                return ScriptRequestPropertyCall(diagram, previousNode, configurationSession, DataCommsConstants.RequestPluginName, PFTypes.String, pluginName ?? String.Empty, PropertyUsage.Required);
            }

            return previousNode;
        }

        private static Node ScriptRequestRemoteWriteAccessPropertyCall(Diagram diagram, Node previousNode, Terminal configurationSession, bool requestRemoteWrite)
        {
            // the plugins expects the remote write access to be a bool. True means the process wants remote write access
            // false means the process wants to go not remote
            return ScriptRequestPropertyCall(diagram, previousNode, configurationSession, DataCommsConstants.RequestWriteAccess, PFTypes.Boolean, requestRemoteWrite, PropertyUsage.Optional);
        }

        private static Node ScriptRequestScopePropertyCall(Diagram diagram, Node previousNode, Terminal configurationSession, int scope)
        {
            return ScriptRequestPropertyCall(diagram, previousNode, configurationSession, DataCommsConstants.RequestScope, PFTypes.Int32, scope, PropertyUsage.Required);
        }

        private static Node ScriptRequestTimestampPropertyCall(Diagram diagram, Node previousNode, Terminal configurationSession, bool hasTimestamp)
        {
            // As with deterministic access, the usage is Required only when timestamps are
            // requested, and Optional otherwise.
            return ScriptRequestPropertyCall(diagram, previousNode, configurationSession, DataCommsConstants.RequestTimestamp, PFTypes.Boolean, hasTimestamp, hasTimestamp ? PropertyUsage.Required : PropertyUsage.Optional);
        }

        private static Node ScriptCreateStaticTagEndpointCall(Diagram diagram, Node previousNode, Terminal configurationSession, string nameOnDiagram, PluginAccess access, out Terminal endpointSession)
        {
            ValriTor nativeMethod;
            MethodCall callCreateStaticTagEndpoint = DataCommsMethodCallHelper.CreateStaticTagEndpointForInitDispose(diagram, out nativeMethod);
            Node.CreateOrderConnection(previousNode, callCreateStaticTagEndpoint);
            WiringHelpers.WireTogether(configurationSession, callCreateStaticTagEndpoint.GetTerminalAtIndex(nativeMethod, 0));
            CreateConstantAndWireToTerminal(callCreateStaticTagEndpoint.GetTerminalAtIndex(nativeMethod, 1), nameOnDiagram, PFTypes.String);
            // The access value goes in as UInt16, while the other helpers send enums as Int32.
            CreateConstantAndWireToTerminal(callCreateStaticTagEndpoint.GetTerminalAtIndex(nativeMethod, 2), (ushort)access, PFTypes.UInt16);
            CreateConstantAndWireToTerminal(callCreateStaticTagEndpoint.GetTerminalAtIndex(nativeMethod, 3), PFTypes.UInt64);
            // Mirrors the define-configuration call. Parameter 3 gets a default UInt64 constant,
            // and the Second terminal of its pair becomes the endpoint session handed back to the
            // caller.
            endpointSession = callCreateStaticTagEndpoint.GetTerminalInfo(nativeMethod.GetParameters().ElementAt(3)).Second;
            return callCreateStaticTagEndpoint;
        }

        /// <summary>
        /// Unlike the other Script helpers, this one is not ordered after any node, wires only the
        /// endpoint name, and returns nothing.
        /// </summary>
        internal static void ScriptDeleteStaticTagEndpointCall(Diagram diagram, string name)
        {
            ValriTor nativeMethod;
            MethodCall callDeleteStaticTagEndpoint = DataCommsMethodCallHelper.DeleteStaticTagEndpointForInitDispose(diagram, out nativeMethod);
            CreateConstantAndWireToTerminal(callDeleteStaticTagEndpoint.GetTerminalAtIndex(nativeMethod, 0), name, PFTypes.String);
        }

        /// <summary>
        /// Retrives the tag URI for config process
        /// </summary>
        /// <param name="process"></param>
        /// <param name="uri"></param>
        public static bool TryGetUriFromProcess(IProcess process, out string uri)
        {
            // This uses TryGetValue and returns its result. CreateResourceConfigurationFromProcess
            // instead reads the Url through GetValueOrProvidedSymbolDefault.
            return process.TryGetValue(DataCommsResourceSymbols.Url, out uri);
        }

        /// <summary>
        /// Fallback order: a type that is or contains void yields null. With no dependencies, or no
        /// matching typedef dependency, or a first target that is not a source file reference, the
        /// data type's own default is returned. Otherwise the typedef's default value is returned.
        /// </summary>
        private static object GetTypeDefinitionDefaultValue(IProcess process, ValriTor resourceDataType)
        {
            if (resourceDataType.IsOrContainsVoid())
            {
                return null;
            }
            if (!process.AllDependencies.Any())
            {
                return resourceDataType.CreateDefaultValue();
            }
            // will return null if a typedef value cannot be found
            var typedefDependency = process.AllDependencies.OfType<TypeDefinitionDependency>()
                                                .FirstOrDefault(d => IsOfResourceDataType(d, resourceDataType));
            if (typedefDependency == null)
            {
                return resourceDataType.CreateDefaultValue();
            }

            // Only the first qualified target of the matched dependency is considered.
            var typeEnvoy = typedefDependency.QualifiedTargets.First();
            if (!typeEnvoy.IsSourceFileReference())
            {
                return resourceDataType.CreateDefaultValue();
            }

            return TypeDefinitionDependencies.GetTypeDefinitionDefaultValue(typeEnvoy);
        }

        private static bool IsOfResourceDataType(Dependency dependency, ValriTor resourceDataType)
        {
            // Dependencies whose selected export is not an IMethodCallTarget never match. Others
            // match only when their Signature equals the resource data type.
            var dependencyTarget = dependency.SelectedDependencyTargetExport as IMethodCallTarget;
            return dependencyTarget != null && dependencyTarget.Signature == resourceDataType;
        }

        internal static void CreateConstantAndWireToTerminal(Terminal terminal, object value, ValriTor type)
        {
            // The constant is placed on the terminal's own parent diagram, so it always lands on
            // the same diagram as the call it feeds.
            Constant constant = Constant.Create(terminal.ParentDiagram, value, type);
            WiringHelpers.WireTogether(constant.OutputTerminal, terminal);
        }

        internal static void CreateConstantAndWireToTerminal(Terminal terminal, ValriTor type)
        {
            // Wires the type's default value, for example the UInt64 session placeholders used by
            // the define-configuration and endpoint calls.
            CreateConstantAndWireToTerminal(terminal, ValriTorDefaultDataExtensions.CreateDefaultValue(type), type);
        }

        internal static Terminal GetTerminalAtIndex(this MethodCall callLibrary, ValriTor nativeMethod, int index)
        {
            // Parameters are addressed by position, and ElementAt throws for an index beyond the
            // parameter count. First of the returned pair is the terminal that constants and
            // sessions are wired into.
            return callLibrary.GetTerminalInfo(nativeMethod.GetParameters().ElementAt(index)).First;
        }
    }
}
