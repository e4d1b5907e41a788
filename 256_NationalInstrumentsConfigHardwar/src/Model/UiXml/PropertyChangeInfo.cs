using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Store the changes info of property in current condition
    /// </summary>
    internal class PropertyChangeInfo : ChangeInfo
    {
        /// <summary>
        ///  Gets or sets the caption in its default state for the current instance of the item.
        /// </summary>
        public string DefaultCaption { get; set; }

        /// <summary>
        /// Gets or sets the visibility in its default state for the current instance of the item.
        /// </summary>
        public PropertyVisibility DefaultVisibility{ get; set; } 

        /// <summary>
        /// Gets or sets the placeholder text in its default state for the current instance of the item.
        /// </summary>
        public string DefaultPlaceHolderText { get; set; }

        /// <summary>
        /// Gets or sets the writability in its default state for the current instance of the item.
        /// </summary>
        public bool DefaultIsWritable { get; set; }

        /// <summary>
        /// Gets the property caption may be modified
        /// </summary>
        public string Caption
        {
            get
            {
                return GetValue(ChangeType.Caption, DefaultCaption);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the property is writable,
        /// may be mutified.
        /// </summary>
        public bool IsWritable
        {
            get
            {
                return GetValue(ChangeType.Writable, DefaultIsWritable);
            }
        }

        /// <summary>
        /// Gets visibility, and also compute the placeholder
        /// </summary>
        /// <param name="property">The property</param>
        /// <param name="placeholder">Output parameter to receive the placeholder</param>
        /// <returns>Visibility of the property</returns>
        public PropertyVisibility GetVisibility(PropertyViewModelBase property, out string placeholder)
        {
            // Only AlwaysVisible produces a placeholder; every other visibility sets it to null.
            var visibility = GetValue(ChangeType.Visible, DefaultVisibility);

            if (visibility == PropertyVisibility.AlwaysVisible)
            {
                // If this is a delayed load property and it has not yet been loaded,
                // specify a special placeholder for that state.
                //
                if (property.IsLoadingDelayedProperties)
                {
                    // The loading text takes precedence over any configured placeholder.
                    placeholder = StringLibrary.PropertyLoading;
                }
                else
                {
                    // Only a null placeholder falls back to the unknown text; an empty string is
                    // kept as is.
                    placeholder = DefaultPlaceHolderText ?? StringLibrary.PropertyUnknown;
                }
            }
            else
            {
                placeholder = null;
            }

            return visibility;
        }

        /// <summary>
        /// If the default value of change info has not beem setted, set it
        /// </summary>
        /// <param name="property">The property info in configuration</param>
        public void SaveDefaultsIfNeeded(PropertyDefinition property)
        {
            // Defaults are captured once. Later calls, even with a different definition, leave the
            // first saved values in place.
            if (!DefaultValuesSet)
            {
                DefaultVisibility = property.Visibility;
                DefaultIsWritable = property.IsWritable;
                DefaultPlaceHolderText = property.PlaceholderText;
                DefaultCaption = property.Caption;

                // Set only after all four defaults are copied.
                DefaultValuesSet = true;
            }
        }
    }
}
