namespace NationalInstruments.VI.SourceModel
{
	using System.Linq;

	using NationalInstruments.Core;
	using NationalInstruments.SourceModel;

	/// <summary>Extension class for TypeAssetProvider</summary>
	public static class TypeAssetProviderExtensionForEventService
    {		
		/// <summary> Returns a instance of the custom type service <see cref="IEventServiceForType"/> from the given typeAssetProvider </summary>
		/// <returns>Returns the first instance of <see cref="IEventServiceForType"/></returns>
		/// <remarks>The returned value cannot be null</remarks>
		public static IEventServiceForType GetEventService(this ITypeAssetProvider typeAssetProvider)
        {
            // A null provider fails here with an argument error instead of failing later inside
            // the query.
            Verifier.VerifyArgumentIsNotNull(typeAssetProvider, nameof(typeAssetProvider));

			var queryResult = typeAssetProvider.QueryService<IEventServiceForType>();
            // When several providers register the service, only the first one returned is used.
            var service = queryResult.FirstOrDefault();

            // With no registered service, callers get a default that echoes identifiers back and
            // returns empty help text, so they never need a null check.
            return service ?? new DefaultEventServiceForType();
        }

		/// <summary> Default behavior of custom type service <see cref="IEventServiceForType"/> </summary>
		private class DefaultEventServiceForType : IEventServiceForType
        {
            /// <summary>
            /// Returns the same string that was provided as input as the name of the event
            /// The custom type wishes to register for event-generating events must implement their own handling if they need to provide a different string
			/// </summary>
			public string GetEventName(string eventIdentifier, FieldNameFormat fieldNameFormat)
			{
				// Uses the identifier as the display name whatever format is asked for.
				return eventIdentifier;
			}

			/// <summary>
			/// Returns the same string that was provided as input as the name of the event parameter
			/// The custom type wishes to enhance the default string for event parameters must implement their own handling if they need to provide a different string
			/// </summary>
			public string GetEventParameterName(string eventIdentifier, string eventParameterIdentifier, FieldNameFormat fieldNameFormat)
			{
				// Ignores the event identifier and the format; the parameter identifier is the
				// name.
				return eventParameterIdentifier;
			}

            /// <summary>
            /// Returns string.Empty as the context help string
			/// The custom type wishes to supply custom context help string must implement their own handling if they need to provide a different string
			/// </summary>
			public string GetEventContextHelp(string eventIdentifier)
			{
				// An empty string, not null, signals that there is no help text.
				return string.Empty;
			}

			/// <summary>
			/// Returns string.Empty as the context help string
			/// The custom type wishes to supply custom context help string must implement their own handling if they need to provide a different string
			/// </summary>
			public string GetEventParameterContextHelp(string eventIdentifier, string eventParameterIdentifier)
			{
				return string.Empty;
			}

			/// <summary>
			/// Returns string.Empty as <see cref="GetEventHelpId"/>
			/// The custom type wishes to supply custom help Id string must implement their own handling if they need to provide a different string
			/// </summary>
            public string GetEventHelpId(string eventIdentifier)
			{
				// An empty string, not null, signals that there is no help topic.
				return string.Empty;
			}

			/// <summary>
			/// Returns string.Empty as <see cref="GetEventParameterHelpId"/>
			/// The custom type wishes to supply custom help Id string must implement their own handling if they need to provide a different string
			/// </summary>
			public string GetEventParameterHelpId(string eventIdentifier, string eventParameterIdentifier)
			{
				return string.Empty;
			}
		}
	}
}
