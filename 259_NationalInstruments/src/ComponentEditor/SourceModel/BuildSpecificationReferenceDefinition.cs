using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
	/// <summary>
	///     Class that defines a reference to a build specification.
	/// </summary>
	[ModelDefinitionType(ModelDefinitionTypeString)]
	public partial class BuildSpecificationReferenceDefinition : Definition
	{
		#region Constants
		/// <summary>
		///     Model definition type of the BuildSpecificationReferenceDefinition.
		/// </summary>
		public const string ModelDefinitionTypeString = "BuildSpecificationReference";

		/// <summary>
		///     Model definition type of the BuildSpecificationReferenceDefinition.
		/// </summary>
		public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(LocalizationHelpers.NotLocalized(ModelDefinitionTypeString));

		/// <summary>
		/// The XML element name differs from the model definition type string; both are used to
		/// identify this element.
		/// </summary>
		const string ElementName = "BuildSpecificationReferenceDefinition";

		/// <summary>
		///     Schema uri for element in the GComponent.xsd file, namespace uri of the source file
		/// </summary>
		public const string SchemaUri = "http://www.vendor.example/GComponent.xsd";

		/// <summary>
		///		Property name for the name of the build specification this definition is pointing at
		/// </summary>
		public const string AssociatedBuildSpecificationNamePropertyName = "AssociatedBuildSpecName";

		/// <summary>
		///     Exposed PropertySymbol to the AssociatedBuildSpecificationName of the BuildSpecificationDefinition
		/// </summary>
		public static readonly PropertySymbol AssociatedBuildSpecificationNamePropertySymbol =
			ExposeStaticProperty<BuildSpecificationReferenceDefinition>(
				AssociatedBuildSpecificationNamePropertyName,
				definition => definition.AssociatedBuildSpecificationName,
				(definition, value) => definition.AssociatedBuildSpecificationName = (QualifiedName)value,
				PropertySerializers.QualifiedNameSerializer,
				QualifiedName.Empty);
		#endregion

		QualifiedName _associatedBuildSpecificationName;

		#region FactoryMethods

		/// <summary>
		///     Factory method to create an instance of a <see cref="BuildSpecificationReferenceDefinition" />.
		/// </summary>
		/// <param name="elementCreateInfo"></param>
		/// <returns>Returns the created instance of the <see cref="BuildSpecificationReferenceDefinition" /></returns>
		[XmlParserFactoryMethod(ElementName, SchemaUri)]
		[ExportDefinitionFactory(ModelDefinitionTypeString)]
		public static BuildSpecificationReferenceDefinition CreateBuildSpecificationReferenceDefinition(
			IElementCreateInfo elementCreateInfo)
		{
			BuildSpecificationReferenceDefinition definition = elementCreateInfo.Host.CreateInstance<BuildSpecificationReferenceDefinition>();
			definition.Init(elementCreateInfo);
			return definition;
		}
		#endregion

		/// <summary>
		///     The XName of the element corresponding to BuildSpecificationReferenceDefinition - BuildSpecificationReferenceDefinition
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, SchemaUri); }
		}

		/// <summary>
		///     The class type of this element formatted as used in the XSD and in .glds - BuildSpecificationReference
		/// </summary>
		public override BindingKeyword ModelDefinitionType
		{
			get { return ModelDefinitionTypeKeyword; }
		}

		/// <summary>
		///     Name of the build specification this definition points towards.
		/// </summary>
		public QualifiedName AssociatedBuildSpecificationName
		{
			get { return _associatedBuildSpecificationName; }
			set
			{
				var oldValue = _associatedBuildSpecificationName;
				// Setting an equal name does nothing, so it enlists no transaction item and raises
				// no change.
				if (value.Equals(oldValue))
					return;

				_associatedBuildSpecificationName = value;
				// The field is set first; the callback writes the recorded value back on undo or
				// redo without enlisting again. The Semantic hint marks the change as semantic to
				// transaction observers.
				TransactionRecruiter.EnlistPropertyItem(this,
					AssociatedBuildSpecificationNamePropertyName,
					oldValue,
					_associatedBuildSpecificationName,
					(propertyValue, callbackArgs) => _associatedBuildSpecificationName = propertyValue,
					TransactionHints.Semantic);
			}
		}
	}
}
