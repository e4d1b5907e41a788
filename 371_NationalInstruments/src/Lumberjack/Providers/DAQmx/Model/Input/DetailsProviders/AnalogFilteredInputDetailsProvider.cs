/*
 * Builds the details text for an analog input that has a filter. The text combines the filter's
 * localized type name with the filter model's own details. It also lists the property names whose
 * changes should refresh that text: the base list, then Filter, then the names the filter model
 * reports.
 */
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;


namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input.DetailsProviders
{
    internal class AnalogFilteredInputDetailsProvider : InputDetailsProvider<AnalogFilteredInputModel>
    {
        internal AnalogFilteredInputDetailsProvider() { }

        public static IDetailsProvider Instance { get; } = new AnalogFilteredInputDetailsProvider();

        public override string GetDetails(AnalogFilteredInputModel model)
        {
            // Returns no details when no filter is chosen, whether Filter holds its enum default
            // or is explicitly None.
            if (model.Filter == default(Filter) || model.Filter == Filter.None)
            {
                return string.Empty;
            }

            // The resource key is the enum member's name, so each Filter member needs a same-named
            // localized string.
            var filterType = LocalizedStrings.ResourceManager.GetString(model.Filter.ToString(),
                LocalizedStrings.Culture);
            var filterProperties = model.FilterModel.GetDetails();
            // If the filter model reports no properties, the text is just the type name, not a
            // format with an empty second part.
            if (string.IsNullOrEmpty(filterProperties))
            {
                return filterType;
            }

            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FilterDetailsFormatWithTypeAndProperties,
                filterType, filterProperties);
        }

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(AnalogFilteredInputModel model)
        {
            // The base list comes first, so Filter follows whatever InputDetailsProvider returns;
            // that is currently an empty array.
            var propertiesAffectingDetails =
                new List<string>(base.GetPropertiesAffectingDetails(model)) {nameof(model.Filter)};
            propertiesAffectingDetails.AddRange(model.FilterModel.GetPropertiesAffectingDetails());
            return propertiesAffectingDetails;
        }
    }
}
