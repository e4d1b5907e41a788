/*
 * Adds a cursor context menu to a CursorLegend through an attached boolean property. Setting the
 * property to true hooks two handlers on the legend: one runs on right-button-up and one runs when
 * the context menu is created. The right-button-up handler hit-tests the click point and walks up
 * the visual tree to the first element whose DataContext is an LVMultiPlotCursor. It stores that
 * cursor in a second attached property, and the create handler reads it back to fill the menu. The
 * menu holds a colour submenu with an embedded ColorPicker, target-shape and crosshair-style
 * submenus built from static CommandInfo tables, add and delete commands, and three checkable
 * toggles.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.LabVIEW.Resources;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A static helper class to attach the context menu and 
    /// dependency properties used to enable all the cursor legend context menu features.
    /// </summary>
    public static class CursorLegendCommandHost
    {
        /// <summary>
        /// Helper class to create a CommandInfos from a list of commands.
        /// </summary>
        private struct CommandInfos
        {
            #region Private Member Variables
            /// <summary>
            /// Header command shared by every item this struct creates; it is built once in the
            /// static constructor and reused for every menu.
            /// </summary>
            private readonly RelayCommandEx _parent;
            /// <summary>
            /// Stays null only in a default-constructed struct, which is the case ToString reports
            /// as "&lt;empty&gt;".
            /// </summary>
            private readonly CommandInfo[] _infos;
            #endregion


            #region Public Properties

            public RelayCommandEx Parent
            {
                get { return _parent; }
            }

            #endregion

            #region Constructors and Destructors
            public CommandInfos(RelayCommandEx parent, params CommandInfo[] infos)
            {
                _parent = parent;
                _infos = infos;
            }

            #endregion

            #region Public Methods
            /// <summary>
            /// Builds fresh commands on each call, one per info and in table order, all under the
            /// same Parent and all carrying the same parameter. For example, the five-entry shape
            /// table yields five commands that each target the given cursor.
            /// </summary>
            public RelayCommandEx[] Create(Object parameter)
            {
                var rval = new RelayCommandEx[_infos.Length];
                for (int i = 0; i < _infos.Length; ++i)
                {
                    rval[i] = _infos[i].Create(Parent, parameter);
                }
                return rval;
            }

            #endregion

            #region System.Object Methods

            /// <summary>
            /// Reports the header label and item count, for example "Crosshair: Commands=4", or
            /// only the count when there is no parent.
            /// </summary>
            public override string ToString()
            {
                if (_infos == null)
                {
                    return "<empty>";
                }
                else if (Parent != null)
                {
                    return Parent.LabelTitle + ": Commands=" + _infos.Length;
                }
                else
                {
                    return "Commands=" + _infos.Length;
                }
            }

            #endregion
        }

        /// <summary>
        /// Assigned once in the static constructor; readonly, so each menu build reuses the same
        /// tables and header commands.
        /// </summary>
        private static readonly CommandInfos _targetShapeMenuCommands;
        private static readonly CommandInfos _crosshairStyleMenuCommands;

        /// <summary>
        /// Defaults to false, so no handlers are attached until a legend sets this to true.
        /// </summary>
        public static readonly DependencyProperty AttachContextMenuProperty = DependencyProperty.RegisterAttached(
                                                                                    "AttachContextMenu",
                                                                                    typeof(bool),
                                                                                    typeof(CursorLegendCommandHost),
                                                                                    new PropertyMetadata(false, AttachContextMenuChanged));

        /// <summary>
        /// Holds the cursor last right-clicked in the legend. Nothing here clears it, so a later
        /// click that hits no cursor leaves the old value in place.
        /// </summary>
        public static readonly DependencyProperty SelectedCursorProperty =
            DependencyProperty.RegisterAttached(
                "SelectedCursor",
                typeof(LVMultiPlotCursor),
                typeof(CursorLegendCommandHost),
                new PropertyMetadata(null));

        /// <summary>
        /// Runs on every change of the attached value; both handlers are removed first and added
        /// back only while the value is true, which keeps them from firing twice.
        /// </summary>
        private static void AttachContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not CursorLegend cursorLegend)
            {
                // The CursorLegendCommandHost should not be attached to any UIElement type other than a CursorLegend.
                return;
            }

            ContextMenuSupport.RemoveCreateContextMenuHandler(cursorLegend, HandleCreateContextMenu);
            cursorLegend.PreviewMouseRightButtonUp -= LegendOnMouseRightButtonUp;
            if (!(bool)e.NewValue)
            {
                return;
            }

            ContextMenuSupport.AddCreateContextMenuHandler(cursorLegend, HandleCreateContextMenu);
            cursorLegend.PreviewMouseRightButtonUp += LegendOnMouseRightButtonUp;
        }

        /// <summary>
        /// Determines if the <see cref="CursorLegend"/>'s context menu should be shown.
        /// </summary>
        /// <param name="cursor">The <see cref="CursorLegend"/> to hide or show.</param>
        /// <returns>True if the <see cref="CursorLegend"/> should show its context menu, false otherwise.</returns>
        private static bool ShouldShowContextMenu(LVMultiPlotCursor cursor)
        {
            // Every null along the chain falls back to true. This covers a GraphParent that is not
            // a GraphBase, a missing delegate, or a null result from the lookup, so the menu shows
            // unless a graph delegate explicitly returns false.
            return (cursor.GraphParent as GraphBase)?.GetValueOrDefault(GraphContextMenuManager.GetCanShowContextMenu)?.Invoke() ?? true;
        }

        // Create the context menu for the Cursor Legend.
        private static void HandleCreateContextMenu(object sender, RoutedEventArgs e)
        {
            // Sanity check that we have been passed a proper event type.
            if (e is not CreateContextMenuRoutedEventArgs args)
            {
                // Any other routed args type cannot take menu items, so the handler does nothing.
                return;
            }

            // Make sure that the CursorLegend in question should have an accompanying context menu.

            CursorLegend legend = sender as CursorLegend;
            // The selected cursor is set by the right-button-up handler before the menu is built;
            // a right click off any cursor marks that event handled. A menu opened another way
            // may find no cursor selected, and then no menu is built.
            LVMultiPlotCursor selectedCursor = GetSelectedCursor(legend);

            // When the graph's delegate returns false, no items are added at all, including Add
            // Cursor.
            if (selectedCursor == null || !ShouldShowContextMenu(selectedCursor))
            {
                return;
            }

            // The colour submenu is added without a weight, unlike every item added below.
            CreateCursorColorMenu(args, selectedCursor);
            // The wrapper passes the selected cursor as the default parameter to both submenu
            // tables.
            var sub = new CommandWrapper(args, selectedCursor);
            // Header at 0.6 and children at about 0.61 to 0.65; the 0.01 step leaves room below
            // the 0.7 crosshair group.
            sub.Add(_targetShapeMenuCommands, 0.6, 0.01);
            sub.Add(_crosshairStyleMenuCommands, 0.7, 0.01);

            // The remaining weights keep each group in its own tenth: 0.8x holds add and delete,
            // and 0.9x holds the three toggles, each group led by a separator.
            args.Add(CommandHelpers.SeparatorItem.SetWeight(0.8));
            args.Add(new AddCursorCommand(legend).SetWeight(0.81));
            args.Add(new DeleteCursorCommand(selectedCursor, legend).SetWeight(0.82));
            args.Add(CommandHelpers.SeparatorItem.SetWeight(0.9));
            args.Add(new ToggleLabelVisibilityCommand(selectedCursor).SetWeight(0.91));
            args.Add(new ToggleValueVisibilityCommand(selectedCursor).SetWeight(0.92));
            args.Add(new ToggleFillCommand(selectedCursor).SetWeight(0.93));
        }

        /// <summary>
        /// Adds one submenu group, header and children, to the create args with consecutive
        /// weights.
        /// </summary>
        private sealed class CommandWrapper
        {
            #region Private Member Variables
            private readonly CreateContextMenuRoutedEventArgs _createArgs;
            private readonly LVMultiPlotCursor _selectedCursor;
            #endregion

            #region Constructors and Destructors
            public CommandWrapper(CreateContextMenuRoutedEventArgs createArgs, LVMultiPlotCursor selectedCursor)
            {
                _createArgs = createArgs;
                _selectedCursor = selectedCursor;
            }
            #endregion

            #region Public Methods

            /// <summary>
            /// Returns the weight after the last child, so a caller could start another group
            /// there. With firstWeight 0.6, increment 0.01 and five children, the header gets 0.6,
            /// the children get about 0.61 to 0.65, and the method returns about 0.66.
            /// </summary>
            public double Add(CommandInfos infos, double firstWeight, double weightIncrement, object parameter = null)
            {
                Add(infos.Parent, firstWeight);

                var weight = firstWeight + weightIncrement;
                // An explicit parameter replaces the selected cursor as the target of every child
                // command.
                var commands = infos.Create(parameter ?? _selectedCursor);
                foreach (var command in commands)
                {
                    Add(command, weight);
                    weight += weightIncrement;
                }
                return weight;
            }

            #endregion // Public Methods

            #region Private Methods
            private void Add(RelayCommandEx command, double weight)
            {
                _createArgs.Add(command.SetWeight(weight));
            }

            #endregion // Private Methods
        }

        /// <summary>
        /// Runs before the create-context-menu handler and records which cursor row was clicked.
        /// </summary>
        private static void LegendOnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            CursorLegend legend = (CursorLegend)sender;
            FrameworkElement hit = null;
            // Returns Stop at the first FrameworkElement hit. Hits that are not FrameworkElements
            // reset hit to null and keep searching, so hit ends as null when no FrameworkElement
            // lies under the point.
            HitTestResultCallback hitTestResultCallback =
                hitTestResult =>
                {
                    hit = hitTestResult.VisualHit as FrameworkElement;
                    if (hit == null)
                    {
                        return HitTestResultBehavior.Continue;
                    }
                    return HitTestResultBehavior.Stop;
                };
            // The position is taken relative to the legend, so it matches the legend-rooted hit
            // test below.
            var position = e.MouseDevice.GetPosition(legend);
            VisualTreeHelper.HitTest(legend, null, hitTestResultCallback, new PointHitTestParameters(position));

            // The hit element is often a text or border inside a row template; GetCursor climbs
            // from it to the element whose DataContext is the cursor.
            LVMultiPlotCursor cursor = GetCursor(hit);
            if (cursor != null)
            {
                SetSelectedCursor(legend, cursor);
            }
            else
            {
                // Marks the event handled without changing SelectedCursor.
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Both element accessors pass the element through the DalneLix guard calls before reading
        /// or writing the attached value.
        /// </summary>
        public static bool GetAttachContextMenu(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (bool)element.GetValue(AttachContextMenuProperty);
        }

        public static void SetAttachContextMenu(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(AttachContextMenuProperty, value);
        }

        /// <summary>
        /// Returns null until the right-button-up handler has stored a cursor on this element.
        /// </summary>
        public static LVMultiPlotCursor GetSelectedCursor(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (LVMultiPlotCursor)element.GetValue(SelectedCursorProperty);
        }

        public static void SetSelectedCursor(UIElement element, LVMultiPlotCursor value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(SelectedCursorProperty, value);
        }

        /// <summary>
        /// Recursively travels up the visual tree until a <see cref="LVMultiPlotCursor"/> is found.
        /// </summary>
        /// <param name="child">Element within the legend to find the <see cref="LVMultiPlotCursor"/>.</param>
        /// <returns><see cref="LVMultiPlotCursor"/> if found, null otherwise.</returns>
        private static LVMultiPlotCursor GetCursor(FrameworkElement child)
        {
            // Ends the upward walk at the visual root, where GetParent yields null.
            if (child == null)
            {
                return null;
            }

            // A row whose DataContext is a different type is skipped, and the search continues at
            // its parent.
            LVMultiPlotCursor cursor = child.DataContext as LVMultiPlotCursor;
            // The parent is cast to FrameworkElement before the recursive call, so the walk goes
            // on through each ancestor until a cursor or the root is found.
            return cursor ?? GetCursor((FrameworkElement)VisualTreeHelper.GetParent(child));
        }

        /// <summary>
        /// Draws the colour submenu header with a 16 by 16 swatch of the crosshair brush taken when
        /// the menu was built.
        /// </summary>
        private class CursorColorTopLevelCommandVisualFactory : PopupMenuItemFactory
        {
            private readonly Brush _colorBrush;

            public CursorColorTopLevelCommandVisualFactory(Brush colorBrush)
            {
                _colorBrush = colorBrush;
            }

            public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
            {
                base.Attach(command, visual, context);
                // The base Attach runs first so the visual's command source exists before its Icon
                // is set.
                PopupMenuItem parentSource = (PopupMenuItem)GetCommandSourceForVisual(visual);
                parentSource.Icon =
                    new Rectangle()
                    {
                        Width = 16,
                        Height = 16,
                        Fill = _colorBrush
                    };
            }

            /// <summary>
            /// Clears the swatch that Attach set, after the base class detaches the visual.
            /// </summary>
            public override void Detach(PlatformVisual visual)
            {
                base.Detach(visual);
                PopupMenuItem parentSource = (PopupMenuItem)GetCommandSourceForVisual(visual);
                parentSource.Icon = null;
            }
        }

        /// <summary>
        /// Item that hosts the ColorPicker; colour changes reach the cursor through OnBrushChanged,
        /// not through Execute.
        /// </summary>
        private class SetCursorColorCommand : RelayCommandEx
        {
            /// <summary>
            /// The handler closes over this cursor, so each menu's picker edits only the cursor
            /// selected when that menu was built.
            /// </summary>
            public static SetCursorColorCommand Create(LVMultiPlotCursor cursor, ICommandEx parent)
            {
                return new SetCursorColorCommand(parent)
                {
                    OnBrushChanged = (sender, e) => SetCursorColor(sender as ColorPicker, cursor)
                };
            }

            public EventHandler<EventArgs> OnBrushChanged { get; private set; }

            /// <summary>
            /// The execute delegate throws NotSupported, so invoking the command itself is not a
            /// way to change the colour.
            /// </summary>
            private SetCursorColorCommand(ICommandEx parent)
                : base(param => { throw ExceptionBuilderBase.NotSupported(); })
            {
                // No label is set, so the entry shows only the embedded picker.
                LabelTitle = null;
                // Setting the parent places this entry inside the colour submenu.
                PopupMenuParent = parent;
            }

            /// <summary>
            /// A sender that is not a ColorPicker is ignored.
            /// </summary>
            private static void SetCursorColor(ColorPicker colorPicker, LVMultiPlotCursor cursor)
            {
                if (colorPicker != null)
                {
                    cursor.CrosshairBrush = colorPicker.SelectedBrush;

                    // Update target brush in case of crosshair and target have the same color
                    if (cursor.TargetBrush != null)
                    {
                        // A non-null TargetBrush means fill is on (see ToggleFillCommand), so the
                        // fill follows the new crosshair colour; when fill is off, it stays off.
                        cursor.TargetBrush = cursor.CrosshairBrush;
                    }
                }
            }
        }

        /// <summary>
        /// Command for toggling visibility of the data label.
        /// </summary>
        private class ToggleLabelVisibilityCommand : RelayCommandEx
        {
            /// <summary>
            /// The cursor is captured when the menu is built, so the command keeps acting on that
            /// cursor even if the selection changes later.
            /// </summary>
            public ToggleLabelVisibilityCommand(CursorBase cursor)
                : base(ToggleVisibility(cursor), CanToggleVisibility(cursor))
            {
                LabelTitle = LocalizedStrings.CursorLegendCommandHost_LabelVisibleMenuCommand;
            }

            /// <summary>
            /// Doubles as the check-state updater: each query writes IsChecked from the current
            /// LabelVisibility and always allows execution. The parameter is assumed to be a
            /// CheckableCommandParameter.
            /// </summary>
            private static CanExecuteHandler CanToggleVisibility(CursorBase cursor)
            {
                return (parameter =>
                {
                    ((CheckableCommandParameter)parameter).IsChecked = cursor.LabelVisibility == Visibility.Visible;
                    return true;
                });
            }

            /// <summary>
            /// Collapsed becomes Visible; any other value, Hidden included, becomes Collapsed. A
            /// Hidden label therefore shows unchecked and is still Collapsed after one click,
            /// needing a second click to appear.
            /// </summary>
            private static ExecuteHandler ToggleVisibility(CursorBase cursor)
            {
                return (a =>
                {
                    cursor.LabelVisibility = cursor.LabelVisibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
                });
            }
        }

        /// <summary>
        /// Command for toggling visibility of the value label.
        /// </summary>
        private class ToggleValueVisibilityCommand : RelayCommandEx
        {

            /// <summary>
            /// Same pattern as the label toggle, applied to ValueVisibility.
            /// </summary>
            public ToggleValueVisibilityCommand(CursorBase cursor)
                : base(ToggleVisibility(cursor), CanToggleVisibility(cursor))
            {
                LabelTitle = LocalizedStrings.CursorLegendCommandHost_ValueVisibleMenuCommand;
            }

            /// <summary>
            /// Checked only when ValueVisibility is Visible; the method always returns true.
            /// </summary>
            private static CanExecuteHandler CanToggleVisibility(CursorBase cursor)
            {
                return (parameter =>
                {
                    ((CheckableCommandParameter)parameter).IsChecked = cursor.ValueVisibility == Visibility.Visible;
                    return true;
                });
            }
            private static ExecuteHandler ToggleVisibility(CursorBase cursor)
            {
                return (a =>
                {
                    // Visible or Hidden becomes Collapsed, and Collapsed becomes Visible.
                    cursor.ValueVisibility = cursor.ValueVisibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
                });
            }
        }

        /// <summary>
        /// Fill is represented only by TargetBrush being null or not; there is no separate flag.
        /// </summary>
        private class ToggleFillCommand : RelayCommandEx
        {
            public ToggleFillCommand(LVMultiPlotCursor cursor)
                : base(ToggleFill(cursor), CanToggleFill(cursor))
            {
                LabelTitle = LocalizedStrings.CursorLegendCommandHost_FillShapeMenuCommand;
            }

            /// <summary>
            /// Checked exactly when TargetBrush is non-null, which is the same condition
            /// SetCursorColor tests.
            /// </summary>
            private static CanExecuteHandler CanToggleFill(LVMultiPlotCursor cursor)
            {
                return (parameter =>
                {
                    ((CheckableCommandParameter)parameter).IsChecked = (cursor.TargetBrush != null);
                    return true;
                });
            }

            private static ExecuteHandler ToggleFill(LVMultiPlotCursor cursor)
            {
                return (a =>
                {
                    // Turning fill on copies the current crosshair brush, so the fill starts in
                    // the crosshair colour; turning it off sets TargetBrush to null.
                    cursor.TargetBrush = (cursor.TargetBrush == null) ? cursor.CrosshairBrush : null;
                });
            }
        }

        /// <summary>
        /// Adds to the legend itself rather than to the selected cursor, and is always enabled.
        /// </summary>
        private class AddCursorCommand : RelayCommandEx
        {
            public AddCursorCommand(CursorLegend legend)
                : base(AddCursor(legend), CanAddCursor())
            {
                LabelTitle = LocalizedStrings.CursorLegendCommandHost_AddCursorMenuCommand;
            }

            private static CanExecuteHandler CanAddCursor()
            {
                return (parameter =>
                {
                    return true;
                });
            }

            private static ExecuteHandler AddCursor(CursorLegend legend)
            {
                return (_ => { legend.AddCursor(); });
            }
        }

        /// <summary>
        /// No CanExecute handler is passed, so the base class decides whether it is enabled.
        /// </summary>
        private class DeleteCursorCommand : RelayCommandEx
        {
            /// <summary>
            /// Captures both the cursor and the legend at menu-build time; the legend removes that
            /// cursor when the command runs.
            /// </summary>
            public DeleteCursorCommand(CursorBase cursor, CursorLegend legend) : base(DeleteCursor(cursor, legend))
            {
                LabelTitle = LocalizedStrings.CursorLegendCommandHost_DeleteCursorMenuCommand;
            }

            private static ExecuteHandler DeleteCursor(CursorBase cursor, CursorLegend legend)
            {
                return (_ => { legend.RemoveCursor(cursor); });
            }
        }

        /// <summary>
        /// Returns a handler that reads its target cursor from the command parameter, which
        /// CommandInfo.Create fills in, so one handler per shape serves any cursor.
        /// </summary>
        private static RelayCommandEx.ExecuteHandler SetTargetShape(PointShape pointShape)
        {
            return parameter =>
            {
                MultiPlotCursor cursor = (MultiPlotCursor)parameter.Parameter;
                cursor.TargetShape = pointShape;
            };
        }


        /// <summary>
        /// Bit flags that choose which crosshair lines to draw; All is 3, meaning both bits.
        /// </summary>
        [Flags]
        enum CrosshairSettings
        {
            None = 0,
            Vertical = 1,
            Horizontal = 2,
            All = Vertical + Horizontal,
        }


        /// <summary>
        /// Each flag maps to a length of positive infinity (line drawn) or 0 (line hidden).
        /// </summary>
        private static RelayCommandEx.ExecuteHandler SetCrosshairStyle(CrosshairSettings crosshair)
        {
            return parameter =>
            {
                LVMultiPlotCursor cursor = (LVMultiPlotCursor)parameter.Parameter;
                // Tracing the values: Vertical (1) gives horizontal 0 and vertical infinity; All
                // (3) gives infinity for both; None (0) gives 0 for both.
                cursor.HorizontalCrosshairLength = crosshair.HasFlag(CrosshairSettings.Horizontal) ? double.PositiveInfinity : 0.0;
                cursor.VerticalCrosshairLength = crosshair.HasFlag(CrosshairSettings.Vertical) ? double.PositiveInfinity : 0.0;
            };
        }

        /// <summary>
        /// Helper class that packages up the information needed to
        /// construct a command to simply avoid duplicating the
        /// code to create commands for the Cursor legend lists, in 
        /// particular the Shape and Alignment etc.
        /// </summary>
        private struct CommandInfo
        {
            #region Private Member Variables
            /// <summary>
            /// Optional; when null is passed through to RelayCommandEx, the base class decides
            /// whether the item is enabled.
            /// </summary>
            private readonly RelayCommandEx.CanExecuteHandler _canExecute;
            private readonly RelayCommandEx.ExecuteHandler _execute;
            private readonly string _label;
            private readonly string _imageResource;
            #endregion

            #region Constructor

            /// <summary>
            /// Constructs the command info..
            /// </summary>
            /// <param name="imageResource">Optional.</param>
            /// <param name="canExecute">Optional.</param>
            public CommandInfo(RelayCommandEx.ExecuteHandler execute, string label, string imageResource = null, RelayCommandEx.CanExecuteHandler canExecute = null)
            {
                _execute = execute;
                _label = label;
                _imageResource = imageResource;
                _canExecute = canExecute;
            }

            #endregion

            /// <summary>
            /// Called once per menu build for each info, so every menu gets new command objects
            /// bound to that build's parameter.
            /// </summary>
            public RelayCommandEx Create(RelayCommandEx parent, object parameter)
            {
                // Images are loaded relative to the PlotLegendCommandHost type's assembly. A null
                // resource, as for the None crosshair entry, gives an item with no image.
                var imageSource = _imageResource == null ? null : ResourceHelpers.LoadBitmapImage(typeof(PlotLegendCommandHost), _imageResource);
                // The third delegate copies the captured parameter into each command parameter,
                // which is how SetTargetShape and SetCrosshairStyle receive the cursor.
                var command = new RelayCommandEx(_execute, _canExecute, (visual, commandParameter) => commandParameter.Parameter = parameter)
                {
                    LabelTitle = _label,
                    PopupMenuParent = parent,
                    SmallImageSource = imageSource,
                };
                return command;
            }

            #region System.Object Methods

            /// <summary>
            /// Shows the label, or "&lt;empty&gt;" when no label was given.
            /// </summary>
            public override string ToString()
            {
                return _label??"<empty>";
            }

            #endregion
        }

        /// <summary>
        /// Fills both readonly tables once for the type; their header commands use HandleNoOp
        /// because they only open submenus.
        /// </summary>
        static CursorLegendCommandHost()
        {
            // Children are listed in menu order: ellipse, rectangle, diamond, cross, plus,
            // matching the weights 0.61 to 0.65 given by CommandWrapper.
            _targetShapeMenuCommands = new CommandInfos(
                new RelayCommandEx(RelayCommandEx.HandleNoOp) { LabelTitle = LocalizedStrings.CursorLegendCommandHost_TargetShapeMenuCommand, SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(PlotLegendCommandHost), "Resources/PointStyleCategory_16x16.png") },
                new CommandInfo(SetTargetShape(PointShape.Ellipse), LocalizedStrings.CursorLegendCommandHost_EllipseCommandName, "Resources/PointStyle1_16x16.png"),
                new CommandInfo(SetTargetShape(PointShape.Rectangle), LocalizedStrings.CursorLegendCommandHost_RectangleCommandName, "Resources/PointStyle4_16x16.png"),
                new CommandInfo(SetTargetShape(PointShape.Diamond), LocalizedStrings.CursorLegendCommandHost_DiamondCommandName, "Resources/PointStyle7_16x16.png"),
                new CommandInfo(SetTargetShape(PointShape.Cross), LocalizedStrings.CursorLegendCommandHost_CrossCommandName, "Resources/PointStyle10_16x16.png"),
                new CommandInfo(SetTargetShape(PointShape.Plus), LocalizedStrings.CursorLegendCommandHost_PlusCommandName, "Resources/PointStyle11_16x16.png")
                );
            // Four crosshair choices with weights 0.71 to 0.74; only the None entry has no image.
            _crosshairStyleMenuCommands = new CommandInfos(
                    new RelayCommandEx(RelayCommandEx.HandleNoOp)
                    {
                        LabelTitle = LocalizedStrings.CursorLegendCommandHost_CrosshairStyleMenuCommand,
                        SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(PlotLegendCommandHost), "Resources/AllCrosshairs_16x16.png")
                    },
                    new CommandInfo(SetCrosshairStyle(CrosshairSettings.None), LocalizedStrings.CursorLegendCommandHost_NoCrosshairName), // No image.
                    new CommandInfo(SetCrosshairStyle(CrosshairSettings.All), LocalizedStrings.CursorLegendCommandHost_BothCrosshairName, "Resources/AllCrosshairs_16x16.png"),
                    new CommandInfo(SetCrosshairStyle(CrosshairSettings.Vertical), LocalizedStrings.CursorLegendCommandHost_VerticalCrosshairName, "Resources/VerticalCrosshair_16x16.png"),
                    new CommandInfo(SetCrosshairStyle(CrosshairSettings.Horizontal), LocalizedStrings.CursorLegendCommandHost_HorizontalCrosshairName, "Resources/HorizontalCrosshair_16x16.png")
                );
        }

        /// <summary>
        /// Builds a new parent and picker on every menu build, so the swatch and the picker start
        /// from the cursor's current crosshair brush.
        /// </summary>
        private static void CreateCursorColorMenu(CreateContextMenuRoutedEventArgs args, LVMultiPlotCursor cursor)
        {
            // Read once here; the header swatch does not change if the brush changes while the
            // menu is open.
            var crosshairBrush = cursor.CrosshairBrush;
            var parent = new RelayCommandEx(RelayCommandEx.HandleNoOp)
            {
                LabelTitle = LocalizedStrings.CursorLegendCommandHost_CursorColorMenuCommand
            };
            // The custom visual factory draws the header swatch instead of an image.
            args.Add(parent, new CursorColorTopLevelCommandVisualFactory(crosshairBrush));

            ColorPicker colorPicker = new ColorPicker
            {
                ShowAdvanced = true,
                ShowCustomColors = false,
                ShowGradientPicker = false
            };
            // Passing the parent puts the picker entry inside the colour submenu.
            SetCursorColorCommand menuItem = SetCursorColorCommand.Create(cursor, parent);
            // Set before the handler is attached, so assigning the starting value cannot reach
            // SetCursorColor.
            colorPicker.SelectedBrush = cursor.CrosshairBrush;
            colorPicker.SelectedBrushChanged += menuItem.OnBrushChanged;
            // The picker is shown as the item's visual, so choosing a colour in it applies at once
            // through OnBrushChanged.
            args.Add(menuItem, ControlMenuItemFactory.FromVisual(colorPicker));
        }
    }
}
