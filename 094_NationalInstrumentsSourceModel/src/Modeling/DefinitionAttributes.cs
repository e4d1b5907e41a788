// Written new: attributes of model definitions that no part of the tree declares; Definition reads
// ModelDefinitionType, DefinitionReference reads the StaticBindingKeywords metadata of exported definitions.
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Gives a definition class its model definition type (its document type identifier), also as the
	/// ModelDefinitionType metadata of its Definition export (DefinitionReference finds definitions by it).
	/// </summary>
	[System.ComponentModel.Composition.MetadataAttribute]
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ModelDefinitionTypeAttribute : System.Attribute
	{
		/// <summary>Initializes a new instance.</summary>
		public ModelDefinitionTypeAttribute(string modelDefinitionType)
		{
			ModelDefinitionType = modelDefinitionType;
		}

		/// <summary>Gets the model definition type.</summary>
		public string ModelDefinitionType { get; private set; }
	}

	/// <summary>Gives an exported definition a binding keyword its items get.</summary>
	[System.ComponentModel.Composition.MetadataAttribute]
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public sealed class StaticBindingKeywordsAttribute : System.Attribute
	{
		/// <summary>Initializes a new instance.</summary>
		public StaticBindingKeywordsAttribute(string staticBindingKeywords)
		{
			StaticBindingKeywords = staticBindingKeywords;
		}

		/// <summary>Gets the keyword (or several, comma separated).</summary>
		public string StaticBindingKeywords { get; private set; }
	}
}
