namespace NationalInstruments.Controls
{
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Controls.LabVIEW.Resources;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System;
    using System.Windows.Controls;
    /// <summary>
    /// Class that handles and implements the context menu for legends
    /// </summary>
    public static class ScaleLegendCommandHost
    {
        private static ICommand _toggleAutoScaleCommand;

        /// <summary>
        /// This static menu definition is shared across all legends. The scale is supplied per menu
        /// through CommandInfos.Create, not stored in these entries.
        /// </summary>
        private static readonly CommandInfos _scaleMappingMenuCommands = new CommandInfos(
            new RelayCommandEx(RelayCommandEx.HandleNoOp)
            {
                LabelTitle = LocalizedStrings.ScaleLegendCommandHost_MappingMenuCommand,
                UniqueId = "NI.ControlCommands:ScaleLegendMappingCommand",
                Weight = 0.73
            },
            new CommandInfo(
                LocalizedStrings.ScaleLegendCommandHost_LinearMenuCommand,
                "NI.ControlCommands:ScaleLegendLinearCommand",
                SetScaleMapping(RangeScaleKind.Linear),
                CanSetScaleMapping(RangeScaleKind.Linear)),
            new CommandInfo(
                LocalizedStrings.ScaleLegendCommandHost_Log10MenuCommand,
                "NI.ControlCommands:ScaleLegendLog10Command",
                SetScaleMapping(RangeScaleKind.LogarithmBase10),
                CanSetScaleMapping(RangeScaleKind.LogarithmBase10)));

        /// <summary>
        /// Command to toggle the axis autoscale
        /// </summary>
        public static ICommand ToggleAutoScaleCommand
        {
            get
            {
                if (_toggleAutoScaleCommand == null)
                {
                    // Created lazily and cached for the life of the process. Enabled only for
                    // cartesian axes, polar radius axes and color scales.
                    _toggleAutoScaleCommand = new RelayCommand(
                        scale => ChangeAutoScale((IScale)scale),
                        o => o is ICartesianAxis || o is PolarRadiusAxis || o is IColorScale);
                }
                return _toggleAutoScaleCommand;
            }
        }

        private static void AttachContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var legend = d as ScaleLegend;
            if (legend == null)
                return;
            // Remove before add so that repeated property changes do not register the handlers
            // more than once; they are added back only while the property is true.
            ContextMenuSupport.RemoveCreateContextMenuHandler(legend, CreateContextMenu);
            legend.PreviewMouseRightButtonUp -= OnLegendMouseRightButtonUp;
            if (!(bool)e.NewValue)
                return;
            ContextMenuSupport.AddCreateContextMenuHandler(legend, CreateContextMenu);
            legend.PreviewMouseRightButtonUp += OnLegendMouseRightButtonUp;
        }

        private static void CreateContextMenu(object sender, RoutedEventArgs e)
        {
            var args = e as CreateContextMenuRoutedEventArgs;
            if (args == null)
                return;

            var legend = sender.AssertType<ScaleLegend>();
            var graph = legend.Graph;
            var scale = GetSelectedScale(legend);
            if (scale == null)
                return;

            HookUpContextMenuToScale(scale, graph, legend, args);
        }

