using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that allows the user to select one value from a group of possible values in the Panel
    /// </summary>    
    [TemplatePart(Name = "PART_RadioButtonGroupItemsControl", Type = typeof(ItemsControl))]    
    public class RadioButtonGroup : LVSelector, IRadioButtonGroupInteractorTarget
    {
        /// <summary>The kind under which the runtime's proxy factory for this control is exported (its full type name).</summary>
        public const string ControlKind = "NationalInstruments.Controls.RadioButtonGroup";

        /// <summary>
        /// Declare WrapRadioButtonText DependencyProperty
        /// </summary>
        public static readonly DependencyProperty WrapRadioButtonTextProperty = DependencyProperty.Register(
            nameof(WrapRadioButtonText),
            typeof(bool),
            typeof(RadioButtonGroup),
            new FrameworkPropertyMetadata(BooleanBoxes.False, FrameworkPropertyMetadataOptions.AffectsMeasure));
        
        /// <summary>
        /// Declare ShowBackground DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ShowBackgroundProperty = DependencyProperty.Register(
            nameof(ShowBackground),
            typeof(bool),
            typeof(RadioButtonGroup),
            new FrameworkPropertyMetadata(BooleanBoxes.False, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Declare Orientation DependencyProperty
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
            nameof(Orientation),
            typeof(Orientation),
            typeof(RadioButtonGroup),
            new FrameworkPropertyMetadata(
                Orientation.Vertical,
                FrameworkPropertyMetadataOptions.AffectsMeasure),
            new ValidateValueCallback(DependencyPropertyCallbacks.IsValidEnum<Orientation>));

        /// <summary>
        /// Created once in the constructor and never replaced, so the interactor lives as long as
        /// this control and always targets it.
        /// </summary>
        private readonly RadioButtonGroupInteractor _privateBackingFieldForProperty_Interactor;
        internal RadioButtonGroupInteractor Interactor => _privateBackingFieldForProperty_Interactor;

        /// <summary>
        /// Set only in OnApplyTemplate; stays null until a template containing the part has been
        /// applied.
        /// </summary>
        private ItemsControl _privateBackingFieldForProperty_RadioButtonGroupItemsControl;

        /// <summary>
        /// Language construct to set up the StyleKey Property of RadioButtonGroup class
        /// </summary>
        static RadioButtonGroup()
        {
            // Makes WPF look up the default style keyed by this type, so the themed template with
            // the items-control part is applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RadioButtonGroup), new FrameworkPropertyMetadata(typeof(RadioButtonGroup)));
        }

        /// <summary>
        /// Constructor for RadioButtonGroup class
        /// Creates the interactor and calls InitializeInstance()
        /// </summary>
        public RadioButtonGroup()
        {
            // The interactor is built before InitializeInstance so it exists before any Loaded or
            // click handling can reach it.
            _privateBackingFieldForProperty_Interactor = new RadioButtonGroupInteractor(this);
            // Only subscribes to Loaded; the click handler is added later, once the control is
            // loaded.
            InitializeInstance();
        }

        /// <summary>
        /// Method is used to manipulate logic for applyTemplate
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Captures the previous template part before the field is overwritten so its generator
            // events can be unhooked below.
            var itemsControl = RadioButtonGroupItemsControl;
            _privateBackingFieldForProperty_RadioButtonGroupItemsControl = GetTemplateChild("PART_RadioButtonGroupItemsControl") as ItemsControl;
            // Moves the generator subscriptions from the old part to the new one; a re-templated
            // control would otherwise keep events on a discarded part.
            InitializeRadioButtonGroupItemsControl(itemsControl, RadioButtonGroupItemsControl);
            // Runs after the field holds the new part, so checked states and DisplayValue are
            // computed against the current template.
            InitializeTemplateParts();
        }

        private void InitializeInstance()
        {
            Loaded += RadioButtonGroupLoaded;
        }

        private void InitializeTemplateParts()
        {
            // Without the template part there are no radio buttons to update.
            if (RadioButtonGroupItemsControl != null)
            {
                UpdateRadioButtonsCheckedStates();
                // DisplayValue is only copied when something is selected; with no selection it
                // keeps its current value.
                if (SelectedSelectorInfo != null)
                {
                    DisplayValue = SelectedSelectorInfo.DisplayValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the RadioButton Text content should wrap.
        /// </summary>
        public bool WrapRadioButtonText
        {
            get => (bool)GetValue(WrapRadioButtonTextProperty);
            set => SetValue(WrapRadioButtonTextProperty, value);
        }
        
        /// <summary>
        /// Gets or sets whether the RadioButtonGroup should have a border and different background
        /// </summary>
        public bool ShowBackground
        {
            get => (bool)GetValue(ShowBackgroundProperty);
            set => SetValue(ShowBackgroundProperty, value);
        }
        
        /// <summary>
        /// Gets or sets the orientation for the radio button group
        /// </summary>
        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// RadioButtonGroupItemsControl ItemsControl template part.
        /// </summary>
        protected ItemsControl RadioButtonGroupItemsControl => _privateBackingFieldForProperty_RadioButtonGroupItemsControl;
        
        /// <summary>
        /// Listen to ItemsControl events.
        /// </summary>                
        /// <param name="oldRadioButtonGroupItemsControl"> The old ItemsControl element. </param>
        /// <param name="newRadioButtonGroupItemsControl"> The new ItemsControl element. </param>
        private void InitializeRadioButtonGroupItemsControl(ItemsControl oldRadioButtonGroupItemsControl, ItemsControl newRadioButtonGroupItemsControl)
        {
            if (oldRadioButtonGroupItemsControl != null)
            {
                // Both events are removed so a replaced items control does not keep calling back
                // into this group.
                oldRadioButtonGroupItemsControl.ItemContainerGenerator.StatusChanged -= ItemContainerGeneratorOnStatusChanged;
                oldRadioButtonGroupItemsControl.ItemContainerGenerator.ItemsChanged -= ItemContainerGeneratorOnItemsChanged;
            }
            if (newRadioButtonGroupItemsControl != null)
            {
                // Containers may be generated after the template is applied; these events let the
                // checked states be set once they exist.
                newRadioButtonGroupItemsControl.ItemContainerGenerator.StatusChanged += ItemContainerGeneratorOnStatusChanged;
                newRadioButtonGroupItemsControl.ItemContainerGenerator.ItemsChanged += ItemContainerGeneratorOnItemsChanged;
            }
        }
        SelectorInfo IRadioButtonGroupInteractorTarget.SelectedSelectorInfo
        {
            get => SelectedSelectorInfo;
            set => SelectedSelectorInfo = value;
        }

        private void RadioButtonGroupLoaded(object sender, RoutedEventArgs e)
        {
            // Listens for Click bubbling from any button inside the group; the handler is removed
            // before being added so a control loaded more than once receives each click once.
            RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnRadioButtonClicked));
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnRadioButtonClicked));
        }

        private void ItemContainerGeneratorOnStatusChanged(object sender, EventArgs eventArgs)
        {
            // Before ContainersGenerated, ContainerFromItem can return null, so states are only
            // refreshed once generation completes.
            if (RadioButtonGroupItemsControl.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                UpdateRadioButtonsCheckedStates();
            }
        }

        private void ItemContainerGeneratorOnItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            UpdateRadioButtonsCheckedStates();
        }

        private void OnRadioButtonClicked(object sender, RoutedEventArgs e)
        {
            // The cast assumes every click in the group comes from an LVRadioButton; a click from
            // any other ButtonBase here would throw.
            LVRadioButton rb = (LVRadioButton)e.OriginalSource;
            
            // A null (indeterminate) IsChecked is treated like checked; only an unchecked button
            // is ignored.
            if (rb.IsChecked != false)
            {
                // Maps the clicked container back to its SelectorInfo item so the interactor
                // receives the data item, not the visual.
                SelectorInfo selectorInfo = (SelectorInfo)RadioButtonGroupItemsControl.ItemContainerGenerator.ItemFromContainer(rb);
                Interactor.UpdateSelection(selectorInfo);
            }
        }

        /// <summary>
        /// Ensure that SelectedIndex refers to a valid position in the SelectorInfoItemsSource collection. If not, clear the selection.
        /// </summary>
        private bool EnforceValidSelectedIndex(int oldIndexValue)
        {
            bool selectionChangeUpdated = true;
            // With no item source, any index other than -1 points at nothing, so the selection is
            // cleared.
            if (SelectorInfoItemsSource == null && SelectedIndex != -1)
            {
                // Returns false when it reset the index, so the caller skips its own update; the
                // reset itself triggers another index change that does it.
                selectionChangeUpdated = false;
                SelectedIndex = -1;
            }

            return selectionChangeUpdated;
        }

        private void UpdateRadioButtonsCheckedStates()
        {
            // Either being null leaves the buttons untouched rather than clearing them.
            if (RadioButtonGroupItemsControl != null && SelectorInfoItemsSource != null)
            {
                foreach (SelectorInfo selectorInfo in SelectorInfoItemsSource)
                {
                    // Items whose container has not been generated yet yield null and are skipped;
                    // the generator events refresh them later.
                    var rb = RadioButtonGroupItemsControl.ItemContainerGenerator.ContainerFromItem(selectorInfo) as LVRadioButton;
                    if (rb != null)
                    {
                        // A selected SelectorInfo wins; with none, each button is checked when its
                        // item's Value equals the current Value, so several items with equal
                        // values can all show checked.
                        rb.IsChecked = SelectedSelectorInfo != null ? selectorInfo.Equals(SelectedSelectorInfo) : selectorInfo.Value.Equals(Value);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the radio buttons so that the checked states match the new Value.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected override void OnValueChanged(object oldValue, object newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            UpdateRadioButtonsCheckedStates();
        }

        /// <summary>
        /// Updates the radio buttons so that the checked states are updated properly.
        /// </summary>
        /// <param name="oldValue">The old SelectedIndex.</param>
        /// <param name="newValue">The new SelectedIndex.</param>
        protected override void OnSelectedIndexChanged(int oldValue, int newValue)
        {
            base.OnSelectedIndexChanged(oldValue, newValue);
            // Checked states are refreshed only when the index was kept; a cleared index re-enters
            // this method and updates there.
            if (EnforceValidSelectedIndex(oldValue))
            {
                UpdateRadioButtonsCheckedStates();
            }
        }

        /// <summary>
        /// Ignore the MouseWheel event when neither CTRL nor SHIFT is down to maintain "Scroll to Change" behavior.
        /// </summary>
        /// <param name="e">The mouse wheel event arguments.</param>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            // With Ctrl or Shift held the event is left unhandled so it reaches the base handling;
            // otherwise the wheel is swallowed entirely.
            if (KeyboardHelpers.IsCtrlKeyDown() || KeyboardHelpers.IsShiftKeyDown())
            {
                return;
            }

            e.Handled = true;
        }

        /// <inheritdoc />
        protected override void UpdateSelectorInfoItemsCollectionForCustomValue()
        {
            if (SelectorInfoItemsSource != null)
            {
                //if there is a selector info with an equivalent value to SelectedValue, make it the selected item - CR 334584
                int index = SelectorInfoItemsSource.IndexOf(t => t.Value.Equals(Value));
                // Skipping the set when the index already matches avoids a redundant SelectedIndex
                // change notification.
                if (index != -1 && index != SelectedIndex)
                {
                    SelectedIndex = index;
                }

                //if there is a selector info with an equivalent value to SelectedValue, sync them
                var selectorInfo = SelectorInfoItemsSource.FirstOrDefault(t => t.Value.Equals(Value));
                // Reference comparison; only a different object instance triggers the sync.
                if (selectorInfo != null && (SelectedSelectorInfo != selectorInfo))
                {
                    SelectedSelectorInfo = selectorInfo;
                    UpdateRadioButtonsCheckedStates();  //check the right RB if one is available
                }
            }
        }
    }
}
