using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
	[ExportFeatureToggles]
	[ExposeFeatureToggle(ChartValueProperty, CodeReadiness.Prototype)]
	public sealed class ControlsRuntimeFeatureToggles : FeatureTogglesProvider<ControlsRuntimeFeatureToggles>
	{
		/// <summary>
		/// Prefix namespaces every key, giving "ControlsRuntime.FeatureToggle.ChartValueProperty".
		/// </summary>
		private const string FeaturePrefix = "ControlsRuntime.FeatureToggle.";

		/// <summary>
		/// Enables `Value` property on charts and graphs to allow two-way data binding to the panel.
		/// </summary>
		public const string ChartValueProperty = FeaturePrefix + nameof(ChartValueProperty);
		/// <summary>
		/// The cache is built once in the static initializer from the full key, so the key constant
		/// must stay declared above it and keep the same text the attribute exposes.
		/// </summary>
		private static readonly FeatureToggleValueCache _chartValueProperty = CreateFeatureToggleValueCache(ChartValueProperty);
		/// <inheritdoc cref="ChartValueProperty"/>
		public static bool IsChartValuePropertyEnabled => _chartValueProperty.IsEnabled;
	}
}
