/*
 * Converts a cluster-like front panel object that carries a connector pane, key mappings and a
 * foreground color. The base pre-traversal is skipped, and only the pane hierarchy, when present,
 * is traversed as a child. After traversal, a message is logged if key bindings are present, since
 * they are not converted.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.SuperCluster)]
    public class SuperCluster : StdCluster
    {
        #region Conversion Method Overrides

        /// <summary>
        /// Returns at once, so none of the base cluster's pre-traversal work runs for this object.
        /// </summary>
        internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Yields nothing when PaneHierachy is null, so no children are traversed in that case.
        /// </summary>
        internal override IEnumerable<BasicObject> Children
        {
            get
            {
                if (this.PaneHierachy != null)
                    yield return this.PaneHierachy;
            }
        }

        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Key bindings are not carried over; a single message is logged whatever the number of
            // bindings. Nothing is logged when KeyMappings is not set.
            if (KeyMappings != null && KeyMappings.Bindings.Count > 0)
                context.ErrorLog.LogMessage(ConversionMessageFactory.ControlKeyBindingNotSupported());
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Empty override, so the base class's post-parse handling does not run for this object.
        /// </summary>
        internal override void OnBinaryParsingFinished() { }
        #endregion // Conversion Method Overrides

        #region Heap Tag Properties

        [HeapTagName(HeapTagName.ConnectorPane)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObjectNoOwner)]
        public ConnectorPane ConnectorPane { get; set; }

        [HeapTagName(HeapTagName.KeyMappings)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public KeyMapList KeyMappings { get; set; }

        [HeapTagName(HeapTagName.ForeColor)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.DColor)]
        public Color ForeColor { get; set; }
        #endregion // Heap Tag Properties
    }

}
