using System;
using System.Drawing;
using System.Linq;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    // Structure for managing zorder position of a control
    /// <summary>
    /// Common stuff for a ZOrder position
    /// </summary>
    [ClassID(ClassID.Part)]
    public abstract class Part : TraversibleObj
    {
        /// <summary>
        /// DDOPartID
        /// </summary>
        [HeapTagName(HeapTagName.PartID)]
        [TagDataType( TagDataType.Int16)]
        public PartID PartID { get; set; }

        /// <summary>
        /// PartOrder
        /// </summary>
        [HeapTagName(HeapTagName.PartOrder)]
        [TagDataType( TagDataType.Int16)]
        public Int16 PartOrder { get; set; }

        /// <summary>
        /// MasterPart
        /// </summary>
        [HeapTagName(HeapTagName.MasterPart)]
        [TagDataType( TagDataType.Int16)]
        public Int16 MasterPart { get; set; }

        /// <summary>
        /// HowGrow flag
        /// </summary>
        [HeapTagName(HeapTagName.HowGrow)]
        [TagDataType(TagDataType.Int16)]
        public Int16 HowGrow { get; set; }

        /// <summary>
        /// Bounds within their immediate container.
        /// </summary>
        [HeapTagName(HeapTagName.Bounds)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// Relative control bounds.
        /// </summary>
        internal Rectangle BoundsRelativeToContainer { get; private set; }


        /// <summary>
        /// Calculates and sets the values of the control RelativeBounds.
        /// </summary>
        internal void CalculateAndSetBoundsRelativeToContainer()
        {
            // This is the absolute bounds relative to the panel origin.
            var controlAbsoluteBounds = GetAbsoluteBounds(Bounds);

            // Ancestors are listed nearest first, and a missing type gives -1.
            int pane_index = Ancestors.ToList().FindIndex(ancestor => ancestor is Pane);
            int datadisplay_index = Ancestors.ToList().FindIndex(ancestor => ancestor is DataDisplay);

            // A nearer data display wins over a pane. The -1 case also enters here, so a data
            // display with no pane above it is used too.
            if (datadisplay_index != -1 && (pane_index == -1 || datadisplay_index < pane_index))
            {
                // A data display ancestor exists here, so this does not yield null.
                DataDisplay tempDataDisplay = Ancestors.OfType<DataDisplay>().FirstOrDefault();
                Rectangle DataDisplayAbsoluteBounds = tempDataDisplay.GetAbsoluteBounds(tempDataDisplay.Bounds);
                // This is the absolute bounds relative to the enclosing data display.
                this.BoundsRelativeToContainer = new Rectangle(controlAbsoluteBounds.X - DataDisplayAbsoluteBounds.X,
                    controlAbsoluteBounds.Y - DataDisplayAbsoluteBounds.Y, controlAbsoluteBounds.Width, controlAbsoluteBounds.Height);
            }
            else
            {
                var pane = Ancestors.OfType<Pane>().FirstOrDefault();

                // If pane is null, the control is in the root. 
                if (null == pane)
                {
                    this.BoundsRelativeToContainer = Bounds;
                }
                else
                {
                    // The pane origin is added so that the result is measured from the pane's
                    // (0,0), not from the panel.
                    controlAbsoluteBounds.Offset(pane.Origin.X, pane.Origin.Y);
                    // This is the absolute bounds relative to (0,0) of the Pane.
                    this.BoundsRelativeToContainer = controlAbsoluteBounds;
                }
            }
        }
    }
}
