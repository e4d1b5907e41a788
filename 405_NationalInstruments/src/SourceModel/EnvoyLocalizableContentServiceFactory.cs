using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (in no part): the localizable content service of envoys, which 322's localization menu asks each envoy of
    // a project for (the path of its file's dictionary); an envoy makes no keys of its own.

    /// <summary>Binds the localizable content service to every envoy.</summary>
    [ExportEnvoyServiceFactory(typeof(ILocalizableContentService))]
    internal sealed class EnvoyLocalizableContentServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new EnvoyLocalizableContentService();
        }

        private sealed class EnvoyLocalizableContentService : EnvoyService, ILocalizableContentService
        {
            private static readonly ElementLocalizableContentService _service = new ElementLocalizableContentService(element => null);

            public string GetDictionaryKeyBaseName(Element element) => _service.GetDictionaryKeyBaseName(element);

            public string MakeLocalizedStringsDictionaryPath(Envoy envoy, CultureInfo culture) => _service.MakeLocalizedStringsDictionaryPath(envoy, culture);

            public IEnumerable<PropertySymbol> GetLocalizablePropertySymbols(Element element, Type ownerType, bool includeUnsetProperties) =>
                _service.GetLocalizablePropertySymbols(element, ownerType, includeUnsetProperties);
        }
    }
}
