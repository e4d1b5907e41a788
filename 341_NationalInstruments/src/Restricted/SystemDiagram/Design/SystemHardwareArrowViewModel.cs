using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Controls;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DocumentLinking;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
   /// <summary>
   /// Viewmodel for SystemHardwareArrow Element.
   /// </summary>
   public class SystemHardwareArrowViewModel : LineViewModel, ISystemDocumentContentViewModel, ISupportDropShadow, IExtendSelectionSupport
   {
      /// <summary>
      /// Resolved on first use, because the diagram policy is not attached yet when the constructor
      /// runs and is read through EditControl only later.
      /// </summary>
      private readonly Lazy<IDiagramContentPolicy> _diagramContentPolicy;
      private int _lockCount;

      /// <summary>
      /// Create a new SystemHardwareArrowViewModel.
      /// </summary>
      /// <param name="element">SystemHardwareArrow element.</param>
      public SystemHardwareArrowViewModel(Element element)
         : base(element)
      {
         // Null when the element does not implement ISystemDocumentContent; SystemModelContent
         // then throws on access, while FindFacadeManager checks for null.
         SystemDocumentContent = element as ISystemDocumentContent;
         // Registers this view model as an observer of the model content, and only when both the
         // content and its SystemModelContent are present.
         AddSystemModelContentObserver(SystemDocumentContent);

         // DiagramPolicy not available at construction time
         _diagramContentPolicy = new Lazy<IDiagramContentPolicy>(() => DiagramPolicy.GetAttachedPolicy<IDiagramContentPolicy>(
            (SystemDiagramEditControl)EditControl.DocumentEditor));
      }

      /// <summary>
      /// The model SystemHardwareArrow.
      /// </summary>
      public SystemHardwareArrow Model => (SystemHardwareArrow)base.Model;

      /// <summary>
      /// Gets the position used to calculate the intersection of a polyline with the grid.
      /// </summary>
      public override NationalInstruments.Core.SMPoint SnapToGridOffset
      {
         get
         {
            Size gridSize = DesignerSurfaceProperties.GetSnapToGridSize(EditControl.EditPanel);
            // The remainder of the bounds against the grid size gives the offset inside one grid
            // cell, e.g. X 37 on a 10-wide grid gives 7.
            return new NationalInstruments.Core.SMPoint(Bounds.X % (float)gridSize.Width, Bounds.Y % (float)gridSize.Height);
         }
      }

      /// <summary>
      /// Performs the view binding needed to fully instantiate the VM.
      /// </summary>
      /// <param name="view">The view to bind.</param>
      public override void BindToView(PlatformVisual view)
      {
         base.BindToView(view);
         // BoundView is set only when the view is a single LVLine; when the arrow is a Grid that
         // wraps the line it stays unset here.
         if (View.AsFrameworkElement is LVLine)
         {
            BoundView = view;
         }

         if (Entry == null)
         {
            // The entry is created once and reused if BindToView runs again.
            Entry = new ViewEntry(false);
         }

         Entry.BindToView(view.AsPlatformSpecificView, view.AsPlatformSpecificView);

         // Half of int.MaxValue keeps the arrow above ordinary content while leaving room for
         // anything that must stack above it.
         Panel.SetZIndex(view, int.MaxValue / 2);

         if (view.AsPlatformSpecificView is Grid)
         {
            // Have to turn off opacity mask
            (view.AsPlatformSpecificView as Grid).Background = null;
         }
      }

      /// <summary>
      /// Set property from the presenter on the underlying visual element
      /// </summary>
      /// <param name="identifier">The property's resource key</param>
      /// <param name="value">The new value</param>
      protected override void SetProperty(DynamicProperties.PropertySymbol identifier, object value)
      {
         // Visibility goes to both the visual and the entry element, so the editing element never
         // stays visible over a hidden arrow; false maps to Hidden, which keeps the layout space.
         if (identifier == VisualModel.VisibleSymbol)
         {
            FrameworkElement frameworkViewElement = (FrameworkElement)ProxiedElement;
            FrameworkElement entryElement = (FrameworkElement)Entry.EditingElement;
            frameworkViewElement.Visibility = ((bool)value) ? Visibility.Visible : Visibility.Hidden;
            entryElement.Visibility = frameworkViewElement.Visibility;
         }
         else
         {
            if (ProxiedElement is LVLine)
            {
               base.SetProperty(identifier, value);

               if (identifier == VisualModel.OpacitySymbol)
               {
                  Opacity = ((LVLine)ProxiedElement).Opacity;
               }
            }
            else if (ProxiedElement is Grid &&
                     (ProxiedElement as Grid).Children != null &&
                     (ProxiedElement as Grid).Children.Count > 0)
            {
               // The entry's proxied element is pointed at the inner line for the base call,
               // because the base setter applies properties to that element. It is then put back
               // to the grid, and this order must be kept.
               object grid = ProxiedElement;
               LVLine arrow = (ProxiedElement as Grid).Children[0] as LVLine;
               Entry.ProxiedElement = arrow;

               base.SetProperty(identifier, value);

               Entry.ProxiedElement = grid;

               if (identifier == VisualModel.OpacitySymbol)
               {
                  // Opacity is read back from the line after the base call, so the view model
                  // reports the value that was actually applied.
                  Opacity = arrow.Opacity;
               }
            }
         }
      }

      private void AddSystemModelContentObserver(ISystemDocumentContent content)
      {
         if (content != null && content.SystemModelContent != null)
         {
            content.SystemModelContent.AddObserver(this);
         }
      }

      /// <inheritdoc />
      public override void CreateCommandContent(ICommandPresentationContext context)
      {
         base.CreateCommandContent(context);

         using (context.AddConfigurationPaneHeaderContent())
         using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, GridLayoutFactory.ForConfigurationPaneHeaderOneRow))
         {
            context.AddHeaderIconCommand(SystemDocumentCommandContentUtilities.IconCommand);
         }

         // These groups are removed after base.CreateCommandContent has added them, so this block
         // must come after the base call.
         using (context.AddConfigurationPaneContent())
         {
            // Configuration Pane should not show PathShell for the black arrow
            context.Remove(ShapeViewModel.PathsShellGroupCommand);
            // No LineStyle commands for HWZ
            context.Remove(ConfigurationPaneCommands.BehaviorGroupCommand);
            // No routing commands for HWZ
            context.Remove(ConfigurationPaneCommands.LayoutGroupCommand);
         }

      }

      /// <inheritdoc />
      public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
      {
         base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

         // A change to the geometry data during a drag marks the user modification as needing
         // completion.
         if (propertyName == "Data")
         {
            if (InUserModification)
            {
               NeedUserModificationComplete();
            }
         }
      }

      /// <inheritdoc/>
      public bool CanMove()
      {
         // The first call resolves the lazy policy, which needs EditControl.DocumentEditor to be a
         // SystemDiagramEditControl, or the cast throws.
         return _diagramContentPolicy.Value.CanMove(this);
      }

      /// <inheritdoc/>
      public override bool CanDelete => SystemDocumentViewModelUtilities.CanDelete(this);

      /// <inheritdoc/>
      public override void Delete(IDeleteContext context)
      {
         SystemDocumentViewModelUtilities.Delete(this, context);
      }

      /// <inheritdoc/>
      public IFacade FindFacadeManager()
      {
         if (SystemDocumentContent != null && SystemDocumentContent.SystemModelContent != null)
         {
            return SystemDocumentContent.SystemModelContent.FindSystemModelFacade();
         }

         return null;
      }

      /// <inheritdoc/>
      public void HandleEnterPressed()
      {
      }

      /// <inheritdoc/>
      public bool CanRename()
      {
         return SystemDocumentViewModelUtilities.CanRename(this);
      }

      /// <inheritdoc/>
      public ISystemModelContent FindSystemModelContentAtCurrentMousePosition()
      {
         return SystemModelContent;
      }

      /// <inheritdoc/>
      public void UpdateLockCount(bool addLock)
      {
         // Locks are counted, so each added lock needs one matching release; extra releases stop
         // at zero and never go negative.
         if (addLock)
         {
            LockCount++;
         }
         else
         {
            if (LockCount > 0)
            {
               LockCount--;
            }
         }
      }

      /// <inheritdoc/>
      public int LockCount
      {
         get
         {
            return _lockCount;
         }
         private set
         {
            // Every change raises IsLocked and RenderData and reselects, so the selection visuals
            // follow the lock state.
            _lockCount = value;

            NotifyPropertyChanged("IsLocked");
            NotifyPropertyChanged("RenderData");
            Reselect();
         }
      }

      /// <inheritdoc/>
      public bool IsLocked => _lockCount > 0;

      /// <inheritdoc/>
      public Thickness GetDropShadowMargin(double zoomLevel)
      {
         return SystemDiagramViewModelUtilities.CalculateDropShadowMarginForRectangle(zoomLevel, new Thickness());
      }

      /// <inheritdoc/>
      public NineGridData DropShadowData => SystemDiagramViewModelUtilities.GetDropShadowData(this);

      /// <inheritdoc/>
      public bool ShowDropShadow => ParentViewModel is SystemDiagramRootDiagramViewModel;

      /// <inheritdoc/>
      public ISystemDocumentContent SystemDocumentContent { get; private set; }

      /// <inheritdoc/>
      public ISystemModelContent SystemModelContent => SystemDocumentContent.SystemModelContent;

      /// <inheritdoc/>
      public override bool Alignable => false;

      /// <inheritdoc />
      protected override void OnViewLoaded()
      {
         // Let's reset the context help provider service because for some reason
         // the rectangle and the polylines that make up the black arrow have a different providers
         // Note that this must be done OnViewLoaded (it's the last place) to guarantee that it's not overwritten
         // after the context help service
         base.OnViewLoaded();
         // This must run after the base call, otherwise the base would overwrite the provider set
         // on the line.
         SetContextHelpServiceProviderOnView();
      }

      /// <summary>
      /// Gets a value indicating whether the non-adorner selection visual should be shown.
      /// </summary>
      /// <returns>if true, worker code path will setup the non-adorner selection visual, else it will not.</returns>
      public override bool ShowStandardSelectionAdorner => true;

      /// <summary>
      /// Gets a value indicating whether it is okay for this viewmodel to have a selection.
      /// </summary>
      protected override bool ShouldHaveSelectionAdorner => true;

      /// <summary>
      /// Get visual that can be used in hard selection adorner.
      /// </summary>
      /// <returns>PlatformVisual that represents visual for this VM.</returns>
      public override PlatformVisual GetSelectionVisual()
      {
         return PlatformVisual.NullVisual;
      }

      /// <summary>
      /// Gets the collection of hard select adorners that dip partially behind the data plane.
      /// </summary>
      /// <returns>The hard select adorners.</returns>
      public override IEnumerable<Adorner> GetHardSelectAdorners()
      {
         List<Adorner> adorners = new List<Adorner>();

         IEnumerable<Adorner> baseAdorners = base.GetHardSelectAdorners();
         if (baseAdorners != null)
         {
            adorners.AddRange(baseAdorners);
         }

         // Only the grid form of the arrow gets the path adorner; a plain line keeps the base
         // adorners only.
         if (!(ProxiedElement is Grid) ||
             (ProxiedElement as Grid).Children == null ||
             (ProxiedElement as Grid).Children.Count <= 0)
         {
            return adorners;
         }

         LVLine arrow = (ProxiedElement as Grid).Children[0] as LVLine;

         if (arrow == null)
         {
            return adorners;
         }

         SystemHardwarePathAdorner adorner = new SystemHardwarePathAdorner(arrow);

         SelectionToolViewModel selectionTool = DesignerEditControlViewModel.FindTool<SelectionToolViewModel>(View);
         if (selectionTool == null)
         {
            return adorners;
         }

         AdornerManager adornerManager = selectionTool.AdornerManager;
         if (adornerManager != null)
         {
            // Adorners already on the view are removed before the path adorner is added, so the
            // arrow never shows two selection outlines.
            adornerManager.RemoveItemAdorners(View);
            adorner.Visibility = Visibility.Visible;
            adorners.Add(adorner);
         }
         else
         {
            Log.Assert((UInt32)NIIDs.ID.issue__SystemHardwareArrowViewModel_AdornerManagerIsNull, false, "Adorner manager is null. The Black Arrow Adorner is not set correctly.");
         }

         return adorners;
      }

      /// <inheritdoc />
      public override void Placed(PlacementReleaseEventArgs args)
      {
         base.Placed(args);
         if (!args.IsPaste)
         {
            // Coordinates do not match data-model by default when created; need to make sure they properly match.
            using (var transaction = TransactionManager.BeginTransaction("Reset coordinates", TransactionPurpose.UserCommand))
            {
               Model.ResetCoordinatesToMatchDocumentModel();
               transaction.Commit();
            }
         }
         // Runs for pastes as well as new placements.
         var systemDiagram = Element.GetFirstAncestorOfType<SystemDiagramDefinition>();
         if(systemDiagram != null)
         {
            // Make sure the decoration layer APIs work synchronously after a user edit.
            // These are required by the non-user code before the user transaction (Placed) finishes.
            systemDiagram.DecorationsAreVisible = true;
            // 1.0 is full opacity.
            systemDiagram.DecorationsOpacity = 1.0;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the control key is used as a modifier when choosing several VMs.
      /// </summary>
      public bool ControlKeyExtendsSelection => true;

      public override void CreateContextHelpServices()
      {
         base.CreateContextHelpServices();

         SetService<IContextHelpInfoService>(new DecorationContextHelpInfoService(this));
      }

      /// <summary>
      /// Set the DocLinkParameters for the context help
      /// If we leave the default context help provider of the Black Arrow it does not
      /// hit-test the visual and for some reason it paints the rectangle instead of the polylines.
      /// </summary>
      private void SetContextHelpServiceProviderOnView()
      {
         PlatformVisual border = View;
         // The provider goes on the first child only when that child is an LVLine; any other
         // visual layout ends in the assert below.
         if (border.ChildrenCount > 0)
         {
            border = View;
            border = border.Children.ElementAt(0);
            if (border.Visual is LVLine)
            {
               border = View;
               border.Children.ElementAt(0).SetServiceProvider(this);
               return;
            }
         }

         // The visual is not the expected arrow line.
         Log.Assert((UInt32)NIIDs.ID.issue__BlackArrow_ContextHelp, false, "The Arrow visual is incorrect.");
      }

      /// <inheritdoc />
      protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
      {
         base.OnCreateContextMenu(args);
         PlatformVisual originalSource = PlatformVisual.CastToVisual(args.OriginalSource);
         // Arrow commands are added only when the right-click started on a visual whose nearest
         // view model is this arrow, not on a nested element.
         if (originalSource != null &&
             ViewModelBase.GetNearestViewModel(originalSource.Parent) == this)
         {
            BuildArrowContextMenuCommands(ref args);
            return;
         }
      }

      /// <summary>
      /// This is called by SystemHardwareArrowViewModel.OnCreateContextMenu(). 
      /// It is also called by SystemHardwarePathAdorner, so the context menu can be generated while not hard selected.
      /// </summary>
      /// <param name="args">CreateContextMenuRoutedEventArgs to build commands into.</param>
      internal void BuildArrowContextMenuCommands(ref CreateContextMenuRoutedEventArgs args)
      {
         // NOTE: This function is intended to be internal only.
         //       The contents are subject to change, so DO NOT build on it - either in function calls or code that mirrors it.
         //       However, it is currently called from two different places so changes need to be made in each.
         args.Add(DocumentCommands.ShowSelectionPropertiesCommand);
         args.ViewModelSource = this;
         // The selection is narrowed to this arrow alone, so the properties command acts on it
         // even when it is not hard selected.
         args.Selection = new SystemHardwareArrowViewModel[] { this };
      }

      /// <inheritdoc />
      protected override void UpdateSelectionMargin()
      {
         LVLine lvLine = this.ProxiedElement as LVLine;
         // A plain LVLine gets no margin update here; only the grid form, which uses its first
         // child, is handled.
         if (lvLine == null)
         {
            // The selection margin is set when we select a LVLine model.
            // For the HWZ black arrow, it's the first child of the grid.
            if (this.ProxiedElement is Grid &&
                (this.ProxiedElement as Grid).Children != null &&
                (this.ProxiedElement as Grid).Children.Count > 0)
            {
               lvLine = (this.ProxiedElement as Grid).Children[0] as LVLine;
               UpdateSelectionMargin(lvLine);
            }
         }
      }
   }
}
