using NationalInstruments.UI;


namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides the WaveformGraph designer with smart tags.
    /// </summary>
    /// <typeparam name="TControl">UI Control</typeparam>
    /// <typeparam name="TService">Designer Service</typeparam>
    internal class WaveformGraphDesignerActionList<TControl, TService> : XYGraphDesignerActionList<TControl, TService>
        where TControl : class, IWaveformGraph
        where TService : IDesignerActionServiceProvider
    {
        /// <summary>
        /// Initializes a new instance of the WaveformGraphDesignerActionList class.
        /// </summary>
        /// <param name="target">
        /// Specifies the component the DesignerActionList targets.
        /// </param>
        /// <param name="designerService">
        /// Specifies the service used to apply DesignerActionItems to the target.
        /// </param>        
        public WaveformGraphDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }
    }
}
