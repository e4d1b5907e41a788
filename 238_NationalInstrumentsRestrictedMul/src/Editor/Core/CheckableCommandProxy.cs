using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.SilverlightSupport;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Core
{
    /// <summary>
    /// A checkable command proxy
    /// </summary>
    public class CheckableCommandProxy
    {
        #region Fields

        private readonly string _propertyName;
        private BindingHelper _cachedBindingHelper;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyName">The property name</param>
        /// <param name="defaultValue">The default value</param>
        public CheckableCommandProxy(string propertyName, bool defaultValue)
        {
            _propertyName = propertyName;
            // The stored preference, not defaultValue directly, seeds the shared resource. If that
            // resource already exists, its current value wins instead.
            CreateApplicationResource(propertyName, PreferencesHelper.GetPreference
                (typeof(DspDiagramDocument), propertyName, defaultValue));
        }

        /// <summary>
        /// Check if the button should be active
        /// </summary>
        public bool Checked
        {
            get
            {
                // Assumes the resource value is a bool; any other value makes this cast throw.
                return !string.IsNullOrEmpty(_propertyName) && _cachedBindingHelper != null && (bool) _cachedBindingHelper.Value;
            }
        }

        /// <summary>
        /// Creates the application resources.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <param name="defaultValue">The default value.</param>
        public void CreateApplicationResource(string propertyName, bool defaultValue)
        {
            // Without a WPF Application nothing is cached, so Checked stays false and Execute does
            // nothing.
            if (System.Windows.Application.Current != null)
            {
                // The resource is keyed by property name application-wide. All proxies with the
                // same name share one BindingHelper, so toggling one is seen by all.
                _cachedBindingHelper =
                    System.Windows.Application.Current.TryFindResource(propertyName) as BindingHelper;
                if (_cachedBindingHelper == null)
                {
                    _cachedBindingHelper = new BindingHelper {Value = defaultValue};
                    System.Windows.Application.Current.Resources.Add(propertyName, _cachedBindingHelper);
                }
            }
        }

        /// <summary>
        /// Toggle the preference value
        /// </summary>
        public void Execute()
        {
            if (!string.IsNullOrEmpty(_propertyName) && _cachedBindingHelper != null)
            {
                // The shared in-memory value flips first, then the new value is stored as the
                // preference.
                var val = !((bool) _cachedBindingHelper.Value);
                _cachedBindingHelper.Value = val;
                PreferencesHelper.SetPreference(typeof(DspDiagramDocument), _propertyName, val);
            }
        }

        /// <summary>
        /// Tells the command if it can execute
        /// </summary>
        /// <param name="param">The ICommandParameter</param>
        public bool CanExecute(object param)
        {
            if(param is ICheckableCommandParameter checkParam)
            {
                // CanExecute also pushes the current check state to the menu item. The command is
                // always executable.
                checkParam.IsChecked = Checked;
            }
            return true;
        }
    }
}
