namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Contains information on any changes to a PropertyViewModel from a rule
    /// </summary>
    internal class PropertyChangeInfo : ChangeInfo
    {
        /// <summary>
        /// Gets or sets the default caption for the modified property.
        /// </summary>
        public string DefaultCaption { get; set; }

        /// <summary>
        /// Gets or sets the default visibility for the modified property.
        /// </summary>
        public PropertyVisibility DefaultVisibility { get; set; }

        /// <summary>
        /// Gets or sets the default place holder text for the modified property.
        /// </summary>
        public string DefaultPlaceHolderText { get; set; }

        /// <summary>
        /// Gets or sets the default writable state for the modified property.
        /// </summary>
        public bool DefaultIsWritable { get; set; }

        /// <summary>
        /// Gets the caption override for the modified property.
        /// </summary>
        public string Caption
        {
            get { return GetValue(ChangeType.Caption, DefaultCaption); }
        }

        /// <summary>
        /// Gets the intended visibility override for the modified property.
        /// </summary>
        /// <param name="property">The property to get the visibility to.</param>
        /// <param name="placeholder">The placeholder text.</param>
        /// <returns>
        /// The explicitly visibility, or AlwaysVisible if not set
        /// </returns>
        /// <remarks>
        /// AlwaysVisible has special meaning, it means the property is visible OR a place holder should be visible instead
        /// if the property is missing
        /// </remarks>
        public PropertyVisibility GetVisibility(PropertyViewModelBase property, out string placeholder)
        {
            // Without a Visible override, the visibility saved from the definition is used.
            PropertyVisibility visibility = GetValue(ChangeType.Visible, DefaultVisibility);
            if (visibility == PropertyVisibility.AlwaysVisible)
            {
                // While delayed properties are still loading, the loading text is shown instead of
                // the definition's own placeholder.
                if (property.IsLoadingDelayedProperties)
                {
                    placeholder = StringLibrary.PropertyLoading;
                }
                else
                {
                    // If the definition has no placeholder of its own, the generic unknown text is
                    // used.
                    placeholder = DefaultPlaceHolderText ?? StringLibrary.PropertyUnknown;
                }
            }
            else
            {
                // Other visibilities get a null placeholder, which clears any placeholder an
                // earlier pass left behind.
                placeholder = null;
            }

            return visibility;
        }

        /// <summary>
        /// Gets the is writable override for the modified property.
        /// </summary>
        public bool IsWritable
        {
            get { return GetValue(ChangeType.Writable, DefaultIsWritable); }
        }

        /// <summary>
        /// Saves the default values if it have not yet been saved.
        /// </summary>
        /// <param name="property">The property to save the defaults from.</param>
        public void SaveDefaultsIfNeeded(PropertyDefinition property)
        {
            // Defaults are captured only once, from the definition as it stood before any rule
            // touched it. That lets a property return to its original state when the rules stop
            // matching.
            if (!DefaultValuesSet)
            {
                DefaultVisibility = property.Visibility;
                DefaultIsWritable = property.IsWritable;
                DefaultPlaceHolderText = property.PlaceholderText;
                DefaultCaption = property.Caption;
                DefaultValuesSet = true;
            }
        }
    }
}
