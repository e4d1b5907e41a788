using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// EnumEditor is for ShellProperty
    /// Use the inner combo box to select the enum value
    /// The sub item of the combo box is the enum value defined, Like "Small", "Medium", "Large", "ExtraLarge"
    /// When more than one selected item has different values, an undefined item will be added to the inner combo box 
    /// The DisplayMemberPath is binding to EnumValueName property in EnumInfo
    /// </summary>
    public class EnumEditor : Control
    {
        /// <summary>
        /// define EnumValue depend property
        /// </summary>
        public static readonly DependencyProperty EnumValueProperty = DependencyProperty.Register("EnumValue",
            typeof(object),
            typeof(EnumEditor),
            new PropertyMetadata((sender, e) =>
            {
                // The callback is shared through static metadata, so the sender is type-checked
                // before casting.
                if (sender as EnumEditor != null)
                {
                    ((EnumEditor) sender).HandleEnumValueChanged();
                }
            })
            );

        /// <summary>
        /// define enum type depend property
        /// </summary>
        public static readonly DependencyProperty EnumTypeProperty = DependencyProperty.Register("EnumType",
            typeof(Type),
            typeof(EnumEditor),
            new PropertyMetadata((sender, e) =>
            {
                if (sender as EnumEditor != null)
                {
                    ((EnumEditor)sender).OnEnumTypeChanged();
                }
            }));

        /// <summary>
        /// define MixedText depend property
        /// </summary>
        public static readonly DependencyProperty MixedTextProperty = DependencyProperty.Register("MixedText",
            typeof(string),
            typeof(EnumEditor),
            new PropertyMetadata(LocalizedStrings.EnumEditor_Mixed, (sender, e) =>
            {
                if (sender as EnumEditor != null)
                {
                    ((EnumEditor)sender).OnMixedTextChanged();
                }
            }));

        /// <summary>
        /// The single extra item added for a value that is undefined, null or mixed. At most one
        /// exists at a time, and it is removed before another is added.
        /// </summary>
        private EnumInfo _tempInfo;
        private ObservableCollection<EnumInfo> _infos;

        private ComboBox _combo;

        /// <summary>
        /// EnumEditor constructor
        /// </summary>
        public EnumEditor()
        {
            DefaultStyleKey = typeof(EnumEditor);
            _infos = new ObservableCollection<EnumInfo>();
        }

        /// <summary>
        /// Called when the <see cref="OnApplyTemplate"/> takes over.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (_combo != null)
            {
                _combo.SelectionChanged -= OnSelectionChanged;
            }

            _combo = GetTemplateChild("PART_Combo") as ComboBox;
            // DisplayMemberPath is read from a localized resource, so that resource must hold the
            // EnumInfo property name, not display text.
            _combo.DisplayMemberPath = LocalizedStrings.EnumEditor_EnumValueName;
            _combo.SelectionChanged += OnSelectionChanged;
            // The same collection instance is kept across template changes, so items added before
            // the template loads still appear.
            _combo.ItemsSource = _infos;
            if (EnumType != null) UpdateComboBoxValue();
        }

        /// <summary>
        /// Gets or sets the value of EnumValue property
        /// </summary>
        public object EnumValue
        {
            get { return (object)GetValue(EnumValueProperty); }
            set { SetValue(EnumValueProperty, value); }
        }

        private void SetAsUndefinedItem(object value)
        {
            RemoveTempItem();

            // A null value stands for multiple selected objects with different values and is shown
            // with MixedText; any other undefined value is shown by its own ToString.
            var valueString = value != null ? value.ToString() : MixedText;
            var info = new EnumInfo(valueString, value);
            _infos.Add(info);
            _tempInfo = info;

            if (_combo != null)
            {
                _combo.SelectedItem = info;
            }
        }

        private void HandleEnumValueChanged()
        {
            RemoveTempItem();
            UpdateComboBoxValue();
        }

        private void UpdateComboBoxValue()
        {
            // Enum.IsDefined throws if EnumValue's type does not match EnumType, so a value of the
            // wrong enum type raises an exception instead of becoming an undefined item.
            if (EnumValue == null || EnumType == null || !Enum.IsDefined(EnumType, EnumValue))
            {
                SetAsUndefinedItem(EnumValue);
                return;
            }

            if (_combo != null)
            {
                foreach (EnumInfo info in _combo.Items)
                {
                    // Equals on boxed enums compares both type and value, so the items are built
                    // through Enum.ToObject to match EnumValue's boxed type.
                    if (info.Value != null && info.Value.Equals(EnumValue))
                    {
                        _combo.SelectedItem = info;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of enum
        /// </summary>
        public Type EnumType
        {
            get { return (Type)GetValue(EnumTypeProperty); }
            set { SetValue(EnumTypeProperty, value); }
        }

        private void OnEnumTypeChanged()
        {
            // The existing items are cleared, so changing EnumType again lists only the new
            // type's members.
            InitComboBox();
            UpdateComboBoxValue();
        }

        /// <summary>
        /// Gets or sets the mixed text
        /// </summary>
        public string MixedText
        {
            get { return (string)GetValue(MixedTextProperty); }
            set { SetValue(MixedTextProperty, value); }
        }

        private void OnMixedTextChanged()
        {
            // MixedText must stay non-null because it is the display text for the undefined item
            // when EnumValue is null.
            if (MixedText == null) throw new ArgumentException("Mixed text cannot be null");

            if (EnumValue == null)
            {
                SetAsUndefinedItem(null);
            }
        }

        private void InitComboBox()
        {
            RemoveTempItem();
            _infos.Clear();

            if (EnumType == null)
            {
                return;
            }

            // Only the public static fields of an enum type are its members, so this lists each
            // named value once, in declaration order.
            FieldInfo[] fi = EnumType.GetFields(BindingFlags.Public | BindingFlags.Static);
            for (int i = 0; i < fi.Length; i++)
            {
                object value = Enum.Parse(EnumType, fi[i].Name, false);
                _infos.Add(new EnumInfo(fi[i].Name, Enum.ToObject(EnumType, value)));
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
            EnumInfo selectInfo = _combo.SelectedItem as EnumInfo;

            // The equality check avoids writing EnumValue back when the change came from
            // UpdateComboBoxValue, which would otherwise re-enter the change handler.
            if (selectInfo != null && !object.Equals(selectInfo.Value, EnumValue))
            {
                EnumValue = selectInfo.Value;
            }
        }
    }
}
