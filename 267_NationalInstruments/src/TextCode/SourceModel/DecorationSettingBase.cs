using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using NationalInstruments.Restricted.TextCode.SourceModel;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Represents the base class for settings used by the <see cref="TextCodeElement"/>
    /// decorators.
    /// </summary>
    [DataContract]
    public abstract class DecorationSettingBase
        : IDecorationSetting,
            INotifyPropertyChanged,
            INotifyPropertyChanging,
            IEquatable<DecorationSettingBase>
    {
        /// <summary>
        /// Gets a value that identifies the setting.
        /// </summary>
        public abstract string Key { get; }

        /// <summary>
        /// The default enablement state of the decoration setting.
        /// This can be overwritten by assigning a new value in the derived setting constructors.
        /// </summary>
        [DataMember(Name = "Enabled")]
        private bool _enabled = true;

        /// <summary>
        /// Not serialized. It defaults to true and can only be changed through the internal setter.
        /// </summary>
        private bool _allowDisable = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="DecorationSettingBase"/> class.
        /// </summary>
        protected DecorationSettingBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DecorationSettingBase"/> class.
        /// </summary>
        /// <param name="original">The original setting to copy construct from.</param>
        protected DecorationSettingBase(DecorationSettingBase original)
        {
            // Each visual property copies its value, its factory default and its configurability.
            // ResetValues on the copy therefore restores the same defaults as on the original.
            Bold = original.Bold;
            DefaultBold = original.DefaultBold;
            // The stored flags are copied, not the getters, which AND in the original's Enabled
            // state.
            BoldIsConfigurable = original._boldIsConfigurable;

            Italic = original.Italic;
            DefaultItalic = original.DefaultItalic;
            ItalicIsConfigurable = original._italicIsConfigurable;

            Foreground = original.Foreground;
            DefaultForeground = original.DefaultForeground;
            ForegroundIsConfigurable = original._foregroundIsConfigurable;

            Background = original.Background;
            DefaultBackground = original.DefaultBackground;
            BackgroundIsConfigurable = original._backgroundIsConfigurable;

            Enabled = original.Enabled;
        }

        /// <summary>
        /// Gets a value that specifies whether decorated text is bold.
        /// </summary>
        public bool Bold
        {
            get
            {
                return _bold;
            }
            set
            {
                SetProperty("Bold", ref _bold, value);
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the <see cref="Bold"/> setting can be edited by the
        /// user.
        /// </summary>
        public bool BoldIsConfigurable
        {
            get
            {
                // A disabled setting always reports itself as not configurable, whatever the
                // stored flag says. The stored flag takes effect again once Enabled is true.
                return _boldIsConfigurable && _enabled;
            }

            internal set
            {
                _boldIsConfigurable = value;
            }
        }

        /// <summary>
        /// Gets a value that specifies whether decorated text is italic.
        /// </summary>
        public bool Italic
        {
            get
            {
                return _italic;
            }

            set
            {
                SetProperty("Italic", ref _italic, value);
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the <see cref="Italic"/> setting can be edited by
        /// the user.
        /// </summary>
        public bool ItalicIsConfigurable
        {
            get
            {
                return _italicIsConfigurable && _enabled;
            }

            internal set
            {
                _italicIsConfigurable = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies the foreground color of decorated text.
        /// </summary>
        public string Foreground
        {
            get
            {
                return _foreground;
            }

            set
            {
                SetProperty("Foreground", ref _foreground, value);
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the <see cref="Foreground"/> setting can be edited
        /// by the user.
        /// </summary>
        public bool ForegroundIsConfigurable
        {
            get
            {
                return _foregroundIsConfigurable && _enabled;
            }

            internal set
            {
                _foregroundIsConfigurable = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies the background color of decorated text.
        /// </summary>
        public string Background
        {
            get
            {
                return _background;
            }

            set
            {
                SetProperty("Background", ref _background, value);
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the <see cref="Background"/> setting can be edited
        /// by the user.
        /// </summary>
        public bool BackgroundIsConfigurable
        {
            get
            {
                return _backgroundIsConfigurable && _enabled;
            }

            internal set
            {
                _backgroundIsConfigurable = value;
            }
        }

        /// <summary>
        /// Gets a value that indicates whether decorators are enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return _enabled;
            }

            set
            {
                SetProperty("Enabled", ref _enabled, value);

                // this setting can affect the enabled state of the settings
                OnPropertyChanged("Enabled");
                // The four IsConfigurable getters depend on _enabled but raise no events of their
                // own. Bound views refresh only through these notifications.
                OnPropertyChanged("BoldIsConfigurable");
                OnPropertyChanged("ItalicIsConfigurable");
                OnPropertyChanged("ForegroundIsConfigurable");
                OnPropertyChanged("BackgroundIsConfigurable");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this setting is denoted as not allowing the enabled
        /// checkbox to be disabled for configuration.
        /// </summary>
        /// <value> <c>true</c> if this setting has its enabled checkbox locked; otherwise, <c>false</c>. </value>
        public bool AllowDisable
        {
            get
            {
                return _allowDisable;
            }

            internal set
            {
                _allowDisable = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether this setting should be hidden from
        /// preferences dialog.
        /// </summary>
        /// <value> <c>true</c> if this setting should be hidden from preferences dialog;
        /// otherwise, <c>false</c>. </value>
        public bool HideSettingInPreferencesDialog { get; internal set; }

        /// <summary>
        /// Gets or sets a description of this setting.
        /// </summary>
        /// <value> The description of this setting. </value>
        [DataMember(Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the name of the group that this setting belongs to.
        /// </summary>
        /// <value> The group that this setting belongs to. </value>
        [DataMember(Name = "GroupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// Sets this setting so its values matches those of the given setting.
        /// </summary>
        /// <param name="setting"> The setting to match. </param>
        public virtual void MakeSameAs(DecorationSettingBase setting)
        {
            // Defaults, configurability flags and Key are not copied. Enabled is assigned last, so
            // its extra IsConfigurable notifications reflect the final values.
            GroupName = setting.GroupName;
            Description = setting.Description;
            Bold = setting.Bold;
            Italic = setting.Italic;
            Foreground = setting.Foreground;
            Background = setting.Background;
            Enabled = setting.Enabled;
        }

        /// <summary>
        /// Resets the setting values to the factory defaults.
        /// </summary>
        public void ResetValues()
        {
            // Enabled always returns to true here, even when a derived constructor started the
            // setting out disabled.
            Enabled = true;
            Bold = DefaultBold;
            Italic = DefaultItalic;
            Foreground = DefaultForeground;
            Background = DefaultBackground;
        }

        /// <summary>
        /// Sets the property and invokes INotifyPropertyChanging and INotifyPropertyChanged.
        /// </summary>
        /// <typeparam name="T">The type of the property.</typeparam>
        /// <param name="propName">Name of the property.</param>
        /// <param name="field">The field to be set.</param>
        /// <param name="value">The new value for the field.</param>
        protected void SetProperty<T>(string propName, ref T field, T value)
        {
            // There is no equality check, so every assignment raises both events, even when the
            // value is unchanged.
            OnPropertyChanging(propName);
            field = value;
            OnPropertyChanged(propName);
        }

        /// <summary>
        /// Fires changed event.
        /// </summary>
        /// <param name="propertyName">Name of the changed property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Fires changing event.
        /// </summary>
        /// <param name="propertyName">Name of the changing property.</param>
        protected virtual void OnPropertyChanging(string propertyName)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
            }
        }

        /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the equatable object is equal to the current object; otherwise, false.</returns>
        public virtual bool Equals(DecorationSettingBase other)
        {
            // Identity is by Key alone. A null other throws a NullReferenceException.
            return Key == other.Key;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// This also compares all visual properties of the objects.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the equatable object is equal to the current object; otherwise, false.
        /// </returns>
        public virtual bool EqualsValues(DecorationSettingBase other)
        {
            // Colors are compared with ordinal, case-sensitive string equality; null matches only
            // null. For example, Foreground "Red" and "red" make two settings unequal. Description
            // and GroupName are not compared, and Key equality is checked last.
            return Bold.Equals(other.Bold) &&
                   Italic.Equals(other.Italic) &&
                   (Foreground != null
                    ? Foreground.Equals(other.Foreground)
                    : other.Foreground == null) &&
                   (Background != null
                    ? Background.Equals(other.Background)
                    : other.Background == null) &&
                   Enabled.Equals(other.Enabled) &&
                   Equals(other);
        }

        /// <summary>
        /// Fires when a property changes value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires when a property is about to change value.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// The DataMember names are the persisted contract. Field names can change freely, but
        /// changing Name breaks reading saved settings. Defaults and configurability are never
        /// serialized and come only from constructors.
        /// </summary>
        [DataMember(Name = "Bold")]
        private bool _bold;

        /// <summary>
        /// The default value of the bold property, which the property can be reset to.
        /// This can be overwritten by assigning a new value in the derived setting constructors.
        /// </summary>
        protected bool DefaultBold;

        /// <summary>
        /// Defaults to false, so a property stays non-editable unless a derived constructor or the
        /// internal setter enables it.
        /// </summary>
        private bool _boldIsConfigurable;

        [DataMember(Name = "Italic")]
        private bool _italic;

        /// <summary>
        /// The default value of the italic property, which the property can be reset to.
        /// This can be overwritten by assigning a new value in the derived setting constructors.
        /// </summary>
        protected bool DefaultItalic;

        private bool _italicIsConfigurable;

        [DataMember(Name = "Foreground")]
        private string _foreground;

        /// <summary>
        /// The default value of the foreground property, which the property can be reset to.
        /// This can be overwritten by assigning a new value in the derived setting constructors.
        /// </summary>
        protected string DefaultForeground;

        private bool _foregroundIsConfigurable;

        [DataMember(Name = "Background")]
        private string _background;

        /// <summary>
        /// The default value of the background property, which the property can be reset to.
        /// This can be overwritten by assigning a new value in the derived setting constructors.
        /// </summary>
        protected string DefaultBackground;

        private bool _backgroundIsConfigurable;
    }
}
