/*
 * Hosts a panel's children on a GuidelinePanel view and keeps that view in step with the model's
 * layout, size and guideline properties. It also merges control skin resource dictionaries into
 * the panel. AddRequiredSkin records skinnable types, and UpdateSkinsForSkinChange or
 * UpdateSkinsForNewElement turn them into skin URIs through UpdateFrontPanelSkins, which tracks
 * what is already merged so that each URI is added once per skin. For HTML panels, a position
 * monitor receives child position, size and atomic-action events. A change to UpdatedRootPage is
 * held in a flag until UserModificationComplete, which then reloads the edit page.
 */
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Json;
using System.Linq;
using System.Windows;

namespace NationalInstruments.PanelCommon.Design
{
    /// <include file='..\Documentation\PanelCommon.xml' path='doc/members/member[@name="T:NationalInstruments.PanelCommon.Design.PanelViewModel"]/*' />
    public abstract class PanelViewModel : CanvasViewModel, IPanningDiagram, IHtmlViewModel, ISkinUpdater
    {
        /// <summary>
        /// Only created in OnInitialized, and only for HTML panels; every use below is guarded by
        /// IsHtmlPanel.
        /// </summary>
        private HtmlParentViewModelPositionMonitor _positionMonitor;
        /// <summary>
        /// Built on the first IPanelLayoutSelectionService query, and the same instance is returned
        /// on each later query.
        /// </summary>
        private readonly Lazy<IPanelLayoutSelectionService> _defaultPanelLayoutSelectionService;
        /// <summary>
        /// Skinnable types whose skins this panel needs. AddRequiredSkin keeps it free of
        /// duplicates, and UpdateFrontPanelSkins drops types that have no skin URI or whose skin
        /// fails to load.
        /// </summary>
        private readonly Collection<Type> _requiredSkinnableTypes = new Collection<Type>();
        /// <summary>
        /// Set when UpdatedRootPage changes on an HTML panel and cleared by
        /// UserModificationComplete, so that one page reload happens per flagged change.
        /// </summary>
        private bool _updatedRootPage;
        /// <summary>
        /// Control skin that UpdateFrontPanelSkins last ran with; a different value triggers
        /// removal of every dictionary merged for the old skin.
        /// </summary>
        private string _oldSkin;
        /// <summary>
        /// URIs of the skin dictionaries currently merged into the panel's resources for _oldSkin.
        /// </summary>
        private readonly HashSet<Uri> _oldSkins = new HashSet<Uri>();
        /// <summary>
        /// Types added since the last UpdateSkinsForNewElement call, which loads them and then
        /// empties this set.
        /// </summary>
        private readonly HashSet<Type> _pendingTypes = new HashSet<Type>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelViewModel"/> class.
        /// </summary>
        /// <param name="model">The model that this view model is based on.</param>
        protected PanelViewModel(Element model)
            : base(model)
        {
            _defaultPanelLayoutSelectionService = new Lazy<IPanelLayoutSelectionService>(CreateDefaultPanelLayoutSelectionService);

            // ConnectionHelper is left null for non-HTML panels, which is why AddElementToHtml
            // calls it through a null-conditional.
            if (IsHtmlPanel)
            {
                ConnectionHelper = new HtmlConnectionHelper(this);
            }
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();

            if (IsHtmlPanel)
            {
                _positionMonitor = new HtmlParentViewModelPositionMonitor(this);
            }
        }

        /// <summary>
        /// False when the model is not a ControlPanelModel.
        /// </summary>
        internal bool IsHtmlPanel => (Model as ControlPanelModel)?.IsHtmlPanel ?? false;

        /// <inheritdoc />
        public virtual bool SupportsSkinning => true;

        private IReloadHtmlEditPanel EditPanelReloader => DocumentEditor.QueryService<IReloadHtmlEditPanel>().First();

