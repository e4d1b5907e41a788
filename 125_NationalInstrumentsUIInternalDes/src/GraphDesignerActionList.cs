using NationalInstruments.UI.WebForms;

namespace NationalInstruments.UI.Internal.Design
{
    #region DesignerActionList

    #region GraphDesignerActionList

    /// <summary>
    /// GraphDesignerActionList is used to display design time properties and verbs for the <see cref="IGraph"/> control.
    /// </summary>
    /// <include file='Help\UIDocumentation.xml' path='UIDocumentation/ControlDesignerClasses/Class[@name="GraphDesignerActionList"]/docs/*'/>
    internal abstract class GraphDesignerActionList<TControl, TService> : ControlBaseDesignerActionList<TControl, TService>
        where TControl : class, IGraph
        where TService : NationalInstruments.Internal.Design.IDesignerActionServiceProvider
    {
        #region Public Static Fields

        /// <summary>
        /// Represents the Graph category name
        /// </summary>
        protected const string CategoryGraph = "Graph";

        /// <summary>
        /// Represents the string constant of the <see cref="IGraph.InteractionMode"/> property.
        /// </summary>
        protected new const string MemberNameInteractionMode = "InteractionMode";

        /// <summary>
        /// Represents the display name for the <see cref="IGraph.InteractionMode"/> property
        /// </summary>
        protected new const string DisplayNameInteractionMode = "Interaction Mode";

        /// <summary>
        /// Represents the string constant of the <see cref="IGraph.InteractionMode"/> property for Web.
        /// </summary>
        protected const string MemberNameWebInteractionMode = "WebInteractionMode";

        /// <summary>
        /// Represents the string constant of the <see cref="IGraph.InteractionMode"/> property for WindowsForms.
        /// </summary>
        protected const string MemberNameWindowsInteractionMode = "WindowsInteractionMode";

        /// <summary>
        /// Represents the string constant of the <see cref="IGraph.ZoomFactor"/> property.
        /// </summary>
        protected const string MemberNameZoomFactor = "ZoomFactor";

        /// <summary>
        /// Represents the display name for the <see cref="IGraph.ZoomFactor"/> property
        /// </summary>
        protected const string DisplayNameZoomFactor = "Zoom Factor";

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphDesignerActionList{TControl, TService}"/> class.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="designerService">The designer service.</param>
        public GraphDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        #endregion


        #region Public Instance Properties

        /// <summary>
        /// Obtains and sets the <see cref="IGraph.InteractionMode"/> property of the <see cref="IGraph"/> control.
        /// </summary>
        /// <value>Specifies how the graph responds to mouse input.</value>
        public GraphInteractionModes WindowsInteractionMode
        {
            get
            {
                // Both wrappers read and write the same InteractionMode member and differ only in
                // the enum type they present.
                return GetPropertyValue<GraphInteractionModes>(MemberNameInteractionMode);
            }
            set
            {
                SetPropertyValue(MemberNameInteractionMode, value);
            }
        }

        /// <summary>
        /// Obtains and sets the <see cref="IGraph.InteractionMode"/> property of the <see cref="IGraph"/> control in Web.
        /// </summary>
        /// <value>Specifies how the graph responds to mouse input.</value>
        public GraphWebInteractionModes WebInteractionMode
        {
            get
            {
                // The value is read as GraphWebInteractionModes; this wrapper is offered only for
                // Web Forms targets.
                return GetPropertyValue<GraphWebInteractionModes>(MemberNameInteractionMode);
            }
            set
            {
                SetPropertyValue(MemberNameInteractionMode, value);
            }
        }

        /// <summary>
        /// Obtains and sets the <see cref="IGraph.ZoomFactor"/> property of the <see cref="IGraph"/> control.
        /// </summary>
        /// <value>Specifies the zoom factor of the graph.</value>
        public float ZoomFactor
        {
            get
            {
                // ZoomFactor is passed straight through by member name, with no range checking at
                // this level.
                return GetPropertyValue<float>(MemberNameZoomFactor);
            }
            set
            {
                SetPropertyValue(MemberNameZoomFactor, value);
            }
        }

        #endregion
    }


    #endregion

    #endregion
}
