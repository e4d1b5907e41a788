/*
 * Holds a property's display state that rule changes can override, falling back to defaults
 * captured once from a PropertyDefinition. Caption, writability and visibility each come from
 * GetValue with a change type and the stored default, so SaveDefaultsIfNeeded must run before
 * those defaults hold real values.
 */
using NationalInstruments.Internal.Uixml.ObjectModel;

namespace NationalInstruments.Internal.Uixml
{
    internal class PropertyChangeInfo : ChangeInfo
    {
        public string DefaultCaption { get; set; }
        public PropertyVisibility DefaultVisibility { get; set; }
        public string DefaultPlaceHolderText { get; set; }
        public bool DefaultIsWritable { get; set; }

        public string Caption
        {
            get { return GetValue(ChangeType.Caption, DefaultCaption); }
        }

        public bool IsWritable
        {
            get { return GetValue(ChangeType.Writable, DefaultIsWritable); }
        }

        public PropertyVisibility GetVisibility(PropertyViewModelBase property, out string placeholder)
        {
            var vis = GetValue(ChangeType.Visible, DefaultVisibility);
            // Only an AlwaysVisible result gets a placeholder: a loading message while delayed
            // properties load, otherwise the definition's placeholder or an unknown-value message.
            if (vis == PropertyVisibility.AlwaysVisible)
            {
                if (property.IsLoadingDelayedProperties)
                {
                    placeholder = UixmlStringLibrary.PropertyLoading;
                }
                else
                {
                    placeholder = DefaultPlaceHolderText ?? UixmlStringLibrary.PropertyUnknown;
                }
            }
            else
            {
                placeholder = null;
            }
            return vis;
        }

        public void SaveDefaultsIfNeeded(PropertyDefinition property)
        {
            // The DefaultValuesSet guard keeps the first definition's values, so later calls never
            // overwrite them.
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
