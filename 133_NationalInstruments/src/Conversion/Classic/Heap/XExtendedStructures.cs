using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// XNode
    /// </summary>
    [ClassID(ClassID.XNode)]
    public class XNode : MultiFrameStructure
    {
        /// <summary>
        /// Gets or sets the data loaded from the XControl state.
        /// </summary>
        [HeapTagName(HeapTagName.StateType)]
        [TagDataType(TagDataType.TypeID)]
        public BaseType StateType { get; set; }

        /// <summary>
        /// Gets or sets the data space size.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceOffset { get; set; }

        /// <summary>
        /// Gets or sets the offset to the type info in the data space.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        /// <summary>
        /// Gets or sets the library version
        /// </summary>
        [HeapTagName(HeapTagName.LibraryVersion)]
        [TagDataType(TagDataType.Special0)]
        [SpecialParserType("XnodeLibVersionParser")]
        public Version LibraryVersion { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        [HeapTagName(HeapTagName.DisplayName)]
        [TagDataType(TagDataType.String)]
        public string DisplayName { get; set; }

        /// <summary>
        /// Unimplemented tag - Gets or sets the state in which the node is to be loaded in
        ///  and returns a reference of the node type itself for fluent assignment.
        ///  The binding will do all appropriate initialization regardless of the type of the state data
        ///  including deleting the existing state
        /// </summary>
        /// <remarks>StateData can be any LabVIEW type</remarks>
        [HeapTagName(HeapTagName.StateData)]
        [TagDataType(TagDataType.Special0)]
        [SpecialParserType("XnodeStateData")]
        public object StateData { get; set; }

        /// <summary>
        /// Xflags associated with this node
        /// </summary>
        [HeapTagName(HeapTagName.XFlags)]
        [TagDataType(TagDataType.Int32)]
        public int XFlags { get; set; }

        /// <summary>
        /// Gets or sets the index of the Palette Icon in the node or zero if no palette Icon.
        /// </summary>
        [HeapTagName(HeapTagName.Image)]
        [TagDataType(TagDataType.Int32)]
        public int ImageIndex { get; set; }

        /// <summary>
        /// Element property that represents the path to the child VI of a dynamically dispatchable SubVI.
        /// This is used when the XNode represents a dynamically dispatchable GObject SubVI.
        /// </summary>
        public LVPath TargetFilePath { get; set; }

        /// <inheritdoc />
        public override NationalInstruments.SourceModel.Node ReplaceWithPlaceholderNode(BasicObjectConversionContext context, string originalName, ConversionMessage replacementMessage)
        {
            // The final false argument is passed through unchanged. The placeholder keeps the
            // node's bounds and terminals.
            return context.AddDummyPlaceholderNode(Bounds, (IEnumerable<Terminal>)Terminals, originalName, replacementMessage, false);
        }

        /// <inheritdoc />
        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Xnodes are all conditionally handled in ClassicLabViewTreeAdapter.  The post traversal conversion only happens in CompiledFileRestoration.
            NotImplemented(context, "XNode: \"" + context.OldVirtualInstrument.GetXNodeNameForUniqueId(UniqueID) + "\"");
            // Every XNode that reaches this point is reported as not implemented, with its name
            // looked up by UniqueID.
            return AsyncHelpers.CompletedTask;
        }
    }

    /// <summary>
    /// XNodeExtensions
    /// </summary>
    public static class XNodeExtensions
    {
        /// <summary>
        /// Gets nthe tunnel terminal with the matching Id attribute
        ///  or null if the tunnel is not found.
        /// </summary>
        /// <param name="xNode">xnode to work on</param>
        /// <param name="xTunnelID">tunnel's Id attribute to match</param>
        /// <returns>tunnel matching the tunnel ID</returns>
        public static Terminal GetTerminal(this XNode xNode, string xTunnelID)
        {
            // The result is the first terminal whose tunnel Id matches, and null if none matches.
            // The controller is assumed to be an XTunnel, since the cast result is used without a
            // null check.
            foreach (var terminal in xNode.Terminals)
            {
                {
                    var tunnel = terminal.Controller as XTunnel;
                    if (tunnel.Id == xTunnelID)
                    {
                        return terminal;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the linked file.
        /// </summary>
        /// <param name="xNode">xnode</param>
        /// <returns>linked file path as an Enumerable</returns>
        public static IEnumerable<LVPath> GetLinkedPaths(this XNode xNode)
        {
            var result = new List<LVPath>();

            var heapLinks = xNode.FindAllLinkRefs<HeapToFileLinkRef>();
            foreach (var heapLink in heapLinks)
            {
                // Each link path is resolved against the owning VI's path, so relative links
                // become full paths.
                result.Add(LVPathHelper.Combine(xNode.VI.Path, heapLink.Path));
            }

            return result;
        }
    }
}
