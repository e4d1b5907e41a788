/*
 * Exports to MEF a provider that maps ScaleType.AngularPositionEncoder to new
 * AngularPositionEncoderScaleModel instances.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{

	/// <summary>
	/// Provide the angular position encoder scale model.
	/// </summary>
	[Export(typeof(IScaleModelProvider))]
	internal sealed class AngularPositionEncoderScaleModelProvider : IScaleModelProvider
	{
		/// <inheritdoc />
		public ScaleType ScaleType
		{
			get
			{
				return ScaleType.AngularPositionEncoder;
			}
		}

		/// <inheritdoc />
		public ScaleModel CreateModel(IElementCreateInfo info)
		{
			// Delegates to the model's static factory, which runs Initialize with the given create
			// info.
			return AngularPositionEncoderScaleModel.Create(info);
		}
	}
}
