/*
 * Builds grid layouts for the module filter change details popup. One layout is a single-column
 * grid that stacks the popup's lines, and the other is a three-column grid used for each table
 * row. The row layouts are nested inside the popup grid, so the popup's row count has to match the
 * number of children placed in it.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Controls;
using NationalInstruments.Hmi.Core;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Shell;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    public class ModuleFilterChangeDetailsLayoutFactory : GridLayoutFactory
    {
        public static ModuleFilterChangeDetailsLayoutFactory ForModuleFilterChangeDetailsPopup(int moduleCount)
        {
            var layoutFactory = new ModuleFilterChangeDetailsLayoutFactory()
            {
                ColumnDefinitions = new List<ColumnDefinition>{ new ColumnDefinition()},
            };
            var rows = new List<RowDefinition>();
            var childrenPositions = new List<GridLayoutFactoryChild>();
            // Row 0 is 26 pixels high and holds the first child, the explanation message.
            rows.Add(new RowDefinition { Height = new GridLength(26, GridUnitType.Pixel) });
            childrenPositions.Add(new GridLayoutFactoryChild(0, 0));
            // Adds one 21-pixel row for the header plus one per module, at rows 1 through
            // moduleCount + 1. For 3 modules that gives rows 1 to 4 and five rows in all. With 0
            // modules the header row is still created.
            for (var i = 1; i <= moduleCount + 1; i++)
            {
                rows.Add(new RowDefinition { Height = new GridLength(21, GridUnitType.Pixel) });
                childrenPositions.Add(new GridLayoutFactoryChild(i, 0));
            }
            layoutFactory.RowDefinitions = rows;
            layoutFactory.ChildrenDefinition = childrenPositions;
            // Margins are 5 on the left and 4 on the right, with none at top or bottom.
            layoutFactory.Margin = new SMThickness(5, 0, 4, 0);
            return layoutFactory;
        }
        /// <summary>
        /// Three fixed columns of 200, 80 and 80 pixels in a single row, with one cell each for the
        /// module name, previous value and new value.
        /// </summary>
        public static ModuleFilterChangeDetailsLayoutFactory ForModuleFilterChangeDetailsRow()
        {
            var layoutFactory = new ModuleFilterChangeDetailsLayoutFactory()
            {
                ColumnDefinitions = new List<ColumnDefinition>
                    {
                        new ColumnDefinition { Width = new GridLength(200, GridUnitType.Pixel) },
                        new ColumnDefinition { Width = new GridLength(80, GridUnitType.Pixel) },
                        new ColumnDefinition { Width = new GridLength(80, GridUnitType.Pixel) }
                    },
                RowDefinitions = new List<RowDefinition>
                    {
                        new RowDefinition()
                    },
                ChildrenDefinition = new List<GridLayoutFactoryChild>
                    {
                        new GridLayoutFactoryChild(0, 0, 1, 1),
                        new GridLayoutFactoryChild(0, 1, 1, 1),
                        new GridLayoutFactoryChild(0, 2, 1, 1)
                    }
            };
            layoutFactory.Margin = new SMThickness(5, 0, 0, 0);
            return layoutFactory;
        }
    }
}
