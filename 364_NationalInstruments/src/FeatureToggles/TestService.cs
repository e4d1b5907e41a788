using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
	/// <summary>
	/// Provides a FeatureToggle metadata view
	/// </summary>
	[MetadataViewImplementation(typeof(ExportedFeatureTogglesMetadataView))]
	public interface IExportedFeatureTogglesMetadata
	{
		/// <summary>
		/// Gets the FeatureCategory metadata
		/// </summary>
		[DefaultValue(null)]
		IReadOnlyList<string> FeatureCategory { get; }

		/// <summary>
		/// Gets the FeatureName metadata
		/// </summary>
		[DefaultValue(null)]
		IReadOnlyList<string> FeatureName { get; }

		/// <summary>
		/// Gets the FeatureTogglePreferenceName metadata
		/// </summary>
		[DefaultValue(null)]
		IReadOnlyList<string> FeatureTogglePreferenceName { get; }

		/// <summary>
		/// Gets the LearnMoreLink metadata
		/// </summary>
		[DefaultValue(null)]
		IReadOnlyList<System.Uri> LearnMoreLink { get; }

		/// <summary>
		/// Gets the EnabledAtReadiness metadata
		/// </summary>
		[DefaultValue(null)]
		IReadOnlyList<CodeReadiness?> EnabledAtReadiness { get; }

		/// <summary>
		/// Gets the UserVisibleAtReadiness metadata
		/// </summary>
		[DefaultValue(null)]
		IReadOnlyList<CodeReadiness> UserVisibleAtReadiness { get; }

		/// <summary>
		/// Gets the RequiredFeatureToggles metadata
		/// </summary>
		[DefaultValue(null)]
		IReadOnlyList<IEnumerable<string>> RequiredFeatureToggles { get; }

		/// <summary>
		/// Gets the Weight metadata
		/// </summary>
		[DefaultValue((double)0.5)]
		double Weight { get; }
	}

	/// <summary>
	/// Provides feature toggles.
	/// </summary>
	[StableApi]
	public interface IFeatureTogglesProvider
	{
		/// <summary>
		/// Gets the set of feature toggles.
		/// </summary>
		IEnumerable<FeatureToggleItem> FeatureToggles { get; }
	}
}
