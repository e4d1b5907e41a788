using System;
using System.IO;
using NationalInstruments.X3.Model.Block;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.X3.ClientInterfaces;
using ICSharpCode.SharpZipLib.Zip;
using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.X3.Model
{
	/// <summary>
	/// Palette element that contains a reference to an X3 block
	/// </summary>
	public class X3PaletteElementLeaf : PaletteElementLeaf  
	{
		/// <summary>
		/// X3 Block Reference
		/// </summary>
		public BlockDefinition BlockDefinition { get; private set; }

		/// <summary>
		/// Constructs a new Palette element that contains a reference to an X3 block.
		/// </summary>
		/// <param name="blockDefinition">Definition of the X3 block</param>
		public X3PaletteElementLeaf(BlockDefinition blockDefinition) : base
			( blockDefinition.PolyGroup.DisplayName
			, string.IsNullOrEmpty(blockDefinition.PaletteInfo.IconPath)
				? null
				: Path.Combine(blockDefinition.PolyGroup.ModuleImagesDirectory, blockDefinition.PaletteInfo.IconPath)
			, blockDefinition.PolyGroup.DisplayName
			, null
			, blockDefinition.UniqueID
			, blockDefinition.PaletteInfo.Weight)
		{
			// Every base argument reads blockDefinition, so a null definition throws before this
			// line runs. The palette icon is null when IconPath is null or empty.
			BlockDefinition = blockDefinition;
		}

		/// <summary>
		/// Target source code to be merged into the block diagram when this element is dragged onto
		/// the block diagram.
		/// </summary>
		/// <returns>String containing the merge script</returns>
		public override string Target
		{
			get 
			{
				// The merge script is rebuilt from BlockDefinition on every read and is never
				// cached.
				return PaletteModel.CreateMergeScript(BlockDefinition, null);
			}
			// Assignments are discarded, so Target always comes from BlockDefinition.
			set { }
		}
	}
}
