using System;
using System.Drawing;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents a picture in LabVIEW.
    /// </summary>
    [ClassID(ClassID.StdPicture)]
    public class StdPicture : DataDisplay
    {
        #region Configuration

        /// <summary>
        /// Gets/sets the value of the Pixmap heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.Pixmap)]
        [TagDataType(TagDataType.Int32)]
        public int Pixmap { get; set; }

        /// <summary>
        /// Gets/sets the value of the TotalBounds heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.TotalBounds)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle TotalBounds { get; set; }

        /// <summary>
        /// Gets/sets the value of the SourceRect heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.SrcRect)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle SourceRect { get; set; }

        /// <summary>
        /// Gets/sets the value of the Zoom heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.Zoom)]
        [TagDataType(TagDataType.Float32)]
        public float Zoom { get; set; }

        #endregion

        /// <inheritdoc/>
        protected override Task<ControlCreationResult> CreateControlAsync(
            BasicObjectConversionContext context,
            IControlContext controlContext)
        {
            // Pictures are not supported; the warning is logged and conversion still continues
            // through the base display creation.
            context.ErrorLog.LogMessage(ConversionMessageFactory.PictureTypeNotSupported());
            return base.CreateControlAsync(context, controlContext);
        }

        /// <inheritdoc />
        internal override Task<Literal> CreateConstantAsync(
            BasicObjectConversionContext context,
            TypeConversionResult result,
            IConstantContext constantContext)
        {
            // Picture constants get the same warning, then are still created by the base
            // conversion.
            context.ErrorLog.LogMessage(ConversionMessageFactory.PictureTypeNotSupported());

            return base.CreateConstantAsync(context, result, constantContext);
        }
    }
}
