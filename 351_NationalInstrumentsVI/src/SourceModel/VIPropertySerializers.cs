using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.VI.DataTypes;
using PanelRuntime = NationalInstruments.PanelRuntime;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Defines all property serializers for VI.
	/// </summary>
	public static class VIPropertySerializers
	{
        /// <summary>
        /// Gets the property serializer for setting the NativeMethodCall's NodeTerminals property
        /// </summary>
		public static IElementPropertySerializer NativeMethodCallTerminalsSerializer
		{
			// Each getter returns a single shared instance that is built once in the static field
			// initializers below, so callers share state-free serializers.
			get
			{
				return _nativeMethodCallTerminalsSerializer;
			}
		}

		/// <summary>
		/// Gets the property serializer for setting the NativeMethodCall's MethodDefinition
		/// </summary>
		public static IElementPropertySerializer NativeMethodCallMethodDefinitionSerializer
		{
			get
			{
				return _nativeMethodCallMethodDefinitionSerializer;
			}
		}

		/// <summary>
		/// Gets the property serializer for setting the CaseStructure's DiagramPattern property
		/// </summary>
		public static IElementPropertySerializer CaseDiagramPatternSerializer
		{
			get
			{
				return _caseDiagramPatternSerializer;
			}
		}

		/// <summary>
		/// Gets the property serializer for setting the CaseStructure's DataType property, which is of type LabVIEW.SolvaNia.CaseStructureDataType
		/// </summary>
		public static IElementPropertySerializer CaseStructureDataTypeSerializer
		{
			get
			{
				return _caseStructureDataTypeSerializer;
			}
		}

		/// <summary>
		/// Gets the property serializer for setting the LVSequenceStructure's DiagramPattern property
		/// </summary>
		public static IElementPropertySerializer DisableDiagramPatternSerializer
		{
			get
			{
				return _disableDiagramPatternSerializer;
			}
		}

		/// <summary>
		/// Gets the property serializer for setting the LoopTunnelSiteModel's AutoIndex property
		/// </summary>
		public static IElementPropertySerializer AutoIndexSerializer
		{
			get
			{
				return _autoIndexSerializer;
			}
		}

		/// <summary>
		/// These two properties have no doc comment, but they follow the same pattern, each
		/// returning a shared serializer instance.
		/// </summary>
		public static IElementPropertySerializer IsConditionalSerializer
		{
			get
			{
				return _isConditionalSerializer;
			}
		}

		public static IElementPropertySerializer DefaultIfUnwiredSerializer
		{
			get
			{
				return _defaultIfUnwiredSerializer;
			}
		}

		#region Implementation
		/// <summary>
		/// These static readonly fields are set when the type initializes, so the getters never see
		/// null.
		/// </summary>
		private static readonly IElementPropertySerializer _nativeMethodCallTerminalsSerializer = new NativeMethodCallTerminalsSerializer();
		private static readonly IElementPropertySerializer _nativeMethodCallMethodDefinitionSerializer = new NativeMethodCallMethodDefinitionSerializer();
		private static readonly IElementPropertySerializer _caseDiagramPatternSerializer = new CaseDiagramPatternSerializer();
		private static readonly IElementPropertySerializer _caseStructureDataTypeSerializer = new CaseStructureDataTypeSerializer();
		private static readonly IElementPropertySerializer _disableDiagramPatternSerializer = new DisableDiagramPatternSerializer();
		private static readonly IElementPropertySerializer _autoIndexSerializer = new AutoIndexSerializer();
		private static readonly IElementPropertySerializer _isConditionalSerializer = new IsConditionalSerializer();
		private static readonly IElementPropertySerializer _defaultIfUnwiredSerializer = new DefaultIfUnwiredSerializer();
		#endregion Implementation
	}
}
