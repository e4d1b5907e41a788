/*
 * Diagram node that calls another diagram through its selected call target. When not parsing, Init
 * copies the target's initiation interval, execution time and clock frequency; otherwise it uses
 * fixed defaults. OnExportsChangedAsync recopies these values when the target's properties change.
 * CreateDfir turns the node into a SubdiagramNode, attaching an error when the target is missing
 * or runs at a faster clock than the calling diagram. Token counts per terminal come first from
 * the diagram model and otherwise from the method signature cache.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using SMNode = NationalInstruments.SourceModel.Node;
using DfirNode = NationalInstruments.Dfir.Node;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Services;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using dfir = NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations.DspDiagramDfirUtilities;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    public class DspMethodCall : BaseMethodCall, IMultipleRateNode, IDspNodeDfirGenerator, IAdornerOptions
    {
        /// <summary>
        /// Reentrancy flag for OnExportsChangedAsync. It is set while a call is in progress so that
        /// nested notifications are ignored.
        /// </summary>
        private bool _inOnExportsChanged;

        #region Constants
        //This is used in the save file. Don't change it unless you mean to break compatibility with saved files.
        private const string ElementName = "DspMethodCall";
        /// <summary>
        /// Used for both interval and time whenever the node is parsed or has no subdiagram target.
        /// </summary>
        private const int DefaultInitiationInterval = 1;
        private const int DefaultExecutionTime = 1;
        #endregion

        /// <summary>
        /// Reported through SpecificKind as this node's kind identifier.
        /// </summary>
        public const string UniqueId = "NI.LabVIEW.DspDiagram:MethodCall";

        /// <summary>
        /// Static constructor (factory method) used during parsing
        /// </summary>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static DspMethodCall Create(IElementCreateInfo elementCreateInfo)
        {
            // Entry point used by the XML parser for elements with this name and namespace; Init
            // receives the parse info.
            var dspMethodCall = new DspMethodCall();
            dspMethodCall.Init(elementCreateInfo);
            return dspMethodCall;
        }

        protected override void Init(IElementCreateInfo info)
        {
            // Values are copied from the target only for newly created nodes that already have a
            // subdiagram target. Parsed nodes and nodes without a target take the defaults.
            if (!info.ForParse && SubdiagramCallService != null)
            {
                InitiationInterval = SubdiagramCallService.InitiationInterval.MaximumValue;   // shortcut the normal get, which would do extra checks for bad Diagrams
                ExecutionTime = SubdiagramCallService.ExecutionTime.MaximumValue;               // shortcut the normal get, which would do extra checks for bad Diagrams
                DesignClockFrequencyHertz = SubdiagramCallService.DesignClockFrequencyHertz;
            }
            else
            {
                InitiationInterval = DefaultInitiationInterval;
                ExecutionTime = DefaultExecutionTime;
                // Math.Pow(10, 6) cast to uint is 1,000,000, so the default is 40 × 1,000,000 =
                // 40,000,000 Hz.
                DesignClockFrequencyHertz = 40 * (uint)Math.Pow(10, 6);
            }
            // The timing values are assigned before base.Init runs.
            base.Init(info);
        }

        /// <summary>
        /// Equivalent to the DspDiagram namespace, but specialized for DspMethodCall.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);

        /// <summary>
        /// Null when nothing is selected or the selected target is not an ISubdiagramTarget;
        /// CreateDfir tests for this.
        /// </summary>
        public ISubdiagramTarget SubdiagramCallService => SelectedMethodCallTarget as ISubdiagramTarget;

        public int ExecutionTime { get; set; }

        public int InitiationInterval { get; set; }

        public ulong DesignClockFrequencyHertz { get; set; }

        public override string SpecificKind => UniqueId;

        public override async Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // A notification that arrives while an earlier one on this node is still running,
            // including one raised from inside the awaited base call, is dropped.
            if (_inOnExportsChanged)
            {
                return;
            }
            try
            {
                _inOnExportsChanged = true;
                await base.OnExportsChangedAsync(envoy, data);
                // Only property-change notifications refresh the timing values; other export
                // changes pass through to the base call alone.
                if (data.IsForPropertyChange)
                {
                    InitiationInterval = SubdiagramCallService.InitiationInterval.MaximumValue;     // shortcut the normal get, which would do extra checks for bad Diagrams
                    ExecutionTime = SubdiagramCallService.ExecutionTime.MaximumValue;               // shortcut the normal get, which would do extra checks for bad Diagrams
                    DesignClockFrequencyHertz = SubdiagramCallService.DesignClockFrequencyHertz;
                }
            }
            finally
            {
                // Cleared in finally so an exception from the base call does not leave the node
                // ignoring every later notification.
                _inOnExportsChanged = false;
            }
        }

        /// <summary>
        /// True when the owning definition is not a DspDiagramModel, or when its clock is slower
        /// than the subdiagram's. For example, a 40 MHz diagram calling a 100 MHz subdiagram gives
        /// true. This requires SubdiagramCallService to be non-null, which CreateDfir checks before
        /// calling it.
        /// </summary>
        private bool HasClockMismatchError()
        {
            var dspDiagramModel = Definition as DspDiagramModel;
            return dspDiagramModel == null || dspDiagramModel.DesignClockFrequencyHertz < SubdiagramCallService.DesignClockFrequencyHertz;
        }

        public DfirNode CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            var methodCallTarget = SelectedMethodCallTarget;

            // With a selected target, the name comes from that target's qualified name. Otherwise
            // it is built from Target and the runtime name of the owning root.
            var extendedQualifiedName = methodCallTarget != null
                                            ? NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(
                                                methodCallTarget.QualifiedTarget)
                                            : ExtendedQualifiedName.CreateDefinitionName(Target, owningDiagram.DfirRoot.Name.OwningComponentRuntimeName);

            var targetBuildSpec = NationalInstruments.Dfir.MethodCall.GetTargetBuildSpec(NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(extendedQualifiedName), owningDiagram.DfirRoot);

            // The node is created before any checks so that error messages can be attached to it.
            var node = SubdiagramNode.Create(
                owningDiagram,
                MethodType,
                extendedQualifiedName,
                targetBuildSpec,
                Terminals);

            if (SubdiagramCallService == null)
            {
                // A missing target ends generation here, and actor attributes are never
                // initialized on the node.
                DfirMessageHelper.SetDfirMessage(node, new DfirMessage(
                                                           NationalInstruments.SourceModel.MessageSeverity.Error,
                                                           DspDiagramMessages.DfirGeneratorTransformCategory,
                                                           DspDiagramErrorMessage.SubdiagramNotFound));
                return node;
            }
            else if (HasClockMismatchError())
            {
                // A clock mismatch is reported but does not stop generation; actor attributes are
                // still initialized below.
                DfirMessageHelper.SetDfirMessage(node, new DfirMessage(
                                                           NationalInstruments.SourceModel.MessageSeverity.Error,
                                                           DspDiagramMessages.DfirGeneratorTransformCategory,
                                                           DspDiagramErrorMessage.SubdiagramHasClockMismatchError));
            }

            dfir.InitializeActorAttributes(node, this);
            return node;
        }

        /// <summary>
        /// Non-function method types always get the static default. Function types look up the port
        /// by the terminal's description and fall back to the default when the lookup returns null.
        /// </summary>
        private ITokenCount TokenCountInterfaceForTerminal(NodeTerminal nodeTerminal)
        {
            if (!MethodType.IsFunction())
            {
                return StaticTokenCount.Default;
            }
            var tokenCountInterface = DspSignatureCacheMethodType.GetPortTokenCount(MethodType, nodeTerminal.Description);
            return tokenCountInterface ?? StaticTokenCount.Default;
        }

        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            var dspModel = DspDiagramHelpers.GetModel(nodeTerminal);
            if (dspModel != null)
            {
                // A count already calculated by the model takes precedence over the signature's
                // maximum value.
                return dspModel.HasCalculatedTokenCount(nodeTerminal)
                    ? dspModel.GetDisplayTokenCount(nodeTerminal)
                    : TokenCountInterfaceForTerminal(nodeTerminal).MaximumValue;
            }

            // Used when the terminal has no DSP diagram model.
            return StaticTokenCount.DefaultValue;
        }

        /// <summary>
        /// Dependency that resolves the called target through the first SubdiagramCallService on
        /// the target envoy, or null when there is none.
        /// </summary>
        class DspToDspMethodCallDependency : MethodCallDependency
        {
            internal DspToDspMethodCallDependency(DspMethodCall methodCall)
                : base(methodCall)
            {
            }

            protected override IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
            {
                return target.QueryService<SubdiagramCallService>().FirstOrDefault();
            }
        }

        protected override NationalInstruments.SourceModel.Dependency CreateDependency()
        {
            return new DspToDspMethodCallDependency(this);
        }

        public bool IsParameterTerminal(NodeTerminal terminal)
        {
            // Only function method types can have parameter ports; the port is matched by the
            // terminal's description.
            return MethodType.IsFunction() && DspSignatureCacheMethodType.IsParameterPort(MethodType, terminal.Description);
        }
    }
}
