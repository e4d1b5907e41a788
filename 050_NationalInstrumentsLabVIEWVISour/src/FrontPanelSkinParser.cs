using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	/// <summary>
	/// Type for reading the embedded front panel skin.
	/// </summary>
	[Export(typeof (IModelParser))]
	[ExportMetadata("ParserNamespace", "http://www.ni.com/FrontPanelSkin.xsd")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class FrontPanelSkinParser : IModelParser
	{
		private XmlReader _reader;

		/// <summary>Imported link to the composition host.</summary>
		[Import]
		public ICompositionHost Host { get; set; }

		/// <inheritdoc cref="IModelParser.Options"/>
		public ModelParserOptions Options { get; private set; }

		///<inheritdoc cref="IModelParser.Result"/>
		public ModelParserResult Result { get; private set; }

		/// <summary>
		/// Create a Front Panel Skin parser. For deserialization.
		/// </summary>
		public FrontPanelSkinParser()
		{
			Result = new ModelParserResult();
		}

		///<inheritdoc cref="IModelParser.Initialize"/>
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		public void Initialize(object o, ModelParserOptions options)
		{
			Options = options;
			// Anything other than an XmlReader leaves the reader unset, and Parse then fails on
			// it.
			if (o is XmlReader)
			{
				_reader = (XmlReader) o;
			}
		}

		/// <inheritdoc cref="IModelParser.Parse"/>
		public ModelParserResult Parse()
		{
			// Only a FrontPanelSkin element at the current reader position produces a model;
			// otherwise the returned result has no root element set.
			if (_reader.NodeType == XmlNodeType.Element && _reader.LocalName == "FrontPanelSkin")
			{
				// GetAttribute returns null when Name is absent, so the model may load with a null
				// SkinName.
				string skinName = _reader.GetAttribute("Name");
				// Created through the host so the model's own imports, such as Host, are filled
				// in.
				FrontPanelSkin model = Host.CreateInstance<FrontPanelSkin>();
				model.SkinName = skinName;
				Result.RootElement = model;
			}
			return Result;
		}
	}

	/// <summary>
	/// Type for reading the embedded front panel skin.
	/// </summary>
	[Obsolete("For loading old VIs", false)]
	[Export(typeof (IModelParser))]
	[ExportMetadata("ParserNamespace", "http://tempuri.org/FrontPanelSkin.xsd")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class ObsoleteFrontPanelSkinParser : FrontPanelSkinParser
	{
		/// <summary>
		/// New instance of the parser for loading old VIs with obsolete name space.
		/// </summary>
		public ObsoleteFrontPanelSkinParser()
		{
		}
	}
}
