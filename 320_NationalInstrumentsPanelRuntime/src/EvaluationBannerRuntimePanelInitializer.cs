using NationalInstruments.ExecutionFramework;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Executed during the constuction of a runtime panel to add the 
    /// evluation mode banner to the panel.
    /// </summary>
    [ExportInitializeRuntimePanel]
    public class EvaluationBannerRuntimePanelInitializer : IInitializeRuntimePanel
    {
        /// <summary>
        /// Gets or sets whether to initialize the  evluation mode 
        /// banner for this panel.
        /// </summary>
        public bool IsEvaluationModeEnabled { get; set; }

        /// <summary>
        /// Called when the panel is being initialized
        /// </summary>
        /// <param name="runtimePanel">The template being initialized</param>
        public void InitializePanel(IRuntimePanel runtimePanel)
        {
            // The flag must be set before the panel initializes, because setting it later adds no
            // banner to panels that are already built. Panels that are not FrontPanelRuntimeOwner
            // never get a banner.
            if (IsEvaluationModeEnabled)
            {
                if (runtimePanel is FrontPanelRuntimeOwner owner)
                {
                    owner.AddEvaluationBanner();
                }
            }
        }
    }
}
