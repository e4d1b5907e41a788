using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;



namespace NationalInstruments.GuidedHelpFramework.Model
{
	/// <summary>
	/// Part that generates the GuidedHelp Xml Data stucture
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[Export(typeof(GuidedHelpGenerator))]
	public class GuidedHelpGenerator : XmlModelGenerator
	{
		/// <summary>
		/// Schema for a GuidedHelp Xml document
		/// </summary>
		public const string SchemaUri = "http://www.vendor.example/GuidedHelp.xsd";

		/// <summary>
		/// Serializer/deserializer of MEF objects
		/// </summary>
		[Import]
		public MEFAndSerializationHelper MEFAndSerializationHelper { get; set; }

		/// <summary>
		/// Import for token access
		/// </summary>
		[Import(typeof(NationalInstruments.GuidedHelpFramework.Model.Interfaces.IConfigTokens))]
		public NationalInstruments.GuidedHelpFramework.Model.Interfaces.IConfigTokens ConfigTokens { get; set; }
		
		/// <summary>
		/// Helper that manages file entries in the media dictionary and their corresponding data
		/// </summary>
		[Import]
		public MediaDictionaryHelper MediaDictionaryHelper { get; set; }
		
		/// <summary>
		/// Generates the Slides and the Mediadictionary
		/// </summary>
		/// <param name="model"></param>
		/// <param name="propertyContext"></param>
		public override void Generate(Element model, PropertyContext propertyContext)
		{
			// Any other model writes nothing, but the writer is still flushed.
			if (model is GuidedHelp)
			{
				GuidedHelp guidedHelp = (GuidedHelp)model;
				VisitGuidedHelp(guidedHelp);
			}

			XmlWriter.Flush();
		}

