/*
 * Exports to MEF the provider that answers ScaleType.LinearPulseEncoder with
 * LinearPulseEncoderScaleModel instances.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
	/// <summary>
	/// Provides the linear pulse encoder scale model.
	/// </summary>
	[Export(typeof(IScaleModelProvider))]
	internal sealed class LinearPulseEncoderScaleModelProvider : IScaleModelProvider
	{
		/// <inheritdoc />
		public ScaleType ScaleType
		{
			get
			{
				return ScaleType.LinearPulseEncoder;
			}
		}

		/// <inheritdoc />
		public ScaleModel CreateModel(IElementCreateInfo info)
		{
			// Delegates creation and initialization to the model's static factory.
			return LinearPulseEncoderScaleModel.Create(info);
		}
	}
}
