/*
 * Models an angular position encoder as a linear scale. The intercept is the stored initial angle,
 * and the slope is the pulses-per-revolution component turned into a per-pulse value for the
 * mediator's physical units. Both values live in child components that InitializeDefaults adds and
 * the getters find by type, so the getters return null until those components exist. Instances
 * come only from Create, whose parser attribute uses the same name and namespace that
 * XmlElementName reports. Details queries are answered by a shared details provider.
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
	/// The scale model for the angular position encoder scale.
	/// </summary>
	public sealed class AngularPositionEncoderScaleModel : LinearScaleApiModel
	{
		/// <summary>
		/// Feeds both XmlElementName and the factory attribute, so the element name follows the
		/// class name and renaming the class changes the element name written and matched.
		/// </summary>
		private const string LocalName = nameof(AngularPositionEncoderScaleModel);

		/// <summary>
		/// Gets the initial angle property.  May be referenced before InitializeDefaults.
		/// </summary>
		public ResettableInitialAngleScalePropertyModel InitialAngle
		{
			get
			{
				// SingleOrDefault yields null when no such component has been added yet and throws
				// if there are two, so exactly one must be present.
				return Components.OfType<ResettableInitialAngleScalePropertyModel>().SingleOrDefault();
			}
		}

		/// <summary>
		/// Gets the pulses per revolution property.  May be referenced before InitializeDefaults.
		/// </summary>
		public PulsesPerRevolutionScalePropertyModel PulsesPerRevolution
		{
			get
			{
				return Components.OfType<PulsesPerRevolutionScalePropertyModel>().SingleOrDefault();
			}
		}

        /// <inheritdoc />
        internal new IRangeConfigurationMediator ConfigurationMediator
        {
            get
            {
                return base.ConfigurationMediator;
            }
        }

        /// <inheritdoc />
        public override double EffectiveYIntercept
        {
            get
            {
                // Reads the initial angle component on every call, so that component must already
                // exist and later edits to the angle show up at once.
                return InitialAngle.Value;
            }
        }

        /// <inheritdoc />
        public override double EffectiveSlope
        {
            get
            {
                // Recomputed on every read from the current physical units, so switching units
                // changes the slope without touching the stored pulse count.
                return PulsesPerRevolution.GetUnitPerPulse(ConfigurationMediator.PhysicalUnits);
            }
        }

        private AngularPositionEncoderScaleModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(LocalName, ProviderSpecification.XmlNamespace);
            }
        }

        /// <summary>
        /// Factory method for <see cref="AngularPositionEncoderScaleModel" />.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, ProviderSpecification.XmlNamespace)]
        public static AngularPositionEncoderScaleModel Create(IElementCreateInfo info)
        {
            var ret = new AngularPositionEncoderScaleModel();
            ret.Initialize(info);
            return ret;
        }

        internal override void InitializeDefaults()
        {
            AddComponent(ResettableInitialAngleScalePropertyModel.Create(ElementCreateInfo.ForNew));
            AddComponent(PulsesPerRevolutionScalePropertyModel.Create(ElementCreateInfo.ForNew));
        }

        /// <inheritdoc />
        protected override void CalibrateYIntercept(double newEffectiveYIntercept)
        {
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // Only IDetailsProvider is answered here, with the shared singleton; any other service
            // request falls through to the base lookup.
            if (typeof(T) == typeof(IDetailsProvider))
            {
                return new QueryResult<T>(AngularPositionEncoderScaleDetailsProvider.Instance as T);
            }

            return base.QueryService<T>();
        }
    }
}
