/*
 * Combines a raw string with a load state and exposes the text to show through Value: a
 * StringLibrary placeholder while loading, simulated or unavailable, and otherwise the raw string.
 * The two setters raise change notifications for Value and IsPresent as well as for themselves,
 * because both are derived from that pair. IsPresent follows whatever Value returns, placeholders
 * included.
 */
namespace NationalInstruments.Config.SysConfig.Models
{
    public class StringPropertyModel : NationalInstruments.Config.ObjectModel.SimplePropertyModel
    {
        private string _normalString;
        private LoadState _loadState;

        public StringPropertyModel()
        {
            // A new model therefore shows NormalString directly, which is null until it is set.
            _loadState = LoadState.Normal;
        }

        public string Value
        {
            get
            {
                string propertyValue = null;
                switch (_loadState)
                {
                    case LoadState.Loading:
                        propertyValue = StringLibrary.PropertyLoading;
                        break;

                    case LoadState.Normal:
                        propertyValue = _normalString;
                        break;

                    case LoadState.Unavailable:
                        // If using the unavailable load state, show the string normally if one is available
                        propertyValue = string.IsNullOrEmpty(_normalString) ? StringLibrary.PropertyUnavailable : _normalString;
                        break;

                    case LoadState.Simulated:
                        propertyValue = StringLibrary.PropertyNotApplicable;
                        break;

                    // Any LoadState value not listed above leaves Value null, so IsPresent is
                    // false.
                    default:
                        break;
                }

                return propertyValue;
            }
        } 

        public string NormalString
        {
            get { return _normalString; }
            set
            {
                // Assigning the current value raises no notifications.
                if (_normalString != value)
                {
                    _normalString = value;
                    OnPropertyChanged("NormalString");
                    OnPropertyChanged("Value");
                    OnPropertyChanged("IsPresent");
                }
            }
        }

        public LoadState LoadState
        {
            get { return _loadState; }
            set
            {
                // LoadState, Value and IsPresent are raised; NormalString is not, because it does not
                // depend on the load state.
                if (_loadState != value)
                {
                    _loadState = value;
                    OnPropertyChanged("LoadState");
                    OnPropertyChanged("Value");
                    OnPropertyChanged("IsPresent");
                }
            }
        }

        public override bool IsPresent
        {
            get
            {
                // Depends on both fields. In the Normal state with a null or empty NormalString,
                // this is false. In the Unavailable state with NormalString "abc", Value is "abc"
                // and this is true.
                return !string.IsNullOrEmpty(Value);
            }           
        }
    }
}
