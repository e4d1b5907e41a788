using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Simple wrapper class to help usability by tab contributers
    /// </summary>
    public static class RibbonGroupHelper
    {
        /// <summary>
        /// Creates a data model for the property and sets it as the data context of the ribbon input.
        /// </summary>
        public static PropertyIdentifierDataModel AttemptToGetDataModel(FrameworkElement ribbonInput, IEnumerable<XamlElement> models, PropertyIdentifier property, PropertyChangedEventHandler handler)
        {
            var dataModel = PropertyIdentifierDataModel.GetCreator().AttemptToCreate(models, property, handler);
            // DataContext is assigned even when creation returns null, which clears any earlier
            // data model on the input.
            ribbonInput.DataContext = dataModel;
            return dataModel;
        }

        /// <summary>
        /// Creates a data model for the property and sets it as the data context of the ribbon input.
        /// </summary>
        public static PropertyIdentifierDataModel AttemptToGetDataModel(FrameworkElement ribbonInput,
            IEnumerable<XamlElement> models,
            PropertyIdentifier property)
        {
            // No handler is attached.
            return AttemptToGetDataModel(ribbonInput, models, property, null);
        }
    }
}