        /// <summary>
        /// Hook up the context menu args from create context menu data to the given scale and graph
        /// </summary>
        /// <param name="scale">The scale to host the context menu</param>
        /// <param name="graph">The graph the scale is a member of</param>
        /// <param name="legend">The legend that contains the scale, raising the handled event</param>
        /// <param name="args">The arguments raised by the create context menu routed event</param>
        [CLSCompliant(false)]
        public static void HookUpContextMenuToScale(
            IScale scale,
            IQueryableGraph graph,
            ScaleLegend legend,
            CreateContextMenuRoutedEventArgs args)
        {
            // A legend takes priority over the graph as the source of every feature setting. When
            // the legend is null and the graph is not a Control, the element passed is null and
            // the getter's null guard applies.
            var canShow = GetCanShowContextMenu(legend ?? graph as Control);
            if (canShow != null && !canShow())
                return;
            var wrapper = new CommandWrapper(args, scale);
            var cartesianAxis = scale as ICartesianAxis;
            var polarAxis = scale as PolarRadiusAxis;

            // Linear and log10 mapping apply only to cartesian axes. Their handlers cast the
            // parameter to ICartesianAxis.
            if (cartesianAxis != null)
                wrapper.Add(_scaleMappingMenuCommands);

            // The add-axis submenu appears only when the host supplies a change handler and a
            // graph exists. The same handler later carries out axis deletion.
            var changeHandler = GetChangeCartesianAxesHandler(legend ?? graph as Control);
            if (changeHandler != null && graph != null)
            {
                // The separator weight of 0.7 matches the add-axis parent command weight, so the
                // two sort together.
                args.Add(CommandHelpers.SeparatorItem.SetWeight(0.7));
                wrapper.Add(CreateAddAxisCommands(graph, changeHandler));
            }

            // The toggle and run-autoscale commands are offered only for cartesian and polar
            // radius axes. This applies even though the commands also accept color scales.
            if (cartesianAxis != null || polarAxis != null)
            {
                args.Add(new ToggleScaleAutoScaleCommand(scale));
                args.Add(new DoAutoScaleCommand(scale, graph));
            }

            if (GetCanChangeCartesianAxesLocations(legend ?? graph as Control) && cartesianAxis != null)
            {
                args.Add(new ToggleScaleLocationCommand(cartesianAxis));
            }

            if (scale != null)
            {
                var canDeleteAxisHandler = GetCanDeleteCartesianAxesHandler(legend ?? graph as Control);
                if (canDeleteAxisHandler != null)
                {
                    // When no change-axes handler is set, changeHandler is null here. In that case
                    // Delete is still listed, but running it would invoke a null delegate.
                    var command = new DeleteAxisCommand(scale, changeHandler, canDeleteAxisHandler);
                    args.Add(CommandHelpers.CreateAdjacentSeparator(command));
                    args.Add(command);
                }
            }
        }

        private struct CommandInfo
        {
            private readonly RelayCommandEx.CanExecuteHandler _canExecute;
            private readonly RelayCommandEx.ExecuteHandler _execute;
            private readonly string _label;
            private readonly string _uniqueID;

            public CommandInfo(
                string label,
                string id,
                RelayCommandEx.ExecuteHandler execute,
                RelayCommandEx.CanExecuteHandler canExecute = null)
            {
                _execute = execute;
                _label = label;
                _canExecute = canExecute;
                _uniqueID = id;
            }

            /// <summary>
            /// Create a relay command of the info, setting the scale as argument
            /// </summary>
            /// <param name="parent">The parent command to reference in the popup menu</param>
            /// <param name="parameter">The value of the argument to attach</param>
            /// <returns></returns>
            public RelayCommandEx Create(RelayCommandEx parent , object parameter)
            {
                // The scale is injected as the command parameter each time the command is queried.
                // This lets the shared static mapping handlers act on whichever axis the menu was
                // opened for.
                return new RelayCommandEx(_execute, _canExecute, (visual, commandParameter) => commandParameter.Parameter = parameter)
                {
                    LabelTitle = _label,
                    UniqueId = _uniqueID,
                    PopupMenuParent = parent
                };
            }

            public override string ToString()
            {
                return _label ?? "<empty>";
            }
        }

        /// <summary>
        /// Creating multiple menu infos, sharing a parent
        /// </summary>
        private struct CommandInfos
        {
            private readonly RelayCommandEx _parent;
            private readonly CommandInfo[] _infos;

            public RelayCommandEx Parent => _parent;

            public CommandInfos(RelayCommandEx parent, params CommandInfo[] infos)
            {
                _parent = parent;
                _infos = infos;
            }

