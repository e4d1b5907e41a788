using System;

namespace NationalInstruments.UI.Internal
{
	// Internal enumerations that stand nowhere in the tree, written from their callers.

	/// <summary>Identifies the divisions (major, minor or custom) whose style an axis style provider edits.</summary>
	internal enum ElementMode
	{
		Major,
		Minor,
		Custom
	}

	/// <summary>Specifies whether plot arrows point along the plot data order or against it.</summary>
	internal enum PlotArrowDirection
	{
		AlongPlot,
		AgainstPlot
	}
}
