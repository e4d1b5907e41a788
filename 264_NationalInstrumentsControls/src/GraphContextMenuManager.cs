using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.LabVIEW.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides attached properties to specify context menu behavior for a scale.
    /// </summary>
    public static class GraphContextMenuManager
    {
        /// <summary>
        /// Identifies the AttachContextMenu dependency property.
        /// </summary>
        public static readonly DependencyProperty AttachContextMenuProperty =
            DependencyProperty.RegisterAttached(
                "AttachContextMenu",
                typeof(bool),
                typeof(GraphContextMenuManager),
                new PropertyMetadata(false, AttachContextMenuChanged));

        /// <summary>
        /// Gets the value of the AttachContextMenu attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement from which the property value is read.</param>
        /// <returns>
        /// The value of the AttachContextMenu attached property for the specified UIElement.
        /// </returns>
        public static bool GetAttachContextMenu(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (bool)element.GetValue(AttachContextMenuProperty);
        }

        /// <summary>
        /// Sets the value of the AttachContextMenu attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement to which the attached property is written.</param>
        /// <param name="value">The AttachContextMenu property value to set.</param>
        public static void SetAttachContextMenu(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(AttachContextMenuProperty, value);
        }

        /// <summary>
        /// Identifies the CursorLegend dependency property.
        /// </summary>
        public static readonly DependencyProperty CursorLegendProperty =
            DependencyProperty.RegisterAttached(
                "CursorLegend",
                typeof(CursorLegend),
                typeof(GraphContextMenuManager),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets the value of the CursorLegend attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement from which the property value is read.</param>
        /// <returns>
        /// The value of the CursorLegend attached property for the specified UIElement.
        /// </returns>
        public static CursorLegend GetCursorLegend(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (CursorLegend)element.GetValue(CursorLegendProperty);
        }

        /// <summary>
        /// Sets the value of the CursorLegend attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement to which the attached property is written.</param>
        /// <param name="value">The CursorLegend property value to set.</param>
        public static void SetCursorLegend(UIElement element, CursorLegend value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(CursorLegendProperty, value);
        }

        /// <summary>
        /// Identifies the PlotLegend dependency property.
        /// </summary>
        public static readonly DependencyProperty PlotLegendProperty =
            DependencyProperty.RegisterAttached(
                "PlotLegend",
                typeof(Legend),
                typeof(GraphContextMenuManager),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets the value of the PlotLegend attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement from which the property value is read.</param>
        /// <returns>
        /// The value of the PlotLegend attached property for the specified UIElement.
        /// </returns>
        public static Legend GetPlotLegend(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (Legend)element.GetValue(PlotLegendProperty);
        }

        /// <summary>
        /// Sets the value of the PlotLegend attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement to which the attached property is written.</param>
        /// <param name="value">The PlotLegend property value to set.</param>
        public static void SetPlotLegend(UIElement element, Legend value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(PlotLegendProperty, value);
        }

        /// <summary>
        /// Identifies the ScaleLegend dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleLegendProperty =
            DependencyProperty.RegisterAttached(
                "ScaleLegend",
                typeof(ScaleLegend),
                typeof(GraphContextMenuManager),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets the value of the ScaleLegend attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement from which the property value is read.</param>
        /// <returns>
        /// The value of the ScaleLegend attached property for the specified UIElement.
        /// </returns>
        public static ScaleLegend GetScaleLegend(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (ScaleLegend)element.GetValue(ScaleLegendProperty);
        }

        /// <summary>
        /// Sets the value of the ScaleLegend attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement to which the attached property is written.</param>
        /// <param name="value">The ScaleLegend property value to set.</param>
        public static void SetScaleLegend(UIElement element, ScaleLegend value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(ScaleLegendProperty, value);
        }

        /// <summary>
        /// Identifies the GraphTools dependency property.
        /// </summary>
        public static readonly DependencyProperty GraphToolsProperty =
            DependencyProperty.RegisterAttached(
                "GraphTools",
                typeof(LVGraphInteractionPalette),
                typeof(GraphContextMenuManager),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets the value of the GraphTools attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement from which the property value is read.</param>
        /// <returns>
        /// The value of the GraphTools attached property for the specified UIElement.
        /// </returns>
        public static LVGraphInteractionPalette GetGraphTools(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (LVGraphInteractionPalette)element.GetValue(GraphToolsProperty);
        }

        /// <summary>
        /// Sets the value of the GraphTools attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement to which the attached property is written.</param>
        /// <param name="value">The GraphTools property value to set.</param>
        public static void SetGraphTools(UIElement element, LVGraphInteractionPalette value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(GraphToolsProperty, value);
        }

        /// <summary>
        /// Identifies the CursorRuntimeValue dependency property.
        /// </summary>
        public static readonly DependencyProperty CursorRuntimeValueProperty =
            DependencyProperty.RegisterAttached(
                "CursorRuntimeValue",
                typeof(CursorValue),
                typeof(GraphContextMenuManager),
                new PropertyMetadata(null, CursorRuntimeValueChanged));

        /// <summary>
        /// Gets the value of the CursorRuntimeValue attached property for a specified LVMultiPlotCursor.
        /// </summary>
        /// <param name="element">The LVMultiPlotCursor from which the property value is read.</param>
        /// <returns>
        /// The value of the CursorRuntimeValue attached property for the specified LVMultiPlotCursor.
        /// </returns>
        public static CursorValue GetCursorRuntimeValue(LVMultiPlotCursor element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (CursorValue)element.GetValue(CursorRuntimeValueProperty);
        }

        /// <summary>
        /// Sets the value of the CursorRuntimeValue attached property for a specified LVMultiPlotCursor.
        /// </summary>
        /// <param name="element">The LVMultiPlotCursor to which the attached property is written.</param>
        /// <param name="value">The CursorRuntimeValue property value to set.</param>
        public static void SetCursorRuntimeValue(LVMultiPlotCursor element, CursorValue value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(CursorRuntimeValueProperty, value);
        }

        /// <summary>
        /// Identifies the CanShowContextMenu dependency property.
        /// </summary>
        public static readonly DependencyProperty CanShowContextMenuProperty =
            DependencyProperty.RegisterAttached(
                "CanShowContextMenu",
                typeof(Func<bool>),
                typeof(GraphContextMenuManager),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets the value of the CanShowContextMenu attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement from which the property value is read.</param>
        /// <returns>
        /// The value of the CanShowContextMenu attached property for the specified UIElement.
        /// </returns>
        public static Func<bool> GetCanShowContextMenu(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (Func<bool>)element.GetValue(CanShowContextMenuProperty);
        }

        /// <summary>
        /// Sets the value of the CanShowContextMenu attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement to which the attached property is written.</param>
        /// <param name="value">The CanShowContextMenu property value to set.</param>
        public static void SetCanShowContextMenu(UIElement element, Func<bool> value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(CanShowContextMenuProperty, value);
        }

        /// <summary>
        /// Identifies the ShowPartVisibilityContextMenuItems dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowPartVisibilityContextMenuItemsProperty =
            DependencyProperty.RegisterAttached(
                "ShowPartVisibilityContextMenuItems",
                typeof(bool),
                typeof(GraphContextMenuManager),
                new PropertyMetadata(true));

        /// <summary>
        /// Gets the value of the ShowPartVisibilityContextMenuItems attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement from which the property value is read.</param>
        /// <returns>
        /// The value of the ShowPartVisibilityContextMenuItems attached property for the specified UIElement.
        /// </returns>
        public static bool GetShowPartVisibilityContextMenuItems(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (bool)element.GetValue(ShowPartVisibilityContextMenuItemsProperty);
        }

        /// <summary>
        /// Sets the value of the ShowPartVisibilityContextMenuItems attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement to which the attached property is written.</param>
        /// <param name="value">The ShowPartVisibilityContextMenuItems property value to set.</param>
        public static void SetShowPartVisibilityContextMenuItems(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(ShowPartVisibilityContextMenuItemsProperty, value);
        }

        /// <summary>
        /// Identifies the Label dependency property.
        /// </summary>
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.RegisterAttached(
                "Label",
                typeof(UIElement),
                typeof(GraphContextMenuManager),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets the value of the Label attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement from which the property value is read.</param>
        /// <returns>
        /// The value of the Label attached property for the specified UIElement.
        /// </returns>
        public static UIElement GetLabel(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (UIElement)element.GetValue(LabelProperty);
        }

        /// <summary>
        /// Sets the value of the Label attached property for a specified UIElement.
        /// </summary>
        /// <param name="element">The UIElement to which the attached property is written.</param>
        /// <param name="value">The Label property value to set.</param>
        public static void SetLabel(UIElement element, UIElement value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(LabelProperty, value);
        }

        /// <summary>
        /// Only a LayeredGraph gets the handler; any other element ignores the property. The
        /// handler is removed on every change and added back only while the value is true.
        /// </summary>
        private static void AttachContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var graph = d as LayeredGraph;
            if (graph == null)
            {
                return;
            }

            ContextMenuSupport.RemoveCreateContextMenuHandler(graph, HandleCreateContextMenu);
            if ((bool)e.NewValue)
            {
                ContextMenuSupport.AddCreateContextMenuHandler(graph, HandleCreateContextMenu);
            }
        }

        /// <summary>
        /// Builds the graph's context menu in a fixed order: scale commands, then part visibility
        /// toggles, then the capture image group. Every command is added to the args, not to a menu
        /// owned here.
        /// </summary>
        private static void HandleCreateContextMenu(object sender, RoutedEventArgs e)
        {
            var graph = sender as LayeredGraph;
            var args = e as CreateContextMenuRoutedEventArgs;
            if (graph == null || args == null)
            {
                return;
            }

            // A null predicate means the menu is always allowed; only a predicate that returns
            // false suppresses every item, including the capture image commands.
            Func<bool> canShowContextMenu = GetCanShowContextMenu(graph);
            if (canShowContextMenu != null && !canShowContextMenu())
            {
                return;
            }

            // Because the scale legend is a panel inside a scrollable graph, we can't determine its screen rect, because
            // it is not all visible. Instead, hit test the graph itself, then queue up the request to act on the scale.
            // Passing the point just doesn't work because we can't convert to the coordinate space of the right scrollviewer.
            IScale scale = graph.GetScaleAt(args.Position.GetPosition(graph));

            // Both branches make the same call and differ only in the scale passed; a null scale
            // asks for the graph-wide commands instead of scale-specific ones.
            if (scale != null)
            {
                ScaleLegendCommandHost.HookUpContextMenuToScale(scale, graph, null, args);
            }
            else
            {
                // Pass null to get in built global context menu commands
                ScaleLegendCommandHost.HookUpContextMenuToScale(null, graph, null, args);
            }

            // Each part is looked up through its own attached property, and a part that was never
            // attached gets no toggle. The ids are distinct so each toggle keeps its own entry in
            // the visible parts submenu.
            if (GetShowPartVisibilityContextMenuItems(graph))
            {
                AttachVisibilityCommand(GetPlotLegend(graph), args, LocalizedStrings.GraphPartVisibilityCommand_PlotLegend, "NI.ControlCommands.ContextMenu:PlotLegendVisibility");
                AttachVisibilityCommand(GetCursorLegend(graph), args, LocalizedStrings.GraphPartVisibilityCommand_CursorLegend, "NI.ControlCommands.ContextMenu:CursorLegendVisibility");
                AttachVisibilityCommand(GetScaleLegend(graph), args, LocalizedStrings.GraphPartVisibilityCommand_ScaleLegend, "NI.ControlCommands.ContextMenu:ScaleLegendVisibility");
                AttachVisibilityCommand(GetGraphTools(graph), args, LocalizedStrings.GraphPartVisibilityCommand_GraphTools, "NI.ControlCommands.ContextMenu:GraphToolsVisibility");
            }

            // The copy and save commands sit between two separators next to the capture image menu
            // command, so they appear as their own group.
            args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(ContextMenuCommands.CaptureImageMenuCommand, false)));
            args.Add(new GraphCopyImageToClipboardCommand(graph));
            args.Add(new GraphSaveImageToFileCommand(graph));
            args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(
                ContextMenuCommands.CaptureImageMenuCommand)));
        }

        /// <summary>
        /// Skips parts that were never attached, so the menu only offers toggles for parts the
        /// graph really has.
        /// </summary>
        private static void AttachVisibilityCommand(UIElement legend, CreateContextMenuRoutedEventArgs args, string label, string uniqueId)
        {
            if (legend != null)
            {
                args.Add(new GraphPartVisibilityCommand(legend, label, uniqueId));
            }
        }

        /// <summary>
        /// Setting the property to null does nothing: an earlier cursor position is kept, not
        /// cleared.
        /// </summary>
        private static void CursorRuntimeValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var cursor = (LVMultiPlotCursor)sender;
            var cursorValue = (CursorValue)e.NewValue;
            if (cursor != null && cursorValue != null)
            {
                TrySetCursorValue(cursor, cursorValue);
            }
        }

        /// <summary>
        /// An empty position list is ignored and leaves the cursor where it is.
        /// </summary>
        private static void TrySetCursorValue(LVMultiPlotCursor cursor, CursorValue cursorValue)
        {
            if (cursorValue.List.Count == 0)
            {
                return;
            }

            // The SubPlot always needs to be defined for multi-plot cursors. Once the parent
            // is defined, we can call SetDataPosition. If it isn't, then wait for it to be here.
            if (cursor.HasParent)
            {
                cursor.SetDataPosition(cursorValue.List);
            }
            else
            {
                // Defers until the cursor is registered. The value is read again when the event
                // fires, so the latest value set by then is the one that gets applied.
                cursor.Registered += SetCursorValueOnParentRegistered;
            }
        }

        /// <summary>
        /// Unsubscribes before applying, so the handler runs once per registration. If the cursor
        /// still has no parent, TrySetCursorValue subscribes again.
        /// </summary>
        private static void SetCursorValueOnParentRegistered(object sender, EventArgs e)
        {
            // Throws if the sender is not a multi-plot cursor, because only those are ever
            // subscribed to this event.
            var cursor = sender.AssertType<LVMultiPlotCursor>();
            CursorValue cursorValue = GetCursorRuntimeValue(cursor);
            cursor.Registered -= SetCursorValueOnParentRegistered;
            TrySetCursorValue(cursor, cursorValue);
        }

        /// <summary>
        /// A checkable menu item that shows and hides one graph part, placed in the visible parts
        /// submenu.
        /// </summary>
        private class GraphPartVisibilityCommand : RelayCommandEx
        {
            public GraphPartVisibilityCommand(UIElement legend, string label, string uniqueId) : base(ToggleVisibility(legend), CanToggleVisibility(legend))
            {
                LabelTitle = label;
                PopupMenuParent = ContextMenuCommands.VisiblePartsMenuCommand;
                UniqueId = uniqueId;
                Weight = 0.20;
            }

            private static CanExecuteHandler CanToggleVisibility(UIElement legend)
            {
                return parameter =>
                    {
                        var toggleParameter = (CheckableCommandParameter)parameter;
                        // Querying whether the command can run also updates the check mark, so the
                        // menu shows the part's current visibility each time it opens. The
                        // parameter must be a CheckableCommandParameter or the cast throws.
                        toggleParameter.IsChecked = new bool?(legend.Visibility == Visibility.Visible);
                        return true;
                    };
            }

            private static ExecuteHandler ToggleVisibility(UIElement legend)
            {
                return parameter =>
                    {
                        var value = legend.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
                        // Writes through the attached parts manager rather than assigning
                        // Visibility directly. The next state is based on Visibility, so any state
                        // that is not Visible toggles to Visible.
                        legend.SetValue(AttachedPartsManager.CurrentVisibilityProperty, value);
                    };
            }
        }

        private class GraphCopyImageToClipboardCommand : RelayCommandEx
        {
            public GraphCopyImageToClipboardCommand(LayeredGraph graph) : base(CopyImageToClipboard(graph))
            {
                LabelTitle = LocalizedStrings.CaptureImage_CopyImageToClipboardName;
                PopupMenuParent = ContextMenuCommands.CaptureImageMenuCommand;
            }

            private static ExecuteHandler CopyImageToClipboard(LayeredGraph graph)
            {
                return parameter =>
                {
                    ExportGraphAsBitmap(graph, ExportVisualToImageOption.Clipboard);
                };
            }
        }

        private class GraphSaveImageToFileCommand : RelayCommandEx
        {
            public GraphSaveImageToFileCommand(LayeredGraph graph) : base(SaveImageToFile(graph))
            {
                LabelTitle = LocalizedStrings.CaptureImage_SaveImageToFileName;
                PopupMenuParent = ContextMenuCommands.CaptureImageMenuCommand;
            }

            private static ExecuteHandler SaveImageToFile(LayeredGraph graph)
            {
                return parameter =>
                {
                    ExportGraphAsBitmap(graph, ExportVisualToImageOption.Disk);
                };
            }
        }

        /// <summary>
        /// Temporarily hides the scroll bars on the graph and the plot legend so they do not appear
        /// in the captured image. The finally block puts back the original settings whether the
        /// capture succeeds or fails.
        /// </summary>
        private static void ExportGraphAsBitmap(LayeredGraph graph, ExportVisualToImageOption option)
        {
            if (graph == null)
            {
                return;
            }

            var labelVisual = GetLabel(graph);
            var plotLegendVisual = GetPlotLegend(graph);

            // workaround the CR391516 and CR391758
            var originalLegendVerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            if (plotLegendVisual != null)
            {
                originalLegendVerticalScrollBarVisibility =
                    ScrollViewer.GetVerticalScrollBarVisibility(plotLegendVisual);
            }

            // The three graph types are separate types that each have their own scroll bar
            // properties, so each is saved and restored on its own. A graph that matches none of
            // them keeps its scroll bars.
            var digitalGraph = graph as DigitalGraph;
            var normalGraph = graph as Graph;
            var mixedGraph = graph as MixedGraph;

            GraphScrollBarVisibility digitalGraphOriginalHorizontalScrollBarVisibility = GraphScrollBarVisibility.Auto;
            GraphScrollBarVisibility digitalGraphOriginalVerticalScrollBarVisibility = GraphScrollBarVisibility.Auto;
            if (digitalGraph != null)
            {
                digitalGraphOriginalHorizontalScrollBarVisibility = digitalGraph.HorizontalScrollBarVisibility;
                digitalGraphOriginalVerticalScrollBarVisibility = digitalGraph.VerticalScrollBarVisibility;
            }

            GraphScrollBarVisibility graphOriginalHorizontalScrollBarVisibility = GraphScrollBarVisibility.Auto;
            GraphScrollBarVisibility graphOriginalVerticalScrollBarVisibility = GraphScrollBarVisibility.Auto;
            if (normalGraph != null)
            {
                graphOriginalHorizontalScrollBarVisibility = normalGraph.HorizontalScrollBarVisibility;
                graphOriginalVerticalScrollBarVisibility = normalGraph.VerticalScrollBarVisibility;
            }

            GraphScrollBarVisibility mixedGraphOriginalHorizontalScrollBarVisibility = GraphScrollBarVisibility.Auto;
            GraphScrollBarVisibility mixedGraphOriginalVerticalScrollBarVisibility = GraphScrollBarVisibility.Auto;
            if (mixedGraph != null)
            {
                mixedGraphOriginalHorizontalScrollBarVisibility = mixedGraph.HorizontalScrollBarVisibility;
                mixedGraphOriginalVerticalScrollBarVisibility = mixedGraph.VerticalScrollBarVisibility;
            }

            try
            {
                if (plotLegendVisual != null)
                {
                    ScrollViewer.SetVerticalScrollBarVisibility(plotLegendVisual, ScrollBarVisibility.Hidden);
                }

                if (digitalGraph != null)
                {
                    digitalGraph.HorizontalScrollBarVisibility = GraphScrollBarVisibility.Hidden;
                    digitalGraph.VerticalScrollBarVisibility = GraphScrollBarVisibility.Hidden;
                }

                if (normalGraph != null)
                {
                    normalGraph.HorizontalScrollBarVisibility = GraphScrollBarVisibility.Hidden;
                    normalGraph.VerticalScrollBarVisibility = GraphScrollBarVisibility.Hidden;
                }

                if (mixedGraph != null)
                {
                    mixedGraph.HorizontalScrollBarVisibility = GraphScrollBarVisibility.Hidden;
                    mixedGraph.VerticalScrollBarVisibility = GraphScrollBarVisibility.Hidden;
                }

                // CR278720: NIVS: Copy image causes duplicated data plot
                // This Dispatcher code , The problem of duplicated data plot disappeared.
                // The dispatcher code will cause the process wait the UI thread to finish loading before continuing 
                graph.Dispatcher.Invoke(DispatcherPriority.Loaded, new Action(() => { }));

                // The label and legend can be null; the array passes them to the capture as they
                // are.
                ExportVisualToImageHelpers.CaptureVisualsWithCurrentDpi(new UIElement[] { graph, labelVisual, plotLegendVisual }, option);
            }
            catch (UserVisibleException e)
            {
                string message;
                if (option == ExportVisualToImageOption.Clipboard)
                {
                    message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CaptureImage_CopyErrorMessageFormat, e.UserVisibleMessage);
                }
                else
                {
                    message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CaptureImage_SaveErrorMessageFormat, e.UserVisibleMessage);
                }

                NIMessageBox.Show(PlatformVisual.CastToVisual(graph).Window, message);
            }
            finally
            {
                // return back the original settings
                if (plotLegendVisual != null)
                {
                    ScrollViewer.SetVerticalScrollBarVisibility(plotLegendVisual, originalLegendVerticalScrollBarVisibility);
                }

                if (digitalGraph != null)
                {
                    digitalGraph.HorizontalScrollBarVisibility = digitalGraphOriginalHorizontalScrollBarVisibility;
                    digitalGraph.VerticalScrollBarVisibility = digitalGraphOriginalVerticalScrollBarVisibility;
                }

                if (normalGraph != null)
                {
                    normalGraph.HorizontalScrollBarVisibility = graphOriginalHorizontalScrollBarVisibility;
                    normalGraph.VerticalScrollBarVisibility = graphOriginalVerticalScrollBarVisibility;
                }

                if (mixedGraph != null)
                {
                    mixedGraph.HorizontalScrollBarVisibility = mixedGraphOriginalHorizontalScrollBarVisibility;
                    mixedGraph.VerticalScrollBarVisibility = mixedGraphOriginalVerticalScrollBarVisibility;
                }
            }
        }
    }
}