            public RelayCommandEx[] Create(object parameter)
            {
                RelayCommandEx[] commands = new RelayCommandEx[_infos.Length];
                for (int i = 0; i < _infos.Length; i++)
                {
                    commands[i] = _infos[i].Create(Parent, parameter);
                }
                return commands;
            }

            public override string ToString()
            {
                if (Parent == null)
                    return "<empty>";
                return Parent.LabelTitle + ": Commands=" + _infos.Length;
            }
        }

        /// <summary>
        /// Wrap helper around the CreateContextMenuArgs, to ease adding multiple commands
        /// </summary>
        private sealed class CommandWrapper
        {
            private readonly CreateContextMenuRoutedEventArgs _createArgs;
            private readonly IScale _selectedScale;

            public CommandWrapper(CreateContextMenuRoutedEventArgs createArgs, IScale selectedScale)
            {
                _createArgs = createArgs;
                _selectedScale = selectedScale;
            }

            public void Add(CommandInfos infos)
            {
                Add(infos.Parent);
                // Each call builds new child commands bound to the selected scale. The shared
                // parent is added first, and the children reference it as their popup parent.
                foreach (var command in infos.Create(_selectedScale))
                {
                    Add(command);
                }
            }

            private void Add(RelayCommandEx command)
            {
                _createArgs.Add(command);
            }
        }
        
        private class DeleteAxisCommand : RelayCommandEx
        {
            public DeleteAxisCommand(IScale scale, Action<NotifyCollectionChangedAction, object> changeAction,
                Func<ICartesianAxis, bool> canRemove)
                : base(DeleteAxis(scale, changeAction), CanDeleteAxis(scale, canRemove))
            {
                LabelTitle = LocalizedStrings.ScaleLegendCommandHost_DeleteAxis;
                Weight = 0.71;
            }

            private static CanExecuteHandler CanDeleteAxis(IScale scale, Func<ICartesianAxis, bool> handler)
            {
                return a =>
                {
                    // A scale that is not an ICartesianAxis reaches the host's predicate as null.
                    // The host predicate decides what to do with it.
                    var axis = scale as ICartesianAxis;
                    return handler(axis);
                };
            }

            private static ExecuteHandler DeleteAxis(IScale scale, Action<NotifyCollectionChangedAction, object> handler)
            {
                return a =>
                {
                    // Deletion passes the axis itself as the payload of a Remove action. Adding an
                    // axis passes an Orientation instead, so the host handler must tell the two
                    // apart.
                    var axis = scale.AssertType<ICartesianAxis>();
                    handler(NotifyCollectionChangedAction.Remove, axis);
                };
            }
        }

        private class ToggleScaleAutoScaleCommand : RelayCommandEx
        {
            public ToggleScaleAutoScaleCommand(IScale scale) : base(ToggleAutoScale(scale), CanToggleAutoScale(scale))
            {
                LabelTitle = LocalizedStrings.ScaleLegendCommandHost_AutoScale;
                UniqueId = "NI.ControlCommands:AutoScaleAxisCommand";
                Weight = 0.72;
            }

            private static CanExecuteHandler CanToggleAutoScale(IScale scale)
            {
                return parameter =>
                {
                    // The hard cast assumes the menu always passes a CheckableCommandParameter to
                    // this command. Any other parameter type throws here.
                    var checkable = (CheckableCommandParameter)parameter;
                    var adjuster = GetCurrentAdjuster(scale);
                    // The check mark shows auto scaling as on whenever the current adjuster is not
                    // a locked kind. The command itself is always enabled.
                    checkable.IsChecked = !IsAxisLocked(adjuster);
                    return true;
                };
            }

            private static ExecuteHandler ToggleAutoScale(IScale scale)
            {
                return _ => ChangeAutoScale(scale);
            }
        }

