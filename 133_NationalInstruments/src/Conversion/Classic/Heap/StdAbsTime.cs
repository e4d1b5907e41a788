/*
 * Describes an absolute-time display read from the heap, with its minimum and maximum times read
 * through a named special parser, and shapes how it becomes a target control. Timestamp-typed
 * controls are created as a timestamp text box, and other types go to the base creation. After
 * base configuration, a timestamp text box gets fixed limits that overwrite any range the base
 * step set.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.StdAbsTime)]
    public class StdAbsTime : DataDisplay
    {
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        [HeapTagName(HeapTagName.AbsTimeMin)]
        [TagDataType(TagDataType.Special0)]
        [SpecialParserType("Time128Parser")]
        public PrecisionDateTime Min { get; set; }

        [HeapTagName(HeapTagName.AbsTimeMax)]
        [TagDataType(TagDataType.Special0)]
        [SpecialParserType("Time128Parser")]
        public PrecisionDateTime Max { get; set; }

        internal override SMTextAlignment TextAlignment
        {
            // Alignment comes from the text mode of the NumText part's label. It falls back to the
            // base alignment when that part is missing or is not a Label.
            get { return (FindPart(PartID.NumText) as Label)?.Text.Mode.GetTextAlignment() ?? base.TextAlignment; }
        }

        /// <summary>
        /// Creates an associated control of the given type in LabVIEW NXG
        /// </summary>
        /// <returns> control creation task.</returns>
        protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            if (controlContext.ControlDataType.IsTimestamp())
            {
                // A completed task holding a new text box model is returned, so timestamp types
                // never reach the base creation path.
                return Task.FromResult(new ControlCreationResult(TimeStampTextBoxModel.Create(ElementCreateInfo.ForNew)));
            }

            return base.CreateControlAsync(context, controlContext);
        }

        protected override async Task ConfigureControlAsync(BasicObjectConversionContext context, VisualModel visualModel, IControlContext controlContext)
        {
            // Base configuration runs first, so the limits below are the last values written to
            // the model.
            await base.ConfigureControlAsync(context, visualModel, controlContext);

            if (visualModel is TimeStampTextBoxModel timestampVisual)
            {
                // Timing Toolkit breaks if we don't limit this from going above 3000
                DateTime max = new DateTime(3001, 1, 1, 0, 0, 0, DateTimeKind.Local);
                timestampVisual.Maximum = new PrecisionDateTime(max.ToUniversalTime());

                // The minimum goes through the same local-to-UTC conversion, so it also shifts
                // with the time zone.
                DateTime min = new DateTime(1600, 1, 1, 0, 0, 0, DateTimeKind.Local);
                timestampVisual.Minimum = new PrecisionDateTime(min.ToUniversalTime());
            }
        }

    }
}
