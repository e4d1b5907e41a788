/*
 * Exports to MEF the provider that maps ScaleType.AngularPulseEncoder to
 * AngularPulseEncoderScaleModel instances.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
	/// <summary>
	/// Provides the angular pulses encoder scale model.
	/// </summary>
	[Export(typeof(IScaleModelProvider))]
	internal sealed class AngularPulsesEncoderScaleModelProvider : IScaleModelProvider
	{
		/// <inheritdoc />
		public ScaleType ScaleType
		{
			get
			{
				return ScaleType.AngularPulseEncoder;
			}
		}

		/// <inheritdoc />
		public ScaleModel CreateModel(IElementCreateInfo info)
		{
			// Builds each model through its static factory and passes the create info through
			// unchanged.
			return AngularPulseEncoderScaleModel.Create(info);
		}
	}
}
