/*
 * Models a linear pulse encoder as a linear scale whose slope is the distance-per-pulse
 * component's value and whose intercept is fixed at zero. It holds only that one component, which
 * InitializeDefaults adds, and intercept calibration does nothing, so the zero intercept cannot be
 * changed.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NetworkSourceModel = NationalInstruments.SourceModel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
	/// <summary>
	/// Provide a structure to represent a linear pulse encoder scale.
	/// </summary>
	public sealed class LinearPulseEncoderScaleModel : LinearScaleApiModel
	{
		private const string LocalName = nameof(LinearPulseEncoderScaleModel);

		private LinearPulseEncoderScaleModel()
		{
		}

		/// <inheritdoc />
		public override XName XmlElementName
		{
			get { return XName.Get(LocalName, ProviderSpecification.XmlNamespace); }
		}

		/// <summary>
		/// Gets the distance travelled for every pulse. May be referenced before InitializeDefaults.
		/// </summary>
		public DistancePerPulseScalePropertyModel DistancePerPulse
		{
			get { return Components.OfType<DistancePerPulseScalePropertyModel>().SingleOrDefault(); }
		}

		/// <inheritdoc />
		public override double EffectiveSlope
		{
			// Reads the component on each call, so the slope always matches its current value.
			get { return DistancePerPulse.Value; }
		}

		/// <inheritdoc />
		public override double EffectiveYIntercept
		{
			// Fixed at zero, since this scale has no initial-position component as the linear
			// position encoder scale does.
			get { return 0; }
		}

		/// <summary>
		/// Factory method for <see cref="LinearPulseEncoderScaleModel"/>.
		/// </summary>
		[XmlParserFactoryMethod(LocalName, ProviderSpecification.XmlNamespace)]
		public static LinearPulseEncoderScaleModel Create(IElementCreateInfo info)
		{
			var ret = new LinearPulseEncoderScaleModel();
			ret.Initialize(info);
			return ret;
		}

		internal override void InitializeDefaults()
		{
			AddComponent(DistancePerPulseScalePropertyModel.Create(ElementCreateInfo.ForNew));
		}

		/// <inheritdoc />
		protected override void CalibrateYIntercept(double newEffectiveYIntercept)
		{
		}

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // IDetailsProvider requests get the shared singleton; all others go to the base
            // lookup.
            return typeof(T) == typeof(IDetailsProvider) ? new QueryResult<T>(LinearPulseEncoderScaleDetailsProvider.Instance as T) : base.QueryService<T>();
        }
	}
}
