using NationalInstruments.SourceModel;
using NationalInstruments.Core;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Extension method for the ITypeAssetProvider interface so it can get IEventServiceForType.
    /// </summary>
    public static class TypeAssetProviderExtensionForEventService
    {
        /// <summary>
        /// Gets the event service from the typeAssetProvider, or returns a default implementation if undefined.
        /// </summary>
        /// <param name="typeAssetProvider">The type asset provider.</param>
        /// <returns>The IEventServiceForType instance.</returns>
        public static IEventServiceForType GetEventService(this ITypeAssetProvider typeAssetProvider)
        {
            // This throws on a null provider instead of failing later inside QueryService.
            Verifier.VerifyArgumentIsNotNull(typeAssetProvider, "typeAssetProvider");

            var services = typeAssetProvider.QueryService<IEventServiceForType>();

            var eventService = services.FirstOrDefault();
            // A new default is made on every call when no provider service exists, so callers
            // never get null.
            return eventService ?? new DefaultEventServiceForType();
        }

        /// <summary>
        /// Implements a default IEventServiceForType that returns trivial results
        /// </summary>
        private class DefaultEventServiceForType : IEventServiceForType
        {
            /// <inheritdoc/>
            public string GetEventName(string eventIdentifier, FieldNameFormat fieldNameFormat)
            {
                // Without a real service, names fall back to the raw identifiers, and the format
                // argument is ignored.
                return eventIdentifier;
            }

            /// <inheritdoc/>
            public string GetEventParameterName(string eventIdentifier, string eventParameterIdentifier, FieldNameFormat fieldNameFormat)
            {
                return eventParameterIdentifier;
            }

            /// <inheritdoc/>
            public string GetEventContextHelp(string eventIdentifier)
            {
                // Help lookups return an empty string rather than null, so callers can use the
                // result without checking it.
                return string.Empty;
            }

            /// <inheritdoc/>
            public string GetEventParameterContextHelp(string eventIdentifier, string eventParameterIdentifier)
            {
                return string.Empty;
            }

            /// <inheritdoc/>
            public string GetEventHelpId(string eventIdentifier)
            {
                return string.Empty;
            }

            /// <inheritdoc/>
            public string GetEventParameterHelpId(string eventIdentifier, string eventParameterIdentifier)
            {
                return string.Empty;
            }
        }
    }
}
