/*
 * Models a scale whose slope comes from a sensitivity component and whose intercept comes from a
 * zeroable y-intercept component; InitializeDefaults adds both, and the getters find them by type.
 * Unlike the encoder scales, it supports zero calibration. RequestZeroCalibration asks for a
 * mean-based calibration, and CalibrateYIntercept writes the resulting intercept into the
 * y-intercept component. ZeroCalibrationDetails reports the current offset and when it was last
 * zeroed.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NetworkSourceModel = NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
	/// <summary>
	/// Provides a linear transfer function scale inversed.
	/// </summary>
	public sealed class InverseLinearScaleModel : LinearScaleApiModel
	{
		private const string LocalName = nameof(InverseLinearScaleModel);

		/// <inheritdoc />
		public override double EffectiveYIntercept
		{
			get { return YIntercept.Value; }
		}

		/// <inheritdoc />
		public override double EffectiveSlope
		{
			get { return Sensitivity.EffectiveSlope; }
		}

		/// <summary>
		/// Gets the y-intercept property.  May be referenced before InitializeDefaults.
		/// </summary>
		public ZeroedYInterceptPropertyModel YIntercept
		{
			get
			{
				return Components.OfType<ZeroedYInterceptPropertyModel>().SingleOrDefault();
			}
		}

		/// <summary>
		/// Gets the sensitivity property. May be referenced before InitializeDefaults.
		/// </summary>
		public SensitivityScalePropertyModel Sensitivity
		{
			get
			{
				return Components.OfType<SensitivityScalePropertyModel>().SingleOrDefault();
			}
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
		/// Factory method for <see cref="InverseLinearScaleModel"/>.
		/// </summary>
		[XmlParserFactoryMethod(LocalName, ProviderSpecification.XmlNamespace)]
		public static InverseLinearScaleModel Create(IElementCreateInfo info)
		{
			var ret = new InverseLinearScaleModel();
			ret.Initialize(info);
			return ret;
		}

		internal override void InitializeDefaults()
		{
			AddComponent(SensitivityScalePropertyModel.Create(ElementCreateInfo.ForNew));
			// The getters look components up by type, so the order of these two additions does not
			// affect which component each returns.
			AddComponent(ZeroedYInterceptPropertyModel.Create(ElementCreateInfo.ForNew));
		}

		/// <inheritdoc />
		protected override void CalibrateYIntercept(double newEffectiveYIntercept)
		{
			// Stores the calibrated value in the y-intercept component, which EffectiveYIntercept
			// reads back on its next call.
			YIntercept.SetYIntercept(newEffectiveYIntercept, true);
		}

		internal override void RequestZeroCalibration()
		{
			// Only records Mean as the requested operation; the intercept itself is not changed
			// here.
			this.CalibrationRequestOperation = CalibrationRequestOperation.Mean;
		}

		internal CalibrationDetails ZeroCalibrationDetails
		{
			get
			{
				// Built fresh on each read from the current intercept, the scaled units'
				// abbreviation and the intercept component's last zeroing timestamp.
				return new CalibrationDetails(
				   LocalizedStrings.Zero,
				   LocalizedStrings.ChannelOffset,
				   YIntercept.Value,
				   ScaledUnits.ToAbbreviation(),
				   YIntercept.LastZeroChannelTimestamp);
			}
		}

		/// <inheritdoc />
		public override QueryResult<T> QueryService<T>()
		{
			return typeof(T) == typeof(IDetailsProvider) ? new QueryResult<T>(InverseLinearScaleDetailsProvider.Instance as T) : base.QueryService<T>();
		}
	}
}
