/*
 * Declares one void delegate per event-argument type, each taking the raising object as an untyped
 * sender and the typed arguments as e, so a handler can only be attached to one of these events if
 * its second parameter accepts that argument type. The delegates hold no state and run no code of
 * their own. Most come in Before/After pairs for the same operation, and the rest stand alone for
 * clicks, axes, color scales, image drawing and intensity data changes.
 */
using System;

namespace NationalInstruments.UI
{
	// The event handler delegates of the events whose arguments this assembly declares (written new: their
	// declarations stand nowhere in the tree; the events and their callers give the signatures).
	public delegate void ActionEventHandler(object sender, ActionEventArgs e);

	/// <summary>
	/// This is its own delegate type, so an ActionEventHandler instance can't be added to an event
	/// of this type even where a single method could serve both through a parameter of a common
	/// base type.
	/// </summary>
	public delegate void ActionCancelEventHandler(object sender, ActionCancelEventArgs e);

	/// <summary>
	/// The file keeps the After delegates and then the Before delegates, each group in alphabetical
	/// order. That is why the Before partner of this number-value pair sits further down rather
	/// than beside it.
	/// </summary>
	public delegate void AfterChangeNumericValueEventHandler(object sender, AfterChangeNumericValueEventArgs e);

	public delegate void AfterDigitalWaveformPlotEventHandler(object sender, AfterDigitalWaveformPlotEventArgs e);

	public delegate void AfterDragComplexAnnotationCaptionEventHandler(object sender, AfterDragComplexAnnotationCaptionEventArgs e);

	public delegate void AfterDragIntensityAnnotationCaptionEventHandler(object sender, AfterDragIntensityAnnotationCaptionEventArgs e);

	public delegate void AfterDragXYAnnotationCaptionEventHandler(object sender, AfterDragXYAnnotationCaptionEventArgs e);

	/// <summary>
	/// A variable of one delegate type can't hold an instance of another, even when the signatures
	/// line up. Converting needs a new delegate over the same target, for example new
	/// AfterDrawEventHandler(other.Invoke).
	/// </summary>
	public delegate void AfterDrawEventHandler(object sender, AfterDrawEventArgs e);

	public delegate void AfterDrawCaptionEventHandler(object sender, AfterDrawCaptionEventArgs e);

	public delegate void AfterDrawComplexCursorEventHandler(object sender, AfterDrawComplexCursorEventArgs e);

	public delegate void AfterDrawComplexPlotEventHandler(object sender, AfterDrawComplexPlotEventArgs e);

	public delegate void AfterDrawComplexPointAnnotationEventHandler(object sender, AfterDrawComplexPointAnnotationEventArgs e);

	public delegate void AfterDrawComplexRangeAnnotationEventHandler(object sender, AfterDrawComplexRangeAnnotationEventArgs e);

	public delegate void AfterDrawIntensityCursorEventHandler(object sender, AfterDrawIntensityCursorEventArgs e);

	public delegate void AfterDrawIntensityPlotEventHandler(object sender, AfterDrawIntensityPlotEventArgs e);

	public delegate void AfterDrawIntensityPointAnnotationEventHandler(object sender, AfterDrawIntensityPointAnnotationEventArgs e);

	public delegate void AfterDrawIntensityRangeAnnotationEventHandler(object sender, AfterDrawIntensityRangeAnnotationEventArgs e);

	public delegate void AfterDrawLegendItemEventHandler(object sender, AfterDrawLegendItemEventArgs e);

	public delegate void AfterDrawMagnitudeCircleAnnotationEventHandler(object sender, AfterDrawMagnitudeCircleAnnotationEventArgs e);

	public delegate void AfterDrawMagnitudePhaseRangeAnnotationEventHandler(object sender, AfterDrawMagnitudePhaseRangeAnnotationEventArgs e);

	/// <summary>
	/// An event of any of these types is multicast. Its handlers run in the order they were added,
	/// and an exception thrown by one stops the later handlers from running.
	/// </summary>
	public delegate void AfterDrawXYCursorEventHandler(object sender, AfterDrawXYCursorEventArgs e);

	public delegate void AfterDrawXYPlotEventHandler(object sender, AfterDrawXYPlotEventArgs e);

	public delegate void AfterDrawXYPointAnnotationEventHandler(object sender, AfterDrawXYPointAnnotationEventArgs e);

	public delegate void AfterDrawXYRangeAnnotationEventHandler(object sender, AfterDrawXYRangeAnnotationEventArgs e);

	public delegate void AfterMoveComplexCursorEventHandler(object sender, AfterMoveComplexCursorEventArgs e);

	public delegate void AfterMoveIntensityCursorEventHandler(object sender, AfterMoveIntensityCursorEventArgs e);

	public delegate void AfterMoveXYCursorEventHandler(object sender, AfterMoveXYCursorEventArgs e);

