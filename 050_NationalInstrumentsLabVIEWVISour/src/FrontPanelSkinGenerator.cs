using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	/// <summary>
	/// Type resposible for generating XAML with skin information. FrontPanelSkin will
	/// always be the root element in the XAML.
	/// </summary>
	[Export(typeof (FrontPanelSkinGenerator))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class FrontPanelSkinGenerator : XmlModelGenerator, IModelGenerator
	{
		/// <summary>Imported link to the composition host.</summary>
		[Import]
		public ICompositionHost Host { get; set; }

		///<inheritdoc cref="XmlModelGenerator.Generate"/>
		[Export(typeof (FrontPanelSkinGenerator))]
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#",
			Justification = "TODO")]
		public override void Generate(Element element, PropertyContext propertyContext)
		{
			// The element must be a FrontPanelSkin; any other type fails the cast. Flushing
			// afterwards pushes the written element to the underlying output.
			GenerateFrontPanelSkin((FrontPanelSkin) element);
			XmlWriter.Flush();
		}

		/// <summary>
		/// Generate the Front Panel Skin.
		/// </summary>
		/// <param name="skin">Model for the front panel skin. {FrontPanelSkin}</param>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters",
			Justification = "TODO - I don't know why this can't be the base type")]
		public void GenerateFrontPanelSkin(FrontPanelSkin skin)
		{
			// This namespace must match the one the parser is exported under, or the saved skin
			// will not be read back.
			XmlWriter.WriteStartElement("FrontPanelSkin", "http://www.ni.com/FrontPanelSkin.xsd");
			// SkinName must be set before writing; a null name fails here.
			XmlWriter.WriteAttributeString("Name", skin.SkinName.ToString());
			XmlWriter.WriteEndElement();
		}
	}
}
