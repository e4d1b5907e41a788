/*
 * Converts a classic digital table control. It creates a new DigitalTableModel when the control's
 * data type is a digital table and otherwise uses the base control creation. After base
 * configuration, it logs a message when the table's digital data is compressed.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Reads the selection minimum, maximum and pivot as row/column pairs from heap tags, and
    /// layers digital-table handling over BaseTableControl's creation and configuration.
    /// </summary>
    [ClassID(ClassID.DigitalTable)]
    public class DigitalTable : BaseTableControl
    {
        /// <summary>
        /// Gets or sets the minimum of the selection indices.
        /// </summary>
        [HeapTagName(HeapTagName.MinDataSel)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]
        [PropertyContextHeapClass(907, typeof(RowColumnPair))]
        public RowColumnPair MinDataSel { get; set; }

        /// <summary>
        /// Gets or sets the maximum of the selection indices.
        /// </summary>
        [HeapTagName(HeapTagName.MaxDataSel)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]
        [PropertyContextHeapClass(907, typeof(RowColumnPair))]
        public RowColumnPair MaxDataSel { get; set; }

        /// <summary>
        /// Gets or sets the pivot of the selection indices.
        /// </summary>
        [HeapTagName(HeapTagName.PivotDataSel)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]
        [PropertyContextHeapClass(907, typeof(RowColumnPair))]
        public RowColumnPair PivotDataSel { get; set; }

        protected override System.Threading.Tasks.Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            // Only digital-table data types get the new model; any other type falls back to the
            // base creation path.
            if (controlContext.ControlDataType.IsDigitalTable())
            {
                // Completes synchronously with a freshly created model, since
                // ElementCreateInfo.ForNew is passed.
                return System.Threading.Tasks.Task.FromResult(new ControlCreationResult(Controls.SourceModel.DigitalTableModel.Create(SourceModel.ElementCreateInfo.ForNew)));
            }

            return base.CreateControlAsync(context, controlContext);
        }

        protected override async Task ConfigureControlAsync(BasicObjectConversionContext context, VisualModel visualModel, IControlContext controlContext)
        {
            // Base configuration runs first, so the compression check below sees the model as the
            // base leaves it.
            await base.ConfigureControlAsync(context, visualModel, controlContext);
            var digitalViewerModelBase = visualModel as Controls.SourceModel.DigitalTableModel;
            // Any other model type, or null, returns without the compression check.
            if (digitalViewerModelBase == null)
            {
                return;
            }

            // Compressed data only logs a message; the control is kept and conversion goes on.
            if (digitalViewerModelBase.DigitalData.IsCompressedDigital())
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.CompressedDigitalDataNotSupported());
            }
        }
    }
}