	public delegate void BeforeChangeNumericValueEventHandler(object sender, BeforeChangeNumericValueEventArgs e);

	public delegate void BeforeDigitalWaveformPlotEventHandler(object sender, BeforeDigitalWaveformPlotEventArgs e);

	public delegate void BeforeDragComplexAnnotationCaptionEventHandler(object sender, BeforeDragComplexAnnotationCaptionEventArgs e);

	public delegate void BeforeDragIntensityAnnotationCaptionEventHandler(object sender, BeforeDragIntensityAnnotationCaptionEventArgs e);

	public delegate void BeforeDragXYAnnotationCaptionEventHandler(object sender, BeforeDragXYAnnotationCaptionEventArgs e);

	/// <summary>
	/// Each Before delegate has an After delegate with the same suffix, and each After delegate has
	/// a Before one. Adding an operation to only one of the two groups breaks that pairing.
	/// </summary>
	public delegate void BeforeDrawEventHandler(object sender, BeforeDrawEventArgs e);

	public delegate void BeforeDrawCaptionEventHandler(object sender, BeforeDrawCaptionEventArgs e);

	public delegate void BeforeDrawComplexCursorEventHandler(object sender, BeforeDrawComplexCursorEventArgs e);

	public delegate void BeforeDrawComplexPlotEventHandler(object sender, BeforeDrawComplexPlotEventArgs e);

	public delegate void BeforeDrawComplexPointAnnotationEventHandler(object sender, BeforeDrawComplexPointAnnotationEventArgs e);

	public delegate void BeforeDrawComplexRangeAnnotationEventHandler(object sender, BeforeDrawComplexRangeAnnotationEventArgs e);

	public delegate void BeforeDrawIntensityCursorEventHandler(object sender, BeforeDrawIntensityCursorEventArgs e);

	public delegate void BeforeDrawIntensityPlotEventHandler(object sender, BeforeDrawIntensityPlotEventArgs e);

	public delegate void BeforeDrawIntensityPointAnnotationEventHandler(object sender, BeforeDrawIntensityPointAnnotationEventArgs e);

	public delegate void BeforeDrawIntensityRangeAnnotationEventHandler(object sender, BeforeDrawIntensityRangeAnnotationEventArgs e);

	public delegate void BeforeDrawLegendItemEventHandler(object sender, BeforeDrawLegendItemEventArgs e);

	public delegate void BeforeDrawMagnitudeCircleAnnotationEventHandler(object sender, BeforeDrawMagnitudeCircleAnnotationEventArgs e);

	public delegate void BeforeDrawMagnitudePhaseRangeAnnotationEventHandler(object sender, BeforeDrawMagnitudePhaseRangeAnnotationEventArgs e);

	public delegate void BeforeDrawXYCursorEventHandler(object sender, BeforeDrawXYCursorEventArgs e);

	public delegate void BeforeDrawXYPlotEventHandler(object sender, BeforeDrawXYPlotEventArgs e);

	public delegate void BeforeDrawXYPointAnnotationEventHandler(object sender, BeforeDrawXYPointAnnotationEventArgs e);

	public delegate void BeforeDrawXYRangeAnnotationEventHandler(object sender, BeforeDrawXYRangeAnnotationEventArgs e);

	public delegate void BeforeMoveComplexCursorEventHandler(object sender, BeforeMoveComplexCursorEventArgs e);

	public delegate void BeforeMoveIntensityCursorEventHandler(object sender, BeforeMoveIntensityCursorEventArgs e);

	public delegate void BeforeMoveXYCursorEventHandler(object sender, BeforeMoveXYCursorEventArgs e);

	/// <summary>
	/// From here on the delegates have no Before/After partner.
	/// </summary>
	public delegate void ClickEventHandler(object sender, ClickEventArgs e);

	/// <summary>
	/// Because sender is typed object, a handler that needs the raising color scale or axis must
	/// cast it. Only the argument type is checked by the compiler.
	/// </summary>
	public delegate void ColorScaleEventHandler(object sender, ColorScaleEventArgs e);

	public delegate void ComplexXAxisEventHandler(object sender, ComplexXAxisEventArgs e);

	public delegate void ComplexYAxisEventHandler(object sender, ComplexYAxisEventArgs e);

	public delegate void DrawImageEventHandler(object sender, DrawImageEventArgs e);

	public delegate void IntensityPlotDataChangedEventHandler(object sender, IntensityPlotDataChangedEventArgs e);

	public delegate void IntensityXAxisEventHandler(object sender, IntensityXAxisEventArgs e);

	/// <summary>
	/// Changing a parameter type of any delegate here changes a public type. Compiled code that
	/// subscribes through it must then be rebuilt.
	/// </summary>
	public delegate void IntensityYAxisEventHandler(object sender, IntensityYAxisEventArgs e);
}
