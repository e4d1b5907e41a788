/*
 * Exports to MEF the provider that pairs ScaleType.AngularQuadratureEncoder with
 * AngularQuadratureEncoderScaleModel instances.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
	/// <summary>
	/// Provides the angular quadrature encoder scale model.
	/// </summary>
	[Export(typeof(IScaleModelProvider))]
	internal sealed class AngularQuadratureEncoderScaleModelProvider : IScaleModelProvider
	{
		/// <inheritdoc />
		public ScaleType ScaleType
		{
			get
			{
				return ScaleType.AngularQuadratureEncoder;
			}
		}

		/// <inheritdoc />
		public ScaleModel CreateModel(IElementCreateInfo info)
		{
			// Each call returns a new model built by the model's factory from the supplied create
			// info.
			return AngularQuadratureEncoderScaleModel.Create(info);
		}
	}
}