        /// <inheritdoc />
        public override bool IsSelectable(PlatformVisual source)
        {
            //Disallowing panel/container selection.  We are going to use this for design time only altering visibility and the IsSelectable prevents the panel from altering visibility.
            //  We don't have a way of knowing if the container is for design time or runtime, so we always disallow it.
            return false;
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Any of these layout or guideline settings changes what is drawn, so both the panel
            // and the guideline adorner, if that tool exists, are redrawn.
            if (propertyName == "HorizontalGuidelines" ||
                propertyName == "VerticalGuidelines" ||
                propertyName == "BentoLayout" ||
                propertyName == "ConstrainToBentos" ||
                propertyName == "ConstrainToGuidelines")
            {
                View.AsFrameworkElement.InvalidateVisual();
                GuidelineToolViewModel tvm = EditControl.FindTool<GuidelineToolViewModel>();
                if (tvm != null)
                {
                    tvm.GuidelineTool.GuidelineAdorner.InvalidateVisual();
                }
            }

            // Mirrors the model's size onto the GuidelinePanel's default size, but only once a
            // real view exists.
            if (propertyName == "Width")
            {
                if (View != PlatformVisual.NullVisual)
                {
                    View.AsType<GuidelinePanel>().DefaultWidth = ((GuidelinePanelModel)Model).Width;
                }
            }
            else if (propertyName == "Height")
            {
                if (View != PlatformVisual.NullVisual)
                {
                    View.AsType<GuidelinePanel>().DefaultHeight = ((GuidelinePanelModel)Model).Height;
                }
            }

            // The reload is not done here; it waits until UserModificationComplete, after the
            // whole modification has finished.
            if (IsHtmlPanel && propertyName == "UpdatedRootPage")
            {
                _updatedRootPage = true;
                NeedUserModificationComplete();
            }
        }

        protected override void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            base.HandleAtomicActionComplete(sender, args);
            if (IsHtmlPanel)
            {
                // Lets the HTML position monitor react once the atomic action is done.
                _positionMonitor.OnAtomicActionComplete(args);
            }
        }

        /// <summary>
        /// This method is called when a script-page modifies the underlying model.
        /// </summary>
        protected override void UserModificationComplete()
        {
            base.UserModificationComplete();
            if (IsHtmlPanel && _updatedRootPage)
            {
                // The flag is cleared before the page loads, so a further reload needs a new
                // UpdatedRootPage change.
                _updatedRootPage = false;
                var scope = Model.ServiceScopingEnvoy;
                EditPanelReloader.LoadPage(scope, this);
            }
        }

