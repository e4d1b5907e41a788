using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Represents a control that is part of a value column in the debugging panel.
    /// This will display the pin value and a button to open a value viewer.
    /// </summary>
    [TemplatePart(Name = "PART_Text", Type = typeof(TextBlock))]
    [TemplatePart(Name = "PART_DataViewerToggle", Type = typeof(ShellToggleButton))]
    internal class ValueColumnControl : Control
    {
        /// <summary>
        /// Static, so it is shared by every row: opening a viewer in one row unchecks the toggle of
        /// whichever row opened the previous one.
        /// </summary>
        private static ShellToggleButton _activeViewer;

        /// <summary>
        /// Created lazily on the first open and kept for later opens; its probe is re-pointed if
        /// the row is recycled.
        /// </summary>
        private DebuggingProbeDataViewerControl _probeDataViewerControl;

        /// <summary>
        /// Adorner layer where the custom controls for the designer are added.
        /// </summary>
        private AdornerLayer _adornerLayer;

        /// <summary>
        /// Stays null until a viewer is first opened, and afterwards is only removed from and
        /// re-added to the layer, never rebuilt.
        /// </summary>
        private ContentAdorner _dataViewerAdorner;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueColumnControl"/> class.
        /// </summary>
        public ValueColumnControl()
        {
            DefaultStyleKey = typeof(ValueColumnControl);

            // The item's change handler is attached on load and detached on unload, so a recycled
            // row never listens to an item it no longer shows.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Gets the debugging item tied to this value column control.
        /// </summary>
        private DebuggingItemViewModel DebuggingItem
        {
            get
            {
                return DataContext as DebuggingItemViewModel;
            }
        }

        /// <summary>
        /// Gets the data viewer available for a specific debugging item.
        /// </summary>
        private FrameworkElement DataViewer
        {
            get
            {
                return DebuggingItem?.ProbeDataView;
            }
        }

        /// <summary>
        /// Gets or sets the text block.
        /// </summary>
        private TextBlock TextBlock { get; set; }

        /// <summary>
        /// Gets or sets the toggle data viewer button flyout.
        /// </summary>
        private ShellToggleButton ToggleDataViewerButton { get; set; }

        /// <summary>
        /// Called when the template has been applied to the control.
        /// </summary>
        public override void OnApplyTemplate()
        {
            TextBlock = GetTemplateChild("PART_Text") as TextBlock;
            ToggleDataViewerButton = GetTemplateChild("PART_DataViewerToggle") as ShellToggleButton;

            if (ToggleDataViewerButton != null)
            {
                // Both states go to one handler, which reads IsChecked to decide whether to open
                // or close.
                ToggleDataViewerButton.Checked += (sender, e) => { ToggleDataViewer(); };
                ToggleDataViewerButton.Unchecked += (sender, e) => { ToggleDataViewer(); };
            }
        }

        /// <summary>
        /// Called when the render size changes.
        /// </summary>
        /// <param name="sizeInfo">Size header information.</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            // A size change can show or hide truncated text, so the tooltip is rebuilt here.
            UpdateToolTipInfo();
        }

        /// <summary>
        /// Closes the data viewer.
        /// </summary>
        public static void CloseDataViewer()
        {
            if (_activeViewer != null)
            {
                // Unchecking fires that button's Unchecked handler, which removes its adorner
                // before the reference is cleared.
                _activeViewer.IsChecked = false;
                _activeViewer = null;
            }
        }

        /// <summary>
        /// Called when the data context has been loaded.
        /// </summary>
        /// <param name="sender">Object where the event handler is attached.</param>
        /// <param name="e">Routed event arguments.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (_adornerLayer == null)
            {
                // Resolved only once, on the first load, and reused by later loads of a recycled
                // row.
                _adornerLayer = AdornerHelper.GetRootAdornerLayer(this);
            }

            if (DebuggingItem != null)
            {
                DebuggingItem.PropertyChanged += ItemPropertyChanged;
            }
        }

        /// <summary>
        /// Called when the data context has been unloaded.
        /// </summary>
        /// <param name="sender">Object where the event handler is attached.</param>
        /// <param name="e">Routed event arguments.</param>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Workaround for Wpf bug. ToggleButton checked state is not synced properly when a control is recycled in virtualized panel
            ToggleDataViewerButton.IsChecked = false;

            if (DebuggingItem != null)
            {
                DebuggingItem.PropertyChanged -= ItemPropertyChanged;
            }
        }

        /// <summary>
        /// Handler for when a debugging item has a property change.
        /// </summary>
        /// <param name="sender">The DebuggingItem.</param>
        /// <param name="e">Property value being changed.</param>
        private void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the update time refreshes the tooltip; other properties are
            // ignored.
            if (e.PropertyName == nameof(DebuggingItem.ValueLastUpdated))
            {
                UpdateToolTipInfo();
            }
        }

        /// <summary>
        /// Opens/closes the data viewer on the diagram depending on the current state
        /// of the toggle button.
        /// </summary>
        private void ToggleDataViewer()
        {
            if (ToggleDataViewerButton.IsChecked.HasValue)
            {
                // Closing the shared viewer first means at most one viewer is open across all
                // rows.
                CloseDataViewer();

                if (_dataViewerAdorner != null)
                {
                    // The adorner is always taken off the layer first, so it is never added twice
                    // when the button is checked again.
                    _adornerLayer.Remove(_dataViewerAdorner);

                    // In case the debugging probe was recreated, due to virtualization
                    // recycling, we need to update it
                    if (_probeDataViewerControl.Probe != DebuggingItem.Item)
                    {
                        _probeDataViewerControl.Probe = DebuggingItem.Item;
                    }
                }

                if (ToggleDataViewerButton.IsChecked.Value)
                {
                    // A viewer is built only when the item provides one and the control sits
                    // inside a ProbesAndBreakpointsControl; without either, checking the button
                    // shows nothing.
                    if (_dataViewerAdorner == null && DataViewer != null)
                    {
                        var mocShellDiagramControl = VisualTreeWalker.FindAncestorOfType<ProbesAndBreakpointsControl>(this);
                        if (mocShellDiagramControl != null)
                        {
                            // We will reuse the default debugging probe data viewer control like SCTD
                            _probeDataViewerControl = new DebuggingProbeDataViewerControl
                            {
                                AdornedViewModel = mocShellDiagramControl.ViewModel.CreateViewModelForModel(DebuggingItem.Item.AssociatedElement),
                                Probe = DebuggingItem.Item
                            };
                            _dataViewerAdorner = new DebuggingFlyoutAdorner(ToggleDataViewerButton, _probeDataViewerControl);
                        }
                    }

                    // Stays null when no viewer could be built, so the layer and the shared viewer
                    // reference are left unchanged.
                    if (_dataViewerAdorner != null)
                    {
                        _adornerLayer.Add(_dataViewerAdorner);
                        _activeViewer = ToggleDataViewerButton;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the tool tips based on the current values for the text block's
        /// text and debugging item's last updated value.
        /// Specifically it will ensure they are not updated when they are not visible.
        /// </summary>
        private void UpdateToolTipInfo()
        {
            if (TextBlock != null)
            {
                string toolTip = null;

                // Measuring with unlimited space gives the full width of the text, which is then
                // compared with the width actually shown.
                TextBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                // The text joins the tooltip only when it is clipped, for example when 200 units
                // are wanted but 120 are shown.
                if (TextBlock.ActualWidth < TextBlock.DesiredSize.Width)
                {
                    toolTip = TextBlock.Text;
                }

                var item = DebuggingItem;
                if (item != null && !string.IsNullOrEmpty(item.LastUpdateTimeText))
                {
                    if (toolTip != null)
                    {
                        // Two newlines leave a blank line between the value text and the update
                        // time.
                        toolTip += Environment.NewLine;
                        toolTip += Environment.NewLine;
                        toolTip += item.LastUpdateTimeText;
                    }
                    else
                    {
                        toolTip = item.LastUpdateTimeText;
                    }
                }

                // A null tooltip removes it when the text fits and there is no update time.
                ToolTipService.SetToolTip(TextBlock, toolTip);
            }
        }
    }
}
