using System;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Licensing;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Extension methods for Distribution object model.
    /// </summary>
    public static class DistributionExtensions
    {
        #region Envoys

        internal static DistributionDefinition GetAssociatedDistributionDefinition(this Envoy envoy)
        {
            // Null envoys are rejected here as well, because the check returns false for null.
            if (!envoy.ReferencesDistributionDefinition())
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("The envoy does not reference a distribution definition."), nameof(envoy));
            }
            // An envoy of the right type whose definition is not loaded, or not a
            // DistributionDefinition, yields null.
            return envoy.ReferenceDefinition as DistributionDefinition;
        }

        /// <summary>
        /// Checks if the passed In Envoy is associated with DistributionDefinition editor.
        /// </summary>
        /// <param name="envoy"> The envoy to perform the check on.</param>
        /// <returns>
        /// True if the envoy is attached to a DistributionDefinition.
        /// </returns>
        public static bool ReferencesDistributionDefinition(this Envoy envoy)
        {
            if (envoy != null)
            {
                // Only the model definition type is compared. The referenced definition itself is
                // not loaded.
                if (envoy.ModelDefinitionType.Equals(DistributionDefinition.ModelDefinitionTypeKeyword))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion


        /// <summary>
        /// Checks whether the distribution document type is registered with the file type manager.
        /// </summary>
        /// <param name="host">The host to perform the check on.</param>
        /// <returns>True if the distribution document type is available.</returns>
        public static bool IsDistributionDocumentTypeAvailable(this ICompositionHost host)
        {
            var fileTypeManager = host.GetSharedExportedValue<IFileTypeManager>();
            // Lookup by the distribution keyword. A null result means the file type manager has no
            // distribution document type registered.
            return fileTypeManager.GetFileTypeAndInfo(DistributionDefinition.ModelDefinitionTypeKeyword) != null;
        }
    }
}
