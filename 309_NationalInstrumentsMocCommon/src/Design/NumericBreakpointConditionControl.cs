using NationalInstruments.Controls.Shell;
using System.Windows;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The control UI for the <see cref="NumericBreakpointConditionViewModel"/>.
    /// </summary>
    [TemplatePart(Name = "PART_SingleValueOperatorDropDown", Type = typeof(ShellButton))]
    [TemplatePart(Name = "PART_LeftValueOperatorDropDown", Type = typeof(ShellButton))]
    [TemplatePart(Name = "PART_RightValueOperatorDropDown", Type = typeof(ShellButton))]
    internal sealed class NumericBreakpointConditionControl : BreakpointConditionControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericBreakpointConditionControl"/> class.
        /// </summary>
        public NumericBreakpointConditionControl()
        {
            // Gives the control its own style key so that its template, which supplies the PART_
            // buttons, is looked up.
            DefaultStyleKey = typeof(NumericBreakpointConditionControl);

            // Setup waits for Loaded because it needs both the template parts and the DataContext.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A part that is missing or of another type becomes null through the as cast. The
            // Configure calls then dereference it.
            SingleValueOperatorDropDownButton = GetTemplateChild("PART_SingleValueOperatorDropDown") as ShellDropDownButton;
            LeftValueOperatorDropDownButton = GetTemplateChild("PART_LeftValueOperatorDropDown") as ShellDropDownButton;
            RightValueOperatorDropDownButton = GetTemplateChild("PART_RightValueOperatorDropDown") as ShellDropDownButton;
        }

        #region Public Properties

        /// <summary>
        /// The drop down button for single comparison operator selection.
        /// </summary>
        internal ShellDropDownButton SingleValueOperatorDropDownButton { get; private set; }

        /// <summary>
        /// The drop down button for left comparison operator selection.
        /// </summary>
        internal ShellDropDownButton LeftValueOperatorDropDownButton { get; private set; }

        /// <summary>
        /// The drop down button for right comparison operator selection.
        /// </summary>
        internal ShellDropDownButton RightValueOperatorDropDownButton { get; private set; }

        /// <summary>
        /// The <see cref="NumericBreakpointConditionViewModel"/> bound to the control.
        /// </summary>
        internal NumericBreakpointConditionViewModel ViewModel => (NumericBreakpointConditionViewModel)DataContext;

        #endregion

        #region Private Methods

        /// <summary>
        /// Do initialization when the control is loaded.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event data.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeDropDownButton();

            // The single-value items do not depend on mode, so they are built only once per load.
            NumericBreakpointConditionCommands.ConfigureSingleValueOperatorDropDownCommands(ViewModel, SingleValueOperatorDropDownButton);

            // This subscription is undone in OnUnloaded. A control that loads again subscribes
            // again.
            ViewModel.PropertyChanged += ViewModelPropertyChanged;

            // Runs once for the current mode; later mode changes trigger it again through the
            // PropertyChanged handler.
            RebuildDropDownMenuItems();
        }

        /// <summary>
        /// Clean up when the control is unloaded.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event data.</param>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            ViewModel.PropertyChanged -= ViewModelPropertyChanged;
        }

        /// <summary>
        /// Do the corresponding logic base on which property is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void ViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Only Mode changes which operators are allowed, so other property changes are
                // ignored.
                case nameof(NumericBreakpointConditionViewModel.Mode):
                    RebuildDropDownMenuItems();
                    break;
            }
        }

        /// <summary>
        /// Do initialization for the drop down buttons.
        /// </summary>
        private void InitializeDropDownButton()
        {
            NumericBreakpointConditionCommands.ConfigureSingleValueOperatorButtonCommand(ViewModel, SingleValueOperatorDropDownButton);
            NumericBreakpointConditionCommands.ConfigureLeftValueOperatorButtonCommand(ViewModel, LeftValueOperatorDropDownButton);
            NumericBreakpointConditionCommands.ConfigureRightValueOperatorButtonCommand(ViewModel, RightValueOperatorDropDownButton);
        }

        /// <summary>
        /// Rebuild menu items for multiple value comparison.
        /// </summary>
        private void RebuildDropDownMenuItems()
        {
            // The left and right drop-downs are filled only in two-value modes, because the
            // Configure methods throw for any other mode.
            if (!ViewModel.IsSingleValueComparisonMode)
            {
                NumericBreakpointConditionCommands.ConfigureLeftValueOperatorDropDownCommands(ViewModel, LeftValueOperatorDropDownButton);
                NumericBreakpointConditionCommands.ConfigureRightValueOperatorDropDownCommands(ViewModel, RightValueOperatorDropDownButton);
            }
        }

        #endregion
    }
}
