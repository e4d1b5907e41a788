/*
 * An abstract dataflow node whose single output terminal carries a reference to a front-panel
 * control, typed from its proxy information. The constructors register the node with an optional
 * DataItem's DependentNodes, and RecursivelyDisconnectReferencesOutsideParent removes it again, so
 * the DataItem's dependents track the node's lifetime in the graph. Each type propagation pass
 * fetches a runtime id for ControlSourceId. When the DataItem's type has changed since it was last
 * seen, the pass rebuilds ProxyInformation from the DataItem's first binding. It then types the
 * output and raises messages for unplaced controls and inline-into-caller roots.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.VI.Dfir
{
    public abstract class StaticControlReferenceNode : PluginNode
    {
        /// <summary>
        /// The primitive type name the static control reference nodes are registered under.
        /// </summary>
        public const string StaticControlReferenceNodeCategory = nameof(StaticControlReferenceNode);

        private readonly bool _isPointingToUnplacedControl;
        private readonly ICompositionHost _host;
        /// <summary>
        /// The DataItem type recorded at construction, copy or the last rebuild of
        /// ProxyInformation; propagation compares against it so the proxy information is rebuilt
        /// only when the type actually changes.
        /// </summary>
        private ValriTor _dataItemOldType;

        protected ControlReferenceProxyTypeInformation ProxyInformation { get; set; }

        /// <summary>
        /// Assigned on every propagation pass; a copy inherits the source's value, so until its
        /// first pass a copy reports the source's id while a newly constructed node reports zero.
        /// </summary>
        public uint RuntimeId { get; private set; }
        protected ContentId ControlSourceId { get; }
        public DataItem DataItem { get; }

        /// <summary>
        /// proxyInformation must not be null, and the Verifier call enforces this; dataItem may be
        /// null, in which case nothing is registered and propagation skips the type-change check.
        /// </summary>
        protected StaticControlReferenceNode(Node parentNode, ControlReferenceProxyTypeInformation proxyInformation, DataItem dataItem, ICompositionHost host, ContentId controlSourceId, bool isPointingToUnplacedControl)
            : base(parentNode, _terminalData)
        {
            Verifier.VerifyArgumentIsNotNull(proxyInformation, "proxyInformation");

            ProxyInformation = proxyInformation;

            if (dataItem != null)
            {
                DataItem = dataItem;
                // Adding this node to the DataItem's dependents is undone in
                // RecursivelyDisconnectReferencesOutsideParent; code that adds a new registration
                // path must keep the two in step.
                DataItem.DependentNodes.Add(this);
                _dataItemOldType = dataItem.DataType;
            }

            _host = host;
            ControlSourceId = controlSourceId;
            _isPointingToUnplacedControl = isPointingToUnplacedControl;
        }

        protected StaticControlReferenceNode(Node parentNode, StaticControlReferenceNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            ProxyInformation = nodeToCopy.ProxyInformation;
            if (nodeToCopy.DataItem != null)
            {
                // A copy placed under the same DfirRoot shares the source's DataItem; a copy
                // placed under a different root uses the DataItem that copyInfo maps it to, so it
                // never points at an item of another root.
                DataItem = parentNode.DfirRoot != nodeToCopy.DfirRoot ? nodeCopyInfo.GetMappingFor(nodeToCopy.DataItem) : nodeToCopy.DataItem;

                DataItem.DependentNodes.Add(this);
                _dataItemOldType = DataItem.DataType;
            }

            _host = nodeToCopy._host;
            ControlSourceId = nodeToCopy.ControlSourceId;
            RuntimeId = nodeToCopy.RuntimeId;
            _isPointingToUnplacedControl = nodeToCopy._isPointingToUnplacedControl;
        }

        protected override void RecursivelyDisconnectReferencesOutsideParent()
        {
            DataItem?.DependentNodes.Remove(this);
            base.RecursivelyDisconnectReferencesOutsideParent();
        }

        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The id is fetched again each pass from the root's panel id generator, keyed by
            // ControlSourceId, so it follows the root the node currently sits in.
            RuntimeId = DfirRoot.GetPanelIdGeneratorForRuntime().CreateOrGetIdForContent(ControlSourceId);

            // Need to check whether the DataItem type has changed so that we can update the ProxyInfo as a result
            if (DataItem != null && DataItem.DataType != _dataItemOldType)
            {
                // Recording the new type before rebuilding means a later pass with the same type
                // leaves ProxyInformation alone.
                _dataItemOldType = DataItem.DataType;
                // Anything other than exactly one binding is reported, but processing continues
                // and uses the first binding; with zero bindings the proxy information is kept.
                if (!DataItem.BindingInfo.Count.Equals(1))
                {
                    this.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, VIUserMessage.MoreThanOneControlBindingToDataItemNotAllowed);
                }

                if (DataItem.BindingInfo.Count > 0)
                {
                    var moderator = DataItem.BindingInfo.First().Moderator;
                    // The binding behaviour is built from the DataItem's current type, diagram
                    // adaptation, buffer size and latching settings, and the first binding's
                    // moderator turns it into new proxy information.
                    var bindingBehavior = new PropertyBindingBehavior(DataItem.DataType, DataItem.AdaptToDiagramType, DataItem.BufferSize, DataItem.IsLatched);

                    ProxyInformation = moderator.GetControlReferenceProxyInformation(bindingBehavior);
                }
            }

            // The output is retyped on every pass, from either the constructor's proxy information
            // or the rebuilt one.
            Terminals.First().DataType = ProxyInformation.ProxyValriTor;

            if (_isPointingToUnplacedControl)
            {
                this.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, VIUserMessage.ControlReferenceNodePointingToUnplacedControl);
            }

            if (this.IsEnabled())
            {
                // Disabled nodes skip this, so only an enabled reference marks the root as needing
                // front panel updates.
                DfirRoot.SetRequiresFrontPanelUpdates();
            }

            if (DfirRoot.InlineIntoCaller)
            {
                this.SetDfirMessage(CommonNodeUserMessages.IncompatibleNodeWithInlineIntoCaller);
            }

            return AsyncHelpers.CompletedTask;
        }

        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// The output starts as SolvaNia.Void; propagation replaces it with the proxy type before
        /// the node is used.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "control reference",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Void,
            },
        };
    }
}
