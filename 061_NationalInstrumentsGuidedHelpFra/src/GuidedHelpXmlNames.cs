using System;

namespace NationalInstruments.GuidedHelpFramework.Model
{
	/// <summary>
	/// Xml names for Guided Help Xml generator/parser.
	/// </summary>
	public static class GuidedHelpXmlNames
	{
		// Gh tags
		/// <summary>
		/// GuidedHelp Xml Name
		/// </summary>
		public static string GuidedHelp
		{
			// Root element name. The generator writes it in the schema namespace. These strings
			// are the names in saved files, so changing one stops existing files from matching.
			get { return "GuidedHelp"; }
		}

		/// <summary>
		///MediaDictionary Xml Name
		/// </summary>
		public static string MediaDictionary
		{
			// The same name appears in ActivityXMLNames. Output is unchanged whichever class
			// supplies it.
			get { return "MediaDictionary"; }
		}
		///<summary>
		/// Media Xml Name.
		/// </summary>
		public static string Media
		{
			get { return "Media"; }
		}
		/// <summary>
		/// Key Xml Name
		/// </summary>
		public static string Key
		{
			get { return "Key"; }
		}
		/// <summary>
		/// Value Xml Name
		/// </summary>
		public static string Value
		{
			get { return "Value"; }
		}
		///<summary>
		/// Slides Xml Name
		///</summary>
		public static string Slides
		{
			get { return "Slides"; }
		}
		///<summary>
		/// Slide Xml Name
		///</summary>
		public static string Slide
		{
			get { return "Slide"; }
		}
		/// <summary>
		/// TemplateID Xml Name
		/// </summary>
		public static string TemplateID
		{
			get { return "TemplateID"; }
		}
		///<summary>
		/// Children Xml Name
		///</summary>
		public static string Children
		{
			// Wraps sub-slides. It is written for every slide whose ChildrenSlides is not null,
			// even when that collection is empty.
			get { return "Children"; }
		}
		///<summary>
		/// SlideProperties Xml Name
		///</summary>
		public static string SlideProperties
		{
			get { return "SlideProperties"; }
		}
		///<summary>
		/// GuidedHelpSize Xml name.
		///</summary>
		public static string GuidedHelpSize
		{
			// Counterpart of ActivitySize: the two classes differ only in the root name and this
			// size name.
			get { return "GuidedHelpSize"; }
		}
		/// <summary>
		/// SlideName Xml Name
		/// </summary>
		public static string SlideName
		{
			get { return "SlideName"; }
		}
		/// <summary>
		/// NextButtonEnabled Xml Name
		/// </summary>
		public static string NextButtonEnabled
		{
			get { return "NextButtonEnabled"; }
		}
		///<summary>
		/// OnSlideChanged Xml Name.
		///</summary>
		public static string OnSlideChanged
		{
			get { return "OnSlideChanged"; }
		}
		///<summary>
		/// Signature Xml Name
		///</summary>
		public static string Signature
		{
			// Optional attribute; it is left out when the signature is null.
			get { return "Signature"; }
		}
		///<summary>
		/// SimpleData Xml Name
		///</summary>
		public static string SimpleData
		{
			// Used for parts that write themselves. AutoSerializedSimpleData marks parts written
			// by XmlSerializer.
			get { return "SimpleData"; }
		}
		///<summary>
		/// UniqueID Xml Name.
		///</summary>
		public static string UniqueID
		{
			get { return "UniqueID"; }
		}
		///<summary>
		/// Version Xml Name.
		///</summary>
		public static string Version
		{
			get { return "Version"; }
		}
		/// <summary>
		/// AutoSerializedSimpleData Xml Name
		/// </summary>
		public static string AutoSerializedSimpleData
		{
			get { return "AutoSerializedSimpleData"; }
		}
		///<summary>
		/// AbstractSimpleData Xml Name, also known as CustomSimpleData
		///</summary>
		public static string AbstractSimpleData
		{
			get { return "AbstractSimpleData"; }
		}
	}

	/// <summary>
	/// Xml Names for activity xml parse/generator
	/// </summary>
	public static class ActivityXMLNames
	{
		/// <summary>
		/// Activity Xml Name
		/// </summary>
		public static string Activity
		{
			// Root name of the activity format. Its remaining names match GuidedHelpXmlNames, and
			// the generator uses NextButtonEnabled from this class.
			get { return "Activity"; }
		}

		/// <summary>
		/// MediaDictionary Xml Name
		/// </summary>
		public static string MediaDictionary
		{
			get { return "MediaDictionary"; }
		}

		/// <summary>
		/// Media Xml Name
		/// </summary>
		public static string Media
		{
			get { return "Media"; }
		}
		/// <summary>
		/// Key Xml Name
		/// </summary>
		public static string Key
		{
			get { return "Key"; }
		}
		/// <summary>
		/// Value Xml Name
		/// </summary>
		public static string Value
		{
			get { return "Value"; }
		}

		/// <summary>
		/// Slides Xml Name
		/// </summary>
		public static string Slides
		{
			get { return "Slides"; }
		}
		/// <summary>
		/// Slide Xml Name
		/// </summary>
		public static string Slide
		{
			get { return "Slide"; }
		}
		/// <summary>
		/// TemplateID Xml Name
		/// </summary>
		public static string TemplateID
		{
			get { return "TemplateID"; }
		}
		/// <summary>
		/// Children Xml Name
		/// </summary>
		public static string Children
		{
			get { return "Children"; }
		}
		/// <summary>
		/// SlideProperties Xml Name
		/// </summary>
		public static string SlideProperties
		{
			get { return "SlideProperties"; }
		}

		/// <summary>
		/// ActivitySize Xml name.
		/// </summary>
		public static string ActivitySize
		{
			get { return "ActivitySize"; }
		}
		/// <summary>
		/// SlideName Xml Name
		/// </summary>
		public static string SlideName
		{
			get { return "SlideName"; }
		}
		/// <summary>
		/// NextButtonEnabled Xml Name
		/// </summary>
		public static string NextButtonEnabled
		{
			get { return "NextButtonEnabled"; }
		}
		/// <summary>
		/// OnSlideChanged Xml Name.
		/// </summary>
		public static string OnSlideChanged
		{
			get { return "OnSlideChanged"; }
		}
		/// <summary>
		/// Signature Xml Name
		/// </summary>
		public static string Signature
		{
			get { return "Signature"; }
		}
		/// <summary>
		/// SimpleData Xml Name
		/// </summary>
		public static string SimpleData
		{
			get { return "SimpleData"; }
		}
		/// <summary>
		/// UniqueID Xml Name.
		/// </summary>
		public static string UniqueID
		{
			get { return "UniqueID"; }
		}
		/// <summary>
		/// Version Xml Name.
		/// </summary>
		public static string Version
		{
			get { return "Version"; }
		}
		/// <summary>
		/// AutoSerializedSimpleData Xml Name
		/// </summary>
		public static string AutoSerializedSimpleData
		{
			get { return "AutoSerializedSimpleData"; }
		}
		///<summary>
		/// AbstractSimpleData Xml Name, also known as CustomSimpleData
		///</summary>
		public static string AbstractSimpleData
		{
			get { return "AbstractSimpleData"; }
		}
	}
}
