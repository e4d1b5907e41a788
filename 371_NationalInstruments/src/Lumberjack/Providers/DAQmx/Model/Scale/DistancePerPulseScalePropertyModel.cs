/*
 * Defines the distance-per-pulse scale property as a value-per-pulse property that differs from
 * its base only in its XML element name and the language-invariant metadata name it reports.
 */
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NetworkSourceModel = NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
	/// <summary>
	/// The distance per pulse scale property.
	/// </summary>
	public class DistancePerPulseScalePropertyModel : ValuePerPulsePropertyModel
	{
		private const string LocalName = nameof(DistancePerPulseScalePropertyModel);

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
				return MetadataItemNames_LanguageInvariant.DistancePerPulse;
			}
		}

		private DistancePerPulseScalePropertyModel()
		{
		}

		/// <summary>
		/// DistancePerPulseScalePropertyModel factory method.
		/// </summary>
		[XmlParserFactoryMethod(LocalName, ProviderSpecification.XmlNamespace)]
		public static new DistancePerPulseScalePropertyModel Create(IElementCreateInfo info)
		{
			// The constructor is private and this Create hides the base one, so instances come
			// only from here, matched to XML elements named after the class.
			var ret = new DistancePerPulseScalePropertyModel();
			ret.Initialize(info);
			return ret;
		}
	}
}
