/*
 * Knob heap object that adds outer and inner radius tags to the slide it extends and replaces the
 * visible bounds with a box built from its scale and housing parts.
 */
using System;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.StdKnob)]
    public class StdKnob : StdSlide
    {
        #region Properties

        [HeapTagName(HeapTagName.OuterR)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int OuterR { get; set; }

        [HeapTagName(HeapTagName.InnerR)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int InnerR { get; set; }

        #endregion Properties

        #region Protected Methods

        /// <summary>
        /// Takes the smaller X and Y of the scale and housing parts, offset by the
        /// container-relative bounds, and makes a square as wide as their largest height or width.
        /// Falls back to the base bounds when either part is missing.
        /// </summary>
        protected override SMRect VisibleCurrentGenBounds
        {
            get
            {
                var relativeBounds = BoundsRelativeToContainer;
                // Each lookup takes the first child Part with the matching PartID, so later
                // duplicates are not considered.
                var scale = Children.FirstOrDefault(f => f is Part && (f as Part).PartID == PartID.Scale) as Part;
                var housing = Children.FirstOrDefault(f => f is Part && (f as Part).PartID == PartID.Housing) as Part;

                if ((scale != null) && (housing != null))
                {
                    var x = Math.Min(scale.Bounds.X, housing.Bounds.X) + relativeBounds.X;
                    var y = Math.Min(scale.Bounds.Y, housing.Bounds.Y) + relativeBounds.Y;
                    float width = Math.Max(Math.Max(scale.Bounds.Height, housing.Bounds.Height), Math.Max(scale.Bounds.Width, housing.Bounds.Width));
                    float height = width;
                    if (Style == VIObjectStyle.Meter || Style == VIObjectStyle.MeterClassic)
                    {
                        // Meter styles keep the width but shorten the height, e.g. width 100 gives
                        // (100 + 60) / 2 = 80.
                        height = (width + 60f) / 2f;
                    }

                    return new SMRect(x, y, width, height);
                }

                return base.VisibleCurrentGenBounds;
            }
        }

        #endregion Protected Methods
    }
}
