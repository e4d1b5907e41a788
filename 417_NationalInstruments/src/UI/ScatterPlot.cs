/*
 * Public scatter-plot class whose data-entry methods all follow one order: fail if the plot is
 * disposed, validate the arguments, call ValidatePlot, then hand the data to a ScatterPlotElement.
 * That element is built by the CreateElement override and read back through a private property
 * that casts the inherited Element. Nothing reaches the element until every argument check has
 * passed, so rejected input leaves the plot untouched. Clone builds a fresh plot and lets the
 * current element copy itself into the new plot's element.
 */
using System;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using NationalInstruments;
using NationalInstruments.Restricted;
using System.ComponentModel;
using System.Diagnostics;

namespace NationalInstruments.UI
{
    /// <summary>An XYPlot without interpolation or dependence upon the x-axis.</summary>
    /// <KeyWords>XY Plot</KeyWords>
    /// <include file='Includes\ScatterPlot.xml' path='doc/Class[@name="ScatterPlot"]/*' />
    [DebuggerDisplay(@"\{XAxis={XAxis} YAxis={YAxis}}")]
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class ScatterPlot : XYPlot, ICloneable
    {
        /// <include file='Includes\ScatterPlot.xml' path='doc/Constructor[@name="ctor"]/*' />
        public ScatterPlot()
            : base()
        {
        }

        /// <include file='Includes\ScatterPlot.xml' path='doc/Constructor[@name="ctor1"]/*' />
        public ScatterPlot(
            XAxis xAxis,
            YAxis yAxis)
            : base(xAxis, yAxis)
        {
        }

        /// <summary>
        /// Uses an as-cast, so it yields null instead of throwing if Element is not a
        /// ScatterPlotElement, and every method below dereferences it without a null check.
        /// </summary>
        private ScatterPlotElement ScatterPlotElement
        {
            get
            {
                return Element as ScatterPlotElement;
            }
        }

        /// <summary>
        /// Every forwarding call in this class depends on the element created here being a
        /// ScatterPlotElement.
        /// </summary>
        internal override ControlElement CreateElement()
        {
            return new ScatterPlotElement(this);
        }

        /// <include file='Includes\ScatterPlot.xml' path='doc/Method[@name="PlotXYAppend1"]/*' />
        public void PlotXYAppend(double xData, double yData)
        {
            // The single-point overloads take plain doubles, so only the disposed check and
            // ValidatePlot run before forwarding.
            ThrowExceptionIfDisposed();
            ValidatePlot();
            ScatterPlotElement.PlotXYAppend(xData, yData);
        }

        /// <include file='Includes\ScatterPlot.xml' path='doc/Method[@name="PlotXYAppend2"]/*' />
        public void PlotXYAppend(
            double[] xData,
            double[] yData)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            // Paired arrays must have equal lengths. For example, three x values with four y
            // values throw here, before ValidatePlot runs.
            if (xData.Length != yData.Length)
            {
                throw ExceptionBuilder.DataLengthMismatch("xData", "yData");
            }
            ValidatePlot();
            ScatterPlotElement.PlotXYAppend(xData, yData);
        }

        /// <include file='Includes\ScatterPlot.xml' path='doc/Method[@name="PlotXYAppend3"]/*' />
        public void PlotXYAppend(
            double[] xData,
            double[] yData,
            int startIndex,
            int length)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            if (xData.Length != yData.Length)
            {
                throw ExceptionBuilder.DataLengthMismatch("xData", "yData");
            }
            // Only yData.Length is checked against the upper bound, which is enough because the
            // lengths already match. On five-element arrays, startIndex 4 passes and 5 throws. An
            // empty array always fails this check, even with a length of zero.
            if (startIndex < xData.GetLowerBound(0)
                || startIndex < yData.GetLowerBound(0)
                || startIndex >= yData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }
            // The range must end inside the array. With five elements and startIndex 2, length 3
            // reaches index 4 and passes, while length 4 would need index 5 and throws. A length
            // of 0 is accepted whenever startIndex is valid.
            if (length < 0 || startIndex + length > yData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            ValidatePlot();
            ScatterPlotElement.PlotXYAppend(xData, yData, startIndex, length);
        }

        /// <include file='Includes\ScatterPlot.xml' path='doc/Method[@name="PlotXY1"]/*' />
        public void PlotXY(double xData, double yData)
        {
            // Same flow as the matching PlotXYAppend overload, except the call is forwarded to the
            // element's PlotXY.
            ThrowExceptionIfDisposed();
            ValidatePlot();
            ScatterPlotElement.PlotXY(xData, yData);
        }

        /// <include file='Includes\ScatterPlot.xml' path='doc/Method[@name="PlotXY2"]/*' />
        public void PlotXY(
            double[] xData,
            double[] yData)
        {
            // Same checks as the two-array PlotXYAppend overload, in the same order.
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            if (xData.Length != yData.Length)
            {
                throw ExceptionBuilder.DataLengthMismatch("xData", "yData");
            }
            ValidatePlot();
            ScatterPlotElement.PlotXY(xData, yData);
        }

        /// <include file='Includes\ScatterPlot.xml' path='doc/Method[@name="PlotXY3"]/*' />
        public void PlotXY(
            double[] xData,
            double[] yData,
            int startIndex,
            int length)
        {
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            if (xData.Length != yData.Length)
            {
                throw ExceptionBuilder.DataLengthMismatch("xData", "yData");
            }
            // Same index and length rules as the ranged PlotXYAppend overload, so the same example
            // values pass or throw here.
            if (startIndex < xData.GetLowerBound(0)
                || startIndex < yData.GetLowerBound(0)
                || startIndex >= yData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }
            if (length < 0 || startIndex + length > yData.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            ValidatePlot();
            ScatterPlotElement.PlotXY(xData, yData, startIndex, length);
        }

        #region ICloneable Members

        /// <include file='Includes\ScatterPlot.xml' path='doc/Method[@name="Clone"]/*' />
        public virtual object Clone()
        {
            // The copy is built with the parameterless constructor, so no axes are passed to it.
            // Whatever state carries over is copied by the element itself into the new plot's
            // element.
            ThrowExceptionIfDisposed();
            ScatterPlot scatterPlot = new ScatterPlot();
            ScatterPlotElement.Clone(scatterPlot.ScatterPlotElement);
            return scatterPlot;
        }

        #endregion
    }
}
