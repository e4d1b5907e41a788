using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NetworkSourceModel = NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
	/// <summary>
	/// Provides the estimated angle and the angular velocity from the angular quadrature encoder.
	/// </summary>
	public sealed class AngularQuadratureEncoderScaleModel : NoneScaleModelBase
	{
		private const string LocalName = nameof(AngularQuadratureEncoderScaleModel);

		private AngularQuadratureEncoderScaleModel()
		{
		}

		/// <inheritdoc />
		public override XName XmlElementName
		{
			get { return XName.Get(LocalName, ProviderSpecification.XmlNamespace); }
		}

		/// <summary>
		/// Gets the pulses per revolution property. May be referenced before InitializeDefaults.
		/// </summary>
		public PulsesPerRevolutionScalePropertyModel PulsesPerRevolution
		{
			// Null until InitializeDefaults has added the component; throws if more than one is
			// present.
			get { return Components.OfType<PulsesPerRevolutionScalePropertyModel>().SingleOrDefault(); }
		}

		/// <summary>
		/// Factory method for <see cref="AngularQuadratureEncoderScaleModel"/>.
		/// </summary>
		[XmlParserFactoryMethod(LocalName, ProviderSpecification.XmlNamespace)]
		public static AngularQuadratureEncoderScaleModel Create(IElementCreateInfo info)
		{
			// The private constructor forces creation through this method so Initialize is always
			// called.
			var ret = new AngularQuadratureEncoderScaleModel();
			ret.Initialize(info);
			return ret;
		}

		internal override void InitializeDefaults()
		{
			// This scale derives from NoneScaleModelBase and has no slope or intercept; it only
			// carries the pulse count.
			AddComponent(PulsesPerRevolutionScalePropertyModel.Create(ElementCreateInfo.ForNew));
		}

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // Returns the shared details provider for IDetailsProvider and defers everything else.
            return typeof(T) == typeof(IDetailsProvider) ? new QueryResult<T>(AngularQuadratureEncoderScaleDetailsProvider.Instance as T) : base.QueryService<T>();
        }
	}
}
