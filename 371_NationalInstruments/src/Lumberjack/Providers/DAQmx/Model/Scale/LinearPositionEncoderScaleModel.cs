/*
 * Models a linear position encoder as a linear scale whose slope is the distance-per-pulse
 * component's value and whose intercept is the initial-position component's value.
 * InitializeDefaults adds both components, and the getters find them by type, returning null until
 * then. Intercept calibration has no effect here, and details queries return a shared details
 * provider.
 */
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
	/// The scale model for the linear position encoder scale.
	/// </summary>
	public sealed class LinearPositionEncoderScaleModel : LinearScaleApiModel
	{
		private const string LocalName = nameof(LinearPositionEncoderScaleModel);

		/// <inheritdoc />
		public override XName XmlElementName
		{
			get { return XName.Get(LocalName, ProviderSpecification.XmlNamespace); }
		}

		/// <summary>
		/// Gets the initial position of the encoder.  May be referenced before InitializeDefaults.
		/// </summary>
		public ResettableInitialPositionScalePropertyModel InitialPosition
		{
			get
			{
				return Components.OfType<ResettableInitialPositionScalePropertyModel>().SingleOrDefault();
			}
		}

		/// <summary>
		/// Gets the distance travelled for every pulse.  May be referenced before InitializeDefaults.
		/// </summary>
		public DistancePerPulseScalePropertyModel DistancePerPulse
		{
			get
			{
				return Components.OfType<DistancePerPulseScalePropertyModel>().SingleOrDefault();
			}
		}

		/// <inheritdoc />
		public override double EffectiveSlope
		{
			get
			{
				// Used directly as the slope with no unit conversion, unlike the angular position
				// scale, which converts pulses per revolution for the physical units.
				return DistancePerPulse.Value;
			}
		}

        /// <inheritdoc />
        public override double EffectiveYIntercept
        {
            get
            {
                // Read on every call, so edits to the initial position take effect immediately;
                // the component must already exist.
                return InitialPosition.Value;
            }
        }

		/// <summary>
		/// Each component type is added once; a second one of either type would make its getter's
		/// SingleOrDefault throw.
		/// </summary>
		internal override void InitializeDefaults()
		{
			AddComponent(DistancePerPulseScalePropertyModel.Create(ElementCreateInfo.ForNew));
			AddComponent(ResettableInitialPositionScalePropertyModel.Create(ElementCreateInfo.ForNew));
		}

		private LinearPositionEncoderScaleModel()
		{
		}

		/// <summary>
		/// Factory method for <see cref="LinearPositionEncoderScaleModel"/>.
		/// </summary>
		[XmlParserFactoryMethod(LocalName, ProviderSpecification.XmlNamespace)]
		public static LinearPositionEncoderScaleModel Create(IElementCreateInfo info)
		{
			var ret = new LinearPositionEncoderScaleModel();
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
            // Only IDetailsProvider is answered with the shared singleton; other requests go to
            // the base.
            return typeof(T) == typeof(IDetailsProvider) ? new QueryResult<T>(LinearPositionEncoderScaleDetailsProvider.Instance as T) : base.QueryService<T>();
        }
	}
}
