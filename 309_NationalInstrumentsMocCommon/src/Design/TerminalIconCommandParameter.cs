using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{

    /// <summary>
    /// Child ICommandParameter object to handle custom setter and getter methods relating to PlatformBrush
    /// </summary>
    public class TerminalIconCommandParameter : ValueCommandParameter
    {
        #region Constructor

        /// <summary>
        /// Construct a TerminalIconCommandParameter object
        /// </summary>
        public TerminalIconCommandParameter() : base()
        {
        }

        /// <summary>
        /// Construct a TerminalIconCommandParameter object
        /// </summary>
        /// <param name="baseCommand">The given ICommandEx</param>
        public TerminalIconCommandParameter(ICommandEx baseCommand) : base(baseCommand)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the PlatformBrush value of the IcommandParameter
        /// </summary>
        public PlatformBrush PlatformBrush
        {
            get
            {
                // A non-brush Value, including null after construction, reads as NullBrush, so
                // callers never get null from this property.
                if (!(Value is PlatformBrush))
                {
                    return PlatformBrush.NullBrush;
                }
                return (PlatformBrush)Value;
            }
            set
            {
                // return if value is equal to the existing value, or we're currently executing
                if (Equals(Value, value) || Executing)
                {
                    return;
                }
                // No PlatformBrush change is raised here; OnPropertyChanged relays the "Value"
                // notification as "PlatformBrush".
                Value = value;
            }
        }

        /// <summary>
        /// Called when a property of this ICommandParameter has changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // PlatformBrush is computed from Value, so bindings to it only refresh if every Value
            // change is echoed under its name.
            if (propertyName == "Value")
            {
                OnPropertyChanged("PlatformBrush");
            }
        }

        private bool? _showWiredIcon = null;
        /// <summary>
        /// Gets and sets the ShowWiredIcon value of the ICommandParameter
        /// </summary>
        public bool? ShowWiredIcon
        {
            get
            {
                return _showWiredIcon;
            }
            set
            {
                // return if value is equal to the existing value, or we're currently executing
                if (Equals(_showWiredIcon, value) || Executing)
                {
                    return;
                }
                _showWiredIcon = value;
                OnPropertyChanged("ShowWiredIcon");
            }
        }

        #endregion

        #region Public members
        /// <summary>
        /// Resets all the relevant properties of this ICommandParameter to the default value.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // This goes through the setter, so it is skipped while Executing and when Value
            // already equals NullBrush.
            PlatformBrush = PlatformBrush.NullBrush;
            // The backing field is cleared directly, so the Executing guard does not apply; the
            // ShowWiredIcon change notification is raised explicitly.
            _showWiredIcon = null;
            OnPropertyChanged("ShowWiredIcon");
        }
        #endregion

        #region Static Members
        /// <summary>
        /// The GetPlatformBrush method of the TerminalIconCommandParameter.
        /// </summary>
        /// <param name="parameter">The given command parameter.</param>
        /// <returns>The PlatformBrush value of the given ICommandParameter</returns>
        public static PlatformBrush GetPlatformBrush(ICommandParameter parameter)
        {
            // Any other ICommandParameter type, including null, falls through to the default
            // below.
            TerminalIconCommandParameter commandParameter = parameter as TerminalIconCommandParameter;
            if (commandParameter != null)
            {
                return commandParameter.PlatformBrush;
            }
            // The null WPF brush is passed through PlatformBrush's conversion from a WPF Brush, so
            // the result differs from the NullBrush that the instance getter returns.
            return ((System.Windows.Media.Brush)null);
        }

        /// <summary>
        /// The SetPlatformBrush method of the TerminalIconCommandParameter.
        /// </summary>
        /// <param name="parameter">The given command parameter.</param>
        /// <param name="platformBrush">The new Platformbrush value the ICommandParameter is set to.</param>
        public static void SetPlatformBrush(ICommandParameter parameter, PlatformBrush platformBrush)
        {
            TerminalIconCommandParameter commandParameter = parameter as TerminalIconCommandParameter;
            // Setting on a parameter of another type is silently ignored; the same holds for
            // SetShowWiredIcon.
            if (commandParameter != null)
            {
                commandParameter.PlatformBrush = platformBrush;
            }
        }

        /// <summary>
        /// The SetShowWiredIcon method of the TerminalIconCommandParameter.
        /// </summary>
        /// <param name="parameter">The given command parameter.</param>
        /// <param name="showWiredIcon">The new ShowWiredIcon value the ICommandParameter is set to.</param>
        public static void SetShowWiredIcon(ICommandParameter parameter, bool showWiredIcon)
        {
            TerminalIconCommandParameter commandParameter = parameter as TerminalIconCommandParameter;
            if (commandParameter != null)
            {
                commandParameter.ShowWiredIcon = showWiredIcon;
            }
        }
        #endregion
    }
}
