/*
 * Defines a Web Forms graph control that plots numeric arrays, two-dimensional arrays and analog
 * or complex waveforms, either replacing or appending to the data already on its plots. Its
 * settings live in a WaveformGraphManager reached through the base Manager: the public properties
 * read and write that manager, and the WaveformPlotCollection wraps the manager's own plot list.
 * Each plotting method, directly or through the overload it forwards to, first checks for
 * disposal. It then calls EnsurePlotCount so every incoming data set has a plot bound to the
 * default axes, and passes the data to the default plot or to the manager. The multi-plot
 * overloads also reject null arguments and undefined enum values before any plot is added. Data
 * binding works by assigning BindingData, which converts the value and dispatches on BindingMethod
 * using BindingStart, BindingIncrement and BindingDataOrientation.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using NationalInstruments.UI.WebForms.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WebForms
{
    /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/WaveformGraphClass/Docs/*'/>
    [Description("The class for Measurement Studio Web Forms graphs that accept data as a waveform.")]
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.WaveformGraphDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [DefaultProperty("Plots")]
    [ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [LicenseProvider(typeof(WebFormsLicenseProvider))]
    public class WaveformGraph : XYGraph, IWaveformGraph
    {
        /// <summary>
        /// The wrapper over the manager's plot list, assigned only in the constructor; Dispose, the
        /// Plots property and EnsurePlotCount all act on this one instance.
        /// </summary>
        private WaveformPlotCollection plots = null;
        /// <summary>
        /// Key under which plot state is looked up in the view state data by
        /// LoadCollectionPropertiesViewState; it matches the name of the Plots property.
        /// </summary>
        private const string plotsPropertyName = "Plots";
        
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/WaveformGraphDefaultConstructor/Docs/*'/>
        public WaveformGraph() : base()
        {
            // LicenseManager.Validate throws if no valid license is granted for this control, so
            // an unlicensed graph never gets a plot collection; the returned License is disposed
            // at once because only the check is needed.
            LicenseManager.Validate(typeof(WaveformGraph), this).Dispose();
            // The manager must already exist here: if Manager were not yet a WaveformGraphManager,
            // the WaveformGraphManager property would return null and this line would throw.
            this.plots = new WaveformPlotCollection(this.WaveformGraphManager.Plots);
            // The collection is handed the same generator the manager currently holds; after this,
            // changes reach the collection only through SyncPlotLineColorGenerator.
            this.plots.PlotLineColorGenerator = this.PlotLineColorGenerator;
            // The collection starts with color generation off whatever the manager's
            // UseColorGenerator value is; only a later UseColorGenerator change, pushed by
            // SyncUseColorGenerator, changes it.
            this.plots.UseColorGenerator = false;
        }

        /// <summary>
        /// Releases the resources used by the WaveformGraph.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The IsDisposed guard keeps a second Dispose call from disposing the plots again, and
            // the finalizer path (disposing false) leaves the managed plots alone.
            if (disposing && !IsDisposed)
            {
                // Walks from the last index to the first, so an entry leaving the collection
                // during its own Dispose would not shift any plot still waiting to be visited; the
                // field is used directly.
                for (int i = this.plots.Count - 1; i >= 0; i--)
                {
                    // Each plot is disposed by the graph, so plots added to this collection are
                    // owned by it and should not be reused after the graph is disposed.
                    this.plots[i].Dispose();
                }
            }
            // Runs on every call, on both the disposing and finalizer paths, and only after the
            // plots have been disposed.
            base.Dispose(disposing);
        }
        
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/Plots/Docs/*'/>
        [Category("Graph")]
        [Description("The collection of plots on the graph.")]
        [Themeable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [MergableProperty(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public WaveformPlotCollection Plots
        {
            get 
            {
                // Even reading the collection is rejected once the graph is disposed; nothing
                // handed out after Dispose can then touch disposed plots.
                ThrowExceptionIfDisposed();
                // Returns the same instance on every call; callers may hold the reference, since
                // it is never replaced.
                return this.plots;
            }
        }
        
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotLineColorGenerator/Docs/*'/>
        [TypeConverter("NationalInstruments.UI.Converters.ColorGeneratorConverter, NationalInstruments.UI, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Editor("NationalInstruments.UI.Internal.Design.ColorGeneratorEditor, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298", typeof(System.Drawing.Design.UITypeEditor))]
        [Description("The ColorGenerator that assigns different colors to plots.")]
        [Category("Appearance")]
        public virtual ColorGenerator PlotLineColorGenerator
        {
            // The value is stored only in the manager; this control keeps no copy of its own.
            get 
            {
                ThrowExceptionIfDisposed();
                // Reads the manager, not the collection, so a generator pushed directly through
                // SyncPlotLineColorGenerator does not show up here.
                return this.WaveformGraphManager.PlotLineColorGenerator;
            }
            set 
            {
                ThrowExceptionIfDisposed();
                // An unchanged value returns early without touching the collection; a null value
                // differs from a non-null one and is forwarded like any other.
                if (this.WaveformGraphManager.PlotLineColorGenerator != value)
                {
                    // The manager is updated first and the collection second, so both hold the new
                    // generator when the setter returns.
                    this.WaveformGraphManager.PlotLineColorGenerator = value;
                    SyncPlotLineColorGenerator(value);
                }
            }
        }

        /// <summary>
        /// Internal so that other code in the assembly can push a generator into the plot
        /// collection without writing the manager value; it goes through Plots and therefore throws
        /// after disposal.
        /// </summary>
        internal void SyncPlotLineColorGenerator(ColorGenerator plotLineColorGenerator)
        {
            this.Plots.PlotLineColorGenerator = plotLineColorGenerator;
        }

        /// <summary>
        /// Found by the component model through the ShouldSerializePlotLineColorGenerator naming
        /// pattern; whether the value differs from its default is decided by the manager under the
        /// GraphManager property key.
        /// </summary>
        private bool ShouldSerializePlotLineColorGenerator()
        {
            return this.WaveformGraphManager.ShouldSerializeValue(GraphManager.PropertyPlotLineColorGenerator);
        }

        /// <summary>
        /// Reached through the ResetPlotLineColorGenerator naming pattern by the designer's reset
        /// command; only the manager value is reset here, and no Sync call follows.
        /// </summary>
        private void ResetPlotLineColorGenerator()
        {
            this.WaveformGraphManager.ResetValue(GraphManager.PropertyPlotLineColorGenerator);
        }
        
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/UseColorGenerator/Docs/*'/>

        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("Determines whether PlotLineColorGenerator is enabled or disabled. ")]
        public virtual bool UseColorGenerator
        {
            // Stored in the manager; the collection's own flag is set separately through
            // SyncUseColorGenerator.
            get 
            {
                ThrowExceptionIfDisposed();
                // Reports the manager's flag, which can differ from the collection's flag right
                // after construction, when the collection is forced off.
                return this.WaveformGraphManager.UseColorGenerator;
            }
            set 
            {
                ThrowExceptionIfDisposed();
                // Setting the current value again does nothing, so the collection is not re-synced
                // for a repeated assignment.
                if (value != this.WaveformGraphManager.UseColorGenerator)
                {
                    // Manager first, then collection, the same order the PlotLineColorGenerator
                    // setter uses.
                    this.WaveformGraphManager.UseColorGenerator = value;
                    SyncUseColorGenerator(value);
                }
            }
        }

        /// <summary>
        /// Internal push of the flag into the plot collection; it reaches the collection through
        /// Plots, so it throws after disposal.
        /// </summary>
        internal void SyncUseColorGenerator(bool useColorGenerator)
        {
            this.Plots.UseColorGenerator = useColorGenerator;
        }

        /// <summary>
        /// ShouldSerialize pattern for UseColorGenerator, answered by the manager under the
        /// GraphManager property key.
        /// </summary>
        private bool ShouldSerializeUseColorGenerator()
        {
            return this.WaveformGraphManager.ShouldSerializeValue(GraphManager.PropertyUseColorGenerator);
        }

        /// <summary>
        /// Reset pattern for UseColorGenerator; like ResetPlotLineColorGenerator it resets only the
        /// manager value and does not sync the collection.
        /// </summary>
        private void ResetUseColorGenerator()
        {
            this.WaveformGraphManager.ResetValue(GraphManager.PropertyUseColorGenerator);
        }
        
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/DefaultDataOrientation/Docs/*'/>
        [Themeable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataOrientation DefaultDataOrientation
        {
            // Hidden from the property grid and never serialized, so any value set here does not
            // persist through markup.
            get 
            {
                ThrowExceptionIfDisposed();
                // This orientation is used by the PlotXMultiple, PlotYMultiple,
                // PlotXAppendMultiple and PlotYAppendMultiple overloads that take only the data
                // array, both to count plots and to lay out the data.
                return this.WaveformGraphManager.DefaultDataOrientation;
            }
            set 
            {
                ThrowExceptionIfDisposed();
                // Enum.IsDefined rejects integers cast to DataOrientation that match no named
                // member, such as (DataOrientation)99, before they reach the manager.
                if (!Enum.IsDefined(typeof(DataOrientation), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(DataOrientation));
                }
                this.WaveformGraphManager.DefaultDataOrientation = value;
            }
        }
        
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/BindingData/Docs/*'/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(true)]
        public object BindingData
        {
            // The getter exists only so the property can serve as a bindable target; it always
            // returns null and never echoes back what was assigned.
            get 
            {
                ThrowExceptionIfDisposed();
                return null;
            }
            set 
            {
                ThrowExceptionIfDisposed();
                // A null value is ignored and leaves every plot as it was, whatever BindingMethod
                // is selected.
                if (value != null)
                {
                    // Each case asks DataConverter whether the value can become the type that
                    // method needs; a value that cannot be converted is dropped without an error
                    // and the plots keep their data.
                    switch (this.BindingMethod)
                    {
                        // Replaces the data of the default plot with the converted array through
                        // PlotX, passing BindingStart and BindingIncrement through.
                        case BindableWaveformGraphMethod.PlotXSingle :
                            if (DataConverter.CanConvert(value, typeof(double[])))
                            {
                                double[] doubleVals = 
                                (double[])DataConverter.Convert(value, typeof(double[]));
                                // Guarantees at least one plot, bound to the default axes, before
                                // the default plot is indexed on the next line.
                                this.EnsurePlotCount(1);
                                Plots[DefaultPlot].PlotX(doubleVals, this.BindingStart, this.BindingIncrement);
                            }
                            break;
                        // The append variant goes through the manager's BindingPlotXAppend instead
                        // of the plot, still after ensuring one plot exists.
                        case BindableWaveformGraphMethod.PlotXAppendSingle :
                            if (DataConverter.CanConvert(value, typeof(double[])))
                            {
                                double[] doubleVals = (double[])DataConverter.Convert(value, typeof(double[]));
                                this.EnsurePlotCount(1);
                                this.WaveformGraphManager.BindingPlotXAppend(doubleVals, this.BindingStart, this.BindingIncrement);
                            }
                            break;
                        // Multiple-plot cases convert to a two-dimensional double array and take
                        // their plot count from XYGraphManager.GetLength along
                        // BindingDataOrientation.
                        case BindableWaveformGraphMethod.PlotXMultiple : 
                            if (value == null)
                            {
                                throw ExceptionBuilderBase.ArgumentNull("value");
                            }
                            if (DataConverter.CanConvert(value, typeof(double[,])))
                            {
                                double[,] doubleVals = (double[,])DataConverter.Convert(value, typeof(double[,]));
                                // If GetLength reports 3 data sets while the graph has 1 plot,
                                // EnsurePlotCount adds 2 plots before the manager spreads the data
                                // across them.
                                this.EnsurePlotCount(XYGraphManager.GetLength(doubleVals, this.BindingDataOrientation));
                                this.WaveformGraphManager.PlotXMultiple(doubleVals, this.BindingDataOrientation, this.BindingStart, this.BindingIncrement);
                            }
                            break;
                        // Same conversion and plot count as PlotXMultiple, but the manager's
                        // BindingPlotXAppendMultiple appends to existing data instead of replacing
                        // it.
                        case BindableWaveformGraphMethod.PlotXAppendMultiple :
                            if (value == null)
                            {
                                throw ExceptionBuilderBase.ArgumentNull("value");
                            }
                            if (DataConverter.CanConvert(value, typeof(double[,])))
                            {
                                double[,] doubleVals = (double[,])DataConverter.Convert(value, typeof(double[,]));
                                this.EnsurePlotCount(XYGraphManager.GetLength(doubleVals, this.BindingDataOrientation));
                                this.WaveformGraphManager.BindingPlotXAppendMultiple(doubleVals, this.BindingDataOrientation, this.BindingStart, this.BindingIncrement);
                            }
                            break;
                        // Y-value counterpart of PlotXSingle, replacing the default plot's data
                        // through PlotY with the binding start and increment.
                        case BindableWaveformGraphMethod.PlotYSingle :
                            if (DataConverter.CanConvert(value, typeof(double[])))
                            {
                                double[] doubleVals = (double[])DataConverter.Convert(value, typeof(double[]));
                                this.EnsurePlotCount(1);
                                this.Plots[DefaultPlot].PlotY(doubleVals, this.BindingStart, this.BindingIncrement);
                            }
                            break;
                        // Y-value append through the manager's BindingPlotYAppend, after ensuring
                        // one plot.
                        case BindableWaveformGraphMethod.PlotYAppendSingle :
                            if (DataConverter.CanConvert(value, typeof(double[])))
                            {
                                double[] doubleVals = (double[])DataConverter.Convert(value, typeof(double[]));
                                this.EnsurePlotCount(1);
                                this.WaveformGraphManager.BindingPlotYAppend(doubleVals, this.BindingStart, this.BindingIncrement);
                            }
                            break;
                        // Y-value counterpart of PlotXMultiple; the same orientation decides both
                        // the plot count and the layout handed to the manager.
                        case BindableWaveformGraphMethod.PlotYMultiple :
                            if (value == null)
                            {
                                throw ExceptionBuilderBase.ArgumentNull("value");
                            }
                            if (DataConverter.CanConvert(value, typeof(double[,])))
                            {
                                double[,] doubleVals = (double[,])DataConverter.Convert(value, typeof(double[,]));
                                this.EnsurePlotCount(XYGraphManager.GetLength(doubleVals, this.BindingDataOrientation));
                                this.WaveformGraphManager.PlotYMultiple(doubleVals, this.BindingDataOrientation, this.BindingStart, this.BindingIncrement);
                            }
                            break;
                        // Appending form of PlotYMultiple, through the manager's
                        // BindingPlotYAppendMultiple.
                        case BindableWaveformGraphMethod.PlotYAppendMultiple :
                            if (value == null)
                            {
                                throw ExceptionBuilderBase.ArgumentNull("value");
                            }
                            if (DataConverter.CanConvert(value, typeof(double[,])))
                            {
                                double[,] doubleVals = (double[,])DataConverter.Convert(value, typeof(double[,]));
                                this.EnsurePlotCount(XYGraphManager.GetLength(doubleVals, this.BindingDataOrientation));
                                this.WaveformGraphManager.BindingPlotYAppendMultiple(doubleVals, this.BindingDataOrientation, this.BindingStart, this.BindingIncrement);
                            }
                            break;
                        // Binding accepts only waveforms with double samples; BindingStart,
                        // BindingIncrement and BindingDataOrientation are not used by the waveform
                        // cases.
                        case BindableWaveformGraphMethod.PlotWaveformDoubleSingle :
                            if (DataConverter.CanConvert(value, typeof(AnalogWaveform<double>)))
                            {
                                AnalogWaveform<double> waves = 
                                (AnalogWaveform<double>)DataConverter.Convert(value, typeof(AnalogWaveform<double>));
                                this.EnsurePlotCount(1);
                                this.Plots[DefaultPlot].PlotWaveform<double>(waves);
                            }
                            break;
                        // Appends the converted waveform to the default plot.
                        case BindableWaveformGraphMethod.PlotWaveformDoubleAppendSingle :
                            if (DataConverter.CanConvert(value, typeof(AnalogWaveform<double>)))
                            {
                                AnalogWaveform<double> waves = 
                                (AnalogWaveform<double>)DataConverter.Convert(value, typeof(AnalogWaveform<double>));
                                this.EnsurePlotCount(1);
                                this.Plots[DefaultPlot].PlotWaveformAppend<double>(waves);
                            }
                            break;
                        // One plot per array element: an array of 4 waveforms on a graph with 2
                        // plots adds 2 more before the manager plots them.
                        case BindableWaveformGraphMethod.PlotWaveformDoubleMultiple :
                            if (DataConverter.CanConvert(value, typeof(AnalogWaveform<double>[])))
                            {
                                AnalogWaveform<double>[] waves = 
                                (AnalogWaveform<double>[])DataConverter.Convert(value, typeof(AnalogWaveform<double>[]));
                                this.EnsurePlotCount(waves.Length);
                                this.WaveformGraphManager.PlotWaveforms<double>(waves);
                            }
                            break;
                        // Same plot count as PlotWaveformDoubleMultiple, but the manager appends
                        // instead of replacing.
                        case BindableWaveformGraphMethod.PlotWaveformDoubleAppendMultiple :
                            if (DataConverter.CanConvert(value, typeof(AnalogWaveform<double>[])))
                            {
                                AnalogWaveform<double>[] waves = 
                                (AnalogWaveform<double>[])DataConverter.Convert(value, typeof(AnalogWaveform<double>[]));
                                this.EnsurePlotCount(waves.Length);
                                this.WaveformGraphManager.PlotWaveformsAppend<double>(waves);
                            }
                            break;
                        // For a two-dimensional waveform array the plot count is the length of
                        // dimension 0, so a [3,5] array ensures 3 plots; how dimension 1 is used
                        // is left to the manager.
                        case BindableWaveformGraphMethod.PlotWaveformDoubleMultipleArray :
                            if (DataConverter.CanConvert(value, typeof(AnalogWaveform<double>[,])))
                            {
                                AnalogWaveform<double>[,] waves = 
                                (AnalogWaveform<double>[,])DataConverter.Convert(value, typeof(AnalogWaveform<double>[,]));
                                this.EnsurePlotCount(waves.GetLength(0));
                                this.WaveformGraphManager.PlotWaveformsMultiple<double>(waves);
                            }
                            break;
                        // Appending form of the two-dimensional waveform case, with the plot count
                        // again taken from dimension 0.
                        case BindableWaveformGraphMethod.PlotWaveformDoubleAppendMultipleArray :
                            if (DataConverter.CanConvert(value, typeof(AnalogWaveform<double>[,])))
                            {
                                AnalogWaveform<double>[,] waves = 
                                (AnalogWaveform<double>[,])DataConverter.Convert(value, typeof(AnalogWaveform<double>[,]));
                                this.EnsurePlotCount(waves.GetLength(0));
                                this.WaveformGraphManager.PlotWaveformsAppendMultiple<double>(waves);
                            }
                            break;
                        // Complex cases mirror the analog ones, converting to waveforms of
                        // ComplexDouble samples only.
                        case BindableWaveformGraphMethod.PlotComplexWaveformDoubleSingle :
                            if (DataConverter.CanConvert(value, typeof(ComplexWaveform<ComplexDouble>)))
                            {
                                ComplexWaveform<ComplexDouble> waves =
                                (ComplexWaveform<ComplexDouble>)DataConverter.Convert(value, typeof(ComplexWaveform<ComplexDouble>));
                                this.EnsurePlotCount(1);
                                this.Plots[DefaultPlot].PlotComplexWaveform<ComplexDouble>(waves);
                            }
                            break;
                        // Appends the converted complex waveform to the default plot after
                        // ensuring one plot exists.
                        case BindableWaveformGraphMethod.PlotComplexWaveformDoubleAppendSingle :
                            if (DataConverter.CanConvert(value, typeof(ComplexWaveform<ComplexDouble>)))
                            {
                                ComplexWaveform<ComplexDouble> waves =
                                (ComplexWaveform<ComplexDouble>)DataConverter.Convert(value, typeof(ComplexWaveform<ComplexDouble>));
                                this.EnsurePlotCount(1);
                                this.Plots[DefaultPlot].PlotComplexWaveformAppend<ComplexDouble>(waves);
                            }
                            break;
                        // One plot per complex waveform in the array, added before the manager
                        // plots them.
                        case BindableWaveformGraphMethod.PlotComplexWaveformDoubleMultiple :
                            if (DataConverter.CanConvert(value, typeof(ComplexWaveform<ComplexDouble>[])))
                            {
                                ComplexWaveform<ComplexDouble>[] waves =
                                (ComplexWaveform<ComplexDouble>[])DataConverter.Convert(value, typeof(ComplexWaveform<ComplexDouble>[]));
                                this.EnsurePlotCount(waves.Length);
                                this.WaveformGraphManager.PlotComplexWaveforms<ComplexDouble>(waves);
                            }
                            break;
                        // Appending form of the complex array case; the plot count is still the
                        // array length.
                        case BindableWaveformGraphMethod.PlotComplexWaveformDoubleAppendMultiple :
                            if (DataConverter.CanConvert(value, typeof(ComplexWaveform<ComplexDouble>[])))
                            {
                                ComplexWaveform<ComplexDouble>[] waves =
                                (ComplexWaveform<ComplexDouble>[])DataConverter.Convert(value, typeof(ComplexWaveform<ComplexDouble>[]));
                                this.EnsurePlotCount(waves.Length);
                                this.WaveformGraphManager.PlotComplexWaveformsAppend<ComplexDouble>(waves);
                            }
                            break;
                        // Two-dimensional complex array: dimension 0 sets the plot count, as in
                        // the analog form.
                        case BindableWaveformGraphMethod.PlotComplexWaveformDoubleMultipleArray :
                            if (DataConverter.CanConvert(value, typeof(ComplexWaveform<ComplexDouble>[,])))
                            {
                                ComplexWaveform<ComplexDouble>[,] waves =
                                (ComplexWaveform<ComplexDouble>[,])DataConverter.Convert(value, typeof(ComplexWaveform<ComplexDouble>[,]));
                                this.EnsurePlotCount(waves.GetLength(0));
                                this.WaveformGraphManager.PlotComplexWaveformsMultiple<ComplexDouble>(waves);
                            }
                            break;
                        // Appending form of the two-dimensional complex case.
                        case BindableWaveformGraphMethod.PlotComplexWaveformDoubleAppendMultipleArray :
                            if (DataConverter.CanConvert(value, typeof(ComplexWaveform<ComplexDouble>[,])))
                            {
                                ComplexWaveform<ComplexDouble>[,] waves =
                                (ComplexWaveform<ComplexDouble>[,])DataConverter.Convert(value, typeof(ComplexWaveform<ComplexDouble>[,]));
                                this.EnsurePlotCount(waves.GetLength(0));
                                this.WaveformGraphManager.PlotComplexWaveformsAppendMultiple<ComplexDouble>(waves);
                            }
                            break;
                        // Any other BindingMethod value leaves the data untouched; the
                        // BindingMethod setter already rejects undefined enum values.
                        default:
                            break;
                    }
                }
            }
        }
        
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/BindingDataOrientation/Docs/*'/>
        [Category("Data")]
        [Description("The orientation of data in a two-dimensional array when binding to a data source.")]
        public DataOrientation BindingDataOrientation
        {
            // Stored in the manager; in this class it is read only by the multiple-plot
            // BindingData cases, separately from DefaultDataOrientation.
            get 
            {
                ThrowExceptionIfDisposed();
                return this.WaveformGraphManager.BindingDataOrientation;
            }
            set 
            {
                ThrowExceptionIfDisposed();
                // Undefined values are rejected here, so BindingData never passes an unnamed
                // orientation to GetLength or the manager.
                if (!Enum.IsDefined(typeof(DataOrientation), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(DataOrientation));
                }
                this.WaveformGraphManager.BindingDataOrientation = value;
            }
        }

        /// <summary>
        /// ShouldSerialize pattern for BindingDataOrientation; the manager decides whether the
        /// value differs from its default.
        /// </summary>
        private bool ShouldSerializeBindingDataOrientation()
        {
            return this.WaveformGraphManager.ShouldSerializeValue(WaveformGraphManager.PropertyBindingDataOrientation);
        }

        /// <summary>
        /// Reset pattern for BindingDataOrientation, resetting the value kept in the manager.
        /// </summary>
        private void ResetBindingDataOrientation()
        {
            this.WaveformGraphManager.ResetValue(WaveformGraphManager.PropertyBindingDataOrientation);
        }
        
        /// <summary>
        /// Passed as the increment of each X and Y BindingData case; no range check is made, so
        /// zero or negative values reach the plot or manager unchanged.
        /// </summary>
        [Category("Data")]
        [Description("The value to increment x or y values when binding to a data source.")]
        public double BindingIncrement
        {
            get 
            {
                ThrowExceptionIfDisposed();
                // Reads the value kept in the manager; the control holds no copy of its own.
                return this.WaveformGraphManager.BindingIncrement;
            }
            set 
            {
                ThrowExceptionIfDisposed();
                // Takes effect at the next BindingData assignment; data already plotted is not
                // redrawn by this setter.
                this.WaveformGraphManager.BindingIncrement = value;
            }
        }
        
        /// <summary>
        /// ShouldSerialize pattern for BindingIncrement, answered by the manager under its property
        /// key.
        /// </summary>
        private bool ShouldSerializeBindingIncrement()
        {
            return this.WaveformGraphManager.ShouldSerializeValue(WaveformGraphManager.PropertyBindingIncrement);
        }

        /// <summary>
        /// Reset pattern for BindingIncrement, resetting the manager value.
        /// </summary>
        private void ResetBindingIncrement()
        {
            this.WaveformGraphManager.ResetValue(WaveformGraphManager.PropertyBindingIncrement);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/BindingMethod/Docs/*'/>
        [Description("The method to call when binding to a data source.")]
        [Category("Data")]
        public BindableWaveformGraphMethod BindingMethod
        {
            // Chooses which branch the BindingData setter runs; the value is kept in the manager.
            get 
            {
                ThrowExceptionIfDisposed();
                return this.WaveformGraphManager.BindingMethod;
            }
            set 
            {
                ThrowExceptionIfDisposed();
                // Undefined enum values are rejected here, which is why the BindingData switch can
                // simply ignore its default case.
                if (!Enum.IsDefined(typeof(BindableWaveformGraphMethod), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(BindableWaveformGraphMethod));
                }
                this.WaveformGraphManager.BindingMethod = value;
            }
        }

        /// <summary>
        /// ShouldSerialize pattern for BindingMethod.
        /// </summary>
        private bool ShouldSerializeBindingMethod()
        {
            return this.WaveformGraphManager.ShouldSerializeValue(WaveformGraphManager.PropertyBindingMethod);
        }

        /// <summary>
        /// Reset pattern for BindingMethod.
        /// </summary>
        private void ResetBindingMethod()
        {
            this.WaveformGraphManager.ResetValue(WaveformGraphManager.PropertyBindingMethod);
        }
        
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/BindingStart/Docs/*'/>
        [Description("The starting x or y value when binding to a data source.")]
        [Category("Data")]
        public double BindingStart
        {
            // Used as the start argument of the X and Y BindingData cases that replace data and of
            // those that append it.
            get 
            {
                ThrowExceptionIfDisposed();
                return this.WaveformGraphManager.BindingStart;
            }
            set 
            {
                ThrowExceptionIfDisposed();
                // No validation is done; any double, including NaN, is stored in the manager.
                this.WaveformGraphManager.BindingStart = value;
            }
        }
        
        /// <summary>
        /// ShouldSerialize pattern for BindingStart.
        /// </summary>
        private bool ShouldSerializeBindingStart()
        {
            return this.WaveformGraphManager.ShouldSerializeValue(WaveformGraphManager.PropertyBindingStart);
        }

        /// <summary>
        /// Reset pattern for BindingStart.
        /// </summary>
        private void ResetBindingStart()
        {
            this.WaveformGraphManager.ResetValue(WaveformGraphManager.PropertyBindingStart);
        }
        
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXAppendMultiple1DoubleArrayArray/Docs/*'/>
        public void PlotXAppendMultiple(double[,] xData)
        {
            // Disposal is checked before the argument, so a disposed graph reports disposal even
            // when xData is null.
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            // DefaultDataOrientation is used both to count data sets and to plot them, so the
            // number of plots ensured matches the layout the manager uses.
            this.EnsurePlotCount(XYGraphManager.GetLength(xData, this.DefaultDataOrientation));
            this.WaveformGraphManager.PlotXAppendMultiple(xData, this.DefaultDataOrientation);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXAppendMultiple/Docs/*'/>
        public void PlotXAppendMultiple(double[,] xData, DataOrientation orientation, double increment)
        {
            // Same order as the other multi-plot methods: disposal, null data, enum value, then
            // plot creation, so rejected input never adds plots.
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }
            this.EnsurePlotCount(XYGraphManager.GetLength(xData, orientation));
            // The increment goes to the manager as given; no range check is made here.
            this.WaveformGraphManager.PlotXAppendMultiple(xData, orientation, increment);
        }



        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXAppendMultiple2TimeSpan/Docs/*'/>
        public void PlotXAppendMultiple(double[,] xData, DataOrientation orientation, TimeSpan increment)
        {
            // The TimeSpan overload with no precision mode uses PlotDateTimePrecisionMode.Default.
            this.PlotXAppendMultiple(xData, orientation, increment, PlotDateTimePrecisionMode.Default);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXAppendMultiple2TimeSpanPrecisionMode/Docs/*'/>
        public void PlotXAppendMultiple(double[,] xData, DataOrientation orientation, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            // Disposal is checked here rather than in the TimeSpan overload above, which only
            // forwards.
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }
            // The precision mode is validated too; all three checks run before EnsurePlotCount, so
            // an invalid mode adds no plots.
            if (!Enum.IsDefined(typeof(PlotDateTimePrecisionMode), precisionMode))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("precisionMode", (int)precisionMode, typeof(PlotDateTimePrecisionMode));
            }
            this.EnsurePlotCount(XYGraphManager.GetLength(xData, orientation));
            // Plots are ensured first so the manager finds one plot per data set when it appends.
            this.WaveformGraphManager.PlotXAppendMultiple(xData, orientation, increment, precisionMode);
        }


        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXMultiple1DoubleArrayArray/Docs/*'/>
        public void PlotXMultiple(double[,] xData)
        {
            // Replacing counterpart of PlotXAppendMultiple(xData), also driven by
            // DefaultDataOrientation.
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            // If the array holds 4 data sets along DefaultDataOrientation and the graph has none,
            // 4 plots are created here before any data is drawn.
            this.EnsurePlotCount(XYGraphManager.GetLength(xData, this.DefaultDataOrientation));
            this.WaveformGraphManager.PlotXMultiple(xData, this.DefaultDataOrientation);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXMultiple1DoubleDoubleArray/Docs/*'/>
        public void PlotXMultiple(double[,] xData, DataOrientation orientation, double start, double increment)
        {
            // Takes an explicit orientation and a numeric start and increment, all validated or
            // passed through before the manager plots.
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }
            // The plot count follows the explicit orientation argument, not
            // DefaultDataOrientation.
            this.EnsurePlotCount(XYGraphManager.GetLength(xData, orientation));
            this.WaveformGraphManager.PlotXMultiple(xData, orientation, start, increment);
        }
        
 
 
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXMultiple1DateTimeTimeSpanArray/Docs/*'/>
        public void PlotXMultiple(double[,] xData, DataOrientation orientation, DateTime start, TimeSpan increment)
        {
            // Forwards with PlotDateTimePrecisionMode.Default; disposal and argument checks happen
            // in the overload it calls.
            PlotXMultiple(xData, orientation, start, increment, PlotDateTimePrecisionMode.Default);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXMultiple1DateTimeTimeSpanArrayPrecisionMode/Docs/*'/>
        public void PlotXMultiple(double[,] xData, DataOrientation orientation, DateTime start, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            // Date and time form; all checks run before any plot is added.
            ThrowExceptionIfDisposed();
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }
            if (!Enum.IsDefined(typeof(PlotDateTimePrecisionMode), precisionMode))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("precisionMode", (int)precisionMode, typeof(PlotDateTimePrecisionMode));
            }
            this.EnsurePlotCount(XYGraphManager.GetLength(xData, orientation));
            // DateTime start and TimeSpan increment are handed to the manager together with the
            // validated precision mode.
            this.WaveformGraphManager.PlotXMultiple(xData, orientation, start, increment, precisionMode);
        }
        
 
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXAppend1DoubleWaveformGraphManager/Docs/*'/>
        public void PlotXAppend(double xData)
        {
            // A single value goes to the default plot after making sure one plot and one axis pair
            // exist; no other plot is touched.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotXAppend(xData);
        }
        
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXAppend1DoubleDoubleWaveformGraphManager/Docs/*'/>
        public void PlotXAppend(double xData, double increment)
        {
            // Same as the single-value append, with an explicit numeric increment for the default
            // plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotXAppend(xData, increment);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXAppend1DoubleTimeSpanWaveformGraphManager/Docs/*'/>
        public void PlotXAppend(double xData, TimeSpan increment)
        {
            // TimeSpan increment form for a single appended value; this overload takes no
            // precision mode and passes none on.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotXAppend(xData, increment);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXAppend1DoubleArray/Docs/*'/>
        public void PlotXAppend(double[] xData)
        {
            // No null check is made in this class; argument handling for xData is left to the
            // default plot's PlotXAppend.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotXAppend(xData);
        }
        
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXAppend1DoubleArrayDouble/Docs/*'/>
        public void PlotXAppend(double[] xData, double increment)
        {
            // Array append with a numeric increment, sent only to the default plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotXAppend(xData, increment);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXAppend1DoubleArrayTimeSpan/Docs/*'/>
        public void PlotXAppend(double[] xData, TimeSpan increment)
        {
            // Array append with a TimeSpan increment, sent only to the default plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotXAppend(xData, increment);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXAppend1DoubleArrayIntIntDouble/Docs/*'/>
        public void PlotXAppend(double[] xData, int startIndex, int length, double increment)
        {
            // startIndex and length pick a slice of xData; their range is not checked in this
            // class but by the plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotXAppend(xData, startIndex, length, increment);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXAppend1DoubleArrayIntIntTimeSpan/Docs/*'/>
        public void PlotXAppend(double[] xData, int startIndex, int length, TimeSpan increment)
        {
            // Forwards with PlotDateTimePrecisionMode.Default; the called overload checks
            // disposal.
            this.PlotXAppend(xData, startIndex, length, increment, PlotDateTimePrecisionMode.Default);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotXAppend1DoubleArrayIntIntTimeSpanPrecisionMode/Docs/*'/>
        public void PlotXAppend(double[] xData, int startIndex, int length, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            // Unlike the multi-plot methods, precisionMode is not checked against the enum here
            // and goes straight to the plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotXAppend(xData, startIndex, length, increment, precisionMode);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotX1Double/Docs/*'/>
        public void PlotX(double xData)
        {
            // Replaces the default plot's data with one value; the graph adds one plot first if it
            // has none.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotX(xData);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotX1DoubleArray/Docs/*'/>
        public void PlotX(double[] xData)
        {
            // Replaces the default plot's data with the array; other plots keep their data.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotX(xData);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotX1DoubleArrayDoubleDouble/Docs/*'/>
        public void PlotX(double[] xData, double start, double increment)
        {
            // Replacing form with an explicit numeric start and increment for the default plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotX(xData, start, increment);
        }



        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotX1DateTimeTimeSpanArray/Docs/*'/>
        public void PlotX(double[] xData, DateTime start, TimeSpan increment)
        {
            // Date and time replacing form; this overload passes no precision mode on to the plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotX(xData, start, increment);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotX1DoubleArrayIntIntDoubleDouble/Docs/*'/>
        public void PlotX(double[] xData, int startIndex, int length, double start, double increment)
        {
            // Slice form: only length values from startIndex are plotted on the default plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotX(xData, startIndex, length, start, increment);
        }


        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotX1DoubleArrayIntIntDateTimeTimeSpanArray/Docs/*'/>
        public void PlotX(double[] xData, int startIndex, int length, DateTime start, TimeSpan increment)
        {
            // Forwards with PlotDateTimePrecisionMode.Default; the called overload checks
            // disposal.
            PlotX(xData, startIndex, length, start, increment, PlotDateTimePrecisionMode.Default);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotX1DoubleArrayIntIntDateTimeTimeSpanArrayPrecisionMode/Docs/*'/>
        public void PlotX(double[] xData, int startIndex, int length, DateTime start, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            // Slice form with date and time arguments and an explicit precision mode, sent to the
            // default plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotX(xData, startIndex, length, start, increment, precisionMode);
        }


        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYAppendMultiple1DoubleArrayArray/Docs/*'/>
        public void PlotYAppendMultiple(double[,] yData)
        {
            // Y-value counterpart of PlotXAppendMultiple(xData): disposal, then null check, then
            // plots counted along DefaultDataOrientation.
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            // The count and the manager call share DefaultDataOrientation, so the ensured plots
            // match the rows or columns the manager appends to.
            this.EnsurePlotCount(XYGraphManager.GetLength(yData, this.DefaultDataOrientation));
            this.WaveformGraphManager.PlotYAppendMultiple(yData, this.DefaultDataOrientation);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYAppendMultiple1DoubleArrayDouble/Docs/*'/>
        public void PlotYAppendMultiple(double[,] yData, DataOrientation orientation, double increment)
        {
            // Explicit orientation and numeric increment; the orientation is validated before any
            // plot is created.
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }
            // Plots are counted along the explicit orientation argument.
            this.EnsurePlotCount(XYGraphManager.GetLength(yData, orientation));
            this.WaveformGraphManager.PlotYAppendMultiple(yData, orientation, increment);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYAppendMultiple1DoubleArrayTimeSpan/Docs/*'/>
        public void PlotYAppendMultiple(double[,] yData, DataOrientation orientation, TimeSpan increment)
        {
            // Forwards with PlotDateTimePrecisionMode.Default; checks happen in the overload it
            // calls.
            PlotYAppendMultiple(yData, orientation, increment, PlotDateTimePrecisionMode.Default);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYAppendMultiple1DoubleArrayTimeSpanPrecisionMode/Docs/*'/>
        public void PlotYAppendMultiple(double[,] yData, DataOrientation orientation, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            // Full TimeSpan form: three checks, then plot creation, then the manager call.
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }
            // An undefined precision mode is rejected before EnsurePlotCount, so it adds no plots.
            if (!Enum.IsDefined(typeof(PlotDateTimePrecisionMode), precisionMode))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("precisionMode", (int)precisionMode, typeof(PlotDateTimePrecisionMode));
            }
            this.EnsurePlotCount(XYGraphManager.GetLength(yData, orientation));
            this.WaveformGraphManager.PlotYAppendMultiple(yData, orientation, increment, precisionMode);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYMultiple1DoubleArrayArray/Docs/*'/>
        public void PlotYMultiple(double[,] yData)
        {
            // Replacing Y form using DefaultDataOrientation for both the plot count and the
            // layout.
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            this.EnsurePlotCount(XYGraphManager.GetLength(yData, this.DefaultDataOrientation));
            this.WaveformGraphManager.PlotYMultiple(yData, this.DefaultDataOrientation);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYMultiple1DoubleArrayDoubleDouble/Docs/*'/>
        public void PlotYMultiple(double[,] yData, DataOrientation orientation, double start, double increment)
        {
            // Replacing Y form with explicit orientation, start and increment.
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }
            // If GetLength reports 2 data sets and the graph already has 5 plots, nothing is added
            // and all 5 stay in place.
            this.EnsurePlotCount(XYGraphManager.GetLength(yData, orientation));
            this.WaveformGraphManager.PlotYMultiple(yData, orientation, start, increment);
        }
 
 
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYMultiple1DoubleArrayDateTimeTimeSpan/Docs/*'/>
        public void PlotYMultiple(double[,] yData, DataOrientation orientation, DateTime start, TimeSpan increment)
        {
            // Forwards with PlotDateTimePrecisionMode.Default; checks happen in the overload it
            // calls.
            PlotYMultiple(yData, orientation, start, increment, PlotDateTimePrecisionMode.Default);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYMultiple1DoubleArrayDateTimeTimeSpanPrecisionMode/Docs/*'/>
        public void PlotYMultiple(double[,] yData, DataOrientation orientation, DateTime start, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            // Date and time replacing form; all argument checks run before plots are added.
            ThrowExceptionIfDisposed();
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            if (!Enum.IsDefined(typeof(DataOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
            }
            if (!Enum.IsDefined(typeof(PlotDateTimePrecisionMode), precisionMode))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("precisionMode", (int)precisionMode, typeof(PlotDateTimePrecisionMode));
            }
            this.EnsurePlotCount(XYGraphManager.GetLength(yData, orientation));
            this.WaveformGraphManager.PlotYMultiple(yData, orientation, start, increment, precisionMode);
        }
 
 
 
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYAppend1DoubleWaveformGraphManager/Docs/*'/>
        public void PlotYAppend(double yData)
        {
            // A single Y value appended to the default plot after ensuring one plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotYAppend(yData);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYAppend1DoubleDouble/Docs/*'/>
        public void PlotYAppend(double yData, double increment)
        {
            // Single value with a numeric increment, sent only to the default plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotYAppend(yData, increment);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYAppend1DoubleTimeSpan/Docs/*'/>
        public void PlotYAppend(double yData, TimeSpan increment)
        {
            // Single value with a TimeSpan increment, sent only to the default plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotYAppend(yData, increment);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYAppend1DoubleArray/Docs/*'/>
        public void PlotYAppend(double[] yData)
        {
            // No null check is made in this class; yData is handed to the default plot as is.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotYAppend(yData);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYAppend1DoubleArrayDouble/Docs/*'/>
        public void PlotYAppend(double[] yData, double increment)
        {
            // Array append with a numeric increment for the default plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotYAppend(yData, increment);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYAppend1DoubleArrayTimeSpan/Docs/*'/>
        public void PlotYAppend(double[] yData, TimeSpan increment)
        {
            // Array append with a TimeSpan increment for the default plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotYAppend(yData, increment);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYAppend1DoubleArrayIntIntDouble/Docs/*'/>
        public void PlotYAppend(double[] yData, int startIndex, int length, double increment)
        {
            // Slice append; the startIndex and length range is left to the plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotYAppend(yData, startIndex, length, increment);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYAppend1DoubleArrayIntIntTimeSpan/Docs/*'/>
        public void PlotYAppend(double[] yData, int startIndex, int length, TimeSpan increment)
        {
            // Forwards with PlotDateTimePrecisionMode.Default; the called overload checks
            // disposal.
            PlotYAppend(yData, startIndex, length, increment, PlotDateTimePrecisionMode.Default);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotYAppend1DoubleArrayIntIntTimeSpanPrecisionMode/Docs/*'/>
        public void PlotYAppend(double[] yData, int startIndex, int length, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            // precisionMode goes to the plot without an enum check in this class.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotYAppend(yData, startIndex, length, increment, precisionMode);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotY1Double/Docs/*'/>
        public void PlotY(double yData)
        {
            // Replaces the default plot's data with a single Y value.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotY(yData);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotY1DoubleArray/Docs/*'/>
        public void PlotY(double[] yData)
        {
            // Replaces the default plot's data with the Y array.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotY(yData);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotY1DoubleArrayDoubleDouble/Docs/*'/>
        public void PlotY(double[] yData, double start, double increment)
        {
            // Replacing Y form with numeric start and increment.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotY(yData, start, increment);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotY1DoubleArrayDateTimeTimeSpan/Docs/*'/>
        public void PlotY(double[] yData, DateTime start, TimeSpan increment)
        {
            // Replacing Y form with DateTime start and TimeSpan increment, without a precision
            // mode.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotY(yData, start, increment);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotY1DoubleArrayIntIntDoubleDouble/Docs/*'/>
        public void PlotY(double[] yData, int startIndex, int length, double start, double increment)
        {
            // Replacing Y slice with numeric start and increment.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotY(yData, startIndex, length, start, increment);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotY1DoubleArrayIntIntDateTimeTimeSpan/Docs/*'/>
        public void PlotY(double[] yData, int startIndex, int length, DateTime start, TimeSpan increment)
        {
            // Forwards with PlotDateTimePrecisionMode.Default; the called overload checks
            // disposal.
            PlotY(yData, startIndex, length, start, increment, PlotDateTimePrecisionMode.Default);
        }
        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotY1DoubleArrayIntIntDateTimeTimeSpanPrecisionMode/Docs/*'/>
        public void PlotY(double[] yData, int startIndex, int length, DateTime start, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
        {
            // Replacing Y slice with date and time arguments and an explicit precision mode.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotY(yData, startIndex, length, start, increment, precisionMode);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotWaveforms1DoubleWaveform/Docs/*'/>
        public void PlotWaveform<TData>(AnalogWaveform<TData> waveform)
        {
            // Generic over the sample type, unlike BindingData, which handles only double samples.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotWaveform<TData>(waveform);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotWaveforms1DoubleWaveformAnalogWaveformPlotOptions/Docs/*'/>
        public void PlotWaveform<TData>(AnalogWaveform<TData> waveform, AnalogWaveformPlotOptions options)
        {
            // options goes to the default plot without a null check here, unlike the
            // multi-waveform overloads, which reject a null options.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotWaveform<TData>(waveform, options);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotWaveformAppend1DoubleWaveform/Docs/*'/>
        public void PlotWaveformAppend<TData>(AnalogWaveform<TData> waveform)
        {
            // Appends one waveform to the default plot after ensuring one plot exists.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotWaveformAppend<TData>(waveform);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotWaveforms1DoubleWaveformArray/Docs/*'/>
        public void PlotWaveforms<TData>(AnalogWaveform<TData>[] waveforms)
        {
            // One plot per array element is ensured, so an empty array still makes sure the
            // default axes exist but adds no plot.
            ThrowExceptionIfDisposed();
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }
            this.EnsurePlotCount(waveforms.Length);
            this.WaveformGraphManager.PlotWaveforms<TData>(waveforms);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotWaveforms1DoubleWaveformArrayAnalogWaveformPlotOptions/Docs/*'/>
        public void PlotWaveforms<TData>(AnalogWaveform<TData>[] waveforms, AnalogWaveformPlotOptions options)
        {
            ThrowExceptionIfDisposed();
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }
            // The options object is required here and checked before any plot is created.
            if (options == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("options");
            }
            this.EnsurePlotCount(waveforms.Length);
            this.WaveformGraphManager.PlotWaveforms<TData>(waveforms, options);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotWaveformsAppend1DoubleWaveformArray/Docs/*'/>
        public void PlotWaveformsAppend<TData>(AnalogWaveform<TData>[] waveforms)
        {
            // Appending form: plot count from the array length, then the manager appends.
            ThrowExceptionIfDisposed();
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }
            this.EnsurePlotCount(waveforms.Length);
            this.WaveformGraphManager.PlotWaveformsAppend<TData>(waveforms);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotWaveformsMultiple1DoubleWaveform2DArray/Docs/*'/>
        public void PlotWaveformsMultiple<TData>(AnalogWaveform<TData>[,] waveforms)
        {
            // A [rows, columns] waveform array gives rows plots, taken from GetLength(0).
            ThrowExceptionIfDisposed();
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }
            this.EnsurePlotCount(waveforms.GetLength(0));
            this.WaveformGraphManager.PlotWaveformsMultiple<TData>(waveforms);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotWaveformsMultiple1DoubleWaveformArrayAnalogWaveformPlotOptions/Docs/*'/>
        public void PlotWaveformsMultiple<TData>(AnalogWaveform<TData>[,] waveforms, AnalogWaveformPlotOptions options)
        {
            ThrowExceptionIfDisposed();
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }
            // Both arguments are null-checked before EnsurePlotCount, so a rejected call leaves
            // the plot count unchanged.
            if (options == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("options");
            }
            this.EnsurePlotCount(waveforms.GetLength(0));
            this.WaveformGraphManager.PlotWaveformsMultiple<TData>(waveforms, options);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotWaveformsAppendMultiple1DoubleWaveform2DArray/Docs/*'/>
        public void PlotWaveformsAppendMultiple<TData>(AnalogWaveform<TData>[,] waveforms)
        {
            // Appending form of the two-dimensional case, with the plot count from dimension 0.
            ThrowExceptionIfDisposed();
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }
            this.EnsurePlotCount(waveforms.GetLength(0));
            this.WaveformGraphManager.PlotWaveformsAppendMultiple<TData>(waveforms);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotComplexWaveform1DoubleComplexWaveform/Docs/*'/>
        public void PlotComplexWaveform<TData>(ComplexWaveform<TData> waveform)
        {
            // Complex counterpart of PlotWaveform, replacing the default plot's data.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotComplexWaveform<TData>(waveform);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotComplexWaveform1DoubleComplexWaveformComplexWaveformPlotOptions/Docs/*'/>
        public void PlotComplexWaveform<TData>(ComplexWaveform<TData> waveform, ComplexWaveformPlotOptions options)
        {
            // options goes to the default plot without a null check in this class.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotComplexWaveform<TData>(waveform, options);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotComplexWaveformAppend1DoubleComplexWaveform/Docs/*'/>
        public void PlotComplexWaveformAppend<TData>(ComplexWaveform<TData> waveform)
        {
            // Appends a complex waveform to the default plot.
            ThrowExceptionIfDisposed();
            this.EnsurePlotCount(1);
            this.Plots[DefaultPlot].PlotComplexWaveformAppend<TData>(waveform);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotComplexWaveforms1DoubleComplexWaveformArray/Docs/*'/>
        public void PlotComplexWaveforms<TData>(ComplexWaveform<TData>[] waveforms)
        {
            // One plot per complex waveform is ensured before the manager plots them.
            ThrowExceptionIfDisposed();
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }
            this.EnsurePlotCount(waveforms.Length);
            this.WaveformGraphManager.PlotComplexWaveforms<TData>(waveforms);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotComplexWaveforms1DoubleComplexWaveformArrayComplexWaveformPlotOptions/Docs/*'/>
        public void PlotComplexWaveforms<TData>(ComplexWaveform<TData>[] waveforms, ComplexWaveformPlotOptions options)
        {
            ThrowExceptionIfDisposed();
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }
            // The options object is required and checked before plots are added.
            if (options == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("options");
            }
            this.EnsurePlotCount(waveforms.Length);
            this.WaveformGraphManager.PlotComplexWaveforms<TData>(waveforms, options);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotComplexWaveformsAppend1DoubleComplexWaveformArray/Docs/*'/>
        public void PlotComplexWaveformsAppend<TData>(ComplexWaveform<TData>[] waveforms)
        {
            // Appending form of the complex array call.
            ThrowExceptionIfDisposed();
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }
            this.EnsurePlotCount(waveforms.Length);
            this.WaveformGraphManager.PlotComplexWaveformsAppend<TData>(waveforms);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotComplexWaveformsMultiple1DoubleComplexWaveform2DArray/Docs/*'/>
        public void PlotComplexWaveformsMultiple<TData>(ComplexWaveform<TData>[,] waveforms)
        {
            // The plot count is the length of dimension 0 of the complex array.
            ThrowExceptionIfDisposed();
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }
            this.EnsurePlotCount(waveforms.GetLength(0));
            this.WaveformGraphManager.PlotComplexWaveformsMultiple<TData>(waveforms);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotComplexWaveformsMultiple1DoubleComplexWaveformArrayComplexWaveformPlotOptions/Docs/*'/>
        public void PlotComplexWaveformsMultiple<TData>(ComplexWaveform<TData>[,] waveforms, ComplexWaveformPlotOptions options)
        {
            ThrowExceptionIfDisposed();
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }
            // Both arguments are checked before any plot is created.
            if (options == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("options");
            }
            this.EnsurePlotCount(waveforms.GetLength(0));
            this.WaveformGraphManager.PlotComplexWaveformsMultiple<TData>(waveforms, options);
        }

        /// <include file='XmlReferences/WaveformGraph.xml' path='WaveformGraph/PlotComplexWaveformsAppendMultiple1DoubleComplexWaveform2DArray/Docs/*'/>
        public void PlotComplexWaveformsAppendMultiple<TData>(ComplexWaveform<TData>[,] waveforms)
        {
            // Appending form of the two-dimensional complex call, with the plot count from
            // dimension 0.
            ThrowExceptionIfDisposed();
            if (waveforms == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveforms");
            }
            this.EnsurePlotCount(waveforms.GetLength(0));
            this.WaveformGraphManager.PlotComplexWaveformsAppendMultiple<TData>(waveforms);
        }

        /// <summary>
        /// Grows the collection to at least required plots and never removes any, so calling it
        /// with fewer data sets than existing plots leaves the extra plots in place.
        /// </summary>
        private void EnsurePlotCount(int required)
        {
            // At least one x axis and one y axis are ensured first, because each new plot below is
            // bound to XAxes[DefaultXAxis] and YAxes[DefaultYAxis]; this runs even when no plot is
            // added.
            EnsureXAxisCount(1);
            EnsureYAxisCount(1);
            // With 1 plot and required 3, the loop runs for i = 1 and 2 and adds two plots; with
            // required 0 or at the current count, the loop adds nothing.
            if (required >= this.Plots.Count)
            {
                for (int i = this.Plots.Count; i < required; i++)
                {
                    // New plots get default settings apart from their axes; the collection's color
                    // generator settings are the ones set through the Sync methods.
                    WaveformPlot plot = new WaveformPlot();
                    plot.XAxis = XAxes[DefaultXAxis];
                    plot.YAxis = YAxes[DefaultYAxis];
                    // Added through Plots, so this throws after disposal; the constructed plot is
                    // then owned by the graph and disposed with it.
                    this.Plots.Add(plot);
                }
            }
        }

        /// <summary>
        /// Lets base-class code reach the waveform plots as a plain IList; because it goes through
        /// Plots, it throws after disposal.
        /// </summary>
        internal override System.Collections.IList GetPlotCollectionInternal()
        {
            return this.Plots;
        }

        /// <summary>
        /// Factory override that makes the base Manager a WaveformGraphManager, which the
        /// WaveformGraphManager property below depends on; the base Broker is passed to it.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            return new WaveformGraphManager(Broker);
        }

        /// <summary>
        /// The base class's collection state is loaded first, and only then the plots.
        /// </summary>
        internal override void LoadCollectionPropertiesViewState(ViewStateData data)
        {
            base.LoadCollectionPropertiesViewState(data);

            // Null data skips plot loading; the base call has already received the same null.
            if (data != null)
            {
                // Plot state is read from NonPropertyData under the "Plots" key into the existing
                // collection, typed as WaveformPlot.
                ViewStateData.LoadViewStateData<WaveformPlot>(data.NonPropertyData, plotsPropertyName, this.Plots);
            }
        }

        /// <summary>
        /// Typed view of the base Manager; the as cast yields null if the manager is of another
        /// type, and then every member of this class that uses it throws NullReferenceException.
        /// </summary>
        private WaveformGraphManager WaveformGraphManager
        {
            get
            {
                return Manager as WaveformGraphManager;
            }
        }
    }
}
