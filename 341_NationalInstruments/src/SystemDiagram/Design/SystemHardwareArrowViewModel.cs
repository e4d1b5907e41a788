using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.ContextualHelp;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// This is the ViewModel for the SystemHardwareArrow.
    /// </summary>
    [SuppressMessage("NationalInstruments.Tools.ExceptionAnalyzer", "NIEXC004", Justification = "This class only uses its private constructor "
         + "to initialize fields, which is not something that warrants a fail fast.")]
    internal sealed class SystemHardwareArrowViewModel : LineViewModel, ISystemDocumentContentViewModel,
        ISupportDropShadow, IExtendSelectionSupport
    {
        #region Constructors

        public SystemHardwareArrowViewModel(Element element)
            : base(element)
        {
            // SystemDocumentContent is null when the element does not implement
            // ISystemDocumentContent; SystemModelContent then throws, while FindFacadeManager
            // returns null.
            SystemDocumentContent = element as ISystemDocumentContent;
            // Observing the model content lets this arrow pick up renames of that content.
            AddSystemModelContentObserver(SystemDocumentContent);
            // The policy is looked up lazily because EditControl is not usable yet while the base
            // constructor runs; the first CanMove call resolves it and the cast to
            // SystemDiagramEditControl throws if the editor is another type.
            _diagramContentPolicy = new Lazy<IDiagramContentPolicy>(() =>
                DiagramPolicy.GetAttachedPolicy<IDiagramContentPolicy>((SystemDiagramEditControl)EditControl.DocumentEditor));
        }

        #endregion

        #region Fields

        private readonly Lazy<IDiagramContentPolicy> _diagramContentPolicy;
        /// <summary>
        /// Count of outstanding locks; zero means unlocked, and the setter keeps it from going
        /// below zero.
        /// </summary>
        private int _lockCount = 0;

        #endregion

        #region Properties

        /// <summary>
        /// SystemHardwareModel for the associated SystemHardwareViewModel.
        /// </summary>
        public new SystemHardwareArrow Model
        {
            get { return (SystemHardwareArrow)base.Model; }
        }
        
        /// <summary>
        /// Returns offset relative to snap grid
        /// </summary>
        public override SMPoint SnapToGridOffset
        {
            get
            {
                // Get the snap to grid size
                var editSurface = EditControl.EditPanel;
                // Offset is position modulo grid size, e.g. X 47 on a 10-unit grid gives 7.
                var gridSize = DesignerSurfaceProperties.GetSnapToGridSize(editSurface);

                // Modulus stuff by grid size should give us offset relative to grid.
                return new SMPoint(Bounds.X % (float)gridSize.Width, Bounds.Y % (float)gridSize.Height);
            }
        }

        /// <summary>
        /// The arrow does not take part in alignment.
        /// </summary>
        public override bool Alignable
        {
            get { return false; }
        }

        /// <summary>
        /// The arrow shows the standard selection adorner.
        /// </summary>
        public override bool ShowStandardSelectionAdorner
        {
            get { return true; }
        }

        /// <summary>
        /// The arrow always has a selection adorner.
        /// </summary>
        protected override bool ShouldHaveSelectionAdorner
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Binds to the platform visual.
        /// </summary>
        /// <param name="view">The platform visual.</param>
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);
            // Remove the dependency for the base.
            if (View.AsFrameworkElement is LVLine)
            {
                // Only when the view's framework element is an LVLine is the view also recorded as
                // BoundView.
                BoundView = view;
            }

            if (Entry == null)
            {
                // Reuses an existing entry across rebinds so only the first bind creates it.
                Entry = new ViewEntry(false);
            }
            Entry.BindToView(view.AsPlatformSpecificView, view.AsPlatformSpecificView);

            // The system hardware view should go over the arrow decorations.  Make sure the z-order is correct
            Panel.SetZIndex(view, Int32.MaxValue / 2);

            // The inner LVLine rendering does not seem to affect hit testing in WPF
            // Perform this hack to reenable hit testing
            var grid = view.AsPlatformSpecificView as Grid;
            if (grid != null)
            {
                grid.Background = null;
            }
        }

        /// <summary>
        /// Sets the specified property value.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="value">The value.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            if (identifier == VisualModel.VisibleSymbol)
            {
                // We need to set the main view and the editing element to visible or not visible.
                var mainView = (FrameworkElement)ProxiedElement;
                // Visibility has to be set on both the proxied view and the editing element, or
                // the arrow stays visible through one of them.
                var editingElement = (FrameworkElement)Entry.EditingElement;
                // Hidden rather than Collapsed keeps the arrow's layout space while invisible.
                mainView.Visibility = (bool)value ? Visibility.Visible : Visibility.Hidden;
                editingElement.Visibility = mainView.Visibility;
            }
            else if (ProxiedElement is LVLine)
            {
                base.SetProperty(identifier, value);
                if (identifier == VisualModel.OpacitySymbol)
                {
                    // Arrow is outside of the view, and if we don't updated it here we won't see right
                    // result if the arrow goes outside of the display area.
                    Opacity = ((LVLine)ProxiedElement).Opacity;
                }
            }
            else if (ProxiedElement is Grid && ((Grid)(ProxiedElement as Grid)).Children != null && ((Grid)(ProxiedElement as Grid)).Children.Count > 0)
            {
                var oldVisualElement = ProxiedElement;
                var visualElement = ((Grid)(ProxiedElement as Grid)).Children[0] as LVLine;

                // The base applies the property to Entry.ProxiedElement, so the entry is pointed
                // at the inner line for the call and restored right after; skipping the restore
                // leaves later calls aimed at the line.
                Entry.ProxiedElement = visualElement;
                base.SetProperty(identifier, value);
                Entry.ProxiedElement = oldVisualElement;
                if (identifier == VisualModel.OpacitySymbol)
                {
                    // Arrow is outside of the view, and if we don't updated it here we won't see right
                    // result if the arrow goes outside of the display area.
                    Opacity = visualElement.Opacity;
                }
            }
        }

        /// <summary>
        /// Adds an observer to the system model content, which is the LV content.
        /// We need to do this so renames work.
        /// </summary>
        /// <param name="content"></param>
        private void AddSystemModelContentObserver(ISystemDocumentContent content)
        {
            if (content != null && content.SystemModelContent != null)
            {
                ((Element)content.SystemModelContent).AddObserver(this);
            }
        }


        /// <summary>
        /// Create the commands for the config pane.
        /// </summary>
        /// <param name="context">The context for the config pane.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneHeaderContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, GridLayoutFactory.ForConfigurationPaneHeaderOneRow))
                {
                    context.AddHeaderIconCommand(SystemDocumentCommands.HeaderIcon);
                }
            }
            using (context.AddConfigurationPaneContent())
            {
                context.Remove(ShapeViewModel.PathsShellGroupCommand);
                // Remove configuration pane groups that don't apply to the arrow.
                context.Remove(ConfigurationPaneCommands.BehaviorGroupCommand);
                context.Remove(ConfigurationPaneCommands.LayoutGroupCommand);
            }
        }

        /// <summary>
        /// Model property changed happens on an undo or redo.
        /// This model property changed does the same thing that the SetProperties do for the data changed.
        /// </summary>
        /// <param name="modelElement"></param>
        /// <param name="propertyName"></param>
        /// <param name="transactionItem"></param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // A change to Data during a user modification must still signal completion, as
            // SetProperty would.
            if (propertyName == "Data" && InUserModification)
            {
                NeedUserModificationComplete();
            }
        }

        /// <summary>
        /// Whether this element can currently be moved.
        /// </summary>
        /// <returns>The result of invoking CanMove on the content policy.</returns>
        public bool CanMove()
        {
            return _diagramContentPolicy.Value.CanMove(this);
        }

        #region IDeletable Members

        /// <summary>
        /// Whether this node can currently be deleted.
        /// </summary>
        /// <remarks>
        /// This should delegate to an instance of the content policy.
        /// </remarks>
        /// <returns>The result of invoking the CanDelete method on the content policy.</returns>
        public override bool CanDelete => SystemDocumentViewModelUtilities.CanDelete(this);

        /// <summary>
        /// Deletes the current node.
        /// </summary>
        /// <param name="context">The delete context indicating the sources of deletion.</param>
        /// <remarks>
        /// This should delegate to an instance of the content policy.
        /// </remarks>
        public override void Delete(IDeleteContext context)
        {
            SystemDocumentViewModelUtilities.Delete(this, context);
        }

        #endregion


        #region ISystemDocumentContentViewModel Members

        /// <summary>
        /// Gets the facade manager belonging to the source of this instance.
        /// </summary>
        /// <returns>The root facade for the <see cref="SystemModelContent"/> if available, otherwise <see langword="null"/>.</returns>
        public IFacade FindFacadeManager()
        {
            if (SystemDocumentContent != null && SystemDocumentContent.SystemModelContent != null)
            {
                return SystemDocumentContent.SystemModelContent.FindSystemModelFacade();
            }
            return null;
        }

        /// <summary>
        /// Handle an enter key press
        /// </summary>
        public void HandleEnterPressed()
        {
        }

        #endregion

        #region ISystemDocumentContent

        /// <summary>
        /// An ISystemDocumentContent property for accessing the associated element.
        /// </summary>
        public ISystemDocumentContent SystemDocumentContent { get; private set; }
        #endregion

        #region ISystemModelContentViewModel

        /// <summary>
        /// Returns the SystemModelContent
        /// </summary>
        public ISystemModelContent SystemModelContent => SystemDocumentContent.SystemModelContent;

        /// <summary>
        /// If this model's name can be edit in place.
        /// </summary>
        /// <returns></returns>
        public bool CanRename()
        {
            return SystemDocumentViewModelUtilities.CanRename(this);
        }

        /// <summary>
        /// Gets the ISystemModelContent associated with the item at the current mouse position.
        /// For this control use it will always return the parent's system model content.
        /// </summary>
        public ISystemModelContent FindSystemModelContentAtCurrentMousePosition()
        {
            return this.SystemModelContent;
        }

        /// <summary>
        /// Updates the lock count on this arrow
        /// </summary>
        /// <param name="addLock">true to increment, false to decrement</param>
        public void UpdateLockCount(bool addLock)
        {
            // Any number of locks may be added; each needs a matching removal before the arrow is
            // unlocked.
            if (addLock)
            {
                LockCount++;
            }
            else
            {
                // Extra removals at zero are ignored, so the count never goes negative.
                if (LockCount > 0)
                {
                    LockCount--;
                }
            }
        }

        // Internal lock count
        public int LockCount
        {
            get
            {
                return _lockCount;
            }
            private set
            {
                _lockCount = value;
                // Every change refreshes IsLocked and RenderData and reselects, so the adorner
                // reflects the new lock state even when the arrow is already selected.
                NotifyPropertyChanged(nameof(IsLocked));
                NotifyPropertyChanged(nameof(RenderData));
                Reselect(); // Force update since the arrow is probably already selected
            }
        }

        public bool IsLocked
        {
            get
            {
                // If the lock count is 0, it is unlocked, greater than 0, it is locked
                return _lockCount > 0;
            }
        }

        #endregion

        #region ISupportDropShadow

        /// <summary>
        /// Returns the thickness for the drop shadow.
        /// </summary>
        /// <param name="zoomLevel">The given drop shadow size the SystemDocument is at the given time.</param>
        /// <returns>The margin to be subtracted from the RenderData Bounds</returns>
        public Thickness GetDropShadowMargin(double zoomLevel)
        {
            return SystemDiagramViewModelUtilities.CalculateDropShadowMarginForRectangle(zoomLevel, new Thickness());
        }

        public NineGridData DropShadowData => SystemDiagramViewModelUtilities.GetDropShadowData(this);

        /// <summary>
        /// The drop shadow only shows when the arrow sits directly on the root diagram.
        /// </summary>
        public bool ShowDropShadow => ParentViewModel is SystemDiagramRootDiagramViewModel;

        #endregion

        #region IExtendSelectionSupport

        public bool ControlKeyExtendsSelection
        {
            get
            {
                return true;
            }
        }

        #endregion
        #region Overrides of ShapeViewModel

        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            SetService<IContextHelpInfoService>(new DecorationContextHelpInfoService(this));
        }

        /// <summary>
        /// Sets this Service Provider on the arrow view so the Command Inspector can
        /// register it to listen for CommandRequest events.
        /// </summary>
        private void SetContextHelpServiceProviderOnView()
        {
            // Help wiring expects the view's first child to be the line; any other shape asserts
            // and leaves the provider unset.
            if (View.ChildrenCount <= 0 || !(View.Children.ElementAt(0).Visual is LVLine))
            {
                Log.Assert(false, "The Arrow visual is incorrect.");
                return;
            }
            QueryServiceExtensions.SetServiceProvider(View.Children.ElementAt(0), this);
        }

        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            SetContextHelpServiceProviderOnView();
        }

        /// <summary>
        /// Used to visually show with a bounding box that the arrow is selected.
        /// </summary>
        public override PlatformVisual GetSelectionVisual()
        {
            // No bounding box is drawn; GetHardSelectAdorners supplies the path highlight instead.
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Used to visually show the path.  This is the same path as the one that is highlighted.
        /// Also says white around the arrow.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Adorner> GetHardSelectAdorners()
        {
            var adorners = new List<Adorner>();
            var otheradorners = base.GetHardSelectAdorners();
            if (otheradorners != null)
            {
                adorners.AddRange(otheradorners);
            }

            // Without a grid holding the line, only the base adorners are returned.
            if (!(ProxiedElement is Grid) || ((Grid)(ProxiedElement as Grid)).Children == null || ((Grid)(ProxiedElement as Grid)).Children.Count <= 0)
            {
                return adorners;
            }
            {
                var visualElement = ((Grid)(ProxiedElement as Grid)).Children[0] as LVLine;
                if (visualElement == null)
                {
                    return adorners;
                }
                var white = new SystemHardwarePathAdorner(visualElement);
                var tool = DesignerEditControlViewModel.FindTool<SelectionToolViewModel>(View);
                if (tool == null)
                {
                    return adorners;
                }
                var mgr = tool.AdornerManager;
                if (mgr != null)
                {
                    // The default adorner is removed first so it is not drawn together with the
                    // path adorner.
                    mgr.RemoveItemAdorners(View); // remove default adorner for arrows
                    white.Visibility = Visibility.Visible;  // need visibile adorner.
                    adorners.Add(white);
                }
                else
                {
                    Log.Assert(false, "Adorner manager is null. The Black Arrow Adorner is not set correctly.");
                }
            }
            return adorners;
        }

        // CAR 69306 -- when the user drops the arrow that originally came from the palette, there is a chance that the
        //              coordinates of the arrow need to be reset to match the document model
        // but do not reset the coordinates on movement/paste
        public override void Placed(PlacementReleaseEventArgs args)
        {
            base.Placed(args);
            // A paste keeps its copied coordinates; only a fresh drop is reset to match the
            // document model.
            if (!args.IsPaste)
            {
                // The reset runs in a non-user transaction.
                using (IActiveTransaction t = TransactionManager.BeginTransaction("Reset coordinates", TransactionPurpose.NonUser))
                {
                    Model.ResetCoordinatesToMatchDocumentModel();
                    t.Commit();
                }
            }

            // Placing an arrow makes decorations visible at full opacity on the enclosing system
            // diagram.
            var systemDiagramDefinition = Element.GetFirstAncestorOfType<SystemDiagramDefinition>();
            if (systemDiagramDefinition != null)
            {
                systemDiagramDefinition.DecorationsAreVisible = true;
                systemDiagramDefinition.DecorationsOpacity = 1.0;
            }
        }

        /// <summary>
        /// Create a context menu with arrow-specific commands.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Verify that the original source is not null before trying to use it.
            var originalSource = PlatformVisual.CastToVisual(args.OriginalSource);
            // Arrow commands are added only when the click landed on this arrow's own visual, not
            // on a nested element.
            if (originalSource != null && ViewModelBase.GetNearestViewModel(originalSource.Parent) == this)
            {
                BuildArrowContextMenuCommands(ref args);
            }
        }

        /// <summary>
        /// Hidden method that allows unit tests to create a context menu without an event args, which is
        /// unnecessary.
        /// </summary>
        /// <param name="args"></param>
        internal void BuildArrowContextMenuCommands(ref CreateContextMenuRoutedEventArgs args)
        {
            // Add command to show the selection properties dialog
            args.Add(Shell.DocumentCommands.ShowSelectionPropertiesCommand);
            args.ViewModelSource = this;
            // The selection is narrowed to this arrow alone so the properties command acts only on
            // it.
            args.Selection = new[] { this };
        }

        // override update selection margin as the base class attempts to get the LVLine from the
        // wrong element. In leafs, the LVLine is placed inside the grid view element. In the
        // definition the LVLine is placed directly in the root view element. 
        protected override void UpdateSelectionMargin()
        {
            // With neither an LVLine nor a grid holding one, the margin is left unchanged.
            LVLine element = ProxiedElement as LVLine;
            // If the proxied element is a grid, check the first child. 
            if (element == null && ProxiedElement is Grid && ((Grid)(ProxiedElement as Grid)).Children != null && ((Grid)(ProxiedElement as Grid)).Children.Count > 0)
            {
                element = ((Grid)(ProxiedElement as Grid)).Children[0] as LVLine;
            }
            if (element != null)
            {
                // use base to set the margin 
                base.UpdateSelectionMargin(element);
            }
        }

        #endregion
    }
}
