/*
 * Holds one selector choice: its shown text, optional override text, underlying value and an
 * enabled flag, raising change notifications through the base class. Each object-valued setter
 * stores the replaced value in its Old* property before assigning. SelectorInfoValidator reads
 * those to tell an entry cleared by editing from one never set.
 */
using System.Diagnostics;

namespace NationalInstruments.PanelCommon.Design
{
    [DebuggerDisplay("SelectorInfoDataModel ({DisplayValue})")]
    public class SelectorInfoDataModel : ConfigurationPaneEditorDataModel
    {
        object _displayValue;
        object _displayValueOverride;
        object _value;

        bool _isEnabled = true;

        /// <summary>
        /// Defaults the override to the empty string and the choice to enabled.
        /// </summary>
        public SelectorInfoDataModel(object displayValue, object value)
            : this(displayValue, string.Empty, value, true)
        {
        }

        public SelectorInfoDataModel(object displayValue, object displayValueOverride, object value, bool isEnabled)
        {
            _displayValue = displayValue;
            _displayValueOverride = displayValueOverride;
            _isEnabled = isEnabled;
            _value = value;
        }

        /// <summary>
        /// Stays null until Value first changes, then holds the value it replaced; the same holds
        /// for the two Old display properties below.
        /// </summary>
        public object OldValue
        {
            get;
            set;
        }

        public object OldDisplayValueOverride
        {
            get;
            set;
        }

        public object OldDisplayValue
        {
            get;
            set;
        }

        public object DisplayValue
        {
            get
            {
                return _displayValue;
            }
            set
            {
                // != on object compares references, so a separately built equal string or boxed
                // number still counts as a change, notifies and overwrites OldDisplayValue; the
                // other object setters behave alike.
                if (_displayValue != value)
                {
                    OldDisplayValue = _displayValue;
                    _displayValue = value;
                    NotifyPropertyChanged(nameof(DisplayValue));
                }
            }
        }

        public object DisplayValueOverride
        {
            get
            {
                return _displayValueOverride;
            }
            set
            {
                if (_displayValueOverride != value)
                {
                    OldDisplayValueOverride = _displayValueOverride;
                    _displayValueOverride = value;
                    NotifyPropertyChanged(nameof(DisplayValueOverride));
                }
            }
        }

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    NotifyPropertyChanged(nameof(IsEnabled));
                }
            }
        }

        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (_value != value)
                {
                    OldValue = _value;
                    _value = value;
                    NotifyPropertyChanged(nameof(Value));
                }
            }
        }
    }
}
