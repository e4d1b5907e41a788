using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.Classic.Types;
using BaseTypeConversion = NationalInstruments.Conversion.Classic.Runner.BaseTypeConversion;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// An outlined x-node virtual instrument.
    /// </summary>
    internal class OutlinedXNodeVirtualInstrument : ScriptedVirtualInstrumentBase
    {
        /// <summary>
        /// Initializer that uses the specified composition host to get converter services and the virtual instrument.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="path">The virtual instrument path.</param>
        internal OutlinedXNodeVirtualInstrument(ICompositionHost host, LVPath path) : base(host, path)
        {
            // Both tunnel dictionaries start empty; TunnelTypeConversions is filled only when
            // dependencies are populated.
            TunnelTerminalNames = new Dictionary<XTunnel, string>();
            TunnelTypeConversions = new Dictionary<XTunnel, BaseTypeConversion>();
        }

        /// <summary>
        /// Gets and sets the x-node class.
        /// </summary>
        public XNode XNode { get; set; }

        /// <summary>
        /// Gets the virtual instrument.
        /// </summary>
        public VirtualInstrument VirtualInstrument
        {
            // Throws if XNode has not been set yet, so XNode must be assigned before any member
            // that uses VirtualInstrument.
            get { return (VirtualInstrument)XNode.VI; }
        }

        public Dictionary<XTunnel, string> TunnelTerminalNames { get; private set; }

        internal Dictionary<XTunnel, BaseTypeConversion> TunnelTypeConversions { get; }

        /// <summary>
        /// Creates the path from the XNode using the host to get the composite manager to create the path.
        /// </summary>
        /// <param name="host">The host for the service</param>
        /// <param name="xNode">The X node to use</param>
        /// <returns>Path to the X node.</returns>
        internal static InMemoryFilePath CreatePathFromXNode(ICompositionHost host, XNode xNode)
        {
            // The in-memory file sits in the directory of the owning VI and takes its name from
            // the x-node's unique id, made unique by the file manager so that several x-nodes in
            // one VI do not collide.
            var filename = LongPath.GetFileNameWithoutExtension(ClassicConversionHelpers.GetXNodeNameForUniqueId(xNode.VI, xNode.UniqueID));
            return host.GetSharedExportedValue<ClassicFileManager>().CreateUniqueInMemoryFilePath(filename, xNode.VI.Path.GetDirectoryName());
        }

        /// <summary>
        /// Gets the file type.
        /// </summary>
        public override ClassicFileType FileType
        {
            get { return Host.GetSharedExportedValue<OutlinedXNodeVirtualInstrumentType>(); }
        }

        /// <summary>
        /// Gets the conversion entry configuration.
        /// </summary>
        /// <param name="conversionEntryBuilder">The conversion entry builder.</param>
        /// <returns>The conversion entry configuration.</returns>
        public override ConversionEntryConfiguration GetConversionEntryConfiguration(ConversionEntryBuilder conversionEntryBuilder)
        {
            return new OutlinedXNodeConversionEntryConfiguration(conversionEntryBuilder.ConversionBehavior);
        }

        /// <summary>
        /// Tries to resolve a path.
        /// </summary>
        /// <remarks>
        /// Returns whatever was gives back since it relies on the VI.
        /// </remarks>
        /// <param name="path">The path to the resource.</param>
        /// <param name="resolvedPath">The resolved path.</param>
        /// <returns><c>true</c> if the path was resolved successfully.</returns>
        public override bool TryResolvePath(LVPath path, out LVPath resolvedPath)
        {
            // Paths are resolved against the owning VI, since the outlined x-node has no location
            // of its own on disk.
            return VirtualInstrument.TryResolvePath(path, out resolvedPath);
        }

        /// <summary>
        /// Resolves path relative to Xnode's virtual instrument. If it cannot resolve the path simply return the same path.
        /// </summary>
        /// <param name="path">The path to be resolved.</param>
        /// <returns>The resolved path.</returns>
        [System.Obsolete("Use TryResolvePath instead.")]
        public override LVPath ResolvePath(LVPath path)
        {
            return base.ResolvePath(path);
        }

        /// <summary>
        /// Populates the dependencies
        /// </summary>
        protected override FileDependenciesSet DoPopulateDependencies()
        {
            var dependencies = new HashSet<FileDependency>();
            // Collects dependencies from every object in this x-node's diagram; the HashSet drops
            // duplicates that several nodes share.
            BasicObjectHeapTraverser.Traverse(VirtualInstrument.XNodeDiagrams[XNode], o => dependencies.AddRange(VirtualInstrument.CreateDependenciesFromNode(o)));

            foreach (var tunnel in XNode.Tunnels.OfType<XTunnel>())
            {
                // Tunnel types are fully resolved here and the conversions cached per tunnel, so
                // the converter can reuse them instead of resolving again; their type dependencies
                // join the file's dependency set.
                var typeConversion = BaseTypeConversion.CreateTypeConversion(VirtualInstrument.Host, ConversionPhase.ConvertingSignature, tunnel.Type, TypeResolutionOptions.FullyResolve);
                dependencies.AddRange(typeConversion.Dependencies);
                TunnelTypeConversions[tunnel] = typeConversion;
            }

            return new StaticFileDependenciesSet(dependencies.ToArray());
        }

        /// <summary>
        /// Conversion entry configuration for an outlined X node.
        /// </summary>
        private class OutlinedXNodeConversionEntryConfiguration : ScriptedVirtualInstrumentBaseConversionEntryConfiguration
        {
            public OutlinedXNodeConversionEntryConfiguration(IVIConversionBehavior conversionBehavior) : base(conversionBehavior)
            {
            }

            /// <summary>
            /// Gets the component descriptor when the conversion entry builder is available.
            /// </summary>
            /// <param name="conversionEntryBuilder">The conversion entry builder.</param>
            /// <returns>The component descriptor for the conversion entry.</returns>
            public override ComponentElementDescriptor GetComponentDescriptor(ConversionEntryBuilder conversionEntryBuilder)
            {
                // When the owning VI names a single dependent file entry for this builder, that
                // entry supplies the component descriptor, so the x-node is placed in the same
                // component as it; otherwise the default applies.
                var depedentFileConvEntryBuilder = ((OutlinedXNodeVirtualInstrument)conversionEntryBuilder.File).VirtualInstrument.FindSingleDependentFileConversionEntryBuilder(conversionEntryBuilder);
                if (depedentFileConvEntryBuilder != null)
                {
                    return depedentFileConvEntryBuilder.ConversionEntryConfiguration.GetComponentDescriptor(depedentFileConvEntryBuilder);
                }
                return base.GetComponentDescriptor(conversionEntryBuilder);
            }

            /// <summary>
            /// Gets the conversion entry services.
            /// </summary>
            /// <param name="conversionEntry">The conversion entry.</param>
            /// <returns>An enumerable of the services for the ConversionEntry.</returns>
            public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry)
            {
                // Each conversion entry gets its own converter as its only service.
                return
                    new OutlinedXNodeVirtualInstrumentConverter(conversionEntry.Host, conversionEntry).ToEnumerable<object>();
            }
        }
    }
}
