using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// The designer list of actions for the scatter graph.
    /// </summary>
    /// <typeparam name="TControl">The scatter graph control type</typeparam>
    /// <typeparam name="TService">The designer service type</typeparam>
    /// <remarks>
    /// A list of common tasks that a developer may perform.
    /// Actions are pulled in from "XYGraphDesignerActionList".
    /// </remarks>
    internal class ScatterGraphDesignerActionList<TControl, TService> : XYGraphDesignerActionList<TControl, TService>
            where TControl : class, IScatterGraph
            where TService : IDesignerActionServiceProvider
    {
        #region Constructor

        /// <summary>
        /// Constructs a designer actionlist for a scatter graph.
        /// </summary>
        /// <param name="target">The control.</param>
        /// <param name="designerService">The associated designer service for the control.</param>
         public ScatterGraphDesignerActionList(TControl target, TService designerService) : base(target, designerService) { }
        #endregion
    }
}
