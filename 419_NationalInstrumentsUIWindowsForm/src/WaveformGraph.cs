/*
 * Provides a Windows Forms graph control that plots waveform data: arrays of x or y values placed
 * by a start and an increment, and analog or complex waveform objects. Each public property and
 * plot call first checks for disposal, then forwards to a WaveformGraphManager taken from the base
 * Manager, while a WaveformPlotCollection built over the manager's plot list exposes the plots.
 * Before plotting, EnsurePlotCount makes sure there is an x axis, a y axis and as many plots as
 * the data needs. Change notifications from the manager come back through handlers hooked in the
 * constructor, which resync the plot collection where needed and raise the public changed events;
 * Dispose unhooks them and disposes the plots. Assigning BindingData routes a bound value through
 * the same plotting calls, chosen by BindingMethod.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms.Internal;

namespace NationalInstruments.UI.WindowsForms
{
	/// <summary>
	/// Represents the class for Measurement Studio Windows Forms graphs that accept 
	/// data as a waveform.
	/// </summary>
	[Designer(
		"NationalInstruments.UI.Internal.Design.WindowsForms.WaveformGraphDesigner, " +
		"NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4"
		)]
	[ToolboxItem(true)]
	[Description("Represents the class for Measurement Studio Windows Forms graphs that accept data as a waveform.")]
	[LicenseProvider(typeof(WindowsFormsLicenseProvider))]
	[DefaultProperty("Plots")]
	public class WaveformGraph : XYGraph, IWaveformGraph
	{
		/// <summary>
		/// Typed view over the manager's plot list, created once in the constructor. Plots and
		/// GetPlotCollectionInternal both return this same instance, so callers and the base class
		/// work on one collection.
		/// </summary>
		private WaveformPlotCollection waveformPlotCollection;

		/// <summary>
		/// Constructs a new instance of this class with default settings.
		/// </summary>
		public WaveformGraph() : base()
		{
			// Validate throws when no valid license is found, which stops construction before any
			// handler is hooked or collection is built. The returned license object is disposed at
			// once because only the check is used.
			LicenseManager.Validate(typeof(WaveformGraph), this).Dispose();

			// Hook to all events for data member notification
			PropertyChangedEvents.AddHandler(WaveformGraphManager.PropertyBindingMethod, new PropertyChangedNotificationHandler(OnBindingMethodChanged));
			// Each registration in this group has a matching RemoveHandler call in Dispose. A
			// property added here needs its removal added there too, or its handler stays
			// registered after the control is disposed.
			PropertyChangedEvents.AddHandler(WaveformGraphManager.PropertyBindingStart, new PropertyChangedNotificationHandler(OnBindingStartChanged));
			PropertyChangedEvents.AddHandler(WaveformGraphManager.PropertyBindingIncrement, new PropertyChangedNotificationHandler(OnBindingIncrementChanged));
			PropertyChangedEvents.AddHandler(WaveformGraphManager.PropertyBindingDataOrientation, new PropertyChangedNotificationHandler(OnBindingDataOrientationChanged));
			// Default orientation and the two color generator settings belong to the more general
			// graph managers, so their identifiers come from those types rather than from the
			// waveform manager.
			PropertyChangedEvents.AddHandler(NationalInstruments.Restricted.XYGraphManager.PropertyDefaultDataOrientation, new PropertyChangedNotificationHandler(OnDefaultDataOrientationChanged));
			PropertyChangedEvents.AddHandler(NationalInstruments.Restricted.GraphManager.PropertyUseColorGenerator, new PropertyChangedNotificationHandler(OnUseColorGeneratorChanged));
			PropertyChangedEvents.AddHandler(NationalInstruments.Restricted.GraphManager.PropertyPlotLineColorGenerator, new PropertyChangedNotificationHandler(OnPlotLineColorGeneratorChanged));

			// This relies on Manager already being a WaveformGraphManager once the base
			// constructor has run. The collection wraps the manager's own Plots list rather than
			// holding a separate list.
			waveformPlotCollection = new WaveformPlotCollection(WaveformGraphManager.Plots);
			// The collection is seeded with the current color settings here. After this,
			// OnPlotLineColorGeneratorChanged and OnUseColorGeneratorChanged keep it in step with
			// the manager.
			waveformPlotCollection.PlotLineColorGenerator = PlotLineColorGenerator;
			waveformPlotCollection.UseColorGenerator = UseColorGenerator;
		}

		/// <summary>
		/// Typed access to the base Manager. The as cast yields null if Manager is some other type,
		/// and every member below would then throw NullReferenceException. CreateManager is what
		/// supplies the matching type.
		/// </summary>
		private NationalInstruments.Restricted.WaveformGraphManager WaveformGraphManager
		{
			get { return Manager as NationalInstruments.Restricted.WaveformGraphManager; }
		}

		/// <include file="XYGraph.cs.xml" path='docs/class[@name="XYGraph"]/member[@name="GetPlotCollectionInternal"]/*' />
		internal override IList GetPlotCollectionInternal()
		{
			// Hands the base class the typed collection. Going through Plots means this call also
			// throws once the control is disposed.
			return Plots;
		}

		/// <summary>
		/// Gets the waveform plots on this graph.
		/// </summary>
		[Category("Graph")]
		[Description("The collection of plots on the graph.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		public WaveformPlotCollection Plots
		{
			get
			{
				// Every public member starts with this check, so a disposed control throws here
				// instead of reaching into the manager or the disposed plots.
				ThrowExceptionIfDisposed();
				return waveformPlotCollection;
			}
		}

		/// <include file="PlotBase.cs.xml" path='docs/property[@name="PlotLineColorGenerator"]/*' />
		[Editor("NationalInstruments.UI.Internal.Design.ColorGeneratorEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter("NationalInstruments.UI.Converters.ColorGeneratorConverter, NationalInstruments.UI, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
		[Browsable(true)]
		[Category("Appearance")]
		[Description("The ColorGenerator that assigns different colors to plots.")]
		public virtual ColorGenerator PlotLineColorGenerator
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformGraphManager.PlotLineColorGenerator;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// The value is stored only in the manager. The plot collection picks it up when
				// the change notification reaches OnPlotLineColorGeneratorChanged.
				WaveformGraphManager.PlotLineColorGenerator = value;
			}
		}

		/// <summary>
		/// The component model finds this method by name. The designer writes
		/// PlotLineColorGenerator into generated code only when the manager reports that it differs
		/// from its default, and ResetPlotLineColorGenerator backs the property grid's Reset
		/// command.
		/// </summary>
		private bool ShouldSerializePlotLineColorGenerator()
		{
			return WaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.GraphManager.PropertyPlotLineColorGenerator);
		}

		/// <summary>
		/// Returns the property to the manager's default value. Any change notification that
		/// follows reaches the plot collection the same way a normal assignment does.
		/// </summary>
		private void ResetPlotLineColorGenerator()
		{
			WaveformGraphManager.ResetValue(NationalInstruments.Restricted.GraphManager.PropertyPlotLineColorGenerator);
		}

		/// <include file="PlotBase.cs.xml" path='docs/property[@name="UseColorGenerator"]/*' />
		[Browsable(true)]
		[Description("Determines whether PlotLineColorGenerator is enabled or disabled.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Category("Appearance")]
		public virtual bool UseColorGenerator
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformGraphManager.UseColorGenerator;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Same path as PlotLineColorGenerator: the flag is stored in the manager and
				// mirrored into Plots by OnUseColorGeneratorChanged.
				WaveformGraphManager.UseColorGenerator = value;
			}
		}

		/// <summary>
		/// Same ShouldSerialize and Reset pairing as for PlotLineColorGenerator, keyed by the
		/// UseColorGenerator identifier.
		/// </summary>
		private bool ShouldSerializeUseColorGenerator()
		{
			return WaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.GraphManager.PropertyUseColorGenerator);
		}

		private void ResetUseColorGenerator()
		{
			WaveformGraphManager.ResetValue(NationalInstruments.Restricted.GraphManager.PropertyUseColorGenerator);
		}



		/// <summary>
		/// Gets/sets the method to call when binding to a data source.
		/// </summary>
		[Description("The method to call when binding to a data source.")]
		[Category("Data")]
		public BindableWaveformGraphMethod BindingMethod
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformGraphManager.BindingMethod;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Enum.IsDefined rejects values cast from integers that name no member, for
				// example (BindableWaveformGraphMethod)999. This keeps the manager from storing a
				// method that the BindingData switch has no case for.
				if (!Enum.IsDefined(typeof(BindableWaveformGraphMethod), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(BindableWaveformGraphMethod));
				}
				WaveformGraphManager.BindingMethod = value;
			}
		}

		/// <summary>
		/// Designer serialization pair for BindingMethod. Both the default check and the reset are
		/// left to the manager.
		/// </summary>
		private bool ShouldSerializeBindingMethod()
		{
			return WaveformGraphManager.ShouldSerializeValue(WaveformGraphManager.PropertyBindingMethod);
		}

		private void ResetBindingMethod()
		{
			WaveformGraphManager.ResetValue(WaveformGraphManager.PropertyBindingMethod);
		}
		
		/// <summary>
		/// Gets/sets the starting x or y value when binding data.
		/// </summary>
		[Description("The starting x or y value when binding to a data source.")]
		[Category("Data")]
		public double BindingStart
		{
			get 
			{ 
				ThrowExceptionIfDisposed();
				return WaveformGraphManager.BindingStart;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// There is no range check: any double, including NaN or an infinity, is stored and
				// later passed as the start argument of the bound plot calls that take one.
				WaveformGraphManager.BindingStart = value;
			}
		}

		private bool ShouldSerializeBindingStart()
		{
			return WaveformGraphManager.ShouldSerializeValue(WaveformGraphManager.PropertyBindingStart);
		}

		private void ResetBindingStart()
		{
			WaveformGraphManager.ResetValue(WaveformGraphManager.PropertyBindingStart);
		}
		
		/// <summary>
		/// Gets/sets the value to increment x or y values when binding data.
		/// </summary>
		[Description("The value to increment x or y values when binding to a data source.")]
		[Category("Data")]
		public double BindingIncrement
		{
			get 
			{
				ThrowExceptionIfDisposed();
				return WaveformGraphManager.BindingIncrement;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Stored without validation. BindingData passes it as the increment argument to
				// the X and Y binding methods; the waveform binding methods do not use it.
				WaveformGraphManager.BindingIncrement = value;
			}
		}

		private bool ShouldSerializeBindingIncrement()
		{
			return WaveformGraphManager.ShouldSerializeValue(WaveformGraphManager.PropertyBindingIncrement);
		}

		private void ResetBindingIncrement()
		{
			WaveformGraphManager.ResetValue(WaveformGraphManager.PropertyBindingIncrement);
		}
		
		/// <summary>
		/// Gets/sets the orientation of data when binding data to a two-dimensional array.
		/// </summary>
		[Description("The orientation of data in a two-dimensional array when binding to a data source.")]
		[Category("Data")]
		public DataOrientation BindingDataOrientation
		{
			get
			{
				ThrowExceptionIfDisposed();
				return WaveformGraphManager.BindingDataOrientation;
			}
			set 
			{
				ThrowExceptionIfDisposed();
				// This only matters for the Multiple binding methods, where it is passed to
				// GetLength and to the manager together with the two-dimensional array.
				if (!Enum.IsDefined(typeof(DataOrientation), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(DataOrientation));
				}
				WaveformGraphManager.BindingDataOrientation = value;
			}
		}

		private bool ShouldSerializeBindingDataOrientation()
		{
			return WaveformGraphManager.ShouldSerializeValue(WaveformGraphManager.PropertyBindingDataOrientation);
		}

		private void ResetBindingDataOrientation()
		{
			WaveformGraphManager.ResetValue(WaveformGraphManager.PropertyBindingDataOrientation);
		}
		
		/// <summary>
		/// Gets/sets the data to bind to and then plot when data binding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public object BindingData
		{
			get 
			{
				ThrowExceptionIfDisposed();
				// Reads always yield null. The bound value is used by the setter and not kept, so
				// the property serves only as a target for data binding.
				return null;
			}
			set 
			{
				ThrowExceptionIfDisposed();
				// A null bound value is ignored and leaves the existing plots unchanged.
				if (value == null)
				{
					return;
				}
                
				// BindingMethod picks both the type the value must convert to and the plotting
				// call. If DataConverter cannot convert the value to that type, the case does
				// nothing and creates no axes or plots. An undefined method value matches no case
				// and is also ignored.
				switch (BindingMethod)
				{
					case BindableWaveformGraphMethod.PlotX:
						// The single-array cases ensure one plot and draw through the default
						// plot, passing the bound start and increment.
						if (DataConverter.CanConvert(value, typeof(double[])))
						{
							double[] xData = (double[]) DataConverter.Convert(value, typeof(double[]));
							EnsurePlotCount(1);
							Plots[DefaultPlot].PlotX(xData, BindingStart, BindingIncrement);
						}
						break;

					case BindableWaveformGraphMethod.PlotXAppend:
						if (DataConverter.CanConvert(value, typeof(double[])))
						{
							double[] xData = (double[]) DataConverter.Convert(value, typeof(double[]));
							EnsurePlotCount(1);
							// The append form calls the manager's binding-specific method rather
							// than the plot, and it also passes the bound start and increment.
							WaveformGraphManager.BindingPlotXAppend(xData, BindingStart, BindingIncrement);
						}
						break;

					case BindableWaveformGraphMethod.PlotXMultiple:
						if (DataConverter.CanConvert(value, typeof(double[,])))
						{
							double[,] xData = (double[,]) DataConverter.Convert(value, typeof(double[,]));
							// GetLength works out the plot count from the array and
							// BindingDataOrientation. EnsurePlotCount then adds plots up to that
							// count before the manager draws the data.
							EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(xData, BindingDataOrientation));
							WaveformGraphManager.PlotXMultiple(xData, BindingDataOrientation, BindingStart, BindingIncrement);
						}
						break;

					case BindableWaveformGraphMethod.PlotXAppendMultiple:
						if (DataConverter.CanConvert(value, typeof(double[,])))
						{
							double[,] xData = (double[,]) DataConverter.Convert(value, typeof(double[,]));
							EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(xData, BindingDataOrientation));
							WaveformGraphManager.BindingPlotXAppendMultiple(xData, BindingDataOrientation, BindingStart, BindingIncrement);
						}
						break;

					case BindableWaveformGraphMethod.PlotY:
						if (DataConverter.CanConvert(value, typeof(double[])))
						{
							double[] yData = (double[]) DataConverter.Convert(value, typeof(double[]));
							EnsurePlotCount(1);
							Plots[DefaultPlot].PlotY(yData, BindingStart, BindingIncrement);
						}
						break;

					case BindableWaveformGraphMethod.PlotYAppend:
						if (DataConverter.CanConvert(value, typeof(double[])))
						{
							double[] yData = (double[]) DataConverter.Convert(value, typeof(double[]));
							EnsurePlotCount(1);
							WaveformGraphManager.BindingPlotYAppend(yData, BindingStart, BindingIncrement);
						}
						break;
                        
					case BindableWaveformGraphMethod.PlotYMultiple:
						if (DataConverter.CanConvert(value, typeof(double[,])))
						{
							double[,] yData = (double[,]) DataConverter.Convert(value, typeof(double[,]));
							EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(yData, BindingDataOrientation));
							WaveformGraphManager.PlotYMultiple(yData, BindingDataOrientation, BindingStart, BindingIncrement);
						}
						break;

					case BindableWaveformGraphMethod.PlotYAppendMultiple:
						if (DataConverter.CanConvert(value, typeof(double[,])))
						{
							double[,] yData = (double[,]) DataConverter.Convert(value, typeof(double[,]));
							EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(yData, BindingDataOrientation));
							WaveformGraphManager.BindingPlotYAppendMultiple(yData, BindingDataOrientation, BindingStart, BindingIncrement);
						}
						break;
                        
					case BindableWaveformGraphMethod.PlotWaveform:
						// The waveform cases convert only to the double-sample forms, so the bound
						// value must be convertible to AnalogWaveform<double> or an array of it.
						if (DataConverter.CanConvert(value, typeof(AnalogWaveform<double>)))
						{
							AnalogWaveform<double> analogWaveform = (AnalogWaveform<double>)DataConverter.Convert(value, typeof(AnalogWaveform<double>));
							EnsurePlotCount(1);
							Plots[DefaultPlot].PlotWaveform(analogWaveform);
						}
						break;

					case BindableWaveformGraphMethod.PlotWaveformAppend:
						if (DataConverter.CanConvert(value, typeof(AnalogWaveform<double>)))
						{
							AnalogWaveform<double> analogWaveform = (AnalogWaveform<double>)DataConverter.Convert(value, typeof(AnalogWaveform<double>));
							EnsurePlotCount(1);
							Plots[DefaultPlot].PlotWaveformAppend(analogWaveform);
						}
						break;

					case BindableWaveformGraphMethod.PlotWaveforms:
						if (DataConverter.CanConvert(value, typeof(AnalogWaveform<double>[])))
						{
							AnalogWaveform<double>[] analogWaveforms = (AnalogWaveform<double>[])DataConverter.Convert(value, typeof(AnalogWaveform<double>[]));
							// One plot per waveform in the array. An empty array adds no plots,
							// but the axes are still ensured.
							EnsurePlotCount(analogWaveforms.Length);
							WaveformGraphManager.PlotWaveforms(analogWaveforms);
						}
						break;
                        
					case BindableWaveformGraphMethod.PlotWaveformsAppend:
						if (DataConverter.CanConvert(value, typeof(AnalogWaveform<double>[])))
						{
							AnalogWaveform<double>[] analogWaveforms = (AnalogWaveform<double>[])DataConverter.Convert(value, typeof(AnalogWaveform<double>[]));
							EnsurePlotCount(analogWaveforms.Length);
							WaveformGraphManager.PlotWaveformsAppend(analogWaveforms);
						}
						break;

					case BindableWaveformGraphMethod.PlotWaveformsMultiple:
						if (DataConverter.CanConvert(value, typeof(AnalogWaveform<double>[,])))
						{
							AnalogWaveform<double>[,] analogWaveforms = (AnalogWaveform<double>[,])DataConverter.Convert(value, typeof(AnalogWaveform<double>[,]));
							// For two-dimensional waveform arrays the first dimension sets the
							// plot count, so a 2 by 5 array needs 2 plots. The second dimension
							// does not affect the count.
							EnsurePlotCount(analogWaveforms.GetLength(0));
							WaveformGraphManager.PlotWaveformsMultiple(analogWaveforms);
						}
						break;
                        
					case BindableWaveformGraphMethod.PlotWaveformsAppendMultiple:
						if (DataConverter.CanConvert(value, typeof(AnalogWaveform<double>[,])))
						{
							AnalogWaveform<double>[,] analogWaveforms = (AnalogWaveform<double>[,])DataConverter.Convert(value, typeof(AnalogWaveform<double>[,]));
							EnsurePlotCount(analogWaveforms.GetLength(0));
							WaveformGraphManager.PlotWaveformsAppendMultiple(analogWaveforms);
						}
						break;

					case BindableWaveformGraphMethod.PlotComplexWaveform:
						// The complex cases mirror the analog ones with
						// ComplexWaveform<ComplexDouble>. Single waveforms go to the default plot,
						// while arrays and two-dimensional arrays go to the manager after Plots is
						// sized by Length or GetLength(0).
						if (DataConverter.CanConvert(value, typeof(ComplexWaveform<ComplexDouble>)))
						{
							ComplexWaveform<ComplexDouble> complexWaveform = (ComplexWaveform<ComplexDouble>)DataConverter.Convert(value, typeof(ComplexWaveform<ComplexDouble>));
							EnsurePlotCount(1);
							Plots[DefaultPlot].PlotComplexWaveform(complexWaveform);
						}
						break;

					case BindableWaveformGraphMethod.PlotComplexWaveformAppend:
						if (DataConverter.CanConvert(value, typeof(ComplexWaveform<ComplexDouble>)))
						{
							ComplexWaveform<ComplexDouble> complexWaveform = (ComplexWaveform<ComplexDouble>)DataConverter.Convert(value, typeof(ComplexWaveform<ComplexDouble>));
							EnsurePlotCount(1);
							Plots[DefaultPlot].PlotComplexWaveformAppend(complexWaveform);
						}
						break;

					case BindableWaveformGraphMethod.PlotComplexWaveforms:
						if (DataConverter.CanConvert(value, typeof(ComplexWaveform<ComplexDouble>[])))
						{
							ComplexWaveform<ComplexDouble>[] complexWaveforms = (ComplexWaveform<ComplexDouble>[])DataConverter.Convert(value, typeof(ComplexWaveform<ComplexDouble>[]));
							EnsurePlotCount(complexWaveforms.Length);
							WaveformGraphManager.PlotComplexWaveforms(complexWaveforms);
						}
						break;
                        
					case BindableWaveformGraphMethod.PlotComplexWaveformsAppend:
						if (DataConverter.CanConvert(value, typeof(ComplexWaveform<ComplexDouble>[])))
						{
							ComplexWaveform<ComplexDouble>[] complexWaveforms = (ComplexWaveform<ComplexDouble>[])DataConverter.Convert(value, typeof(ComplexWaveform<ComplexDouble>[]));
							EnsurePlotCount(complexWaveforms.Length);
							WaveformGraphManager.PlotComplexWaveformsAppend(complexWaveforms);
						}
						break;

					case BindableWaveformGraphMethod.PlotComplexWaveformsMultiple:
						if (DataConverter.CanConvert(value, typeof(ComplexWaveform<ComplexDouble>[,])))
						{
							ComplexWaveform<ComplexDouble>[,] complexWaveforms = (ComplexWaveform<ComplexDouble>[,])DataConverter.Convert(value, typeof(ComplexWaveform<ComplexDouble>[,]));
							EnsurePlotCount(complexWaveforms.GetLength(0));
							WaveformGraphManager.PlotComplexWaveformsMultiple(complexWaveforms);
						}
						break;

					case BindableWaveformGraphMethod.PlotComplexWaveformsAppendMultiple:
						if (DataConverter.CanConvert(value, typeof(ComplexWaveform<ComplexDouble>[,])))
						{
							ComplexWaveform<ComplexDouble>[,] complexWaveforms = (ComplexWaveform<ComplexDouble>[,])DataConverter.Convert(value, typeof(ComplexWaveform<ComplexDouble>[,]));
							EnsurePlotCount(complexWaveforms.GetLength(0));
							WaveformGraphManager.PlotComplexWaveformsAppendMultiple(complexWaveforms);
						}
						break;
				}	
			}
		}

		/// <summary>
		/// Gets/sets the default data orientation.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public DataOrientation DefaultDataOrientation
		{
			get
			{ 
				ThrowExceptionIfDisposed();
				return WaveformGraphManager.DefaultDataOrientation;
			}
			set 
			{ 
				ThrowExceptionIfDisposed();
				// Same enum check as BindingDataOrientation. Overloads that take no orientation,
				// such as PlotXMultiple(double[,]), hand this value to GetLength and to the
				// manager.
				if (!Enum.IsDefined(typeof(DataOrientation), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(DataOrientation));
				}
				WaveformGraphManager.DefaultDataOrientation = value;
			}
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_AppendMultiple_xData"]/*' />
		public void PlotXAppendMultiple(double[,] xData)
		{
			ThrowExceptionIfDisposed();
			// The null check comes before EnsurePlotCount, so a rejected call creates no axes or
			// plots.
			if (xData == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("xData");
			}
			// Plots are added first, so each series the manager draws already has a plot. Extra
			// plots that already exist are kept.
			EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(xData, DefaultDataOrientation));
			WaveformGraphManager.PlotXAppendMultiple(xData, DefaultDataOrientation);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_AppendMultiple_xData_orientation_inc"]/*' />
		public void PlotXAppendMultiple(double[,] xData, DataOrientation orientation, double increment)
		{
			ThrowExceptionIfDisposed();
			if (xData == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("xData");
			}
			// The explicit orientation is checked as well, because both GetLength and the manager
			// call depend on it.
			if (!Enum.IsDefined(typeof(DataOrientation), orientation))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
			}
			EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(xData, orientation));
			WaveformGraphManager.PlotXAppendMultiple(xData, orientation, increment);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_AppendMultiple_xData_orientation_timeSpan"]/*' />
		public void PlotXAppendMultiple(double[,] xData, DataOrientation orientation, TimeSpan increment)
		{
			// Forwards with PlotDateTimePrecisionMode.Default, so all checks are done in the
			// four-argument overload.
			PlotXAppendMultiple(xData, orientation, increment, PlotDateTimePrecisionMode.Default);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_AppendMultiple_xData_orientation_timeSpan_precision"]/*' />
		public void PlotXAppendMultiple(double[,] xData, DataOrientation orientation, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
		{
			ThrowExceptionIfDisposed();
			if (xData == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("xData");
			}
			if (!Enum.IsDefined(typeof(DataOrientation), orientation))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
			}
			// Three checks run before any state changes: null data, the orientation and the
			// precision mode. Each raises its own argument exception.
			if (!Enum.IsDefined(typeof(PlotDateTimePrecisionMode), precisionMode))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("precisionMode", (int)precisionMode, typeof(PlotDateTimePrecisionMode));
			}
			EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(xData, orientation));
			WaveformGraphManager.PlotXAppendMultiple(xData, orientation, increment, precisionMode);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Multiple_xData"]/*' />
		public void PlotXMultiple(double[,] xData)
		{
			ThrowExceptionIfDisposed();
			if (xData == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("xData");
			}
			EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(xData, DefaultDataOrientation));
			// Unlike the append overloads, this call passes only the data and the orientation,
			// with no start or increment.
			WaveformGraphManager.PlotXMultiple(xData, DefaultDataOrientation);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Multiple_xData_orientation_start_inc"]/*' />
		public void PlotXMultiple(double[,] xData, DataOrientation orientation, double start, double increment)
		{
			ThrowExceptionIfDisposed();
			if (xData == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("xData");
			}
			if (!Enum.IsDefined(typeof(DataOrientation), orientation))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
			}
			EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(xData, orientation));
			WaveformGraphManager.PlotXMultiple(xData, orientation, start, increment);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Multiple_xData_orientation_start_timeSpan"]/*' />
		public void PlotXMultiple(double[,] xData, DataOrientation orientation, DateTime start, TimeSpan increment)
		{
			// Forwards with the default precision mode to the five-argument overload, which does
			// the validation.
			PlotXMultiple(xData, orientation, start, increment, PlotDateTimePrecisionMode.Default);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Multiple_xData_orientation_start_timeSpan_precision"]/*' />
		public void PlotXMultiple(double[,] xData, DataOrientation orientation, DateTime start, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
		{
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
			// Sizing comes after all three checks, so invalid arguments leave the plot count
			// unchanged.
			EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(xData, orientation));
			WaveformGraphManager.PlotXMultiple(xData, orientation, start, increment, precisionMode);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_XAppend_xData"]/*' />
		public void PlotXAppend(double xData)
		{
			ThrowExceptionIfDisposed();
			// Single-plot calls do no argument checks of their own. They make sure a plot exists
			// and leave validation to the default plot, so the axes and the first plot may be
			// created even if the plot then rejects the data.
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotXAppend(xData);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_XAppend_xData_inc"]/*' />
		public void PlotXAppend(double xData, double increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotXAppend(xData, increment);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_XAppend_xData_timeSpan"]/*' />
		public void PlotXAppend(double xData, TimeSpan increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotXAppend(xData, increment);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_XAppend_xData_1"]/*' />
		public void PlotXAppend(double[] xData)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotXAppend(xData);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_XAppend_xData_inc_1"]/*' />
		public void PlotXAppend(double[] xData, double increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotXAppend(xData, increment);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_XAppend_xData_timeSpan_1"]/*' />
		public void PlotXAppend(double[] xData, TimeSpan increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotXAppend(xData, increment);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_XAppend_xData_startIndex_length_inc"]/*' />
		public void PlotXAppend(double[] xData, int startIndex, int length, double increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotXAppend(xData, startIndex, length, increment);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_XAppend_xData_startIndex_length_timeSpan"]/*' />
		public void PlotXAppend(double[] xData, int startIndex, int length, TimeSpan increment)
		{
			// Adds the default precision mode. The receiving overload does the disposal check.
			PlotXAppend(xData, startIndex, length, increment, PlotDateTimePrecisionMode.Default);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_XAppend_xData_startIndex_length_timeSpan_precision"]/*' />
		public void PlotXAppend(double[] xData, int startIndex, int length, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotXAppend(xData, startIndex, length, increment, precisionMode);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_X_xData"]/*' />
		public void PlotX(double xData)
		{
			ThrowExceptionIfDisposed();
			// Same single-plot pattern as the appends above, using the replacing PlotX call on the
			// default plot.
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotX(xData);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_X_xData_1"]/*' />
		public void PlotX(double[] xData)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotX(xData);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_X_xData_start_inc_1"]/*' />
		public void PlotX(double[] xData, double start, double increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotX(xData, start, increment);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_X_xData_start_timeSpan_1"]/*' />
		public void PlotX(double[] xData, DateTime start, TimeSpan increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotX(xData, start, increment);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_X_xData_startIndex_length_start_inc"]/*' />
		public void PlotX(double[] xData, int startIndex, int length, double  start, double increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotX(xData, startIndex, length, start, increment);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_X_xData_startIndex_length_start_timeSpan"]/*' />
		public void PlotX(double[] xData, int startIndex, int length, DateTime start, TimeSpan increment)
		{
			// Forwards with the default precision mode. The six-argument overload does the
			// disposal check and ensures the plot.
			PlotX(xData, startIndex, length, start, increment, PlotDateTimePrecisionMode.Default);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_X_xData_startIndex_length_start_timeSpan_precision"]/*' />
		public void PlotX(double[] xData, int startIndex, int length, DateTime start, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotX(xData, startIndex, length, start, increment, precisionMode);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_AppendMultiple_yData"]/*' />
		public void PlotYAppendMultiple(double[,] yData)
		{
			// Y counterpart of PlotXAppendMultiple(double[,]): the same null check and sizing by
			// DefaultDataOrientation, but a different manager call.
			ThrowExceptionIfDisposed();
			if (yData == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("yData");
			}
			EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(yData, DefaultDataOrientation));
			WaveformGraphManager.PlotYAppendMultiple(yData, DefaultDataOrientation);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_AppendMultiple_yData_orientation_inc"]/*' />
		public void PlotYAppendMultiple(double[,] yData, DataOrientation orientation, double increment)
		{
			ThrowExceptionIfDisposed();
			if (yData == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("yData");
			}
			// Orientation check before sizing, as in the X overloads.
			if (!Enum.IsDefined(typeof(DataOrientation), orientation))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
			}
			EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(yData, orientation));
			WaveformGraphManager.PlotYAppendMultiple(yData, orientation, increment);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_AppendMultiple_yData_orientation_timeSpan"]/*' />
		public void PlotYAppendMultiple(double[,] yData, DataOrientation orientation, TimeSpan increment)
		{
			// Adds the default precision mode. The four-argument overload does every check.
			PlotYAppendMultiple(yData, orientation, increment, PlotDateTimePrecisionMode.Default);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_AppendMultiple_yData_orientation_timeSpan_precision"]/*' />
		public void PlotYAppendMultiple(double[,] yData, DataOrientation orientation, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
		{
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
			// Sizing happens only after the data, orientation and precision mode have all passed
			// validation.
			EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(yData, orientation));
			WaveformGraphManager.PlotYAppendMultiple(yData, orientation, increment, precisionMode);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Multiple_yData"]/*' />
		public void PlotYMultiple(double[,] yData)
		{
			ThrowExceptionIfDisposed();
			if (yData == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("yData");
			}
			// The plot count comes from the same orientation that is then handed to the manager,
			// so the two cannot disagree.
			EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(yData, DefaultDataOrientation));
			WaveformGraphManager.PlotYMultiple(yData, DefaultDataOrientation);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Multiple_yData_orientation_start_inc"]/*' />
		public void PlotYMultiple(double[,] yData, DataOrientation orientation, double start, double increment)
		{
			ThrowExceptionIfDisposed();
			if (yData == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("yData");
			}
			if (!Enum.IsDefined(typeof(DataOrientation), orientation))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(DataOrientation));
			}
			EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(yData, orientation));
			WaveformGraphManager.PlotYMultiple(yData, orientation, start, increment);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Multiple_yData_orientation_start_timeSpan"]/*' />
		public void PlotYMultiple(double[,] yData, DataOrientation orientation, DateTime start, TimeSpan increment)
		{
			// Forwards with the default precision mode to the overload that validates.
			PlotYMultiple(yData, orientation, start, increment, PlotDateTimePrecisionMode.Default);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Multiple_yData_orientation_start_timeSpan_precision"]/*' />
		public void PlotYMultiple(double[,] yData, DataOrientation orientation, DateTime start, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
		{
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
			EnsurePlotCount(NationalInstruments.Restricted.XYGraphManager.GetLength(yData, orientation));
			WaveformGraphManager.PlotYMultiple(yData, orientation, start, increment, precisionMode);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_YAppend_yData"]/*' />
		public void PlotYAppend(double yData)
		{
			ThrowExceptionIfDisposed();
			// Y appends follow the same pattern as the X appends: one plot ensured, then the
			// default plot does the work.
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotYAppend(yData);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_YAppend_yData_inc"]/*' />
		public void PlotYAppend(double yData, double increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotYAppend(yData, increment);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_YAppend_yData_timeSpan"]/*' />
		public void PlotYAppend(double yData, TimeSpan increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotYAppend(yData, increment);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_YAppend_yData_1"]/*' />
		public void PlotYAppend(double[] yData)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotYAppend(yData);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_YAppend_yData_inc_1"]/*' />
		public void PlotYAppend(double[] yData, double increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotYAppend(yData, increment);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_YAppend_yData_timeSpan_1"]/*' />
		public void PlotYAppend(double[] yData, TimeSpan increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotYAppend(yData, increment);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_YAppend_yData_startIndex_length_inc"]/*' />
		public void PlotYAppend(double[] yData, int startIndex, int length, double increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotYAppend(yData, startIndex, length, increment);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_YAppend_yData_startIndex_length_timeSpan"]/*' />
		public void PlotYAppend(double[] yData, int startIndex, int length, TimeSpan increment)
		{
			// Adds the default precision mode. The receiving overload checks for disposal and
			// ensures the plot.
			PlotYAppend(yData, startIndex, length, increment, PlotDateTimePrecisionMode.Default);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_YAppend_yData_startIndex_length_timeSpan_precision"]/*' />
		public void PlotYAppend(double[] yData, int startIndex, int length, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotYAppend(yData, startIndex, length, increment, precisionMode);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Y_yData"]/*' />
		public void PlotY(double yData)
		{
			ThrowExceptionIfDisposed();
			// Same single-plot path as PlotX(double), using the Y form.
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotY(yData);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Y_yData_1"]/*' />
		public void PlotY(double[] yData)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotY(yData);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Y_yData_start_inc_1"]/*' />
		public void PlotY(double[] yData, double start, double increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotY(yData, start, increment);
		}
		
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Y_yData_start_timeSpan_1"]/*' />
		public void PlotY(double[] yData, DateTime start, TimeSpan increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotY(yData, start, increment);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Y_yData_startIndex_length_start_inc"]/*' />
		public void PlotY(double[] yData, int startIndex, int length, double start, double increment)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotY(yData, startIndex, length, start, increment);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Y_yData_startIndex_length_start_timeSpan"]/*' />
		public void PlotY(double[] yData, int startIndex, int length, DateTime start, TimeSpan increment)
		{
			// Forwards with the default precision mode to the six-argument overload.
			PlotY(yData, startIndex, length, start, increment, PlotDateTimePrecisionMode.Default);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Y_yData_startIndex_length_start_timeSpan_precision"]/*' />
		public void PlotY(double[] yData, int startIndex, int length, DateTime start, TimeSpan increment, PlotDateTimePrecisionMode precisionMode)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotY(yData, startIndex, length, start, increment, precisionMode);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Waveform_waveform"]/*' />
		public void PlotWaveform<TData>(AnalogWaveform<TData> waveform)
		{
			ThrowExceptionIfDisposed();
			// The generic calls pass TData through unchanged. Which sample types are accepted is
			// decided by the plot, not here.
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotWaveform<TData>(waveform);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Waveform_waveform_options"]/*' />
		public void PlotWaveform<TData>(AnalogWaveform<TData> waveform, AnalogWaveformPlotOptions options)
		{
			ThrowExceptionIfDisposed();
			// The options object goes to the default plot as given, without a check here.
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotWaveform<TData>(waveform, options);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Waveform_waveform_append"]/*' />
		public void PlotWaveformAppend<TData>(AnalogWaveform<TData> waveform)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotWaveformAppend<TData>(waveform);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Waveforms_waveforms"]/*' />
		public void PlotWaveforms<TData>(AnalogWaveform<TData>[] waveforms)
		{
			ThrowExceptionIfDisposed();
			// Null is rejected here because reading waveforms.Length on null would throw
			// NullReferenceException. An empty array is allowed and adds no plots.
			if (waveforms == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("waveforms");
			}
			EnsurePlotCount(waveforms.Length);
			WaveformGraphManager.PlotWaveforms<TData>(waveforms);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Waveforms_waveforms_options"]/*' />
		public void PlotWaveforms<TData>(AnalogWaveform<TData>[] waveforms, AnalogWaveformPlotOptions options)
		{
			ThrowExceptionIfDisposed();
			if (waveforms == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("waveforms");
			}
			// Both arguments are checked before sizing, so a null options value leaves the plot
			// count unchanged.
			if (options == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("options");
			}
			EnsurePlotCount(waveforms.Length);
			WaveformGraphManager.PlotWaveforms<TData>(waveforms, options);
		}
      
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Waveforms_waveforms_append"]/*' />
		public void PlotWaveformsAppend<TData>(AnalogWaveform<TData>[] waveforms)
		{
			ThrowExceptionIfDisposed();
			if (waveforms == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("waveforms");
			}
			// The append form sizes Plots the same way, one plot per waveform, before the manager
			// appends to each.
			EnsurePlotCount(waveforms.Length);
			WaveformGraphManager.PlotWaveformsAppend<TData>(waveforms);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Waveforms_waveforms_multiple"]/*' />
		public void PlotWaveformsMultiple<TData>(AnalogWaveform<TData>[,] waveforms)
		{
			ThrowExceptionIfDisposed();
			if (waveforms == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("waveforms");
			}
			// GetLength(0) sets the plot count, so a 4 by 3 array needs 4 plots. A zero-row array
			// adds none.
			EnsurePlotCount(waveforms.GetLength(0));
			WaveformGraphManager.PlotWaveformsMultiple<TData>(waveforms);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Waveforms_waveforms_options_multiple"]/*' />
		public void PlotWaveformsMultiple<TData>(AnalogWaveform<TData>[,] waveforms, AnalogWaveformPlotOptions options)
		{
			ThrowExceptionIfDisposed();
			if (waveforms == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("waveforms");
			}
			if (options == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("options");
			}
			// The options check comes before sizing here too, so invalid options add no plots.
			EnsurePlotCount(waveforms.GetLength(0));
			WaveformGraphManager.PlotWaveformsMultiple<TData>(waveforms, options);
		}
      
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_Waveforms_waveforms_append_multiple"]/*' />
		public void PlotWaveformsAppendMultiple<TData>(AnalogWaveform<TData>[,] waveforms)
		{
			ThrowExceptionIfDisposed();
			if (waveforms == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("waveforms");
			}
			// Row count sets the plot count, as in PlotWaveformsMultiple.
			EnsurePlotCount(waveforms.GetLength(0));
			WaveformGraphManager.PlotWaveformsAppendMultiple<TData>(waveforms);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_ComplexPlot_waveform"]/*' />
		public void PlotComplexWaveform<TData>(ComplexWaveform<TData> waveform)
		{
			ThrowExceptionIfDisposed();
			// Same single-plot path as PlotWaveform, for complex waveforms.
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotComplexWaveform<TData>(waveform);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_ComplexPlot_waveform_options"]/*' />
		public void PlotComplexWaveform<TData>(ComplexWaveform<TData> waveform, ComplexWaveformPlotOptions options)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotComplexWaveform<TData>(waveform, options);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_ComplexPlot_waveform_append"]/*' />
		public void PlotComplexWaveformAppend<TData>(ComplexWaveform<TData> waveform)
		{
			ThrowExceptionIfDisposed();
			EnsurePlotCount(1);
			Plots[DefaultPlot].PlotComplexWaveformAppend<TData>(waveform);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_ComplexPlot_waveforms"]/*' />
		public void PlotComplexWaveforms<TData>(ComplexWaveform<TData>[] waveforms)
		{
			ThrowExceptionIfDisposed();
			if (waveforms == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("waveforms");
			}
			// One plot per complex waveform, mirroring PlotWaveforms.
			EnsurePlotCount(waveforms.Length);
			WaveformGraphManager.PlotComplexWaveforms<TData>(waveforms);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_ComplexPlot_waveforms_options"]/*' />
		public void PlotComplexWaveforms<TData>(ComplexWaveform<TData>[] waveforms, ComplexWaveformPlotOptions options)
		{
			ThrowExceptionIfDisposed();
			if (waveforms == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("waveforms");
			}
			if (options == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("options");
			}
			// Data and options are both checked before any plot is added.
			EnsurePlotCount(waveforms.Length);
			WaveformGraphManager.PlotComplexWaveforms<TData>(waveforms, options);
		}
      
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_ComplexPlot_waveforms_append"]/*' />
		public void PlotComplexWaveformsAppend<TData>(ComplexWaveform<TData>[] waveforms)
		{
			ThrowExceptionIfDisposed();
			if (waveforms == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("waveforms");
			}
			// Appending sizes Plots by array length in the same way as the replacing call.
			EnsurePlotCount(waveforms.Length);
			WaveformGraphManager.PlotComplexWaveformsAppend<TData>(waveforms);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_ComplexPlot_waveforms_multiple"]/*' />
		public void PlotComplexWaveformsMultiple<TData>(ComplexWaveform<TData>[,] waveforms)
		{
			ThrowExceptionIfDisposed();
			if (waveforms == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("waveforms");
			}
			// The row count of the two-dimensional array sets the plot count, as in
			// PlotWaveformsMultiple.
			EnsurePlotCount(waveforms.GetLength(0));
			WaveformGraphManager.PlotComplexWaveformsMultiple<TData>(waveforms);
		}

		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_ComplexPlot_waveforms_options_multiple"]/*' />
		public void PlotComplexWaveformsMultiple<TData>(ComplexWaveform<TData>[,] waveforms, ComplexWaveformPlotOptions options)
		{
			ThrowExceptionIfDisposed();
			if (waveforms == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("waveforms");
			}
			if (options == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("options");
			}
			// Sizing follows both null checks, so a rejected call changes nothing.
			EnsurePlotCount(waveforms.GetLength(0));
			WaveformGraphManager.PlotComplexWaveformsMultiple<TData>(waveforms, options);
		}
      
		/// <include file="WaveformPlot.cs.xml" path='docs/method[@name="WaveformGraph_ComplexPlot_waveforms_append_multiple"]/*' />
		public void PlotComplexWaveformsAppendMultiple<TData>(ComplexWaveform<TData>[,] waveforms)
		{
			ThrowExceptionIfDisposed();
			if (waveforms == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("waveforms");
			}
			// GetLength(0) sets the plot count before the manager appends each row.
			EnsurePlotCount(waveforms.GetLength(0));
			WaveformGraphManager.PlotComplexWaveformsAppendMultiple<TData>(waveforms);
		}

		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only when disposing is true. When called with false, only the
			// base call below runs.
			if (disposing)
			{
				// The lock and the IsDisposed check together keep this block from running more
				// than once when Dispose is reached again.
				lock (this) 
				{ 
					if (!IsDisposed) 
					{ 
						// The manager is told that the control is going away before any handler is
						// removed or any plot is disposed.
						WaveformGraphManager.IsControlDisposing = true;

						// remove hook to all data member notification events
						PropertyChangedEvents.RemoveHandler(NationalInstruments.Restricted.XYGraphManager.PropertyDefaultDataOrientation, new PropertyChangedNotificationHandler(OnDefaultDataOrientationChanged));
						// Each removal builds a new delegate. Delegates over the same method and
						// the same instance compare equal, so it matches the one added in the
						// constructor.
						PropertyChangedEvents.RemoveHandler(WaveformGraphManager.PropertyBindingDataOrientation, new PropertyChangedNotificationHandler(OnBindingDataOrientationChanged));
						PropertyChangedEvents.RemoveHandler(WaveformGraphManager.PropertyBindingIncrement, new PropertyChangedNotificationHandler(OnBindingIncrementChanged));
						PropertyChangedEvents.RemoveHandler(WaveformGraphManager.PropertyBindingStart, new PropertyChangedNotificationHandler(OnBindingStartChanged));
						PropertyChangedEvents.RemoveHandler(WaveformGraphManager.PropertyBindingMethod, new PropertyChangedNotificationHandler(OnBindingMethodChanged));
						PropertyChangedEvents.RemoveHandler(NationalInstruments.Restricted.GraphManager.PropertyUseColorGenerator, new PropertyChangedNotificationHandler(OnUseColorGeneratorChanged));
						PropertyChangedEvents.RemoveHandler(NationalInstruments.Restricted.GraphManager.PropertyPlotLineColorGenerator, new PropertyChangedNotificationHandler(OnPlotLineColorGeneratorChanged));

						// Walks from the last index down, so the remaining indexes stay valid even
						// if disposing a plot removes it from the collection.
						for (int i = waveformPlotCollection.Count-1; i >= 0; i--)
						{
							waveformPlotCollection[i].Dispose();
						} 
					} 
				}	
			}
            
			// base must be called for cleanup, even when disposing is false
			base.Dispose(disposing);
		}

		#region Changed Events
		
		/// <include file="PlotBase.cs.xml" path='docs/event[@name="PlotLineColorGeneratorChanged"]/*' />
		[Category("Property Changed"), Description("Occurs when the PlotLineColorGenerator property is changed.")]
		public event EventHandler PlotLineColorGeneratorChanged
		{
			add
			{
				// Subscribers are stored by property identifier rather than in a field.
				// OnPlotLineColorGeneratorChanged raises them under the same identifier, so both
				// sides must use the same key.
				AddEventHandler(NationalInstruments.Restricted.GraphManager.PropertyPlotLineColorGenerator, value);
			}
			remove
			{
				RemoveEventHandler(NationalInstruments.Restricted.GraphManager.PropertyPlotLineColorGenerator, value);
			}
		}

		/// <include file="PlotBase.cs.xml" path='docs/event[@name="UseColorGeneratorChanged"]/*' />
		[Description("Occurs when the UseColorGenerator property is changed.")]
		[Category("Property Changed")]
		public event EventHandler UseColorGeneratorChanged
		{
			add 
			{ 
				// Keyed by the UseColorGenerator identifier, which is the key
				// OnUseColorGeneratorChanged raises under.
				AddEventHandler(NationalInstruments.Restricted.GraphManager.PropertyUseColorGenerator, value);
			} 
			remove 
			{ 
				RemoveEventHandler(NationalInstruments.Restricted.GraphManager.PropertyUseColorGenerator, value);
			} 
		}

		/// <summary>
		/// Occurs when the method call when binding to a data source changes.
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the binding method changes.")]
		public event EventHandler BindingMethodChanged
		{
			add 
			{ 
				// Keyed by the waveform manager's binding method identifier, which matches
				// RaiseEvent in OnBindingMethodChanged.
				AddEventHandler(WaveformGraphManager.PropertyBindingMethod, value);
			} 
			remove 
			{ 
				RemoveEventHandler(WaveformGraphManager.PropertyBindingMethod, value);
			} 
		}

		/// <summary>
		/// Occurs when the starting x or y value for binding changes.
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the starting x or y value for binding changes.")]
		public event EventHandler BindingStartChanged
		{
			add 
			{ 
				// Same keyed storage, shared with OnBindingStartChanged.
				AddEventHandler(WaveformGraphManager.PropertyBindingStart, value);
			} 
			remove 
			{ 
				RemoveEventHandler(WaveformGraphManager.PropertyBindingStart, value);
			} 
		}

		/// <summary>
		/// Occurs when the increment value for binding changes.
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the binding increment value changes.")]
		public event EventHandler BindingIncrementChanged
		{
			add 
			{ 
				// Same keyed storage, shared with OnBindingIncrementChanged.
				AddEventHandler(WaveformGraphManager.PropertyBindingIncrement, value);
			} 
			remove 
			{ 
				RemoveEventHandler(WaveformGraphManager.PropertyBindingIncrement, value);
			} 
		}

		/// <summary>
		/// Occurs when the orientation of data in a two-dimensional array changes.
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the binding data orientation changes.")]
		public event EventHandler BindingDataOrientationChanged
		{
			add 
			{ 
				// Same keyed storage, shared with OnBindingDataOrientationChanged.
				AddEventHandler(WaveformGraphManager.PropertyBindingDataOrientation, value);
			} 
			remove 
			{ 
				RemoveEventHandler(WaveformGraphManager.PropertyBindingDataOrientation, value);
			} 
		}

		/// <summary>
		/// Occurs when the default data orientation changes.
		/// </summary>
		[Browsable(false)]
		public event EventHandler DefaultDataOrientationChanged
		{
			add 
			{ 
				// Keyed by the XY graph manager identifier, matching both the handler hooked in
				// the constructor and RaiseEvent in OnDefaultDataOrientationChanged.
				AddEventHandler(NationalInstruments.Restricted.XYGraphManager.PropertyDefaultDataOrientation, value);
			} 
			remove 
			{ 
				RemoveEventHandler(NationalInstruments.Restricted.XYGraphManager.PropertyDefaultDataOrientation, value);
			} 
		}

		#endregion Changed Events
        
		#region Internal Methods

		/// <summary>
		/// Instantiates this IWaveformGraph's manager.
		/// </summary>
		/// <returns>A new instance of a manager class.</returns>
		internal override ControlBaseManager CreateManager()
		{
			// The broker wraps this control for the manager. Returning a WaveformGraphManager is
			// what keeps the cast in the WaveformGraphManager property from yielding null.
			return new NationalInstruments.Restricted.WaveformGraphManager(new WindowsFormsControlBroker(this));
		}

		/// <summary>
		/// Makes sure the graph has at least one x axis, one y axis and the given number of plots.
		/// </summary>
		/// <param name="count">The number of plots required.</param>
		private void EnsurePlotCount(int count)
		{
			// Axes are ensured first because each new plot below is attached to the default x and
			// y axes, which must exist by then.
			EnsureXAxisCount(1);
			EnsureYAxisCount(1);
			// Plots are only ever added, never removed. With 2 plots, a count of 4 adds plots at
			// indexes 2 and 3, a count of 2 adds none, and a count of 1 or 0 leaves both plots in
			// place.
			if (count >= Plots.Count)
			{
				for (int i = Plots.Count; i < count; i++)
				{
					// Each new plot is given the default axes before it joins the collection, so
					// it already has axes when it is added.
					WaveformPlot plot = new WaveformPlot();
					plot.XAxis = XAxes[DefaultXAxis];
					plot.YAxis = YAxes[DefaultYAxis];
					Plots.Add(plot);
				}
			}
		}

		#endregion Internal Methods
        
		#region Property Notification Methods

		/// <summary>
		/// Notifies subscribers that the PlotLineColorGenerator property has changed.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected virtual void OnPlotLineColorGeneratorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			// The collection is updated before the event fires, so subscribers already see the
			// plots using the new generator.
			Plots.PlotLineColorGenerator = PlotLineColorGenerator;
			RaiseEvent(e, NationalInstruments.Restricted.GraphManager.PropertyPlotLineColorGenerator);
		}

		/// <summary>
		/// Notifies subscribers that the UseColorGenerator property has changed.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected virtual void OnUseColorGeneratorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			// As with the generator, the collection gets the new flag before subscribers are
			// notified.
			Plots.UseColorGenerator = UseColorGenerator;
			RaiseEvent(e, NationalInstruments.Restricted.GraphManager.PropertyUseColorGenerator);
		}

		/// <summary>
		/// Notifies subscribers that the binding method has changed.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected virtual void OnBindingMethodChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			// Binding changes only raise the event and do not replot. Data already plotted keeps
			// the old method, start or increment until BindingData is assigned again.
			RaiseEvent(e, WaveformGraphManager.PropertyBindingMethod);
		}

		/// <summary>
		/// Notifies subscribers that the binding start has changed.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected virtual void OnBindingStartChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			// Only raises the event. The new start applies from the next BindingData assignment.
			RaiseEvent(e, WaveformGraphManager.PropertyBindingStart);
		}

		/// <summary>
		/// Notifies subscribers that the binding increment has changed.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected virtual void OnBindingIncrementChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			// Only raises the event. The new increment applies from the next BindingData
			// assignment.
			RaiseEvent(e, WaveformGraphManager.PropertyBindingIncrement);
		}

		/// <summary>
		/// Notifies subscribers that the binding data orientation has changed.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected virtual void OnBindingDataOrientationChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			// Only raises the event. The new orientation is read by the next Multiple binding.
			RaiseEvent(e, WaveformGraphManager.PropertyBindingDataOrientation);
		}

		/// <summary>
		/// Notifies subscribers that the default data orientation has changed.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected virtual void OnDefaultDataOrientationChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();		
			// The disposal check applies here too, so a notification that arrives after disposal
			// throws instead of raising the event.
			RaiseEvent(e, NationalInstruments.Restricted.XYGraphManager.PropertyDefaultDataOrientation);
		}

		#endregion Property Notification Methods

	}
}
