using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
	/// <summary>
	/// Utility class containing resource handling code for creating the discovered hardware palette.
	/// </summary>
	internal static class DiscoveredPaletteElementCreationUtilities
	{
		/// <summary>
		/// Small enough that thousands of indexes stay between 0.2 and 0.3, apart from
		/// AllLeafWeight.
		/// </summary>
		private const double WeightIncrement = 0.0001;

		/// <summary>
		/// The weight used for palette element "All" elements
		/// </summary>
		public const double AllLeafWeight = 0.1;

		/// <summary>
		/// Helper function to create new palette element.
		/// </summary>
		/// <param name="paletteBaseComponent">The Palette base component.</param>
		/// <param name="index">The index of the element (0 for a lone element).</param>
		/// <returns>the new <see cref="PaletteElement"/> instance.</returns>
		public static PaletteElement CreateNewElement(PaletteBaseComponent paletteBaseComponent, int index = 0)
		{
			double weight = ComputeWeight(index);
			if (paletteBaseComponent is PaletteTopLevelSystem palTopLevelSystem)
			{
				return CreateNewCategory(palTopLevelSystem, weight);
			}

			// Anything other than a top level system is cast to PaletteConnectedComponent; any
			// other type throws InvalidCastException here.
			return CreateNewLeaf((PaletteConnectedComponent)paletteBaseComponent, weight);
		}

		/// <summary>
		/// Creates a palette element category with leaves corresponding to the specified
		/// <see cref="PaletteTopLevelSystem"/>.
		/// </summary>
		/// <param name="paletteTopLevelSystem">The top level system.</param>
		/// <param name="weight"> the weight of each device in the chassis</param>
		/// <returns>A new palette element that represents the top level system.</returns>
		private static PaletteElement CreateNewCategory(PaletteTopLevelSystem paletteTopLevelSystem, double weight)
		{
			var category = new DiscoveredHardwarePaletteCategory(paletteTopLevelSystem.HardwareAlias,
				paletteTopLevelSystem.PaletteIconPath, paletteTopLevelSystem.UniqueId, paletteTopLevelSystem.HelpId, weight);

			// Leaf numbering starts at 1 within each category and does not follow the category's
			// own index.
			int index = 1;
			foreach (var connectedComponent in paletteTopLevelSystem.ConnectedComponents)
			{
				double leafWeight = ComputeWeight(index++);
				PaletteElement newLeaf = CreateNewLeaf(connectedComponent, leafWeight);
				category.AddElement(newLeaf);
			}

			// Added after the devices, with the category's display text as the alias; the badge
			// shows ConnectedComponentCount, not how many leaves were added.
			AddAllLeafIfRequired(category, paletteTopLevelSystem.PaletteMergeScript, paletteTopLevelSystem.ConnectedComponentCount);

			return category;
		}

		/// <summary>
		/// Creates a leaf representing the specified <see cref="PaletteConnectedComponent"/>.
		/// </summary>
		/// <param name="connectedComponent"> The component that the leaf represents.</param>
		/// <param name="weight"> The weight of the leaf.</param>
		/// <returns>A new palette element.</returns>
		private static PaletteElement CreateNewLeaf(PaletteConnectedComponent connectedComponent, double weight)
		{
			return new DiscoveredHardwarePaletteLeaf(connectedComponent.HardwareAlias, connectedComponent.ModelName,
				connectedComponent.PaletteIconPath, connectedComponent.PaletteMergeScript, connectedComponent.UniqueId,
				connectedComponent.HelpId, connectedComponent.IsSystemController, connectedComponent.IpAddresses, weight);
		}

		/// <summary>
		/// Adds an element to the specified category that represents all elements in the category.
		/// </summary>
		/// <param name="category">The category to which the element will be added.</param>
		/// <param name="paletteMergeScript">The merge script used to represent all other the elements in the category.</param>
		/// <param name="numberOfElements">The number of elements inside the palette for overlay purpose.</param>
		/// <remarks>If <paramref name="paletteMergeScript"/> is null or empty, the element will not be
		/// added to the category.</remarks>
		public static void AddAllLeafIfRequired(PaletteElementCategory category, string paletteMergeScript, int numberOfElements)
		{
			// A null or empty merge script means there is no "all" target, so no entry is added.
			if (!string.IsNullOrEmpty(paletteMergeScript))
			{
				category.AddElement(new AllDiscoveredHardwarePaletteLeaf(category.Display, paletteMergeScript,
					numberOfElements, AllLeafWeight));
			}
		}

		/// <summary>
		/// Compute palatte element weight
		/// </summary>
		/// <param name="index">The index of the palatte element</param>
		/// <returns>The weight of the palatte element</returns>
		private static double ComputeWeight(int index)
		{
			// Gives a linear weight: index 0 is 0.2 and index 3 is 0.2003.
			return WeightIncrement * index + 0.2;
		}
	}
}
