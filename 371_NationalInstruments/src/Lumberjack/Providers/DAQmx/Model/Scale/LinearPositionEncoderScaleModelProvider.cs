/*
 * Exports to MEF the provider that maps ScaleType.LinearPositionEncoder to
 * LinearPositionEncoderScaleModel instances.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
	/// <summary>
	/// Provides the linear position encoder scale model.
	/// </summary>
	[Export(typeof(IScaleModelProvider))]
	internal sealed class LinearPositionEncoderScaleModelProvider : IScaleModelProvider
	{
		/// <inheritdoc />
		public ScaleType ScaleType
		{
			get
			{
				return ScaleType.LinearPositionEncoder;
			}
		}

		/// <inheritdoc />
		public ScaleModel CreateModel(IElementCreateInfo info)
		{
			// Creates the model through its static factory with the create info it is given.
			return LinearPositionEncoderScaleModel.Create(info);
		}
	}
}
