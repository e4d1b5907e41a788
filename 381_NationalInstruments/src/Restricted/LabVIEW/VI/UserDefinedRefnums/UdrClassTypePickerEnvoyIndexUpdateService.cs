namespace NationalInstruments.Restricted.LabVIEW.VI.UserDefinedRefnums
{
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// <see cref="ProjectEnvoyServiceFactory"/> for <see cref="UdrClassTypePickerEnvoyIndexUpdateService"/>.
    /// </summary>
    [ExportEnvoyIndexUpdateServiceFactory(typeof(UdrClassTypePickerEnvoyIndexUpdateService))]
    internal class UdrClassTypePickerEnvoyIndexUpdateServiceFactory : ProjectEnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new UdrClassTypePickerEnvoyIndexUpdateService();
        }
    }
    

    /// <summary>
    /// Service that updates the RepositoryManagerEnvoyIndex for specific <see cref="Envoy"/> objects.
    /// </summary>
    internal class UdrClassTypePickerEnvoyIndexUpdateService : EnvoyIndexUpdateService
    {
        private const string UdrClassModelDefinitionType = "NationalInstruments.VI.SourceModel.UdrClass";

        /// <inheritdoc />
        protected override IEnumerable<KindAndKey> GetEnvoyIndexes(Envoy envoy)
        {
            // Compares the model definition type against the UdrClass keyword; any other
            // definition type contributes no index entries.
            if (envoy.ModelDefinitionType != (BindingKeyword)UdrClassModelDefinitionType)
            {
                // Not interested in anything other than UdrClass type definitions.
                return Enumerable.Empty<KindAndKey>();
            }

            if (envoy.IsUnderRepositoryManagerDefinition())
            {
                // UdrClass type definitions under RepositoryManagerDefinition are not valid choices in the UdrClassTypePicker.
                return Enumerable.Empty<KindAndKey>();
            }

            // Every accepted UdrClass gets the same default kind and key, so the type picker finds
            // all of them with one lookup.
            var kindAndKey = TypePickerQualifiedNameHelper.DefaultKindAndKey;
            return (new KindAndKey(kindAndKey.Kind, kindAndKey.Key)).ToEnumerable();
        }
    }
}
