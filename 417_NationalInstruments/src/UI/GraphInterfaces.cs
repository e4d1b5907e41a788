using System;
using System.Collections;
using System.Drawing;

namespace NationalInstruments.UI
{
	// The graph controls as their sub-objects see them (written new: declared nowhere in the tree; the members are
	// those the cursors, plots and annotations call to find their default axes and plots, and those the design-time
	// support of 125 edits).

	/// <summary>A graph of XY plots.</summary>
	public interface IXYGraph : IGraph
	{
		XAxisCollection XAxes { get; }

		YAxisCollection YAxes { get; }

		XYCursorCollection Cursors { get; }

		XYAnnotationCollection Annotations { get; }
	}

	/// <summary>A graph of complex plots.</summary>
	public interface IComplexGraph : IGraph
	{
		ComplexXAxisCollection XAxes { get; }

		ComplexYAxisCollection YAxes { get; }

		ComplexPlotCollection Plots { get; }

		ComplexCursorCollection Cursors { get; }

		ComplexAnnotationCollection Annotations { get; }
	}

	/// <summary>A graph of intensity plots.</summary>
	public interface IIntensityGraph : IGraph
	{
		IntensityXAxisCollection XAxes { get; }

		IntensityYAxisCollection YAxes { get; }

		ColorScaleCollection ColorScales { get; }

		IntensityPlotCollection Plots { get; }

		IntensityCursorCollection Cursors { get; }

		IntensityAnnotationCollection Annotations { get; }
	}

	/// <summary>A digital waveform graph.</summary>
	public interface IDigitalWaveformGraph : IGraph
	{
		// The design-time support (125) edits and previews the digital graph through these.
		DigitalXAxis XAxis { get; }

		DigitalWaveformPlot WaveformPlotTemplate { get; }

		DigitalSignalPlot SignalPlotTemplate { get; }

		Color ForeColor { get; set; }

		Color ScrollBarBackColor { get; set; }

		Color ScrollBarForeColor { get; set; }

		ScrollBarStyle ScrollBarStyle { get; set; }
	}

	public interface IWaveformGraph : IXYGraph
	{
	}

	public interface IScatterGraph : IXYGraph
	{
	}
}
