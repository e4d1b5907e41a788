using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// A root diagram.
    /// </summary>
    public class RootDiagramCanvas : DiagramCanvas, IElementPresentation, IPanningDiagram
    {
        /// <summary>
        /// Determines if RootDiagramCanvas is in the process of doing initial layout
        /// </summary>
        private bool _doingInitialLayout;

        /// <summary>
        /// Counter that allows us to keep track of ion HandleUserModificationComplete is being executed.
        /// </summary>
        private int _inHandleUserModificationComplete;

        /// <summary>
        /// Collection of events to fire when visual tree is frozen.
        /// </summary>
        private List<Action> _eventsToFireWhenVisualTreeFrozen = new List<Action>();

        /// <summary>
        /// Attached property that will be pushed down to all diagram canvas' descendants.
        /// </summary>
        /// <remarks>
        /// This does not use DependencyObject.SetValue/GetValue as that will break binding. For example, SetValue(SomeProperty, GetValue(SomeOtherProperty)) would wipe out
        /// the binding for SomeProperty onto SomeOtherProperty if one existed since SetValue overrides binding with local value.
        /// </remarks>
        public static readonly DependencyProperty RootDiagramCanvasProperty = DependencyProperty.RegisterAttached(
            "RootDiagramCanvas",
            typeof(RootDiagramCanvas),
            typeof(RootDiagramCanvas),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Accessor for the RootDiagramCanvas attached property.
        /// </summary>
        /// <param name="target">The target dependency object.</param>
        /// <param name="canvas">The root diagram canvas to assign.</param>
        public static void SetRootDiagramCanvas(DependencyObject target, RootDiagramCanvas canvas)
        {
            target.SetValue(RootDiagramCanvasProperty, canvas);
        }

        /// <summary>
        /// Accessor for the RootDiagramCanvas attached property.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>The root diagram canvas.</returns>
        public static RootDiagramCanvas GetRootDiagramCanvas(DependencyObject target)
        {
            DependencyObject diagramCanvas = target;
            return UIElementHelpers.GetInheritedValue(diagramCanvas, RootDiagramCanvasProperty) as RootDiagramCanvas;
        }

        /// <summary>
        /// Keeps track of removed visual elements.
        /// </summary>
        private Dictionary<Element, FrameworkElement> _removedPresentationElements = new Dictionary<Element, FrameworkElement>();

        /// <summary>
        /// Creates a new instance of RootDiagramCanvas.
        /// </summary>
        public RootDiagramCanvas()
        {
            EnableAutoOffset(true);
            // The canvas registers itself as the inherited root, so every descendant can find it
            // through GetRootDiagramCanvas.
            SetRootDiagramCanvas(this, this);
            DesignerSurfaceProperties.SetFreezeDuringMovement(this, false);
            
            DesignerEditControl.AddModelVisualRemovingHandler(this, HandleModelVisualRemoving);

            DesignerSurfaceProperties.SetHighlightDesignerParents(this, true);

            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
        }

        /// <summary>
        /// Returns whether the DiagramCanvas is fully initialized and bound to the model.
        /// </summary>
        public override bool FullyInitialized
        {
            get { return _boundToModel; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DiagramCanvas"/> is a root diagram.
        /// </summary>
        /// <value>true if this instance of the <see cref="DiagramCanvas"/> is the root, 
        /// otherwise false.</value>
        public override bool IsRootDiagram
        {
            get { return true; }
        }

        /// <summary>
        /// Called when [loaded initialize].
        /// </summary>
        protected override void OnLoadedInitialize()
        {
            // RootDiagramCanvas should be four grid ticks away from top of DesignerEditControl.
            Size gridSize = DesignerSurfaceProperties.GetGridlineSpacing(this);
            // The padding is four grid spacings, based on the grid width only; 50 is used when no
            // grid spacing is set.
            if (gridSize.Width != 0)
            {
                OffsetPadding = new Thickness(gridSize.Width * 4);
            }
            else
            {
                OffsetPadding = new Thickness(50);
            }

            InitializeDynamicPresentationProviders();
        }

        /// <summary>
        /// Tells the RDC to rebind if needed.
        /// </summary>
        protected override void PerformPendingBinding()
        {
            if (_firstBinding)
            {
                // This flag suppresses scroll correction until the deferred callback below clears
                // it, after the first binding has been laid out.
                _doingInitialLayout = true;
            }

            base.PerformPendingBinding();

            if (_firstBinding)
            {
                // Force layout to occur and measure/arrange to propagate since bindings don't occur
                // synchronously. DoubleUtil incorrectly treats any difference below 0.01 as not 
                // different (even though these differences actually need to be applied visually), 
                // giving us placement issues.
                UpdateLayout();

                // Now that the elements are laid out, this is the best place to recompute the offset.
                // We update the offset in a callback later since the offset has to recompute based 
                // on measured sizes of the elements.
                Dispatcher.BeginInvoke(() => _doingInitialLayout = false);

                _firstBinding = false;
            }
        }

        /// <summary>
        /// bool whether the rdc is bound to anything yet.
        /// </summary>
        private bool _boundToModel;

        /// <summary>
        /// bool whether this is the first time the diagram canvas is binding to the source file.
        /// </summary>
        private bool _firstBinding = true;

        /// <summary>
        /// The bounding rect for all the model elements after they have been ArrangeOverrided.
        /// </summary>
        private Rect _boundingRect;

        /// <summary>
        /// Binds the RootDiagramCanvas to the given source file.
        /// </summary>
        /// <param name="sourceFile">The source file to bind to.</param>
        public virtual void BindToModel(SourceFile sourceFile)
        {
            // Since the RootDiagramCanvas isn't created by the surface, we have to give it the service provider.
            AttributedModelServices.SatisfyImportsOnce(sourceFile.Host.CompositionContainer, this);
            // The inherited DataContext is assigned explicitly, because bindings have not yet
            // resolved it on this element.
            DataContext = UIElementHelpers.GetInheritedValue(this, DataContextProperty);
            _boundToModel = true;
            // If the canvas is not yet in a rooted tree, loading and bounds are left for when it
            // is.
            if (UIHelpers.IsRooted(this))
            {
                DoLoaded();
                UpdateBounds();
            }
        }

        /// <summary>
        /// Increments the semaphore to declare that we're in the middle of handling an UMC.
        /// </summary>
        public void StartHandleUserModificationComplete()
        {
            this._inHandleUserModificationComplete++;
        }

        /// <summary>
        /// Decrements the semaphore to declare that we're no longer in the middle of handling an UMC.
        /// </summary>
        public void EndHandleUserModificationComplete()
        {
            this._inHandleUserModificationComplete--;
        }

        /// <summary>
        /// Enqueue an event to fire when visual tree frozen.
        /// </summary>
        /// <param name="a">Event to fire when visual tree is frozen.</param>
        /// <remarks>For context on VisualTreeIsFrozen please see UIPropertyFrozenListener.ActionEvent.</remarks>
        internal void EnqueueEventForWhenVisualTreeFrozen(Action a)
        {
            // While any UserModificationComplete handling is in progress, actions are queued for
            // the frozen pass; otherwise they run immediately. Start and End calls must be
            // balanced, or actions keep queuing and never run outside pass 2.
            if (_inHandleUserModificationComplete > 0)
            {
                this._eventsToFireWhenVisualTreeFrozen.Add(a);
                return; // We're still within the pass that mucks with visual tree so we can't fire this yet.
            }

            // If we're outside of UMC, _eventsToFireWhenVisualTreeFrozen should be clear so immediately fire the event.
            a();
        }

        /// <summary>
        /// Handles the user modification complete.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">
        /// The <see cref="NationalInstruments.SourceModel.Modeling.AtomicActionCompleteEventArgs"/>
        /// instance containing the event data.
        /// </param>
        protected override void HandleUserModificationComplete(object sender, AtomicActionCompleteEventArgs e)
        {
            base.HandleUserModificationComplete(sender, e);
            // Passes 0 and 1 only request another pass, so queued actions run on pass 2, after
            // earlier passes have finished changing the visual tree. They run inside a frozen-tree
            // scope, and the queue is emptied only after all have run.
            if (e.Pass < 2)
            {
                e.NeedsAnotherPass = true;
                return;
            }

            if (e.Pass == 2)
            {
                using (VisualTreeWalker.VisualTreeIsFrozen())
                {
                    // An index loop over Count is used, so an action queued while others run is
                    // executed in the same pass, provided the queue still accepts it at that
                    // point.
                    for (int i = 0; i < _eventsToFireWhenVisualTreeFrozen.Count; i++)
                    {
                        _eventsToFireWhenVisualTreeFrozen[i]();
                    }
                }

                _eventsToFireWhenVisualTreeFrozen.Clear();
            }
        }

        #region IElementPresentation

        /// <summary>
        /// Binds the DiagramCanvas to the given model, if it is of the correct type.
        /// </summary>
        /// <param name="editControl">The Designer that is presenting the model.</param>
        /// <param name="element">The model element to bind to.</param>
        /// <returns>
        /// view model associated with the binding
        /// </returns>
        public IElementViewModel BindToElement(DesignerEditControl editControl, Element element)
        {
            // Callers must pass a SourceFile; any other element type throws an
            // InvalidCastException here. No view model is produced, so null is returned.
            BindToModel((SourceFile)element);
            return null;
        }

        /// <summary>
        /// Handles any processing that must occur after the element is bound to the presentation.
        /// </summary>
        /// <param name="element">The element.</param>
        public void InitializeElement(Element element)
        {
        }

        #endregion

        /// <summary>
        /// Sets up RootDiagramCanvas so it listens for changes from the specified TransactionManager.
        /// </summary>
        private ITransactionManager TransactionManager
        {
            set
            {
                // Handlers are unhooked from the previous manager before switching, so a reload
                // never subscribes twice.
                if (_transactionManager != null)
                {
                    _transactionManager.TransactionStarted -= TransactionManager_CompositeTransactionStarted;
                    _transactionManager.TransactionStateChanged -= TransactionManager_CompositeTransactionCompleted;
                }

                _transactionManager = value;

                if (_transactionManager != null)
                {
                    _transactionManager.TransactionStarted += TransactionManager_CompositeTransactionStarted;
                    _transactionManager.TransactionStateChanged += TransactionManager_CompositeTransactionCompleted;
                }
            }
        }

        /// <summary>
        /// TransactionManager that this RootDiagramCanvas is listening to.
        /// </summary>
        private ITransactionManager _transactionManager;

        /// <summary>
        /// Handles the Loaded event of RootDiagramCanvas. Sets up the TransactionManager attached to
        /// RootDiagramCanvas.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Routed event arguments.</param>
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            Diagram diagram = DataContext as Diagram;
            if (diagram != null)
            {
                TransactionManager = diagram.TransactionManager;
            }
        }

        /// <summary>
        /// Handles the Unloaded event of RootDiagramCanvas. Removes the TransactionManager attached
        /// to RootDiagramCanvas.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Routed event arguments.</param>
        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            TransactionManager = null;
        }

        /// <summary>
        /// Handles a ModelVisualRemoving event by storing the associated visual element.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void HandleModelVisualRemoving(object sender, RoutedEventArgs e)
        {
            ModelVisualRemovingEventArgs args = (ModelVisualRemovingEventArgs)e;

            // Visuals that will be re-added are not cached; only those truly removed become
            // candidates for reuse. A later removal of the same model element replaces the earlier
            // entry.
            if (!args.ReAdd)
            {
                FrameworkElement source = DesignerUIHelpers.GetOriginalSource(e) as FrameworkElement;
                Element modelForVisual = DesignerNodeHelpers.GetModelForVisual(source);
                _removedPresentationElements[modelForVisual] = source;
            }
        }

        /// <summary>
        /// Adds a Removed Presentation in an operation in which the view should not be re-added.
        /// </summary>
        /// <param name="visual">The visual that was removed.</param>
        public void AddInUserModificationRemovedElement(FrameworkElement visual)
        {
            Element modelForVisual = DesignerNodeHelpers.GetModelForVisual(visual);
            _removedPresentationElements[modelForVisual] = visual;
        }
       

        /// <summary>
        /// Gets the Unreclaimed visuals.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns>An enumerable of the unreclaimed visuals.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unreclaimed", Justification = "TODO")]
        public IEnumerable<FrameworkElement> GetUnreclaimedVisuals(FrameworkElement visual)
        {
            // Returns and forgets cached visuals that are still parented by the given visual. The
            // query is materialized with ToList before removal, so the dictionary is not modified
            // while being enumerated.
            List<KeyValuePair<Element, FrameworkElement>> list = _removedPresentationElements.Where(delegate(KeyValuePair<Element, FrameworkElement> entry)
            {
                return ((DependencyObject)VisualTreeWalker.GetParent(entry.Value)) == ((DependencyObject)visual);
            }).ToList();

            list.ForEach(current => _removedPresentationElements.Remove(current.Key));
            return list.Select(current => current.Value);
        }

        /// <summary>
        /// Search  for cached visual elements
        /// </summary>
        /// <param name="parent">parent element to rebind to</param>
        /// <param name="modelElement">model and the cached element we are looking for</param>
        /// <returns>element found or null if element we're looking for isn't cached</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Go away")]
        internal FrameworkElement GetChildFromCache(DiagramCanvas parent, Element modelElement)
        {
            FrameworkElement child = null;

            // First choice is the exact model element that was removed, provided its visual still
            // has the same facade. If a different canvas still parents it, it is detached before
            // being handed back.
            if (_removedPresentationElements.Keys.Contains(modelElement)
                && DesignerNodeProperties.GetFacade(this._removedPresentationElements[modelElement]) == modelElement.Facade)
            {
                // this is the original thing that was removed so we can try and reclaim it but only if it isn't already parented here
                child = this._removedPresentationElements[modelElement];

                DiagramCanvas oldParent = VisualTreeWalker.GetParent(child).Visual as DiagramCanvas;
                if (oldParent != null && oldParent != parent)
                {
                    oldParent.RemoveChild(child, true, true);
                }

                // Now reclaim it
                _removedPresentationElements.Remove(modelElement);
            }

            SelectionTool tool = SelectionTool.GetSelectionTool(this);
            PlacementTool placementTool = PlacementTool.GetPlacementTool(this);

            // Fallbacks look for any cached visual of the same model type and facade. The first
            // loop requires the visual to already sit under the requested parent; the second
            // accepts any parent. Visuals that are selected or held by the placement tool are
            // never taken.
            if (child == null)
            {
                // Do a search here and in PlacementTool
                foreach (KeyValuePair<Element, FrameworkElement> elementCachePair in this._removedPresentationElements)
                {
                    if (tool != null && tool.IsItemSelected(elementCachePair.Value))
                    {
                        continue;
                    }

                    if (placementTool != null && placementTool.CurrentVisualElements.Contains(elementCachePair.Value))
                    {
                        continue;
                    }

                    if (elementCachePair.Key.GetType() == modelElement.GetType()
                        &&
                        DesignerNodeProperties.GetFacade(elementCachePair.Value) == modelElement.Facade
                        &&
                        VisualTreeWalker.GetParent(elementCachePair.Value) == parent)
                    {
                        child = elementCachePair.Value;

                        DiagramCanvas oldParent = VisualTreeWalker.GetParent(child).Visual as DiagramCanvas;
                        if (oldParent != null && oldParent != parent)
                        {
                            oldParent.RemoveChild(child, true, true);
                        }

                        // Now reclaim it
                        _removedPresentationElements.Remove(elementCachePair.Key);
                        // The loop stops right after removing an entry, so the dictionary is not
                        // enumerated again after being modified.
                        break;
                    }
                }

                if (child == null)
                {
                    // Ok we gonna peek up a random selected element from the cache
                    // Doing a search here and in PlacementTool
                    foreach (KeyValuePair<Element, FrameworkElement> elementCachePair in this._removedPresentationElements)
                    {
                        if (tool != null && tool.IsItemSelected(elementCachePair.Value))
                        {
                            continue;
                        }

                        if (placementTool != null && placementTool.CurrentVisualElements.Contains(elementCachePair.Value))
                        {
                            continue;
                        }

                        if (elementCachePair.Key.GetType() == modelElement.GetType()
                            && DesignerNodeProperties.GetFacade(elementCachePair.Value) == modelElement.Facade)
                        {
                            child = elementCachePair.Value;

                            DiagramCanvas oldParent = VisualTreeWalker.GetParent(child).Visual as DiagramCanvas;
                            if (oldParent != null && oldParent != parent)
                            {
                                oldParent.RemoveChild(child, true, true);
                            }

                            // Now reclaim it
                            _removedPresentationElements.Remove(elementCachePair.Key);
                            break;
                        }
                    }
                }
            }

            return child;
        }

        /// <summary>
        /// Register condition where transaction changes should be ignored.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void TransactionManager_CompositeTransactionStarted(object sender, TransactionEventArgs e)
        {
            // Auto offset is suspended while a transaction edits the diagram, so intermediate
            // bounds do not shift the view.
            SuspendAutoOffset(true);
        }

        /// <summary>
        /// Register condition where transaction changes from the composite are complete.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void TransactionManager_CompositeTransactionCompleted(object sender, TransactionEventArgs e)
        {
            // Only completed transactions restore auto offset; other state changes leave it
            // suspended. The work is deferred to the dispatcher so layout from the transaction
            // settles first. After that, the reuse cache is emptied, so visuals survive only for
            // the duration of one transaction.
            if (e.Reason == TransactionChangeReason.Completed)
            {
                Dispatcher.BeginInvoke(() =>
                {
                    SuspendAutoOffset(false);
                    if (UIHelpers.IsRooted(this))
                    {
                        UpdateBounds();
                    }

                    _removedPresentationElements.Clear();
                });
            }
        }

        /// <summary>
        /// Gets the area of the designer viewport in local coordinates.
        /// </summary>
        /// <returns>the viewport size</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Size GetViewportArea()
        {
            Size viewPort = new Size(0, 0);
            DesignerEditControl designerControl = DesignerEditControl.GetDesigner(this);
            if (designerControl != null)
            {
                viewPort.Width = designerControl.ScrollViewer.ViewportWidth;
                viewPort.Height = designerControl.ScrollViewer.ViewportHeight;

                GeneralTransform diagramTransform = designerControl.ScrollViewer.TransformToVisual(this);
                if (diagramTransform != null)
                {
                    // Converts the viewport into diagram units the same way; without a transform,
                    // the raw ScrollViewer size is returned. Without a designer, the result is 0
                    // by 0.
                    Rect transformed = diagramTransform.TransformBounds(new Rect(0, 0, viewPort.Width, viewPort.Height));
                    viewPort.Width = transformed.Width;
                    viewPort.Height = transformed.Height;
                }
            }

            return viewPort;
        }

        /// <summary>
        /// Determines the scroll position of the designer viewport within the diagram coordinates.
        /// </summary>
        /// <returns>the offset of the scroll viewer within the diagram</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Point GetScrollPosition()
        {
            Point scrollPosition = new Point(0, 0);
            DesignerEditControl designerControl = DesignerEditControl.GetDesigner(this);
            if (designerControl != null)
            {
                Point translation = new Point(designerControl.ScrollViewer.HorizontalOffset, designerControl.ScrollViewer.VerticalOffset);

                // translate local scroll position
                GeneralTransform diagramTransform = designerControl.ScrollViewer.TransformToVisual(this);
                if (diagramTransform != null)
                {
                    // TransformBounds is applied to a rect from the origin to the scroll offsets,
                    // and its width and height are read back. This converts the offsets through
                    // scale only, so a zoom of 2 turns a ScrollViewer offset of 200 into 100
                    // diagram units.
                    Rect transformed = diagramTransform.TransformBounds(new Rect(0, 0, translation.X, translation.Y));
                    scrollPosition.X = transformed.Width;
                    scrollPosition.Y = transformed.Height;
                }
            }

            return scrollPosition;
        }

        /// <summary>
        /// Sets the scroll position of the designer viewport within the diagram. If the
        /// scrollPosition lies outside the scrollable area of the viewport, the
        /// viewport will be scrolled to it to the closest location possible.
        /// </summary>
        /// <param name="scrollPosition">scroll position to set</param>
        /// <param name="scrollX">true to scroll in the X direction</param>
        /// <param name="scrollY">true to scroll in the Y direction</param>
        public void SetScrollPosition(Point scrollPosition, bool scrollX, bool scrollY)
        {
            // Scroll requests during initial layout are dropped. The flag is cleared only on a
            // later dispatcher pass, after layout has settled.
            if (_doingInitialLayout)
            {
                return;
            }

            DesignerEditControl designerControl = DesignerEditControl.GetDesigner(this);
            if (designerControl != null)
            {
                // Negative positions are clamped to 0 before conversion, because the ScrollViewer
                // cannot scroll before its start.
                if (scrollPosition.X < 0)
                {
                    scrollPosition.X = 0;
                }

                if (scrollPosition.Y < 0)
                {
                    scrollPosition.Y = 0;
                }

                // transform diagram scroll position to global scroll position
                GeneralTransform diagramTransform = this.TransformToVisual(designerControl.ScrollViewer);
                // This is the inverse of GetScrollPosition, converting diagram units back to
                // ScrollViewer units. The values are rounded to whole pixels before scrolling.
                Rect transformed = diagramTransform.TransformBounds(new Rect(0, 0, scrollPosition.X, scrollPosition.Y));
                scrollPosition.X = transformed.Width;
                scrollPosition.Y = transformed.Height;

                if (scrollX)
                {
                    designerControl.ScrollViewer.ScrollToHorizontalOffset(Math.Round(scrollPosition.X));
                }

                if (scrollY)
                {
                    designerControl.ScrollViewer.ScrollToVerticalOffset(Math.Round(scrollPosition.Y));
                }
            }
        }

        /// <summary>
        /// Called by the method when the offset property of the presentation control changes.
        /// </summary>
        /// <param name="args">arguments with new and old offsets</param>
        protected override void OnOffsetChanged(OffsetChangedEventsArgs args)
        {
            base.OnOffsetChanged(args);
            UpdateBounds();
        }

        /// <summary>
        /// Determines the clipped offset while taking into consideration whether or not the
        /// diagram is scrollable.
        /// </summary>
        /// <param name="oldOffset">old offset</param>
        /// <param name="newOffset">new offset</param>
        /// <returns>the clipped offset</returns>
        protected override Point TrimOffset(Point oldOffset, Point newOffset)
        {
            // During the first layout, scroll positions are not yet meaningful. The plain base
            // trimming is used, and SetScrollPosition is a no-op anyway.
            if (_doingInitialLayout)
            {
                return base.TrimOffset(oldOffset, newOffset);
            }

            try
            {
                // Remember the visible top left corner
                Point scrollPosition = GetScrollPosition();

                // This is where we will scroll
                Point scrollTo = scrollPosition;

                // Decrease in offset is the size of the bounding box decreasing
                double oldNewWidthDiff = oldOffset.X - newOffset.X;
                // Shrinks the scroll position by as much of the offset decrease as it can absorb.
                // With the scroll X at 30 and the offset dropping from 100 to 40, xtoScroll is
                // min(30, 60) = 30, so the view scrolls to 0 and the offset becomes 70, not 40.
                // Content therefore does not jump on screen.
                double xtoScroll = Math.Min(scrollPosition.X, oldNewWidthDiff);
                if (xtoScroll != 0)
                {
                    scrollTo.X = scrollPosition.X - xtoScroll;
                }

                // Now calculate the final width offset
                newOffset.X = oldOffset.X - xtoScroll;

                // Decrease in offset is the size of the bounding box decreasing
                double oldNewHeightDiff = oldOffset.Y - newOffset.Y;
                // Same rule as for X. With the scroll Y at 0, ytoScroll is at most 0, so a
                // shrinking offset is kept unchanged rather than pushing content above the top
                // edge.
                double ytoScroll = Math.Min(scrollPosition.Y, oldNewHeightDiff);
                if (ytoScroll != 0)
                {
                    scrollTo.Y = scrollPosition.Y - ytoScroll;
                }

                // Now calculate the final Height offset
                newOffset.Y = oldOffset.Y - ytoScroll;

                // If a change is needed invoke it
                if (scrollPosition != scrollTo)
                {
                    // Only the axes whose target actually changed are scrolled, so the other axis
                    // keeps its current ScrollViewer offset untouched.
                    SetScrollPosition(scrollTo, scrollTo.X != scrollPosition.X, scrollTo.Y != scrollPosition.Y);
                }
            }
            catch (ArgumentException)
            {
                // If the scroll transforms fail with an ArgumentException, the offset falls back
                // to the origin instead of keeping a partly computed value.
                return new Point(0, 0);
            }

            return newOffset;
        }

        /// <summary>
        /// Measures the layout size needed for child elements.
        /// </summary>
        /// <param name="constraint">
        /// A size constraint that limits the height and width that could be returned.
        /// </param>
        /// <returns>The size that the child object desires.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            Size result = base.MeasureOverride(constraint);

            // IsRootDiagram is always true here, so this branch always runs and the base measure
            // result is discarded.
            if (IsRootDiagram)
            {
                // RootDiagramCanvas determines the largest needed space of all children.
                // This needed area ranges outside the visible window, but the scroll viewer
                // will make sure these are accessible.
                Rect neededSpace = DesignerSurfaceProperties.GetNeededBounds(this);

                // Get information about the DesignerEditControl's dimensions
                DesignerEditControl designerControl = DesignerEditControl.GetDesigner(this);
                if (designerControl != null)
                {
                    // Determine how much viewport we have
                    Point viewport = new Point(designerControl.ScrollViewer.ViewportWidth,
                        designerControl.ScrollViewer.ViewportHeight);

                    // Determine our scroll position in model coordinates.
                    Point scrollPosition = GetScrollPosition();

                    // translate viewport into local coordinates
                    GeneralTransform diagramTransform = designerControl.ScrollViewer.TransformToVisual(this);
                    if (diagramTransform != null)
                    {
                        Rect transformed = diagramTransform.TransformBounds(new Rect(0, 0, viewport.X, viewport.Y));

                        // A diagram smaller than the visible area gets two viewport widths of
                        // slack; a larger one gets one. With a 300-wide viewport, content 200 wide
                        // needs 800 and content 500 wide needs 800. This leaves room to scroll
                        // past the content either way.
                        if (neededSpace.Width < transformed.Width)
                        {
                            neededSpace.Width += 2 * transformed.Width;
                        }
                        else
                        {
                            neededSpace.Width += transformed.Width;
                        }

                        if (neededSpace.Height < transformed.Height)
                        {
                            neededSpace.Height += 2 * transformed.Height;
                        }
                        else
                        {
                            neededSpace.Height += transformed.Height;
                        }

                        viewport.X = transformed.Width;
                        viewport.Y = transformed.Height;

                        // This second candidate size is the viewport plus the current offset. The
                        // larger of it and the padded content size wins, so the canvas never
                        // measures smaller than what is on screen.
                        double newWidth = viewport.X;
                        double newHeight = viewport.Y;

                        // add the offset
                        newWidth += Offset.X;
                        newHeight += Offset.Y;

                        // adding the vertical scroll to account for the case where
                        // zoom-to-fit has maximiziedScroll turned on and the actual scrollViewer 
                        // is much taller than the viewport.
                        newHeight += scrollPosition.Y;

                        // Check if the new width is larger than the computed, and  
                        // apply the larger (because we should allow scrolling) 
                        if (newWidth > neededSpace.Width)
                        {
                            neededSpace.Width = newWidth;
                        }

                        if (newHeight > neededSpace.Height)
                        {
                            neededSpace.Height = newHeight;
                        }
                    }
                }

                // A negative Left or Top extends the size so content above or left of the origin
                // stays reachable. For Left = -20 and Right = 100 the width is 120; a positive
                // Left adds nothing.
                Size dynamicCanvasSize
                = new Size(neededSpace.Right - Math.Min(neededSpace.Left, 0),
                   neededSpace.Bottom - Math.Min(neededSpace.Top, 0));
                return dynamicCanvasSize;
            }

            return result;
        }

        /// <summary>
        /// Arranges the layout size needed for child elements.
        /// </summary>
        /// <param name="finalSize">
        /// A size constraint that limits the height and width that could be returned.
        /// </param>
        /// <returns>The size that the child object desires.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Size result = base.ArrangeOverride(finalSize);

            return result;
        }

        /// <summary>
        /// Updates the bounds.
        /// </summary>
        protected void UpdateBounds()
        {
            bool first = true;
            // The bounds are the union of all child rects. An empty canvas uses a fixed 50 by 50
            // area at the origin, so the needed bounds are never empty.
            if (Children.Count > 0)
            {
                foreach (UIElement item in Children)
                {
                    Rect itemRect = DesignerNodeHelpers.GetElementRect((FrameworkElement)item);
                    if (first)
                    {
                        _boundingRect = itemRect;
                        first = false;
                    }
                    else
                    {
                        _boundingRect.Union(itemRect);
                    }
                }
            }
            else
            {
                _boundingRect = new Rect(0, 0, 50, 50);
            }

            Rect oldRect = _boundingRect;
            Rect boundingRect = DesignerSurfaceProperties.GetNeededBounds(this);
            // Needed bounds are stored, measure is invalidated and a change notification is raised
            // only when the rect actually changed, which avoids layout loops.
            if (oldRect != boundingRect)
            {
                DesignerSurfaceProperties.SetNeededBounds(this, oldRect);
                InvalidateMeasure();
                Notify("NeededBounds");
            }
        }
        
        /// <summary>
        /// Gets the model bounding rect.
        /// </summary>
        /// <value>The model bounding rect.</value>
        public Rect ModelBoundingRect 
        { 
            get
            {
                return _boundingRect;
            }
        }

        /// <summary>
        /// Presentation providers whose resources have been merged, ordered by match distance.
        /// </summary>
        private List<Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo>> _addedPresentationProviders;

        /// <summary>
        /// Presentation providers waiting for a matching presentation type.
        /// </summary>
        private List<Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo>> _unaddedPresentationProviders;

        /// <summary>
        /// Gets or sets the presentation providers.
        /// </summary>
        /// <value>
        /// The presentation providers.
        /// </value>
        [ImportMany]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo>> PresentationProviders
        {
            get;
            set;
        }

        /// <summary>
        /// Presentation match distance
        /// </summary>
        /// <param name="item"></param>
        /// <returns>Returns the distance between derived match on the RootDiagramCanvas type</returns>
        private int PresentationMatchDistance(Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo> item)
        {
            // Returns -1 when the provider names no root type, or when the name matches no type in
            // this instance's inheritance chain. Otherwise it returns how many base steps up the
            // match is: 0 for the exact runtime type, 1 for its direct base, and so on.
            if (String.IsNullOrEmpty(item.Metadata.RootDiagramType))
            {
                return -1;
            }

            int distance = 0;
            Type current = GetType();
            while (current != null)
            {
                // The comparison is an exact, case-sensitive match on the full type name.
                if (current.FullName.Equals(item.Metadata.RootDiagramType))
                {
                    return distance;
                }

                current = current.BaseType;
                distance++;
            }

            return -1;
        }

        /// <summary>
        /// Initializes the dynamic presentation providers.
        /// </summary>
        private void InitializeDynamicPresentationProviders()
        {
            if (PresentationProviders == null)
            {
                return;
            }

            _addedPresentationProviders = new List<Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo>>();
            _unaddedPresentationProviders = new List<Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo>>();
            foreach (Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo> item in PresentationProviders)
            {
                // Only providers whose root type matches this canvas are considered. Those without
                // presentation types are merged at once; the others wait until an element of a
                // matching type appears.
                if (PresentationMatchDistance(item) >= 0)
                {
                    if (String.IsNullOrEmpty(item.Metadata.PresentationTypes))
                    {
                        MergeResources(item);
                    }
                    else
                    {
                        _unaddedPresentationProviders.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the presentations for type.
        /// </summary>
        /// <param name="typeName">Name of the type.</param>
        private void AddPresentationsForTypeName(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return;
            }

            // Nothing is pending before OnLoadedInitialize has run, or when no providers were
            // imported.
            if (_unaddedPresentationProviders == null)
            {
                return;
            }

            List<Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo>> recordsToRemove = new List<Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo>>();
            foreach (Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo> item in _unaddedPresentationProviders)
            {
                // The match is an ordinal prefix test, so a provider registered for a namespace
                // prefix loads for every type name under it. Each provider is merged at most once,
                // because it is removed from the pending list afterwards.
                if (typeName.StartsWith(item.Metadata.PresentationTypes, StringComparison.Ordinal))
                {
                    MergeResources(item);
                    recordsToRemove.Add(item);
                }
            }

            // Removal happens after the loop, because changing the list while enumerating it would
            // throw.
            foreach (Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo> current in recordsToRemove)
            {
                _unaddedPresentationProviders.Remove(current);
            }
        }

        /// <summary>
        /// Adds the dynamic presentationfor.
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Presentationfor", Justification = "TODO")]
        public void AddDynamicPresentationfor(Element modelElement)
        {
            string name = modelElement.GetType().FullName;
            AddPresentationsForTypeName(name);
            // The element's facade string is tried as a second key, so providers can match on
            // either the model type name or the facade.
            name = modelElement.Facade;
            AddPresentationsForTypeName(name);
        }

        /// <summary>
        /// Merges the resources.
        /// </summary>
        /// <param name="item">The item.</param>
        private void MergeResources(Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo> item)
        {
            IProvidePresentationResources presentation = item.Value;
            ResourceDictionary resources = presentation.GetResources();
            if (resources != null)
            {
                // The providers in _addedPresentationProviders are kept in descending match
                // distance. A new item goes before the first entry whose distance is less than or
                // equal to its own, so closer matches end up later. The merged dictionary is
                // inserted at the same index, keeping both lists aligned one to one. Resources
                // merged later take precedence, so the most derived match wins. Items with no
                // resources are not added to either list, so the indexes stay aligned.
                int distance = PresentationMatchDistance(item);
                int index = _addedPresentationProviders.FindIndex(i => PresentationMatchDistance(i) <= distance);
                if (index == -1)
                {
                    index = _addedPresentationProviders.Count();
                }

                _addedPresentationProviders.Insert(index, item);

                Resources.MergedDictionaries.Insert(index, resources);
            }

            ResourceDictionary appResources = presentation.GetApplicationResources();
            IUserInterface userInterface = DesignerExtensions.GetUserInterface(this);
            // Application-level resources are registered only when the element has a user
            // interface to receive them; the local merge above does not depend on this.
            if (appResources != null && userInterface != null)
            {
                userInterface.AddApplicationResources(presentation);
            }
        }
    }
}
