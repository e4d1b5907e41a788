namespace NationalInstruments.PropertyEditing.Design
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Control used to edit properties which are of enumeration types.
    /// </summary>
    public partial class EnumEditor : UserControl
    {
        /// <summary>
        /// The EnumValue for this editor.
        /// </summary>
        public static readonly DependencyProperty EnumValueProperty
            = DependencyProperty.Register(
            "EnumValue",
            typeof(object),
            typeof(EnumEditor),
            new PropertyMetadata((sender, e) =>
            {
                // Silverlight property-changed callbacks are static, so the instance has to be
                // recovered from the sender before the editor can react.
                EnumEditor enumEditor = sender as EnumEditor;
                if (enumEditor != null)
                {
                    enumEditor.HandleEnumValueChanged();
                }
            }));

        /// <summary>
        /// The EnumType for this editor.
        /// </summary>
        public static readonly DependencyProperty EnumTypeProperty
            = DependencyProperty.Register(
            "EnumType",
            typeof(Type), typeof(EnumEditor),
            new PropertyMetadata((sender, e) =>
            {
                EnumEditor enumEditor = sender as EnumEditor;
                if (enumEditor != null)
                {
                    enumEditor.OnEnumTypeChanged();
                }
            }));

        /// <summary>
        /// The MixedText for this control.
        /// </summary>
        public static readonly DependencyProperty MixedTextProperty
             = DependencyProperty.Register(
            "MixedText",
            typeof(string),
            typeof(EnumEditor),
            new PropertyMetadata("Mixed", (sender, e) =>
            {
                EnumEditor enumEditor = sender as EnumEditor;
                if (enumEditor != null)
                {
                    enumEditor.OnMixedTextChanged();
                }
            }));

        /// <summary>
        /// Holds the single placeholder item added for a value that is not a defined member; at
        /// most one exists at a time and it must be removed before the list is rebuilt or another
        /// is added.
        /// </summary>
        private EnumInfo _tempInfo = null;
        private ObservableCollection<EnumInfo> _infos;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumEditor" /> class.
        /// </summary>
        public EnumEditor()
        {
            InitializeComponent();

            Combo.DisplayMemberPath = "Name";
            Combo.SelectionChanged += new SelectionChangedEventHandler(OnSelectionChanged);

            _infos = new ObservableCollection<EnumInfo>();
            Combo.ItemsSource = _infos;
        }

        /// <summary>
        /// Gets or sets the enum value.
        /// </summary>
        /// <value>The enum value.</value>
        public object EnumValue
        {
            get { return (object)GetValue(EnumValueProperty); }
            set { SetValue(EnumValueProperty, value); }
        }

        /// <summary>
        /// Shows a null or undefined value by appending a placeholder item, since the combo box can
        /// only select an item it contains.
        /// </summary>
        private void SetAsUndefinedItem(object value)
        {
            // remove any temporary items
            RemoveTempItem();

            string name;
            if (value != null)
            {
                name = value.ToString();
            }
            else
            {
                // Null means the edited objects disagree, so the placeholder shows the mixed text
                // instead of a value name.
                name = MixedText;
            }

            // an undefined value cannot be selected so we need to create a dummy
            // temporary EnumInfo to indicate this
            EnumInfo ei = new EnumInfo(name, value);
            _infos.Add(ei);
            _tempInfo = ei;

            // select our fake info
            Combo.SelectedItem = ei;
        }

        private void HandleEnumValueChanged()
        {
            // The old placeholder is dropped first so that a newly defined value does not leave a
            // stale entry in the list.
            RemoveTempItem();
            UpdateComboBoxValue();
        }

        private void UpdateComboBoxValue()
        {
            // Null, no type yet, or a value outside the enum's named members all fall back to the
            // placeholder; Enum.IsDefined would throw on a null type, so that check comes first.
            if (EnumValue == null || EnumType == null || !Enum.IsDefined(EnumType, EnumValue))
            {
                SetAsUndefinedItem(EnumValue);
            }
            else
            {
                foreach (EnumInfo ei in Combo.Items)
                {
                    if (ei.Value != null && ei.Value.Equals(EnumValue))
                    {
                        Combo.SelectedItem = ei;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the enum.
        /// </summary>
        /// <value>The type of the enum.</value>
        public Type EnumType
        {
            get { return (Type)GetValue(EnumTypeProperty); }
            set { SetValue(EnumTypeProperty, value); }
        }

        private void OnEnumTypeChanged()
        {
            // The list must be rebuilt before selecting, otherwise the current value would be
            // matched against the previous type's members.
            InitComboBox();
            UpdateComboBoxValue();
        }

        /// <summary>
        /// Gets or sets the mixed text for the editor.
        /// </summary>
        /// <value>The mixed text.</value>
        public string MixedText
        {
            get { return (string)GetValue(MixedTextProperty); }
            set { SetValue(MixedTextProperty, value); }
        }

        private void OnMixedTextChanged()
        {
            // Null is rejected because it would leave the placeholder for the mixed state with no
            // name.
            if (MixedText == null)
            {
                throw new ArgumentException("Mixed text cannot be null");
            }

            // Only the mixed placeholder depends on this text, so a defined value's selection is
            // left alone.
            if (EnumValue == null)
            {
                SetAsUndefinedItem(null);
            }
        }

        /// <summary>
        /// Adds one item per public static field, in declaration order; the existing list is
        /// cleared first.
        /// </summary>
        private void InitComboBox()
        {
            RemoveTempItem();
            _infos.Clear();

            if (EnumType == null)
            {
                return;
            }

            var fields = EnumType.GetFields(
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.Static);

            foreach (var field in fields)
            {
                object enumValue = System.Enum.Parse(EnumType, field.Name, false);
                _infos.Add(new EnumInfo(field.Name, System.Enum.ToObject(EnumType, enumValue)));
            }
        }

        private void RemoveTempItem()
        {
            if (_tempInfo != null)
            {
                _infos.Remove(_tempInfo);
                _tempInfo = null;
            }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            EnumInfo ei = Combo.SelectedItem as EnumInfo;
            // Skipping an equal value stops the write-back from re-raising the value change, which
            // would remove and re-add the placeholder while it is the current selection.
            if (ei != null && !Object.Equals(ei.Value, EnumValue))
            {
                EnumValue = ei.Value;
            }
        }
    }
}
