using System;
using System.Collections;

namespace NationalInstruments.UI
{
	// The graph controls as their sub-objects see them (written new: declared nowhere in the tree; the members are
	// those the cursors, plots and annotations call to find their default axes and plots).

	/// <summary>A graph of XY plots.</summary>
	public interface IXYGraph : IGraph
	{
		XAxisCollection XAxes { get; }

		YAxisCollection YAxes { get; }
	}

	/// <summary>A graph of complex plots.</summary>
	public interface IComplexGraph : IGraph
	{
		ComplexXAxisCollection XAxes { get; }

		ComplexYAxisCollection YAxes { get; }
	}

	/// <summary>A graph of intensity plots.</summary>
	public interface IIntensityGraph : IGraph
	{
		IntensityXAxisCollection XAxes { get; }

		IntensityYAxisCollection YAxes { get; }

		ColorScaleCollection ColorScales { get; }
	}

	/// <summary>A digital waveform graph.</summary>
	public interface IDigitalWaveformGraph : IGraph
	{
	}

	public interface IWaveformGraph : IXYGraph
	{
	}

	public interface IScatterGraph : IXYGraph
	{
	}
}
