using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Direct3D.Internal
{
	/// <summary>Describes the phosphor properties of the most recent update.</summary>
	internal struct PhosphorUpdate
	{
		public PhosphorUpdate(DurationKind? kind, float[] rawUpdateDeltas,  
								Triple<bool, Int32Size, int[]> colorRampsData, bool clear = false)
		{
			HasPhosphor = kind != null;
			RawUpdateDeltas = rawUpdateDeltas;
			ColorRampsSize = colorRampsData.Item2;
			ColorRamps = colorRampsData.Item3;
			ColorRampsChanged = colorRampsData.Item1;
			Clear = clear;
		}

		public bool HasPhosphor { get; }

		/// <summary>Whether the phosphor should be cleared.</summary>
		public bool Clear { get; }

		/// <summary>The raw update deltas.</summary>
		public float[] RawUpdateDeltas { get; }

		/// <summary>The size of each color ramp, in terms of number of colors (4 bytes).</summary>
		public Int32Size ColorRampsSize { get; }

		/// <summary>The color ramps.</summary>
		public int[] ColorRamps { get; }

		/// <summary>True if ColorRamps has been changed since the last update.</summary>
		public bool ColorRampsChanged { get; }

		public override string ToString()
		{
			if (HasPhosphor)
			{
				return Clear ? "Clear Phosphor" : ColorRampsChanged ? "Changed Phosphor" : "With Phosphor";
			}
			return "No Phosphor";
		}
	}
}