        private class DoAutoScaleCommand : RelayCommandEx
        {
            public DoAutoScaleCommand(IScale scale, IQueryableGraph graph) : base(ScaleAxis(scale, graph), CanScaleAxis(scale))
            {
                var label = LocalizedStrings.ScaleLegend_AutoScale;
                var axis = scale as ICartesianAxis;
                if (axis != null)
                {
                    // Horizontal axes scale to all data, while vertical axes scale to the visible
                    // data. The command still calls the same ZoomToFit either way.
                    label = axis.Orientation == Orientation.Horizontal
                            ? LocalizedStrings.ScaleLegendCommandHost_ScaleAllData
                            : LocalizedStrings.ScaleLegendCommandHost_ScaleVisibleData;
                }

                LabelTitle = label;
                UniqueId = "NI.ControlCommands:DoAutoScaleCommand";
                Weight = 0.72;
            }

            private static CanExecuteHandler CanScaleAxis(IScale scale)
            {
                return _ =>
                {
                    return scale is ICartesianAxis || scale is PolarRadiusAxis || scale is IColorScale;
                };
            }

            private static ExecuteHandler ScaleAxis(IScale scale, IQueryableGraph graph)
            {
                // Does nothing when the graph is not an IInteractiveGraph, or when it is null.
                return _ => (graph as IInteractiveGraph)?.ZoomToFit(scale);
            }
        }

        private class ToggleScaleLocationCommand : RelayCommandEx
        {
            public ToggleScaleLocationCommand(ICartesianAxis axis) : base(ToggleLocationSwitch(axis))
            {
                // The label names the side the axis will move to. On a horizontal axis Near maps
                // to "change to top" and otherwise to "change to bottom"; on a vertical axis Near
                // maps to "change to right" and otherwise to "change to left".
                if (axis.Orientation == Orientation.Horizontal)
                {
                    LabelTitle = axis.Location == RelativeLocation.Near
                        ? LocalizedStrings.ScaleLegendCommandHost_ChangeToTop
                        : LocalizedStrings.ScaleLegendCommandHost_ChangeToBottom;
                }
                else
                {
                    LabelTitle = axis.Location == RelativeLocation.Near
                        ? LocalizedStrings.ScaleLegendCommandHost_ChangeToRight
                        : LocalizedStrings.ScaleLegendCommandHost_ChangeToLeft;
                }
                Weight = 0.72;
            }

            private static ExecuteHandler ToggleLocationSwitch(ICartesianAxis axis)
            {
                return _ => ChangeScaleLocation(axis);
            }
        }

        #region Attached Properties

        /// <summary>
        /// Determines if the scale legend creates its own context menu
        /// </summary>
        public static readonly DependencyProperty AttachContextMenuProperty =
            DependencyProperty.RegisterAttached("AttachContextMenu", typeof(bool), typeof(ScaleLegendCommandHost),
                new PropertyMetadata(false, AttachContextMenuChanged));

        /// <summary>
        /// Gets AttachContextMenu property from the element
        /// </summary>
        /// <param name="element">Element from which to read the property</param>
        /// <value>
        /// <c>true</c> if element has <c>ScaleLegendCommandHost.AttachContextMenu</c> property;
        /// otherwise, <c>false</c>.
        /// </value>
        public static bool GetAttachContextMenu(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (bool)element.GetValue(AttachContextMenuProperty);
        }

        /// <summary>
        /// Sets AttachContextMenu property of the element
        /// </summary>
        /// <param name="element">Element on which to set the property</param>
        /// <param name="value"><c>true</c> to set AttachContextMenu property.</param>
        public static void SetAttachContextMenu(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(AttachContextMenuProperty, value);
        }

        /// <summary>
        /// Identifies the DisableMappingChanges attached property: set on an axis, its mapping (linear or
        /// logarithmic) can't be changed from the context menu.
        /// </summary>
        public static readonly DependencyProperty DisableMappingChangesProperty =
            DependencyProperty.RegisterAttached("DisableMappingChanges", typeof(bool), typeof(ScaleLegendCommandHost),
                new PropertyMetadata(false));

        /// <summary>Gets whether the axis's mapping can't be changed from the context menu.</summary>
        public static bool GetDisableMappingChanges(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (bool)element.GetValue(DisableMappingChangesProperty);
        }

