using System;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    ///Provides a designer type editor for the XYRangeAnnotation range fill style
    /// </summary>
    internal class XYRangeAnnotationRangeFillStyleEditor : FillStyleEditor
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
                // The plot area color is taken only when the owner is an XY graph; otherwise the
                // base color remains.
                if(DesignUtility.GetInstanceOfType(Instance, typeof(XYRangeAnnotation)) is XYRangeAnnotation xyRange && xyRange.Owner is IXYGraph)
                {
                    retval = (xyRange.Owner as IXYGraph).PlotAreaColor;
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
                // Fill color applies whenever the instance resolves to an XY range annotation,
                // whatever its owner.
                if(DesignUtility.GetInstanceOfType(Instance, typeof(XYRangeAnnotation)) is XYRangeAnnotation xyRange)
                {
                    retval = xyRange.RangeFillColor;
                }

                return retval;
            }
        }

        #endregion Protected Properties
    }
}
