/*
 * Supplies one axis of an owner's XY data as a series source through two private nested
 * subclasses, one for X and one for Y. Each reports its data type, reads its values from the
 * owner, and asks ComplexRangeBoundsCalculator for a renderer matching that axis, passing the
 * caller's transform and options through unchanged.
 */
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Resources;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal
{
    internal abstract partial class XYSeriesDataSource : XYSeriesBase
    {
        /// <summary>
        /// Differs from YDataSource only in its data type, the owner getter it calls and the
        /// renderer factory it uses.
        /// </summary>
        private class XDataSource : XYSeriesDataSource
        {
            public XDataSource(XYSeriesOwner owner)
                : base(owner)
            {
            }

            public override XYDataType DataType
            {
                get { return XYDataType.XData; }
            }

            public override double[] Values
            {
                // Reads the array from the owner on every access; nothing is held here.
                get { return this.Owner.GetXData(); }
            }

            public override CurveRenderer CreateRenderer(XYDataTransform transform, XYRenderOptions options)
            {
                return ComplexRangeBoundsCalculator.CreateXRenderer(transform, options);
            }
        }

        private class YDataSource : XYSeriesDataSource
        {
            public YDataSource(XYSeriesOwner owner)
                : base(owner)
            {
            }

            public override XYDataType DataType
            {
                get { return XYDataType.YData; }
            }

            public override double[] Values
            {
                // Calls GetYData each time, so it reflects the owner's current Y data.
                get { return this.Owner.GetYData(); }
            }

            public override CurveRenderer CreateRenderer(XYDataTransform transform, XYRenderOptions options)
            {
                return ComplexRangeBoundsCalculator.CreateYRenderer(transform, options);
            }
        }
    }
}
