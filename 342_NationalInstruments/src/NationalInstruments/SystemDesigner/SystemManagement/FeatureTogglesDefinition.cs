/*
 * Declares four feature toggle definitions as static read-only fields. Each one sets a
 * description, the readiness level at which it is enabled and the level at which it becomes user
 * visible, a category, a preference key and a null learn-more link. The class itself carries an
 * IFeatureTogglesProvider export.
 */
using System.ComponentModel.Composition;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.SystemDesigner.SystemManagement
{
	[Export(typeof(IFeatureTogglesProvider))]
	public static class FeatureTogglesDefinition
	{
		/// <summary>
		/// Enabled at Alpha and user visible at Gamma, like ExportRemoteHardwareConfiguration; the
		/// other two toggles are enabled at Beta.
		/// </summary>
		public static readonly FeatureToggleDefinition CollapsedPartsView = new FeatureToggleDefinition
        {
            FeatureName = "Enables a visual style setting on SD hardware which allows the user to hide unneeded components of the chassis from view.",
            EnabledAtReadiness = FeatureReadiness.Alpha,
            UserVisibleAtReadiness = FeatureReadiness.Gamma,
            FeatureCategory = "SystemDesigner",
            FeatureTogglePreferenceName = "SystemDesigner.FeatureToggle.CollapsedPartsView",
			LearnMoreLink = null,
        };

        /// <summary>
        /// Enabled at Beta rather than Alpha, and user visible at Gamma like all four toggles.
        /// </summary>
        public static readonly FeatureToggleDefinition HardwareDistributionClearAllConfiguration = new FeatureToggleDefinition
        {
            FeatureName = "Hardware configuration distribution support for 'Clear all configuration'.",
            EnabledAtReadiness = FeatureReadiness.Beta,
            UserVisibleAtReadiness = FeatureReadiness.Gamma,
            FeatureCategory = "SystemDesigner",
            FeatureTogglePreferenceName = "SystemDesigner.FeatureToggle.HardwareDistributionClearAllConfiguration",
			LearnMoreLink = null,
        };

        /// <summary>
        /// The only toggle in the RemoteSystemManagement category. Its preference key starts with
        /// Remote.SystemManagement instead of SystemDesigner, and since the verbatim string
        /// contains no escapes, it is an ordinary literal.
        /// </summary>
        public static readonly FeatureToggleDefinition RealTimeSoftwareDialog = new FeatureToggleDefinition
        {
            FeatureName = "Enables entry points to the RT software dialog.",
            EnabledAtReadiness = FeatureReadiness.Beta,
            UserVisibleAtReadiness = FeatureReadiness.Gamma,
            FeatureCategory = "RemoteSystemManagement",
            FeatureTogglePreferenceName = @"Remote.SystemManagement.FeatureToggle.RealTimeSoftwareDialog",
			LearnMoreLink = null,
        };

		public static readonly FeatureToggleDefinition ExportRemoteHardwareConfiguration = new FeatureToggleDefinition
        {
            FeatureName = "Enables exporting hardware configuration for remote controllers.",
            EnabledAtReadiness = FeatureReadiness.Alpha,
            UserVisibleAtReadiness = FeatureReadiness.Gamma,
            FeatureCategory = "SystemDesigner",
            FeatureTogglePreferenceName = "SystemDesigner.FeatureToggle.ExportRemoteHardwareConfiguration",
			LearnMoreLink = null,
        };
	}
}