        /// <summary>Sets whether the axis's mapping can't be changed from the context menu.</summary>
        public static void SetDisableMappingChanges(DependencyObject element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(DisableMappingChangesProperty, value);
        }

        /// <summary>
        /// Identifies the NationalInstruments.Controls.ScaleLegendCommandHost.SelectedScale attached property.
        /// </summary>
        public static readonly DependencyProperty SelectedScaleProperty =
            DependencyProperty.RegisterAttached(
                "SelectedScale",
                typeof(IScale),
                typeof(ScaleLegendCommandHost),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets SelectedScale property from the element
        /// </summary>
        /// <param name="element">Element from which to read the property. Cannot be <see langword="null"/>.</param>
        public static IScale GetSelectedScale(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (IScale)element.GetValue(SelectedScaleProperty);
        }

        /// <summary>
        /// Sets SelectedScale property of the element
        /// </summary>
        /// <param name="element">Element on which to set the property. Cannot be <see langword="null"/>.</param>
        /// <param name="value"><see langword="IScale"/> to set as the SelectedScale property.</param>
        public static void SetSelectedScale(UIElement element, IScale value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(SelectedScaleProperty, value);
        }

        /// <summary>
        /// Identifies the NationalInstruments.Controls.ScaleLegendCommandHost.ActualAdjuster attached property.
        /// </summary>
        public static readonly DependencyProperty ActualAdjusterProperty =
            DependencyProperty.RegisterAttached(
                "ActualAdjuster",
                typeof(RangeAdjuster),
                typeof(ScaleLegendCommandHost),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets ActualAdjuster property from the element
        /// </summary>
        /// <param name="element">Element from which to read the property. Cannot be <see langword="null"/>.</param>
        public static RangeAdjuster GetActualAdjuster(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RangeAdjuster)element.GetValue(ActualAdjusterProperty);
        }

        /// <summary>
        /// Sets ActualAdjuster property of the element
        /// </summary>
        /// <param name="element">Element on which to set the property. Cannot be <see langword="null"/>.</param>
        /// <param name="value"><see langword="RangeAdjuster"/> to set as the ActualAdjuster property.</param>
        public static void SetActualAdjuster(DependencyObject element, RangeAdjuster value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(ActualAdjusterProperty, value);
        }

        /// <summary>
        /// Identifies the NationalInstruments.Controls.ScaleLegendCommandHost.PreviousAdjuster attached property.
        /// </summary>
        public static readonly DependencyProperty PreviousAdjusterProperty =
            DependencyProperty.RegisterAttached(
                "PreviousAdjuster",
                typeof(RangeAdjuster),
                typeof(ScaleLegendCommandHost),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets PreviousAdjuster property from the element
        /// </summary>
        /// <param name="element">Element from which to read the property. Cannot be <see langword="null"/>.</param>
        public static RangeAdjuster GetPreviousAdjuster(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RangeAdjuster)element.GetValue(PreviousAdjusterProperty);
        }

        /// <summary>
        /// Sets PreviousAdjuster property of the element
        /// </summary>
        /// <param name="element">Element on which to set the property. Cannot be <see langword="null"/>.</param>
        /// <param name="value"><see langword="RangeAdjuster"/> to set as the PreviousAdjuster property.</param>
        public static void SetPreviousAdjuster(DependencyObject element, RangeAdjuster value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(PreviousAdjusterProperty, value);
        }

        /// <summary>
        /// Identifies the NationalInstruments.Controls.ScaleLegendCommandHost.ChangeCartesianAxesHandler attached property.
        /// </summary>
        public static readonly DependencyProperty ChangeCartesianAxesHandlerProperty =
            DependencyProperty.RegisterAttached(
                "ChangeCartesianAxesHandler",
                typeof(Action<NotifyCollectionChangedAction, object>),
                typeof(ScaleLegendCommandHost),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets ChangeCartesianAxesHandler property from the element
        /// </summary>
        /// <param name="element">Element from which to read the property. Cannot be <see langword="null"/>.</param>
        public static Action<NotifyCollectionChangedAction, object> GetChangeCartesianAxesHandler(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (Action<NotifyCollectionChangedAction, object>)element.GetValue(ChangeCartesianAxesHandlerProperty);
        }

        /// <summary>
        /// Sets ChangeCartesianAxesHandler property of the element
        /// </summary>
        /// <param name="element">Element on which to set the property. Cannot be <see langword="null"/>.</param>
        /// <param name="value"><see langword="Action"/> to set as the ChangeCartesianAxesHandler property.</param>
        public static void SetChangeCartesianAxesHandler(UIElement element, Action<NotifyCollectionChangedAction, object> value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(ChangeCartesianAxesHandlerProperty, value);
        }


        /// <summary>
        /// Identifies the NationalInstruments.Controls.ScaleLegendCommandHost.CanDeleteCartesianAxesHandler attached property.
        /// </summary>
        public static readonly DependencyProperty CanDeleteCartesianAxesHandlerProperty =
            DependencyProperty.RegisterAttached(
                "CanDeleteCartesianAxesHandler",
                typeof(Func<ICartesianAxis, bool>),
                typeof(ScaleLegendCommandHost),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets CanDeleteCartesianAxesHandler property from the element
        /// </summary>
        /// <param name="element">Element from which to read the property. Cannot be <see langword="null"/>.</param>
        public static Func<ICartesianAxis, bool> GetCanDeleteCartesianAxesHandler(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (Func<ICartesianAxis, bool>)element.GetValue(CanDeleteCartesianAxesHandlerProperty);
        }

        /// <summary>
        /// Sets CanDeleteCartesianAxesHandler property of the element
        /// </summary>
        /// <param name="element">Element on which to set the property. Cannot be <see langword="null"/>.</param>
        public static void SetCanDeleteCartesianAxesHandler(UIElement element, Func<ICartesianAxis, bool> value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(CanDeleteCartesianAxesHandlerProperty, value);
        }

        /// <summary>
        /// Identifies the NationalInstruments.Controls.ScaleLegendCommandHost.CanShowContextMenu attached property.
        /// </summary>
        public static readonly DependencyProperty CanShowContextMenuProperty =
            DependencyProperty.RegisterAttached(
                "CanShowContextMenu",
                typeof(Func<bool>),
                typeof(ScaleLegendCommandHost),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets CanShowContextMenu property from the element
        /// </summary>
        /// <param name="element">Element from which to read the property. Cannot be <see langword="null"/>.</param>
        public static Func<bool> GetCanShowContextMenu(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (Func<bool>)element.GetValue(CanShowContextMenuProperty);
        }

        /// <summary>
        /// Sets CanShowContextMenu property of the element
        /// </summary>
        /// <param name="element">Element on which to set the property. Cannot be <see langword="null"/>.</param>
        /// <param name="value"><see langword="Func"/> to set as the CanShowContextMenu property.</param>
        public static void SetCanShowContextMenu(UIElement element, Func<bool> value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(CanShowContextMenuProperty, value);
        }

        /// <summary>
        /// Identifies the NationalInstruments.Controls.ScaleLegendCommandHost.CanChangeCartesianAxesLocations attached property.
        /// </summary>
        public static readonly DependencyProperty CanChangeCartesianAxesLocationsProperty =
            DependencyProperty.RegisterAttached(
                "CanChangeCartesianAxesLocations",
                typeof(bool),
                typeof(ScaleLegendCommandHost),
                new PropertyMetadata(false));

        /// <summary>
        /// Gets CanChangeCartesianAxesLocations property from the element
        /// </summary>
        /// <param name="element">Element from which to read the property. Cannot be <see langword="null"/>.</param>
        public static bool GetCanChangeCartesianAxesLocations(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (bool)element.GetValue(CanChangeCartesianAxesLocationsProperty);
        }

        /// <summary>
        /// Sets CanChangeCartesianAxesLocations property of the element
        /// </summary>
        /// <param name="element">Element on which to set the property. Cannot be <see langword="null"/>.</param>
        /// <param name="value"><see langword="bool"/> to set as the CanChangeCartesianAxesLocations property.</param>
        public static void SetCanChangeCartesianAxesLocations(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(CanChangeCartesianAxesLocationsProperty, value);
        }

        #endregion

        #region Private methods

        private static void OnLegendMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement hit = null;
            // Using a callback because we cannot use a lambda expression here
            // That will be resolved to Delegate and break the code
            HitTestResultCallback callback = hitTestResult =>
            {
                hit = hitTestResult.VisualHit as FrameworkElement;
                return hit == null ? HitTestResultBehavior.Continue : HitTestResultBehavior.Stop;
            };
            var legend = sender.AssertType<ScaleLegend>();
            var p = e.MouseDevice.GetPosition(legend);
            // The hit test stops at the first FrameworkElement under the pointer. That element is
            // then walked upward to find the scale.
            VisualTreeHelper.HitTest(legend, null, callback, new PointHitTestParameters(p));

            // A right click that lands on nothing with an IScale in its DataContext ancestry marks
            // the event handled. This keeps the menu from opening. On a hit, the selected scale is
            // recorded before CreateContextMenu reads it.
            var scale = GetScale(hit);
            if (scale != null)
                SetSelectedScale(legend, scale);
            else
                e.Handled = true;
        }

        private static CommandInfos CreateAddAxisCommands(IGraph graph, Action<NotifyCollectionChangedAction, object> changeHandler)
        {
            var parent = new RelayCommandEx(RelayCommandEx.HandleNoOp)
            {
                LabelTitle = LocalizedStrings.ScaleLegendCommandHost_AddAxis,
                UniqueId = "NI.ControlCommands:ScaleLegendAddAxis",
                Weight = 0.7
            };

            var infos = new CommandInfos(parent,
            new CommandInfo(LocalizedStrings.ScaleLegendCommandHost_XAxis, "NI.ControlCommands:ScaleLegendAddXAxis",
                AddAxis(Orientation.Horizontal, changeHandler), CanAddAxis(graph)),
            new CommandInfo(LocalizedStrings.ScaleLegendCommandHost_YAxis, "NI.ControlCommands:ScaleLegendAddYAxis",
                AddAxis(Orientation.Vertical, changeHandler), CanAddAxis(graph)));

            return infos;
        }

        private static IScale GetScale(FrameworkElement child)
        {
            // Walks from the hit element up through its ancestors and takes the first DataContext
            // that is an IScale. When no ancestor carries a scale, this yields null.
            return child.GetAncestorsInclusive<FrameworkElement>().Select(e => e.DataContext as IScale)
                .WhereNotNull()
                .FirstOrDefault();
        }

        private static RelayCommandEx.CanExecuteHandler CanSetScaleMapping(RangeScaleKind scaleKind)
        {
            return parameter =>
            {
                var cartesianAxis = ((object) parameter.Parameter).AssertType<ICartesianAxis>();
                ((object)parameter).AssertType<CheckableCommandParameter>().IsChecked = cartesianAxis.ScaleKind == scaleKind;
                return !(cartesianAxis is DependencyObject axis && GetDisableMappingChanges(axis));
            };
        }

        private static RelayCommandEx.ExecuteHandler SetScaleMapping(RangeScaleKind scaleKind)
        {
            return parameter =>
            {
                var cartesianAxis = ((object)parameter.Parameter).AssertType<ICartesianAxis>();
                cartesianAxis.ScaleKind = scaleKind;
            };
        }

        private static RelayCommandEx.CanExecuteHandler CanAddAxis(IGraph graph)
        {
            // Axes can be added only on a concrete Graph. For other IGraph implementations the
            // items show but are disabled.
            return _ => graph is Graph;
        }

        private static RelayCommandEx.ExecuteHandler AddAxis(Orientation orientation, Action<NotifyCollectionChangedAction, object> handler)
        {
            // The Add payload is the Orientation of the new axis, not an axis object. The host
            // creates the axis.
            return _ => handler(NotifyCollectionChangedAction.Add, orientation);
        }

        /// <summary>
        /// Get the current legend item <see cref="RangeAdjuster"/>, null if no <see cref="ILegendItem"/>
        /// don't have a specific auto scale option.
        /// </summary>
        /// <param name="scale">The <see cref="IScale"/> to get a current adjuster for.</param>
        /// <returns>The associated adjuster, or null</returns>
        public static RangeAdjuster GetCurrentAdjuster(IScale scale)
        {
            // The scale must be a DependencyObject, because the adjuster state is stored as
            // attached properties on it.
            var target = scale.AssertType<DependencyObject>();
            // The attached ActualAdjuster wins over the scale's own Adjuster. This keeps the
            // toggle state stable after the first toggle. Returns null when nothing is attached
            // and the scale is not a cartesian axis, color scale or polar radius axis.
            RangeAdjuster currentAdjuster = GetActualAdjuster(target) ??
                                  (scale as ICartesianAxis)?.Adjuster ??
                                  (scale as IColorScale)?.Adjuster ??
                                  (scale as PolarRadiusAxis)?.Adjuster;
            return currentAdjuster;
        }

        /// <summary>
        /// Change auto scale off or on depending on the current state of the surrogate.
        /// Stores the previous fixed adjuster, or AutoFit
        /// </summary>
        /// <param name="scale">The axis to enable or disable auto scaling on</param>
        private static void ChangeAutoScale(IScale scale)
        {
            var currentAdjuster = GetCurrentAdjuster(scale);
            RangeAdjuster newAdjuster;
            // When the adjuster is None or ContinuousChart the axis counts as locked, so the
            // toggle turns auto scaling on. It restores the adjuster saved when auto scaling was
            // last turned off, and falls back to a loose fit when nothing was saved.
            if (IsAxisLocked(currentAdjuster))
            {
                // Attempt to get the previous adjuster. If there is none, use AutoFit
                newAdjuster = GetPreviousAdjuster((DependencyObject)scale) ?? AxisHelpers.GetSuitableRangeAdjusterFromScale(scale, FitType.FitLoose);
            }
            else
            {
                // Save the adjuster that is active now before locking the axis, so the next toggle
                // can restore it rather than pick a default.
                SetPreviousAdjuster((DependencyObject)scale, currentAdjuster);
                newAdjuster = AxisHelpers.GetSuitableRangeAdjusterFromScale(scale, FitType.None);
            }
            // The new adjuster goes into the ActualAdjuster attached property and the axis's own
            // Adjuster is left untouched. GetCurrentAdjuster reads this attached value first, so
            // it takes precedence once set.
            SetActualAdjuster((DependencyObject)scale, newAdjuster);
        }

        /// <summary>
        /// Determines if the legend item or a specific adjuster is an "auto" type, or a locked type
        /// </summary>
        /// <param name="currentAdjuster">The current adjuster to use</param>
        public static bool IsAxisLocked(RangeAdjuster currentAdjuster)
        {
            // A null adjuster matches neither value, so a scale with no adjuster counts as auto
            // scaled, not locked.
            return currentAdjuster == RangeAdjuster.None || currentAdjuster == RangeAdjuster.ContinuousChart;
        }

        /// <summary>
        /// Change cartesian location between top or bottom, or left or right depending on the current axis orientation.
        /// </summary>
        /// <param name="axis">The axis to change the location of</param>
        private static void ChangeScaleLocation(ICartesianAxis axis)
        {
            // Any location other than Far becomes Far, and only Far becomes Near.
            axis.Location = axis.Location == RelativeLocation.Far ? RelativeLocation.Near : RelativeLocation.Far;
        }

        #endregion
    }
}
