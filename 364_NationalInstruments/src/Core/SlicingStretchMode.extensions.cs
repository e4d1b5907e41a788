/*
 * Extension methods classify a SlicingStretchMode as tiled or not and map it to the WPF TileMode
 * used for tiling.
 */
using System.Windows.Media;
namespace NationalInstruments.Core
{
	public static class SlicingStretchModeHelpers
	{
		/// <summary>
		/// Only None, Fast and Precise are non-tiled. Every other value, including one outside the
		/// enum, counts as tiled.
		/// </summary>
		public static bool IsTiled(this SlicingStretchMode mode)
		{
			switch (mode)
			{
			case SlicingStretchMode.None:
			case SlicingStretchMode.Fast:
			case SlicingStretchMode.Precise:
				return false;
			default:
				return true;
			}
		}
		/// <summary>
		/// The three flip modes map to their matching flips. The three tile variants all map to
		/// Tile. Everything else, including the non-tiled modes, maps to None.
		/// </summary>
		public static TileMode ToTileMode(this SlicingStretchMode mode)
		{
			switch (mode)
			{
			case SlicingStretchMode.TiledFlipX:
				return TileMode.FlipX;
			case SlicingStretchMode.TiledFlipXY:
				return TileMode.FlipXY;
			case SlicingStretchMode.TiledFlipY:
				return TileMode.FlipY;
			case SlicingStretchMode.TiledTile:
			case SlicingStretchMode.TiledTileHorizontalStretchVertical:
			case SlicingStretchMode.TiledTileVerticalStretchHorizontal:
				return TileMode.Tile;
			default:
				return TileMode.None;
			}
		}
	}
}
