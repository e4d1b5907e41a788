using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Represents a type of object that may observe changes within a plot.
	/// </summary>
	public interface IPlotObserver : IGraphComponentObserver, IPlot, IProxy<IPlot>, IEquatable<IPlot>
	{
		/// <summary>Gets the scales associated with the observed object.</summary>
		ScaleObserverCollection Scales { get; }
	}
}
