/*
 * Resolves a converted call to a VI named by a qualified target, building on the shared
 * method-call resolution for converted nodes. The resolution is always bound to the VI's current
 * diagram, and instrument-use nodes with a grow view switch the call to list view. When the call
 * is configured, the base setup runs first and the old node's terminals are then mapped onto the
 * method call through the supplied mapper, unless the call has no terminals. CreatePlaceholder
 * replaces the old node with a placeholder that carries the subVI resolution error message for the
 * target's user-visible name.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Node = NationalInstruments.Conversion.Classic.Heap.Node;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    // Internal class - See 'InternalExports.cs'
    internal class VICallResolution : ConvertedNodeMethodCallResolution
    {
        /// <summary>
        /// Qualified name of the called VI; protected so subclasses can read it, and its
        /// user-visible form goes into the placeholder's error message.
        /// </summary>
        protected readonly QualifiedName _target;
        /// <summary>
        /// Mapper handed to CreateTerminalMappingForNode when the method call is configured.
        /// </summary>
        readonly INodeTerminalMapper _nodeTerminalMapper;

        public VICallResolution(BasicObjectConversionContext context, Node oldNode, QualifiedName target, INodeTerminalMapper nodeTerminalMapper) :
            base(context, oldNode,
                 // A VI call resolution's converted node can only reside on the master block diagram
                 context.VirtualInstrument.CurrentDiagram)
        {
            _target = target;
            _nodeTerminalMapper = nodeTerminalMapper;

            // List view is turned on only for instrument uses with a non-null GrowViewObj; other
            // nodes keep the base setting.
            if (oldNode is InstrumentUse && ((InstrumentUse)oldNode).GrowViewObj != null)
                UseListView = true;
        }

        protected override void ConfigureMethodCall(Envoy envoy, MethodCall methodCall)
        {
            base.ConfigureMethodCall(envoy, methodCall);
            // Runs after the base configuration, so the mapping sees the method call's terminals
            // as the base left them.
            DoTerminalMapping(Context, OldNode, methodCall, _nodeTerminalMapper);
        }

        protected override void CreatePlaceholder()
        {
            string name = _target.ToUserVisibleString();

            var buildSpecScope = Context.VirtualInstrument.VirtualInstrumentDefinition.ElementServices.ReferencingEnvoy.GetOwningBuildSpecificationScope();
            var scopeName = ((IQualifiedScopeService)buildSpecScope).Envoy.Name.ToUserVisibleString();
            var message = ConversionMessageFactory.ErrorResolvingSubVI(name);

            // Instrument uses are named after the file of their linked path resolved against the
            // calling VI, without the extension, e.g. a link to Foo.vi gives Foo. Other nodes use
            // their runtime type name.
            var placeholderName = OldNode is InstrumentUse ? ((InstrumentUse)OldNode).VI.ResolvePath(((InstrumentUse)OldNode).Linkref.Path).GetFileNameWithoutExtension() : OldNode.GetType().Name;
            OldNode.ReplaceWithPlaceholderNode(this.Context, placeholderName, message);
        }

        static void DoTerminalMapping(BasicObjectConversionContext context, Node oldNode, MethodCall methodCall, INodeTerminalMapper nodeTerminalMapper)
        {
            // A method call with no node terminals gets no mapping for the old node.
            if (!methodCall.NodeTerminals.IsEmpty())
            {
                context.TerminalMapping.CreateTerminalMappingForNode(oldNode, methodCall, nodeTerminalMapper);
            }
        }
    }
}
