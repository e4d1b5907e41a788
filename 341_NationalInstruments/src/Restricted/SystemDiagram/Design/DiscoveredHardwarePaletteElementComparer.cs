using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	/// <summary>
	/// Compares discovered hardware elements: system controllers come after the others, then elements are sorted naturally by hardware alias and model name.
	/// </summary>
	internal sealed class DiscoveredHardwarePaletteElementComparer : IComparer<PaletteBaseComponent>
	{
		public int Compare(PaletteBaseComponent x, PaletteBaseComponent y)
		{
			// Negated so that controllers (true) sort after non-controllers (false). Only a
			// PaletteConnectedComponent can be a controller, so top-level systems count as
			// non-controllers.
			var comparison = -1 * IsSystemController(x).CompareTo(IsSystemController(y));
			
			if (comparison != 0)
			{
				return comparison;
			}

			comparison = NaturalSort.Compare(x.HardwareAlias, y.HardwareAlias, StringComparison.CurrentCultureIgnoreCase);
			if (comparison != 0)
			{
				return comparison;
			}

			// Model names compare case-sensitively, unlike aliases, so names that differ only in
			// case still get an order.
			return NaturalSort.Compare(x.ModelName, y.ModelName, StringComparison.CurrentCulture);
		}

		private static bool IsSystemController(PaletteBaseComponent element)
		{
			return element is PaletteConnectedComponent connectedComponent && connectedComponent.IsSystemController;
		}
	}
}
