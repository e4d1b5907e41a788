using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// A viewmodel type for ArrayElement model.
    /// </summary>
    internal sealed class ArrayElementViewEntry : ViewEntry
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayElementViewEntry"/> class.
        /// </summary>
        public ArrayElementViewEntry() : base(true)
        {
        }

        #endregion

        /// <summary>
        /// Determines whether a particular property is allowed to be updated by a viewmodel calculation function. This also controls whether code objects may be added to this property.
        /// </summary>
        /// <param name="identifier">The unique property identifier.
        /// Based on value provided, query is performed to determine if this property can be updated externalls through viewmodel using either code objects or manual code.</param>
        /// <returns>
        /// <see langword="true"/> if the property is allowed to be updated by a viewmodel function; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool CanUpdateViewProperty(PropertySymbol identifier)
        {
            // When the element is not externally managed every property may be updated; otherwise
            // only these layout and array-shape properties stay open to viewmodel functions and
            // code objects, and any other identifier returns false.
            return !IsExternallyManaged ||
                identifier == VisualModel.TopSymbol ||
                identifier == VisualModel.LeftSymbol ||
                identifier == VisualModel.WidthSymbol ||
                identifier == VisualModel.HeightSymbol ||
                identifier == VisualModel.MinWidthSymbol ||
                identifier == VisualModel.MinHeightSymbol ||
                identifier == ArrayViewerModel.RowsSymbol ||
                identifier == ArrayViewerModel.ColumnsSymbol ||
                identifier == ArrayViewerModel.OrientationSymbol ||
                identifier == ArrayViewerModel.IndexVisibilitySymbol;
        }
    }
}
