/*
 * Shows the selector as a template ComboBox. Names from RingNames are copied into an observable
 * list that serves as the ComboBox ItemsSource. A user selection writes Index, and OnIndexSet
 * writes Index back to SelectedIndex. UpdateMenu rebuilds the names from a dictionary's keys and
 * resets Index to 0.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    [TemplatePart(Name = RingComboName, Type = typeof(ComboBox))]
    public class RingComboBase<T> : LVSelector<T>
    {
        private const string RingComboName = "PART_RingCombo";
        private ComboBox _comboBox;
        /// <summary>
        /// Created once and reused. CreateMenuFromNames clears and refills it instead of replacing
        /// it, so the ItemsSource binding stays valid.
        /// </summary>
        private ObservableCollection<string> _comboBoxItems = new ObservableCollection<string>();

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are owned by the control.")]
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _comboBox = GetTemplateChild(RingComboName) as ComboBox;
            if (_comboBox != null)
            {
                // The source is attached before it is filled, so the ComboBox picks up the
                // additions through collection notifications.
                _comboBox.ItemsSource = _comboBoxItems;
                if (RingNames != null)
                {
                    CreateMenuFromNames();
                }
                _comboBox.SelectionChanged += ComboBoxSelectionChanged;
                // Selects an index that was set before the template existed.
                if (_comboBoxItems != null && Index >= 0 && Index < _comboBoxItems.Count)
                {
                    _comboBox.SelectedIndex = Index;
                }
            }
        }

        private void ComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When the ComboBox reports -1 for no selection, the Index setter stores -1.
            Index = _comboBox.SelectedIndex;
        }

        protected void CreateMenuFromNames()
        {

            _comboBoxItems.Clear();
            foreach (var name in RingNames)
            {
                _comboBoxItems.Add(name);
            }
        }

        public void UpdateMenu(RingDict dictionary)
        {
            var names = new System.Collections.Generic.List<string>();
            if (dictionary != null)
            {
                foreach (var pair in dictionary.Keys)
                {
                    names.Add(pair);
                }
            }

            RingNames = new ReadOnlyCollection<string>(names);

            // Set after RingNames so that position 0 passes the setter's range check. If Index is
            // already 0, no change callback runs.
            Index = 0;

            CreateMenuFromNames();

        }

        protected override void OnIndexSet(int newIndex)
        {
            base.OnIndexSet(newIndex);
            // OnIndexChanged passes only in-range indexes, but the ComboBox may not exist yet or
            // may hold fewer items.
            if (_comboBox != null && _comboBoxItems != null && newIndex >= 0 && newIndex < _comboBoxItems.Count)
            {
                _comboBox.SelectedIndex = newIndex;
            }
        }

    }
}
