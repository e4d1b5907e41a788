using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;


namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Abstract class to use when converting xnodes to a diagram and generating a sub-VI from that diagram
    /// </summary>
    public abstract class XNodeOutlineDiagramTransformer : XNodeConversionTransformer
    {
        protected virtual DependencyMoc GetDependencyMoc(XNode obj)
        {
            // An XNode anywhere inside a TimeLoop forces its outlined VI to CDL; otherwise it
            // keeps the caller's MOC.
            return obj.Ancestors.OfType<TimeLoop>().Any() ? DependencyMoc.ForceCdl : DependencyMoc.SameMoc;
        }

        /// <summary>
        /// Gets the object dependencies. Returns the dependency for a new VI that the XNode will be converted into. 
        /// </summary>
        /// <param name="obj">Basic object to be converted</param>
        /// <returns>Return dependency to the VI that will be created for this XNode</returns>
        public override IEnumerable<FileDependency> ObjectDependencies(BasicObject obj)
        {
            // The cast throws for any object that is not an XNode.
            XNode xNode = (XNode)obj;

            // The target VI path needs to be set on the xNode for the conversion later on.
            xNode.TargetFilePath = OutlinedXNodeVirtualInstrument.CreatePathFromXNode(obj.VI.Host, xNode);

            // Register the new target VI path with a in-memory file.
            var inMemoryFile = new OutlinedXNodeVirtualInstrument(obj.VI.Host, xNode.TargetFilePath)
            {
                XNode = xNode
            };
            // The path must be registered before the dependency is returned, so the entry manager
            // can open the in-memory file when it resolves that dependency.
            obj.VI.Host.GetSharedExportedValue<ClassicFileManager>().RegisterInMemoryFile(
                xNode.TargetFilePath,
                inMemoryFile);

            // This must match the MOC used in HandleXNodeAsync, or FindEntry uses a different
            // behavior than the one that was registered.
            var dependencyMoc = GetDependencyMoc(xNode);

            yield return new TargetedDependency(
                xNode.TargetFilePath,
                DependencyType.Compile,
                dependencyMoc);
        }

        protected override async Task HandleXNodeAsync(ICluster stateCluster, XNode obj, BasicObjectConversionContext context)
        {
            // In a standalone conversion no sub-VI entry is produced, so the node becomes a
            // placeholder with a message instead.
            if (context.IsStandaloneFileConversion)
            {
                // Convert to an empty node as this cannot be converted inline for standalone VI conversion
                obj.ReplaceWithPlaceholderNode(
                    context,
                    obj.DisplayName,
                    ConversionMessageFactory.NodeNotSupportedForStandaloneVI(obj.DisplayName));
                return;
            }

            var compilationContext = context.ClassicConverter.ConversionEntry;
            var dependencyMoc = GetDependencyMoc(obj);

            // TargetFilePath was set in ObjectDependencies, so that call must have run for this
            // node first.
            var targetEntry = compilationContext.ConversionEntryManager.FindEntry(
                    obj.TargetFilePath,
                    compilationContext.ConversionBehavior.GetSubVIBehavior(dependencyMoc));

            var resolution = new Resolution(context, targetEntry);
            await resolution.CreateMethodCallAsync(
                () => context.ClassicConverter.ResolveConversionEntryFileAsync(targetEntry.Converter, ConversionPhase.ConvertedSignature));
        }

        private class Resolution : ConvertedNodeMethodCallResolution
        {
            private readonly ConversionEntry _subVIEntry;
            private readonly OutlinedXNodeVirtualInstrument _outlinedXNodeVirtualInstrument;

            public Resolution(BasicObjectConversionContext context, ConversionEntry subVIEntry)
                : base(context, ((OutlinedXNodeVirtualInstrument)subVIEntry.ClassicFile).XNode, context.VirtualInstrument.CurrentDiagram)
            {
                _subVIEntry = subVIEntry;
                _outlinedXNodeVirtualInstrument = (OutlinedXNodeVirtualInstrument)_subVIEntry.ClassicFile;
            }

            protected override void ConfigureMethodCall(Envoy envoy, SourceModel.MethodCall methodCall)
            {
                base.ConfigureMethodCall(envoy, methodCall);
                foreach (ITunnel tunnel in ((XNode)OldNode).Tunnels)
                {
                    // Only tunnels whose terminals are wired get a parameter mapping; unwired
                    // tunnels are skipped.
                    if (tunnel.Terminals.Any(t => t.OwnerSignal != null))
                    {
                        // The lookup throws if a wired tunnel has no generated parameter name.
                        string parameterName = this._outlinedXNodeVirtualInstrument.TunnelTerminalNames[(XTunnel)tunnel];
                        SourceModel.NodeTerminal methodParameter = methodCall.GetMethodParameterTerminal(parameterName);
                        Context.TerminalMapping.CreateTerminalMapping(tunnel.OuterTerminal, methodParameter);
                    }
                }

                // Logs where the node went, naming the XNode and the new sub-VI file.
                Context.ErrorLog.LogMessage(
                    ConversionMessageFactory.NodeConvertedToSubVI(
                        ClassicConversionHelpers.GetXNodeNameForUniqueId(
                            this.OldNode.VI,
                            this.OldNode.UniqueID),
                        this._subVIEntry.NextGenFileName));
            }

            /// <summary>
            /// Left empty, so this resolution creates no placeholder node.
            /// </summary>
            protected override void CreatePlaceholder()
            {
            }
        } // End class Resolution
    }
}
