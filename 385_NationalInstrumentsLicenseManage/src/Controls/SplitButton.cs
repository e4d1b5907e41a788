/*
 * A ComboBox that acts as a split button whose entries are key/value pairs of a display key and an
 * ICommand. The first entry becomes the content and command of the template's PART_DefaultButton.
 * The remaining entries whose CanExecute(null) is true fill the dropdown by key. Picking an item
 * runs its command, then clears the selection so the same item can be picked again. Replacing the
 * collection or changing its contents rebuilds the dropdown and the default button.
 */
using NationalInstruments.LicenseManagement.UI.Common;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    [ExcludeFromCodeCoverage]
    [TemplatePart(Name = "PART_DefaultButton", Type = typeof(Button))]
    internal class SplitButton : ComboBox
    {
        /// <summary>
        /// Holds the number of enabled dropdown entries, which the rebuild keeps in step with
        /// ItemsSource so the template can bind to it.
        /// </summary>
        public static readonly DependencyProperty ItemsCountProperty;
        public static readonly DependencyProperty CommandCollectionProperty;
        static SplitButton()
        {
            ItemsCountProperty = DependencyProperty.Register("ItemsCount", typeof(int), typeof(SplitButton),
                new FrameworkPropertyMetadata(0));

            // Each SplitButton assigns its own CommandCollection in the constructor, so the change
            // callback subscribes to it and the metadata default is never used by an instance.
            CommandCollectionProperty = DependencyProperty.Register("CommandCollection", typeof(CommandCollection),
                typeof(SplitButton), new FrameworkPropertyMetadata(new CommandCollection(),
                CommandCollectionChangedHandler)
            {
                DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });

            DefaultStyleKeyProperty.OverrideMetadata(typeof(SplitButton), new FrameworkPropertyMetadata(typeof(SplitButton)));
        }

        public SplitButton()
        {
            Loaded += LoadedEventHandler;
            SelectionChanged += SelectionChangedEventHandler;
            // SetCurrentValue does not replace the value source, so a binding or style set later
            // still takes effect.
            SetCurrentValue(CommandCollectionProperty, new CommandCollection());
        }

        public CommandCollection CommandCollection
        {
            get => (CommandCollection)GetValue(CommandCollectionProperty);
            set => SetValue(CommandCollectionProperty, value);
        }

        public int ItemsCount
        {
            get => (int)GetValue(ItemsCountProperty);
            set => SetValue(ItemsCountProperty, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UpdateDefaultButton();
        }

        /// <summary>
        /// Moves the CollectionChanged subscription from the old collection to the new one, so only
        /// the current collection triggers rebuilds. It then rebuilds once at once so the new
        /// contents show without waiting for a change.
        /// </summary>
        private static void CommandCollectionChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            var splitButton = (SplitButton)sender;
            if (e.OldValue is CommandCollection oldCollection)
            {
                oldCollection.CollectionChanged -= splitButton.CommandCollectionChangedHandler;
            }

            if (e.NewValue is CommandCollection newCollection)
            {
                newCollection.CollectionChanged += splitButton.CommandCollectionChangedHandler;
                splitButton.CommandCollectionChangedHandler(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs on the dispatcher thread through Invoke, so a change raised on another thread still
        /// updates ItemsSource before returning. For example, with entries A, B and C where C
        /// cannot execute, Skip(1) drops A, the dropdown holds [B] and ItemsCount is 1. CanExecute
        /// is checked only at rebuild time.
        /// </summary>
        private void CommandCollectionChangedHandler(object sender, EventArgs e)
        {
            Dispatcher?.Invoke(() =>
            {
                var enabledItems = CommandCollection.Skip(1)
                    .Where(item => item.Value.CanExecute(null))
                    .Select(item => item.Key).ToList();

                ItemsSource = enabledItems;
                ItemsCount = enabledItems.Count;
                UpdateDefaultButton();
            });
        }
        
        private void LoadedEventHandler(object sender, RoutedEventArgs e)
        {
            // Clears any selection on load, so no entry looks chosen and the first pick raises
            // SelectionChanged.
            SelectedIndex = -1;
        }

        /// <summary>
        /// The template may not be applied yet, so this returns quietly when the part is missing.
        /// OnApplyTemplate calls it again once the part exists.
        /// </summary>
        private void UpdateDefaultButton()
        {
            var button = (Button)Template?.FindName("PART_DefaultButton", this);

            if (CommandCollection == null || !CommandCollection.Any() || button == null)
            {
                return;
            }

            // First command in the dictionary is the default one.
            button.Content = CommandCollection.FirstOrDefault().Key;
            button.Command = CommandCollection.FirstOrDefault().Value;

            // Asks WPF to re-query CanExecute, so the default button's enabled state follows its
            // newly assigned command.
            CommandManager.InvalidateRequerySuggested();
        }

        private void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e)
        {
            if (SelectedIndex != -1)
            {
                ExecuteSelected((string)SelectedItem);
                // Resetting to -1 raises SelectionChanged again, and the guard above skips that
                // second event. Marking the event handled keeps it from bubbling to parent
                // controls.
                SelectedIndex = -1;
            }

            e.Handled = true;
        }

        private void ExecuteSelected(string key)
        {
            // Single throws when no entry or more than one entry has this key. CanExecute is
            // checked again because it may have changed since the dropdown was built.
            ICommand command = CommandCollection.Where(item => item.Key.Equals(key)).Single().Value;

            if (command.CanExecute(null))
            {
                command.Execute(null);
            }
        }
    }
}
