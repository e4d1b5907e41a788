using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// A column that houses a breakpoints value. Handles setting up adornment for the data view flyout
	/// </summary>
	[TemplatePart(Name = TextBlockPartName, Type = typeof(TextBlock))]
	[TemplatePart(Name = ToggleButtonPartName, Type = typeof(ShellToggleButton))]
	internal sealed class ProbeValueColumnControl : Control
    {
        #region Constants

        /// <summary>
        /// These names must match the parts in the control template, or the text tooltip and the
        /// flyout toggle stay unwired.
        /// </summary>
        private const string TextBlockPartName = "PART_Text";
        private const string ToggleButtonPartName = "PART_DebuggingFlyoutToggle";

        #endregion

        #region Properties

        #region DebuggingItemViewModel DebuggingItem

        private DebuggingItemViewModel DebuggingItem
        { 
            get
            {
                return DataContext as DebuggingItemViewModel;
            }
        }
        #endregion
        #region DataViewer

        private FrameworkElement DataViewer
        { 
            get
            {
                var debuggingItemVM = DebuggingItem;
                if (debuggingItemVM != null)
                    return debuggingItemVM.ProbeDataView;
                else 
                    return null;
            }
        }

        #endregion
        #region TextBlock
        /// <summary>
        /// Gets the textblock for display when there is no data viewer to display
        /// </summary>
        private TextBlock TextBlock { get; set; }
        #endregion
        #region ToggleButton
        /// <summary>
        /// Gets the toggle button for the breakpoints flyout
        /// </summary>
        internal ShellToggleButton ToggleDebuggingFlyoutButton { get; private set; }
        #endregion
        #region ActiveFlyoutToggleButton

        /// <summary>
        /// Static, so only one flyout is open across all cells; opening another first closes this
        /// one.
        /// </summary>
        private static ShellToggleButton _activeFlyoutToggleButton = null;
        #endregion
        #endregion

        #region Member Variables

        private DebuggingFlyoutControl _flyoutControl;
        private AdornerLayer _adornerLayer;
        private ContentAdorner _debuggingFlyoutAdorner;
        private DebuggingItemViewModel _subscribedItem;

        #endregion

        #region Constructors
		
        /// <summary>
		/// Initializes a new instance of the <see cref="ProbeValueColumnControl"/> class.
		/// </summary>
		public ProbeValueColumnControl()
		{
			// Load and unload hooks pair up so event subscriptions on the item are removed when
			// the cell leaves the tree.
			DefaultStyleKey = typeof(ProbeValueColumnControl);
			Loaded += OnLoaded;
			Unloaded += OnUnloaded;
		}

		#endregion

		#region Override Methods
		/// <summary>
		/// Overriding apply template to add templated parts and handle data viewer bindings
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			//Get template parts to activate windows
			TextBlock = GetTemplateChild(TextBlockPartName) as TextBlock;
			ToggleDebuggingFlyoutButton = GetTemplateChild(ToggleButtonPartName) as ShellToggleButton;

			//Wire up events to open new windows
			if (ToggleDebuggingFlyoutButton != null)
			{
				// Both states go through one method, which reads IsChecked to decide whether to
				// show or hide.
				ToggleDebuggingFlyoutButton.Checked += (sender, e) =>ToggleDebuggingFlyout();
				ToggleDebuggingFlyoutButton.Unchecked += (sender, e) => ToggleDebuggingFlyout();
			}

			// This is how a platform visual knows to add default command bindings during construction.
			// Without this call, this platform visual won't have any of these default command bindings.
			DebuggingItemCommandHandlers.AddCommandBindings(this);
		}

		/// <summary>
		/// Override to update tool tip on size changed
		/// </summary>
		/// <param name="sizeInfo"></param>
		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
		{
			base.OnRenderSizeChanged(sizeInfo);
			UpdateToolTipInfo();
		}

        #endregion
        #region Public Methods
		/// <summary>
		/// Closes the Data View Flyout if it is open
		/// </summary>
		public static void CloseDebuggingFlyout()
		{
			if (_activeFlyoutToggleButton != null)
			{
				_activeFlyoutToggleButton.IsChecked = false;
				_activeFlyoutToggleButton = null;
			}
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// On loaded, setup the adorner layer and the listen to the debug item
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// The adorner layer is looked up once, on the first load, and kept for later toggles.
			if (_adornerLayer == null)
				_adornerLayer = AdornerHelper.GetRootAdornerLayer(this);

			//Hook for the conditional breakpoint created event
			_subscribedItem = DebuggingItem;
			if (_subscribedItem != null)
			{
				_subscribedItem.BreakpointConditionCreated += OnBreakpointConditionCreated;
				_subscribedItem.PropertyChanged += ItemPropertyChanged;
			}
		}

		/// <summary>
		/// On unloaded, force the flyout to close
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
			//Close the data view flyout
			if (ToggleDebuggingFlyoutButton.IsChecked == true)
				ToggleDebuggingFlyoutButton.IsChecked = false;

			if (_subscribedItem != null)
			{
				// The unload path removes the handlers from the item that was hooked at load,
				// even if the DataContext has changed since.
				_subscribedItem.PropertyChanged -= ItemPropertyChanged;
				_subscribedItem.BreakpointConditionCreated -= OnBreakpointConditionCreated;
				_subscribedItem = null;
			}
		}

        private void ItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
			switch (e.PropertyName)
			{
				// Only the update time and attach state affect the tooltip; other property changes
				// are ignored.
				case nameof(DebuggingItemViewModel.LastUpdateTimeText):
				case nameof(DebuggingItemViewModel.IsAttached):
					UpdateToolTipInfo();
					break;
			}
        }

        /// <summary>
		/// When breakpoint condition is created show the expression field
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBreakpointConditionCreated(object sender, EventArgs e)
		{
			// Checking the toggle raises Checked, which opens the flyout to show the new
			// condition.
			ToggleDebuggingFlyoutButton.IsChecked = true;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Toggles a popup window for the data view
		/// </summary>
		private void ToggleDebuggingFlyout()
		{
			if (ToggleDebuggingFlyoutButton.IsChecked.HasValue)
			{
				// Closes whichever flyout was open before, including this cell's own, before
				// showing the new state.
				CloseDebuggingFlyout();

				// Unconditionally remove the existing adorner before creating a new one.
				if (_debuggingFlyoutAdorner != null)
				{
					_adornerLayer.Remove(_debuggingFlyoutAdorner);
					// The cell may be recycled onto a different item, so the flyout is rebuilt
					// when its item no longer matches.
					RefreshDebuggingFlyoutIfNecessary();
				}

				if (ToggleDebuggingFlyoutButton.IsChecked.Value)
				{
					// Delay create the adorner until the first time it's needed
					//  since creating a new adorner everytime adds too much overhead.
					if (_debuggingFlyoutAdorner == null)
						CreateDebuggingFlyoutAdorner();

					// Creation yields nothing when the cell has no ProbesAndBreakpointsControl
					// ancestor; then no flyout is shown and no active button is recorded.
					if (_debuggingFlyoutAdorner != null)
					{
						_adornerLayer.Add(_debuggingFlyoutAdorner);
						_activeFlyoutToggleButton = ToggleDebuggingFlyoutButton;
					}
				}
			}
		}

		/// <summary>
		/// This method will check that the current data context is pointing to the
		/// same debugging item as the debugging flyout. If not the debugging flyout's
		/// data context is set to the new item.
		/// </summary>
		private void RefreshDebuggingFlyoutIfNecessary()
		{
			if (DebuggingItem == null)
				return;

			// This runs only after an adorner has been created, and that also sets _flyoutControl,
			// so _flyoutControl is set here.
			if (_flyoutControl.DebuggingItem != DebuggingItem)
			{
				CreateDebuggingFlyoutAdorner();
			}
		}

		/// <summary>
		/// Creates the adorner used to display the flyout for the debugging column control
		/// </summary>
		private void CreateDebuggingFlyoutAdorner()
		{
			var breakpointsControl = this.FindAncestorOfType<ProbesAndBreakpointsControl>();
			if (breakpointsControl != null)
			{
				var flyoutContent = CreateDebuggingFlyoutControl(breakpointsControl);
				_debuggingFlyoutAdorner = new DebuggingFlyoutAdorner(ToggleDebuggingFlyoutButton, flyoutContent);
			}
		}

		/// <summary>
		/// Creates the flyout control to be associated with this column control
		/// </summary>
		/// <param name="breakpointsControl">The grid that contains the column control</param>
		/// <returns>A new flyout control</returns>
		private PlatformVisual CreateDebuggingFlyoutControl(ProbesAndBreakpointsControl breakpointsControl)
		{
			_flyoutControl = new DebuggingFlyoutControl(DebuggingItem);
			return _flyoutControl;
		}

		/// <summary>
		/// Updates the tooltip information that is displayed for the cell
		/// </summary>
		private void UpdateToolTipInfo()
		{
			if (TextBlock == null)
				return;

			string toolTip = null;

			//If the text has to be truncated it will be displayed in the tool tip
			TextBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
			// Measuring with infinite size gives the untruncated width; a wider desired size means
			// the shown text is cut off.
			if (TextBlock.ActualWidth < TextBlock.DesiredSize.Width)
			{
				toolTip = TextBlock.Text;
			}

			var debuggingItemVM = DebuggingItem;
			if (debuggingItemVM != null && !string.IsNullOrEmpty(debuggingItemVM.LastUpdateTimeText))
			{
				if (toolTip != null)
				{
					// Two line breaks leave one blank line between the full text and the update
					// time.
					toolTip += Environment.NewLine;
					toolTip += Environment.NewLine;
					toolTip += debuggingItemVM.LastUpdateTimeText;
				}
				else
				{
					toolTip = debuggingItemVM.LastUpdateTimeText;
				}
			}
			
			// A null tooltip clears any tooltip shown before.
			ToolTipService.SetToolTip(TextBlock, toolTip);
		}

        #endregion
    }

	/// <summary>
	/// Converter class to handle toggle button columns visibility
	/// </summary>
	internal sealed class ProbeValueColumnControlToggleButtonVisibilityConverter : OmniMultiConverter<bool, DebuggingItemViewModel, Visibility>
    {
        /// <summary>
        /// The button shows only while hovered, while attached, and when a probe can be created or
        /// an existing probe has a known data type.
        /// </summary>
        public ProbeValueColumnControlToggleButtonVisibilityConverter()
        {
            // Only need to show the visualizer button for Probes
            Converter = (isMouseOver, debuggingItemViewModel) =>
            {
                var isAttached = debuggingItemViewModel.IsAttached;
                var showVisualizerButton =
                    debuggingItemViewModel.CanCreateProbe() ||
                    (debuggingItemViewModel.HasProbe && !debuggingItemViewModel.Item.DataType.IsUnset());
                
                if (!isMouseOver || !isAttached || !showVisualizerButton)
                    return Visibility.Hidden;

                return Visibility.Visible;
            };
        }
    }
}
