/*
 * Builds and checks a dataflow node that calls a VI in a separate LabVIEW environment. That
 * environment is either an installed LabVIEW launched on the local machine or an application
 * reached through VI Server by machine name plus port number or service name. The factory methods
 * fix the environment and connection settings, and DoTypePropagationAsync checks them and the
 * connector pane type, attaching error or warning messages to the node and its terminals. After
 * semantic analysis, DecomposeAsync replaces the node with generated dataflow: an optional launch
 * call, a case structure that opens application and VI references, a feedback node that carries
 * the reference between executions, a call-by-reference node, and a native call that translates
 * error codes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;
using Tunnel = NationalInstruments.Dfir.Tunnel;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using Direction = NationalInstruments.Dfir.Direction;

namespace NationalInstruments.NativeTarget.VI.Dfir
{
    public sealed class VIInteropNode : PluginNode
    {
        /// <summary>
        /// Set on the node in the installed-LabVIEW environment when a VI path was given but no
        /// connector pane type is available for it.
        /// </summary>
        public static readonly DfirMessage InvalidVIPath = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            NativeVIUserMessages.VIInteropInvalidVIPath);

        /// <summary>
        /// Set instead of InvalidVIPath when the connector pane is unset and the VI path itself is
        /// null or empty.
        /// </summary>
        public static readonly DfirMessage EmptyVIPath = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            NativeVIUserMessages.VIInteropEmptyVIPath);

        /// <summary>
        /// Set when the installed-LabVIEW environment has no IDE version string, which is the key
        /// of _ideVersion.
        /// </summary>
        public static readonly DfirMessage LabVIEWNotFound = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            NativeVIUserMessages.VIInteropLabVIEWNotFound);

        /// <summary>
        /// Set on an individual parameter terminal whose chosen passing rule is DynamicDispatch;
        /// the terminal still gets its normal connection test afterwards.
        /// </summary>
        public static readonly DfirMessage DynamicDispatchParameterNotAllowed = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            NativeVIUserMessages.VIInteropDynamicDispatchParameterNotAllowed);

        /// <summary>
        /// Set when the major product version read from the executable's file version info is below
        /// 8.
        /// </summary>
        public static readonly DfirMessage IncompatibleInteropVersion = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            NativeVIUserMessages.VIInteropVersionIncompatible);

        /// <summary>
        /// Set on a parameter terminal whose data type is Void, in which case no passing-rule
        /// checks run for that terminal.
        /// </summary>
        public static readonly DfirMessage UnsupportedTerminalType = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            NativeVIUserMessages.VIInteropTerminalTypeUnsupported);

        /// <summary>
        /// A warning, not an error: set when reading version info throws FileNotFoundException, so
        /// compilation can continue without a version check.
        /// </summary>
        public static readonly DfirMessage InteropVersionDoesNotExist = new DfirMessage(
            MessageSeverity.Warning,
            BuiltInMessageCategory.Semantic,
            NativeVIUserMessages.VIInteropVersionDoesNotExist);

        // VI server node messages
        public static readonly DfirMessage EmptyVIName = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            NativeVIUserMessages.VIInteropEmptyVIName);

        /// <summary>
        /// Set only in the VI Server environment, when the machine name is null or empty.
        /// </summary>
        public static readonly DfirMessage EmptyMachineName = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            NativeVIUserMessages.VIInteropEmptyMachineName);

        /// <summary>
        /// Set when the string service name is null or empty, or when the numeric port is 0.
        /// </summary>
        public static readonly DfirMessage EmptyPortNumberOrServiceName = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            NativeVIUserMessages.VIInteropEmptyPortNumberOrServiceName);

        // messages used by both
        public static readonly DfirMessage VIInteropConnectorPaneNotSelected = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            NativeVIUserMessages.VIInteropConnectorPaneNotSelected);

        /// <summary>
        /// Selects which checks type propagation runs and which parts DecomposeAsync generates.
        /// InstalledLabVIEW adds a launch call in front of the reference logic, while
        /// VIServerApplication connects to an existing application.
        /// </summary>
        private enum InteropEnviroment
        {
            /// <summary>
            /// LabVIEW installed on the local machine; its connection always targets "localhost"
            /// through a named service.
            /// </summary>
            InstalledLabVIEW,
            /// <summary>
            /// A remote or already running application addressed by machine name and by either a
            /// port number or a service name.
            /// </summary>
            VIServerApplication
        }

        /// <summary>
        /// A file path in the installed environment, converted with StringToPathPrimitive during
        /// decomposition, and a plain VI name string in the VI Server environment.
        /// </summary>
        private readonly String _viNameOrPath;
        private readonly InteropEnviroment _interopEnvironment;
        /// <summary>
        /// Parameters of this type become the node's parameter terminals. ValriTor.Unset marks a
        /// missing connector pane and triggers the invalid connector pane messages.
        /// </summary>
        private ValriTor _viConnectorPaneType;
        /// <summary>
        /// Key is the IDE version string and Value is the install directory. It is left as a
        /// default pair, with null strings, for the VI Server environment, where it is never read.
        /// </summary>
        private KeyValuePair<String, String> _ideVersion;
        /// <summary>
        /// Either PFTypes.String or PFTypes.UInt16. Type propagation uses it to decide how to cast
        /// _portNumberOrServiceName, so the two fields must always agree.
        /// </summary>
        private readonly ValriTor _portNumberOrServiceNameDataType;
        /// <summary>
        /// Boxed string service name or UInt16 port, depending on _portNumberOrServiceNameDataType.
        /// </summary>
        private readonly object _portNumberOrServiceName;
        private readonly String _machineName;

        /// <summary>
        /// Private constructor: callers go through the factory methods, which keep the environment,
        /// the connection value and its data type consistent.
        /// </summary>
        private VIInteropNode(InteropEnviroment interopEnviroment, Diagram diagram, PluginNodeTerminalInfo terminalInfo,
            ValriTor viConnectorPaneType, string viNameOrPath,
            KeyValuePair<String, String> ideVersion, string machineName,
            object portNumberOrServiceName, ValriTor portNumberOrServiceNameDataType)
            : base(diagram, terminalInfo)
        {
            _interopEnvironment = interopEnviroment;
            _viConnectorPaneType = viConnectorPaneType;
            _ideVersion = ideVersion;
            _viNameOrPath = viNameOrPath;
            _machineName = machineName;
            _portNumberOrServiceName = portNumberOrServiceName;
            _portNumberOrServiceNameDataType = portNumberOrServiceNameDataType;
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto. It copies every configuration field so the copied
        /// node validates and decomposes the same way as the source.
        /// </summary>
        private VIInteropNode(Diagram newParentDiagram, VIInteropNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            _interopEnvironment = nodeToCopy._interopEnvironment;
            _viConnectorPaneType = nodeToCopy._viConnectorPaneType;
            _ideVersion = new KeyValuePair<String, String>(nodeToCopy._ideVersion.Key, nodeToCopy._ideVersion.Value);
            _viNameOrPath = nodeToCopy._viNameOrPath;
            _machineName = nodeToCopy._machineName;
            _portNumberOrServiceName = nodeToCopy._portNumberOrServiceName;
            _portNumberOrServiceNameDataType = nodeToCopy._portNumberOrServiceNameDataType;
        }

        /// <summary>
        /// Assumes the terminal info passed to the constructor lists error in first and error out
        /// second.
        /// </summary>
        private Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[0];
            }
        }

        private Terminal ErrorOutTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// ideVersion and idePath are packed into _ideVersion as key and value. The machine is
        /// fixed to localhost and ideServiceName is stored as a string-typed connection value.
        /// </summary>
        public static VIInteropNode CreateVIInteropNodeForInstalledLabVIEW(Diagram diagram,
            PluginNodeTerminalInfo terminalInfo, ValriTor viConnectorPaneType, string viPath,
            string ideVersion, string idePath, string ideServiceName)
        {
            return new VIInteropNode(InteropEnviroment.InstalledLabVIEW, diagram, terminalInfo, viConnectorPaneType,
                viPath, new KeyValuePair<String, String>(ideVersion, idePath), "localhost".NotLocalized(), ideServiceName,
                PFTypes.String);
        }

        /// <summary>
        /// Service-name variant: the connection value is a string, so an empty name is reported as
        /// EmptyPortNumberOrServiceName.
        /// </summary>
        public static VIInteropNode CreateVIInteropNodeForVIServerApplication(Diagram diagram,
            PluginNodeTerminalInfo terminalInfo, ValriTor viConnectorPaneType, string viName, string networkMachineName,
            string networkServiceName)
        {
            return new VIInteropNode(InteropEnviroment.VIServerApplication, diagram, terminalInfo,
                viConnectorPaneType, viName, new KeyValuePair<String, String>(), networkMachineName,
                networkServiceName, PFTypes.String);
        }

        /// <summary>
        /// Port-number variant: the connection value is a boxed UInt16, and port 0 counts as empty
        /// during type propagation.
        /// </summary>
        public static VIInteropNode CreateVIInteropNodeForVIServerApplication(Diagram diagram,
            PluginNodeTerminalInfo terminalInfo, ValriTor viConnectorPaneType,
            string viName, string networkMachineName, UInt16 networkPortNumber)
        {
            return new VIInteropNode(InteropEnviroment.VIServerApplication, diagram, terminalInfo,
                viConnectorPaneType, viName, new KeyValuePair<string, string>(), networkMachineName,
                networkPortNumber, PFTypes.UInt16);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new VIInteropNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Runs the environment-specific checks, which also check the connector pane. It then only
        /// recommends, and does not require, wiring of the error terminals before base propagation.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node,
            NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            if (_interopEnvironment == InteropEnviroment.VIServerApplication)
            {
                DoTypePropagationForVIServerApplication(node);
            }
            else
            {
                DoTypePropagationForIdeApplication(node);
            }

            SemanticAnalysisTools.TestRecommendedTerminalConnected(ErrorInTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(ErrorOutTerminal);
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        }

        /// <summary>
        /// Checks run independently, so a node with an empty name, machine and port collects all
        /// three messages, followed by the connector pane checks.
        /// </summary>
        private void DoTypePropagationForVIServerApplication(Node node)
        {
            if (string.IsNullOrEmpty(_viNameOrPath))
            {
                node.SetDfirMessage(EmptyVIName);
            }

            if (string.IsNullOrEmpty(_machineName))
            {
                node.SetDfirMessage(EmptyMachineName);
            }

            // The cast is chosen by the stored data type. For example, a UInt16 port of 3363
            // passes, a port of 0 fails, and a string service name fails only when it is null or
            // empty.
            if (_portNumberOrServiceNameDataType == PFTypes.String
                    ? string.IsNullOrEmpty((string)_portNumberOrServiceName)
                    : (ushort)_portNumberOrServiceName == 0)
            {
                node.SetDfirMessage(EmptyPortNumberOrServiceName);
            }

            DoTypePropagationForConnectorPaneType(node);
        }

        /// <summary>
        /// The version check runs only when a version key exists; the connector pane check runs in
        /// both branches.
        /// </summary>
        private void DoTypePropagationForIdeApplication(Node node)
        {
            if (string.IsNullOrEmpty(_ideVersion.Key))
            {
                node.SetDfirMessage(LabVIEWNotFound);
            }
            else
            {
                // Plain concatenation with no separator, so the install directory in
                // _ideVersion.Value must already end with a path separator for this to name the
                // executable.
                var fullInteropPath = _ideVersion.Value + "LabVIEW.exe";
                try
                {
                    // Takes the text before the first dot of ProductVersion. For example, "7.1.0"
                    // gives 7, which is below 8 and sets IncompatibleInteropVersion. Only a
                    // missing file is turned into a message here.
                    var majorVersion =
                        Int32.Parse(FileVersionInfo.GetVersionInfo(fullInteropPath).ProductVersion.Split('.')[0],
                            CultureInfo.InvariantCulture);
                    bool versionIsAtLeastLabVIEW2014 = (majorVersion >= 8);
                    if (!versionIsAtLeastLabVIEW2014)
                    {
                        node.SetDfirMessage(IncompatibleInteropVersion);
                    }
                }
                catch (FileNotFoundException)
                {
                    node.SetDfirMessage(InteropVersionDoesNotExist);
                }
            }

            DoTypePropagationForConnectorPaneType(node);
        }

        /// <summary>
        /// Each connector pane parameter is matched to the node terminal with the same name, so the
        /// terminal info must contain a terminal for every parameter; otherwise GetTerminalByName
        /// has nothing to return.
        /// </summary>
        private void DoTypePropagationForConnectorPaneType(Node node)
        {
            if (_viConnectorPaneType != ValriTor.Unset)
            {
                foreach (ValriTor parameter in _viConnectorPaneType.GetParameters())
                {
                    Terminal terminal = GetTerminalByName(parameter.GetName());
                    if (terminal.DataType == PFTypes.Void)
                    {
                        terminal.SetDfirMessage(UnsupportedTerminalType);
                    }
                    else
                    {
                        // Input-only parameters are judged by their input passing rule; every
                        // other parameter, including input/output ones, is judged by its output
                        // rule.
                        var passingRule = parameter.IsInputOnlyParameter()
                            ? parameter.GetInputParameterPassingRule()
                            : parameter.GetOutputParameterPassingRule();
                        if (passingRule == NIParameterPassingRule.DynamicDispatch)
                        {
                            terminal.SetDfirMessage(DynamicDispatchParameterNotAllowed);
                        }
                        terminal.TestTerminalConnectedUsingParameterPassingRule(passingRule);
                    }
                }
            }
            else
            {
                SetDfirMessageForInvalidConnectorPane(node);
            }
        }

        /// <summary>
        /// The VI Server environment always reports an unselected connector pane. The installed
        /// environment distinguishes a missing path from a path whose connector pane could not be
        /// obtained.
        /// </summary>
        private void SetDfirMessageForInvalidConnectorPane(Node node)
        {
            DfirMessage messageToSet;
            if (_interopEnvironment == InteropEnviroment.VIServerApplication)
            {
                messageToSet = VIInteropConnectorPaneNotSelected;
            }
            else
            {
                messageToSet = String.IsNullOrEmpty(_viNameOrPath) ? EmptyVIPath : InvalidVIPath;
            }

            node.SetDfirMessage(messageToSet);
        }

        /// <summary>
        /// Decomposing only after semantic analysis keeps the validation messages on this node
        /// rather than on the generated dataflow.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <summary>
        /// The connection value is turned into a string constant, so a port of 3363 becomes "3363".
        /// By default, the case structure's error input comes from a no-error constant, and the
        /// translate call's version input comes from that connection string. The installed-LabVIEW
        /// branch replaces both with the merged launch errors and the IDE version constant.
        /// </summary>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            Constant interopServiceNameConstant = Constant.Create(diagram,
                _portNumberOrServiceName.ToString(), PFTypes.String);
            Constant noErrorConstant = Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error);
            Terminal errorInForCaseStructure = noErrorConstant.OutputTerminal;
            Terminal interopVersionForTranslate = interopServiceNameConstant.OutputTerminal;
            if (_interopEnvironment == InteropEnviroment.InstalledLabVIEW)
            {
                CreateLaunchInteropNodeMethodCall(diagram, terminalAssociator, interopServiceNameConstant,
                    noErrorConstant, out errorInForCaseStructure, out interopVersionForTranslate);
            }

            // Create boolean case structure to contain bulk of the node's algorithm
            CaseStructure viInteropCaseStructure = CreateBooleanCaseStructure(diagram);

            // Create tunnels
            ValriTor strictVIRefnumType = _viConnectorPaneType.MakeStrictVIReference();
            // The reference tunnels carry a strict VI refnum built from the connector pane, so the
            // opened reference, the feedback node and the call-by-reference node all share one
            // type.
            Tunnel refnumByValueInputTunnel = viInteropCaseStructure.CreateTunnel(
                Direction.Input, TunnelMode.LastValue, strictVIRefnumType, strictVIRefnumType);
            Tunnel refnumByValueOutputTunnel = viInteropCaseStructure.CreateTunnel(
                Direction.Output, TunnelMode.LastValue, strictVIRefnumType, strictVIRefnumType);
            Tunnel errorInCaseTunnel = viInteropCaseStructure.CreateTunnel(
                Direction.Input, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);
            Tunnel errorOutCaseTunnel = viInteropCaseStructure.CreateTunnel(
                Direction.Output, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);

            // Create feedback node and wire to the case tunnels
            CreateVIReferenceFeedbackLogic(diagram, viInteropCaseStructure.Selector, strictVIRefnumType,
                refnumByValueInputTunnel, refnumByValueOutputTunnel);

            // Wire
            if (_interopEnvironment == InteropEnviroment.VIServerApplication && ErrorInTerminal.IsConnected)
            {
                // For VI Server with a wired error in, the caller's error goes straight into the
                // case structure. Otherwise that input is fed by the no-error constant or, for
                // installed LabVIEW, by the merged launch errors.
                terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Name, errorInCaseTunnel.GetOuterTerminal());
            }
            else
            {
                WiringHelpers.WireTogether(errorInForCaseStructure, errorInCaseTunnel.GetOuterTerminal(),
                    SourceModelIdSource.NoSourceModelId);
            }

            // Inner terminal 1 belongs to the second case diagram, which the selector's range
            // setup ties to false. There the existing reference and the incoming error pass
            // through unchanged, so no reference is reopened.
            WiringHelpers.WireTogether(refnumByValueOutputTunnel.GetInnerTerminal(1),
                refnumByValueInputTunnel.GetInnerTerminal(1), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(errorOutCaseTunnel.GetInnerTerminal(1),
                errorInCaseTunnel.GetInnerTerminal(1), SourceModelIdSource.NoSourceModelId);

            // The first diagram does the connection work in order: open the application reference,
            // configure its interop connection, then open the VI reference. It writes the new
            // reference and error to the output tunnels' inner terminal 0.
            Diagram innerDiagram = viInteropCaseStructure.Diagrams.First();
            OpenInteropApplicationReferenceNode openApplicationReference = CreateOpenApplicationReference(innerDiagram,
                _machineName, _portNumberOrServiceName, _portNumberOrServiceNameDataType,
                errorInCaseTunnel.GetInnerTerminal(0));
            OpenInteropVIReferenceNode openViReference = CreateOpenVIReference(innerDiagram, openApplicationReference,
                strictVIRefnumType, refnumByValueOutputTunnel.GetInnerTerminal(0), errorOutCaseTunnel.GetInnerTerminal(0),
                _viNameOrPath, _interopEnvironment == InteropEnviroment.VIServerApplication);
            CreateMethodCallToConfigureInteropConnection(innerDiagram,
                openApplicationReference.ApplicationReferenceTerminal,
                openApplicationReference.ErrorOutTerminal,
                openViReference.ErrorInTerminal);

            // The node that invokes the VI
            CallByReferenceNode callByReference = CreateCallByReferenceNode(diagram, _viConnectorPaneType,
                strictVIRefnumType);
            // The call-by-reference node runs outside the case structure on every execution, using
            // whichever reference the case structure produced and its error output.
            WiringHelpers.WireTogether(refnumByValueOutputTunnel.GetOuterTerminal(), callByReference.ReferenceInTerminal,
                SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(errorOutCaseTunnel.GetOuterTerminal(), callByReference.ErrorInTerminal,
                SourceModelIdSource.NoSourceModelId);

            // Translate the Error In/Error Out
            MethodCall translateErrorCallNode = CreateMethodCallToTranslateInteropErrorCodes(diagram, _viNameOrPath,
                DfirRoot.UnqualifiedProjectItemName, interopVersionForTranslate, callByReference.ErrorOutTerminal);
            // The translate call receives its VI path, project item name, version string and the
            // call's error output as wired inputs. Error out of the whole node maps to the
            // translate call's "Error out" terminal, so callers see translated error codes.
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Name, translateErrorCallNode.ErrorInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(
                ErrorOutTerminal.Name, translateErrorCallNode.GetTerminalByName("Error out"));

            // Without this mapping, the original node's parameter wires would have nothing to
            // connect to in the decomposed dataflow.
            AssociateCallByReferenceTypeTerminals(terminalAssociator, callByReference);

            return Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// First throws if the call-by-reference node has no terminal with a given parameter name,
        /// so its terminal names must match GetParameterTerminalNames.
        /// </summary>
        private void AssociateCallByReferenceTypeTerminals(DecompositionTerminalAssociator terminalAssociator,
            CallByReferenceNode callByReference)
        {
            foreach (var interopVIParameterTerminalName in GetParameterTerminalNames(_viConnectorPaneType))
            {
                terminalAssociator.AssociateTerminalByIdentifier(interopVIParameterTerminalName,
                    callByReference.Terminals.First(term => term.Name.Equals(interopVIParameterTerminalName)));
            }
        }

        /// <summary>
        /// Returns an empty list for an unset connector pane. Parameters that are neither
        /// input-only nor output-only are skipped, and names come from GetUserDefinedName.
        /// </summary>
        private static List<String> GetParameterTerminalNames(ValriTor viConnectorPaneType)
        {
            var parameterTerminalList = new List<string>();
            if (viConnectorPaneType != ValriTor.Unset)
            {
                parameterTerminalList = viConnectorPaneType.GetParameters().
                    Where(p => p.IsInputOnlyParameter() || p.IsOutputOnlyParameter()).Select(
                        parameter => parameter.GetUserDefinedName()).ToList();
            }

            return parameterTerminalList;
        }

        /// <summary>
        /// The service name constant here is the one DecomposeAsync built from the connection
        /// value. The caller's error in is mapped onto the launch call, and the merged launch
        /// errors become the case structure's error input.
        /// </summary>
        private void CreateLaunchInteropNodeMethodCall(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator, Constant interopServiceNameConstant,
            Constant noErrorConstant, out Terminal errorInForCaseStructure, out Terminal interopVersionForTranslate)
        {
            // The node that calls the LabVIEW API to launch the interop version and set up VI server
            MethodCall launchInteropMethodCall = CreateMethodCallToLaunchInteropVersion(diagram);
            Constant interopVersionConstant = Constant.Create(diagram, _ideVersion.Key, PFTypes.String);
            Constant interopInstallDirectoryConstant = Constant.Create(diagram, _ideVersion.Value, PFTypes.String);
            // Two inputs, matching the two error outputs of the launch call that
            // ConfigureLaunchInteropMethodCall wires in.
            MergeErrorsNode mergeErrorsNode = MergeErrorsNode.Create(diagram, 2);
            ConfigureLaunchInteropMethodCall(launchInteropMethodCall, interopVersionConstant,
                interopInstallDirectoryConstant, interopServiceNameConstant, noErrorConstant, mergeErrorsNode);

            errorInForCaseStructure = mergeErrorsNode.ErrorOutTerminal;
            interopVersionForTranslate = interopVersionConstant.OutputTerminal;
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Name, launchInteropMethodCall.ErrorInTerminal);
        }

        /// <summary>
        /// Declares a native LabVIEW function that takes only an application reference. Its error
        /// terminals are placed between errorSourceTerminal and errorSinkTerminal, so it runs after
        /// the application reference opens and before the VI reference opens.
        /// </summary>
        private static void CreateMethodCallToConfigureInteropConnection(Diagram parentDiagram,
            Terminal appReferenceSourceTerminal, Terminal errorSourceTerminal, Terminal errorSinkTerminal)
        {
            var nativeMethodType = new NativeMethodTypeBuilder("LabVIEW", "LVAppRefSetInteropConnection",
                CallingConvention.Cdecl)
            {
                ThreadingRestriction = NativeMethodThreadingRestriction.UIThread,
                ReturnType = PFTypes.Void,
            };
            // Required as input and not allowed as output, so the function only reads the
            // reference.
            nativeMethodType.AddParameter(PFTypes.UInt32, "appRefIn",
                NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            var setInteropConnectionRefnumType = nativeMethodType.CreateNativeMethodType();

            MethodCall configureConnectionCallNode = MethodCall.CreateWithErrorTerminals(parentDiagram,
                setInteropConnectionRefnumType, CompilableDefinitionName.Empty);
            Terminal appRefInTerminal = configureConnectionCallNode.GetTerminalByName("appRefIn");
            appRefInTerminal.DataType = PFTypes.UInt32;
            // The interop application refnum is type-cast to UInt32 because that is how the native
            // function receives the reference.
            TypeCastPrimitive.CreateAndWire(
                parentDiagram, appReferenceSourceTerminal, appRefInTerminal, PFTypes.UInt32);

            WiringHelpers.WireTogether(errorSourceTerminal, configureConnectionCallNode.ErrorInTerminal,
                SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(configureConnectionCallNode.ErrorOutTerminal, errorSinkTerminal,
                SourceModelIdSource.NoSourceModelId);
        }

        /// <summary>
        /// Range 0 matches true and range 1 matches false, which ties the diagram indices used by
        /// DecomposeAsync to the selector value.
        /// </summary>
        private static CaseStructure CreateBooleanCaseStructure(Diagram diagram)
        {
            var caseStructure = CaseStructure.Create(diagram);
            caseStructure.CreateDiagram();
            caseStructure.Selector.SetDataType(PFTypes.Boolean);
            caseStructure.Selector.CreateRange(0, DataRange.CreateSingleValueRange(true));
            caseStructure.Selector.CreateRange(1, DataRange.CreateSingleValueRange(false));

            return caseStructure;
        }

        /// <summary>
        /// Closes a loop: the stored reference feeds both the case input tunnel and the validity
        /// test that drives the selector, and the case output tunnel feeds the value stored for the
        /// next execution.
        /// </summary>
        private static void CreateVIReferenceFeedbackLogic(
            Diagram diagram, CaseSelector viInteropCaseSelector, ValriTor strictVIRefnumType,
            Tunnel viRefnumInputTunnel, Tunnel viRefnumOutputTunnel)
        {
            var isNotNaNNode = CreateIsNotReferenceAndWireToCaseStructure(diagram,
                strictVIRefnumType, viInteropCaseSelector);

            // InitializeOnFirstCall with delay 1 and no owning loop, so the first execution starts
            // from an initial reference and later executions see the previous output.
            var feedbackNode = FeedbackInputNode.Create(diagram, false, 1, InitializationStyle.InitializeOnFirstCall, (Loop)null, strictVIRefnumType);
            feedbackNode.OutputNode.OutputTerminal.DataType = strictVIRefnumType;
            WiringHelpers.WireTogether(feedbackNode.OutputNode.OutputTerminal, viRefnumInputTunnel.GetOuterTerminal(),
                SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(feedbackNode.OutputNode.OutputTerminal, isNotNaNNode.NumberOrPathOrRefnumTerminal,
                SourceModelIdSource.NoSourceModelId);

            feedbackNode.FeedbackTerminal.DataType = strictVIRefnumType;
            WiringHelpers.WireTogether(viRefnumOutputTunnel.GetOuterTerminal(), feedbackNode.FeedbackTerminal,
                SourceModelIdSource.NoSourceModelId);
        }

        /// <summary>
        /// The primitive's Boolean result drives the case selector's outer terminal, so whether the
        /// fed-back reference is valid decides which case runs.
        /// </summary>
        private static IsNotANumberOrPathOrRefnumPrimitive CreateIsNotReferenceAndWireToCaseStructure(Diagram diagram,
            ValriTor strictVIRefnumType, CaseSelector viInteropCaseSelector)
        {
            var isNotNaNNode = IsNotANumberOrPathOrRefnumPrimitive.Create(diagram);
            isNotNaNNode.NumberOrPathOrRefnumTerminal.DataType = strictVIRefnumType;
            isNotNaNNode.IsNaNOrPathOrRefnumTerminal.DataType = PFTypes.Boolean;
            WiringHelpers.WireTogether(isNotNaNNode.IsNaNOrPathOrRefnumTerminal, viInteropCaseSelector.GetOuterTerminal(0),
                SourceModelIdSource.NoSourceModelId);
            return isNotNaNNode;
        }

        /// <summary>
        /// A VI Server target gets its VI name as a string. An installed-LabVIEW target gets its
        /// path converted with StringToPathPrimitive. A default-valued constant of the strict
        /// refnum type sets the type of the opened reference.
        /// </summary>
        private static OpenInteropVIReferenceNode CreateOpenVIReference(Diagram diagram,
            OpenInteropApplicationReferenceNode openInteropApplicationReference,
            ValriTor strictVIRefnumType, Terminal refnumSinkTerminal, Terminal errorSinkTerminal,
            string viPathOrName, bool isVIserverApplication)
        {
            var openViReferenceNode = OpenInteropVIReferenceNode.Create(diagram);
            openViReferenceNode.TypeSpecifierVIRefnumTerminal.DataType = strictVIRefnumType;
            openViReferenceNode.VIReferenceTerminal.DataType = strictVIRefnumType;

            Constant viNameConstant = Constant.Create(diagram, viPathOrName, PFTypes.String);
            Terminal viPathSource = viNameConstant.OutputTerminal;

            if (isVIserverApplication)
            {
                openViReferenceNode.VIPathTerminal.DataType = PFTypes.String;
            }
            else
            {
                var stringToPathPrimitive = StringToPathPrimitive.Create(diagram);
                WiringHelpers.WireTogether(viNameConstant.OutputTerminal, stringToPathPrimitive.StringInTerminal,
                    SourceModelIdSource.NoSourceModelId);
                viPathSource = stringToPathPrimitive.PathOutTerminal;
            }

            WiringHelpers.WireTogether(openInteropApplicationReference.ApplicationReferenceTerminal,
                openViReferenceNode.ApplicationReferenceTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(openInteropApplicationReference.ErrorOutTerminal,
                openViReferenceNode.ErrorInTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(viPathSource, openViReferenceNode.VIPathTerminal,
                SourceModelIdSource.NoSourceModelId);
            Constant typeSpecifierConstant = Constant.Create(diagram,
                strictVIRefnumType.CreateDefaultValue(), strictVIRefnumType);
            WiringHelpers.WireTogether(typeSpecifierConstant.OutputTerminal, openViReferenceNode.TypeSpecifierVIRefnumTerminal,
                SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(openViReferenceNode.VIReferenceTerminal, refnumSinkTerminal,
                SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(openViReferenceNode.ErrorOutTerminal, errorSinkTerminal,
                SourceModelIdSource.NoSourceModelId);

            return openViReferenceNode;
        }

        /// <summary>
        /// The port-or-service constant is created from the boxed value without an explicit type,
        /// and the terminal type comes from the separately stored data type; the two must agree.
        /// </summary>
        private static OpenInteropApplicationReferenceNode CreateOpenApplicationReference(
            Diagram diagram,
            String machineName, Object portNumberOrServiceName, ValriTor portNumberOrServiceNameDatatype,
            Terminal errorSourceTerminal)
        {
            var openAppReferenceNode = OpenInteropApplicationReferenceNode.Create(diagram);
            openAppReferenceNode.ApplicationReferenceTerminal.DataType = NativeTypes.InteropApplicationRefnum;
            openAppReferenceNode.PortNumberOrServiceNameTerminal.DataType = portNumberOrServiceNameDatatype;

            var machineNameConstant = Constant.Create(diagram, machineName, PFTypes.String);
            var portNumberOrServiceNameConstant = Constant.Create(diagram, portNumberOrServiceName);

            WiringHelpers.WireTogether(machineNameConstant.OutputTerminal, openAppReferenceNode.MachineNameTerminal,
                SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(portNumberOrServiceNameConstant.OutputTerminal,
                openAppReferenceNode.PortNumberOrServiceNameTerminal, SourceModelIdSource.NoSourceModelId);

            WiringHelpers.WireTogether(errorSourceTerminal, openAppReferenceNode.ErrorInTerminal,
                SourceModelIdSource.NoSourceModelId);

            return openAppReferenceNode;
        }

        private static CallByReferenceNode CreateCallByReferenceNode(
            Diagram diagram,
            ValriTor viConnectorPaneType, ValriTor strictVIRefnumType)
        {
            // A plain synchronous call (neither fork nor join, the source call-by-reference node's defaults) with no timeout.
            var callByReference = CallByReferenceNode.Create(diagram,
                viConnectorPaneType, CallByReferenceStyles.None, CallByReferenceLoadTypes.None, -1);
            callByReference.ReferenceInTerminal.DataType = strictVIRefnumType;

            return callByReference;
        }

        /// <summary>
        /// Declares the native launch function with three C-string inputs and an error parameter
        /// that is required as input and optional as output. CreateWithErrorTerminals adds the
        /// node's error terminals.
        /// </summary>
        private static MethodCall CreateMethodCallToLaunchInteropVersion(Diagram diagram)
        {
            var nativeMethodType =
                new NativeMethodTypeBuilder("LabVIEW", "NCGLaunchInteropVersionAndSetupVIServer",
                    CallingConvention.Cdecl)
                {
                    ThreadingRestriction = NativeMethodThreadingRestriction.UIThread,
                    ReturnType = PFTypes.Void,
                };
            nativeMethodType.AddParameter(NativeMethodParameterType.CString, "interopVersion", NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);
            nativeMethodType.AddParameter(NativeMethodParameterType.CString, "interopInstallDir", NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);
            nativeMethodType.AddParameter(NativeMethodParameterType.CString, "serviceName", NIParameterPassingRule.Required,
                NIParameterPassingRule.NotAllowed);
            nativeMethodType.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "Error",
                NIParameterPassingRule.Required, NIParameterPassingRule.Optional);
            ValriTor nativeMethodWrapperFunctionType = nativeMethodType.CreateNativeMethodType();

            return MethodCall.CreateWithErrorTerminals(diagram, nativeMethodWrapperFunctionType,
                CompilableDefinitionName.Empty);
        }

        /// <summary>
        /// Wires the version, install directory and service name constants to their named inputs,
        /// and the no-error constant to "Error in". Both the call's ErrorOutTerminal and its "Error
        /// out" terminal feed the merge node's two inputs.
        /// </summary>
        private static void ConfigureLaunchInteropMethodCall(MethodCall launchInteropMethodCall,
            Constant interopVersionConstant, Constant interopInstallDirectoryConstant,
            Constant interopServiceNameConstant, Constant errorInConstant, MergeErrorsNode mergeErrorsNode)
        {
            Terminal interopVersiontargetTerminal = launchInteropMethodCall.GetTerminalByName("interopVersion");
            Terminal interopInstallDirectoryTagetTerminal = launchInteropMethodCall.GetTerminalByName("interopInstallDir");
            Terminal interopServiceNameTargetTerminal = launchInteropMethodCall.GetTerminalByName("serviceName");
            Terminal errorInTargetTerminal = launchInteropMethodCall.GetTerminalByName("Error in");

            WiringHelpers.WireTogether(interopVersionConstant.OutputTerminal, interopVersiontargetTerminal,
                SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(interopInstallDirectoryConstant.OutputTerminal, interopInstallDirectoryTagetTerminal,
                SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(interopServiceNameConstant.OutputTerminal, interopServiceNameTargetTerminal,
                SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(errorInConstant.OutputTerminal, errorInTargetTerminal,
                SourceModelIdSource.NoSourceModelId);

            WiringHelpers.WireTogether(launchInteropMethodCall.ErrorOutTerminal, mergeErrorsNode.ErrorInTerminals.First(),
                SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(launchInteropMethodCall.GetTerminalByName("Error out"),
                mergeErrorsNode.ErrorInTerminals.ElementAt(1), SourceModelIdSource.NoSourceModelId);
        }

        /// <summary>
        /// Passes the project item name, VI path and version string as C strings, together with the
        /// error from the call-by-reference node. The version string is the IDE version for
        /// installed LabVIEW and the port or service text for VI Server.
        /// </summary>
        private static MethodCall CreateMethodCallToTranslateInteropErrorCodes(Diagram diagram, string viPath,
            string gviName, Terminal interopVersionTerminal, Terminal errorSourceTerminal)
        {
            var nativeMethodType =
                new NativeMethodTypeBuilder("LabVIEW", "NCGTranslateVIInteropError", CallingConvention.Cdecl)
                {
                    ThreadingRestriction = NativeMethodThreadingRestriction.UIThread,
                    ReturnType = PFTypes.Void,
                };
            nativeMethodType.AddParameter(NativeMethodParameterType.CString, "GVI Name",
                NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            nativeMethodType.AddParameter(NativeMethodParameterType.CString, "VI Path",
                NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            nativeMethodType.AddParameter(NativeMethodParameterType.CString, "Version String",
                NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            // Optional on both sides, unlike the launch function's error parameter, which is
            // required as input.
            nativeMethodType.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "Error",
                NIParameterPassingRule.Optional, NIParameterPassingRule.Optional);
            ValriTor nativeMethodWrapperFunctionType = nativeMethodType.CreateNativeMethodType();

            MethodCall translateMethodCall = MethodCall.CreateWithErrorTerminals(
                diagram, nativeMethodWrapperFunctionType, CompilableDefinitionName.Empty);

            Constant gviNameConstant = Constant.Create(diagram, gviName, PFTypes.String);
            Constant viPathConstant = Constant.Create(diagram, viPath, PFTypes.String);

            WiringHelpers.WireTogether(gviNameConstant.OutputTerminal, translateMethodCall.GetTerminalByName("GVI Name"),
                SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(viPathConstant.OutputTerminal, translateMethodCall.GetTerminalByName("VI Path"),
                SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(interopVersionTerminal, translateMethodCall.GetTerminalByName("Version String"),
                SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(errorSourceTerminal, translateMethodCall.GetTerminalByName("Error in"),
                SourceModelIdSource.NoSourceModelId);

            return translateMethodCall;
        }
    }
}
