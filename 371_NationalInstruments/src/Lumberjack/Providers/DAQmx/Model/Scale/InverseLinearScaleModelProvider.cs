/*
 * Exports to MEF the provider that pairs ScaleType.InverseLinear with InverseLinearScaleModel
 * instances.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
	/// <summary>
	/// Provides a linear transfer function.
	/// </summary>
	[Export(typeof(IScaleModelProvider))]
	internal sealed class InverseLinearScaleModelProvider : IScaleModelProvider
	{
		/// <inheritdoc />
		public ScaleType ScaleType
		{
			get
			{
				return ScaleType.InverseLinear;
			}
		}

		/// <inheritdoc />
		public ScaleModel CreateModel(IElementCreateInfo info)
		{
			// Each call yields a new model from the model's factory.
			return InverseLinearScaleModel.Create(info);
		}
	}
}
