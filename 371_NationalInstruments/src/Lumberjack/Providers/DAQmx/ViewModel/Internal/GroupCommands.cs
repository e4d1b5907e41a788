/*
 * Extension helpers that build grid-based command groups for the DAQmx configuration pane. Each
 * Add method pairs a GridLayoutFactory, which fixes the column widths and the cells the child
 * widgets occupy, with a ShellRelayCommand that carries an ID and sometimes a label and a weight.
 * The method registers both through context.AddGroup and returns the IDisposable that AddGroup
 * gives back. GetUniqueId builds every ID here from one fixed prefix, while GetScalingGroupCommand
 * only returns a command for its caller to register.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.View;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal;
using NationalInstruments.Shell;
using Orientation = System.Windows.Controls.Orientation;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal static class GroupCommands
    {
        /// <summary>
        /// The four columns alternate star and auto widths, so the two star columns split the
        /// leftover width equally and each auto column sizes to its widget. Each of the four
        /// children takes one cell of the single row, and with CreateLabel set the group shows the
        /// SignalRange title with vertical label orientation.
        /// </summary>
        public static IDisposable AddRangeLayout(this ICommandPresentationContext context)
        {
            var layoutFactory = new GridLayoutFactory
            {
                RowDefinitions = new List<RowDefinition>
                {
                    new RowDefinition()
                },
                ColumnDefinitions = new List<ColumnDefinition>
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition {Width = new GridLength(1, GridUnitType.Auto)}
                },
                ChildrenDefinition = new List<GridLayoutFactoryChild>
                {
                    new GridLayoutFactoryChild(0, 0, 1, 1),
                    new GridLayoutFactoryChild(0, 1, 1, 1),
                    new GridLayoutFactoryChild(0, 2, 1, 1),
                    new GridLayoutFactoryChild(0, 3, 1, 1)
                },
                CreateLabel = true,
                LabelOrientation = Orientation.Vertical,
                Margin = new SMThickness(0, 0, 0, 5)
            };
            var command = new ShellRelayCommand
            {
                LabelTitle = LocalizedStrings.SignalRange,
                UniqueId = GetUniqueId("RangeLayout"),
                Weight = .9
            };

            return context.AddGroup(command, layoutFactory);
        }

        /// <summary>
        /// Column 0 stretches and column 1 sizes to its content, over an auto-height first row and
        /// a stretching second row. The first child starts at (0, 0) with spans of 2 and 2, and the
        /// second starts at (0, 1).
        /// </summary>
        public static IDisposable AddSensorPropertiesLayout(this ICommandPresentationContext context)
        {
            var layoutFactory = new GridLayoutFactory
            {
                ColumnDefinitions = new List<ColumnDefinition>
                {
                    new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                    new ColumnDefinition {Width = new GridLength(1, GridUnitType.Auto)}
                },
                RowDefinitions = new List<RowDefinition>
                {
                    new RowDefinition {Height = new GridLength(1, GridUnitType.Auto)},
                    new RowDefinition {Height = new GridLength(1, GridUnitType.Star)},
                },
                ChildrenDefinition = new List<GridLayoutFactoryChild>
                {
                    //Widgets that span both columns
                    new GridLayoutFactoryChild(0, 0, 2, 2),
                    new GridLayoutFactoryChild(0, 1, 1, 1)
                }
            };
            // The direct cast throws InvalidCastException if CreateGenericGroupCommand returns
            // another command type; the cast is what lets Weight be set.
            var groupCommand = (ShellRelayCommand)ConfigurationPaneCommands.CreateGenericGroupCommand();
            groupCommand.Weight = .95;
            return context.AddGroup(groupCommand,layoutFactory);
        }

        /// <summary>
        /// Column 0 takes the default star width, column 1 is a fixed 5-pixel gap and column 2
        /// sizes to its content. The first child spans all three columns, while the slider and the
        /// entry are both placed in column 2 of the single row.
        /// </summary>
        public static IDisposable AddBridgeOffsetLayout(this ICommandPresentationContext context)
        {
            var layoutFactory = new GridLayoutFactory
            {
                ColumnDefinitions = new List<ColumnDefinition>
                {
                    new ColumnDefinition(),
                    new ColumnDefinition {Width = new GridLength(5)},
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions = new List<RowDefinition>
                {
                    new RowDefinition()
                },
                ChildrenDefinition = new List<GridLayoutFactoryChild>
                {
                    //Widgets that span all three columns
                    new GridLayoutFactoryChild(0, 0, 3, 1),

                    //Slider and entry that span only the last column
                    new GridLayoutFactoryChild(0, 2),
                    new GridLayoutFactoryChild(0, 2)
                }
            };
            // No LabelTitle is set, so this group carries only an ID and a weight of 4, far above
            // the 0.9 and 0.95 used by the other groups here.
            var command = new ShellRelayCommand
            {
                UniqueId = GetUniqueId("BridgeOffset"),
                Weight = 4
            };

            return context.AddGroup(command, layoutFactory);
        }

        /// <summary>
        /// The ID includes the runtime type name of the scale view model, so each ScaleViewModel
        /// subclass yields its own ID. The command is returned rather than added to a context, and
        /// it has no label or weight.
        /// </summary>
        public static ICommandEx GetScalingGroupCommand(ScaleViewModel scaleViewModel)
        {
            return new ShellRelayCommand
            {
                UniqueId = GetUniqueId("ScaleTypeLayout" + scaleViewModel.GetType().Name)
            };
        }

        /// <summary>
        /// Puts the caller's name between a fixed prefix and the suffix Group; for example,
        /// BridgeOffset becomes the prefix followed by BridgeOffsetGroup.
        /// </summary>
        private static string GetUniqueId(string callerName)
        {
            return "NI.FlexLogger.DAQmxCommands:" + callerName + "Group";
        }

        /// <summary>
        /// Uses the same first three columns and cells as AddRangeLayout but has no fourth auto
        /// column, margin or weight. Because the command reuses the RangeLayout name, both range
        /// groups get the same unique ID.
        /// </summary>
        public static IDisposable AddOutputSignalRangeLayout(this ICommandPresentationContext context)
        {
            var layoutFactory = new GridLayoutFactory
            {
                RowDefinitions = new List<RowDefinition>
                {
                    new RowDefinition()
                },
                ColumnDefinitions = new List<ColumnDefinition>
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                },
                ChildrenDefinition = new List<GridLayoutFactoryChild>
                {
                    new GridLayoutFactoryChild(0, 0, 1, 1),
                    new GridLayoutFactoryChild(0, 1, 1, 1),
                    new GridLayoutFactoryChild(0, 2, 1, 1),
                },
                CreateLabel = true,
                LabelOrientation = Orientation.Vertical,
            };
            var command = new ShellRelayCommand
            {
                LabelTitle = LocalizedStrings.SignalRange,
                UniqueId = GetUniqueId("RangeLayout"),
            };

            return context.AddGroup(command, layoutFactory);
        }

        /// <summary>
        /// A fixed 136-pixel first column and a 10-pixel spacer keep the second child, which sits
        /// in the stretching column 2, at a constant horizontal offset. Column 1 holds no child.
        /// </summary>
        public static IDisposable AddResetLayout(this ICommandPresentationContext context)
        {
            var layoutFactory = new GridLayoutFactory
            {
                ColumnDefinitions = new List<ColumnDefinition>
                {
                    new ColumnDefinition { Width = new GridLength(136, GridUnitType.Pixel) },
                    new ColumnDefinition { Width = new GridLength(10, GridUnitType.Pixel) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                },
                RowDefinitions = new List<RowDefinition>
                {
                    new RowDefinition()
                },
                ChildrenDefinition = new List<GridLayoutFactoryChild>
                {
                    new GridLayoutFactoryChild(0, 0, 1, 1),
                    new GridLayoutFactoryChild(0, 2, 1, 1)
                },
                Margin = new SMThickness(0, 6, 0, 0)
            };
            var command = new ShellRelayCommand
            {
                UniqueId = GetUniqueId("Reset")
            };

            return context.AddGroup(command, layoutFactory);
        }
    }
}
