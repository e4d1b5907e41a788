using System;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.PanelRuntime;
using NationalInstruments.ContextualHelp;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the main point of design time interaction for the <see cref="FrontPanel"/>.
    /// </summary>   
    public partial class FrontPanelViewModel : PanelViewModel
    {
        /// <summary>
        /// Set when a bounds property changes and cleared once margins are recomputed, so several
        /// changes in one transaction cause a single recompute.
        /// </summary>
        private bool _setMarginProperties = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="FrontPanelViewModel"/> class for
        /// the specified <see cref="FrontPanel"/>.
        /// </summary>
        /// <param name="model">The <see cref="FrontPanel"/> model that will back this view model.</param> 
        public FrontPanelViewModel(Element model) : base(model)
        {
        }
        
        /// <summary>
        /// Pseudo-casts the Model to a FrontPanel.
        /// </summary>
        public FrontPanel FrontPanelModel
        {
            get { return Model as FrontPanel; }
        }
        
        /// <summary>
        /// Gets a value indicating whether the element is currently selectable.
        /// </summary>
        /// <param name="source">The source of mouse gesture related queries.</param>
        /// <returns>Whether the element is selectable.</returns>
        public override bool IsSelectable(PlatformVisual source)
        {
            // The panel itself can never be selected; only its children can.
            return false;
        }

        /// <summary>
        /// Gets the palette type of the FrontPanelViewModel.
        /// </summary>
        public override ContextPaletteType PaletteType
        {
            get
            {
                return ContextPaletteType.FrontPanel;
            }
        }

        /// <summary>
        /// Creates view.
        /// </summary>
        /// <returns>A view for the ViewModel.</returns>
        public override object CreateView()
        {
            var view = new DesignTimeFrontPanelCanvas(this);
            view.DefaultWidth = FrontPanelModel.Width;
            view.DefaultHeight = FrontPanelModel.Height;
            var frontPanelView = view;

            var vi = VirtualInstrument.GetVirtualInstrument(Model);
            var nameControlProxy = NameControlProviderHelper.GetOrCreateNameControlProviderProxy(vi.ReferencingEnvoy);
            NameControlProviderRuntimeHelper.SetNameProvider(frontPanelView, new[] { nameControlProxy });

            return frontPanelView;
        }

        /// <summary>
        /// Receives notification back from the model when a property has changed.
        /// </summary>
        /// <param name="modelElement">Source model element this class represents.</param>
        /// <param name="propertyName">Name of the property changed.</param>
        /// <param name="transactionItem">The transaction item that contains the information about the change.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only the design-time canvas has margins, and only position, size or visibility
            // changes can move the union of child bounds.
            if (View.Visual is DesignTimeFrontPanelCanvas && IsBoundsProperty(propertyName))
            {
                _setMarginProperties = true;
            }
        }

        private bool IsBoundsProperty(string propertyName)
        {
            return  propertyName.Equals(VisualModel.LeftSymbol.Name) ||
                    propertyName.Equals(VisualModel.TopSymbol.Name) ||
                    propertyName.Equals(FrameworkElement.WidthProperty.Name) ||
                    propertyName.Equals(FrameworkElement.HeightProperty.Name) ||
                    propertyName.Equals("Visible");
        }

        /// <summary>
        /// Sets the left, right, top and bottom margin properties on the <see cref="DesignTimeFrontPanelCanvas"/> 
        /// based on the bounds of the child visual elements of the <see cref="FrontPanel"/>. 
        /// </summary>
        /// <param name="model">The model whose bounds we use to calculate the margins.</param>
        /// <param name="view">The view for which we should set the margin properties.</param>
        public static void SetMargins(FrontPanel model, DesignTimeFrontPanelCanvas view)
        {
            // Hidden children are skipped. With no visible children the union stays the empty
            // rectangle, so all four margins are expected to be zero.
            var bounds = model.Children.Where(child => child.Visible).Aggregate(SMRect.EmptySMRect, 
                    (r, v) =>
                    {
                        // The accumulator is returned after Union so the merged rectangle carries
                        // forward to the next child.
                        r.Union(v.Bounds);
                        return r;
                    });

            // A child reaching past the left edge sets the margin to that overhang, e.g. a left
            // bound of -15 gives a left margin of 15.
            var leftMargin = bounds.Left < 0 ? Math.Abs(bounds.Left) : 0;
            PanelMarginGrid.SetLeftMarginProperty(view, leftMargin);

            // Overhang past the panel width, e.g. a right bound of 520 on a 500-wide panel gives a
            // right margin of 20.
            var rightMargin = bounds.Right > model.Width ? bounds.Right - model.Width : 0;
            PanelMarginGrid.SetRightMarginProperty(view, rightMargin);

            var topMargin = bounds.Top < 0 ? Math.Abs(bounds.Top) : 0;
            PanelMarginGrid.SetTopMarginProperty(view, topMargin);

            // Same rule vertically, e.g. a bottom of 310 on a 300-high panel gives a bottom margin
            // of 10.
            var bottomMargin = bounds.Bottom > model.Height ? bounds.Bottom - model.Height : 0;
            PanelMarginGrid.SetBottomMarginProperty(view, bottomMargin);
        }

        protected override void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            base.HandleAtomicActionComplete(sender, args);

            var source = sender as TransactionManager;
            if (source == null)
            {
                return;
            }

            // Margins wait until the outermost transaction ends, so intermediate states during a
            // batch of edits never resize the canvas.
            if (!source.IsTransacting && _setMarginProperties)
            {
                // The cast relies on the flag only being set when the view is a
                // DesignTimeFrontPanelCanvas.
                SetMargins(FrontPanelModel, (DesignTimeFrontPanelCanvas)View.Visual);
                _setMarginProperties = false;
            }
        }
        
        /// <summary>
        /// Allows the element view model to create any context help services and set them
        /// on this element view model. The consumer of this method is the corresponding
        /// element view for this element view model and should call this method upon the
        /// view's construction.
        /// </summary>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();

            // Empty help id and name are placeholders; this service overrides the id and display
            // name to follow whatever is under the mouse.
            var contextHelpInfoService = new FrontPanelContextHelpInfoService(this.FrontPanelModel, string.Empty, string.Empty, true);
            this.SetService<IContextHelpInfoService>(contextHelpInfoService);
        }

        private sealed class FrontPanelContextHelpInfoService : DefaultContextHelpInfoService
        {
            private readonly FrontPanel _model;

            public FrontPanelContextHelpInfoService(FrontPanel model, string helpId, string displayName, bool providesContextHelp)
                : base(helpId, displayName, providesContextHelp)
            {
                _model = model;
                OverridesXmlDocumentationWithUserCreatedDocumentation = true;
            }

            public override System.Threading.Tasks.Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition)
            {
                string userCreatedDocumentation = null;
                
                // The documentation comes from the control under the mouse, not from the panel
                // model.
                VisualModel model = RetrieveVisualModelForCurrentVisual();

                if (model != null)
                {
                    DataItem dataItem;
                    if (ControlVisualModelExtensions.TryGetDataItem(model, out dataItem))
                    {
                        userCreatedDocumentation = UserCreatedDocumentation.GetDocumentationForHelpType(dataItem, type);
                    }
                }

                var source = new TaskCompletionSource<string>();
                source.SetResult(userCreatedDocumentation ?? string.Empty);
                return source.Task;
            }

            public override string GetHelpId()
            {
                VisualModel model = RetrieveVisualModelForCurrentVisual();
                if (model == null)
                {
                    // With nothing under the mouse there is no help id, and null is returned
                    // rather than the base id.
                    return null;
                }

                return model.SpecificKind;
            }

            public override string ContextHelpDisplayName
            {
                get
                {
                    VisualModel model = RetrieveVisualModelForCurrentVisual();
                    if (model == null)
                    {
                        return string.Empty;
                    }

                    return model.Documentation.InstanceName;
                }
            }

            public override bool ProvidesContextHelp
            {
                get 
                {
                    var visualUnderMouse = PlatformVisual.CastToVisual(Mouse.DirectlyOver as UIElement);
                    // The bare panel canvas provides no help; only visuals on top of it do.
                    if (visualUnderMouse == null || visualUnderMouse == PlatformVisual.NullVisual || visualUnderMouse.AsUIElement is FrontPanelCanvas)
                    {
                        return false;
                    }

                    return true;
                }
            }

            private VisualModel RetrieveVisualModelForCurrentVisual()
            {
                PlatformVisual visualThatProvidedModelElementId;
                var visualUnderMouse = PlatformVisual.CastToVisual(Mouse.DirectlyOver as UIElement);
                if (visualUnderMouse == null || visualUnderMouse == PlatformVisual.NullVisual)
                {
                    return null;
                }

                // The id can come from an ancestor visual, so parts inside a control resolve to
                // that control's model.
                string modelElementId = (string)visualUnderMouse.GetPseudoInheritedValue(FrontPanelViewProperties.ModelIdentifierProperty, out visualThatProvidedModelElementId);
                if (string.IsNullOrEmpty(modelElementId))
                {
                    return null;
                }

                Content content;
                // The lookup result is not checked; an unknown id leaves content null and the
                // method returns null.
                _model.TransactionRecruiter.IdentifierDictionary.TryGetValue(ContentId.Parse(modelElementId), out content);

                var label = content as LabelModel;
                if (label == null)
                {
                    return content as VisualModel;
                }

                // A label resolves to the control that owns it, so hovering a label shows the
                // control's help.
                return label.LabelOwner as VisualModel;
            } 
        }
    }
}
