namespace NationalInstruments.UI
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Design;
	using System.IO.Compression;
	using System.Reflection;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization.Formatters;
	using System.Security.Permissions;
	using System.Web;
	using System.Web.UI;
	using System.Windows.Forms;
	using NationalInstruments;
	using NationalInstruments.Design;
	using NationalInstruments.Restricted;
	using NationalInstruments.UI;
	using Microsoft.Win32;
	
	
	
	#pragma warning disable 1591
	
	
	/// <summary>
	/// Members without explicit values count from 0 in declaration order. Default is 0 and is
	/// therefore also the value of an unassigned field, and reordering the members changes their
	/// numbers.
	/// </summary>
	public enum PlotDateTimePrecisionMode
	{
		
		Default,
		
		Precise,
	}
	
	/// <summary>
	/// The editor is referenced by an assembly-qualified name string, so a renamed type or a
	/// changed design assembly identity is not caught by the compiler.
	/// </summary>
	[System.ComponentModel.Editor(@"NationalInstruments.UI.Internal.Design.PlotFillModeEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
	public enum PlotFillMode
	{
		
		None,
		
		Fill,
		
		Lines,
		
		FillAndLines,
		
		Bins,
		
		FillAndBins,
	}
	
	public enum PointerLengthMode
	{
		
		Near,
		
		Far,
	}
	
	public enum Polarity
	{
		
		Zero,
		
		Positive,
		
		Negative,
	}
	
	/// <summary>
	/// Explicit values keep each mode's number fixed even if the members are reordered.
	/// </summary>
	public enum PropertyEditorDisplayMode
	{
		
		PaintValue=0,
		
		Text=1,
		
		TextAndPaintValue=2,
	}
	
	public enum PropertyEditorInteractionMode
	{
		
		Indicator,
		
		EditValue,
	}
	
	public enum PropertyEditorRenderMode
	{
		
		Standard,
		
		Inherit,
		
		Professional,
		
		System,
	}
	
	///occurs when PropertyEditor.SourceValue is assigned a value it can't use as is and the property editor tries to adjust the value or can't use it at all.
	public delegate void PropertyEditorSourceValueWarningEventHandler(object sender, PropertyEditorSourceValueWarningEventArgs e);
	
	public enum PropertyEditorSourceValueWarningHint
	{
		
		TypeConverterNotFound,
		
		ConvertFromStringNotSupported,
		
		StringIsInvalid,
		
		ObjectIsInvalid,
	}
	
	/// <summary>
	/// None is 0, so a default result means nothing was hit.
	/// </summary>
	public enum RadialNumericPointerHitTestInfo
	{
		
		None,
		
		Pointer,
		
		Dial,
		
		ScaleArea,
		
		OuterScaleArea,
	}
	
	/// <summary>
	/// Indicator is 0, the absence of every other flag, so check for it by equality; a bitwise test
	/// against 0 is always true. The other modes are single bits and may be combined, for example
	/// DragPointer|WrapPointer = 5. The editor is named by an assembly-qualified string that is
	/// resolved only when a designer asks for it, so a mismatch with the design assembly is not
	/// caught by the compiler.
	/// </summary>
	[System.ComponentModel.Editor(@"NationalInstruments.Internal.Design.FlagsEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
	[Flags()]
	public enum RadialNumericPointerInteractionModes
	{
		
		Indicator=0,
		
		DragPointer=1,
		
		SnapPointer=2,
		
		WrapPointer=4,
		
		EditRange=8,
	}
	
	/// <summary>
	/// Result kinds are single bits and combine, for example HiddenField|Value = 5. None (0) means
	/// no result part is set.
	/// </summary>
	[Flags()]
	public enum RefreshCallbackResultTypes
	{
		
		None = 0,
		
		HiddenField = 1,
		
		Image = 2,
		
		Value = 4,
	}
	
	public delegate void RefreshEventHandler(object sender, RefreshEventArgs e);
	
	/// <summary>
	/// Not a flags enum, unlike RadialNumericPointerInteractionModes, so exactly one mode applies
	/// at a time.
	/// </summary>
	public enum ScaleInteractionMode
	{
		
		None,
		
		EditRange,
	}
	
	///Occurs when the user changes the whole range using the hot corners.
	public delegate void ScaleRangeFillEventHandler(object sender, ScaleRangeFillEventArgs e);
	
	///An enumeration that lists the different possible scale types (linear or logarithmic)
	public enum ScaleType
	{
		
		///This indicates that the scale should be linear.
		Linear,
		
		///This indicates that the scale should be logarithmic.
		Logarithmic,
	}
	
	public enum ScrollBarButton
	{
		
		Up,
		
		Down,
		
		Left,
		
		Right,
	}
	
	public enum ScrollBarOrientation
	{
		
		Horizontal,
		
		Vertical,
	}
	
	/// <summary>
	/// Values follow declaration order, so Disabled is 0 and is the state of an unassigned field.
	/// </summary>
	public enum ScrollBarState
	{
		
		Disabled,
		
		Hot,
		
		Normal,
		
		Pressed,
	}
	
	public enum ScrollMode
	{
		
		Hidden,
		
		Visible,
		
		Auto,
	}
	
	public enum VerticalCaptionOrientation
	{
		
		TopToBottom,
		
		BottomToTop,
	}
	
	/// <summary>
	/// No member is 0, so an unassigned field of this type holds a value that names neither side.
	/// </summary>
	public enum VerticalScrollPosition
	{
		
		Left=1,
		
		Right=2,
	}
	
	/// <summary>
	/// Only Clear and PlotX have explicit numbers. PlotY, PlotWaveform and PlotComplexWaveform
	/// follow as 2, 3 and 4, so inserting a member before them shifts their values.
	/// </summary>
	public enum WaveformPlotMode
	{
		
		Clear=0,
		
		PlotX=1,
		
		PlotY,
		
		PlotWaveform,
		
		PlotComplexWaveform,
	}
	
	///Occurs when the range of a graph axis changes.
	public delegate void XAxisEventHandler(object sender, XAxisEventArgs e);
	
	/// <summary>
	/// Top and Bottom are separate bits and TopBottom is their OR (1|2 = 3), so test for one side
	/// with a bitwise AND rather than equality. No member is 0, so a default value of 0 names no
	/// position.
	/// </summary>
	[Flags()]
	public enum XAxisPosition
	{
		
		Top=1,
		
		Bottom=2,
		
		TopBottom=3,
		
		// the next free bit (number not in the tree): a digital axis drawn under a thin reference line, as at the bottom
		// of a plot area (the digital axis display mode preview); no place an axis stands
		[System.ComponentModel.Browsable(false)]
		MiddleThin=4,
	}
	
	public enum XYCursorLabelDisplay
	{
		
		ShowX,
		
		ShowY,
		
		ShowXY,
	}
	
	public enum XYDataType
	{
		
		XData,
		
		YData,
	}
	
	/// <summary>
	/// Values follow declaration order from None = 0. ErrorBand is last, so only entries added
	/// after it keep the existing numbers unchanged.
	/// </summary>
	public enum XYGraphHitTestInfo
	{
		
		None,
		
		Plot,
		
		XAxis,
		
		YAxis,
		
		Cursor,
		
		Annotation,
		
		PlotArea,
		
		ErrorBand,
	}
	
	///Occurs when the data of a plot changes.
	public delegate void XYPlotDataChangedEventHandler(object sender, XYPlotDataChangedEventArgs e);
	
	public enum XYPlotFillBase
	{
		
		XValue,
		
		YValue,
		
		Plot,
	}
	
	public enum XYPointAnnotationPart
	{
		
		Caption,
		
		Arrow,
		
		Shape,
	}
	
	public enum XYRangeAnnotationPart
	{
		
		Caption,
		
		Arrow,
		
		Range,
	}
	
	///Occurs when the range of a graph axis changes.
	public delegate void YAxisEventHandler(object sender, YAxisEventArgs e);
	
	/// <summary>
	/// As with XAxisPosition, LeftRight is Left|Right = 3, and a side is checked with a bitwise
	/// AND. The default value 0 is not a named member.
	/// </summary>
	[Flags()]
	public enum YAxisPosition
	{
		
		Left=1,
		
		Right=2,
		
		LeftRight=3,
	}
}

namespace NationalInstruments.UI.Internal
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Design;
	using System.IO.Compression;
	using System.Reflection;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization.Formatters;
	using System.Security.Permissions;
	using System.Web;
	using System.Web.UI;
	using System.Windows.Forms;
	using NationalInstruments;
	using NationalInstruments.Design;
	using NationalInstruments.Restricted;
	using NationalInstruments.UI;
	using Microsoft.Win32;
	
	
	
	#pragma warning disable 1591
	
	
	/// <summary>
	/// One bit per side, so alignments combine, for example Top|Left = 5. No member is 0, so a
	/// default value names no side.
	/// </summary>
	[Flags()]
	internal enum AxisAlignment
	{
		
		Top=1,
		
		Bottom=2,
		
		Left=4,
		
		Right=8,
	}
	
	///Used to inform the AxisManager of changes in the Them managed..
	internal delegate void CapacityChangedEventHandler(object sender, CapacityChangedEventArgs e);
	
	/// <summary>
	/// Any is 0 and therefore the default value.
	/// </summary>
	internal enum ControlType
	{
		
		Any,
		
		WindowsForms,
		
		WebForms,
	}
	
	/// <summary>
	/// Numbered from 1, so the default value 0 is not a corner.
	/// </summary>
	internal enum Corner
	{
		
		TopLeft=1,
		
		BottomLeft=2,
		
		TopRight=3,
		
		BottomRight=4,
	}
	
	/// <summary>
	/// Major is 0 and therefore the default division type.
	/// </summary>
	internal enum DivisionType
	{
		
		Major,
		
		Minor,
		
		Custom,
	}
	
	/// <summary>
	/// This is not a flags enum, and its numbers differ from DrawPhases, where BackgroundImage is 8
	/// and All is 63. Values of the two types must not be cast into each other.
	/// </summary>
	internal enum DrawEventPhase
	{
		
		BackgroundImage=0,
		
		All=1,
	}
	
	/// <summary>
	/// Each phase is one bit, so phases combine with bitwise OR. All is 63, the sum 1+2+4+8+16+32
	/// of the six phases, and it has to grow with any phase added.
	/// </summary>
	[Flags()]
	internal enum DrawPhases
	{
		
		None=0,
		
		Focus=1,
		
		Border=2,
		
		Background=4,
		
		BackgroundImage=8,
		
		Foreground=16,
		
		Children=32,
		
		All=63,
	}
	
	///Specifies which data type to generate
	internal enum ErrorDataType
	{
		
		High,
		
		Low,
	}
	
	///Occures when the hit cursor has changed and we need to update the Cursor property in the control.
	internal delegate void HitCursorChangedEventHandler(object sender, HitCursorChangedEventArgs e);
	
	///Provides information about error data for an XYPlot.
	internal interface ICartesianErrorDataProvider
	{
		
		///Gets the array of high error data for the plot.
		double[] HighData{get;}
		
		///Gets the array of low error data for the plot.
		double[] LowData{get;}
		
		///Gets the source data provider.
		ICartesianErrorSourceDataProvider SourceDataProvider{get;}
		
		///Occurs when the data of a screen converter changes.
		event PlotDataChangedEventHandler ErrorDataChanged;
	}
	
	///Provides information about error data for an XYPlot.
	internal interface ICartesianErrorDeviceDataProvider : IXYDataProvider
	{
		
		///Gets the array of error data.
		double[] ErrorData{get;}
		
		///Calculates an array of error data.
		double[] GetErrorData();
		
		///Calculates an array of error data x coordinates.
		double[] GetErrorDataXCoordinates();
		
		///Calculates an array of error data y coordinates.
		double[] GetErrorDataYCoordinates();
		
		///Returns the replacement data value.
		double GetReplacementErrorValue(bool inverted);
		
		///Calculates the error range and data arrays based on the provided bounds and arrays.
		void GetRelativeBoundsAndData(double xmin, double ymin, double xmax, double ymax, double[] xData, double[] yData, double[] sourceData, out double upperMajorBound, out double lowerMajorBound, out double upperMinorBound, out double lowerMinorBound, out double[] upperData, out double[] lowerData, out double[] minorData);
	}
	
	///Provides information about error data for an XY plot.
	internal interface ICartesianErrorSourceDataProvider : IXYDataProvider
	{
		
		///Gets a value indicating whether this error source is for X or Y data.
		XYDataType PrimaryDataType{get;}
		
		///Returns an array that contains the source data used to calculate errors.
		double[] PrimaryData{get;}
		
		///Returns an array of length 'length' containing XData from index 'start'.
		double[] GetXData(int start, int length);
		
		///Returns an array of length 'length' containing YData from index 'start'.
		double[] GetYData(int start, int length);
		
		///Create error converter data provider.
		ICartesianErrorDeviceDataProvider CreateErrorDeviceDataProvider(ErrorDataType errorType, ICartesianErrorDataProvider provider);
	}
	
	internal interface IDigitalBusService
	{
		
		///Gets the collection of WaveformPlots.
		NationalInstruments.Restricted.ControlElementCollection WaveformPlots{get;}
		
		///Gets the total number of data buses.
		int GetNumberDataBuses();
	}
	
	internal interface IDigitalDataProvider : IXYDataProvider
	{
		
		///Gets the element that owns this provider.
		DigitalPlotElement DigitalElement{get;}

	}
	
	internal interface IDigitalDataService
	{
		
		///Generates design data for the provided waveform and stores the resulting signal values in the signal itself and means of an image on the digital graph.
		void GenerateDesignSignalData(DigitalWaveform waveform, int waveformIndex, int signalIndex);
		
		///Allows setting the digital waveforms through a DigitalGraphDataService.
		void SetWaveforms(DigitalWaveform[] waveforms);
		
		///Allows setting the digital waveform at a particular index through a DigitalGraphDataService.
		void SetWaveform(DigitalWaveform waveform, int waveformIndex);
		
		///Allows retrieving the data service's collection of digital waveforms.
		DigitalWaveform[] GetWaveforms();
		
		///Allows retrieving the digital waveform for the provided element.
		DigitalWaveform GetWaveform(DigitalWaveformPlotElement waveformElement);
		
		///Allows retrieving the digital waveform for the provided element AND its index within the collection.
		DigitalWaveform GetWaveform(DigitalWaveformPlotElement waveformElement, out int waveformIndex);
		
		///Allows retrieving the digital waveform for the provided element AND its index within the collection.
		DigitalWaveform GetWaveform(DigitalSignalPlotElement signalElement, out int signalIndex);
		
		///Allows retrieving the digital waveform for the provided element AND its indices within the appropriate collections.
		DigitalWaveform GetWaveform(DigitalSignalPlotElement signalElement, out int signalIndex, out int waveformIndex);
		
		///Returns the index set for the provided dataset.
		DigitalXData GetXData(DigitalWaveformPlotElement waveformElement);
		
		///Returns the index set for the dataset the provided element displays.
		DigitalXData GetXData(DigitalSignalPlotElement signalElement);
		
		DigitalXData[] GetXData();
		
		void SetXData(DigitalXData[] xData);
		
		///Allows the element to determine whether to look for data for itself or retrieve its bus children and accumulate their data.
		bool DataForBus(DigitalWaveformPlotElement waveformElement);
		
		///Allows the element to determine whether to look for data for itself or retrieve its bus children and accumulate their data to display.
		bool DataForBusDisplay(DigitalWaveformPlotElement waveformElement);
		
		///Allows the element to determine whether to look for data for itself or at its parent bus for data.
		bool DataForSignal(DigitalSignalPlotElement signalElement);
		
		///Allows the element to determine whether to look for data for itself or its parent bus for data to display.
		bool DataForSignalDisplay(DigitalSignalPlotElement signalElement);
		
		///Reset any cached data in the service.
		void ResetData();
	}
	
	internal interface IDigitalGraphService
	{
		
		///The digital waveform plots' padding above and below them.
		int WaveformPlotPadding{get;}
		
		///The digital signal plots' padding above and below them.
		int SignalPlotPadding{get;}
		
		///The digital waveform plot template.
		DigitalWaveformPlot WaveformPlotTemplate{get;}
		
		///The height of a digital plot.
		int PlotHeight{get;}
		
		///Used to notify the Digital Graph that it needs to replot due to scaling or scrolling.
		void UpdateDataDomain(Range lightWorldRange);
		
		///Used to notify the Digital Graph that it needs to replot due to a format change.
		void ReplotData();
		
		///The Digital Graph's DisplayMode property value.
		DigitalWaveformGraphDisplayMode DisplayMode{get;}
		
		///The Digital Graph's ShowGroupLines property value.
		bool ShowGroupLines{get;}
		
		///The Digital Graph's InteractionMode property value.
		DigitalWaveformGraphInteractionModes InteractionMode{get;}

	}
	
	internal interface IDigitalYAxisService
	{
		
		///The color of the major grid lines of the Y Axis containing this service.
		System.Drawing.Color MajorGridColor{get;}
		
		///Whether the major grid lines of the Y Axis containing this service are visible.
		bool MajorGridVisible{get;}
		
		///The color of the minor grid lines of the Y Axis containing this service.
		System.Drawing.Color MinorGridColor{get;}
		
		///Whether the minor grid lines of the Y Axis containing this service are visible.
		bool MinorGridVisible{get;}

	}
	
	///Internal interface that provides a way to find intensity plot using x and y values.
	internal interface IFindIntensityPlotNearestPointService
	{
		
		///Finds the nearest intensity plot and coordinates to the provided values.
		void FindIntensityPlotNearestPoint(double xValue, double yValue, System.Drawing.Rectangle bounds, out IntensityPlotElement nearestPlot, out int nearestDataXIndex, out int nearestDataYIndex);
	}
	
	///Internal interface that provides a way to find plot using x and y values.
	internal interface IFindPlotNearestPointService
	{
		
		///Finds the nearest plot and its index, given plot area coordinates.
		void FindPlotNearestPoint(double xValue, double yValue, System.Drawing.Rectangle bounds, out CartesianPlotElement nearestPlot, out int nearestDataIndex);
	}
	
	///Provides limited services to a consumer of IGridDataInfoService.
	internal interface IGridDataInfoService
	{
		
		///Internal interface to return X data for the grid series.
		GridDataStore GetXData();
		
		///Internal interface to return Y data for the grid series.
		GridDataStore GetYData();
		
		///Internal interface to allow grid series to recalculate min/max and increment based on the current view.
		void RecalculateGridInfo(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds);
	}
	
	///Provides limited services to a consumer of IIntensityDataProvider.
	internal interface IIntensityDataProvider : IXYDataProvider
	{
		
		///Gets the double array of Z-data.
		double[,] ZData{get;}
		
		///Gets X history capacity.
		int HistoryCapacityX{get;}
		
		///Gets Y history capacity.
		int HistoryCapacityY{get;}
		
		///Gets X history count.
		int HistoryCountX{get;}
		
		///Gets Y history count.
		int HistoryCountY{get;}
		
		///Gets x increment of the plot.
		double XIncrement{get;}
		
		///Gets y increment of the plot.
		double YIncrement{get;}

	}
	
	///Defines methods and properties for the items in the XYGraph interaction stack.
	internal interface IInteractionItem
	{
		
		///Performs a hit test and returns true if the cursor is over this object with the given x and y values.
		bool HitTest(int x, int y);
		
		///Sets the appropriate cursor for the X and Y position, returns true if the item is currently hit.
		bool SetHitCursor(int x, int y);
		
		///Performed when the item is activated.
		void OnActivated(int x, int y);
		
		///Performed when the item is activated and the mouse is moved.
		void OnActiveMove(int x, int y);
		
		///Performed when the item is deactivated.
		void OnDeactivated(int x, int y);
		
		///Performed when the item has lost focus.
		void OnLostFocus();
		
		///Event to raise when the hit cursor has been changed.
		event HitCursorChangedEventHandler HitCursorChanged;
	}
	
	///Provides data to a OriginLine.
	internal interface IOriginLineInfoService
	{
		
		///Gets the X OriginLine data.
		OriginLineDrawingInfo[] GetXOriginLineInfo();
		
		///Gets the Y OriginLine data.
		OriginLineDrawingInfo[] GetYOriginLineInfo();
	}
	
	///Implemented by the graph to allow a scale element to save its state at the beginning of a hot zone drag.
	internal interface ISaveRangeToStackService
	{
		
		///Called at the beginning of a hot zone drag and once at the end of the drag to subsequently combine actions that happened during the drag.
		void UpdateInteractionStack(ScaleElement scaleElement, Range range, System.Drawing.Rectangle startBounds, System.Drawing.Rectangle endBounds);
	}
	
	///The service provided to a consumer of ITransientSelector.
	internal interface ISelectorContext : IServiceProvider
	{
		
		///The bounds of the item that the selector is attached to.
		System.Drawing.Rectangle Bounds{get;}
		
		///The back color of the item that the selector is attached to.
		System.Drawing.Color BackColor{get;}

	}
	
	///Provides mechanism for generating data for components.  Used to avoid dependency on the particular type of data generation interface.
	///The generic parameter cannot be used because Simulation classes are not available in CF.
	internal interface IXYDataProvider
	{
		
		///Gets the array containing valid XData to plot.
		double[] XData{get;}
		
		///Gets the array containing valid YData to plot.
		double[] YData{get;}
		
		///Gets the count of the number of points in YData.
		int HistoryCount{get;}
		
		///Gets the capacity of the YData array.
		int HistoryCapacity{get;}
		
		///Occures when YData is changed.
		event System.EventHandler PlotDataLoaded;
		
		///Occurs when the data of a screen converter changes.
		event PlotDataChangedEventHandler PlotDataChanged;
		
		///Occurs when History capacity is changed.
		event CapacityChangedEventHandler CapacityChanged;
	}
	
	///Provides X and Y data format for consumers.
	internal interface IXYFormatProvider
	{
		
		///Gets the formatter for X data.
		FormatString XFormat{get;}
		
		///Gets the formatter for Y data.
		FormatString YFormat{get;}

	}
	
	///Provides X, Y and Z data format for consumers.
	internal interface IXYZFormatProvider : IXYFormatProvider
	{
		
		///Gets the formatter for Z data.
		FormatString ZFormat{get;}

	}
	
	///Occurs when the style layout changes.
	internal delegate void NumericPointerStyleLayoutChangedEventHandler(object sender, NumericPointerStyleLayoutChangedEventArgs e);
	
	///Enumeration for the different plot data change causes.
	internal enum PlotDataChangeCause
	{
		
		///when a new plot is passed to the screen converter.
		Plot,
		
		///when new data is appended to the end of an existing plot data array.
		PlotAppend,
		
		///when plot data is cleared.
		Clear,
		
		///when the history capacity of the data provider. Usually happens when overwrite mode is set to "wrap", causing the screen converter to wrap around and begin plotting new data.
		CapacityChanged,
	}
	
	///Occurs when the data of a plot changes.
	internal delegate void PlotDataChangedEventHandler(object sender, PlotDataChangedEventArgs e);
	
	///An enumeration listing the possible actions for a ScrollBar.
	internal enum ScrollBarAction
	{
		
		///A small decrement.
		SmallDecrement,
		
		///A small increment.
		SmallIncrement,
		
		///A large decrement.
		LargeDecrement,
		
		///A large increment.
		LargeIncrement,
		
		///Thumb position constant.
		ThumbPosition,
		
		///Thumb track constant.
		ThumbTrack,
	}
	
	///Occurs when the Value property changes.
	internal delegate void ScrollBarValueChangedEventHandler(object sender, ScrollBarValueChangedEventArgs e);
	
	///Event handler delegate for the events relating to Picture selection and click.
	internal delegate void SelectionEventHandler(object sender, SelectionEventArgs e);
	
	/// <summary>
	/// Horizontal and Vertical are separate bits and may be set together. Proportional adds to
	/// either, for example Horizontal|Proportional = 5. None (0) means no style.
	/// </summary>
	[Flags()]
	internal enum SelectorStyles
	{
		
		None = 0,
		
		Horizontal=1,
		
		Vertical=2,
		
		Proportional = 4,
	}
	
	/// <summary>
	/// Top=1 and Bottom=2 match XAxisPosition, so a cast from this type yields a single
	/// XAxisPosition flag. No member stands for both sides.
	/// </summary>
	internal enum XAxisManagerOrientation
	{
		
		Top=1,
		
		Bottom=2,
	}
	
	/// <summary>
	/// Numbered from 0, unlike YAxisPosition, where Left is 1 and Right is 2. A plain cast from
	/// this type to YAxisPosition turns Left into an unnamed 0 and Right into Left.
	/// </summary>
	internal enum YAxisManagerOrientation
	{
		
		Left=0,
		
		Right=1,
	}
	
	#pragma warning restore 1591
}
