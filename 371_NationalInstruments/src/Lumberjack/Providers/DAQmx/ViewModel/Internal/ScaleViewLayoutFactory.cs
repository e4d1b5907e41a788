/*
 * Provides a fixed set of shared grid layouts for placing command controls in the scale view. The
 * class only hosts them; each is a plain GridLayoutFactory built once, on first access, through
 * Lazy and reused afterwards. All layouts except the empty one use the same three columns with
 * either two or four rows. In each child, the first number runs over row indices, the second over
 * column indices 0 and 2, and the last spans one column or all three.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal class ScaleViewLayoutFactory : GridLayoutFactory
	{
		#region Static Factories

		public static ICommandVisualLayoutFactory ForEmptyLayout => _emptyInstance.Value;

		public static ICommandVisualLayoutFactory ForTwoCommandLayout => _twoCommandInstance.Value;

		public static ICommandVisualLayoutFactory ForOffsetOnlyCommandLayout => _offsetOnlyInstance.Value;

		public static ICommandVisualLayoutFactory ForWideZeroChannelAndTimestampCommandLayout => _wideZeroChannelAndTimestampCommandInstance.Value;

		public static ICommandVisualLayoutFactory ForZeroChannelAndTimestampCommandLayout => _zeroChannelAndTimestampCommandInstance.Value;

		public static ICommandVisualLayoutFactory ForFourCommandLayout => _fourCommandInstance.Value;

		public static ICommandVisualLayoutFactory ForTwoPointScaleCommandsLayout => _twoPointScaleCommandsInstance.Value;

		#endregion

		#region Static Members

		/// <summary>
		/// A star column takes the remaining width, then a fixed 5-pixel gap, then an auto column
		/// sized to its content; this list object is shared by every layout below, so changing it
		/// changes them all.
		/// </summary>
		private static readonly List<ColumnDefinition> _twoColumnDefinition = new List<ColumnDefinition>
			{
				new ColumnDefinition
				{
					Width = new GridLength(1, GridUnitType.Star)
				},
				new ColumnDefinition
				{
					// Spacer
					Width = new GridLength(5, GridUnitType.Pixel)
				},
				new ColumnDefinition
				{
					Width = new GridLength(1, GridUnitType.Auto)
				}
			};

		/// <summary>
		/// Both rows share one 48-pixel minimum height, and the four-row list uses the same value
		/// so taller layouts keep the same row spacing.
		/// </summary>
		private static readonly List<RowDefinition> _twoRowDefinition = new List<RowDefinition>
			{
				new RowDefinition {MinHeight = 48}, // this is enough to accomodate an error
				new RowDefinition {MinHeight = 48}
			};

		private static readonly List<RowDefinition> _fourRowDefinition = new List<RowDefinition>
			{
				new RowDefinition {MinHeight = 48},
				new RowDefinition {MinHeight = 48},
				new RowDefinition {MinHeight = 48},
				new RowDefinition {MinHeight = 48}
			};

		/// <summary>
		/// No columns, rows or children, for a scale view that shows no commands.
		/// </summary>
		private static readonly Lazy<GridLayoutFactory> _emptyInstance = new Lazy<GridLayoutFactory>(() =>
			new GridLayoutFactory
			{
				ColumnDefinitions = new List<ColumnDefinition>(),
				RowDefinitions = new List<RowDefinition>(),
				ChildrenDefinition = new List<GridLayoutFactoryChild>()
			});

		/// <summary>
		/// Two commands, each on its own row and spanning all three columns.
		/// </summary>
		private static readonly Lazy<GridLayoutFactory> _twoCommandInstance = new Lazy<GridLayoutFactory>(() =>
			new GridLayoutFactory
			{
				ColumnDefinitions = _twoColumnDefinition,
				RowDefinitions = _twoRowDefinition,
				ChildrenDefinition = new List<GridLayoutFactoryChild>
				{
					new GridLayoutFactoryChild(0, 0, 1, 3),
					new GridLayoutFactoryChild(1, 0, 1, 3)
				}
			});

		/// <summary>
		/// The first command goes in the star column and the second in the auto column of row 0,
		/// while the third child takes the same cell as the first.
		/// </summary>
		private static readonly Lazy<GridLayoutFactory> _offsetOnlyInstance = new Lazy<GridLayoutFactory>(() =>
			new GridLayoutFactory
			{
				ColumnDefinitions = _twoColumnDefinition,
				RowDefinitions = _twoRowDefinition,
				ChildrenDefinition = new List<GridLayoutFactoryChild>
				{
					new GridLayoutFactoryChild(0, 0, 1, 1),
					new GridLayoutFactoryChild(0, 2, 1, 1),
					new GridLayoutFactoryChild(0, 0, 1, 1)
				}
			});

		/// <summary>
		/// Row 0 holds one full-width command; row 1 puts a command in each outer column, and the
		/// fourth child shares the cell of the second.
		/// </summary>
		private static readonly Lazy<GridLayoutFactory> _wideZeroChannelAndTimestampCommandInstance = new Lazy<GridLayoutFactory>(() =>
			new GridLayoutFactory
			{
				// Note -- this contains some east/west pairs and is a little more lenient than why we need. The reason we need the columns split into 2 is for the "Two Point Scale" case.
				ColumnDefinitions = _twoColumnDefinition,
				RowDefinitions = _twoRowDefinition,
				ChildrenDefinition = new List<GridLayoutFactoryChild>
				{
					new GridLayoutFactoryChild(0, 0, 1, 3),
					new GridLayoutFactoryChild(1, 0, 1, 1),
					new GridLayoutFactoryChild(1, 2, 1, 1),
					new GridLayoutFactoryChild(1, 0, 1, 1),
				}
			});

		/// <summary>
		/// Same columns, rows and child placements as the wide variant above, so both properties
		/// yield equivalent layouts.
		/// </summary>
		private static readonly Lazy<GridLayoutFactory> _zeroChannelAndTimestampCommandInstance = new Lazy<GridLayoutFactory>(() =>
			new GridLayoutFactory
			{
				// Note -- this contains some east/west pairs and is a little more lenient than why we need. The reason we need the columns split into 2 is for the "Two Point Scale" case.
				ColumnDefinitions = _twoColumnDefinition,
				RowDefinitions = _twoRowDefinition,
				ChildrenDefinition = new List<GridLayoutFactoryChild>
				{
					new GridLayoutFactoryChild(0, 0, 1, 3),
					new GridLayoutFactoryChild(1, 0, 1, 1),
					new GridLayoutFactoryChild(1, 2, 1, 1),
					new GridLayoutFactoryChild(1, 0, 1, 1),
				}
			});

		/// <summary>
		/// Four commands, one per row, each spanning all three columns.
		/// </summary>
		private static readonly Lazy<GridLayoutFactory> _fourCommandInstance = new Lazy<GridLayoutFactory>(() =>
			new GridLayoutFactory
			{
				ColumnDefinitions = _twoColumnDefinition,
				RowDefinitions = _fourRowDefinition,
				ChildrenDefinition = new List<GridLayoutFactoryChild>
				{
					new GridLayoutFactoryChild(0, 0, 1, 3),
					new GridLayoutFactoryChild(1, 0, 1, 3),
					new GridLayoutFactoryChild(2, 0, 1, 3),
					new GridLayoutFactoryChild(3, 0, 1, 3)
				}
			});

		/// <summary>
		/// Two stacked copies of the zero-channel-and-timestamp pattern: rows 0 and 2 hold
		/// full-width commands, and rows 1 and 3 each place commands in the star and auto columns,
		/// plus one more in the star cell.
		/// </summary>
		private static readonly Lazy<GridLayoutFactory> _twoPointScaleCommandsInstance = new Lazy<GridLayoutFactory>(() =>
			new GridLayoutFactory
			{
				ColumnDefinitions = _twoColumnDefinition,
				RowDefinitions = _fourRowDefinition,
				ChildrenDefinition = new List<GridLayoutFactoryChild>
				{
					new GridLayoutFactoryChild(0, 0, 1, 3),
					new GridLayoutFactoryChild(1, 0, 1, 1),
					new GridLayoutFactoryChild(1, 2, 1, 1),
					new GridLayoutFactoryChild(1, 0, 1, 1),
					new GridLayoutFactoryChild(2, 0, 1, 3),
					new GridLayoutFactoryChild(3, 0, 1, 1),
					new GridLayoutFactoryChild(3, 2, 1, 1),
					new GridLayoutFactoryChild(3, 0, 1, 1),
				}
			});

		#endregion
	}
}
