using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class filled with static element property serializers used throughout source modeling
    /// </summary>
    public static class VIPropertySerializers
    {
        /// <summary>Provides property serialization and deserialization for native method calls terminal shapes.</summary>
        /// <value>Property serializer for native method call terminal shapes.</value>
		public static IElementPropertySerializer NativeMethodCallTerminalsSerializer { get { return _nativeMethodCallTerminalsSerializer; } }

        /// <summary>Provides property serialization and deserialization for native method calls method definitions.</summary>
        /// <value>Property serializer for native method call method definitions.</value>
		public static IElementPropertySerializer NativeMethodCallMethodDefinitionSerializer { get { return _nativeMethodCallMethodDefinitionSerializer; } }

        /// <summary>Provides property serialization and deserialization for case diagram patterns.</summary>
        /// <value>Property serializer for case diagram patterns.</value>
		public static IElementPropertySerializer CaseDiagramPatternSerializer { get { return _caseDiagramPatternSerializer; } }

        /// <summary>Provides property serialization and deserialization for case structure data types.</summary>
        /// <value>Property serializer for case structure data types.</value>
		public static IElementPropertySerializer CaseStructureDataTypeSerializer { get { return _caseStructureDataTypeSerializer; } }

        /// <summary>Provides property serialization and deserialization for disable structure diagram patterns.</summary>
        /// <value>Property serializer for disable structure diagram patterns.</value>
		public static IElementPropertySerializer DisableDiagramPatternSerializer { get { return _disableDiagramPatternSerializer; } }

        /// <summary>Provides property serialization and deserialization for loop auto indexing.</summary>
        /// <value>Property serializer for loop structure auto indexing.</value>
		public static IElementPropertySerializer AutoIndexSerializer { get { return _autoIndexSerializer; } }

        /// <summary>Provides property serialization and deserialization for case structure conditionality.</summary>
        /// <value>Property serializer for case structure conditionality.</value>
		public static IElementPropertySerializer IsConditionalSerializer { get { return _isConditionalSerializer; } }

        /// <summary>Provides property serialization and deserialization for case structure default if unwired.</summary>
        /// <value>Property serializer for case structure default if unwired.</value>
		public static IElementPropertySerializer DefaultIfUnwiredSerializer { get { return _defaultIfUnwiredSerializer; } }

		/// <summary>
		/// Static initializers run once per type, so each property always returns this one shared
		/// instance to every caller.
		/// </summary>
		private static readonly IElementPropertySerializer _nativeMethodCallTerminalsSerializer =
			new NativeMethodCallTerminalsSerializer();
		private static readonly IElementPropertySerializer _nativeMethodCallMethodDefinitionSerializer =
			new NativeMethodCallMethodDefinitionSerializer();
        private static readonly IElementPropertySerializer _caseDiagramPatternSerializer =
            new CaseDiagramPatternSerializer();
        private static readonly IElementPropertySerializer _caseStructureDataTypeSerializer =
            new CaseStructureDataTypeSerializer();
		private static readonly IElementPropertySerializer _disableDiagramPatternSerializer =
			new DisableDiagramPatternSerializer();
		private static readonly IElementPropertySerializer _autoIndexSerializer =
			new AutoIndexSerializer();
		/// <summary>
		/// IsConditionalSerializer is the only serializer built with an argument. Every user of
		/// IsConditionalSerializer gets this single instance with the argument fixed at false.
		/// </summary>
		private static readonly IElementPropertySerializer _isConditionalSerializer =
			new IsConditionalSerializer(false);
		private static readonly IElementPropertySerializer _defaultIfUnwiredSerializer =
			new DefaultIfUnwiredSerializer();

	}

}
