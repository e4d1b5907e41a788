/*
 * Defines the increment-per-pulse scale property as a value-per-pulse property with its own XML
 * element name and metadata name, starting at a value of one.
 */
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NetworkSourceModel = NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
	/// <summary>
	/// The increment pulse scale property model.
	/// </summary>
	public class IncrementPerPulseScalePropertyModel : ValuePerPulsePropertyModel
	{
		/// <summary>
		/// Unlike its sibling, the element name is a literal rather than nameof, so it differs from
		/// the class name and stays fixed if the class is renamed.
		/// </summary>
		private const string LocalName = "IncrementPerPulsePropertyModel";

		/// <inheritdoc />
		public override XName XmlElementName
		{
			get { return XName.Get(LocalName, ProviderSpecification.XmlNamespace); }
		}

		/// <inheritdoc />
		protected override string ValuePerPulseMetadataName
		{
			get
			{
				return MetadataItemNames_LanguageInvariant.IncrementPerPulse;
			}
		}

		private IncrementPerPulseScalePropertyModel()
		{
		}

		/// <summary>
		/// IncrementPerPulsePropertyModel factory method.
		/// </summary>
		[XmlParserFactoryMethod(LocalName, ProviderSpecification.XmlNamespace)]
		public new static IncrementPerPulseScalePropertyModel Create(IElementCreateInfo info)
		{
			var ret = new IncrementPerPulseScalePropertyModel();
			ret.Initialize(info);
			return ret;
		}

		/// <inheritdoc />
		public override void InitializeDefaults()
		{
			// New instances count one increment for each pulse.
			Value = 1;
		}
	}
}
