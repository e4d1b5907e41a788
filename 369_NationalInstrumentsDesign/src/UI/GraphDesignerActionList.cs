using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Base class DesignerActionLists for generic graph configuration that are shared between
    /// 2D and 3D graphs.
    /// </summary>
    /// <typeparam name="TControl">A type implementing <see cref="NationalInstruments.UI.IGraph"/></typeparam>
    /// <typeparam name="TService">IDesignerActionServiceProvider</typeparam>
    internal abstract class GraphDesignerActionList<TControl, TService>
        : ControlBaseDesignerActionList<TControl, TService>
        where TControl : class, IGraph
        where TService : IDesignerActionServiceProvider
    {
        #region Constant Member Variables

        /// <summary>
        /// The display name of the Graph category.
        /// </summary>
        protected const string CategoryGraph = "Graph";

        /// <summary>
        /// The name of the MemberNameWindowsInteractionMode property.
        /// </summary>
        protected const string MemberNameWindowsInteractionMode = "WindowsInteractionMode";

        /// <summary>
        /// The name of the MemberNameWebInteractionMode property.
        /// </summary>
        protected const string MemberNameWebInteractionMode = "WebInteractionMode";

        /// <summary>
        /// The name of the MemberNameInteractionMode property.
        /// </summary>
        protected const string MemberNameInteractionMode = "InteractionMode";

        /// <summary>
        /// The display name for the custom verb to configure the interaction mode.
        /// </summary>
        protected const string DisplayNameInteractionMode = "Interaction Mode";

        /// <summary>
        /// The name of the MemberNameZoomFactor property.
        /// </summary>
        protected const string MemberNameZoomFactor = "ZoomFactor";

        /// <summary>
        /// The display name for the custom verb to configure the zoom factor.
        /// </summary>
        protected const string DisplayNameZoomFactor = "Zoom Factor";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphDesignerActionList{TControl, TService}" /> class.
        /// </summary>
        /// <param name="target">The component to associate with this action list.</param>
        /// <param name="designerService">Designer service used by this action list.</param>
        public GraphDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        /// <summary>
        /// Gets or sets the interaction mode of a Windows Forms graph.
        /// </summary>
        public GraphInteractionModes WindowsInteractionMode
        {
            // Both this and WebInteractionMode read and write the same InteractionMode property,
            // typed for the Windows Forms or Web Forms enum; only the one matching the control's
            // type should be used.
            get { return GetPropertyValue<GraphInteractionModes>(MemberNameInteractionMode); }
            set { SetPropertyValue(MemberNameInteractionMode, value); }
        }

        /// <summary>
        /// Gets or sets the interaction mode of a Web Forms graph.
        /// </summary>
        public GraphWebInteractionModes WebInteractionMode
        {
            get { return GetPropertyValue<GraphWebInteractionModes>(MemberNameInteractionMode); }
            set { SetPropertyValue(MemberNameInteractionMode, value); }
        }

        /// <summary>
        /// Gets or sets the zoom factor of the graph.
        /// </summary>
        public float ZoomFactor
        {
            // The zoom factor goes through the property helpers as a float, matching the graph's
            // property type.
            get { return GetPropertyValue<float>(MemberNameZoomFactor); }
            set { SetPropertyValue(MemberNameZoomFactor, value); }
        }
    }
}
