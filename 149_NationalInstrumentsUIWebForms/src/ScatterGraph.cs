/*
 * Provides a Web Forms scatter graph control that keeps its settings and plot data in a
 * ScatterGraphManager obtained from the base class's Manager property. A ScatterPlotCollection
 * wraps the manager's plots. The color-generator properties write to the manager first and then
 * push the same value onto that collection. The multi-plot overloads validate their arguments,
 * make sure there is one x axis, one y axis and enough plots, and then hand the arrays to the
 * manager. The single-plot overloads route to the plot at DefaultPlot. Disposal releases plots
 * from last to first before the base class runs, and view-state loading lets the base restore its
 * collections before the plots are refilled.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.Common;
using NationalInstruments.UI.WebForms.Internal;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.UI.WebForms
{
    #region Documentation Tags

    /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/Class[@name="ScatterGraph"]/*' />
    /// <version>2.8.3.1655.8</version>
    #endregion
    [
    Designer("NationalInstruments.UI.Internal.Design.WebForms.ScatterGraphDesigner, NationalInstruments.UI.Design"),
    LicenseProvider(typeof(NationalInstruments.UI.WebForms.Internal.WebFormsLicenseProvider)),
    Description("The class for Measurement Studio Web Forms graphs that accept both x and y data values."),
    DefaultProperty("Plots"),
    ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design"),
    ]
    public class ScatterGraph
        : XYGraph
        , IScatterGraph
    {
        #region Instance Data

        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="Instance Data"]/*' />
        ScatterPlotCollection plots;

        /// <summary>
        /// Key under which plot entries are read from the view state's non-property data in
        /// LoadCollectionPropertiesViewState; changing it changes which saved entries are picked
        /// up.
        /// </summary>
        private const string PlotsPropertyName = "Plots";
        #endregion

        #region Constructor

        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="Constructor"]/*' />
        public ScatterGraph() : base()
        {
			// LicenseManager.Validate throws LicenseException when no valid license is granted, so
			// construction stops before any plot state exists; the returned license is disposed at
			// once because only the check matters here.
			LicenseManager.Validate(typeof(ScatterGraph), this).Dispose();

            // Relies on Manager already being available from the base constructor; if Manager is
            // not a ScatterGraphManager, the cast property yields null and this line throws
            // NullReferenceException.
            this.plots = new ScatterPlotCollection(this.ScatterGraphManager.Plots);
            // The generator is read through the public property, which also performs the disposal
            // check. The collection's UseColorGenerator is forced to false directly, independent
            // of whatever value the manager holds.
            this.plots.PlotLineColorGenerator = PlotLineColorGenerator;
            this.plots.UseColorGenerator = false;
        }

        #endregion

        #region Dispose

        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="Dispose"]/*' />
        protected override void Dispose(bool disposing)
        {
            // Plots are released only on an explicit Dispose and only once; on the finalizer path
            // (disposing false) they are left alone, but the base still runs below.
            if (disposing && !IsDisposed)
            {
                // Dispose the plots, from the last to the first. 
                for (int i = this.plots.Count - 1; i >= 0; i--)
                {
                    // Walking backward keeps the lower indices valid even if disposing a plot
                    // shrinks the collection; plots that do not implement IDisposable are skipped.
                    IDisposable disposablePlot = this.plots[i] as IDisposable;
                    if (disposablePlot != null)
                    {
                        disposablePlot.Dispose();
                    }
                }
            }

            // Called on every path, including repeated calls and finalization, so base cleanup
            // never depends on the plot loop.
            base.Dispose(disposing);
        }

        #endregion

        #region Plots Property
        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="Plots Property"]/*' />
        [
        MergableProperty(false),
        Category("Graph"),
        Description("The collection of plots on the graph."),
        Themeable(false),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        ]
        public ScatterPlotCollection Plots
        {
            get
            {
                // Returns the single collection built in the constructor; the field is never
                // reassigned, so callers may hold on to it.
                ThrowExceptionIfDisposed();
                return this.plots;
            }
        }

        #endregion

        #region Graph Properties

        #region PlotLineColorGenerator Property

        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="Graph Properties"]/*'/>
        /// <version>2.8.3.1655.8</version>
        [
        Category("Appearance"),
        RefreshProperties(RefreshProperties.Repaint),
        Description("The ColorGenerator that assigns different colors to plots."),
        TypeConverter("NationalInstruments.UI.Converters.ColorGeneratorConverter, NationalInstruments.UI, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298"),
        Editor("NationalInstruments.UI.Internal.Design.ColorGeneratorEditor, NationalInstruments.UI.Design", typeof(System.Drawing.Design.UITypeEditor))
        ]
        public virtual ColorGenerator PlotLineColorGenerator
        {
            get
            {
                ThrowExceptionIfDisposed();
                return this.ScatterGraphManager.PlotLineColorGenerator;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // The object casts force a reference comparison, bypassing any overloaded
                // equality. Assigning the same instance is a no-op with no push, while a different
                // but equivalent generator still triggers one.
                if ((object)this.ScatterGraphManager.PlotLineColorGenerator != (object)value)
                {
                    this.ScatterGraphManager.PlotLineColorGenerator = value;
                    // Manager first, then the collection, so both sides hold the same generator
                    // after the setter returns.
                    this.PushPlotLineColorGenerator(value);
                }
            }
        }

		/// <summary>
		/// Updates only the plot collection and leaves the manager untouched; it goes through
		/// Plots, so it throws once the graph is disposed.
		/// </summary>
		internal void PushPlotLineColorGenerator(ColorGenerator newValue)
		{
			this.Plots.PlotLineColorGenerator = newValue;
		}

        /// <summary>
        /// Found by name through the component-model ShouldSerialize convention; the decision is
        /// delegated to the manager's per-property tracking.
        /// </summary>
        private bool ShouldSerializePlotLineColorGenerator()
        {
            return ScatterGraphManager.ShouldSerializeValue(GraphManager.PropertyPlotLineColorGenerator);
        }

        /// <summary>
        /// Reset convention for the designer; only the manager's stored value is reset, and nothing
        /// is pushed to the plot collection here.
        /// </summary>
        private void ResetPlotLineColorGenerator()
        {
            ScatterGraphManager.ResetValue(GraphManager.PropertyPlotLineColorGenerator);
        }
        #endregion

        #region UseColorGenerator Property
        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="Graph Properties"]/*'/>
        /// <version>2.8.3.1655.8</version>
        [
        Category("Appearance"),
        RefreshProperties(RefreshProperties.Repaint),
        Description("Determines whether PlotLineColorGenerator is enabled or disabled. ")
        ]
        public virtual bool UseColorGenerator
        {
            get
            {
                ThrowExceptionIfDisposed();
                return this.ScatterGraphManager.UseColorGenerator;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Value comparison, so setting the current value does nothing and the collection
                // is only touched on a real change.
                if (value != this.ScatterGraphManager.UseColorGenerator)
                {
                    this.ScatterGraphManager.UseColorGenerator = value;
                    this.PushUseColorGenerator(value);
                }
            }
        }

		/// <summary>
		/// Mirrors the flag onto the plot collection without updating the manager; the Plots getter
		/// makes this throw after disposal.
		/// </summary>
		internal void PushUseColorGenerator(bool newValue)
		{
			this.Plots.UseColorGenerator = newValue;
		}

		/// <summary>
		/// ShouldSerialize convention; the manager decides whether the flag differs from its
		/// default.
		/// </summary>
		private bool ShouldSerializeUseColorGenerator() 
        {
            return ScatterGraphManager.ShouldSerializeValue(GraphManager.PropertyUseColorGenerator);
        }

        /// <summary>
        /// Resets only the manager's copy of the flag; the collection's value is not changed by
        /// this call.
        /// </summary>
        private void ResetUseColorGenerator()
        {
            ScatterGraphManager.ResetValue(GraphManager.PropertyUseColorGenerator);
        }
        #endregion

        #endregion

        #region XmlDeserialization

        /// <summary>
        /// Hidden from the property browser and designer serialization; the value lives in the
        /// manager and is read at call time by the multi-plot overloads that take no orientation.
        /// </summary>
        [
        Browsable(false),
        Themeable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public DataOrientation DefaultDataOrientation
        {
            get
            {
                ThrowExceptionIfDisposed();
                return this.ScatterGraphManager.DefaultDataOrientation;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // Enum.IsDefined rejects integers cast to DataOrientation that match no declared
                // member, so the manager is never given an out-of-range orientation.
                if (!Enum.IsDefined(typeof(DataOrientation), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(DataOrientation));
                }

                this.ScatterGraphManager.DefaultDataOrientation = value;
            }
        }

        #endregion

        #region XY Plotting

        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="XY Plotting"]/Method[@name="PlotXYAppendMultiple(double[], double[,])"]/*'/>
        public void PlotXYAppendMultiple(double[] xData, double[,] yData)
        {
            // Uses whatever DefaultDataOrientation holds when this call is made, so changing it
            // later does not affect data already plotted.
            PlotXYAppendMultiple(xData, yData, DefaultDataOrientation);
        }

        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="XY Plotting"]/Method[@name="PlotXYAppendMultiple(double[], double[,], DataOrientation)"]/*'/>
        public void PlotXYAppendMultiple(double[] xData, double[,] yData, DataOrientation orientation)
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

            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }

            // The number of series is read from the 2-D yData along the given orientation. For
            // example, if GetLength returns 3 while one plot exists, two plots are added before
            // the manager receives the data. Null and invalid-enum checks come first so no plots
            // are created for a call that then fails.
            EnsurePlotCount(XYGraphManager.GetLength(yData, orientation));

            ScatterGraphManager.PlotXYAppendMultiple(xData, yData, orientation);
        }

        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="XY Plotting"]/Method[@name="PlotYXAppendMultiple(double[], double[,])"]/*'/>
        public void PlotYXAppendMultiple(double[] yData, double[,] xData)
        {
            PlotYXAppendMultiple(yData, xData, DefaultDataOrientation);
        }

        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="XY Plotting"]/Method[@name="PlotYXAppendMultiple(double[], double[,], DataOrientation)"]/*'/>
        public void PlotYXAppendMultiple(double[] yData, double[,] xData, DataOrientation orientation)
        {
            ThrowExceptionIfDisposed();

            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }

            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }

            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }

            // In the YX form the 2-D array is xData, so the plot count comes from xData rather
            // than from the 1-D yData.
            EnsurePlotCount(XYGraphManager.GetLength(xData, orientation));

            ScatterGraphManager.PlotYXAppendMultiple(yData, xData, orientation);
        }

        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="XY Plotting"]/Method[@name="PlotXYMultiple(double[], double[,])"]/*'/>
        public void PlotXYMultiple(double[] xData, double[,] yData)
        {
            PlotXYMultiple(xData, yData, DefaultDataOrientation);
        }

        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="XY Plotting"]/Method[@name="PlotXYMultiple(double[], double[,], DataOrientation)"]/*'/>
        public void PlotXYMultiple(double[] xData, double[,] yData, DataOrientation orientation)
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

            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }

            // Same plot-count rule as the append form: the count is taken from the 2-D yData
            // before the manager replaces the data.
            EnsurePlotCount(XYGraphManager.GetLength(yData, orientation));

            ScatterGraphManager.PlotXYMultiple(xData, yData, orientation);
        }

        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="XY Plotting"]/Method[@name="PlotYXMultiple(double[], double[,])"]/*'/>
        public void PlotYXMultiple(double[] yData, double[,] xData)
        {
            PlotYXMultiple(yData, xData, DefaultDataOrientation);
        }

        /// <include file='XmlReferences/ScatterGraphClass.xml' path='ScatterGraphClass/MemberGroup[@name="XY Plotting"]/Method[@name="PlotYXMultiple(double[], double[,], DataOrientation)"]/*'/>
        public void PlotYXMultiple(double[] yData, double[,] xData, DataOrientation orientation)
        {
            ThrowExceptionIfDisposed();

            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }

            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }

            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }

            // Plot count taken from the 2-D xData, matching the PlotYXAppendMultiple overload.
            EnsurePlotCount(XYGraphManager.GetLength(xData, orientation));

            ScatterGraphManager.PlotYXMultiple(yData, xData, orientation);
        }

        /// <include file='XmlReferences/ScatterGraph.xml' path='ScatterGraph/MemberGroup[@name="XY Plotting"]/method[@name="PlotXYAppend(double, double)"]/*'/>
        public void PlotXYAppend(double xData, double yData)
        {
            ThrowExceptionIfDisposed();

            // Single-point overloads only guarantee that at least one plot exists and then address
            // the plot at DefaultPlot. Argument checking is left entirely to ScatterPlot.
            EnsurePlotCount(1);
            this.plots[DefaultPlot].PlotXYAppend(xData, yData);
        }

        /// <include file='XmlReferences/ScatterGraph.xml' path='ScatterGraph/MemberGroup[@name="XY Plotting"]/method[@name="PlotXYAppend(double[], double[])"]/*'/>
        /// <param name="xData">Contains the x-axis values for the set of data.</param>
        /// <param name="yData">Contains the y-axis values for the set of data.</param>
        public void PlotXYAppend(double[] xData, double[] yData)
        {
            ThrowExceptionIfDisposed();

            EnsurePlotCount(1);
            // The arrays are passed through unchecked, so null or mismatched lengths surface from
            // ScatterPlot.PlotXYAppend rather than from here.
            this.plots[DefaultPlot].PlotXYAppend(xData, yData);
        }

        /// <include file='XmlReferences/ScatterGraph.xml' path='ScatterGraph/MemberGroup[@name="XY Plotting"]/method[@name="PlotXYAppend(double[], double[], Int32, Int32)"]/*'/>
        /// <param name="xData">Contains the x-axis values for the set of data.</param>
        /// <param name="yData">Contains the y-axis values for the set of data.</param>
        /// <param name="startIndex">The value for the start index</param>
        /// <param name="length">The value for the length</param>
        public void PlotXYAppend(double[] xData, double[] yData, int startIndex, int length)
        {
            ThrowExceptionIfDisposed();

            EnsurePlotCount(1);
            // startIndex and length are not range-checked here; the plot's own overload receives
            // them as given.
            this.plots[DefaultPlot].PlotXYAppend(xData, yData, startIndex, length);
        }

        /// <include file='XmlReferences/ScatterGraph.xml' path='ScatterGraph/MemberGroup[@name="XY Plotting"]/method[@name="PlotXY(double, double)"]/*'/>
        public void PlotXY(double xData, double yData)
        {
            ThrowExceptionIfDisposed();

            EnsurePlotCount(1);
            // Same routing as the append overloads, but it calls the plot's PlotXY instead of
            // PlotXYAppend.
            this.plots[DefaultPlot].PlotXY(xData, yData);
        }
        /// <include file='XmlReferences/ScatterGraph.xml' path='ScatterGraph/MemberGroup[@name="XY Plotting"]/method[@name="PlotXY(double[], double[])"]/*'/>
        /// <param name="xData">x-axis data values.</param>
        /// <param name="yData">y-axis data values.</param>
        public void PlotXY(double[] xData, double[] yData)
        {
            ThrowExceptionIfDisposed();

            EnsurePlotCount(1);
            // Arrays go straight to the default plot; no null checks happen at graph level.
            this.plots[DefaultPlot].PlotXY(xData, yData);
        }
        /// <include file='XmlReferences/ScatterGraph.xml' path='ScatterGraph/MemberGroup[@name="XY Plotting"]/method[@name="PlotXY(double[], double[], Int32, Int32)"]/*'/>
        /// <param name="xData">x-axis data values.</param>
        /// <param name="yData">y-axis data values.</param>
        /// <param name="startIndex">The value for the start index</param>
        /// <param name="length">The value for the length</param>
        public void PlotXY(double[] xData, double[] yData, int startIndex, int length)
        {
            ThrowExceptionIfDisposed();

            EnsurePlotCount(1);
            // Range arguments are forwarded unchanged to the default plot's PlotXY overload.
            this.plots[DefaultPlot].PlotXY(xData, yData, startIndex, length);
        }

        #endregion

        #region Internal Private Helpers

        /// <summary>
        /// Makes sure the graph has at least the specified number of plots.
        /// </summary>
        private void EnsurePlotCount(int numPlots)
        {
            // The axes must exist before the loop, because every new plot is bound to
            // XAxes[DefaultXAxis] and YAxes[DefaultYAxis].
            this.EnsureXAxisCount(1);
            this.EnsureYAxisCount(1);
            // Only grows the collection and never removes plots. When numPlots equals the count,
            // the loop runs zero times. With a count of 2 and numPlots of 4, plots are added at
            // indices 2 and 3. Zero or negative requests add nothing.
            if (numPlots >= this.plots.Count)
            {
                for (int i = this.plots.Count; i < numPlots; i++)
                {
                    ScatterPlot plot = new ScatterPlot();
                    plot.XAxis = XAxes[DefaultXAxis];
                    plot.YAxis = YAxes[DefaultYAxis];
                    this.plots.Add(plot);
                }
            }
        }

        /// <summary>
        /// Returns null if the base Manager is some other type, which makes every member that uses
        /// it throw NullReferenceException.
        /// </summary>
        private ScatterGraphManager ScatterGraphManager
        {
            get
            {
                return Manager as ScatterGraphManager;
            }
        }

        #endregion

        #region Abstract Method Implementations

        /// <summary>
        /// Gives the base class the same plot collection as a non-generic IList.
        /// </summary>
        internal override System.Collections.IList GetPlotCollectionInternal()
        {
            return this.plots;
        }

        // overriding abstract method 
        internal override ControlBaseManager CreateManager()
        {
            // The manager is built around the Broker supplied by the base; this graph then reads
            // it back through Manager and the ScatterGraphManager cast.
            return new ScatterGraphManager(Broker);
        }

        internal override void LoadCollectionPropertiesViewState(ViewStateData data)
        {
            // Base collections such as axes are restored first; the base is called even when data
            // is null, but the plot restore below is skipped in that case.
            base.LoadCollectionPropertiesViewState(data);
            if (data != null)
            {
                // Entries stored under PlotsPropertyName in NonPropertyData are loaded as
                // ScatterPlot items into the existing collection instance rather than into a new
                // one.
                ViewStateData.LoadViewStateData<ScatterPlot>(data.NonPropertyData, PlotsPropertyName, this.plots);
            }
        }

        #endregion Abstract Method Implementations
    }
}
