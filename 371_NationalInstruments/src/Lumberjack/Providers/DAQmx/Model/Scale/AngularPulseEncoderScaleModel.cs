using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NetworkSourceModel = NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
	/// <summary>
	/// Provides the estimated angle and the angular velocity from the angular pulse encoders like the angular quadrature encoder and angular 2-pulse encoder.
	/// </summary>
	public sealed class AngularPulseEncoderScaleModel : LinearScaleApiModel
	{
		private const string LocalName = nameof(AngularPulseEncoderScaleModel);

		private AngularPulseEncoderScaleModel()
		{
		}

		/// <summary>
		/// Returns the configuration mediator.
		/// </summary>
		internal new IRangeConfigurationMediator ConfigurationMediator
		{
			get
			{
				// Exposes the base mediator under the range mediator interface so the physical
				// units can be read for the slope.
				return base.ConfigurationMediator;
			}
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
			get { return Components.OfType<PulsesPerRevolutionScalePropertyModel>().SingleOrDefault(); }
		}

		/// <inheritdoc />
		public override double EffectiveYIntercept
		{
			// Pulse encoders have no initial-angle component, so the scaled value always starts at
			// zero.
			get { return 0; }
		}

		/// <inheritdoc />
		public override double EffectiveSlope
		{
			// The slope is pulses per revolution converted to the mediator's physical units, for
			// example degrees or radians per pulse.
			get { return PulsesPerRevolution.GetUnitPerPulse(ConfigurationMediator.PhysicalUnits); }
		}

		/// <summary>
		/// Initializes the default values for the scale's properties.
		/// </summary>
		internal override void InitializeDefaults()
		{
			// Only one component is added; PulsesPerRevolution is null until this has run.
			AddComponent(PulsesPerRevolutionScalePropertyModel.Create(ElementCreateInfo.ForNew));
		}

		/// <summary>
		/// Factory method for <see cref="AngularPulseEncoderScaleModel"/>.
		/// </summary>
		[XmlParserFactoryMethod(LocalName, ProviderSpecification.XmlNamespace)]
		public static AngularPulseEncoderScaleModel Create(IElementCreateInfo info)
		{
			// Private constructor plus Initialize keeps loading and new creation on a single path.
			var ret = new AngularPulseEncoderScaleModel();
			ret.Initialize(info);
			return ret;
		}

		/// <inheritdoc />
		protected override void CalibrateYIntercept(double newEffectiveYIntercept)
		{
		}

		/// <inheritdoc />
		public override QueryResult<T> QueryService<T>()
		{
		    // Only IDetailsProvider is answered here; all other services come from the base class.
		    return typeof(T) == typeof(IDetailsProvider) ? new QueryResult<T>(AngularPulseEncoderScaleDetailsProvider.Instance as T) : base.QueryService<T>();
		}
	}
}
