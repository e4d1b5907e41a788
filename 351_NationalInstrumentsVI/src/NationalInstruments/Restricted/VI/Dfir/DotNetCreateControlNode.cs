/*
 * Defines a diagram node that creates a control at run time from generated XAML and returns a
 * reference to it. During type propagation it sets the parent and control-reference terminal
 * types, reports invalid input as messages, and registers code dependencies on the generator's
 * target. After semantic analysis it replaces itself with a wired subdiagram of calls into
 * ControlReferenceExports, whose shape depends on whether the parent terminal is wired from a
 * source. The terminal order from CreateTerminalInfo is fixed, and the index-based terminal
 * properties rely on it. Method signatures for the generated calls are built once through
 * reflection and shared by every instance.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.Dfir;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.Restricted.VI.Dfir
{
    internal sealed class DotNetCreateControlNode : PluginNode
    {
        /// <summary>
        /// Used as the parent terminal's type when the parent is unwired or invalid, and as the
        /// cast target when a wired parent is decomposed.
        /// </summary>
        private readonly ValriTor _frontPanelCanvasProxyType;
        /// <summary>
        /// Supplies the XAML, proxy type information, validity, target name, build spec, revision
        /// id and initial value property; copies made through CopyNodeInto share this same
        /// instance.
        /// </summary>
        private readonly IControlXamlGenerator _xamlGenerator;

        public const string ParentReferenceTerminalName =   "parent reference";
        public const string ControlReferenceTerminalName =  "control reference";
        public const string XPositionTerminalName =         "x position";
        public const string YPositionTerminalName =         "y position";
        public const string ErrorInTerminalName =           "error in";
        public const string ErrorOutTerminalName =          "error out";

        /// <summary>
        /// The order here matters: inputs parent, x, y and error in, then outputs error out and
        /// control reference. The ParentTerminal through ControlReferenceOutTerminal properties
        /// read Terminals[0] to Terminals[5] in exactly this order.
        /// </summary>
        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
        {
            var result = new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    Direction = Direction.Input,
                    Name = ParentReferenceTerminalName,
                    DataType = ControlReferenceProxyTypeInformationProvider.DefaultProxyValriTor
                },
                new CommonPluginNodeTerminalInfo
                {
                    Direction = Direction.Input,
                    Name = XPositionTerminalName,
                    DataType = SolvaNia.Single
                },
                new CommonPluginNodeTerminalInfo
                {
                    Direction = Direction.Input,
                    Name = YPositionTerminalName,
                    DataType = SolvaNia.Single
                },
                new CommonPluginNodeTerminalInfo
                {
                    Direction = Direction.Input,
                    Name = ErrorInTerminalName,
                    DataType = SolvaNia.Error
                },
                new CommonPluginNodeTerminalInfo
                {

                    Direction = Direction.Output,
                    Name = ErrorOutTerminalName,
                    DataType = SolvaNia.Error
                },
                new CommonPluginNodeTerminalInfo
                {
                    Direction = Direction.Output,
                    Name = ControlReferenceTerminalName,
                    DataType = ControlReferenceProxyTypeInformationProvider.DefaultProxyValriTor
                }
            };

            return result;
        }

        /// <summary>
        /// The diagram becomes the parent node, and the terminal list is normally the one from
        /// CreateTerminalInfo.
        /// </summary>
        internal static DotNetCreateControlNode Create(
            Diagram diagram,
            IControlXamlGenerator xamlGenerator,
            ValriTor frontPanelProxyType,
            IReadOnlyList <CommonPluginNodeTerminalInfo> terminalInfo)
        {
            var result = new DotNetCreateControlNode(diagram, terminalInfo, xamlGenerator, frontPanelProxyType);
            return result;
        }

        private DotNetCreateControlNode(Node parentNode,
            IReadOnlyList <CommonPluginNodeTerminalInfo> terminalInfo,
            IControlXamlGenerator xamlGenerator,
            ValriTor frontPanelProxyType)
            : base(parentNode, terminalInfo)
        {
            _xamlGenerator = xamlGenerator;
            _frontPanelCanvasProxyType = frontPanelProxyType;
        }

        /// <summary>
        /// The proxy type is copied from the source node, but the XAML generator comes from the
        /// caller.
        /// </summary>
        private DotNetCreateControlNode(
            Node parentNode,
            DotNetCreateControlNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo,
            IControlXamlGenerator xamlGenerator)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _xamlGenerator = xamlGenerator;
            _frontPanelCanvasProxyType = nodeToCopy._frontPanelCanvasProxyType;
        }

        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get { return RuntimeBehaviorFlags.Static; }
        }

        /// <summary>
        /// Decomposition is deferred until semantic analysis is done, so DecomposeAsync sees the
        /// terminal types and wiring that DoTypePropagationAsync worked from.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DotNetCreateControlNode(newParentNode, this, copyInfo, _xamlGenerator);
        }

        /// <summary>
        /// The reflection and conversion work in CreateControlTypeInformation runs only on first
        /// use, and the result is shared by all nodes. Lazy's default mode makes that first
        /// construction thread-safe.
        /// </summary>
        private static readonly Lazy<CreateControlTypeInformation> _createControlTypeInformation = new Lazy<CreateControlTypeInformation>(() => new CreateControlTypeInformation());

        /// <summary>
        /// Attached to the node itself when the XAML generator reports it is not valid.
        /// </summary>
        public static readonly DfirMessage InvalidTypeReference = new DfirMessage(
                     MessageSeverity.Error,
                     BuiltInMessageCategory.Semantic,
                     VIUserMessage.CreateControlInvalidReference);

        /// <summary>
        /// Attached to the parent terminal, as a wire-breaking error, when the wired source type
        /// fails IsValidControlParent.
        /// </summary>
        public static readonly DfirMessage InvalidControlParent = new DfirMessage(
                     MessageSeverity.Error,
                     BuiltInMessageCategory.WireBreaking,
                     VIUserMessage.CreateControlInvalidControlParentReference);

        /// <summary>
        /// The index getters below are valid only for the terminal layout produced by
        /// CreateTerminalInfo.
        /// </summary>
        public Terminal ParentTerminal
        {
            get { return Terminals[0]; }
        }

        public Terminal XPositionTerminal
        {
            get { return Terminals[1]; }
        }

        public Terminal YPositionTerminal
        {
            get { return Terminals[2]; }
        }

        public Terminal ErrorInTerminal
        {
            get { return Terminals[3]; }
        }

        public Terminal ErrorOutTerminal
        {
            get { return Terminals[4]; }
        }

        public Terminal ControlReferenceOutTerminal
        {
            get { return Terminals[5]; }
        }

        public override async Task DoTypePropagationAsync(
                    ITypePropagationAccessor typePropagationAccessor,
                    CompileCancellationToken cancellationToken)
        {
            // The parent type is set first, from the wire source or from the canvas proxy type.
            SetParentTerminalDataType();
            var frontPanelProxyInformation = await _xamlGenerator.CreateProxyTypeInformationAsync();
            // Falls back to the default proxy type when the proxy information, or its
            // ProxyValriTor, is null, so the output terminal always gets a type.
            ControlReferenceOutTerminal.DataType = frontPanelProxyInformation?.ProxyValriTor ?? ControlReferenceProxyTypeInformationProvider.DefaultProxyValriTor;
            // An invalid generator only adds a message; the output type is still set and
            // dependencies are still registered below.
            if (!_xamlGenerator.IsValid)
            {
                DfirMessageHelper.SetDfirMessage(this, InvalidTypeReference);
            }

            var targetName = _xamlGenerator.TargetName;
            // With an empty target name no dependencies are recorded at all.
            if (!targetName.IsEmpty)
            {
                // The generator's own build spec wins; otherwise a child of the root's build spec
                // is derived for the target.
                var buildSpec = _xamlGenerator.BuildSpec ?? DfirRoot.BuildSpec.CreateChildBuildSpec(targetName);
                var compileSpec = new CompileSpecification(targetName, buildSpec);
                var dependencyName = DfirDependencyName.CreateFromCompilableDefinitionName(targetName, buildSpec);
                var codeDependency = new CodeDependency(dependencyName, _xamlGenerator.RevisionId, compileSpec);
                var runnableExistsDependency = new RunnableExistenceDependency(dependencyName);
                // Both dependencies share one name: one ties the node to the target's code at the
                // generator's revision, the other to the target's runnable existing.
                DfirRoot.AddDependencies(this, new DfirDependency[] { codeDependency, runnableExistsDependency });
            }
        }

        public override async Task DecomposeAsync(
                    Diagram diagram,
                    DecompositionTerminalAssociator terminalAssociator,
                    ISemanticAnalysisTargetInfo targetInfo,
                    CompileCancellationToken cancellationToken)
        {
            // Each call of DecomposeAsync builds a fresh subdiagram on the given diagram.
            var panelIdGenerator = RuntimeFrontPanelCompileHelper.GetPanelIdGeneratorForRuntime(diagram.DfirRoot);

            var xaml = await _xamlGenerator.GenerateXamlAsync(targetInfo.TargetTypeSerializer, panelIdGenerator);
            // Proxy information is fetched again here; it feeds the proxy lookup call and the
            // final cast of the control reference.
            var controlProxyInformation = await _xamlGenerator.CreateProxyTypeInformationAsync();

            Terminal getGeneratedVIRefInTerminal, proxyOutTerminal, classNameTerminal, errInTerminal, errOutTerminal;
            // Builds the call that turns the created control into a proxy, and returns its class
            // name, VI reference, error and proxy terminals through out parameters.
            NativeStaticControlReferenceNode.CreateGetProxyMethodCall(controlProxyInformation, diagram, out classNameTerminal, out getGeneratedVIRefInTerminal, out errInTerminal, out errOutTerminal, out proxyOutTerminal);

            // Only a wire with a real source counts as wired. This choice picks the create
            // signature below and whether the parent comes from the user or from this VI.
            var parentWired = SemanticAnalysisTools.IsWiredWithSourcedWire(ParentTerminal);
            var createDynamicControlTerminalGroup = CreateCreateDynamicControlMethodCall(diagram, parentWired);

            if (parentWired)
            {
                // The user's parent reference passes through a cast to the canvas proxy type, and
                // the outer parent terminal now maps to the cast's input.
                var typeCastNode = TypeCastPrimitive.CreateAndWire(diagram, null, null, _frontPanelCanvasProxyType);
                terminalAssociator.AssociateTerminalByIdentifier(ParentReferenceTerminalName, typeCastNode.ValueInTerminal);

                var controlParentTerminalGroup = CreateGetExecutableFromControlMethodCall(diagram);

                // One cast output feeds both the create call's parent input and
                // GetExecutableFromControl. The executable that call returns becomes the VI
                // reference for the proxy lookup.
                Wire.Create(diagram, typeCastNode.ValueOutTerminal, createDynamicControlTerminalGroup.ParentProxyTerminal, controlParentTerminalGroup.ControlInTerminal);
                Wire.Create(diagram, controlParentTerminalGroup.ExecutableOutTerminal, getGeneratedVIRefInTerminal);
            }
            else
            {
                Terminal thisVIReferenceDataValueRef, thisVIErrorTerminal;
                // Without a wired parent, this VI's own reference serves as both the parent proxy
                // and the VI reference for the proxy lookup.
                NativeControlReferenceScriptor.GenerateGetThisVIManagedReference(diagram, null, out thisVIReferenceDataValueRef, out thisVIErrorTerminal);

                var thisVIReferenceProxy = createDynamicControlTerminalGroup.ParentProxyTerminal;
                Wire.Create(diagram, thisVIReferenceDataValueRef, thisVIReferenceProxy, getGeneratedVIRefInTerminal);

                Wire.Create(diagram, createDynamicControlTerminalGroup.ErrorInTerminal, thisVIErrorTerminal);
            }

            // Error chain: outer error in maps to the create call's error in, the create call's
            // error out feeds the proxy lookup, and the lookup's error out maps to outer error
            // out.
            Wire.Create(diagram, errInTerminal, createDynamicControlTerminalGroup.ErrorOutTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, createDynamicControlTerminalGroup.ErrorInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, errOutTerminal);

            // Wire up the xaml
            var constantNode = Constant.Create(diagram, xaml, SolvaNia.String);
            Wire.Create(diagram, constantNode.OutputTerminal, createDynamicControlTerminalGroup.XamlInTerminal);

            // Links the create call's source model id terminal with the proxy lookup's class name
            // terminal.
            Wire.Create(diagram, createDynamicControlTerminalGroup.SourceModelIdTerminal, classNameTerminal);
            // The looked-up proxy is cast to the generator's proxy type, and that cast output
            // becomes the outer control reference.
            var typeCastControlProxyForUserTypeNode = CreateProperCastingForTypeOnWire(diagram, proxyOutTerminal, controlProxyInformation);
            terminalAssociator.AssociateTerminalByIdentifier(ControlReferenceTerminalName, typeCastControlProxyForUserTypeNode.ValueOutTerminal);

            // Wire the position stuff.
            WirePositionTerminal(diagram, terminalAssociator, XPositionTerminal, createDynamicControlTerminalGroup.XPositionTerminal);
            WirePositionTerminal(diagram, terminalAssociator, YPositionTerminal, createDynamicControlTerminalGroup.YPositionTerminal);

            // Runs last because it wires from the cast output built above.
            SetInitialValueForValueProperty(diagram, typeCastControlProxyForUserTypeNode);
        }

        /// <summary>
        /// Three cases: wired and valid takes the source type; wired and invalid takes the canvas
        /// proxy type and gets a message; unwired takes the canvas proxy type.
        /// </summary>
        private void SetParentTerminalDataType()
        {
            if (SemanticAnalysisTools.IsWiredWithSourcedWire(ParentTerminal))
            {
                if (IsValidControlParent(ParentTerminal))
                {
                    ParentTerminal.DataType = ParentTerminal.ConnectedTerminal.DataType;
                }
                else
                {
                    ParentTerminal.DataType = _frontPanelCanvasProxyType;
                    DfirMessageHelper.SetDfirMessage(ParentTerminal, InvalidControlParent);
                }
            }
            else
            {
                ParentTerminal.DataType = _frontPanelCanvasProxyType;
            }
        }

        /// <summary>
        /// Nothing is added when the value property name is null or empty. Otherwise a write
        /// property node is attached to the typed control reference and fed a constant holding the
        /// generator's value.
        /// </summary>
        private void SetInitialValueForValueProperty(Diagram diagram, TypeCastPrimitive typeCastNode)
        {
            var propertyInfo = _xamlGenerator.ValuePropertyInfo;
            if (!string.IsNullOrEmpty(propertyInfo.Name))
            {
                // The property node's instance type comes from the cast output, so the property is
                // resolved against the user's proxy type.
                var propertyNode = PropertyNode.Create(diagram, typeCastNode.ValueOutTerminal.DataType);
                var propertyTerminalWrapper = propertyNode.AddPropertyItem(NIFieldAccessPolicies.Write, propertyInfo.PropertyType, propertyInfo.Name);
                var constant = Constant.Create(diagram, propertyInfo.Value, propertyInfo.PropertyType);

                WiringHelpers.WireTogether(typeCastNode.ValueOutTerminal, propertyNode.InstanceInTerminal);
                WiringHelpers.WireTogether(constant.OutputTerminal, propertyTerminalWrapper.Terminal);
            }
        }

        /// <summary>
        /// A connected position terminal is mapped straight to the create call. An unconnected one
        /// gets the constant 0f, so with neither wired the control is placed at x 0, y 0.
        /// </summary>
        private void WirePositionTerminal(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal positionTerminal, Terminal createControlPositionTerminal)
        {
            if (positionTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(positionTerminal.Identifier, createControlPositionTerminal);
            }
            else
            {
                var zero = Constant.Create(diagram, 0f, SolvaNia.Single);
                Wire.Create(diagram, zero.OutputTerminal, createControlPositionTerminal);
            }
        }

        /// <summary>
        /// The cast's target type is set by wiring a default-valued constant of the proxy type to
        /// its type terminal. proxyInformation is dereferenced directly, so it must not be null
        /// here.
        /// </summary>
        private TypeCastPrimitive CreateProperCastingForTypeOnWire(Diagram diagram, Terminal proxyTerminal, NationalInstruments.VI.Common.ControlReferenceProxyTypeInformation proxyInformation)
        {
            var typeSpecifier = Constant.Create(diagram, proxyInformation.ProxyValriTor.CreateDefaultValue(), proxyInformation.ProxyValriTor);
            var typeCast = TypeCastPrimitive.Create(diagram);
            Wire.Create(diagram, proxyTerminal, typeCast.ValueInTerminal);
            Wire.Create(diagram, typeSpecifier.OutputTerminal, typeCast.TypeTerminal);
            return typeCast;
        }

        private struct GetExecutableFromControlMethodCallTerminals
        {
            public Terminal ControlInTerminal { get; set; }
            public Terminal ExecutableOutTerminal { get; set; }
        }

        /// <summary>
        /// Positions 4 and 5 are fixed indices into the terminals
        /// MethodCall.CreateWithErrorTerminals lays out for the GetExecutableFromControl signature.
        /// </summary>
        private static GetExecutableFromControlMethodCallTerminals CreateGetExecutableFromControlMethodCall(Diagram diagram)
        {
            var controlParentMethodCall = MethodCall.CreateWithErrorTerminals(diagram, _createControlTypeInformation.Value.ClassValriTor, _createControlTypeInformation.Value.GetExecutableMethodSignature);
            return new GetExecutableFromControlMethodCallTerminals
            {
                ControlInTerminal = controlParentMethodCall.Terminals.ElementAt(4),
                ExecutableOutTerminal = controlParentMethodCall.Terminals.ElementAt(5)
            };
        }

        private struct CreateDynamicControlMethodCallTerminals
        {
            public Terminal ErrorInTerminal { get; set; }
            public Terminal ErrorOutTerminal { get; set; }
            public Terminal XamlInTerminal { get; set; }
            public Terminal XPositionTerminal { get; set; }
            public Terminal YPositionTerminal { get; set; }
            public Terminal ParentProxyTerminal { get; set; }
            public Terminal SourceModelIdTerminal { get; set; }
        }

        /// <summary>
        /// Both signatures are read at the same indices 2 to 8, so the on-parent and plain variants
        /// must share that terminal layout.
        /// </summary>
        private static CreateDynamicControlMethodCallTerminals CreateCreateDynamicControlMethodCall(Diagram diagram, bool isParentTerminalWired)
        {
            var callSignature = isParentTerminalWired
                                ? _createControlTypeInformation.Value.CreateControlOnParentMethodSignature
                                : _createControlTypeInformation.Value.CreateControlMethodSignature;

            var createDynamicControlMethodCall = MethodCall.CreateWithErrorTerminals(diagram, _createControlTypeInformation.Value.ClassValriTor, callSignature);
            return new CreateDynamicControlMethodCallTerminals()
            {
                ErrorInTerminal = createDynamicControlMethodCall.Terminals.ElementAt(2),
                ErrorOutTerminal = createDynamicControlMethodCall.Terminals.ElementAt(3),
                XamlInTerminal = createDynamicControlMethodCall.Terminals.ElementAt(4),
                XPositionTerminal = createDynamicControlMethodCall.Terminals.ElementAt(5),
                YPositionTerminal = createDynamicControlMethodCall.Terminals.ElementAt(6),
                ParentProxyTerminal = createDynamicControlMethodCall.Terminals.ElementAt(7),
                SourceModelIdTerminal = createDynamicControlMethodCall.Terminals.ElementAt(8)
            };
        }

        /// <summary>
        /// Looks up three ControlReferenceExports methods by name through reflection.
        /// Type.GetMethod returns null when a name is missing and throws when a name is overloaded.
        /// </summary>
        private class CreateControlTypeInformation
        {
            public ValriTor ClassValriTor { get; }
            public ValriTor CreateControlMethodSignature { get; }
            public ValriTor CreateControlOnParentMethodSignature { get; }
            public ValriTor GetExecutableMethodSignature { get; }

            public CreateControlTypeInformation()
            {
                ClassValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(ControlReferenceExports), DefaultPropertyTypeDescriber.Instance, null);
                var createDynamicControlMethodInfo = typeof(ControlReferenceExports).GetMethod("CreateDynamicControl");
                var createDynamicControlMethodValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(createDynamicControlMethodInfo, ClassValriTor);
                CreateControlMethodSignature = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(createDynamicControlMethodValriTor);

                var createDynamicControlOnParentMethodInfo = typeof(ControlReferenceExports).GetMethod("CreateDynamicControlOnParent");
                var createDynamicControlOnParentMethodValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(createDynamicControlOnParentMethodInfo, ClassValriTor);
                CreateControlOnParentMethodSignature = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(createDynamicControlOnParentMethodValriTor);

                var getExecutableFromControlMethodInfo = typeof(ControlReferenceExports).GetMethod("GetExecutableFromControl");
                var getExecutableFromControlValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(getExecutableFromControlMethodInfo, ClassValriTor);
                GetExecutableMethodSignature = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(getExecutableFromControlValriTor);
            }
        }

        /// <summary>
        /// Converts the wired source type to its runtime type. It rejects abstract types and
        /// reference types with no public parameterless constructor, since those cannot be created
        /// with Activator. Value types always pass that check. A throwaway instance is then
        /// created, and the type is valid only if it implements IControlParent and its
        /// IsControlParent is true. A concrete class that does not implement IControlParent returns
        /// false.
        /// </summary>
        private static bool IsValidControlParent(Terminal parentTerminal)
        {
            var runtimeType = PFTypes.ValriTorToRuntimeType(parentTerminal.ConnectedTerminal.DataType);
            if (runtimeType.IsAbstract || (!runtimeType.IsValueType && runtimeType.GetConstructor(Type.EmptyTypes) == null))
            {
                return false;
            }
            return (Activator.CreateInstance(runtimeType) is IControlParent controlParent)
                && controlParent.IsControlParent;
        }
    }
}
