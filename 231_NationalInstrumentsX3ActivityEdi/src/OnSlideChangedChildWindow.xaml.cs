/*
 * Modal dialog where the user picks a slide-change action from a list of IOnSlideChange commands
 * and fills in up to two arguments, either as text or from a list of choices. SetupInputs can
 * preload the inputs from an encoded action string, and a new action selection lays out the
 * matching argument fields. UpdateIsDoneEnabled gates the Done button. Finish encodes the action
 * and raises OnSlideChangeChangedEvent before closing, while any other close raises the event with
 * Canceled set. The _dialogActive flag lets only one of these two events fire per showing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.X3.Base.View;
using NationalInstruments.Core;
using System.Windows.Input;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.ContextHelp;
using NationalInstruments.X3.Localization;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    public sealed partial class OnSlideChangedChildWindow : X3ChildWindow
    {
        /// <summary>
        /// Commands in display order, also used as the action combo box's ItemsSource.
        /// </summary>
        private List<IOnSlideChange> _onSlideChangeCommands;
        /// <summary>
        /// True from OnReallyShow until Finish or OnReallyClosed raises the result event; whichever
        /// runs first clears it, so the other raises nothing.
        /// </summary>
        private bool _dialogActive = false;

        /// <summary>Constructor</summary>
        public OnSlideChangedChildWindow(List<IOnSlideChange> onSlideChangeCommands)
        {
            // Required to initialize variables
            InitializeComponent();

            Title = Localization.ActivityEditor.SlideActionChildWindowTitle;
            Loaded += OnSlideChangedChildWindow_FirstLoaded;

            // Stable partition that puts commands with no BaseTag first and keeps the relative
            // order otherwise; for example [A("x"), B(null), C("y")] becomes [B, A, C].
            _onSlideChangeCommands = onSlideChangeCommands.Where(command => command.BaseTag == null).Concat
                (onSlideChangeCommands.Where(command => command.BaseTag != null)).ToList();
            _buttonTypesComboBox.ItemsSource = _onSlideChangeCommands;

            if (_onSlideChangeCommands.Count > 0)
            {
                // Setting index 0 raises SelectionChanged, which lays out the first action's
                // argument fields.
                _buttonTypesComboBox.SelectedIndex = 0;
            }

            _textBoxArg1.KeyDown += _textBox_KeyDown;
            _textBoxArg2.KeyDown += _textBox_KeyDown;

            _textBoxArg1.TextChanged += _textBox_TextChanged;
            _textBoxArg2.TextChanged += _textBox_TextChanged;

            _comboBoxArg1.SelectionChanged += _comboBoxArg1_SelectionChanged;

        }

        /// <summary>
        /// Filled by SatisfyImportsOnce in the first Loaded handler, so it stays null before that
        /// or when DoNotUseMe stops the import.
        /// </summary>
        [Import]
        public ContextHelpFramework ContextHelpFramework { get; set; }
        
        private void OnSlideChangedChildWindow_FirstLoaded(object sender, RoutedEventArgs e)
        {
            // The handler detaches itself, so imports are satisfied only on the first load.
            Loaded -= OnSlideChangedChildWindow_FirstLoaded;
            if (DocumentEditSite.DoNotUseMe(this))
            {
                return;
            }
            AttributedModelServices.SatisfyImportsOnce(DocumentEditSite.GetEditSite(this).Host.CompositionContainer, this);
        }
        /// <summary>
        /// Overloading ModalityState from base class
        /// </summary>
        public override ModalityState ModalityState
        {
            get
            {
                return ModalityState.SuperModal;
            }
        }

        /// <summary>
        /// User has clicked on somewhere outside the childwindow
        /// </summary>
        public override void OnLostFocusMustBeImplementedInLeafAndMustSealImplementer() 
        {
            // Detaches a LostFocus handler that reflection finds by the method name
            // ChildWindow_LostFocus on this instance; CreateDelegate throws if no such method can
            // be bound.
            LostFocus -= Delegate.CreateDelegate(typeof(RoutedEventHandler), this, "ChildWindow_LostFocus") as RoutedEventHandler;
        }

        protected override void OnReallyShow()
        {
            base.OnReallyShow();

            // Marks a new showing, so that exactly one result event is raised for it.
            _dialogActive = true;

            // Every argument field is hidden here. Index 0 is then selected afresh through -1,
            // because SelectionChanged, which shows the first action's fields, is raised only
            // when the index changes.
            CollaspeAll();

            // Reset the combobox defaults.
            if ((_onSlideChangeCommands != null) && (_onSlideChangeCommands.Count > 0))
            {
                _buttonTypesComboBox.SelectedIndex = -1;
                _buttonTypesComboBox.SelectedIndex = 0;
            }

            // Clears both argument choice selections, so Done stays disabled for choice actions
            // until a choice is made.
            _comboBoxArg1.SelectedIndex = -1;
            _comboBoxArg2.SelectedIndex = -1;
        }

        public void SetupInputs(string javascriptCommand)
        {
            // Splits on ':' with '\\' as the escape, the same characters Finish encodes with; for
            // example "act:one:two" gives the tokens act, one and two.
            String[] tokens = javascriptCommand.SplitWithEscape(':','\\');

            // Set up the action drop down.
            if ((tokens != null) && (tokens.Length > 0))
            {
                // Selecting the matching action first raises SelectionChanged, which clears the
                // argument fields and fills the choice list, so the arguments must be set after
                // this loop. If no BaseTag matches, or the match is already selected, the fields
                // are not cleared here.
                for(int i =0; i<_buttonTypesComboBox.Items.Count; i++)
                {
                    IOnSlideChange currItem = (IOnSlideChange)_buttonTypesComboBox.Items[i];
                    if (currItem.BaseTag == tokens[0])
                    {
                        _buttonTypesComboBox.SelectedIndex = i;
                        break;
                    }
                }
            }

            // Set up the first combobox or textbox.
            if ((tokens != null) && (tokens.Length > 1))
            {
                IOnSlideChange currItem = _buttonTypesComboBox.SelectedItem as IOnSlideChange;
                if (currItem is IArgumentChoices)
                {
                    _comboBoxArg1.SelectedIndex = -1;
                    // Choices are matched by Key, not DisplayValue; with no match the selection
                    // stays at -1.
                    foreach (ArgumentChoice choice in _comboBoxArg1.Items)
                    {
                        if (choice.Key == tokens[1])
                        {
                            _comboBoxArg1.SelectedItem = choice;
                            break;
                        }
                    }
                }
                else
                {
                    _textBoxArg1.Text = tokens[1];
                }
            }

            // Set up the second textbox if applicable.
            if ((tokens != null) && (tokens.Length > 2))
            {
                // The third token is written to the second text box whether or not the selected
                // action shows it.
                _textBoxArg2.Text = tokens[2];
            }

            UpdateIsDoneEnabled();
        }

        private void _buttonTypesComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Raise the _buttonTypesComboBox_SelectionChanged event only when there is only one selection.
            //During sorting operation it can raise this event for each item and we should omit that condition.
            if (e.AddedItems.Count == 1)
            {
                IOnSlideChange iosc = (IOnSlideChange)e.AddedItems[0];
                // Resets every argument input, so values typed for the previous action do not
                // carry over to the new one.
                _textBoxArg1.Text = string.Empty;
                _textBoxArg2.Text = string.Empty;
                _comboBoxArg1.ItemsSource = null;
                _comboBoxArg2.ItemsSource = null;

                CollaspeAll();

                if (iosc.ArgumentNames != null && iosc.ArgumentNames.Count >= 0)
                {
                    if ((iosc.ArgumentNames != null) && iosc.ArgumentNames.Count >= 1)
                    {
                        _textBoxArg1Label.Text = iosc.ArgumentNames[0];
                        _textBoxArg1Label.Visibility = Visibility.Visible;

                        // For actions with argument choices, the first argument is picked from a
                        // combo box that displays each choice's DisplayValue, while Finish encodes
                        // its Key.
                        if (iosc is IArgumentChoices)
                        {
                            _comboBoxArg1.ItemsSource = ((IArgumentChoices)iosc).ArgumentChoices;
                            _comboBoxArg1.DisplayMemberPath = "DisplayValue";
                            _comboBoxArg1.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            _textBoxArg1.Visibility = Visibility.Visible;
                        }

                        // Only the first two argument names are used, and the second argument is
                        // always a text box.
                        if (iosc.ArgumentNames.Count == 2)
                        {
                            _textBoxArg2Label.Text = iosc.ArgumentNames[1];

                            _textBoxArg2Label.Visibility = Visibility.Visible;
                            _textBoxArg2.Visibility = Visibility.Visible;
                        }
                    }
                }

                // Closes the drop-down after a pick, then refreshes the Done state for the new
                // action.
                _buttonTypesComboBox.IsDropDownOpen = false;
                UpdateIsDoneEnabled();
                
            }
        }

        private void CollaspeAll()
        {
            _textBoxArg1Label.Visibility = Visibility.Collapsed;
            _textBoxArg1.Visibility = Visibility.Collapsed;
            _comboBoxArg1.Visibility = Visibility.Collapsed;

            _textBoxArg2Label.Visibility = Visibility.Collapsed;
            _textBoxArg2.Visibility = Visibility.Collapsed;
            _comboBoxArg2.Visibility = Visibility.Collapsed;
        }

        private void _comboBoxArg1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateIsDoneEnabled();
        }

        private void _textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateIsDoneEnabled();
        }

        private void _textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter finishes from the first box only when the second box is hidden. Finish
            // re-checks the inputs, so Enter does nothing while they are incomplete.
            if (sender == _textBoxArg1)
            {
                // If textbox2 is hidden and the user is hitting return, they've finished, so close.
                if ((_textBoxArg2.Visibility == Visibility.Collapsed) && (e.Key == Key.Enter))
                {
                    Finish();
                }
            }
            else if (sender == _textBoxArg2)
            {
                //if the user is hitting return, they've finished, so close.
                if (e.Key == Key.Enter)
                {
                    Finish();
                }
            }
        }

        /// <summary>
        /// Enables Done only when every required argument is present: a selected choice or
        /// non-empty first text, plus non-empty second text when there are two names. Actions
        /// without argument names enable it at once. For example, with two names, first text "a"
        /// and empty second text, Done is disabled. With no action selected, the button keeps its
        /// current state.
        /// </summary>
        private void UpdateIsDoneEnabled()
        {
            var commandInterface = _buttonTypesComboBox.SelectedItem as IOnSlideChange;
            if (commandInterface == null)
            {
                return;
            }

            if (commandInterface.ArgumentNames != null && commandInterface.ArgumentNames.Count > 0)
            {
                if (commandInterface is IArgumentChoices)
                {
                    if (_comboBoxArg1.SelectedItem == null)
                    {
                        _doneButton.IsEnabled = false;
                        return;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(_textBoxArg1.Text))
                    {
                        _doneButton.IsEnabled = false;
                        return;
                    }
                }

                if (commandInterface.ArgumentNames.Count == 2)
                {
                    if (string.IsNullOrEmpty(_textBoxArg2.Text))
                    {
                        _doneButton.IsEnabled = false;
                        return;
                    }
                }
            }

            _doneButton.IsEnabled = true;
        }

        private void _doneButton_Click(object sender, RoutedEventArgs e)
        {
            Finish();
           
        }

        /// <summary>
        /// Send an OnSlideChanged action and close the dialog.
        /// </summary>
        private void Finish()
        {
            var commandInterface = _buttonTypesComboBox.SelectedItem as IOnSlideChange;

            OnSlideChangeChangedEventArgs eventArgs = new OnSlideChangeChangedEventArgs();
            eventArgs.Action = commandInterface.BaseTag;

            // Repeats the checks from UpdateIsDoneEnabled, because the Enter key reaches Finish
            // without going through the Done button's enabled state.
            if (commandInterface.ArgumentNames != null && commandInterface.ArgumentNames.Count > 0)
            {
                if (commandInterface is IArgumentChoices)
                {
                    if (_comboBoxArg1.SelectedItem == null)
                    {
                        return;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(_textBoxArg1.Text))
                    {
                        return;
                    }
                }
                if (commandInterface.ArgumentNames.Count == 2)
                {
                    if (string.IsNullOrEmpty(_textBoxArg2.Text))
                    {
                        return;
                    }
                }
            }

            if (!_dialogActive)
            {
                return;
            }
            // Cleared before Close, so OnReallyClosed sees it false and does not raise a second,
            // canceled event.
            _dialogActive = false;

            if (commandInterface.ArgumentNames != null && commandInterface.ArgumentNames.Count > 0)
            {
                String firstArg = null;
                if (commandInterface is IArgumentChoices)
                {
                    ArgumentChoice item = _comboBoxArg1.SelectedItem as ArgumentChoice;
                    firstArg = item.Key;
                }
                else
                {
                    firstArg = _textBoxArg1.Text;
                }
                // A choice's null Key is encoded as an empty string.
                firstArg = firstArg ?? string.Empty;

                // Each argument is appended to the BaseTag with ':' as separator and '\\' as
                // escape; for example BaseTag "act", first "one" and second "two" are joined in
                // that order.
                eventArgs.Action = StringHelpers.ConcatenateToEncodedBase(eventArgs.Action, new string[] {firstArg}, ':', '\\');

                if (commandInterface.ArgumentNames.Count == 2)
                {
                    string secondArg = _textBoxArg2.Text;
                    eventArgs.Action = StringHelpers.ConcatenateToEncodedBase(eventArgs.Action, new string[] {secondArg},':','\\');
                }
            }

            RaiseOnSlideChanged(eventArgs);
            // A selection cleared to -1 adds no items, so the SelectionChanged handler does
            // nothing and the fields stay until the next showing resets them.
            _buttonTypesComboBox.SelectedIndex = -1;
            Close();
        }

        /// <summary>
        /// Overload of OnReallyClosed from base class
        /// </summary>
        protected override void OnReallyClosed()
        {
            base.OnReallyClosed();

            // Reached with the flag still set only when the dialog closes without Finish, for
            // example through Cancel. It then raises an event with Canceled true and a null
            // Action.
            if (!_dialogActive)
            {
                return;
            }
            _dialogActive = false;

            OnSlideChangeChangedEventArgs eventArgs = new OnSlideChangeChangedEventArgs();
            eventArgs.Canceled = true;

            RaiseOnSlideChanged(eventArgs);
            _buttonTypesComboBox.SelectedIndex = -1;
        }

        private void _cancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Invokes the subscribed handlers, if any, synchronously on the caller's thread.
        /// </summary>
        public void RaiseOnSlideChanged(OnSlideChangeChangedEventArgs args)
        {
            if (OnSlideChangeChangedEvent != null)
            {
                OnSlideChangeChangedEvent(this, args);
            }
        }

        public event EventHandler<OnSlideChangeChangedEventArgs> OnSlideChangeChangedEvent;

        private void _buttonTypesComboBox_DropDownOpened(object sender, EventArgs e)
        {
            // Walks the drop-down popup's visual tree to its child Canvas, the Canvas's second
            // child (a Border) and the Border's ScrollViewer; the casts throw if the template has
            // a different shape.
            Popup combobOoxDropDown = _buttonTypesComboBox.FindVisualChild<Popup>();
            Canvas c = (Canvas)combobOoxDropDown.Child;
            Border border = (Border)VisualTreeHelper.GetChild(c, 1);
            ScrollViewer scrollViewer = (ScrollViewer)border.Child;

            if (ContextHelpFramework != null)
            {
                // While the list is open, context help uses its ScrollViewer as the root visual;
                // DropDownClosed restores the default.
                ContextHelpFramework.OverrideRootVisual(scrollViewer);
            }
        }

        private void _buttonTypesComboBox_DropDownClosed(object sender, EventArgs e)
        {
            if (ContextHelpFramework != null)
            {
                ContextHelpFramework.ClearOverrideRootVisual();
            }
        }

    }
}
