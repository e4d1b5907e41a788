using System;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    ///Provides a designer type editor for the MagnitudePhaseRangeAnnotation range fill style
    /// </summary>
    internal class MagnitudePhaseRangeAnnotationRangeFillStyleEditor : FillStyleEditor
    {
        #region Protected Properties

        /// <summary>
        /// Obtains the Background color from the IGraph
        /// </summary>
        protected override System.Drawing.Color BackColor
        {
            get
            {
                var retval = base.BackColor;
                // Both conditions are needed: the annotation must resolve and its owner must be a
                // complex graph before the plot area color is read.
                if(DesignUtility.GetInstanceOfType(Instance, typeof(MagnitudePhaseRangeAnnotation)) is MagnitudePhaseRangeAnnotation complexRange 
                    && complexRange.Owner is IComplexGraph)
                {
                    retval = (complexRange.Owner as IComplexGraph).PlotAreaColor;
                }

                return retval;
            }
        }

        /// <summary>
        /// Obtains the FillColor from the Range object
        /// </summary>
        protected override System.Drawing.Color ForeColor
        {
            get
            {
                var retval = base.ForeColor;
                // The fill color comes from the annotation even when it has no complex graph
                // owner.
                if(DesignUtility.GetInstanceOfType(Instance, typeof(MagnitudePhaseRangeAnnotation)) is MagnitudePhaseRangeAnnotation complexRange)
                {
                    retval = complexRange.RangeFillColor;
                }

                return retval;
            }
        }

        #endregion Protected Properties
    }
}