        /// <inheritdoc />
        public SMRect ModelBoundingRect => ViewElement.GetChildren().GetBoundingRect();

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // Only this service type is intercepted, and it is answered with the lazily created
            // default; every other query goes to the base class.
            if (typeof(T) == typeof(IPanelLayoutSelectionService))
            {
                return new QueryResult<T>(_defaultPanelLayoutSelectionService.Value as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// The default layout selection is absolute positioning.
        /// </summary>
        private IPanelLayoutSelectionService CreateDefaultPanelLayoutSelectionService() => new AbsolutePanelLayoutSelectionService();

        /// <inheritdoc />
        public IElementServices ElementServices => Element.ElementServices;

        /// <inheritdoc />
        public ContentId Identifier => ((Content)Element).Identifier;

        /// <inheritdoc />
        public IHtmlConnectionHelper ConnectionHelper { get; }

        /// <inheritdoc />
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        /// <inheritdoc />
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            SetProperty(identifier, value);
        }

        /// <inheritdoc />
        public void AddElementToHtml()
        {
            // Does nothing for non-HTML panels because ConnectionHelper is null there.
            ConnectionHelper?.AddElementToHtml((UIModel)Model, false);
        }

        /// <inheritdoc />
        public void UpdateReadOnly()
        {
            //No Controls need this here.
        }

        /// <inheritdoc />
        public bool CanSetToControl => false;

        /// <inheritdoc />
        public void ClearRequiredSkins()
        {
            // Only the required set is cleared; types still waiting in _pendingTypes stay queued.
            _requiredSkinnableTypes.Clear();
        }

        /// <inheritdoc />
        public void AddRequiredSkin(Type t)
        {
            // A type that is new to the panel is also queued as pending, so the next
            // UpdateSkinsForNewElement loads it even if it was not the type passed in.
            if (!_requiredSkinnableTypes.Contains(t))
            {
                _requiredSkinnableTypes.Add(t);
                _pendingTypes.Add(t);
            }
        }

        /// <inheritdoc />
        public IEnumerable<string> UpdateSkinsForSkinChange(string controlSkin)
        {
            // A skin change must reload every required type, so the whole required set is passed.
            return UpdateFrontPanelSkins(controlSkin, _requiredSkinnableTypes.ToArray());
        }

        /// <inheritdoc />
        public IEnumerable<string> UpdateSkinsForNewElement(string controlSkin, Type type)
        {
            _pendingTypes.Add(type);
            // The new type is loaded together with earlier pending and required ones, then the
            // pending set is emptied whatever the outcome.
            var ret = UpdateFrontPanelSkins(controlSkin, _requiredSkinnableTypes.Union(_pendingTypes).ToArray());
            _pendingTypes.Clear();
            return ret;
        }

        /// <summary>
        /// Updates the skins. Requires all types since it handles a skin changing which must recopy all types.
        /// </summary>
        /// <param name="controlSkin">The control skin.</param>
        /// <param name="types">The types.</param>
        /// <returns></returns>
        private IEnumerable<string> UpdateFrontPanelSkins(string controlSkin, IEnumerable<Type> types)
        {
            var typeToURI = new Dictionary<Type, Uri>();
            bool serviceEnvoyAdded = false;
            var frontPanel = ProxiedElement as GuidelinePanel;
            // Example: after a run with skin "A", a call with skin "B" removes each merged
            // dictionary whose Source string matches a URI recorded for "A", then empties the
            // record so every type is merged again for "B". A repeat call with "A" skips this
            // block.
            if (controlSkin != _oldSkin)
            {
                foreach (var oldSkin in _oldSkins)
                {
                    var toRemove = frontPanel.Resources.MergedDictionaries.Where(d => string.Equals(d.Source.ToString(), oldSkin.ToString(), StringComparison.Ordinal)).FirstOrDefault();
                    if (toRemove != null)
                    {
                        frontPanel.Resources.MergedDictionaries.Remove(toRemove);
                    }
                }
                _oldSkins.Clear();

                _oldSkin = controlSkin;
            }

            var newSkins = new List<Type>();

            // make sure all the skins exist
            foreach (var type in types)
            {
                // Each type's URI is remembered so that the merge loop and the final result can
                // look it up again.
                Uri uri = SkinHelpers.GetSkinUri(Host, controlSkin, serviceEnvoyAdded, type);
                typeToURI[type] = uri;
                if (uri != null)
                {
                    // HashSet.Add returns false when the URI is already merged for this skin, so
                    // only types with a new URI are merged in the next loop.
                    if (_oldSkins.Add(uri))
                    {
                        newSkins.Add(type);
                    }
                }
                else
                {
                    // A type with no skin URI is dropped from the required set, so later skin
                    // changes neither retry it nor report it.
                    _requiredSkinnableTypes.Remove(type);
                }
            }

            foreach (var type in newSkins)
            {
                var uri = typeToURI[type];
                if (uri != null)
                {
                    try
                    {
                        SkinHelpers.AddSkinToResourcesUnsafe(Host, frontPanel.Resources, uri);
                    }
                    catch (Exception)
                    {
                        //If we can't upgrade this item - remove it from us and the required skin collection so we don't try to upgrade it later
                        typeToURI[type] = null;
                        _requiredSkinnableTypes.Remove(type);
                        // Forgetting the URI lets a later call that includes the type try the
                        // merge again.
                        _oldSkins.Remove(uri);
                    }
                }
            }
            // Every type still required had a non-null URI here, because types without one and
            // types that failed to merge were removed above. This Select is lazy and runs when the
            // caller enumerates it.
            return _requiredSkinnableTypes.Select(type => typeToURI[type].ToString());
        }

        /// <inheritdoc/>
        public override void UpdateChildViewPosition(ViewElementViewModel childViewModel)
        {
            FrameworkElement frameworkElement = childViewModel.View.AsFrameworkElement;
            if (frameworkElement != null)
            {
                // Children are placed through the GuidelinePanel's Left and Top attached
                // properties.
                GuidelinePanel.SetLeft(frameworkElement, childViewModel.Left);
                GuidelinePanel.SetTop(frameworkElement, childViewModel.Top);
            }

            if (IsHtmlPanel)
            {
                _positionMonitor.OnUpdateChildViewPosition(childViewModel);
            }
        }

        /// <inheritdoc/>
        public override void UpdateChildViewSize(ViewElementViewModel childViewModel)
        {
            FrameworkElement frameworkElement = childViewModel.View.AsFrameworkElement;
            // Only visual models are sized, and a dimension flagged in ViewSizeMode is left to the
            // view. For example, with only Width flagged, only Height is written.
            if (frameworkElement != null && childViewModel.Model is VisualModel)
            {
                if (!childViewModel.ViewSizeMode.IsSet(ViewSizeMode.Width))
                {
                    frameworkElement.Width = childViewModel.Width;
                }
                if (!childViewModel.ViewSizeMode.IsSet(ViewSizeMode.Height))
                {
                    frameworkElement.Height = childViewModel.Height;
                }
            }

            if (IsHtmlPanel)
            {
                _positionMonitor.OnUpdateChildViewSize(childViewModel);
            }
        }
    }
}