		/// <summary>
		/// Outputs the Slides and the Mediadictionary
		/// </summary>
		/// <param name="guidedHelp"></param>
		public void VisitGuidedHelp(GuidedHelp guidedHelp)
		{

			// The first child must be a GuidedHelpModel; the cast throws otherwise.
			GuidedHelpModel model = (GuidedHelpModel)guidedHelp.Children[0];

			XmlWriter.WriteStartElement(GuidedHelpXmlNames.GuidedHelp, SchemaUri);

			WriteGuidedHelpSlides(model.Slides);

			// Slides are written before the media dictionary. The key list comes from the same
			// slides, so the list only includes media they reference.
			WriteMediaDictionary(model.MediaDictionary, GetSlidesMediaKeyList(model.Slides));

			XmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Writes the media dictionary out to the Xml.
		/// </summary>
		/// <param name="mediaDictionary">The media dictionary.</param>
		/// <param name="mediaKeyList">The media key list.</param>
		private void WriteMediaDictionary(MediaDictionary mediaDictionary, List<string> mediaKeyList)
		{
			XmlWriter.WriteStartElement(GuidedHelpXmlNames.MediaDictionary); 

			// Only keys that some slide references and that are disk paths get a Media element.
			// The helper receives the full key list for the zip step.
			foreach (string key in mediaDictionary.FileKeyDictionary.Keys)
			{
				if (mediaKeyList.Contains(key))
				{
					if (mediaDictionary.FileKeyDictionary[key].IsDiskPath)
					{
						WriteMediaKeyAndValue(key, mediaDictionary.FileKeyDictionary[key].FilePath);
					}
				}
			}

			XmlWriter.WriteEndElement();

			MediaDictionaryHelper.WriteDictionaryToZip(mediaDictionary, mediaKeyList);
		}

		/// <summary>
		/// Gets the media key list.
		/// </summary>
		/// <param name="slides">The slides.</param>
		/// <returns></returns>
		public static List<string> GetSlidesMediaKeyList(ObservableCollection<Slide> slides)
		{
			// Descendants are collected before the slide's own parts. Duplicates are kept, which
			// is harmless for the Contains checks that consume the list.
			List<string> mediaKeyList = new List<string>();

			foreach (Slide slide in slides)
			{
				if (slide.ChildrenSlides != null)
				{
					if (slide.ChildrenSlides.Count > 0)
					{
						mediaKeyList.AddRange(GetSlidesMediaKeyList(slide.ChildrenSlides));
					}
				}

				//this is null in simple contextmenu activity testing.
				if (slide.TemplateData != null)
				{
					foreach (AbstractSimpleData templatePart in slide.TemplateData.TemplateParts)
					{
						var mediaDictionaryData = templatePart as IUsesMediaDictionary;
						if (mediaDictionaryData != null)
						{
							foreach (string filename in mediaDictionaryData.GetFileNameList().Where(a => a != null))
							{
								mediaKeyList.Add(filename);
							}
						}
					}
				}
			}
			return mediaKeyList;
		}	

		/// <summary>
		/// Writes a single media entry (key/value pair)
		/// </summary>
		/// <param name="key">The token string that references the media path</param>
		/// <param name="filePath">The path to the media.</param>
		private void WriteMediaKeyAndValue(string key, string filePath)
		{
			XmlWriter.WriteStartElement(GuidedHelpXmlNames.Media);
			XmlWriter.WriteAttributeString(GuidedHelpXmlNames.Key, key);
			XmlWriter.WriteAttributeString(GuidedHelpXmlNames.Value, filePath);
			XmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Writes the GuidedHelp slides out to Xml.
		/// </summary>
		/// <param name="slides"> Guided Help's slides</param>
		private void WriteGuidedHelpSlides(ObservableCollection<Slide> slides)
		{
			XmlWriter.WriteStartElement(GuidedHelpXmlNames.Slides);
		
			foreach (Slide slide in slides)
			{
				VisitSlide(slide);
			}

			XmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Outputs the Guided Help slides, in full.  This is for export.
		/// </summary>
		/// <param name="slide"></param>
		public void VisitSlide(Slide slide)
		{
			VisitSlide(slide, true);
		}

		/// <summary>
		/// Visits the slide.
		/// </summary>
		/// <param name="slide">The slide.</param>
		/// <param name="studentSlide">if set to <c>true</c> [student slide].</param>
		public void VisitSlide(Slide slide, bool studentSlide)
		{
			// XmlWriter needs attributes before any child element, so the properties and
			// TemplateID are written before the simple data and the children.
			XmlWriter.WriteStartElement(GuidedHelpXmlNames.Slide);

			WriteSlideProperties(slide.SlideProperties, studentSlide);

			XmlWriter.WriteAttributeString(GuidedHelpXmlNames.TemplateID, slide.TemplateData.UniqueID);

			foreach (AbstractSimpleData templatePart in slide.TemplateData.TemplateParts)
			{
				VisitSimpleData(templatePart);
			}

			if(slide.ChildrenSlides != null)
			{
				XmlWriter.WriteStartElement(GuidedHelpXmlNames.Children);

				foreach(Slide childSlide in slide.ChildrenSlides)
				{
					// Child slides pass false, so they never get a NextButtonEnabled attribute.
					VisitSlide(childSlide, false);
				}

				XmlWriter.WriteEndElement();
			}

			XmlWriter.WriteEndElement();
		}

		/// <summary>
		/// The copy path wraps the attributes in their own SlideProperties element and always
		/// includes NextButtonEnabled.
		/// </summary>
		internal void WriteSlidePropertiesForCopy(SlideProperties slideProperties)
		{
			XmlWriter.WriteStartElement(GuidedHelpXmlNames.SlideProperties);

			WriteSlideProperties(slideProperties, true);

			XmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Writes the slide properties.
		/// </summary>
		/// <param name="slideProperties">The slide properties.</param>
		private void WriteSlideProperties(SlideProperties slideProperties, bool studentSlide)
		{
			XmlWriter.WriteAttributeString(GuidedHelpXmlNames.GuidedHelpSize, slideProperties.GuidedHelpSize.ToString());
			XmlWriter.WriteAttributeString(GuidedHelpXmlNames.SlideName, slideProperties.SlideName);
			if (studentSlide)
			{
				XmlWriter.WriteAttributeString(ActivityXMLNames.NextButtonEnabled, slideProperties.NextButtonEnabled.ToString());
			}
			XmlWriter.WriteAttributeString(GuidedHelpXmlNames.OnSlideChanged, slideProperties.OnSlideChangedCommand);
			// A null signature leaves the attribute out; an empty string writes an empty
			// attribute.
			if(slideProperties.Signature != null)
			{
				XmlWriter.WriteAttributeString(GuidedHelpXmlNames.Signature, slideProperties.Signature);
			}
		}

		/// <summary>
		/// Visits a template part's simple data.
		/// </summary>
		/// <param name="templatePart">The template part.</param>
		public void VisitSimpleData(AbstractSimpleData templatePart)
		{

			// IParseGenerate is checked first, so a part that implements both interfaces takes
			// this path.
			if (templatePart is IParseGenerate)
			{
				XmlWriter.WriteStartElement(GuidedHelpXmlNames.SimpleData);
				XmlWriter.WriteAttributeString(GuidedHelpXmlNames.UniqueID, templatePart.UniqueID);
				XmlWriter.WriteAttributeString(GuidedHelpXmlNames.Version, templatePart.Version);

				Collection<AttributeValue> attributeValueList = ((IParseGenerate)templatePart).Generate();

				foreach (AttributeValue attributeValue in attributeValueList)
				{
					XmlWriter.WriteAttributeString(attributeValue.Attribute, attributeValue.Value);
				}

				XmlWriter.WriteEndElement();
				return;
			}

			if (templatePart is IParseGenerateRaw)
			{
				XmlWriter.WriteStartElement(GuidedHelpXmlNames.SimpleData);
				XmlWriter.WriteAttributeString(GuidedHelpXmlNames.UniqueID, templatePart.UniqueID);
				XmlWriter.WriteAttributeString(GuidedHelpXmlNames.Version, templatePart.Version);

				((IParseGenerateRaw)templatePart).Generate(XmlWriter);

				XmlWriter.WriteEndElement();
				return;
			}
			
			//Only way we even get here is if we forgot something
			XmlWriter.WriteStartElement(GuidedHelpXmlNames.AutoSerializedSimpleData);
			{
				// Fallback path: the whole part is serialized by XmlSerializer inside an
				// AutoSerializedSimpleData element.
				XmlSerializer xmlTemplateDataContentSerializer = MEFAndSerializationHelper.XmlSimpleDataSerializerWithMEFTypes;
				
				xmlTemplateDataContentSerializer.Serialize(XmlWriter, templatePart);

				XmlWriter.WriteEndElement();
			}

		}
	}
}
