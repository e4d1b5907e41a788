/*
 * Exports to MEF the provider that answers ScaleType.DynamicSensitivity by creating
 * DynamicSensitivityScaleModel instances.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
	/// <summary>
	/// Provides the dynamic sensitivity scale model.
	/// </summary>
	[Export(typeof(IScaleModelProvider))]
	internal sealed class DynamicSensitivityScaleModelProvider : IScaleModelProvider
	{
		/// <inheritdoc />
		public ScaleType ScaleType
		{
			get
			{
				return ScaleType.DynamicSensitivity;
			}
		}

		/// <inheritdoc />
		public ScaleModel CreateModel(IElementCreateInfo info)
		{
			// Hands the create info to the model's factory and returns the new, initialized model.
			return DynamicSensitivityScaleModel.Create(info);
		}
	}
}
