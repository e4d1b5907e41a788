using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media.Animation;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Represents a geometry created by drawing radial arcs.
	/// </summary>
	public sealed class RadialRegionGeometry
	{		
	}
}
