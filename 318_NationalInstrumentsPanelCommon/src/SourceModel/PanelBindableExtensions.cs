using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;


namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides extension methods for the <see cref="IPanelBindable"/> interface.
    /// </summary>
    public static class PanelBindableExtensions
    {
        /// <summary>
        /// Gets the data type of the UI Model based on the default bindable property.
        /// </summary>
        /// <param name="bindable">The UI Model to get the data type for.</param>
        /// <returns>The data type of the UI Model.</returns>
        public static ValriTor GetControlDataType(this IPanelBindable bindable)
        {
            // Without a default bindable property there is nothing to take a type from, so the
            // result is ValriTor.Unset.
            PropertySymbol defaultBindableProperty = bindable.DefaultBindableProperty;
            if (defaultBindableProperty != null)
            {
                IProvidePropertyBindingBehavior providePropertyBindingBehavior = bindable.Control as IProvidePropertyBindingBehavior;
                if (providePropertyBindingBehavior != null)
                {
                    // The moderator's preferred behavior wins over the declared property type;
                    // each null along this chain drops through to the fallback below.
                    var moderator = providePropertyBindingBehavior.CreateModerator();
                    if (moderator != null)
                    {
                        var propertyName = defaultBindableProperty.Name;
                        PropertyBindingBehavior preferredBehavior = moderator.GetPreferredBehavior(propertyName);
                        if (preferredBehavior != null)
                        {
                            return preferredBehavior.DataType;
                        }
                    }
                }

                // This cast throws if the control is not an Element, so the fallback needs an
                // Element-backed control.
                ValriTor fallbackDataType = ((Element)bindable.Control).GetPropertyType(defaultBindableProperty).TypeToValriTor();
                return fallbackDataType;
            }
            return ValriTor.Unset;
        }

    }
}
