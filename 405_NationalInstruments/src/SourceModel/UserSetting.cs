using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A user setting: an element kept by the user settings manager of an envoy, for the envoy or one of its
    /// definition's elements. Its name is its XML element name.
    /// </summary>
    public abstract class UserSetting : Element, IUserSetting
    {
        /// <summary>
        /// Initializes a new setting of the envoy itself.
        /// </summary>
        protected UserSetting()
        {
        }

        /// <summary>
        /// Initializes a new setting of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        protected UserSetting(Element element)
        {
            _elementIdentifier = (element as Content)?.Identifier ?? default(ContentId);
            _element = element;
        }

        private Element _element;

        /// <summary>Gets the element the setting is for (a project's setting: the project), whose identifier the setting
        /// takes; null until it is set.</summary>
        public virtual Element Element
        {
            get => _element;
            set
            {
                if (_element != value)
                {
                    _element = value;
                    _elementIdentifier = (value as Content)?.Identifier ?? default(ContentId);
                    OnElementChanged();
                }
            }
        }

        /// <summary>Gets whether a manager may keep more than one setting of this name for one element: by default not
        /// (a new setting replaces the one it keeps).</summary>
        public virtual bool MultipleAllowed => false;

        /// <summary>Called after the setting was given another element (<see cref="Element"/>); nothing by default.</summary>
        protected virtual void OnElementChanged()
        {
        }

        /// <summary>Called when the setting takes the place of a setting of its name that was kept before (the persisted
        /// one), to take over what it holds; nothing by default.</summary>
        /// <param name="persistedSetting">The setting kept before.</param>
        public virtual void MergePersistedSettings(IUserSetting persistedSetting)
        {
        }

        /// <summary>Gets the envoy whose user settings keep the setting (that of the settings manager owning it), or null
        /// while no manager keeps it; a kind of setting that flags an envoy of its own (351's probes, made for their
        /// breakpoint's envoy) is given it.</summary>
        public virtual NationalInstruments.SourceModel.Envoys.Envoy Envoy
        {
            get => _envoy ?? (Owner as UserSettingsManager)?.AssociatedEnvoy;
            protected set => _envoy = value;
        }

        private NationalInstruments.SourceModel.Envoys.Envoy _envoy;

        /// <inheritdoc />
        public string Name => XmlElementName.LocalName;

        /// <inheritdoc />
        public virtual ContentId ElementIdentifier => _elementIdentifier;

        private ContentId _elementIdentifier;
    }
}
