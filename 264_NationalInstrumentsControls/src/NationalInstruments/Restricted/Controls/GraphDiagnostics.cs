/*
 * Attaches a floating diagnostics popup to a LayeredGraph when its ShowPopup attached property
 * becomes true, and disposes the collector and detaches the popup when it becomes false. A Logger
 * registers for log messages and graph events, parses them into counters, step timings and
 * summaries, and writes them into a scratch DiagnosticData while holding that instance's write
 * lock. DiagnosticData.Apply copies one instance's values onto a target, and the instance bound as
 * the popup's DataContext forwards ClearProfiles to the scratch instance. The UI is built in code
 * from fluent helpers that add labelled values, sparklines and threshold-coloured cells to
 * four-column grids inside one expander per section. A single process-wide SectionVisibilities
 * holds the expanded state of every expander, a FrameRateCalculator counts WPF frames each second,
 * and an optional PersistentLogger shared by all graphs records every message for saving to a text
 * file.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using NationalInstruments.Annotations;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core.IO;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Logging;
using Point = System.Windows.Point;
using Thickness = System.Windows.Thickness;

namespace NationalInstruments.Restricted.Controls
{
    /// <summary>
    /// Adds a comprehensive diagnostics popup to a <see cref="LayeredGraph"/>.
    /// </summary>
    public static partial class GraphDiagnostics
    {
        /// <summary>
        /// Show duration in milliseconds for the long descriptive tooltips, applied through
        /// ToolTipService.ShowDurationProperty; 60000 keeps each tooltip up for a minute.
        /// </summary>
        private const int ToolTipTimeout = 60000;
        /// <summary>
        /// Column count of the grids built by CreateStandardGrid (name, value, sparkline, sparkline
        /// maximum); nested displays, summaries and the drag thumb span this many columns so they
        /// cover a whole row.
        /// </summary>
        private const int StandardGridColumnSpan = 4;

        /// <summary>
        /// Shared margins and paddings for the popup's controls; Thickness is a value type, so each
        /// assignment copies these values rather than sharing them.
        /// </summary>
        private static readonly Thickness SmallThickness = new Thickness(1);
        private static readonly Thickness SmallNegativeThickness = new Thickness(-1);
        private static readonly Thickness SmallNegativeHorizontalThickness = new Thickness { Left = -1, Right = -1 };
        private static readonly Thickness SmallShiftedVerticalThickness = new Thickness { Top = -1, Bottom = 1 };
        private static readonly Thickness SmallTopThickness = new Thickness { Top = 1 };
        private static readonly Thickness MediumTopThickness = new Thickness { Top = 2 };
        private static readonly Thickness LargeRightThickness = new Thickness { Right = 5 };
        private static readonly Thickness ButtonContentPadding = new Thickness(6, 1, 6, 2);
        /// <summary>
        /// A monospaced font keeps numeric values and the multi-line profile summaries aligned in
        /// columns.
        /// </summary>
        private static readonly FontFamily FixedWidthFont = new FontFamily("Consolas");

        /// <summary>
        /// Identifies the ShowPopup dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowPopupProperty =
            DependencyProperty.RegisterAttached("ShowPopup", typeof(bool), typeof(GraphDiagnostics), new PropertyMetadata(false, OnShowPopupChanged));

        /// <summary>
        /// Returns a value indicating whether the diagnostics popup is enabled for a given layered graph.
        /// </summary>
        /// <param name="element">The element to get the ShowPopup value.</param>
        /// <returns>The ShowPopup value from the specified object.</returns>
        public static bool GetShowPopup(LayeredGraph element)
        {
            return (bool)element.GetValue(ShowPopupProperty);
        }

        /// <summary>
        /// Sets a value indicating whether the diagnostics popup is enabled for a given layered graph.
        /// </summary>
        /// <param name="element">The element to set the ShowPopup value.</param>
        /// <param name="value">The ShowPopup value to assign to the specified object.</param>
        public static void SetShowPopup(LayeredGraph element, bool value)
        {
            element.SetValue(ShowPopupProperty, value);
        }

        /// <summary>
        /// Identifies the DiagnosticView dependency property.
        /// </summary>
        private static readonly DependencyProperty DiagnosticViewProperty =
            DependencyProperty.RegisterAttached("DiagnosticView", typeof(Popup), typeof(GraphDiagnostics), new PropertyMetadata(null));

        /// <summary>
        /// Returns the diagnostics view assigned to a given layered graph.
        /// </summary>
        /// <param name="element">The element to get the DiagnosticView value.</param>
        /// <returns>The diagnostic view assigned to the layered graph.</returns>
        private static Popup GetDiagnosticView(LayeredGraph element)
        {
            return (Popup)element.GetValue(DiagnosticViewProperty);
        }

        /// <summary>
        /// Sets the diagnostic view assigned to a given layered graph.
        /// </summary>
        /// <param name="element">The element to set the DiagnosticView value.</param>
        /// <param name="value">The DiagnosticView value to assign to the specified object.</param>
        private static void SetDiagnosticView(LayeredGraph element, Popup value)
        {
            element.SetValue(DiagnosticViewProperty, value);
        }

        /// <summary>
        /// Runs on every change of ShowPopup. Either value first makes sure a popup and its Logger
        /// exist, creating both on the first call, and otherwise reads the Logger back from the
        /// popup's Tag. A true value stops there, because the popup opens through its own IsOpen
        /// binding; a false value disposes the Logger, which unhooks it from the graph, and then
        /// detaches the popup.
        /// </summary>
        private static void OnShowPopupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var graph = (LayeredGraph)d;
            var popup = GetDiagnosticView(graph);
            Logger logger;

            if (popup == null)
            {
                // CreateAndSetView also stores the popup on the graph, so the next change finds it
                // through GetDiagnosticView.
                logger = CreateAndSetView(graph);
            }
            else
            {
                logger = (Logger)popup.Tag;
            }

            if ((bool)e.NewValue)
            {
                return;
            }

            // Dispose runs before ClearView so collection stops while the popup is still attached;
            // ClearView then drops the graph's reference to the popup, so the next true value
            // builds a fresh popup and Logger.
            logger.Dispose();
            ClearView(graph);
        }

        /// <summary>
        /// Starts a Logger for the graph, builds the popup around it and stores the popup in the
        /// private DiagnosticView attached property, then hooks a one-time Unloaded action on the
        /// graph.
        /// </summary>
        private static Logger CreateAndSetView(LayeredGraph graph)
        {
            var logger = Logger.Start(graph);
            var popup = BuildView(graph, logger);

            SetDiagnosticView(graph, popup);
            // OnUnloadedFluent removes its handler after the first Unloaded, so this runs once.
            // Clearing a local true value returns ShowPopup to its false default, which calls
            // OnShowPopupChanged and disposes the Logger; a value supplied by a binding is left in
            // place.
            graph.OnUnloadedFluent(g =>
            {
                // Only clear the local value set above if the binding was cleared (i.e. the diag. option is not checked).
                if (g.GetBindingExpression(ShowPopupProperty) == null)
                {
                    g.ClearValue(ShowPopupProperty);
                }
            });

            return logger;
        }

        /// <summary>
        /// Detaches the popup from the graph. ClearValue on IsOpen removes the binding to the
        /// graph's IsVisible and falls back to the default false, closing the popup, and clearing
        /// PlacementTarget drops its reference to the graph. OnShowPopupChanged creates a popup
        /// before it calls this, so one is always stored here.
        /// </summary>
        private static void ClearView(LayeredGraph graph)
        {
            var popup = GetDiagnosticView(graph);
            SetDiagnosticView(graph, null);

            popup.ClearValue(Popup.IsOpenProperty);
            popup.ClearValue(Popup.PlacementTargetProperty);
        }

        /// <summary>
        /// Formats one log line: the round-trip ("o") timestamp, the thread number after τ, the
        /// level right-aligned in seven characters, then category and message. The thread argument
        /// is whatever the caller passes; PersistentLogger passes the number it maps each thread id
        /// to, not the thread id itself.
        /// </summary>
        internal static string FormatLogMessage(NILogMessage message, int thread)
        {
            return string.Format(
                CultureInfo.CurrentCulture,
                "{0:o} [τ{1}] {2,7}: {3} - {4}",
                message.TimeStamp,
                thread,
                message.Level,
                message.Category,
                message.Message);
        }

        /// <summary>
        /// Creates the popup that hosts the UI. Tag keeps the Logger so OnShowPopupChanged can
        /// dispose it later, and DataContext is the Logger's Diagnostics instance, which every
        /// relative binding in the UI reads. IsOpen follows the graph's IsVisible one way, so the
        /// popup hides and reappears with the graph.
        /// </summary>
        private static Popup BuildView(LayeredGraph graph, Logger logger)
        {
            // The custom placement returns one position relative to the graph's top-left corner,
            // with X equal to the offset minus the popup width: with no offset a 300-wide popup
            // sits at (-300, 0), its right edge on the graph's left edge. The drag thumb changes
            // HorizontalOffset and VerticalOffset, which arrive here as offset.
            var popup = new Popup
            {
                MinWidth = 275,
                Placement = PlacementMode.Custom,
                CustomPopupPlacementCallback = (popupSize, targetSize, offset) =>
                    new[]
                    {
                        new CustomPopupPlacement(
                            new Point(offset.X - popupSize.Width, offset.Y), // Open extending left
                            PopupPrimaryAxis.Horizontal)
                    },
                PlacementTarget = graph,
                StaysOpen = true,
                Tag = logger,
                DataContext = logger.Diagnostics,
            };

            // The child UI is built after the popup exists because the header's drag thumb needs
            // the popup to move it.
            return popup.SetValueFluent(Popup.ChildProperty, BuildDiagnosticsUI(popup, graph, logger))
                        .SetBindingFluent(
                            Popup.IsOpenProperty,
                            new Binding { Source = graph, Path = new PropertyPath(UIElement.IsVisibleProperty), Mode = BindingMode.OneWay });
        }

        /// <summary>
        /// Constructs the diagnostics UI to display in the popup.
        /// </summary>
        /// <param name="popup">The container for the diagnostics UI.</param>
        /// <param name="graph">The graph the diagnostics are being recorded for.</param>
        /// <param name="logger">The diagnostics recorder.</param>
        /// <returns>The diagnostics UI.</returns>
        private static UIElement BuildDiagnosticsUI(Popup popup, LayeredGraph graph, Logger logger)
        {
            // Outer frame of the popup. Inside it a DockPanel stacks the header and a scroll
            // viewer holding one expander per section, in this order: Logging, Performance, Data,
            // Pipeline, Render, Components, Configuration.
            var border = new Border
                {
                    Background = SystemColors.ControlBrush,
                    BorderBrush = Brushes.Black,
                    BorderThickness = SmallThickness,
                    CornerRadius = new CornerRadius(1),
                    Padding = SmallThickness,
                };
            // The scroll viewer's Visibility uses the minimize binding produced by
            // BuildDiagnosticsHeader, so checking the minimize button collapses every section and
            // leaves only the header band. Horizontal scrolling is disabled, so the sections are
            // laid out within the popup's width.
            border.Child =
                    new DockPanel { LastChildFill = true }
                        .AddChildFluent(
                            BuildDiagnosticsHeader(popup, graph, logger, out var minimizeBinding), Dock.Top).AddChildFluent(
                            new ScrollViewer
                            {
                                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                                Margin = SmallTopThickness,
                                Content = new StackPanel
                                {
                                    Children =
                                    {
                                        BuildLoggingUI(logger),
                                        BuildPerformanceUI(),
                                        BuildDataUI(),
                                        BuildPipelineUI(),
                                        BuildRenderUI(),
                                        BuildComponentsUI(),
                                        BuildConfigurationUI(graph),
                                    },
                                },
                            }.SetBindingFluent(UIElement.VisibilityProperty, minimizeBinding), Dock.Top);
            return border;
        }

        /// <summary>
        /// Construct the diagnostics header to display in the popup.
        /// </summary>
        /// <param name="popup">The container for the diagnostics UI.</param>
        /// <param name="graph">The graph the diagnostics are being recorded for.</param>
        /// <param name="logger">The diagnostics recorder.</param>
        /// <param name="minimizeBinding">A binding that can be used to minimize/maximize the diagnostics UI.</param>
        /// <returns>The header for the diagnostics UI.</returns>
        private static Grid BuildDiagnosticsHeader(Popup popup, LayeredGraph graph, Logger logger, out Binding minimizeBinding)
        {
            // Builds the title band: a title label, the six header buttons and an invisible drag
            // thumb behind them. Through minimizeBinding it also returns the binding that turns
            // the minimize button's IsChecked into a Visibility: true gives Collapsed and anything
            // else gives Visible.
            var clearButton = CreateClearButton();
            var sparklineButton = CreateSparklineButton();
            var loggingButton = CreateLoggingButton(logger);
            var minimizeButton = CreateMinimizeButton();
            var toggleSectionButton = CreateSectionVisibilityButton();
            var closeButton = CreateCloseButton(graph);
            var thumb = CreateDragThumb(popup);
            var minimizedOrClosed = new Binding
            {
                Source = minimizeButton,
                Path = new PropertyPath(ToggleButton.IsCheckedProperty),
                Mode = BindingMode.TwoWay,
                Converter = new MatchedValueConverter
                {
                    DefaultValue = false,
                    DefaultResult = Visibility.Visible,
                    Matches = { new MatchPair { Value = true, Result = Visibility.Collapsed } },
                },
            };
            // IsHitTestVisible is false so mouse presses on the title fall through to the drag
            // thumb lying behind it at ZIndex -1, letting the title itself drag the popup.
            var header = new Label
            {
                Content = SeparateWords(nameof(GraphDiagnostics)),
                FontWeight = FontWeights.Bold,
                HorizontalAlignment = HorizontalAlignment.Left,
                IsHitTestVisible = false,
            }.SetForegroundFluent();

            minimizeBinding = minimizedOrClosed;
            // CreateHeader puts the title in the star column and the button strip in the auto
            // column; the thumb is then added at column 0 with the full column span set by
            // CreateDragThumb, so any empty part of the band starts a drag.
            return CreateHeader(
                        header,
                        new StackPanel
                        {
                            HorizontalAlignment = HorizontalAlignment.Right,
                            VerticalAlignment = VerticalAlignment.Top,
                            Orientation = Orientation.Horizontal,
                            Margin = SmallNegativeThickness,
                            Children = { clearButton, sparklineButton, loggingButton, minimizeButton, toggleSectionButton, closeButton },
                        })
                    .AddChildFluent(thumb, null, 0)
                    .SetValueFluent(Panel.BackgroundProperty, SystemColors.HighlightBrush)
                    .SetValueFluent(FrameworkElement.MarginProperty, SmallNegativeThickness); // Extend the highlight band to the borders of the border that surrounds the control.
        }

        /// <summary>
        /// Clear button. Its Click handler is attached on the first Loaded and removed on the first
        /// Unloaded; both helpers detach themselves after running once.
        /// </summary>
        private static Button CreateClearButton()
        {
            return new Button
                    {
                        Content = "🆑",
                        BorderBrush = Brushes.Black,
                        Padding = SmallShiftedVerticalThickness,
                        Margin = LargeRightThickness,
                        ToolTip = "Clears the current pipeline timing, render timing, and other profile information.",
                    }.SetForegroundFluent()
                     .OnLoadedFluent(b => b.Click += ClearDiagnosticsProfiles)
                     .OnUnloadedFluent(b => b.Click -= ClearDiagnosticsProfiles);
        }

        /// <summary>
        /// The sender's DataContext is inherited from the popup, so it is the Logger's Diagnostics
        /// instance; its ClearProfiles forwards to the scratch instance, which clears issues and
        /// step timing under its write lock.
        /// </summary>
        private static void ClearDiagnosticsProfiles(object sender, RoutedEventArgs e)
        {
            ((DiagnosticData)((FrameworkElement)sender).DataContext).ClearProfiles();
        }

        /// <summary>
        /// Toggles DiagnosticData.ShowHistory on the DataContext two-way. ShowHistory raises no
        /// PropertyChanged, so the button only pushes values into it; Apply copies it from its
        /// target onto the instance it runs on and restarts that instance's histories when the
        /// value differs.
        /// </summary>
        private static ToggleButton CreateSparklineButton()
        {
            return new ToggleButton
                   {
                       Content = "📊",
                       BorderBrush = Brushes.Black,
                       Padding = SmallShiftedVerticalThickness,
                       ToolTip = "Show/Hide sparkline value history.",
                   }.SetForegroundFluent()
                    .SetBindingFluent(
                        ToggleButton.IsCheckedProperty,
                        new Binding("ShowHistory") { Mode = BindingMode.TwoWay });
        }

        /// <summary>
        /// Start/stop logging button bound two-way to Logger.EnablePersistedLogging. Its content is
        /// bound to its own IsChecked: unchecked shows the page symbol and checked shows the memo
        /// symbol.
        /// </summary>
        private static ToggleButton CreateLoggingButton(Logger logger)
        {
            return new ToggleButton
                        {
                            BorderBrush = Brushes.Black,
                            Padding = SmallShiftedVerticalThickness,
                            Margin = LargeRightThickness,
                            ToolTip =
                                "Start/Stop logging of control events.",
                        }
                            .SetForegroundFluent()
                            .SetBindingFluent(
                                    ToggleButton.IsCheckedProperty,
                                    new Binding
                                    {
                                        Source = logger,
                                        Path = new PropertyPath(nameof(Logger.EnablePersistedLogging)),
                                        Mode = BindingMode.TwoWay,
                                    })
                            .SetBindingFluent(
                                    ContentControl.ContentProperty,
                                    new Binding
                                    {
                                        RelativeSource = RelativeSource.Self,
                                        Path = new PropertyPath(ToggleButton.IsCheckedProperty),
                                        Mode = BindingMode.OneWay,
                                        Converter = new MatchedValueConverter
                                        {
                                            DefaultValue = false,
                                            DefaultResult = "📄", // Symbol "Page_Facing_Up" from http://www.unicode.org/charts/PDF/U1F300.pdf
                                            Matches = { new MatchPair { Value = true, Result = "📝" } }, // Symbol "Memo" from http://www.unicode.org/charts/PDF/U1F300.pdf
                                        },
                                    });
        }

        /// <summary>
        /// Minimize button. It is created checked, which keeps the sections collapsed through
        /// minimizeBinding, and its first Loaded clears that local value so IsChecked falls back to
        /// its default false and the sections appear. Its content shows a plus sign while checked
        /// (sections collapsed) and a minus sign otherwise.
        /// </summary>
        private static ToggleButton CreateMinimizeButton()
        {
            return new ToggleButton
                   {
                       IsChecked = true,
                       BorderBrush = Brushes.Black,
                       Padding = SmallNegativeHorizontalThickness,
                       ToolTip = "Show/Hide diagnostics view.",
                   }.SetForegroundFluent()
                    .SetBindingFluent(
                        ContentControl.ContentProperty,
                        new Binding
                        {
                            RelativeSource = RelativeSource.Self,
                            Path = new PropertyPath(ToggleButton.IsCheckedProperty),
                            Converter = new MatchedValueConverter
                            {
                                DefaultValue = false,
                                DefaultResult = "➖", // Symbol "Heavy_Minus_Sign" from http://www.unicode.org/charts/PDF/U2700.pdf
                                Matches = { new MatchPair { Value = true, Result = "➕" } }, // Symbol "Heavy_Plus_Sign" from http://www.unicode.org/charts/PDF/U2700.pdf
                            },
                        })
                    .OnLoadedFluent(b => b.ClearValue(ToggleButton.IsCheckedProperty));
        }

        /// <summary>
        /// Header button that expands or collapses all sections at once and remembers a mixed
        /// selection. Its Tag holds the last mixed Sections value: the first Loaded seeds it from
        /// SectionVisibilities.Load, and the handler below updates the button whenever
        /// SectionVisibilities.Values changes.
        /// </summary>
        private static ToggleButton CreateSectionVisibilityButton()
        {
            // Declared outside the lambdas so the Unloaded action can remove the same delegate
            // that the Loaded action attached.
            PropertyChangedEventHandler onSectionVisibilitiesChanged = null;

            return new ToggleButton { Content = " ▲▼ ", BorderBrush = Brushes.Black, Padding = SmallNegativeHorizontalThickness, ToolTip = "Toggle visibility of diagnostics sections." }
                    .SetForegroundFluent()
                    .OnLoadedFluent(b =>
                    {
                        // Maps the shared Values onto the button. A mixed value (IsAllOrNone gives
                        // null) turns on three-state mode and is kept in Tag; when Values becomes
                        // All or None after a mixed state, Tag keeps the old mix so the
                        // indeterminate step can bring it back. Setting IsChecked raises Checked,
                        // Unchecked or Indeterminate, which call OnToggle; OnToggle then writes
                        // the value Values already has, and the setter ignores equal values, so no
                        // loop forms.
                        onSectionVisibilitiesChanged = (s, e) =>
                        {
                            var visibilities = (SectionVisibilities)s;
                            var values = visibilities.Values;
                            var old = (Sections)b.Tag;
                            var newButtonState = SectionVisibilities.IsAllOrNone(values);
                            var oldButtonState = SectionVisibilities.IsAllOrNone(old);

                            if (newButtonState == null)
                            {
                                b.IsThreeState = true;
                                b.Tag = values;
                            }
                            else if (oldButtonState == null)
                            {
                                b.IsThreeState = true;
                                b.Tag = old;
                            }

                            b.IsChecked = newButtonState;
                        };

                        b.Tag = SectionVisibilities.Instance.Load();
                        // Called once by hand with a null argument so the button shows the loaded
                        // state before any change arrives; the handler never reads its event
                        // argument.
                        onSectionVisibilitiesChanged(SectionVisibilities.Instance, null);
                        // All three state events go to OnToggle. With three-state mode on, a click
                        // moves unchecked to checked, checked to indeterminate and indeterminate
                        // to unchecked: checked expands every section, unchecked collapses every
                        // section, and indeterminate restores the mix kept in Tag.
                        b.Checked += SectionVisibilities.OnToggle;
                        b.Unchecked += SectionVisibilities.OnToggle;
                        b.Indeterminate += SectionVisibilities.OnToggle;

                        SectionVisibilities.Instance.PropertyChanged += onSectionVisibilitiesChanged;
                    })
                    .OnUnloadedFluent(_ => SectionVisibilities.Instance.PropertyChanged -= onSectionVisibilitiesChanged);
        }

        /// <summary>
        /// Close button. Its IsChecked is true only while the graph's ShowPopup is false.
        /// ToggleButton.IsChecked binds two-way by default, so a click is written back to ShowPopup
        /// through the converter, and a false ShowPopup disposes the Logger and detaches the popup.
        /// </summary>
        private static ToggleButton CreateCloseButton(LayeredGraph graph)
        {
            return new ToggleButton
                   {
                       Content = "✖", // Symbol "Heavy_Multiplication_X" from http://www.unicode.org/charts/PDF/U2700.pdf
                       Background = Brushes.LightCoral,
                       BorderBrush = Brushes.Black,
                       Padding = SmallNegativeHorizontalThickness,
                       ToolTip = "Close diagnostics view.",
                   }.SetForegroundFluent()
                    .SetBindingFluent(
                        ToggleButton.IsCheckedProperty,
                        new Binding
                        {
                            Source = graph,
                            Path = new PropertyPath(ShowPopupProperty),
                            Converter = new MatchedValueConverter
                            {
                                DefaultValue = true,
                                DefaultResult = false,
                                Matches = { new MatchPair { Value = false, Result = true } },
                            },
                        });
        }

        /// <summary>
        /// Invisible thumb that turns mouse drags on the header band into popup moves. Each
        /// DragDelta adds the mouse movement to the popup's offsets, which the custom placement
        /// callback receives as offset. Opacity 0 keeps the thumb hit-testable, unlike a hidden or
        /// collapsed element, and ZIndex -1 keeps it behind the buttons so their clicks still reach
        /// them.
        /// </summary>
        private static Thumb CreateDragThumb(Popup popup)
        {
            var thumb = new Thumb { Opacity = 0 };
            Grid.SetColumnSpan(thumb, StandardGridColumnSpan);
            Panel.SetZIndex(thumb, -1);
            thumb.DragDelta += (s, e) =>
            {
                popup.HorizontalOffset += e.HorizontalChange;
                popup.VerticalOffset += e.VerticalChange;
            };
            return thumb;
        }

        /// <summary>
        /// Logging section: recorded events per second with a sparkline, the total, an editable
        /// save directory and a start/stop toggle. The whole expander stays hidden until
        /// Logger.LoggingSectionVisibility becomes Visible, and its header shows "Recorded: n" from
        /// TotalLoggedEvents.
        /// </summary>
        private static Expander BuildLoggingUI(Logger logger)
        {
            const int currentSection = (int)Sections.Logging;
            var totalCountBinding = new Binding(nameof(DiagnosticData.TotalLoggedEvents)) { Mode = BindingMode.OneWay, StringFormat = "Recorded: {0}" };
            // The save-directory row is a nested two-column grid spanning the standard grid: an
            // auto-sized label and a star-sized text box bound two-way to Logger.SaveDirectory,
            // the folder used when logging is turned off.
            var recordedCount = CreateStandardGrid()
                .AddSimpleDisplay("Recorded Log Events", nameof(DiagnosticData.LoggedEvents), showHistory: true)
                .AddSimpleDisplay("Total Recorded", nameof(DiagnosticData.TotalLoggedEvents), format: "N0") // Numeric display "N0" automatically uses the thousands separator
                .AddNestedDisplay(
                    new Grid()
                        .SetValueFluent(FrameworkElement.ToolTipProperty, "The directory where log files will be saved.")
                        .AddColumnFluent(GridUnitType.Auto, 1)
                        .AddChildFluent(new TextBlock { Text = "Save Directory: ", HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Bottom }.SetForegroundFluent(SystemColors.GrayTextBrush))
                        .AddColumnFluent(GridUnitType.Star, 1)
                        .AddChildFluent(
                                new TextBox().SetForegroundFluent()
                                            .SetBindingFluent(
                                                    TextBox.TextProperty,
                                                    new Binding
                                                    {
                                                        Source = logger,
                                                        Path = new PropertyPath(nameof(Logger.SaveDirectory)),
                                                        Mode = BindingMode.TwoWay,
                                                    }),
                                null,
                                1));

            var toggle = new ToggleButton
                         {
                             Content = "Start/Stop Logging",
                             HorizontalAlignment = HorizontalAlignment.Left,
                             Margin = MediumTopThickness,
                             Padding = ButtonContentPadding,
                         }.SetForegroundFluent()
                          .SetBindingFluent(
                                  ToggleButton.IsCheckedProperty,
                                  new Binding { Source = logger, Path = new PropertyPath(nameof(Logger.EnablePersistedLogging)), Mode = BindingMode.TwoWay });

            // The toggle is appended as one more full-width row before the grid becomes the
            // expander content.
            var expander = CreateExpander((Sections)currentSection, totalCountBinding, recordedCount.AddNestedDisplay(toggle));

            return expander.SetBindingFluent(
                    UIElement.VisibilityProperty,
                    new Binding
                    {
                        Source = logger,
                        Path = new PropertyPath(nameof(Logger.LoggingSectionVisibility)),
                        Mode = BindingMode.OneWay,
                    });
        }

        /// <summary>
        /// Performance section: elapsed time, frame rate with thresholds, process memory, and a
        /// list of logged issues. The header shows "FPS: n" from Frames.
        /// </summary>
        private static Expander BuildPerformanceUI()
        {
            const int currentSection = (int)Sections.Performance;
            var diagnostic = nameof(DiagnosticData.Frames);
            var binding = new Binding(diagnostic) { Mode = BindingMode.OneWay, StringFormat = "FPS: {0,2}" };
            // Frame rate uses a high target with limits 10 and 20: its first match (red) tests
            // value ≤ 10 and its second (orange) value ≤ 20, so 8 frames and 15 frames get
            // different colours and 30 gets none.
            var grid = CreateStandardGrid()
                .AddSimpleDisplay("Elapsed Time", nameof(DiagnosticData.ElapsedTime))
                .AddHighTargetValueDisplay("Frame Rate", diagnostic, 10, 20)
                .AddSimpleDisplay("Memory", nameof(DiagnosticData.WorkingSet), EngineeringFormatConverter.Bytes);

            // The list is capped at 250 by 500 so a long issue history scrolls inside the popup
            // instead of growing it.
            var issues = new ListBox
                         {
                             MaxHeight = 250,
                             MaxWidth = 500,
                             HorizontalAlignment = HorizontalAlignment.Left,
                         }.SetValueFluent(ToolTipService.ShowDurationProperty, ToolTipTimeout)
                          .SetValueFluent(FrameworkElement.ToolTipProperty, DiagnosticToolTipConverter.GetDescription(typeof(DiagnosticData), nameof(DiagnosticData.Issues)))
                          .SetBindingFluent( // The DiagnosticData.Issues value is propagated as a single string, which contains newline characters: This is converted to a collection and assigned to the ItemsSource to provide better formatting in the UI.
                                  System.Windows.Controls.ItemsControl.ItemsSourceProperty,
                                  new Binding(nameof(DiagnosticData.Issues)) { Mode = BindingMode.OneWay, Converter = MultiLineTextConverter.Instance })
                          .SetBindingFluent( // The issues are hidden when the string is null.
                                  UIElement.VisibilityProperty,
                                  new Binding(nameof(DiagnosticData.Issues))
                                  {
                                      Mode = BindingMode.OneWay,
                                      Converter = new MatchedValueConverter { Matches = { new MatchPair { Value = null, Result = Visibility.Collapsed } }, DefaultResult = Visibility.Visible },
                                  });

            return CreateExpander((Sections)currentSection, binding, grid.AddNestedDisplay(issues));
        }

        /// <summary>
        /// Data section: samples currently assigned, throughput per second, change and processed
        /// counts with sparklines, and text summaries of the data source and of the data per plot.
        /// The header shows throughput formatted by the samples converter.
        /// </summary>
        private static Expander BuildDataUI()
        {
            const int currentSection = (int)Sections.Data;
            return CreateExpander(
                    (Sections)currentSection,
                    new Binding(nameof(DiagnosticData.DataNewSamples))
                    {
                        Mode = BindingMode.OneWay,
                        Converter = EngineeringFormatConverter.Samples,
                        StringFormat = "Throughput: {0}/s",
                    },
                    CreateStandardGrid()
                        .AddSimpleDisplay("Total", nameof(DiagnosticData.DataTotalSamples), EngineeringFormatConverter.Samples)
                        .AddSimpleDisplay("Throughput", nameof(DiagnosticData.DataNewSamples), EngineeringFormatConverter.Samples, "{0}/s")
                        .AddNestedDisplay(
                            CreateStandardGrid()
                                .AddSimpleDisplay("Changes", nameof(DiagnosticData.DataChanges), showHistory: true)
                                .AddSimpleDisplay("Processed", nameof(DiagnosticData.DataProcessed), showHistory: true))
                        .AddNestedDisplay(
                            new Grid()
                                .AddColumnFluent(GridLength.Auto)
                                .AddColumnFluent(GridUnitType.Star, 1)
                                .AddSimpleDisplay("Source", nameof(DiagnosticData.DataSourceSummary), textAlignment: TextAlignment.Right)
                                .AddSummaryDisplay(nameof(DiagnosticData.DataSummary))));
        }

        /// <summary>
        /// Pipeline section. Allocation count uses a low target with limits 50 and 200: OrderLimits
        /// swaps them to 200 then 50, so the first match (red) tests value ≥ 200 and the second
        /// (orange) value ≥ 50. The profile row shows the per-step timing text built by
        /// SummarizeTimes.
        /// </summary>
        private static Expander BuildPipelineUI()
        {
            const int currentSection = (int)Sections.Pipeline;
            return CreateExpander(
                (Sections)currentSection,
                new Binding(nameof(DiagnosticData.BufferAllocationSize)) { Mode = BindingMode.OneWay, Converter = EngineeringFormatConverter.Samples, StringFormat = "Allocated: {0}/s" },
                CreateStandardGrid()
                    .AddLowTargetValueDisplay(
                        "Allocation Count",
                        nameof(DiagnosticData.BufferAllocation),
                        50,
                        200)
                    .AddSimpleDisplay(
                        "Allocation Size",
                        nameof(DiagnosticData.BufferAllocationSize),
                        EngineeringFormatConverter.Samples,
                        "{0}/s")
                    .AddSimpleDisplay("Re-used Count", nameof(DiagnosticData.BufferReuse), showHistory: true)
                    .AddSimpleDisplay(
                        "Re-used Size",
                        nameof(DiagnosticData.BufferReuseSize),
                        EngineeringFormatConverter.Samples,
                        "{0}/s")
                    .AddSummaryDisplay(nameof(DiagnosticData.PipelineProfile)));
        }

        /// <summary>
        /// Render section: render mode, plot area size and desired margin, then a nested grid of
        /// per-second render counters and the plot and component render profiles. Resizes and
        /// off-screen plots use low targets whose limits 10 and 20 are reordered to 20 then 10.
        /// </summary>
        private static Expander BuildRenderUI()
        {
            const int currentSection = (int)Sections.Render;
            var grid = CreateStandardGrid()
                .AddSimpleDisplay("Mode", nameof(DiagnosticData.RenderMode))
                .AddSimpleDisplay("PlotArea Size", nameof(DiagnosticData.PlotAreaSize))
                .AddSimpleDisplay("Desired Margin", nameof(DiagnosticData.PlotAreaDesiredMargin))
                .AddNestedDisplay(
                    CreateStandardGrid()
                        .AddLowTargetValueDisplay("Resizes", nameof(DiagnosticData.PlotAreaSizeChanges), 10, 20)
                        .AddLowTargetValueDisplay("Off Screen", nameof(DiagnosticData.OffScreenPlots), 10, 20)
                        .AddSimpleDisplay("Hardware Renders", nameof(DiagnosticData.PlotRenderCalls), showHistory: true)
                        .AddSimpleDisplay("Plot Raw Renders", nameof(DiagnosticData.PlotRenderCallsWithRawData), showHistory: true)
                        .AddSimpleDisplay("Plot Relative Renders", nameof(DiagnosticData.PlotRenderCallsWithRelativeData), showHistory: true)
                        .AddSummaryDisplay(nameof(DiagnosticData.PlotRenderProfile))
                        .AddSimpleDisplay("Component Renders", nameof(DiagnosticData.ComponentRenderCalls), showHistory: true)
                        .AddSummaryDisplay(nameof(DiagnosticData.ComponentRenderProfile)));

            return CreateExpander((Sections)currentSection, new Binding(nameof(DiagnosticData.PlotRenderCalls)) { Mode = BindingMode.OneWay, StringFormat = "RPS: {0}" }, grid);
        }

        /// <summary>
        /// Components section: changes per second with a low target (5 and 10, reordered to 10 then
        /// 5), then counts and summaries of children, plots and scales. The children and plot
        /// summaries wrap; the scales summary is left-aligned without wrapping.
        /// </summary>
        private static Expander BuildComponentsUI()
        {
            const int currentSection = (int)Sections.Components;
            return CreateExpander(
                (Sections)currentSection,
                new Binding(nameof(DiagnosticData.ComponentChangeCalls)) { Mode = BindingMode.OneWay, StringFormat = "Changes: {0}" },
                CreateStandardGrid()
                    .AddLowTargetValueDisplay("Changes", nameof(DiagnosticData.ComponentChangeCalls), 5, 10)
                    .AddSimpleDisplay("Children", nameof(DiagnosticData.ComponentChildrenCount), showHistory: true)
                    .AddSummaryDisplay(nameof(DiagnosticData.ComponentChildrenSummary), TextAlignment.Left, TextWrapping.Wrap)
                    .AddSimpleDisplay("Plots", nameof(DiagnosticData.ComponentPlotCount), showHistory: true)
                    .AddSummaryDisplay(nameof(DiagnosticData.ComponentPlotsSummary), TextAlignment.Left, TextWrapping.Wrap)
                    .AddSimpleDisplay("Scales", nameof(DiagnosticData.ComponentScaleCount), showHistory: true)
                    .AddSummaryDisplay(nameof(DiagnosticData.ComponentScalesSummary), TextAlignment.Left));
        }

        /// <summary>
        /// Configuration section: two checkboxes for process-wide settings, then one row per
        /// dependency property taken from GraphConfiguration's public static fields plus a few
        /// Graph properties, each built for its property type. The header shows Asynchronous or
        /// Synchronous from the graph's UseBackgroundProcessing value.
        /// </summary>
        private static Expander BuildConfigurationUI(LayeredGraph graph)
        {
            const int currentSection = (int)Sections.Configuration;
            var container = new Grid { Margin = SmallThickness }
                           .AddColumnFluent(GridLength.Auto) // The TextBlock<Name> column
                           .AddColumnFluent(GridUnitType.Star, 1); // The checkbox/combobox/textbox/etc column.

            // The object-tracking checkbox starts indeterminate and reads
            // SharpDX.Configuration.EnableObjectTracking only when the mouse first enters it or
            // keyboard focus first moves into it; it then becomes two-state and writes every check
            // or uncheck back. Changes made elsewhere after that first read are not reflected.
            AddConfigurationRow(
                    container,
                    new CheckBox { Content = "SharpDX Object Tracker", Margin = SmallThickness, IsThreeState = true, IsChecked = null }
                        .OnFirstFocusFluent(
                            c =>
                            {
                                c.IsChecked = SharpDX.Configuration.EnableObjectTracking;
                                c.IsThreeState = false;
                                Action<CheckBox> setObjectTracking =
                                    checkBox => { SharpDX.Configuration.EnableObjectTracking = checkBox.IsChecked.GetValueOrDefault(); };
                                c.Checked += (s, e) => setObjectTracking((CheckBox)s);
                                c.Unchecked += (s, e) => setObjectTracking((CheckBox)s);
                            })
                        .SetForegroundFluent()
                        .MakeEnumerable());

            // This checkbox reads MaintainGlobalLifetimeHardwareSession while the UI is built;
            // only the handlers that write it back are attached on first interaction.
            AddConfigurationRow(
                    container,
                    new CheckBox
                    {
                        Content = SeparateWords(nameof(GraphConfiguration.MaintainGlobalLifetimeHardwareSession)),
                        Margin = SmallThickness,
                        IsChecked = GraphConfiguration.MaintainGlobalLifetimeHardwareSession,
                    }.OnFirstFocusFluent(
                             c =>
                             {
                                 Action<CheckBox> updateSetting =
                                     checkBox => { GraphConfiguration.MaintainGlobalLifetimeHardwareSession = checkBox.IsChecked.GetValueOrDefault(); };
                                 c.Checked += (s, e) => updateSetting((CheckBox)s);
                                 c.Unchecked += (s, e) => updateSetting((CheckBox)s);
                             })
                     .SetForegroundFluent()
                     .MakeEnumerable());

            // Graph properties are kept only when the runtime graph type has a CLR property of the
            // same name; when the graph is not of the owning type, GetPropertyPath binds such a
            // property by name. Where is deferred and runs when the query below is enumerated.
            var graphProperties =
                new[]
                    {
                        Graph.PlotAreaMarginProperty,
                        Graph.PreferIndexDataProperty,
                        Graph.HorizontalScrollBarVisibilityProperty,
                        Graph.VerticalScrollBarVisibilityProperty,
                    }.Where(p => graph.GetType().GetProperty(p.Name) != null);

            // Row order: properties are sorted by name, grouped by property type, and the groups
            // sorted by the non-nullable type's name, so bool and bool? groups both sort as
            // Boolean and keep the order in which their first member appeared. Each group's
            // properties are mapped through the builder chosen for that type. The query is lazy
            // and runs once, in the loop below.
            var configuratorRows =
                typeof(GraphConfiguration).GetFields(BindingFlags.Static | BindingFlags.Public)
                     .Where(f => f.FieldType == typeof(DependencyProperty))
                     .Select(f => (DependencyProperty)f.GetValue(null))
                     .Concat(graphProperties)
                     .OrderBy(p => p.Name)
                     .GroupBy(p => p.PropertyType)
                     .OrderBy(g => (Nullable.GetUnderlyingType(g.Key) ?? g.Key).Name)
                     .SelectMany(g => g.Select(GetConfiguratorBuilder(graph, g.Key)));

            // Each builder result holds the controls of one row; AddConfigurationRow gives them
            // the next row index.
            foreach (var configuratorRow in configuratorRows)
            {
                AddConfigurationRow(container, configuratorRow);
            }

            // The key diagnostic binds to the graph rather than to DiagnosticData; its path text
            // is an attached-property path, not a DiagnosticData member name, so
            // GetSectionDescription finds no Category and adds no key metric line.
            return CreateExpander(
                (Sections)currentSection,
                new Binding
                {
                    Source = graph,
                    Path = new PropertyPath(GraphConfiguration.UseBackgroundProcessingProperty),
                    Mode = BindingMode.OneWay,
                    Converter = new MatchedValueConverter
                    {
                        DefaultValue = true,
                        DefaultResult = "Asynchronous",
                        Matches = { new MatchPair { Value = false, Result = "Synchronous" } },
                    },
                },
                container);
        }

        /// <summary>
        /// Adds one row definition and places every control in it, leaving each control's column as
        /// set by the builder (0 unless column 1 was set). An empty sequence still adds an empty
        /// row.
        /// </summary>
        private static void AddConfigurationRow(Grid panel, IEnumerable<FrameworkElement> controls)
        {
            var count = panel.RowDefinitions.Count;
            panel.RowDefinitions.Add(new RowDefinition());
            foreach (var control in controls)
            {
                Grid.SetRow(control, count);
                panel.Children.Add(control);
            }
        }

        /// <summary>
        /// Gets the appropriate handler to build UI controls for a DependencyProperty.
        /// </summary>
        /// <param name="graph">The graph being configured.</param>
        /// <param name="configurationType">The type of configuration used by the property.</param>
        /// <returns>A function that produces the appropriate framework element (checkbox, combobox, textblock, etc.) for a DependencyProperty.</returns>
        private static Func<DependencyProperty, IEnumerable<FrameworkElement>> GetConfiguratorBuilder(
            LayeredGraph graph,
            Type configurationType)
        {
            // Chooses the row builder once per property type. bool and bool? get a single checkbox
            // labelled with the separated name, three-state only for bool? so that null can be
            // shown and set. Enums get a label and a combo box listing Enum.GetValues of the
            // property type. Every other type gets a label and a right-aligned text box whose
            // two-way binding relies on WPF's default string conversion for that type.
            if (configurationType == typeof(bool) || configurationType == typeof(bool?))
            {
                return p =>
                {
                    var control =
                        new CheckBox
                        {
                            Content = SeparateWords(p.Name),
                            IsThreeState = p.PropertyType == typeof(bool?),
                            Margin = SmallThickness,
                        }.SetForegroundFluent();

                    return control.SetBindingFluent(
                                      ToggleButton.IsCheckedProperty,
                                      new Binding
                                      {
                                          Source = graph,
                                          Path = GetPropertyPath(graph, p),
                                          Mode = BindingMode.TwoWay,
                                      })
                                  .MakeEnumerable();
                };
            }

            if (configurationType.IsEnum)
            {
                return p => new FrameworkElement[]
                {
                    new TextBlock { Text = SeparateWords(p.Name) + ": ", TextAlignment = TextAlignment.Right }.SetForegroundFluent(),
                    new ComboBox { ItemsSource = Enum.GetValues(p.PropertyType) }.SetForegroundFluent()
                                                                                 .SetBindingFluent(
                                                                                             Selector.SelectedItemProperty,
                                                                                             new Binding
                                                                                             {
                                                                                                 Source = graph,
                                                                                                 Path = GetPropertyPath(graph, p),
                                                                                                 Mode = BindingMode.TwoWay,
                                                                                             })
                                                                                 .SetValueFluent(Grid.ColumnProperty, 1),
                };
            }

            return p => new FrameworkElement[]
            {
                new TextBlock { Text = SeparateWords(p.Name) + ": ", TextAlignment = TextAlignment.Right }.SetForegroundFluent(),
                new TextBox { TextAlignment = TextAlignment.Right }.SetForegroundFluent()
                                                                                .SetBindingFluent(
                                                                                        TextBox.TextProperty,
                                                                                        new Binding
                                                                                        {
                                                                                            Source = graph,
                                                                                            Path = GetPropertyPath(graph, p),
                                                                                            Mode = BindingMode.TwoWay,
                                                                                        }).SetValueFluent(
                                                                                        Grid.ColumnProperty,
                                                                                        1),
            };
        }

        /// <summary>
        /// Gets the binding path for a property, falling back to the property name when the property is not owned by the graph's type.
        /// </summary>
        private static PropertyPath GetPropertyPath(LayeredGraph graph, DependencyProperty p)
        {
            // A concrete owner type that the graph is not an instance of can only be reached
            // through the graph's same-named CLR property, so the path is the property name; for
            // PlotAreaMarginProperty on a graph that is not a Graph this gives the path
            // "PlotAreaMargin". Abstract owners, which in reflection include static classes, and
            // owners the graph derives from keep the DependencyProperty path, which binds attached
            // properties and the graph's own properties directly.
            if (!p.OwnerType.IsAbstract && !p.OwnerType.IsInstanceOfType(graph))
            {
                return new PropertyPath(p.Name, null);
            }

            return new PropertyPath(p);
        }

        /// <summary>
        /// Extension that returns a frozen copy with the given opacity. Freezing the copy makes it
        /// read-only, so the same brush can be used by every element that gets this colour.
        /// </summary>
        private static Brush WithOpacity(this Brush brush, double opacity)
        {
            // This allows opacity to be different even for a predefined brush (like Brushes.Red)
            var clone = brush.Clone();
            clone.Opacity = opacity;
            clone.Freeze();
            return clone;
        }

        /// <summary>
        /// TextBlock does not derive from Control, so it needs its own overload; a null foreground
        /// falls back to the system control text brush.
        /// </summary>
        private static TextBlock SetForegroundFluent(this TextBlock element, Brush foreground = null)
        {
            return element.SetValueFluent(TextBlock.ForegroundProperty, foreground ?? SystemColors.ControlTextBrush);
        }

        /// <summary>
        /// Same default foreground for Control-derived elements, returning the concrete type so the
        /// fluent chain keeps it.
        /// </summary>
        private static T SetForegroundFluent<T>(this T element, Brush foreground = null) where T : System.Windows.Controls.Control
        {
            return element.SetValueFluent(System.Windows.Controls.Control.ForegroundProperty, foreground ?? SystemColors.ControlTextBrush);
        }

        /// <summary>
        /// Sets a binding and returns the element for chaining. A null property or null binding
        /// makes it a no-op, which lets callers apply a binding only when one is supplied.
        /// </summary>
        private static T SetBindingFluent<T>(this T element, DependencyProperty property, BindingBase binding) where T : FrameworkElement
        {
            if (property != null && binding != null)
            {
                (element as FrameworkElement)?.SetBinding(property, binding);
            }

            return element;
        }

        /// <summary>
        /// Appends a column of the given width; the shared size group is passed through as given,
        /// null by default.
        /// </summary>
        private static Grid AddColumnFluent(this Grid grid, GridLength width, string sharedSizeGroup = null)
        {
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = width, SharedSizeGroup = sharedSizeGroup });
            return grid;
        }

        /// <summary>
        /// Convenience overload: AddColumnFluent(GridUnitType.Star, 1) appends a 1* column.
        /// </summary>
        private static Grid AddColumnFluent(this Grid grid, GridUnitType unitType, double value = 1, string sharedSizeGroup = null)
        {
            return grid.AddColumnFluent(new GridLength(value, unitType), sharedSizeGroup);
        }

        /// <summary>
        /// Adds a child at a row and column. A null row means the last row defined so far, or row 0
        /// when none exists, which Math.Max guards from -1. A null child is skipped, so callers can
        /// pass optional sparkline elements without checking them.
        /// </summary>
        private static Grid AddChildFluent(this Grid grid, UIElement child, int? row = default(int?), int column = 0)
        {
            if (child != null)
            {
                Grid.SetRow(child, row ?? Math.Max(0, grid.RowDefinitions.Count - 1));
                Grid.SetColumn(child, column);
                grid.Children.Add(child);
            }

            return grid;
        }

        /// <summary>
        /// DockPanel counterpart: a null child is skipped, any other is docked on the given side.
        /// </summary>
        private static DockPanel AddChildFluent(this DockPanel panel, UIElement child, Dock dock = Dock.Top)
        {
            if (child != null)
            {
                DockPanel.SetDock(child, dock);
                panel.Children.Add(child);
            }

            return panel;
        }

        /// <summary>
        /// Sets a local value and returns the element. A null property makes it a no-op;
        /// AddSimpleDisplay and AddSummaryDisplay pass null when an optional setting was not
        /// supplied, so the element keeps its default.
        /// </summary>
        private static T SetValueFluent<T>(this T element, DependencyProperty property, object value) where T : FrameworkElement
        {
            if (property != null)
            {
                (element as DependencyObject)?.SetValue(property, value);
            }

            return element;
        }

        /// <summary>
        /// Runs an action on the first Loaded event only: the handler removes itself, so an element
        /// that is unloaded and loaded again does not run it a second time. The handler variable is
        /// declared first so the lambda can refer to itself.
        /// </summary>
        private static T OnLoadedFluent<T>(this T element, Action<T> action) where T : FrameworkElement
        {
            RoutedEventHandler handler = null;
            handler = (s, e) =>
            {
                var t = (T)s;
                action(t);
                t.Loaded -= handler;
            };
            element.Loaded += handler;
            return element;
        }

        /// <summary>
        /// Unloaded counterpart of OnLoadedFluent, also removed after its first run.
        /// </summary>
        private static T OnUnloadedFluent<T>(this T element, Action<T> action) where T : FrameworkElement
        {
            RoutedEventHandler handler = null;
            handler = (s, e) =>
            {
                var t = (T)s;
                action(t);
                t.Unloaded -= handler;
            };
            element.Unloaded += handler;
            return element;
        }

        /// <summary>
        /// Runs an action once, on whichever comes first: the mouse entering the element or a
        /// change of keyboard focus within it. Both handlers are removed after that first run,
        /// which defers reading or writing a setting until a user reaches the control.
        /// </summary>
        private static T OnFirstFocusFluent<T>(this T element, Action<T> action) where T : FrameworkElement
        {
            DependencyPropertyChangedEventHandler keyboardHandler = null;
            MouseEventHandler mouseHandler = null;
            Action<object> handler =
                sender =>
                {
                    var t = (T)sender;
                    action(t);
                    t.MouseEnter -= mouseHandler;
                    t.IsKeyboardFocusWithinChanged -= keyboardHandler;
                };
            mouseHandler = (s, e) => handler(s);
            keyboardHandler = (s, e) => handler(s);
            element.MouseEnter += mouseHandler;
            element.IsKeyboardFocusWithinChanged += keyboardHandler;
            return element;
        }

        /// <summary>
        /// Splits a name (in PascalCasing) into separate words (on space delimiters).
        /// </summary>
        /// <param name="namePascalCased">A name in PascalCasing.</param>
        /// <returns>The name converted to a multi-word string ("Pascal Casing").</returns>
        private static string SeparateWords(string namePascalCased)
        {
            // Walks from the end down to index 1, so each inserted space does not shift characters
            // still to be visited and the first character never gets one. Every capital letter
            // gets a space before it: "GraphDiagnostics" becomes "Graph Diagnostics" and "ABC"
            // becomes "A B C".
            var message = new StringBuilder(namePascalCased);
            for (var i = message.Length - 1; i > 0; --i)
            {
                if (char.IsUpper(message[i]))
                {
                    message.Insert(i, ' ');
                }
            }

            return message.ToString();
        }

        /// <summary>
        /// Stretches the parent of an element horizontally, waiting until the element has a parent.
        /// </summary>
        /// <param name="child">The child whose parent is stretched.</param>
        private static void StretchParent(FrameworkElement child)
        {
            // While the visual parent is not attached yet, the check is queued again at Background
            // priority, after pending layout work, and repeats until a parent exists. CreateHeader
            // calls this from Loaded so the parent stretches the header grid across the available
            // width.
            var parent = (FrameworkElement)VisualTreeHelper.GetParent(child);
            if (parent != null)
            {
                parent.HorizontalAlignment = HorizontalAlignment.Stretch;
            }
            else
            {
                child.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action<FrameworkElement>(StretchParent), child);
            }
        }

        /// <summary>
        /// Two-column header grid: a star column for the title and an auto column for the key
        /// diagnostic, with a tooltip shown for ToolTipTimeout; a null tooltip leaves ToolTip null.
        /// </summary>
        private static Grid CreateHeader(UIElement header, UIElement keyDiagnostic, string tooltip = null)
        {
            return new Grid()
                           .AddColumnFluent(GridUnitType.Star, 1) // The header column
                           .AddColumnFluent(GridLength.Auto) // The key diagnostic column
                           .SetValueFluent(FrameworkElement.ToolTipProperty, tooltip)
                           .SetValueFluent(ToolTipService.ShowDurationProperty, ToolTipTimeout)
                           .OnLoadedFluent(StretchParent)
                           .AddChildFluent(header, null, 0)
                           .AddChildFluent(keyDiagnostic, null, 1);
        }

        /// <summary>
        /// Builds an expander header from text: a plain label for the section name and a bold text
        /// block bound to the key diagnostic.
        /// </summary>
        private static UIElement CreateHeader(string header, BindingBase keyDiagnostic, string tooltip = null)
        {
            var headerText = new Label { Content = header, HorizontalAlignment = HorizontalAlignment.Left }.SetForegroundFluent();
            var keyDiagnosticText = new TextBlock
                                    {
                                        FontWeight = FontWeights.Bold,
                                        HorizontalAlignment = HorizontalAlignment.Right,
                                        VerticalAlignment = VerticalAlignment.Center,
                                        Margin = LargeRightThickness,
                                    }.SetForegroundFluent()
                                     .SetBindingFluent(TextBlock.TextProperty, keyDiagnostic);
            return CreateHeader(headerText, keyDiagnosticText, tooltip);
        }

        /// <summary>
        /// Label cell of a display row: the name plus ": ", right-aligned and greyed, and
        /// bottom-aligned like the value text beside it.
        /// </summary>
        private static TextBlock CreateSimpleDisplayLabel(string label)
        {
            return new TextBlock
                   {
                       Text = label + ": ",
                       HorizontalAlignment = HorizontalAlignment.Right,
                       VerticalAlignment = VerticalAlignment.Bottom,
                   }.SetForegroundFluent(SystemColors.GrayTextBrush);
        }

        /// <summary>
        /// Four columns: label (auto), value (auto), sparkline (star, so it takes the remaining
        /// width) and sparkline maximum (auto). AddDisplayCore relies on this order when it places
        /// a row's elements.
        /// </summary>
        private static Grid CreateStandardGrid()
        {
            return new Grid()
                    .AddColumnFluent(GridLength.Auto) // The TextBlock<Name> column
                    .AddColumnFluent(GridLength.Auto) // The TextBlock<Value> column
                    .AddColumnFluent(GridUnitType.Star, 1) // An optional column that contains sparkline data.
                    .AddColumnFluent(GridLength.Auto); // The maximum value of the sparkline.
        }

        /// <summary>
        /// Wraps a section's content in an expander whose header shows the separated section name,
        /// the key diagnostic and a tooltip. IsExpanded is bound two-way to
        /// SectionVisibilities.Values through an EnumFlagMatcher: the match value is this section's
        /// flag and the default value ~(byte)section has every other bit set. The Values setter ORs
        /// a single flag in and ANDs a multi-bit value in, so the flag sets only this bit and the
        /// complement clears only this bit: for Pipeline (4) the complement is 0xFB and turns 0x0F
        /// into 0x0B.
        /// </summary>
        private static Expander CreateExpander(this Sections section, Binding keyDiagnostic, UIElement content)
        {
            string sectionString = section.ToString();
            return new Expander
                   {
                       Header = CreateHeader(
                               SeparateWords(sectionString),
                               keyDiagnostic,
                               GetSectionDescription(section, keyDiagnostic.Path.Path)),
                       Content =
                       new Border
                       {
                           BorderBrush = SystemColors.ActiveBorderBrush,
                           BorderThickness = SmallTopThickness,
                           Padding = MediumTopThickness,
                           Child = content,
                       },
                   }.SetBindingFluent(
                        Expander.IsExpandedProperty,
                        new Binding
                        {
                            Source = SectionVisibilities.Instance,
                            Path = new PropertyPath(nameof(SectionVisibilities.Values)),
                            Mode = BindingMode.TwoWay,
                            Converter = new MatchedValueConverter
                            {
                                ValueMatcher = new EnumFlagMatcher(),
                                DefaultValue = (Sections)~(byte)section,
                                DefaultResult = false,
                                Matches = { new MatchPair { Value = section, Result = true } },
                            },
                        });
        }

        /// <summary>
        /// Tooltip text for a section header: the Description of the Sections member, plus a "Key
        /// metric" line with the Category of the DiagnosticData member named by the key binding's
        /// path. For Performance the path is Frames, whose Category is "Frames Per Second"; a path
        /// such as TotalLoggedEvents, which has no Category, adds no line.
        /// </summary>
        private static string GetSectionDescription(Sections section, string diagnostic)
        {
            var description = DiagnosticToolTipConverter.GetDescription(typeof(Sections), section.ToString());
            var keyMetric = DiagnosticToolTipConverter.GetCategory(typeof(DiagnosticData), diagnostic);
            if (keyMetric != null)
            {
                description = description + Environment.NewLine + " Key metric: " + keyMetric;
            }

            return description;
        }

        /// <summary>
        /// Creates the sparkline and its maximum label for one diagnostic, or two nulls when
        /// diagnostic is null, which AddChildFluent then skips. Both bind to the property named by
        /// the diagnostic plus HistorySuffix, for example Frames to FramesHistory. The polyline
        /// stretches its points to fill its cell and shares the row's tooltip binding; the label
        /// shows the highest value through MaximumHistoryValueConverter.
        /// </summary>
        private static void CreateHistoryElements(
            string diagnostic,
            Binding tooltipBinding,
            out FrameworkElement historyElement,
            out FrameworkElement historyMaximumElement)
        {
            if (diagnostic == null)
            {
                historyElement = null;
                historyMaximumElement = null;
                return;
            }

            var historyName = diagnostic + DiagnosticData.HistorySuffix;
            historyElement = new Polyline
                             {
                                 Stretch = Stretch.Fill,
                                 Stroke = Brushes.Black,
                                 StrokeThickness = 1.5,
                                 StrokeMiterLimit = 1,
                                 Margin = new Thickness(1) { Left = 5 },
                             }.SetValueFluent(ToolTipService.ShowDurationProperty, ToolTipTimeout)
                              .SetBindingFluent(FrameworkElement.ToolTipProperty, tooltipBinding)
                              .SetBindingFluent(
                                      Polyline.PointsProperty,
                                      new Binding(historyName) { Mode = BindingMode.OneWay });

            historyMaximumElement =
                new TextBlock
                {
                    FontSize = 11,
                    FontFamily = FixedWidthFont,
                    VerticalAlignment = VerticalAlignment.Top,
                    Margin = new Thickness { Left = 1, Top = -1 },
                    ToolTip = "Maximum value of " + SeparateWords(diagnostic) + " in sparkline history.",
                }.SetForegroundFluent()
                 .SetValueFluent(ToolTipService.ShowDurationProperty, ToolTipTimeout)
                 .SetBindingFluent(
                         TextBlock.TextProperty,
                         new Binding(historyName)
                         {
                             Mode = BindingMode.OneWay,
                             Converter = MaximumHistoryValueConverter.Instance,
                         });
        }

        /// <param name="additionalTooltipInfo">Additional detail appended to the end of the descriptive tooltip provided via the diagnostic.</param>
        /// <param name="showHistory">If true, a sparkline for the history of values is displayed for the requested diagnostic (when not null).</param>
        private static Grid AddDisplayCore(Grid grid, string diagnostic, FrameworkElement labelElement, FrameworkElement diagnosticElement, string additionalTooltipInfo = null, bool showHistory = false)
        {
            // Appends one row and places up to four elements in it. The tooltip binding uses the
            // diagnostic name itself as Source, so DiagnosticToolTipConverter receives the name,
            // looks up its Description and appends additionalTooltipInfo. With a label the columns
            // are label 0, value 1, sparkline 2, maximum 3; without one the value moves to column
            // 0 and the history elements to 1 and 2.
            var rowIndex = grid.RowDefinitions.Count;
            grid.RowDefinitions.Add(new RowDefinition());
            var diagnosticDescriptionBinding = diagnostic == null
                                                   ? null
                                                   : new Binding
                                                     {
                                                         Source = diagnostic,
                                                         Converter = DiagnosticToolTipConverter.Instance,
                                                         ConverterParameter = additionalTooltipInfo,
                                                     };

            // History elements are requested only when showHistory is set; passing null otherwise
            // makes both outputs null.
            CreateHistoryElements(
                    showHistory ? diagnostic : null,
                    diagnosticDescriptionBinding,
                    out var history,
                    out var historyMaximum);

            var diagnosticColumnIndex = labelElement == null ? 0 : 1;
            var sparklineColumnIndex = 1 + diagnosticColumnIndex; // Optional sparkline column will be shifted right of the diagnostic.
            var maximumSparklineValueColumnIndex = 1 + sparklineColumnIndex; // The maximum history value will be shifted right of the sparkline column, even if sparkline element is null.
            // The null-conditional leaves out the label entirely when there is none;
            // AddChildFluent skips null history elements the same way.
            return grid.AddChildFluent(
                           labelElement?.SetValueFluent(ToolTipService.ShowDurationProperty, ToolTipTimeout)
                                      .SetBindingFluent(FrameworkElement.ToolTipProperty, diagnosticDescriptionBinding),
                           rowIndex)
                       .AddChildFluent(
                           diagnosticElement.SetValueFluent(ToolTipService.ShowDurationProperty, ToolTipTimeout)
                                            .SetBindingFluent(FrameworkElement.ToolTipProperty, diagnosticDescriptionBinding),
                           rowIndex,
                           diagnosticColumnIndex)
                       .AddChildFluent(history, rowIndex, sparklineColumnIndex)
                       .AddChildFluent(historyMaximum, rowIndex, maximumSparklineValueColumnIndex);
        }

        /// <summary>
        /// Adds an arbitrary element as a full-width row: no label and no diagnostic name, so no
        /// tooltip binding and no history, spanning all four columns.
        /// </summary>
        private static Grid AddNestedDisplay(this Grid grid, FrameworkElement nested)
        {
            return AddDisplayCore(grid, null, null, nested.SetValueFluent(Grid.ColumnSpanProperty, StandardGridColumnSpan), null);
        }

        /// <summary>
        /// Adds a full-width monospaced text row bound to a summary or profile string, with the
        /// diagnostic's description as tooltip. Text is right-aligned unless an alignment is given,
        /// and TextWrapping is set only when a value is given, because a null property makes
        /// SetValueFluent skip the call.
        /// </summary>
        private static Grid AddSummaryDisplay(this Grid grid, string diagnostic, TextAlignment? textAlignment = null, TextWrapping? textWrapping = null)
        {
            return AddDisplayCore(
                grid,
                diagnostic,
                null,
                new TextBlock { FontFamily = FixedWidthFont, VerticalAlignment = VerticalAlignment.Bottom }
                   .SetForegroundFluent()
                   .SetBindingFluent(
                           TextBlock.TextProperty,
                           new Binding(diagnostic) { Mode = BindingMode.OneWay })
                   .SetValueFluent(TextBlock.TextAlignmentProperty, textAlignment ?? TextAlignment.Right)
                   .SetValueFluent(textWrapping.HasValue ? TextBlock.TextWrappingProperty : null, textWrapping)
                   .SetValueFluent(Grid.ColumnSpanProperty, StandardGridColumnSpan));
        }

        /// <summary>
        /// Adds the common labelled row: a monospaced value bound one-way to the named
        /// DiagnosticData property through the optional converter and format string, plus a
        /// sparkline when showHistory is set. TextAlignment is set only when supplied.
        /// </summary>
        private static Grid AddSimpleDisplay(
            this Grid grid,
            string label,
            string diagnostic,
            IValueConverter converter = null,
            string format = null,
            TextAlignment? textAlignment = null,
            bool showHistory = false)
        {
            var element =
                new TextBlock { FontFamily = FixedWidthFont, VerticalAlignment = VerticalAlignment.Bottom }.SetForegroundFluent()
                              .SetValueFluent(textAlignment.HasValue ? TextBlock.TextAlignmentProperty : null, textAlignment)
                              .SetBindingFluent(
                                      TextBlock.TextProperty,
                                      new Binding(diagnostic) { Mode = BindingMode.OneWay, Converter = converter, StringFormat = format });
            return AddDisplayCore(grid, diagnostic, CreateSimpleDisplayLabel(label), element, null, showHistory: showHistory);
        }

        /// <summary>
        /// Adds a labelled value whose background turns red or orange past two limits, always with
        /// a sparkline. OrderLimits runs while the binding is built and swaps the two ref locals
        /// when needed, so the tooltip text built afterwards shows the ordered values: for
        /// AddHighTargetValueDisplay with 10 and 20 it reads "(Poor: value ≤ 20; Concerning: value
        /// ≤ 10)".
        /// </summary>
        private static Grid AddLimitDisplayCore(Grid grid, string label, string diagnostic, int limit1, int limit2, LimitMatcher matcher)
        {
            var element = new TextBlock { FontFamily = FixedWidthFont, VerticalAlignment = VerticalAlignment.Bottom }.SetForegroundFluent()
                                                                                                                     .SetBindingFluent(
                                                                                                                             TextBlock.TextProperty,
                                                                                                                             new Binding(diagnostic) { Mode = BindingMode.OneWay })
                                                                                                                     .SetBindingFluent(
                                                                                                                             TextBlock.BackgroundProperty,
                                                                                                                             new Binding(diagnostic)
                                                                                                                             {
                                                                                                                                 Mode = BindingMode.OneWay,
                                                                                                                                 Converter = new MatchedValueConverter
                                                                                                                                 {
                                                                                                                                     ValueMatcher = matcher.OrderLimits(ref limit1, ref limit2),
                                                                                                                                     Matches =
                                                                                                                                         {
                                                                                                                                                 new MatchPair
                                                                                                                                                 {
                                                                                                                                                         // limit1 is the first match and gets the red brush;
                                                                                                                                                         // limit2 is the second and gets orange. Each brush
                                                                                                                                                         // is a frozen, partly transparent copy made by
                                                                                                                                                         // WithOpacity.
                                                                                                                                                         Value = limit1,
                                                                                                                                                         Result = Brushes.Red
                                                                                                                                                                .WithOpacity(
                                                                                                                                                                         0.65),
                                                                                                                                                 },
                                                                                                                                                 new MatchPair
                                                                                                                                                 {
                                                                                                                                                         Value = limit2,
                                                                                                                                                         Result = Brushes.Orange
                                                                                                                                                                .WithOpacity(
                                                                                                                                                                         0.8),
                                                                                                                                                 },
                                                                                                                                         },
                                                                                                                                 },
                                                                                                                             });

            return AddDisplayCore(grid, diagnostic, CreateSimpleDisplayLabel(label), element, FormattableString.Invariant($"{Environment.NewLine} (Poor: value {matcher} {limit2}; Concerning: value {matcher} {limit1})"), showHistory: true);
        }

        /// <summary>
        /// For diagnostics that should stay high: the matches test value ≤ limit, and OrderLimits
        /// puts the smaller limit first.
        /// </summary>
        private static Grid AddHighTargetValueDisplay(this Grid grid, string label, string diagnostic, int limit1, int limit2)
        {
            return AddLimitDisplayCore(grid, label, diagnostic, limit1, limit2, LimitMatcher.High);
        }

        /// <summary>
        /// For diagnostics that should stay low: the matches test value ≥ limit, and OrderLimits
        /// puts the larger limit first.
        /// </summary>
        private static Grid AddLowTargetValueDisplay(this Grid grid, string label, string diagnostic, int limit1, int limit2)
        {
            return AddLimitDisplayCore(grid, label, diagnostic, limit1, limit2, LimitMatcher.Low);
        }

        /// <summary>
        /// Process-wide store of which sections are expanded, held as Sections flags. Every
        /// expander of every popup binds to the single Instance, so expanding a section in one
        /// popup expands it in all of them; each change is saved to a per-user environment variable
        /// that Load reads back.
        /// </summary>
        private sealed class SectionVisibilities : INotifyPropertyChanged
        {
            /// <summary>
            /// Backing flags; Load writes this field directly so loading neither saves nor goes
            /// through the setter's merge rules.
            /// </summary>
            private Sections _values;

            public static SectionVisibilities Instance { get; } = new SectionVisibilities();

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The setter merges rather than replaces: All and None are stored as they are, a
            /// single flag is ORed in (expanding that section), and any other value is ANDed in
            /// (clearing the bits it lacks). With 0x03 stored, 0x08 gives 0x0B and 0xFD gives 0x01.
            /// An equal value is ignored; otherwise PropertyChanged is raised and the result saved.
            /// </summary>
            public Sections Values
            {
                get => _values;
                set
                {
                    if (_values != value)
                    {
                        if (value == Sections.All || value == Sections.None)
                        {
                            _values = value;
                        }
                        else if (IsSingleSection(value))
                        {
                            _values |= value;
                        }
                        else
                        {
                            _values &= value;
                        }

                        OnPropertyChanged();
                        Save();
                    }
                }
            }

            /// <summary>
            /// Shows the flags by member names, for example "Performance, Data" for 0x03.
            /// </summary>
            public override string ToString()
            {
                return Values.ToString();
            }

            /// <summary>
            /// Handler for the section toggle button's Checked, Unchecked and Indeterminate events:
            /// checked sets All, unchecked None, and indeterminate the mix kept in the button's
            /// Tag. A click reaches indeterminate only from checked, when Values is All, so the
            /// setter's AND of a mix of several sections gives back exactly that mix.
            /// </summary>
            public static void OnToggle(object sender, RoutedEventArgs e)
            {
                var checkBox = (ToggleButton)sender;
                var lastValues = (Sections)checkBox.Tag;
                Instance.Values = checkBox.IsChecked == null ? lastValues : checkBox.IsChecked.Value ? Sections.All : Sections.None;
            }

            /// <summary>
            /// Maps flags onto a three-state button value: None is false, All is true, and anything
            /// else is null (mixed).
            /// </summary>
            public static bool? IsAllOrNone(Sections sections)
            {
                switch (sections)
                {
                    case Sections.None:
                        return false;
                    case Sections.All:
                        return true;
                    default:
                        return null;
                }
            }

            /// <summary>
            /// Reads the user-level environment variable named by SettingsKey as a hex byte; when
            /// it is absent every section starts expanded (0xFF), and text that is not a hex byte
            /// makes Convert.ToByte throw. It writes the field directly, raises PropertyChanged for
            /// Values and returns the value for the caller to keep.
            /// </summary>
            public Sections Load()
            {
                var values = Environment.GetEnvironmentVariable(SettingsKey, EnvironmentVariableTarget.User);
                _values = (Sections)(values == null ? byte.MaxValue : Convert.ToByte(values, 16));
                OnPropertyChanged(nameof(Values));
                return Values;
            }

            /// <summary>
            /// The type's full name is the variable name, so every popup in every process run by
            /// the same user reads and writes one setting.
            /// </summary>
            private string SettingsKey => GetType().FullName;

            /// <summary>
            /// Writes the flags as upper-case hex, the form Load parses; for a byte-based enum this
            /// gives two digits, so 0x0B is stored as "0B".
            /// </summary>
            private void Save()
            {
                var encodedVisibility = Values.ToString("X"); // A hex encoding of the value is used for aesthetics.
                Environment.SetEnvironmentVariable(SettingsKey, encodedVisibility, EnvironmentVariableTarget.User);
            }

            /// <summary>
            /// Counts set bits from the low end and stops once a second one is found or no bits
            /// remain; true only for exactly one set bit. 0x08 gives true, 0x0B stops after two
            /// bits and gives false, and 0 gives false.
            /// </summary>
            private static bool IsSingleSection(Sections sections)
            {
                var count = 0;
                var b = (byte)sections;
                do
                {
                    if ((b & 1) == 1)
                    {
                        ++count;
                    }

                    b >>= 1;
                }
                while (count < 2 && b != 0);

                return count == 1;
            }

            [NotifyPropertyChangedInvocator]
            private void OnPropertyChanged([CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Value matcher for the threshold colours. High matches values at or below the target and
        /// Low values at or above it; ToString gives the matching comparison sign for tooltips, and
        /// OrderLimits arranges a limit pair so the more extreme limit comes first.
        /// </summary>
        private sealed class LimitMatcher : IValueMatcher
        {
            /// <summary>
            /// Two shared instances; the flag alone picks the comparison direction.
            /// </summary>
            public static readonly LimitMatcher High = new LimitMatcher(true);
            public static readonly LimitMatcher Low = new LimitMatcher(false);

            private readonly bool _highTargetValue;

            private LimitMatcher(bool highTargetValue)
            {
                _highTargetValue = highTargetValue;
            }

            /// <summary>
            /// Both sides go through Convert.ToInt32, so the bound diagnostic and the int limit
            /// compare as integers; null converts to 0. With High and target 10, a value of 8
            /// matches and 12 does not.
            /// </summary>
            public bool IsMatch(object value, object target)
            {
                var val = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                var tar = Convert.ToInt32(target, CultureInfo.InvariantCulture);
                return _highTargetValue ? val <= tar : val >= tar;
            }

            /// <summary>
            /// Returns an appropriate binary comparison for displays.
            /// </summary>
            /// <returns>An appropriate binary comparison for the specified instance.</returns>
            public override string ToString()
            {
                return _highTargetValue ? "≤" : "≥"; // Unicode Characters 'LESS-THAN OR EQUAL TO' (U+2264) and 'GREATER-THAN OR EQUAL TO' (U+2265).
            }

            /// <summary>
            /// Orders the pair in place and returns this, so it can be used inline as the
            /// ValueMatcher. High leaves limit1 as the smaller (20, 10 becomes 10, 20); Low leaves
            /// limit1 as the larger (50, 200 becomes 200, 50); equal limits are left alone.
            /// </summary>
            public LimitMatcher OrderLimits(ref int limit1, ref int limit2)
            {
                if (_highTargetValue)
                {
                    if (limit2 < limit1)
                    {
                        Swap(ref limit1, ref limit2);
                    }
                }
                else if (limit2 > limit1)
                {
                    Swap(ref limit1, ref limit2);
                }

                return this;
            }

            private static void Swap(ref int limit1, ref int limit2)
            {
                var t = limit1;
                limit1 = limit2;
                limit2 = t;
            }
        }

        /// <summary>
        /// Converter that formats a number through EngineeringFormatInfo with one of two format
        /// strings, then puts a narrow no-break space (U+202F) between the number and its unit so
        /// the two are not split across lines.
        /// </summary>
        private sealed class EngineeringFormatConverter : IValueConverter
        {
            public static readonly EngineeringFormatConverter Samples = new EngineeringFormatConverter("S0'S'");
            public static readonly EngineeringFormatConverter Bytes = new EngineeringFormatConverter("S1'B'");

            /// <summary>
            /// Digits used to find where the number part of the formatted text ends.
            /// </summary>
            private static readonly char[] Digits = "0123456789".ToCharArray();

            private readonly string _format;

            private EngineeringFormatConverter(string format)
            {
                _format = format;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The position after the last digit is where the unit starts. If a space is
                // already there, every space is replaced by the narrow one; otherwise one narrow
                // space is inserted there, so for text "12x" the last digit is at index 1 and the
                // space goes in at index 2.
                var formatted = EngineeringFormatInfo.Default.Format(_format, System.Convert.ToDouble(value, culture), culture);
                var unitStart = 1 + formatted.LastIndexOfAny(Digits);
                if (char.IsWhiteSpace(formatted, unitStart))
                {
                    return formatted.Replace(' ', '\u202f');
                }

                return formatted.Insert(unitStart, "\u202f");
            }

            /// <summary>
            /// Display-only; UnsetValue tells WPF that no source value is produced.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return DependencyProperty.UnsetValue;
            }
        }

        /// <summary>
        /// Turns a DiagnosticData member name into its Description text for tooltips, and exposes
        /// static helpers that read the Description and Category attributes of any type's property
        /// or field.
        /// </summary>
        private sealed class DiagnosticToolTipConverter : IValueConverter
        {
            public static readonly DiagnosticToolTipConverter Instance = new DiagnosticToolTipConverter();

            /// <summary>
            /// Descriptions are looked up by member name through a LazyLocalMap built on
            /// GetDescription(string).
            /// </summary>
            private readonly LazyLocalMap<string, string> _descriptionLookup = new LazyLocalMap<string, string>(GetDescription);

            private DiagnosticToolTipConverter()
            {
            }

            private static string GetDescription(string diagnostic)
            {
                return GetDescription(typeof(DiagnosticData), diagnostic);
            }

            /// <summary>
            /// The bound value is the diagnostic name, because AddDisplayCore uses the name as the
            /// binding source, and the parameter is appended as extra text. String concatenation
            /// treats a null description or parameter as empty, so a member without a Description
            /// shows only the extra text.
            /// </summary>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return _descriptionLookup[(string)value] + parameter;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return DependencyProperty.UnsetValue;
            }

            /// <summary>
            /// Description attribute of the named property or field, or null when the member or its
            /// attribute is absent. Enum values are fields, so this also reads the Sections
            /// descriptions.
            /// </summary>
            public static string GetDescription(Type type, string memberName)
            {
                return GetMember(type, memberName)?.GetCustomAttribute<DescriptionAttribute>()?.Description;
            }

            public static string GetCategory(Type type, string memberName)
            {
                return GetMember(type, memberName)?.GetCustomAttribute<CategoryAttribute>()?.Category;
            }

            /// <summary>
            /// Public properties are tried first, then public fields; the cast gives both sides of
            /// ?? the type MemberInfo.
            /// </summary>
            private static MemberInfo GetMember(Type type, string memberName)
            {
                return (MemberInfo)type.GetProperty(memberName) ?? type.GetField(memberName);
            }
        }

        /// <summary>
        /// Formats the largest value in a sparkline for the label beside it.
        /// </summary>
        private sealed class MaximumHistoryValueConverter : IValueConverter
        {
            public static readonly MaximumHistoryValueConverter Instance = new MaximumHistoryValueConverter();

            private MaximumHistoryValueConverter()
            {
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Points store value × HistoryDisplayFactor as Y, so dividing by the factor gives
                // the values back: a Y of -0.05 becomes 5. A missing collection or a NaN result
                // gives null and an empty label; otherwise the value is rounded to an integer and
                // shown between ⌈ and ⌉, as in ⌈5⌉.
                var sparkline = value as PointCollection;
                double max = (sparkline ?? Enumerable.Empty<Point>()).Select(p => p.Y / DiagnosticData.HistoryDisplayFactor).MaxOrDefault(double.NaN);

                return double.IsNaN(max) ? null : max.ToString("⌈0⌉", culture);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return DependencyProperty.UnsetValue;
            }
        }

        /// <summary>
        /// Turns the Issues text into one list item per line; a null value stays null.
        /// </summary>
        private sealed class MultiLineTextConverter : IValueConverter
        {
            private static readonly string[] LineSeparator = { Environment.NewLine };

            public static readonly MultiLineTextConverter Instance = new MultiLineTextConverter();

            private MultiLineTextConverter()
            {
            }

            /// <summary>
            /// RemoveEmptyEntries drops blank lines, such as the empty piece after a trailing
            /// newline.
            /// </summary>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value?.ToString().Split(LineSeparator, StringSplitOptions.RemoveEmptyEntries);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return DependencyProperty.UnsetValue;
            }
        }

        /// <summary>
        /// Per-second counters, current values, text summaries and sparkline histories with change
        /// notification, created in pairs by Create. The Logger writes its scratch instance while
        /// holding that instance's SyncLock, and the other instance is bound to the UI; Apply
        /// copies an instance's values onto a target. Step timings and per-data sizes are kept as
        /// private state that only feed the recomputed values.
        /// </summary>
        private sealed class DiagnosticData : INotifyPropertyChanged
        {
            /// <summary>The number of buffers allocated/reused.</summary>
            private int _bufferAllocation;
            private int _bufferReuse;

            /// <summary>Samples in buffers allocated/reused.</summary>
            private int _bufferAllocationSize;
            private int _bufferReuseSize;

            /// <summary>Number of modifications to the children of the graph this second (added, removed, reordered, etc).</summary>
            private int _componentChangeCalls;

            /// <summary>Number of children in the graph (plots, scales, cursors, etc).</summary>
            private int _componentChildrenCount;

            /// <summary>
            /// Text lists for the Components section; the Logger clears each to null when its
            /// collection changes.
            /// </summary>
            private string _componentChildrenSummary;

            /// <summary>Number of plots in the graph.</summary>
            private int _componentPlotCount;

            private string _componentPlotsSummary;
            private string _componentRenderProfile;

            /// <summary>Number of render calls on the children of the graph this second (actuals, grid, other annotations, etc).</summary>
            private int _componentRenderCalls;

            /// <summary>Number of scales in the graph.</summary>
            private int _componentScaleCount;

            private string _componentScalesSummary;
            private string _dataSummary;

            /// <summary>Number of new data changes this second (assignments, appends, etc).</summary>
            private int _dataChanges;

            /// <summary>Number of changed samples this second.</summary>
            private int _dataNewSamples;

            private int _dataProcessed;

            /// <summary>
            /// Samples currently assigned, recomputed in Apply from the sizes in _dataSizes.
            /// </summary>
            private int _dataTotalSamples;
            private string _dataSourceSummary;
            private string _elapsedTime;
            private int _frames;
            private string _issues;
            private int _loggedEvents;
            private int _offScreenPlots;
            private string _pipelineProfile;
            private string _plotAreaDesiredMargin;
            private string _plotAreaSize;
            private int _plotAreaSizeChanges;
            private string _plotRenderProfile;
            private int _plotRenderCalls;
            private int _plotRenderCallsWithRawData;
            private int _plotRenderCallsWithRelativeData;
            private string _renderMode;
            private int _totalLoggedEvents;
            private long _workingSet;

            /// <summary>
            /// Set only on the instance returned by Create; ClearProfiles on that instance forwards
            /// to this one.
            /// </summary>
            private readonly DiagnosticData _parent;

            /// <summary>
            /// History collections by history property name; an entry appears only once its
            /// diagnostic reports a non-zero value while ShowHistory is on.
            /// </summary>
            private readonly Dictionary<string, PointCollection> _histories = new Dictionary<string, PointCollection>();
            /// <summary>
            /// Extra text appended after a step name in the profile summaries, keyed by step.
            /// </summary>
            private readonly Dictionary<string, string> _stepInfo = new Dictionary<string, string>();
            /// <summary>
            /// Step name to index into the four parallel lists below, which hold each step's
            /// category, last start time, accumulated time and call count. Indices are handed out
            /// in order of first sight.
            /// </summary>
            private readonly Dictionary<string, int> _stepIds = new Dictionary<string, int>();
            private readonly List<TimeCategory> _categories = new List<TimeCategory>();
            private readonly List<DateTimeOffset> _starts = new List<DateTimeOffset>();
            private readonly List<TimeSpan> _times = new List<TimeSpan>();
            private readonly List<int> _counts = new List<int>();
            /// <summary>
            /// Latest size recorded for each observed data object, summed into DataTotalSamples;
            /// ResetCounters clears it.
            /// </summary>
            private readonly Dictionary<object, int> _dataSizes = new Dictionary<object, int>();

            /// <summary>
            /// Lock for the scratch instance; the Logger keeps a reference to it and takes the
            /// write lock for each update.
            /// </summary>
            public readonly ReaderWriterLockSlim SyncLock = new ReaderWriterLockSlim();

            /// <summary>
            /// Sparkline geometry: 60 bars, one leading anchor point, and two points per bar in the
            /// initial flat line.
            /// </summary>
            private const int HistorySize = 60;
            private const int HistoryStart = 1;
            private const int HistoryPointsPerBar = 2;

            public const string HistorySuffix = "History";
            /// <summary>
            /// Multiplier from a value to a sparkline Y coordinate. It is negative because WPF's Y
            /// axis grows downward, so larger values draw higher; MaximumHistoryValueConverter
            /// divides by it to recover the values.
            /// </summary>
            public const double HistoryDisplayFactor = -0.01;

            /// <summary>
            /// Reflection results computed on first use and kept for the process.
            /// </summary>
            private static PropertyInfo[] _historyProperties;
            private static PropertyInfo[] _properties;

            /// <summary>
            /// Each Description attribute is the tooltip text of its diagnostic, read through
            /// DiagnosticToolTipConverter, and a Category attribute names the key metric in a
            /// section tooltip. Setters go through UpdateProperty, which raises PropertyChanged
            /// only when the value changes.
            /// </summary>
            [Description("The number of buffers allocated by the pipeline this second.")]
            public int BufferAllocation
            {
                get => _bufferAllocation;
                set => UpdateProperty(ref _bufferAllocation, value);
            }

            [Description("The number of buffers the pipeline was able to re-use (without additional allocation) this second.")]
            public int BufferReuse
            {
                get => _bufferReuse;
                set => UpdateProperty(ref _bufferReuse, value);
            }

            [Category("Total Allocated Sample Memory")]
            [Description("The total number of samples in all buffers allocated by the pipeline this second.")]
            public int BufferAllocationSize
            {
                get => _bufferAllocationSize;
                set => UpdateProperty(ref _bufferAllocationSize, value);
            }

            [Description("The total number of samples in all buffers the pipeline was able to re-use (without additional allocation) this second.")]
            public int BufferReuseSize
            {
                get => _bufferReuseSize;
                set => UpdateProperty(ref _bufferReuseSize, value);
            }

            [Category("Component Changes Per Second")]
            [Description("The total number of components that were added or removed this second (plots, scales, cursors, etc).")]
            public int ComponentChangeCalls
            {
                get => _componentChangeCalls;
                set => UpdateProperty(ref _componentChangeCalls, value);
            }

            [Description("The number of Children in the graph (cursors, annotations, etc).")]
            public int ComponentChildrenCount
            {
                get => _componentChildrenCount;
                set => UpdateProperty(ref _componentChildrenCount, value);
            }

            [Description("A summary of the Children in the graph.")]
            public string ComponentChildrenSummary
            {
                get => _componentChildrenSummary;
                set => UpdateProperty(ref _componentChildrenSummary, value);
            }

            [Description("The number of Plots in the graph.")]
            public int ComponentPlotCount
            {
                get => _componentPlotCount;
                set => UpdateProperty(ref _componentPlotCount, value);
            }

            [Description("A summary of the Plots in the graph.")]
            public string ComponentPlotsSummary
            {
                get => _componentPlotsSummary;
                set => UpdateProperty(ref _componentPlotsSummary, value);
            }

            [Description(
                 "A summary of render cycles for child components (cursors, annotations, grid lines, etc), during the last second that children were rendered." +
                 "\n\nRender Target Name: Execution time in milliseconds (Execution time per render cycle invocation)")]
            public string ComponentRenderProfile
            {
                get => _componentRenderProfile;
                // Profile setters are private: in this class only SummarizeTimes assigns them
                // directly, and ApplyProperties copies them by reflection.
                private set => UpdateProperty(ref _componentRenderProfile, value);
            }

            [Description("The total number of components that were rendered this second (cursors, annotations, grid lines, etc).")]
            public int ComponentRenderCalls
            {
                get => _componentRenderCalls;
                set => UpdateProperty(ref _componentRenderCalls, value);
            }

            [Description("The number of Scales in the graph.")]
            public int ComponentScaleCount
            {
                get => _componentScaleCount;
                set => UpdateProperty(ref _componentScaleCount, value);
            }

            [Description("A summary of the Scales in the graph.")]
            public string ComponentScalesSummary
            {
                get => _componentScalesSummary;
                set => UpdateProperty(ref _componentScalesSummary, value);
            }

            [Description("A summary description of the data assigned to each plot in the graph.")]
            public string DataSummary
            {
                get => _dataSummary;
                set => UpdateProperty(ref _dataSummary, value);
            }

            [Description("The total number of data changes that occurred this second (assignments, appends, etc).")]
            public int DataChanges
            {
                get => _dataChanges;
                set => UpdateProperty(ref _dataChanges, value);
            }

            [Category("Sample Throughput")]
            [Description("The total number of new data samples that were added to the graph this second.")]
            public int DataNewSamples
            {
                get => _dataNewSamples;
                set => UpdateProperty(ref _dataNewSamples, value);
            }

            [Description("The total number of samples processed by the graph this second.")]
            public int DataProcessed
            {
                get => _dataProcessed;
                set => UpdateProperty(ref _dataProcessed, value);
            }

            [Description("The total number of samples currently assigned to the graph.")]
            public int DataTotalSamples
            {
                get => _dataTotalSamples;
                private set => UpdateProperty(ref _dataTotalSamples, value);
            }

            [Description("A summary description of the data assigned to the graph.")]
            public string DataSourceSummary
            {
                get => _dataSourceSummary;
                set => UpdateProperty(ref _dataSourceSummary, value);
            }

            [Description("The amount of time elapsed since the diagnostics popup was created.")]
            public string ElapsedTime
            {
                get => _elapsedTime;
                set => UpdateProperty(ref _elapsedTime, value);
            }

            [Category("Frames Per Second")]
            [Description("The approximate number of frames rendered by WPF this second.")]
            public int Frames
            {
                get => _frames;
                set => UpdateProperty(ref _frames, value);
            }

            [Description("A summary of log warnings and errors seen during execution.")]
            public string Issues
            {
                get => _issues;
                // Assigned by AddIssue and ClearIssues and by the reflection copy in
                // ApplyProperties; a null value collapses the issue list.
                private set => UpdateProperty(ref _issues, value);
            }

            [Description("The number of control events that have been recorded this second.")]
            public int LoggedEvents
            {
                get => _loggedEvents;
                set => UpdateProperty(ref _loggedEvents, value);
            }

            [Description("The number of plots processed this second that had data completely outside the bounds of the plot area.")]
            public int OffScreenPlots
            {
                get => _offScreenPlots;
                set => UpdateProperty(ref _offScreenPlots, value);
            }

            [Description(
                 "A summary of the data processing performed by the graph pipeline, during the last second the graph was active." +
                 "\n(A Σ(Step Name) indicates time for a group of steps; time for individual steps within the group is also reported separately.)" +
                 "\n\nStep Name: Execution time in milliseconds (Execution time per step invocation)")]
            public string PipelineProfile
            {
                get => _pipelineProfile;
                private set => UpdateProperty(ref _pipelineProfile, value);
            }

            [Description("The desired margin around the plot area (calculated from the desired display space for visible scales).")]
            public string PlotAreaDesiredMargin
            {
                get => _plotAreaDesiredMargin;
                set => UpdateProperty(ref _plotAreaDesiredMargin, value);
            }

            [Description("The width and height of the plot area.")]
            public string PlotAreaSize
            {
                get => _plotAreaSize;
                set => UpdateProperty(ref _plotAreaSize, value);
            }

            [Description("The number of times the plot area was resized this second (graph size changes, scale changes, etc).")]
            public int PlotAreaSizeChanges
            {
                get => _plotAreaSizeChanges;
                set => UpdateProperty(ref _plotAreaSizeChanges, value);
            }

            [Description("A summary of plot render cycles, during the last second the graph was active.\n\nRender Target Name: Execution time in milliseconds (Execution time per render cycle invocation)")]
            public string PlotRenderProfile
            {
                get => _plotRenderProfile;
                private set => UpdateProperty(ref _plotRenderProfile, value);
            }

            [Category("Render Calls Per Second")]
            [Description("The total number of render cycles for plot data that occurred this second.")]
            public int PlotRenderCalls
            {
                get => _plotRenderCalls;
                set => UpdateProperty(ref _plotRenderCalls, value);
            }

            [Description("The total number of plots using Raw data that were redrawn this second.")]
            public int PlotRenderCallsWithRawData
            {
                get => _plotRenderCallsWithRawData;
                set => UpdateProperty(ref _plotRenderCallsWithRawData, value);
            }

            [Description("The total number of plots using Relative data that were redrawn this second.")]
            public int PlotRenderCallsWithRelativeData
            {
                get => _plotRenderCallsWithRelativeData;
                set => UpdateProperty(ref _plotRenderCallsWithRelativeData, value);
            }

            [Description("The ActualRenderMode reported by the graph.")]
            public string RenderMode
            {
                get => _renderMode;
                set => UpdateProperty(ref _renderMode, value);
            }

            [Description("The total number of control events that have been recorded since logging began.")]
            public int TotalLoggedEvents
            {
                get => _totalLoggedEvents;
                set => UpdateProperty(ref _totalLoggedEvents, value);
            }

            [Description("The total amount of Working Set memory used by the whole process.")]
            public long WorkingSet
            {
                get => _workingSet;
                set => UpdateProperty(ref _workingSet, value);
            }

            /// <summary>
            /// Source properties that have sparklines, found by pairing each PointCollection
            /// property whose name ends in History with the property named without that suffix,
            /// such as FramesHistory with Frames. ShowHistory also ends in History but is a bool,
            /// so the type check leaves it out; Single throws if a history property has no source.
            /// </summary>
            private static PropertyInfo[] HistoryPropertySources => _historyProperties ??
                    (_historyProperties = Properties.Where(p => p.Name.EndsWith(HistorySuffix) && p.PropertyType == typeof(PointCollection))
                                                    .Select(hp =>
                                                    {
                                                        var sourcePropertyName = hp.Name.Substring(0, hp.Name.Length - HistorySuffix.Length);
                                                        return Properties.Single(p => p.Name == sourcePropertyName);
                                                    })
                                                    .ToArray());

            /// <summary>
            /// Auto property without change notification; Apply copies it from its target onto the
            /// instance it runs on.
            /// </summary>
            public bool ShowHistory { get; set; }

            /// <summary>
            /// History properties are stored in _histories under their own names through
            /// CallerMemberName; each getter returns null until that history exists.
            /// </summary>
            public PointCollection BufferAllocationHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection BufferReuseHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection ComponentChangeCallsHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection ComponentChildrenCountHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection ComponentPlotCountHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection ComponentRenderCallsHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection ComponentScaleCountHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection DataChangesHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection DataProcessedHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection FramesHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection LoggedEventsHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection OffScreenPlotsHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection PlotAreaSizeChangesHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection PlotRenderCallsHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection PlotRenderCallsWithRawDataHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public PointCollection PlotRenderCallsWithRelativeDataHistory
            {
                get => GetHistory();
                set => SetHistory(value);
            }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Creates the pair: the out parameter is the scratch instance, and the returned
            /// instance holds it as _parent so ClearProfiles on the displayed instance reaches the
            /// scratch.
            /// </summary>
            public static DiagnosticData Create(out DiagnosticData parent)
            {
                parent = new DiagnosticData(null);
                return new DiagnosticData(parent);
            }

            /// <summary>
            /// Only the instance without a parent clears anything: it takes its own write lock,
            /// replaces the issue list with a marker and drops all step timing.
            /// </summary>
            public void ClearProfiles()
            {
                if (_parent != null)
                {
                    _parent.ClearProfiles();
                    return;
                }

                SyncLock.EnterWriteLock();
                try
                {
                    ClearIssues();
                    ClearTiming();
                }
                finally
                {
                    SyncLock.ExitWriteLock();
                }
            }

            /// <summary>
            /// Records the latest total size of one data object, replacing any earlier entry for
            /// it.
            /// </summary>
            public void SetSize(object data, int size)
            {
                _dataSizes[data] = size;
            }

            /// <summary>
            /// Copies this instance's state onto target. ShowHistory first comes from target, and a
            /// change clears the histories here so they start over; the histories then take this
            /// second's values. When DataChanges, DataProcessed, PlotRenderCalls and
            /// ComponentRenderCalls sum above 0, DataTotalSamples and the profiles are recomputed,
            /// so in an idle second they keep their last values. Finally every property is copied.
            /// </summary>
            public void Apply(DiagnosticData target, ICollection<object> values)
            {
                if (ShowHistory != target.ShowHistory)
                {
                    ShowHistory = target.ShowHistory;
                    PrepareHistories();
                }

                UpdateHistories();

                if (DataChanges + DataProcessed + PlotRenderCalls + ComponentRenderCalls > 0)
                {
                    // values are the objects currently assigned to the graph; nulls and objects
                    // without a recorded size add nothing. For sizes {a: 100, b: 50} and values
                    // [a, c] the total is 100.
                    var dataTotal = values.Where(o => o != null && _dataSizes.ContainsKey(o)).Sum(v => _dataSizes[v]);
                    // When nothing matched by dictionary key but values is not empty, keys are
                    // matched again through values.Contains, which uses the collection's own
                    // equality instead of the dictionary's.
                    if (dataTotal == 0 && values.Count > 0)
                    {
                        dataTotal = _dataSizes.Where(kvp => values.Contains(kvp.Key)).Sum(kvp => kvp.Value);
                    }

                    DataTotalSamples = dataTotal;
                    SummarizeTimes();
                }

                ApplyProperties(target);
            }

            /// <summary>
            /// Zeroes the per-second counters and forgets data sizes; counts of children, plots and
            /// scales, logged events, frames and text values are kept.
            /// </summary>
            public void ResetCounters()
            {
                _dataSizes.Clear();
                ComponentChangeCalls = 0;
                ComponentRenderCalls = 0;
                DataChanges = 0;
                DataProcessed = 0;
                DataNewSamples = 0;

                // Pipeline
                BufferAllocation = 0;
                BufferAllocationSize = 0;
                BufferReuse = 0;
                BufferReuseSize = 0;

                // Render
                OffScreenPlots = 0;
                PlotRenderCalls = 0;
                PlotRenderCallsWithRawData = 0;
                PlotRenderCallsWithRelativeData = 0;
                PlotAreaSizeChanges = 0;
            }

            /// <summary>
            /// Debug text listing each property as Name=value separated by "; ", with summary,
            /// profile and history properties skipped and null shown as &lt;null&gt;.
            /// </summary>
            public override string ToString()
            {
                var builder = new StringBuilder($"{nameof(DiagnosticData)}");
                for (var p = 0; p < Properties.Length; p++)
                {
                    var property = Properties[p];
                    if (property.Name.EndsWith("Summary") || property.Name.EndsWith("Profile") || property.Name.EndsWith(HistorySuffix))
                    {
                        continue;
                    }

                    var value = property.GetValue(this);
                    builder.Append(p == 0 ? ':' : ';').Append(' ').Append(property.Name).Append('=').Append(value ?? "<null>");
                }

                return builder.ToString();
            }

            /// <summary>
            /// All public instance properties, cached; used by ApplyProperties, ToString and
            /// HistoryPropertySources.
            /// </summary>
            private static PropertyInfo[] Properties => _properties ?? (_properties = typeof(DiagnosticData).GetProperties());

            /// <summary>
            /// Which profile summary a timed step belongs to.
            /// </summary>
            private enum TimeCategory
            {
                Pipeline,
                PlotRender,
                ComponentRender,
            }

            private DiagnosticData(DiagnosticData parent)
            {
                _parent = parent;
            }

            /// <summary>
            /// Assigns and notifies only when EqualityComparer reports a difference, so copying an
            /// equal value in ApplyProperties raises no event.
            /// </summary>
            [NotifyPropertyChangedInvocator]
            private void UpdateProperty<T>(ref T backingField, T value, [CallerMemberName] string propertyName = null)
            {
                if (!EqualityComparer<T>.Default.Equals(backingField, value))
                {
                    backingField = value;
                    OnPropertyChanged(propertyName);
                }
            }

            [NotifyPropertyChangedInvocator]
            private void OnPropertyChanged([CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            /// <summary>
            /// Reflection copy of every property onto target. For a history, target's old
            /// collection is read before the assignment; after target takes this instance's
            /// collection, SwapHistoryBackingCollection updates the old one to match and gives it
            /// to this instance, so the two never hold the same collection after Apply.
            /// </summary>
            private void ApplyProperties(DiagnosticData target)
            {
                foreach (var property in Properties)
                {
                    var value = property.GetValue(this);
                    var valuePointCollection = value as PointCollection;
                    var oldValuePointCollection = valuePointCollection == null ? null : property.GetValue(target) as PointCollection;
                    property.SetValue(target, value);
                    if (valuePointCollection != null)
                    {
                        SwapHistoryBackingCollection(property, valuePointCollection, oldValuePointCollection);
                    }
                }
            }

            /// <summary>
            /// Clears all histories; the next UpdateHistory starts each one again from a flat line.
            /// </summary>
            private void PrepareHistories()
            {
                _histories.Clear();
            }

            private PointCollection GetHistory([CallerMemberName] string propertyName = null)
            {
                _histories.TryGetValue(propertyName, out var history);
                return history;
            }

            /// <summary>
            /// Stores the collection, null included, and raises PropertyChanged for the history
            /// property.
            /// </summary>
            private void SetHistory(PointCollection value, [CallerMemberName] string propertyName = null)
            {
                _histories[propertyName] = value;
                OnPropertyChanged(propertyName);
            }

            /// <summary>
            /// Adds this second's value of each source property to its history, only while
            /// ShowHistory is on; values pass through Convert.ToInt32.
            /// </summary>
            private void UpdateHistories()
            {
                if (!ShowHistory)
                {
                    return;
                }

                foreach (var source in HistoryPropertySources)
                {
                    var name = source.Name + HistorySuffix;
                    var value = Convert.ToInt32(source.GetValue(this), CultureInfo.CurrentCulture);
                    UpdateHistory(name, value);
                }
            }

            /// <summary>
            /// Scrolls one history by one bar. A history is created only when the first non-zero
            /// value arrives, as a flat line of 121 points: an anchor at (0,0), then two points at
            /// each X from 60 down to 1. Each update removes the last point and the two oldest
            /// points after the anchor, moves the anchor to the new first X at Y 0, and adds three
            /// points, so the count stays at 121.
            /// </summary>
            private void UpdateHistory(string propertyName, int value)
            {
                var found = _histories.TryGetValue(propertyName, out var history);
                if (!found && value == 0)
                {
                    return;
                }

                if (!found)
                {
                    // Create a 60 sample history collection that starts at Point(0d, 0d) but is otherwise flat.
                    // New points are appended to the history each second, and older points are removed to give the appearance of scrolling.
                    history = new PointCollection((HistorySize + HistoryStart) * HistoryPointsPerBar)
                              {
                                  default,
                              };
                    for (var i = 0; i < HistorySize; i++)
                    {
                        for (var h = 0; h < HistoryPointsPerBar; h++)
                        {
                            history.Add(new Point(HistorySize - i, 0));
                        }
                    }

                    _histories.Add(propertyName, history);
                }

                // Trace of the first update with value 5: the last (1,0) is removed, the two
                // (60,0) points go, the anchor becomes (59,0), and with prev at (1,0) the points
                // (1,-0.05), (0,-0.05) and (0,0) are added. The trailing baseline point is the one
                // removed next time, so each later bar steps from the previous bar's height at the
                // same X.
                history.RemoveAt(history.Count - 1);
                for (var h = 0; h < HistoryPointsPerBar; h++)
                {
                    history.RemoveAt(1);
                }

                history[0] = new Point(history[1].X, 0);

                var prev = history.Last();
                // X falls by one per update, so the newest bar has the smallest X; the polyline's
                // Stretch.Fill scales the bounds of all points to its cell.
                var y = value * HistoryDisplayFactor;
                history.Add(new Point(prev.X, y));
                history.Add(new Point(prev.X - 1, y));
                history.Add(new Point(prev.X - 1, 0));
            }

            /// <summary>
            /// Gives this instance a collection with the same points as sourceCollection without
            /// sharing target's. If target had none, a clone is used. Otherwise target's old
            /// collection is edited in place: it drops its last point, drops points after the
            /// anchor until its second point equals the source's, takes the source's anchor and
            /// appends the source's remaining points. After one regular update of 121 points it
            /// loses 1 + 2 points and gains the source's 3 newest, matching again.
            /// </summary>
            private void SwapHistoryBackingCollection(PropertyInfo property, PointCollection sourceCollection, PointCollection targetCollection)
            {
                if (targetCollection == null)
                {
                    targetCollection = sourceCollection.Clone();
                }
                else
                {
                    // Modifications are made to the existing point collection (to adopt the histories) to prevent any unanticipated changes to the reference (e.g. caching, binding path matching issues since PointCollection is a combined-mode freezable type)
                    targetCollection.RemoveAt(targetCollection.Count - 1);
                    while (targetCollection.Count > 1 && targetCollection[1] != sourceCollection[1])
                    {
                        targetCollection.RemoveAt(1);
                    }

                    targetCollection[0] = sourceCollection[0];
                    for (int i = targetCollection.Count; i < sourceCollection.Count; ++i)
                    {
                        targetCollection.Add(sourceCollection[i]);
                    }
                }

                property.SetValue(this, targetCollection);
            }

            /// <summary>
            /// Appends the message text as a new line of Issues; the first issue replaces null,
            /// which also makes the issue list visible.
            /// </summary>
            public void AddIssue(NILogMessage message)
            {
                var newIssue = message.ToString();
                if (Issues == null)
                {
                    Issues = newIssue;
                }
                else
                {
                    Issues = Issues + Environment.NewLine + newIssue;
                }
            }

            /// <summary>
            /// Existing issues are replaced by a marker rather than null, so the list stays visible
            /// and shows the marker; with no issues the value stays null and the list collapsed.
            /// </summary>
            private void ClearIssues()
            {
                if (Issues != null)
                {
                    Issues = "(issue history cleared)";
                }
            }

            /// <summary>
            /// Stores extra text for a step; when the step already holds a different text it
            /// becomes "|", so a step that reports two renderers shows "|" after its name.
            /// </summary>
            public void SetInfo(string step, string info)
            {
                if (_stepInfo.TryGetValue(step, out var previousInfo) && previousInfo != info)
                {
                    // There are multiple render contexts, so specify that direct behavior may be misleading.
                    info = "|";
                }

                _stepInfo[step] = info;
            }

            public void PipelineBegin(string step, DateTimeOffset start)
            {
                Begin(step, start, TimeCategory.Pipeline);
            }

            public void PlotRenderBegin(string step, DateTimeOffset start)
            {
                Begin(step, start, TimeCategory.PlotRender);
            }

            public void ComponentRenderBegin(string step, DateTimeOffset start)
            {
                Begin(step, start, TimeCategory.ComponentRender);
            }

            /// <summary>
            /// Registers a step on first sight with the next index and an empty total, or only
            /// records a new start for a known step. The category is fixed by the first call, and a
            /// second Begin before End replaces the earlier start.
            /// </summary>
            private void Begin(string step, DateTimeOffset start, TimeCategory category)
            {
                if (!_stepIds.TryGetValue(step, out var id))
                {
                    id = _stepIds.Count;
                    _stepIds.Add(step, id);
                    _categories.Add(category);
                    _starts.Add(start);
                    _times.Add(TimeSpan.Zero);
                    _counts.Add(0);
                }
                else
                {
                    _starts[id] = start;
                }
            }

            /// <summary>
            /// Adds the time since the step's last start to its total and counts one call; a step
            /// never begun, including any step after ClearTiming until its next Begin, is ignored.
            /// </summary>
            public void End(string step, DateTimeOffset stop)
            {
                if (_stepIds.TryGetValue(step, out var id))
                {
                    var start = _starts[id];
                    var elapsed = stop - start;
                    _times[id] += elapsed;
                    ++_counts[id];
                }
            }

            /// <summary>
            /// Drops all steps and step texts, so the summaries list only steps that run after the
            /// clear.
            /// </summary>
            private void ClearTiming()
            {
                _stepInfo.Clear();
                _stepIds.Clear();
                _categories.Clear();
                _starts.Clear();
                _times.Clear();
                _counts.Clear();

                // Ensures the profiles are summarized again on the next update.
                ComponentRenderCalls++;
            }

            /// <summary>
            /// Builds the three profile texts, one line per step: name, extra text, total
            /// milliseconds and milliseconds per call; 12.34 ms over 4 calls gives "Step:  12
            /// (3.1)". A count of 0 divides by 1. Totals and counts are then zeroed while steps
            /// stay registered, so a step that did not run shows 0 and (0.0).
            /// </summary>
            private void SummarizeTimes()
            {
                var pipeline = new StringBuilder();
                var plotRenders = new StringBuilder();
                var componentRenders = new StringBuilder();
                for (var id = 0; id < _times.Count; ++id)
                {
                    // The step name is found by scanning _stepIds for the index, a linear search
                    // for each step.
                    var step = _stepIds.First(kvp => kvp.Value == id).Key;
                    var total = _times[id].TotalMilliseconds;
                    var average = Math.Max(1, _counts[id]);
                    _stepInfo.TryGetValue(step, out var info);
                    StringBuilder destination;
                    switch (_categories[id])
                    {
                        case TimeCategory.Pipeline:
                            destination = pipeline;
                            break;
                        case TimeCategory.PlotRender:
                            destination = plotRenders;
                            break;
                        case TimeCategory.ComponentRender:
                            destination = componentRenders;
                            break;
                        default:
                            throw new InvalidOperationException("Invalid category.");
                    }

                    destination.Append(step).Append(info).AppendFormat(
                                       CultureInfo.InvariantCulture, ": {0,3:0} {1,6:(0.0)}", total, total / average)
                               .AppendLine();
                    _counts[id] = 0;
                    _times[id] = TimeSpan.Zero;
                }

                PipelineProfile = GetSummaryString(pipeline);
                PlotRenderProfile = GetSummaryString(plotRenders);
                ComponentRenderProfile = GetSummaryString(componentRenders);
            }

            /// <summary>
            /// Drops the final line break; a builder shorter than one line break, which means an
            /// empty one, gives "(no data)".
            /// </summary>
            private static string GetSummaryString(StringBuilder pipeline)
            {
                return pipeline.Length >= Environment.NewLine.Length
                           ? pipeline.ToString(0, pipeline.Length - Environment.NewLine.Length)
                           : "(no data)";
            }
        }

        /// <summary>
        /// Collects diagnostics for a graph from log messages and graph events.
        /// </summary>
        private sealed partial class Logger : NILoggerBase, IIndicateDisposed, IDisposable, INotifyPropertyChanged
        {
            /// <summary>Characters used to split step names from the attached metadata.</summary>
            private static readonly char[] StepSeparators = { ',', ':' };

            /// <summary>Temporary storage used to accumulate values between refreshes before being pushed into the target.</summary>
            private readonly DiagnosticData _scratch;

            /// <summary>
            /// The scratch instance's own SyncLock, kept as a field for the many lock sites below.
            /// </summary>
            private readonly ReaderWriterLockSlim _scratchLock;

            /// <summary>Fast lookup to see if a particular changed event for a plot is interesting.</summary>
            private static readonly HashSet<string> _observedProperties = new HashSet<string> { nameof(IPlot.Visibility) };
            /// <summary>
            /// Graph being observed; Dispose sets it to null after removing every handler.
            /// </summary>
            private LayeredGraph _graph;
            /// <summary>
            /// Registration from Start; null before Start and after Dispose, which is what
            /// IsDisposed reports.
            /// </summary>
            private ILoggerRegistration _registration;
            private FrameRateCalculator _frameRateCalculator;
            /// <summary>
            /// One helper per index of the graph's Data list, each observing the object at that
            /// index; the array only grows.
            /// </summary>
            private IValueObserverHelper[] _valueObserverHelpers;

            /// <summary>
            /// Factory that makes an IValueObserverHelper for a runtime data type from the two
            /// generic helper definitions; Make may return null, and then that slot has no helper.
            /// </summary>
            private static readonly IGenericMaker<Func<object, EventHandler<ObservedValueChangedEventArgs>, IValueObserverHelper>> _makeValueObserverHelper =
                GenericMemberUtility.CreateTypeMaker<object, EventHandler<ObservedValueChangedEventArgs>, IValueObserverHelper>(
                    typeof(ValueObserverHelper<,>), typeof(ValueDecomposeHelper<,>));

            /// <summary>
            /// Shared by every Logger in the process: while it is set, every log message is
            /// recorded into it, and its presence is what EnablePersistedLogging reports.
            /// </summary>
            private static PersistentLogger _staticLogger;

            private string _saveDirectory;

            /// <summary>
            /// Starts collapsed; set to Visible when persisted logging is already on at
            /// construction or is turned on.
            /// </summary>
            private Visibility _loggingSectionVisibility = Visibility.Collapsed;

            /// <summary>
            /// Creates the scratch and displayed DiagnosticData pair, defaults SaveDirectory to the
            /// user's documents folder (SpecialFolder.Personal), starts frame counting, and
            /// subscribes to the graph's data, visibility, children, plot and scale events. The
            /// final four calls run the handlers once by hand with null arguments to seed counts
            /// and observers, which also counts one data change and three component changes.
            /// </summary>
            private Logger(LayeredGraph graph)
            {
                _graph = graph;
                Diagnostics = DiagnosticData.Create(out _scratch);
                _scratchLock = _scratch.SyncLock;
                SaveDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (EnablePersistedLogging)
                {
                    LoggingSectionVisibility = Visibility.Visible;
                }

                _frameRateCalculator = new FrameRateCalculator();
                _frameRateCalculator.Report += OnFrameRateReported;
                _frameRateCalculator.Start();

                _graph.DataProcessed += OnGraphDataProcessed;
                _graph.IsVisibleChanged += OnGraphIsVisibleChanged;
                _graph.Data.CollectionChanging += OnGraphDataChanging;
                ((INotifyCollectionChanged)_graph.Children).CollectionChanged += OnChildrenChanged;
                ((INotifyCollectionChanged)_graph.AllPlots).CollectionChanged += OnAllPlotsChanged;
                ((INotifyCollectionChanged)_graph.AllScales).CollectionChanged += OnAllScalesChanged;

                OnGraphDataChanging(_graph, null);
                OnChildrenChanged(_graph.Children, null);
                OnAllPlotsChanged(_graph.AllPlots, null);
                OnAllScalesChanged(_graph.AllScales, null);
            }

            public DiagnosticData Diagnostics { get; }

            /// <summary>
            /// Registers for messages at Trace level only after construction, so LogCore never runs
            /// on a partly built Logger.
            /// </summary>
            public static Logger Start(LayeredGraph graph)
            {
                var log = new Logger(graph);
                log._registration = NILoggerBase.Register(log, NILogMessageLevel.Trace);
                return log;
            }

            /// <summary>
            /// Frame counting pauses while the graph is hidden and resumes when it is shown; Start
            /// and Stop ignore repeated calls.
            /// </summary>
            private void OnGraphIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                if ((bool)e.NewValue)
                {
                    _frameRateCalculator.Start();
                }
                else
                {
                    _frameRateCalculator.Stop();
                }
            }

            /// <summary>
            /// Volatile reads and writes so each thread sees the latest assignment of the shared
            /// instance.
            /// </summary>
            private static PersistentLogger StaticLogger
            {
                get => Volatile.Read(ref _staticLogger);
                set => Volatile.Write(ref _staticLogger, value);
            }

            /// <summary>
            /// Number of recorded events, 0 while persisted logging is off.
            /// </summary>
            private static int RecordedEventsCount => StaticLogger?.Count ?? 0;

            /// <summary>
            /// Turning it on creates the shared PersistentLogger and shows the logging section.
            /// Turning it off clears the shared reference, then saves the recorded events to
            /// SaveDirectory, and the using block disposes the old logger, ending its registration.
            /// When turning on, the using holds null and disposes nothing; either way
            /// PropertyChanged is raised afterwards.
            /// </summary>
            public bool EnablePersistedLogging
            {
                get => StaticLogger != null;
                set
                {
                    if (value == EnablePersistedLogging)
                    {
                        return;
                    }

                    using (var staticLogger = StaticLogger)
                    {
                        if (staticLogger == null)
                        {
                            StaticLogger = new PersistentLogger();
                            LoggingSectionVisibility = Visibility.Visible;
                        }
                        else
                        {
                            StaticLogger = null;
                            staticLogger.SaveRecordedEvents(SaveDirectory);
                        }
                    }

                    OnPropertyChanged();
                }
            }

            /// <summary>
            /// Raises PropertyChanged on every assignment, even of an equal value.
            /// </summary>
            public Visibility LoggingSectionVisibility
            {
                get => _loggingSectionVisibility;
                private set
                {
                    _loggingSectionVisibility = value;
                    OnPropertyChanged();
                }
            }

            public string SaveDirectory
            {
                get => _saveDirectory;
                set
                {
                    _saveDirectory = value;
                    OnPropertyChanged();
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public bool IsDisposed => _registration == null;

            /// <summary>
            /// Ends the log registration, disposes the data helpers and the frame rate calculator,
            /// and removes every handler the constructor and UpdateObserverEvents attached. Each
            /// part is skipped once released, so a second call does nothing. The shared
            /// PersistentLogger is left alone, so recording continues.
            /// </summary>
            public void Dispose()
            {
                ((IDisposable)_registration)?.Dispose();
                _registration = null;
                if (_valueObserverHelpers != null)
                {
                    _valueObserverHelpers.SafeForEach(h => h?.Dispose());
                    _valueObserverHelpers = null;
                }

                if (_frameRateCalculator != null)
                {
                    _frameRateCalculator.Report -= OnFrameRateReported;
                    _frameRateCalculator.Dispose();
                    _frameRateCalculator = null;
                }

                if (_graph != null)
                {
                    foreach (IGraphComponentObserver item in (IList)_graph.AllPlots)
                    {
                        item.Change -= OnObserverChanged;
                    }

                    foreach (IGraphComponentObserver item in (IList)_graph.AllScales)
                    {
                        item.Change -= OnObserverChanged;
                    }

                    ((INotifyCollectionChanged)_graph.AllScales).CollectionChanged -= OnAllScalesChanged;
                    ((INotifyCollectionChanged)_graph.AllPlots).CollectionChanged -= OnAllPlotsChanged;
                    ((INotifyCollectionChanged)_graph.Children).CollectionChanged -= OnChildrenChanged;
                    _graph.Data.CollectionChanging -= OnGraphDataChanging;
                    _graph.IsVisibleChanged -= OnGraphIsVisibleChanged;
                    _graph.DataProcessed -= OnGraphDataProcessed;
                    _graph = null;
                }
            }

            [NotifyPropertyChangedInvocator]
            private void OnPropertyChanged([CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            /// <summary>
            /// Parses the size from the last space-separated token of a pool message, dropping
            /// trailing periods and commas: a message ending in " 4,096." gives 4096. A token that
            /// is not an integer makes int.Parse throw.
            /// </summary>
            private static int ParseSize(string message)
            {
                var lastSpace = message.LastIndexOf(' ');
                var number = message.Substring(1 + lastSpace).TrimEnd('.');
                return int.Parse(number.Replace(",", string.Empty), CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// Routes each message by category to the parser that turns it into scratch counters or
            /// timings; raster and vector render target categories match by prefix and render area
            /// categories by suffix. Independently of category, every message at Warning level or
            /// above is added to the issue list.
            /// </summary>
            protected override void LogCore(NILogMessage message)
            {
                switch (message.Category)
                {
                    case "Array Buffer Pool":
                        ProcessBufferMessage(message.Message, message.Level);
                        break;
                    case "Pipeline.Invoke":
                        ProcessPipelineMessage(message.Message, message.TimeStamp);
                        break;
                    case "Plot Renderer":
                        ProcessPlotRenderMessage(message.Message, message.Level);
                        break;
                    case "Data Culling":
                        ProcessDataCullingMessage(message.Message);
                        break;
                    default:
                        if (message.Category.OrdinalStartsWith("IRasterRenderTarget ["))
                        {
                            ProcessHardwareRenderMessage(message.Category, message.Message, message.TimeStamp);
                        }
                        else if (message.Category.OrdinalStartsWith("IVectorRenderTarget"))
                        {
                            ProcessVectorRenderMessage(message.Category, message.Message, message.TimeStamp);
                        }
                        else if (message.Category.OrdinalEndsWith("Plots Render Area"))
                        {
                            ProcessRenderAreaMessage(message.Message);
                        }

                        break;
                }

                if (message.Level >= NILogMessageLevel.Warning)
                {
                    // A write lock is used while the scratch instance is being changed, so
                    // logging threads update it one at a time.
                    _scratchLock.EnterWriteLock();
                    try
                    {
                        _scratch.AddIssue(message);
                    }
                    finally
                    {
                        _scratchLock.ExitWriteLock();
                    }
                }
            }

            /// <summary>
            /// Only Debug messages count. "Allocating" messages below 1024 samples are ignored,
            /// while "Found" messages count as reuse at any size.
            /// </summary>
            private void ProcessBufferMessage(string message, NILogMessageLevel level)
            {
                if (level != NILogMessageLevel.Debug)
                {
                    return;
                }

                if (message.StartsWith("Allocating"))
                {
                    var size = ParseSize(message);
                    if (size >= 1024)
                    {
                        _scratchLock.EnterWriteLock();
                        try
                        {
                            ++_scratch.BufferAllocation;
                            _scratch.BufferAllocationSize += size;
                        }
                        finally
                        {
                            _scratchLock.ExitWriteLock();
                        }
                    }
                }
                else if (message.StartsWith("Found"))
                {
                    var size = ParseSize(message);
                    _scratchLock.EnterWriteLock();
                    try
                    {
                        ++_scratch.BufferReuse;
                        _scratch.BufferReuseSize += size;
                    }
                    finally
                    {
                        _scratchLock.ExitWriteLock();
                    }
                }
            }

            /// <summary>
            /// Turns a pipeline invoke message into the begin or end of a timed step. The text
            /// after the first ']', or the whole message when there is none, starts with a marker:
            /// '◸' begins the step and any other character ends it. The step name runs from index
            /// 2, after the marker and a space, up to the first ',' or ':'.
            /// </summary>
            private void ProcessPipelineMessage(string message, DateTimeOffset time)
            {
                var start = 1 + message.IndexOf(']');
                var method = message.Substring(start).TrimStart();
                var isStart = method[0] == '◸';
                var nextSeparator = method.IndexOfAny(StepSeparators);
                // Without a separator the name runs to the end of the text.
                if (nextSeparator < 0)
                {
                    nextSeparator = method.Length;
                }

                // E.g. '◸ Uncorrelate Sequence, Callers' becomes 'Uncorrelate'
                var step = method.Substring(2, nextSeparator - 2)
                                 .Replace(" Sequence", string.Empty)
                                 .Replace(" Group", string.Empty)
                                 .Replace("Background Work", "Σ(Background)")
                                 .Replace("Process", "Σ(Process)")
                                 .Replace("Remap", "Σ(Remap)");

                if (char.IsDigit(step, step.Length - 1))
                {
                    // Skip sequence steps, since they are duplicative of child steps.
                    return;
                }

                _scratchLock.EnterWriteLock();
                try
                {
                    if (isStart)
                    {
                        _scratch.PipelineBegin(step, time);
                    }
                    else
                    {
                        _scratch.End(step, time);
                    }
                }
                finally
                {
                    _scratchLock.ExitWriteLock();
                }
            }

            /// <summary>
            /// Only Trace messages count; standard rendering counts as relative-data rendering and
            /// raw data rendering attempts as raw-data rendering.
            /// </summary>
            private void ProcessPlotRenderMessage(string message, NILogMessageLevel level)
            {
                if (level != NILogMessageLevel.Trace)
                {
                    return;
                }

                if (message.StartsWith("Performing standard rendering"))
                {
                    _scratchLock.EnterWriteLock();
                    try
                    {
                        ++_scratch.PlotRenderCallsWithRelativeData;
                    }
                    finally
                    {
                        _scratchLock.ExitWriteLock();
                    }
                }
                else if (message.StartsWith("Attempting raw data rendering"))
                {
                    _scratchLock.EnterWriteLock();
                    try
                    {
                        ++_scratch.PlotRenderCallsWithRawData;
                    }
                    finally
                    {
                        _scratchLock.ExitWriteLock();
                    }
                }
            }

            /// <summary>
            /// Counts one off-screen plot per culling message of the form "All data for plot … is
            /// out of range.".
            /// </summary>
            private void ProcessDataCullingMessage(string message)
            {
                if (message.OrdinalStartsWith("All data for plot ") && message.OrdinalEndsWith(" is out of range."))
                {
                    _scratchLock.EnterWriteLock();
                    try
                    {
                        ++_scratch.OffScreenPlots;
                    }
                    finally
                    {
                        _scratchLock.ExitWriteLock();
                    }
                }
            }

            /// <summary>
            /// Raster target messages: draw cycle start and end time the category as a plot-render
            /// step, and each start counts one render call, so every target category gets its own
            /// profile line. A size change is parsed with Size.Parse, counted, and stored as
            /// width×height with up to two decimals, so "640.5,480" becomes 640.5×480.
            /// </summary>
            private void ProcessHardwareRenderMessage(string category, string message, DateTimeOffset time)
            {
                bool? begin = null;
                switch (message)
                {
                    case "Draw cycle starting":
                        begin = true;
                        break;
                    case "Draw cycle ended":
                        begin = false;
                        break;
                    default:
                        if (message.StartsWith("Size changed to "))
                        {
                            var size = Size.Parse(message.Substring("Size changed to ".Length));
                            var formatted =
                                string.Format(CultureInfo.CurrentCulture, "{0:0.##}×{1:0.##}", size.Width, size.Height);
                            _scratchLock.EnterWriteLock();
                            try
                            {
                                ++_scratch.PlotAreaSizeChanges;
                                _scratch.PlotAreaSize = formatted;
                            }
                            finally
                            {
                                _scratchLock.ExitWriteLock();
                            }
                        }

                        break;
                }

                if (begin != null)
                {
                    _scratchLock.EnterWriteLock();
                    try
                    {
                        if (begin.Value)
                        {
                            ++_scratch.PlotRenderCalls;
                            _scratch.PlotRenderBegin(category, time);
                        }
                        else
                        {
                            _scratch.End(category, time);
                        }
                    }
                    finally
                    {
                        _scratchLock.ExitWriteLock();
                    }
                }
            }

            /// <summary>
            /// Vector target messages, matched with their trailing period, time the category as a
            /// component-render step, and each start counts one component render call; other
            /// messages are ignored.
            /// </summary>
            private void ProcessVectorRenderMessage(string category, string message, DateTimeOffset time)
            {
                bool? begin;
                switch (message)
                {
                    case "Draw cycle starting.":
                        begin = true;
                        break;
                    case "Draw cycle ended.":
                        begin = false;
                        break;
                    default:
                        begin = null;
                        break;
                }

                if (begin != null)
                {
                    _scratchLock.EnterWriteLock();
                    try
                    {
                        if (begin.Value)
                        {
                            ++_scratch.ComponentRenderCalls;
                            _scratch.ComponentRenderBegin(category, time);
                        }
                        else
                        {
                            _scratch.End(category, time);
                        }
                    }
                    finally
                    {
                        _scratchLock.ExitWriteLock();
                    }
                }
            }

            /// <summary>
            /// Parses "Rendering '&lt;renderer&gt;' to '&lt;target&gt;…" messages into step text.
            /// The target runs from after "' to '" to the next ':' or quote with "Wrapped "
            /// removed; the renderer is the run of letters and digits after the first quote, at
            /// least one character, with "Renderer" removed. For "Rendering 'FooRenderer' to
            /// 'Wrapped Area: x'" the step Area gets " = Foo".
            /// </summary>
            private void ProcessRenderAreaMessage(string message)
            {
                if (!message.OrdinalStartsWith("Rendering '"))
                {
                    return;
                }

                var from = message.IndexOf("' to '", StringComparison.Ordinal);
                var to = from + "' to '".Length;
                var terminator = message.IndexOfAny(new[] { ':', '\'' }, to);
                var detail = message.Substring(to, terminator - to).Replace("Wrapped ", string.Empty);

                var rendererStart = "Rendering '".Length;
                var rendererEnd = 1 + rendererStart;
                for (; rendererEnd < from && char.IsLetterOrDigit(message, rendererEnd); ++rendererEnd)
                {
                }

                var renderer = message.Substring(rendererStart, rendererEnd - rendererStart).Replace("Renderer", string.Empty);

                _scratchLock.EnterWriteLock();
                try
                {
                    _scratch.SetInfo(detail, " = " + renderer);
                }
                finally
                {
                    _scratchLock.ExitWriteLock();
                }
            }

            /// <summary>
            /// A change to Children counts as one component change, takes the new count from the
            /// sender and clears the children summary.
            /// </summary>
            private void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                _scratchLock.EnterWriteLock();
                try
                {
                    ++_scratch.ComponentChangeCalls;
                    _scratch.ComponentChildrenCount = ((IList)sender).Count;
                    _scratch.ComponentChildrenSummary = null;
                }
                finally
                {
                    _scratchLock.ExitWriteLock();
                }
            }

            /// <summary>
            /// Moves Change handlers along with the plot list before counting the change and
            /// refreshing the plot count; the plot summary is cleared.
            /// </summary>
            private void OnAllPlotsChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                UpdateObserverEvents(sender, e);
                _scratchLock.EnterWriteLock();
                try
                {
                    ++_scratch.ComponentChangeCalls;
                    _scratch.ComponentPlotCount = ((IList)sender).Count;
                    _scratch.ComponentPlotsSummary = null;
                }
                finally
                {
                    _scratchLock.ExitWriteLock();
                }
            }

            /// <summary>
            /// Same as OnAllPlotsChanged, for the scale list and its summary.
            /// </summary>
            private void OnAllScalesChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                UpdateObserverEvents(sender, e);
                _scratchLock.EnterWriteLock();
                try
                {
                    ++_scratch.ComponentChangeCalls;
                    _scratch.ComponentScaleCount = ((IList)sender).Count;
                    _scratch.ComponentScalesSummary = null;
                }
                finally
                {
                    _scratchLock.ExitWriteLock();
                }
            }

            /// <summary>
            /// Moves Change subscriptions: removed items lose the handler and added items get it.
            /// With a null argument, as in the constructor's seeding call, every current item of
            /// the sender is subscribed.
            /// </summary>
            private void UpdateObserverEvents(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (e?.OldItems != null)
                {
                    foreach (IGraphComponentObserver item in e.OldItems)
                    {
                        item.Change -= OnObserverChanged;
                    }
                }

                var list = e == null ? (IList)sender : e.NewItems;
                if (list != null)
                {
                    foreach (IGraphComponentObserver item in list)
                    {
                        item.Change += OnObserverChanged;
                    }
                }
            }

            /// <summary>
            /// Prepares summary information for data changes to interesting plot properties.
            /// </summary>
            private void OnObserverChanged(object sender, ObservedChangeEventArgs e)
            {
                // Only property changes on a component whose member name is in _observedProperties
                // (Visibility) count, each as one component change that clears both the plot and
                // scale summaries.
                if (e.Source != ObservedChangeSource.ComponentProperty || !_observedProperties.Contains(e.MemberName))
                {
                    return;
                }

                _scratchLock.EnterWriteLock();
                try
                {
                    ++_scratch.ComponentChangeCalls;
                    _scratch.ComponentPlotsSummary = null;
                    _scratch.ComponentScalesSummary = null;
                }
                finally
                {
                    _scratchLock.ExitWriteLock();
                }
            }

            /// <summary>
            /// Short renderer name: a group becomes its members' names joined by + in parentheses,
            /// recursively, and any other renderer loses "PlotRenderer" from its type name, so a
            /// group of FooPlotRenderer and BarPlotRenderer gives (Foo+Bar).
            /// </summary>
            private static string SummarizeRenderer(PlotRenderer renderer)
            {
                if (renderer is PlotRendererGroup group)
                {
                    return $"({string.Join("+", group.PlotRenderers.Select(SummarizeRenderer))})";
                }

                return renderer.GetType().Name.Replace("PlotRenderer", string.Empty);
            }

            /// <summary>
            /// A child is summarized by the display name of its type.
            /// </summary>
            private static string SummarizeChild(object child)
            {
                return child.GetType().GetDisplayName();
            }

            /// <summary>
            /// The component is a plot observer that proxies the plot. A renderable plot is
            /// described by its actual renderer, any other by its type name, and a plot that is not
            /// visible gets the first letter of its Visibility, so Hidden adds " [-H]" and
            /// Collapsed " [-C]".
            /// </summary>
            private static string SummarizePlot(object component)
            {
                var plot = ((IProxy<IPlot>)(IPlotObserver)component).Value;
                var renderer = plot as IRenderablePlot;
                var summary = renderer == null ? plot.GetType().GetDisplayName() : SummarizeRenderer(renderer.ActualRenderer);
                if (plot.Visibility != Visibility.Visible)
                {
                    summary += $" [-{plot.Visibility.ToString().Substring(0, 1)}]";
                }

                return summary;
            }

            /// <summary>
            /// Scale summary: the type name; for a cartesian axis the first letter of its
            /// orientation, plus " as " and the first letter of the observer's actual orientation
            /// when that differs, then its adjuster; for a colour scale its marker values joined by
            /// commas and its adjuster; and the same visibility suffix as plots.
            /// </summary>
            private static string SummarizeScale(object component)
            {
                var observer = (IScaleObserver)component;
                var scale = ((IProxy<IScale>)observer).Value;
                var summary = scale.GetType().GetDisplayName();
                var cartesianAxis = scale as ICartesianAxis;
                if (cartesianAxis != null)
                {
                    var orientation = cartesianAxis.Orientation.ToString().Substring(0, 1);
                    var actualOrientation = (observer as CartesianScaleObserver)?.ActualOrientation;
                    if (actualOrientation != null && actualOrientation != cartesianAxis.Orientation)
                    {
                        orientation += " as " + actualOrientation.ToString().Substring(0, 1);
                    }

                    summary += $" ({orientation}) {cartesianAxis.Adjuster}";
                }

                var colorScale = scale as IColorScale;
                if (colorScale != null)
                {
                    var markers = string.Join(",", colorScale.Markers.Select(m => m.Value));
                    summary += $" ({markers}) {colorScale.Adjuster}";
                }

                if (scale.Visibility != Visibility.Visible)
                {
                    summary += $" [-{scale.Visibility.ToString().Substring(0, 1)}]";
                }

                return summary;
            }

            /// <summary>
            /// Each DataProcessed event counts as one; the event arguments are not read.
            /// </summary>
            private void OnGraphDataProcessed(object sender, DataProcessedEventArgs e)
            {
                _scratchLock.EnterWriteLock();
                try
                {
                    ++_scratch.DataProcessed;
                }
                finally
                {
                    _scratchLock.ExitWriteLock();
                }
            }

            private void OnGraphDataChanging(object sender, NotifyCollectionChangingEventArgs e)
            {
                // Incremented now because the change may be long-running due to asynchronous processing.
                _scratchLock.EnterWriteLock();
                try
                {
                    ++_scratch.DataChanges;
                    _scratch.DataSourceSummary = null;
                }
                finally
                {
                    _scratchLock.ExitWriteLock();
                }

                if (e == null)
                {
                    // There is no associated deferred processing task upon initialization (in the constructor).
                    UpdateDataObservers();
                    return;
                }

                // Enable observing buffer changes to new data.
                // Queues the action to execute after the change has completed; observers are updated in the completion callback.
                e.AddChangeCompleteCallback(UpdateDataObservers);
            }

            /// <summary>
            /// Counts samples from one change of an observed data object; an empty change, or one
            /// whose first buffer is empty, is ignored. Timestamp and index buffers are left out of
            /// the counts, and every buffer is disposed after reading, counted or not. Then one
            /// data change is counted, the new samples added, the object's size recorded with
            /// sender as the key, and the data summary cleared.
            /// </summary>
            private void OnObservedValueChanged(object sender, ObservedValueChangedEventArgs e)
            {
                if (e.Buffers.Count == 0 || e.Buffers[0].Size == 0)
                {
                    return;
                }

                var samples = 0;
                var size = 0;
                foreach (var buffer in e.Buffers)
                {
                    // There is no need to count new timestamps or indices, and determining the size of collections adds a noticeable cost.
                    if (buffer.DataType != typeof(DateTime) && buffer.DataType != typeof(PrecisionDateTime)
                                                            && !buffer.Traits.Contains(IndexBufferTrait.Instance))
                    {
                        // Use the new samples count reported by the buffer, if any.
                        var newSamples = (int?)NamedValueTrait.GetNamedValue(buffer.Traits, TraitScope.BufferScope, "New Samples Count") ?? buffer.Size;

                        var asEnumerable = ((IEnumerable)buffer).Cast<object>();
                        int bufferSamples;
                        int bufferSize;
                        if (asEnumerable.First() is ICollection)
                        {
                            // For buffers holding collections, the new samples should already be flattened, but the size must be derived from actual buffer content.
                            var indexOfFirstNewSample = buffer.Size - newSamples;
                            // With 5 collections of 100 items each and newSamples 2, the last two
                            // collections give samples 200 and the size is 500.
                            bufferSamples = asEnumerable.Skip(indexOfFirstNewSample).OfType<ICollection>().Sum(c => c.Count);
                            bufferSize = bufferSamples + asEnumerable.Take(indexOfFirstNewSample).OfType<ICollection>().Sum(c => c.Count);
                        }
                        else
                        {
                            bufferSamples = newSamples;
                            bufferSize = buffer.Size;
                        }

                        samples += bufferSamples;
                        size += bufferSize;
                    }

                    ((IDisposable)buffer).Dispose();
                }

                _scratchLock.EnterWriteLock();
                try
                {
                    ++_scratch.DataChanges;
                    _scratch.DataNewSamples += samples;
                    _scratch.SetSize(sender, size);
                    _scratch.DataSourceSummary = null;
                }
                finally
                {
                    _scratchLock.ExitWriteLock();
                }
            }

            /// <summary>
            /// Summary of the graph's data: DataSource alone is tried first, then the Data list,
            /// then "(no data)".
            /// </summary>
            private static string SummarizeGraphDataSource(LayeredGraph graph)
            {
                // Single data source is more generic: Allow for the possibility of data being coerced to the graph via DataSource and not set directly.
                return SummarizeDataSource(graph.DataSource) ?? SummarizeDataSources(graph.Data) ?? "(no data)";
            }

            /// <summary>
            /// Uses the given text unless it is null or equals the type's own ToString, in which
            /// case the type's display name is used.
            /// </summary>
            private static string CategorizeDataType(Type type, string possibleCategorization = null)
            {
                return possibleCategorization == null || possibleCategorization == type.ToString() ? type.GetDisplayName() : possibleCategorization;
            }

            /// <summary>
            /// An array is shown as its element type's display name and the length of each
            /// dimension, so a 2 by 3 array gives Name[2,3]; any other object by its ToString text
            /// when that differs from the type name. Null gives null.
            /// </summary>
            private static string SummarizeDataSource(object dataSource)
            {
                if (dataSource == null)
                {
                    return null;
                }

                string data;
                if (dataSource is Array array)
                {
                    var dimensions = string.Join(",", Enumerable.Range(0, array.Rank).Select(array.GetLength));
                    var elementType = array.GetType().GetElementType();
                    data = $"{CategorizeDataType(elementType)}[{dimensions}]";
                }
                else
                {
                    var typename = CategorizeDataType(dataSource.GetType(), dataSource.ToString());
                    data = $"{typename}";
                }

                return data;
            }

            /// <summary>
            /// Summary of a data list. Small, the default, keeps one distinct summary with its
            /// repeat count and turns anything more into "(many)"; allowMultiple gives one numbered
            /// line per item instead.
            /// </summary>
            private static string SummarizeDataSources(IList dataSources, bool allowMultiple = false)
            {
                return SummarizeItems(dataSources, SummarizeDataSource, allowMultiple ? SummaryKind.Individual : SummaryKind.Small);
            }

            /// <summary>
            /// Collapses runs of equal summaries into one entry with ×n. The loop runs one step
            /// past the end with an empty sentinel so the last run's count is written, and null
            /// summaries are skipped without breaking a run: A, A, B gives "A ×2, B". Small turns
            /// more than one entry into "(many)"; Individual prefixes "[i] ", so entries never
            /// repeat, and joins them with newlines. An empty list gives "(none)" for Multiple and
            /// null otherwise.
            /// </summary>
            private static string SummarizeItems(IList items, Func<object, string> getSummary, SummaryKind kind)
            {
                if (items.Count == 0)
                {
                    return kind == SummaryKind.Multiple ? "(none)" : null;
                }

                var summaries = new List<string>();
                var repeats = 0;
                for (var i = 0; i <= items.Count; i++)
                {
                    var summary = i == items.Count ? string.Empty : getSummary(items[i]);
                    if (summary == null)
                    {
                        continue;
                    }

                    if (kind == SummaryKind.Individual)
                    {
                        summary = string.Format("[{0}] {1}", i, summary);
                    }

                    var last = summaries.Count - 1;
                    if (i < items.Count && last >= 0 && summary == summaries[last])
                    {
                        repeats++;
                    }
                    else
                    {
                        if (repeats > 1)
                        {
                            summaries[last] = summaries[last] + " ×" + repeats;
                        }

                        if (i < items.Count)
                        {
                            repeats = 1;
                            summaries.Add(summary);
                        }
                    }
                }

                if (kind == SummaryKind.Small && summaries.Count > 1)
                {
                    summaries.Clear();
                    summaries.Add("(many)");
                }

                return summaries.Count == 0 ? null : string.Join(kind == SummaryKind.Individual ? Environment.NewLine : ", ", summaries);
            }

            /// <summary>
            /// Keeps the helper when it accepts the new data; otherwise disposes it and makes one
            /// for the data's runtime type, or for object when data is null. A null from the
            /// factory leaves the slot empty.
            /// </summary>
            private static void UpdateDataObserver(
                object data,
                EventHandler<ObservedValueChangedEventArgs> handler,
                ref IValueObserverHelper valueObserverHelper)
            {
                if (valueObserverHelper == null || !valueObserverHelper.TryUpdateValue(data))
                {
                    valueObserverHelper?.Dispose();
                    var type = data?.GetType() ?? typeof(object);
                    valueObserverHelper = _makeValueObserverHelper.Make(type)?.Invoke(data, handler);
                }
            }

            /// <summary>
            /// Matches helpers to the graph's Data by index. The array grows to the larger of its
            /// length and the data count and never shrinks; slots past the count are given null,
            /// which both helper kinds accept. With 3 helpers and 1 data item, slots 1 and 2 are
            /// updated with null.
            /// </summary>
            private void UpdateDataObservers()
            {
                var count = _graph.Data.Count;
                var max = Math.Max(_valueObserverHelpers?.Length ?? 0, count);
                Array.Resize(ref _valueObserverHelpers, max);
                for (var i = 0; i < max; ++i)
                {
                    UpdateDataObserver(i < count ? _graph.Data[i] : null, OnObservedValueChanged, ref _valueObserverHelpers[i]);
                }
            }

            /// <summary>
            /// Observes one data object; TryUpdateValue returns false when the new object is of a
            /// type the helper cannot take, which makes the caller replace the helper.
            /// </summary>
            private interface IValueObserverHelper : IDisposable
            {
                bool TryUpdateValue(object data);
            }

            /// <summary>
            /// Helper for data types whose operations support observation; changes are forwarded to
            /// the handler with the observed value as sender.
            /// </summary>
            private sealed class ValueObserverHelper<TData, TOperations> : IValueObserverHelper
                where TData : class where TOperations : struct, IDataTypeDescriptor<TData>, IOpObservable<TData>
            {
                private EventHandler<ObservedValueChangedEventArgs> _handler;

                private IValueObserver<TData> _observer;

                /// <summary>
                /// Assigns the new value cast to TData; null is accepted, and a non-null value of
                /// another type gives false.
                /// </summary>
                public bool TryUpdateValue(object data)
                {
                    _observer.ObservedValue = data as TData;
                    return data == null || _observer.ObservedValue != null;
                }

                public void Dispose()
                {
                    var observer = _observer;
                    if (observer != null)
                    {
                        observer.ObservedValueChanged -= OnObservedValueChanged;
                        observer.ObservedValue = null;

                        _observer = null;
                        _handler = null;
                    }
                }

                private void OnObservedValueChanged(object sender, ObservedValueChangedEventArgs e)
                {
                    _handler(_observer.ObservedValue, e);
                }
            }

            /// <summary>
            /// Helper for multi-sample types without change observation: each accepted non-null
            /// value is decomposed at once into buffers and reported to the handler as one change,
            /// so assigning a value counts all its samples once. The constructor reports the
            /// initial value the same way.
            /// </summary>
            private sealed class ValueDecomposeHelper<TData, TOperations> : IValueObserverHelper
                where TData : class where TOperations : struct, IDataTypeDescriptor<TData>, IOpMultiSample<TData>
            {
                private EventHandler<ObservedValueChangedEventArgs> _handler;

                public ValueDecomposeHelper(TData value, EventHandler<ObservedValueChangedEventArgs> handler)
                {
                    _handler = handler;
                    TryUpdateValue(value);
                }

                public bool TryUpdateValue(object data)
                {
                    var value = data as TData;
                    if (value != null)
                    {
                        var operations = default(TOperations);
                        _handler(value, new ObservedValueChangedEventArgs(operations.Decompose(value, null)));
                    }

                    return data == null || value != null;
                }

                public void Dispose()
                {
                    _handler = null;
                }
            }

            /// <summary>
            /// How SummarizeItems reports a list: Small allows one distinct entry, Multiple lists
            /// every distinct run, and Individual numbers each item on its own line.
            /// </summary>
            private enum SummaryKind
            {
                Small,
                Multiple,
                Individual,
            }

            /// <summary>
            /// Records every log message from Trace upward as a formatted line until disposed, and
            /// writes the lines to a file on request.
            /// </summary>
            private sealed class PersistentLogger : NILoggerBase, IIndicateDisposed, IDisposable
            {
                private readonly LazyMap<int, int> _ordinalThreadIds;

                private readonly ConcurrentQueue<string> _recordedEvents = new ConcurrentQueue<string>();

                private ILoggerRegistration _registration;

                public PersistentLogger()
                {
                    // The factory returns the map's current count as the number for a thread id
                    // not seen before, so threads are numbered by first appearance rather than by
                    // managed id.
                    _ordinalThreadIds = new LazyMap<int, int>(_ => _ordinalThreadIds.CurrentCount);
                    _registration = Register(this, NILogMessageLevel.Trace);
                }

                public int Count => _recordedEvents.Count;

                public bool IsDisposed => _registration == null;

                public void Dispose()
                {
                    ((IDisposable)_registration)?.Dispose();
                    _registration = null;
                }

                /// <summary>
                /// Writes all recorded lines to a UTF-8 file with a byte order mark, named from the
                /// current UTC time in round-trip form with the trailing Z removed, T replaced by a
                /// space, and characters reported invalid for file names, dots and commas turned
                /// into underscores. It then opens the directory through Process.Start. The queue
                /// is not emptied.
                /// </summary>
                public void SaveRecordedEvents(string saveDirectory)
                {
                    var timestamp = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture).TrimEnd('Z').Replace('T', ' ');
                    var fileName = $"Graph Diagnostics Log {LongPath.GetInvalidFileNameChars().Concat(new[] { '.', ',' }).Aggregate(timestamp, (n, c) => n.Replace(c, '_'))}.txt";
                    var directory = saveDirectory;
                    var path = LongPath.Combine(directory, fileName);
                    LongPathFile.WriteAllLines(path, _recordedEvents, new UTF8Encoding(true));

                    Process.Start(directory);
                }

                /// <summary>
                /// Formats and queues each message; ConcurrentQueue lets logging threads enqueue
                /// without a lock.
                /// </summary>
                protected override void LogCore(NILogMessage message)
                {
                    var nonUnique = _ordinalThreadIds[message.ThreadId];
                    var formatted = FormatLogMessage(message, nonUnique);
                    _recordedEvents.Enqueue(formatted);
                }
            }
        }

        /// <summary>
        /// One frame rate report: elapsed time as mm:ss and the frames counted in the last
        /// interval; ToString joins them with " - ".
        /// </summary>
        private struct FrameRate
        {
            public FrameRate(string time, int frames)
            {
                Time = time;
                Frames = frames;
            }

            public string Time { get; }

            public int Frames { get; }

            public override string ToString()
            {
                return Time + " - " + Frames;
            }
        }

        /// <summary>
        /// Counts WPF frames through CompositionTarget.Rendering and, once per second from a timer
        /// thread, reports how many were counted since the previous report. Start and Stop switch
        /// an interlocked flag, so repeated calls do nothing.
        /// </summary>
        private class FrameRateCalculator : IDisposable
        {
            private const int IsNotRunning = 0;
            private const int IsRunning = 1;

            /// <summary>
            /// Rendering events less than 10 ms after the last counted one are skipped, which caps
            /// the count at about 100 per second.
            /// </summary>
            private static readonly TimeSpan MinimumFrameTime = TimeSpan.FromMilliseconds(10);

            private readonly System.Threading.Timer _frameRateCalcTimer;
            private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim();
            private readonly Stopwatch _frameRateIntervalStopWatch = new Stopwatch();
            private readonly Stopwatch _frameRateCalcStopWatch = new Stopwatch();

            private int _frameCount;
            private int _previousFrameCount;
            private int _isRunning;

            public FrameRateCalculator()
            {
                // Created disabled with an infinite due time; Start arms it.
                _frameRateCalcTimer = new System.Threading.Timer(CalculateFrameRate, null, Timeout.InfiniteTimeSpan, TimeSpan.Zero);
            }

            public event Action<FrameRate> Report;

            /// <summary>
            /// Only the change from not running to running does work: both stopwatches start, the
            /// timer fires at once and then every second, and the Rendering handler is attached.
            /// </summary>
            public void Start()
            {
                if (Interlocked.CompareExchange(ref _isRunning, IsRunning, IsNotRunning) == IsNotRunning)
                {
                    _frameRateIntervalStopWatch.Start();
                    _frameRateCalcStopWatch.Start();
                    _frameRateCalcTimer.Change(TimeSpan.Zero, TimeSpan.FromSeconds(1));
                    CompositionTarget.Rendering += CompositionTargetRendering;
                }
            }

            public void Stop()
            {
                StopOrReset(true);
            }

            /// <summary>
            /// Stops first so the Rendering handler is removed, then releases the timer.
            /// </summary>
            public void Dispose()
            {
                Stop();
                _frameRateCalcTimer.Dispose();
            }

            /// <summary>
            /// Runs on the UI thread once per WPF frame; the write lock pairs the increment with
            /// the read in the timer callback.
            /// </summary>
            private void CompositionTargetRendering(object sender, EventArgs e)
            {
                if (_frameRateIntervalStopWatch.Elapsed < MinimumFrameTime)
                {
                    return;
                }

                _lock.EnterWriteLock();
                try
                {
                    _frameCount++;
                }
                finally
                {
                    _lock.ExitWriteLock();
                }

                _frameRateIntervalStopWatch.Restart();
            }

            /// <summary>
            /// Only a running calculator changes: the timer is disabled, the Rendering handler
            /// removed, and the elapsed-time stopwatch paused when stop is true or reset to zero
            /// otherwise. Pausing lets the reported time continue from where it was when counting
            /// resumes.
            /// </summary>
            private void StopOrReset(bool stop)
            {
                if (Interlocked.CompareExchange(ref _isRunning, IsNotRunning, IsRunning) == IsRunning)
                {
                    _frameRateCalcTimer.Change(Timeout.InfiniteTimeSpan, TimeSpan.Zero);
                    if (stop)
                    {
                        _frameRateCalcStopWatch.Stop();
                    }
                    else
                    {
                        _frameRateCalcStopWatch.Reset();
                    }

                    CompositionTarget.Rendering -= CompositionTargetRendering;
                }
            }

            /// <summary>
            /// Timer callback: reports the frames counted since the previous tick, so a total of
            /// 480 after 420 gives 60, with the elapsed time as minutes and seconds. The mm field
            /// is the minutes component, so it starts again at 00 after each hour.
            /// </summary>
            private void CalculateFrameRate(object state)
            {
                int frames;
                _lock.EnterReadLock();
                try
                {
                    var frameCount = _frameCount;
                    frames = _frameCount - _previousFrameCount;
                    _previousFrameCount = frameCount;
                }
                finally
                {
                    _lock.ExitReadLock();
                }

                var time = _frameRateCalcStopWatch.Elapsed.ToString(@"mm\:ss", CultureInfo.InvariantCulture);
                Report?.Invoke(new FrameRate(time, frames));
            }
        }

        /// <summary>
        /// Section flags stored in one byte; the Description texts feed the section tooltips. All
        /// sets every bit, including the top bit that no section uses, and is also the default when
        /// nothing is saved.
        /// </summary>
        [Flags]
        private enum Sections : byte
        {
            None = 0,

            [Description("Features general performance information for the process (not specific to the graph).")]
            Performance = 1,

            [Description("Describes the data assigned to the graph, and the size/frequency of data updates.")]
            Data = 2,

            [Description("Includes information related to data processing, such as the number and size of buffers allocated, and the time for each processing step.")]
            Pipeline = 4,

            [Description("Includes information related to data and component rendering, such as the plot area settings, the number of render calls, and the time for each render cycle.")]
            Render = 8,

            [Description("Includes information on the child components in the graph (plots, scales, cursors, etc), and how frequently components are replaced.")]
            Components = 16,

            [Description("Provides access to standard GraphConfiguration properties.")]
            Configuration = 32,

            [Description("Supports logging of control events.")]
            Logging = 64,

            All = 255,
        }
    }
}
