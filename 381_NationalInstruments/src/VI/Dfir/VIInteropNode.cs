using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.Dfir
{
   /// <summary>
   /// Plugin node which calls a VI in an interop LabVIEW version.
   /// </summary>
   public sealed class VIInteropNode : PluginNode
   {
      #region constants

      /// <summary>
      /// This message is displayed when the user provided an invalid path to the interop VI.
      /// </summary>
      public static readonly DfirMessage InvalidVIPath =
         new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            VIUserMessage.VIInteropInvalidVIPath);

      /// <summary>
      /// This message is displayed when no LabVIEW versions are installed on the system.
      /// </summary>
      public static readonly DfirMessage LabVIEWNotFound =
         new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            VIUserMessage.VIInteropLabVIEWNotFound);

      /// <summary>
      /// This message is displayed when the user gives a formal parameter (except the refnum in)
      /// of the VI an in/out passing rule.
      /// </summary>
      public static readonly DfirMessage DynamicDispatchParameterNotAllowed =
         new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            VIUserMessage.VIInteropDynamicDispatchParameterNotAllowed);

      /// <summary>
      /// This message is displayed when an unsupported version of LabVIEW is provided as the
      /// Interop LabVIEW Version.
      /// </summary>
      public static readonly DfirMessage IncompatibleInteropVersion =
         new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            VIUserMessage.IncompatibleInteropVersion);

      /// <summary>
      /// This message is displayed when one of the VI Parameters has a type that is not supported
      /// by the Interop VI node.
      /// </summary>
      public static readonly DfirMessage UnsupportedTerminalType =
         new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            VIUserMessage.VIInteropTerminalTypeUnsupported);
      
      /// <summary>
      /// This message is displayed when the expected connector path to the interop LabVIEW version
      /// cannot be found.
      /// </summary>
      public static readonly DfirMessage InteropVersionDoesNotExist =
          new DfirMessage(
            MessageSeverity.Warning,
            BuiltInMessageCategory.Semantic,
            VIUserMessage.VIInteropVersionDoesNotExist);
      #endregion

      #region fields

      private readonly string _viPath;
      private ValriTor _viConnectorPaneType;
      private KeyValuePair<string, string> _interopVersion;
      private readonly string _interopServiceName;
      private readonly IEnumerable<string> _viParameterTerminalNames;

      #endregion

      #region constructors

      /// <summary>
      /// Creates a new VI interop node.
      /// </summary>
      /// <param name="diagram">parent diagram.</param>
      /// <param name="terminalInfo"><see cref="PluginNodeTerminalInfo"/>Node Locations, names, and directions of terminals</param>
      /// <param name="interopVersion">The LabVIEW version named by the source model.</param>
      /// <param name="interopServiceName">Name of the service which will be run by the source model.</param>
      /// <param name="interopVersionInstallPath">
      /// The path to verify annotates the desired LabVIEW version.
      /// </param>
      /// <param name="viPath">The path to the reference VI on disk.</param>
      /// <param name="viConnectorPaneType">The connector pane type of the reference VI.</param>
      /// <param name="viParameterTerminalNames">
      /// The VI Parameter names which the source node will fit to.
      /// </param>
      public VIInteropNode(
         Diagram diagram,
         PluginNodeTerminalInfo terminalInfo,
         string interopVersion,
         string interopServiceName,
         string interopVersionInstallPath,
         string viPath,
         ValriTor viConnectorPaneType,
         IEnumerable<string> viParameterTerminalNames)
         : base(diagram, terminalInfo)
      {
         // Key holds the version name and Value holds the install directory. Both are passed as
         // strings to the launch call.
         _interopVersion = new KeyValuePair<string, string>(interopVersion, interopVersionInstallPath);
         _interopServiceName = interopServiceName;
         _viPath = viPath;
         _viConnectorPaneType = viConnectorPaneType;
         // The names are copied into a list so that the caller's sequence is read only once and
         // later changes to it do not reach this node.
         _viParameterTerminalNames = viParameterTerminalNames.ToList();
      }

      /// <summary>
      /// Constructs a copy of this node
      /// </summary>
      /// <param name="newParentDiagram">New parent diagram.</param>
      /// <param name="nodeToCopy">Source node.</param>
      /// <param name="copyInfo">Node copy info.</param>
      private VIInteropNode(
         Diagram newParentDiagram,
         VIInteropNode nodeToCopy,
         NodeCopyInfo copyInfo)
         : base(newParentDiagram, nodeToCopy, copyInfo)
      {
         _viPath = nodeToCopy._viPath;
         _interopVersion = new KeyValuePair<string, string>(nodeToCopy._interopVersion.Key, nodeToCopy._interopVersion.Value);
         _interopServiceName = nodeToCopy._interopServiceName;
         _viConnectorPaneType = nodeToCopy._viConnectorPaneType;
         // The copy gets its own list, so the two nodes never share the name collection.
         _viParameterTerminalNames = nodeToCopy._viParameterTerminalNames.ToList();
      }

      #endregion

      #region copying

      /// <summary>
      /// Copies a node into a new parent node.
      /// </summary>
      /// <param name="newParentNode">the new parent node to copy this node into.</param>
      /// <param name="copyInfo"><see cref="NodeCopyInfo"/> copy information.</param>
      /// <returns>a node copy of the source node</returns>
      protected override Node CopyNodeInto(
         Node newParentNode,
         NodeCopyInfo copyInfo)
      {
         return new VIInteropNode((Diagram)newParentNode, this, copyInfo);
      }
      #endregion

      #region semanticAnalysis

      /// <summary>
      /// This method is used to call the same method in the base class so that the base class can
      /// inject a subgraph to the DFIR if required.
      /// </summary>
      /// <param name="node">the node that needs type propagation.</param>
      /// <param name="typePropagationAccessor">
      /// The <see cref="NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor"/>
      /// to use.
      /// </param>
      /// <param name="cancellationToken">
      /// A CompileCancellationToken containing the information about whether or not an ongoing operation
      /// was cancelled by the user.
      /// </param>
      /// <returns> Task </returns>
      public override async Task DoTypePropagationAsync(
         Node node,
         ITypePropagationAccessor typePropagationAccessor,
         CompileCancellationToken cancellationToken)
      {
         // An empty version name means no LabVIEW was found. Parameter checking below still runs,
         // so parameter errors are reported alongside this one.
         if (string.IsNullOrEmpty(_interopVersion.Key))
         {
            node.SetDfirMessage(LabVIEWNotFound);
         }
         else
         {
            // The install path is joined to the file name with no separator added, so it must
            // already end in a directory separator. For example, a path ending in "\LabVIEW 2015\"
            // gives "\LabVIEW 2015\LabVIEW.exe".
            var interopLabviewExeFile = _interopVersion.Value + "LabVIEW.exe";
            try
            {
               var versionInfo = FileVersionInfo.GetVersionInfo(interopLabviewExeFile).ProductVersion;
               // Only the leading field of ProductVersion counts as the major version. For
               // example, "7.1.0" gives 7, which is flagged as incompatible, and "8.0.1" gives 8,
               // which passes.
               var version = int.Parse(versionInfo.Split('.')[0], CultureInfo.InvariantCulture);
               if (version < 8)
               {
                  this.SetDfirMessage(IncompatibleInteropVersion);
               }
            }
            catch (System.IO.FileNotFoundException)
            {
               // A missing executable is reported only as a warning, so the node still compiles
               // and the launch fails at run time instead.
               this.SetDfirMessage(InteropVersionDoesNotExist);
               // Expected path to interop version does not exist - warn user
            }
         }

         // Display a message to user when the Interop VI error terminals are not wired.
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.ErrorInTerminal);
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.ErrorOutTerminal);
         // An unset connector pane type is taken to mean the VI path could not be resolved, so no
         // parameter terminals are checked.
         if (_viConnectorPaneType != ValriTor.Unset)
         {
            foreach (ValriTor viParameter in _viConnectorPaneType.GetParameters())
            {
               var terminalToBeConnected = this.GetTerminalByName(viParameter.GetName());
               // A Void terminal type means the parameter's type could not be represented on this
               // node.
               if (terminalToBeConnected.DataType == PFTypes.Void)
               {
                  terminalToBeConnected.SetDfirMessage(VIInteropNode.UnsupportedTerminalType);
               }
               else
               {
                  // Input-only parameters carry their rule on the input side, and all others on
                  // the output side. Checking the wrong side would miss the rule that governs the
                  // terminal.
                  var passingRule = viParameter.IsInputOnlyParameter()
                     ? viParameter.GetInputParameterPassingRule()
                     : viParameter.GetOutputParameterPassingRule();
                  // StrictPointerByVal is the passing rule that marks a dynamic dispatch
                  // parameter, which this node rejects.
                  if (passingRule == NIParameterPassingRule.StrictPointerByVal)
                  {
                     terminalToBeConnected.SetDfirMessage(VIInteropNode.DynamicDispatchParameterNotAllowed);
                  }

                  SemanticAnalysisTools.TestTerminalConnectedUsingParameterPassingRule(
                     terminalToBeConnected,
                     passingRule);
               }
            }
         }
         else
         {
            node.SetDfirMessage(VIInteropNode.InvalidVIPath);
         }

         // The base call comes last so that all messages above are set before the base class may
         // inject its subgraph.
         await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      }

      #endregion

      #region decompose
      /// <summary>
      /// Defines whether this PluginNode should be decomposed during the Semantic Analysis process
      /// </summary>
      /// <param name="targetInfo">Target information.</param>
      /// <returns>When to decompose this node.</returns>
      public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
      {
         return DecomposeStrategy.DecomposeDuringBranchDecomposition;
      }

      /// <summary>
      /// Decomposes the PluginNode into simpler functional components.
      /// </summary>
      /// <param name="diagram">The parent diagram on to which the decomposition should be intialized.</param>
      /// <param name="terminalAssociator">Utility method to preserve breakpoint mappings.</param>
      /// <param name="targetInfo">Target platform information.</param>
      /// <param name="cancellationToken">Cancallation token.</param>
      /// <returns>Task representing the decomposition operation.</returns>
      public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
      {
         // The launch call gets a fresh default error rather than this node's error in, so it runs
         // even when upstream code has failed. Its result is merged into the chain below.
         var callInteropVersionNode = CreateMethodCallToLaunchInteropVersion(diagram);
         var interopVersionTerminal = Constant.Create(diagram, _interopVersion.Key, PFTypes.String);
         var interopPathTerminal = Constant.Create(diagram, _interopVersion.Value, PFTypes.String);
         var serviceNameTerminal = Constant.Create(diagram, _interopServiceName, PFTypes.String);
         var errorTerminal = Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error);

         var callInteropVersionNodeInTerminal =
            callInteropVersionNode.GetTerminalByName("interopVersion");
         var callInteropVersionNodeInteropInstallDirTerminal =
            callInteropVersionNode.GetTerminalByName("interopInstallDir");
         var callInteropVersionNodeServiceNameTerminal =
            callInteropVersionNode.GetTerminalByName("serviceName");
         var callInteropVersionNodeErrorInTerminal = callInteropVersionNode.GetTerminalByName("Error in");

         WiringHelpers.WireTogether(
            interopVersionTerminal.OutputTerminal,
            callInteropVersionNodeInTerminal,
            SourceModelIdSource.Generated);
         WiringHelpers.WireTogether(
            interopPathTerminal.OutputTerminal,
            callInteropVersionNodeInteropInstallDirTerminal,
            SourceModelIdSource.Generated);
         WiringHelpers.WireTogether(
            serviceNameTerminal.OutputTerminal,
            callInteropVersionNodeServiceNameTerminal,
            SourceModelIdSource.Generated);
         WiringHelpers.WireTogether(
            errorTerminal.OutputTerminal,
            callInteropVersionNodeErrorInTerminal,
            SourceModelIdSource.Generated);

         // The launch call exposes two error outputs: the node's own error terminal and the
         // in-place "Error" parameter, returned as "Error out". Both are merged so that a failure
         // on either one stops the open and the call.
         var mergeErrorsNode = MergeErrorsNode.Create(diagram, 2);
         WiringHelpers.WireTogether(
            callInteropVersionNode.ErrorOutputTerminal,
            mergeErrorsNode.ErrorInTerminals.First(),
            SourceModelIdSource.Generated);
         WiringHelpers.WireTogether(
            callInteropVersionNode.GetTerminalByName("Error out"),
            mergeErrorsNode.ErrorInTerminals.ElementAt(1),
            SourceModelIdSource.Generated);

         // A strict refnum typed to the connector pane lets the call by reference node wire each
         // VI parameter as its own terminal.
         var strictVIRefnumType =
            DfirTypes.MakeStrictVIRefnum(_viConnectorPaneType);
         var booleanCaseStructure =
            CreateBooleanCaseStructure(diagram);
         // Diagram 0 holds the true case because the selector gives range index 0 the value true.
         var trueDiagram = booleanCaseStructure.Diagrams[0];

         var viRefnumInputTunnel =
            booleanCaseStructure.CreateTunnel(
               Direction.Input,
               TunnelMode.LastValue,
               strictVIRefnumType,
               strictVIRefnumType);
         var viRefnumOutputTunnel =
            booleanCaseStructure.CreateTunnel(
               Direction.Output,
               TunnelMode.LastValue,
               strictVIRefnumType,
               strictVIRefnumType);

         var errorInputTunnel =
            booleanCaseStructure.CreateTunnel(
               Direction.Input,
               TunnelMode.LastValue,
               PFTypes.Error,
               PFTypes.Error);
         var errorOutputTunnel =
            booleanCaseStructure.CreateTunnel(
               Direction.Output,
               TunnelMode.LastValue,
               PFTypes.Error,
               PFTypes.Error);

         // The feedback node carries the VI refnum from the previous run of this code. The case
         // opens a new reference only when the carried refnum is not a valid refnum, so the
         // reference is opened once and then reused.
         CreateVIReferenceFeedbackLogic(
            diagram,
            booleanCaseStructure.Selector,
            strictVIRefnumType,
            viRefnumInputTunnel,
            viRefnumOutputTunnel);

         // output of merge errors -> error input tunnel
         WiringHelpers.WireTogether(
            mergeErrorsNode.ErrorOutTerminal,
            errorInputTunnel.GetOuterTerminal(),
            SourceModelIdSource.Generated);

         // VI ref on false diagram input tunnel -> output tunnel input
         WiringHelpers.WireTogether(
            viRefnumOutputTunnel.GetInnerTerminal(1),
            viRefnumInputTunnel.GetInnerTerminal(1),
            SourceModelIdSource.Generated);

         // if not nan or path or refnum feedback error -> output tunnel input
         WiringHelpers.WireTogether(
            errorOutputTunnel.GetInnerTerminal(1),
            errorInputTunnel.GetInnerTerminal(1),
            SourceModelIdSource.Generated);

         // The application reference uses the same service name that the launch call set up. Both
         // must name the same service, or the open connects to the wrong server or to none.
         var openAppRef = CreateOpenApplicationReference(
            trueDiagram,
            serviceNameTerminal.OutputTerminal,
            errorInputTunnel.GetInnerTerminal(0));
         var openViRef = CreateOpenVIReference(
            trueDiagram,
            openAppRef,
            strictVIRefnumType,
            viRefnumOutputTunnel.GetInnerTerminal(0),
            errorOutputTunnel.GetInnerTerminal(0),
            _viPath);

         // Interop Set Connection
         CreateMethodCallToConfigureInteropConnection(
            trueDiagram,
            openAppRef.ApplicationReferenceTerminal,
            openAppRef.ErrorOutTerminal,
            openViRef.ErrorInTerminal);

         //Call the reference VI
         var callByReferenceNode = CallByReferenceNode.Create(
            diagram,
            _viConnectorPaneType,
            default(CallByReferenceStyles),
            default(CallByReferenceLoadTypes),
            -1,
            diagram.ParentStructure.DfirRoot.BuildSpec);
         // The refnum type is set explicitly so that the call node and the tunnel agree on the
         // strict type.
         callByReferenceNode.RefnumInTerminal.DataType = strictVIRefnumType;
         WiringHelpers.WireTogether(
            viRefnumOutputTunnel.GetOuterTerminal(),
            callByReferenceNode.RefnumInTerminal,
            SourceModelIdSource.Generated);
         WiringHelpers.WireTogether(
            errorOutputTunnel.GetOuterTerminal(),
            callByReferenceNode.ErrorInputTerminal,
            SourceModelIdSource.Generated);

         // Translate error codes from the interop VI.
         var translateErrorsNode = CreateMethodCallToTranslateInteropErrorCodes(
            diagram,
            _viPath,
            this.DfirRoot.UnqualifiedProjectItemName,
            interopVersionTerminal.OutputTerminal,
            callByReferenceNode.ErrorOutputTerminal);
         
         // Need to link the Translate Error node input terminal to this interop node.
         terminalAssociator.AssociateTerminalByName(ErrorInTerminal.Name, translateErrorsNode.ErrorInputTerminal);
         // This node's error in is mapped to both the translate node and the launch node, because
         // the generated chain starts at the launch call.
         terminalAssociator.AssociateTerminalByName(ErrorInTerminal.Name, callInteropVersionNode.ErrorInputTerminal);
         // Need to link the Translate Error node output terminal to this interop node.
         terminalAssociator.AssociateTerminalByName(
            ErrorOutTerminal.Name,
            translateErrorsNode.GetTerminalByName("Error out"));

         // Need to link all the VI parameters to the interop node.
         foreach (string interopVIParameterTerminalName in _viParameterTerminalNames)
         {
            // First throws if a parameter name has no matching terminal on the call node, so the
            // stored names must match the connector pane's parameter names.
            terminalAssociator.AssociateTerminalByName(interopVIParameterTerminalName, callByReferenceNode.Terminals.First(term => term.Name.Equals(interopVIParameterTerminalName)));
         }

         return AsyncHelpers.CompletedTask;
      }

      /// <summary>
      /// Sets the interop connection on an application reference. The refnum is passed to native
      /// code as a UInt32, so it is type cast before the call.
      /// </summary>
      private static void CreateMethodCallToConfigureInteropConnection(Diagram parentDiagram, Terminal appReferenceSourceTerminal, Terminal errorSourceTerminal, Terminal errorSinkTerminal)
      {
         var setRefnumLabVIEWNativeMethodType =
            new NativeMethodTypeBuilder("LabVIEW", "LVAppRefSetInteropConnection", CallingConvention.Cdecl)
            {
               ThreadingRestriction =
                  NativeMethodThreadingRestriction.BetweenInteropTasks,
               ReturnType = PFTypes.Void,
            };

         setRefnumLabVIEWNativeMethodType.AddParameter(
            PFTypes.UInt32,
            "appRefIn",
            NIParameterPassingRule.ByValue,
            NIParameterPassingRule.Inherit);

         var setRefnumLabVIEWMethodInfo = setRefnumLabVIEWNativeMethodType.CreateNativeMethodType();

         // create set ref method callnode
         var refnumCall = MethodCall.CreateWithErrorTerminals(parentDiagram, setRefnumLabVIEWMethodInfo, ExtendedQualifiedName.Empty);

         //App ref to interop refnum
         var tcRefnumTerminalIn = refnumCall.GetTerminalByName("appRefIn");
         // The type is set before the cast is wired so that the cast has a concrete UInt32 target.
         tcRefnumTerminalIn.DataType = PFTypes.UInt32;

         TypeCastPrimitive.CreateAndWire(parentDiagram,
            appReferenceSourceTerminal,
            tcRefnumTerminalIn,
            PFTypes.UInt32);

         // -> set ref method node error in
         WiringHelpers.WireTogether(
            errorSourceTerminal,
            refnumCall.ErrorInputTerminal,
            SourceModelIdSource.Generated);

         WiringHelpers.WireTogether(refnumCall.ErrorOutputTerminal, errorSinkTerminal, SourceModelIdSource.Generated);
      }

      /// <summary>
      /// Builds a two-case structure with a Boolean selector, where case 0 is true and case 1 is
      /// false. Code in this file relies on that order through Diagrams[0] and the inner terminal
      /// indexes.
      /// </summary>
      private static CaseStructure CreateBooleanCaseStructure(Diagram diagram)
      {
         // create case structure
         CaseStructure structure = CaseStructure.Create(diagram);
         structure.CreateDiagram();
         structure.Selector.SetDataType(PFTypes.Boolean);
         structure.Selector.CreateRange(0, CommonModel.DataRange.CreateSingleValueRange(true));
         structure.Selector.CreateRange(1, CommonModel.DataRange.CreateSingleValueRange(false));
         return structure;
      }

      /// <summary>
      /// The feedback output feeds both the refnum test that drives the selector and the case's
      /// refnum input. The case's refnum output goes back into the feedback terminal, closing the
      /// cache loop.
      /// </summary>
      private static void CreateVIReferenceFeedbackLogic(Diagram diagram, CaseSelector viInteropCaseSelector, ValriTor strictVIRefnumType, Tunnel viRefnumInputTunnel, Tunnel viRefnumOutputTunnel)
      {
         var stepOneIsNotANumberOrPathOrRefnumPrimitive =
            CreateIsNotReferenceAndWireToCaseStructure(
               diagram,
               strictVIRefnumType,
               viInteropCaseSelector);
         var viReferenceLastValueFeedbackInputNode =
            FeedbackInputNode.Create(
               diagram,
               false,
               1,
               InitStyle.Wire,
               null,
               strictVIRefnumType);
         viReferenceLastValueFeedbackInputNode.OutputNode.OutputTerminal.DataType = strictVIRefnumType;

         WiringHelpers.WireTogether(
            viReferenceLastValueFeedbackInputNode.OutputNode.OutputTerminal,
            viRefnumInputTunnel.GetOuterTerminal(),
            SourceModelIdSource.Generated);
         WiringHelpers.WireTogether(
            viReferenceLastValueFeedbackInputNode.OutputNode.OutputTerminal,
            stepOneIsNotANumberOrPathOrRefnumPrimitive.NumberOrPathOrRefnumTerminal,
            SourceModelIdSource.Generated);

         // The feedback terminal must carry the same strict refnum type as its output, or the loop
         // will not type check.
         viReferenceLastValueFeedbackInputNode.FeedbackTerminal.DataType = strictVIRefnumType;

         WiringHelpers.WireTogether(
            viRefnumOutputTunnel.GetOuterTerminal(),
            viReferenceLastValueFeedbackInputNode.FeedbackTerminal,
            SourceModelIdSource.Generated);
      }

      /// <summary>
      /// The test primitive outputs true for a refnum that is not valid, such as one that was never
      /// opened. That true value selects the case that opens the reference.
      /// </summary>
      private static IsNotANumberOrPathOrRefnumPrimitive CreateIsNotReferenceAndWireToCaseStructure(
         Diagram diagram,
         ValriTor strictVIRefnumType,
         CaseSelector viInteropCaseSelector)
      {
         var isNotANumberOrPathOrRefnumPrimitive = IsNotANumberOrPathOrRefnumPrimitive.Create(diagram);
         isNotANumberOrPathOrRefnumPrimitive.NumberOrPathOrRefnumTerminal.DataType = strictVIRefnumType;
         isNotANumberOrPathOrRefnumPrimitive.IsNaNOrPathOrRefnumTerminal.DataType = PFTypes.Boolean;

         WiringHelpers.WireTogether(
            isNotANumberOrPathOrRefnumPrimitive.IsNaNOrPathOrRefnumTerminal,
            viInteropCaseSelector.GetOuterTerminal(0),
            SourceModelIdSource.Generated);

         return isNotANumberOrPathOrRefnumPrimitive;
      }

      /// <summary>
      /// Opens the VI reference inside the true case. The strict refnum type is set on both the
      /// type specifier and the output terminals so that the returned reference matches the
      /// connector pane.
      /// </summary>
      private static OpenInteropVIReferenceNode CreateOpenVIReference(
         Diagram trueDiagram,
         OpenApplicationReferencePrimitive openApplicationReference,
         ValriTor strictVIRefnumType,
         Terminal refnumSinkTerminal,
         Terminal errorSinkTerminal,
         string viPath)
      {
         // Convert the VI path string to a path
         var pathToPath = StringToPathPrimitive.Create(trueDiagram);
         var pathString = Constant.Create(trueDiagram, viPath, PFTypes.String);
         WiringHelpers.WireTogether(
            pathString.OutputTerminal,
            pathToPath.StringTerminal,
            SourceModelIdSource.Generated);

         // Open VI reference
         var openVIReference = OpenInteropVIReferenceNode.Create(trueDiagram);
         WiringHelpers.WireTogether(
            openApplicationReference.ApplicationReferenceTerminal,
            openVIReference.ApplicationReferenceTerminal,
            SourceModelIdSource.Generated);
         WiringHelpers.WireTogether(
            pathToPath.PathTerminal,
            openVIReference.VIPathTerminal,
            SourceModelIdSource.Generated);
         openVIReference.TypeSpecifierVIRefnumTerminal.DataType = strictVIRefnumType;
         openVIReference.VIReferenceTerminal.DataType = strictVIRefnumType;
         // The default-valued refnum constant only supplies a type to the specifier terminal. Its
         // value is not used as a reference.
         var viRefnumToTypeCast = Constant.Create(trueDiagram, strictVIRefnumType.CreateDefaultValue(), strictVIRefnumType);
         WiringHelpers.WireTogether(viRefnumToTypeCast.OutputTerminal, openVIReference.TypeSpecifierVIRefnumTerminal, SourceModelIdSource.Generated);
         // Connect app ref and error out to wire
         WiringHelpers.WireTogether(
            openApplicationReference.ErrorOutTerminal,
            openVIReference.ErrorInTerminal,
            SourceModelIdSource.Generated);
         // connect wires to target refnum and error out.
         WiringHelpers.WireTogether(
            openVIReference.VIReferenceTerminal,
            refnumSinkTerminal,
            SourceModelIdSource.Generated);
         WiringHelpers.WireTogether(
            openVIReference.ErrorOutTerminal,
            errorSinkTerminal,
            SourceModelIdSource.Generated);
         return openVIReference;
      }

      /// <summary>
      /// Opens an application reference to the interop version, which was launched on this machine
      /// and is found by service name.
      /// </summary>
      private static OpenApplicationReferencePrimitive CreateOpenApplicationReference(
         Diagram trueDiagram,
         Terminal serviceNameTerminal,
         Terminal errorSourceTerminal)
      {
         // Open App refnum
         var openAppRefPrimitive =
            OpenApplicationReferencePrimitive.Create(trueDiagram);
         // "localhost" is used because the launch call starts the interop version on the local
         // machine.
         var machineName = Constant.Create(trueDiagram, "localhost", PFTypes.String);
         WiringHelpers.WireTogether(
            machineName.OutputTerminal,
            openAppRefPrimitive.MachineNameTerminal,
            SourceModelIdSource.Generated);
         // Setting the terminal to String makes the service name be read as a name rather than as
         // a port number.
         openAppRefPrimitive.PortNumberOrServiceNameTerminal.DataType = PFTypes.String;
         WiringHelpers.WireTogether(
            serviceNameTerminal,
            openAppRefPrimitive.PortNumberOrServiceNameTerminal,
            SourceModelIdSource.Generated);
         WiringHelpers.WireTogether(
            errorSourceTerminal,
            openAppRefPrimitive.ErrorInTerminal,
            SourceModelIdSource.Generated);

         openAppRefPrimitive.ApplicationReferenceTerminal.DataType = VITypes.ApplicationRefnum;
         return openAppRefPrimitive;
      }

      /// <summary>
      /// The four parameters are matched to terminals by name in DecomposeAsync, so renaming any of
      /// them breaks that lookup.
      /// </summary>
      private static MethodCall CreateMethodCallToLaunchInteropVersion(Diagram diagram)
      {
         var launchInteropVersionNativeMethodType =
            new NativeMethodTypeBuilder("LabVIEW", "NCGLaunchInteropVersionAndSetupVIServer", CallingConvention.Cdecl)
            {
               ThreadingRestriction =
                  NativeMethodThreadingRestriction.BetweenInteropTasks,
               ReturnType = PFTypes.Void,
            };

         launchInteropVersionNativeMethodType.AddParameter(
            NativeMethodParameterType.CString,
            "interopVersion",
            NIParameterPassingRule.ByValue,
            NIParameterPassingRule.Inherit);
         launchInteropVersionNativeMethodType.AddParameter(
            NativeMethodParameterType.CString,
            "interopInstallDir",
            NIParameterPassingRule.ByValue,
            NIParameterPassingRule.Inherit);
         launchInteropVersionNativeMethodType.AddParameter(
            NativeMethodParameterType.CString,
            "serviceName",
            NIParameterPassingRule.ByValue,
            NIParameterPassingRule.Inherit);
         // The error parameter is ByValue on input and InPlace on output, so the native routine
         // writes its error back into the same handle.
         launchInteropVersionNativeMethodType.AddParameter(
            NativeMethodParameterType.AdaptToTypePointerToHandle,
            "Error",
            NIParameterPassingRule.ByValue,
            NIParameterPassingRule.InPlace);

         var launchInteropMethodInfo = launchInteropVersionNativeMethodType.CreateNativeMethodType();
         return MethodCall.CreateWithErrorTerminals(diagram, launchInteropMethodInfo, ExtendedQualifiedName.Empty);
      }


      /// <summary>
      /// Creates a method call node which calls the native method NCGTranslateVIInteropError.
      /// </summary>
      /// <param name="diagram">This node is created on this diagram.</param>
      /// <param name="viPath">The VI path takes this string.</param>
      /// <param name="gviName">The GVI name takes this string.</param>
      /// <param name="interopVersionTerminal">The LabVIEW version is fed to this terminal.</param>
      /// <param name="errorSourceTerminal">Receives the error wire that must be connected.</param>
      /// <returns>A method to call for translating the interop errors back into a meaningful error.</returns>
      private static MethodCall CreateMethodCallToTranslateInteropErrorCodes(
         Diagram diagram,
         string viPath,
         string gviName,
         Terminal interopVersionTerminal,
         Terminal errorSourceTerminal)
      {
         var translateInteropErrorCodesNativeMethodType =
            new NativeMethodTypeBuilder("LabVIEW", "NCGTranslateVIInteropError", CallingConvention.Cdecl)
            {
               ThreadingRestriction =
                  NativeMethodThreadingRestriction.BetweenInteropTasks,
               ReturnType = PFTypes.Void,
            };

         translateInteropErrorCodesNativeMethodType.AddParameter(
            NativeMethodParameterType.CString,
            "GVI Name",
            NIParameterPassingRule.ByValue,
            NIParameterPassingRule.Inherit);
         translateInteropErrorCodesNativeMethodType.AddParameter(
            NativeMethodParameterType.CString,
            "VI Path",
            NIParameterPassingRule.ByValue,
            NIParameterPassingRule.Inherit);
         translateInteropErrorCodesNativeMethodType.AddParameter(
            NativeMethodParameterType.CString,
            "Version String",
            NIParameterPassingRule.ByValue,
            NIParameterPassingRule.Inherit);
         // The error is InPlace in both directions, so the translated error replaces the incoming
         // one rather than being copied.
         translateInteropErrorCodesNativeMethodType.AddParameter(
            NativeMethodParameterType.AdaptToTypePointerToHandle,
            "Error",
            NIParameterPassingRule.InPlace,
            NIParameterPassingRule.InPlace);

         var translateInteropErrorCodesNativeMethodValriTor =
            translateInteropErrorCodesNativeMethodType.CreateNativeMethodType();

         // Create the call node & constants
         var translateInteropErrorCodesCall =
            MethodCall.CreateWithErrorTerminals(diagram, translateInteropErrorCodesNativeMethodValriTor, ExtendedQualifiedName.Empty);
         var gviNameConstant =
            Constant.Create(diagram, gviName, PFTypes.String);
         var viPathConstant =
            Constant.Create(diagram, viPath, PFTypes.String);

         // These names must match the names given to AddParameter above, or the terminal lookup
         // fails.
         var gviNameTerminal = translateInteropErrorCodesCall.GetTerminalByName("GVI Name");
         var viPathTerminal = translateInteropErrorCodesCall.GetTerminalByName("VI Path");
         var interopVersionNodeInTerminal =
            translateInteropErrorCodesCall.GetTerminalByName("Version String");
         var translateErrorsLabVIEWErrorInTerminal =
            translateInteropErrorCodesCall.GetTerminalByName("Error in");

         WiringHelpers.WireTogether(
            gviNameConstant.OutputTerminal,
            gviNameTerminal,
            SourceModelIdSource.Generated);
         WiringHelpers.WireTogether(
            viPathConstant.OutputTerminal,
            viPathTerminal,
            SourceModelIdSource.Generated);
         WiringHelpers.WireTogether(
            interopVersionTerminal,
            interopVersionNodeInTerminal,
            SourceModelIdSource.Generated);
         WiringHelpers.WireTogether(
            errorSourceTerminal,
            translateErrorsLabVIEWErrorInTerminal,
            SourceModelIdSource.Generated);
         return translateInteropErrorCodesCall;
      }

      #endregion

      #region properties

      /// <summary>
      /// Returns the error in terminal for this node.
      /// </summary>
      private Terminal ErrorInTerminal => Terminals[0];

      /// <summary>
      /// Returns the error out terminal for this node.
      /// </summary>
      private Terminal ErrorOutTerminal => Terminals[1];
      #endregion
   }
}
