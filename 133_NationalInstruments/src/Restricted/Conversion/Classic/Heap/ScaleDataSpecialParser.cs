/*
 * Reads graph scale records into ScaleData objects. Parse is overridden to wrap the inherited
 * single-record parse in HeapParser.ParseArray, so one call yields the array form, and each
 * element's tags go through HandleTagCore. The tag numbers come from the private ScaleDataTags
 * enum, so that enum's member order defines which tag fills which field.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// ScaleDataSpecialParse class.
    /// </summary>
    [Export("ScaleDataSpecialParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class ScaleDataSpecialParser : SpecificObjectParser<ScaleData>
    {
        /// <summary>
        /// Handle Core Tag.
        /// </summary>
        /// <param name="parser">ITagParser.</param>
        /// <param name="value">ScaleData value.</param>
        protected override void HandleTagCore(ITagParser parser, ScaleData value)
        {
            // Tags with no case fall out of the switch without effect, leaving the value
            // untouched.
            switch (parser.Name)
            {
                case (int)ScaleDataTags.PartID:
                    value.PartID = parser.GetInt16();
                    break;
                case (int)ScaleDataTags.PartOrder:
                    value.PartOrder = parser.GetInt16();
                    break;
                case (int)ScaleDataTags.Flags:
                    // The Int32 is cast to ScaleDataFlags without a check, so undefined bits are
                    // kept as read.
                    value.ScaleFlags = (ScaleDataFlags)parser.GetInt32();
                    break;
                case (int)ScaleDataTags.GridMaxColor:
                    value.GridMaxColor = parser.GetColor();
                    break;
                case (int)ScaleDataTags.GridMinColor:
                    value.GridMinColor = parser.GetColor();
                    break;
                case (int)ScaleDataTags.GridMaxLineStyle:
                    value.MaxLineStyle = parser.GetInt16();
                    break;
                case (int)ScaleDataTags.GridMinLineStyle:
                    value.MinLineStyle = parser.GetInt16();
                    break;
                case (int)ScaleDataTags.ScaleRect:
                    // ScaleRect is the only tag read as a rectangle; the other fields are Int16
                    // values, an Int32 flag set or colors.
                    value.ScaleRectangle = parser.GetRectangle();
                    break;
                case (int)ScaleDataTags.Port:
                    value.DataPort = parser.GetInt16();
                    break;
                case (int)ScaleDataTags.ScaleFlavor:
                    value.ScaleFlavor = parser.GetInt16();
                    break;
            }
        }

        /// <summary>
        /// Handled Tags.
        /// </summary>
        protected override IEnumerable<int> HandledTags
        {
            get
            {
                yield return (int)ScaleDataTags.PartID;
                yield return (int)ScaleDataTags.PartOrder;
                yield return (int)ScaleDataTags.Flags;
                yield return (int)ScaleDataTags.GridMaxColor;
                yield return (int)ScaleDataTags.GridMinColor;
                yield return (int)ScaleDataTags.GridMaxLineStyle;
                yield return (int)ScaleDataTags.GridMinLineStyle;
                yield return (int)ScaleDataTags.ScaleRect;
                yield return (int)ScaleDataTags.Port;
                yield return (int)ScaleDataTags.ScaleFlavor;
                yield return (int)TagName.End;
            }
        }

        /// <summary>
        /// Parse
        /// </summary>
        /// <param name="data">data.</param>
        /// <param name="tagParser">ITagParser.</param>
        /// <returns>Parsed ScaleData</returns>
        public override object Parse(object data, ITagParser tagParser)
        {
            // The lambda calls base.Parse, not this override, so each element is parsed as a
            // single record and the call does not recurse into another array read. The cast throws
            // InvalidCastException if that result is not a ScaleData.
            return HeapParser.ParseArray(() => (ScaleData)base.Parse(data, tagParser), tagParser, this.SystemTags);
        }

        /// <summary>
        /// ScaleDataTags.
        /// </summary>
        private enum ScaleDataTags
        {
            /// <summary>
            /// Members take implicit values from 0: PartID is 0, Flags is 2 and ScaleFlavor is 9.
            /// These numbers are compared against parser.Name, so reordering or inserting a member
            /// changes which tag fills which field.
            /// </summary>
            PartID,
            PartOrder,
            Flags,
            GridMaxColor,
            GridMinColor,
            GridMaxLineStyle,
            GridMinLineStyle,
            ScaleRect,
            Port,
            ScaleFlavor,
        }
    }
}
