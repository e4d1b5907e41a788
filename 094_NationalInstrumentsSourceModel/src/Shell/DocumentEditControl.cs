using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Base class for controls used to edit documents in our shell's document pane.
    /// </summary>
    public abstract class DocumentEditControl : ContentControl, System.IDisposable, ISearchablePresentation, IProvideRibbonContent
    {
        /// <summary>
        /// Set by Initialize. FindFrameworkElementForModelElement defers until this is true.
        /// </summary>
        private bool _didInitialize;
        private IDocumentEditControlInfo _editorInfo;
        /// <summary>
        /// Set by Dispose(bool). Loaded and deferred initialization check it and do nothing once it
        /// is set.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Identifies the SelectionChanged routed event. 
        /// </summary>
        /// <remarks>This routed event will be raised when things should know that something in the EditControl's selection changed.
        /// This could mean a piece of data changed, the selection of the designer changed, or something else.</remarks>
        public static readonly RoutedEvent SelectionChangedEvent =
            EventManager.RegisterRoutedEvent("SelectionChanged", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(DocumentEditControl));

        /// <summary>
        /// Identifies the NewObjectAdded routed event. 
        /// </summary>
        /// <remarks>This routed event could be raised when the list of editors should rebuild themselves.
        /// This could occur when new items were added to the model or selection.</remarks>
        public static readonly RoutedEvent NewItemAddedEvent =
            EventManager.RegisterRoutedEvent("NewItemAdded", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(DocumentEditControl));

        /// <summary>
        /// Identifies the DocumentEditControlActivated routed event. 
        /// </summary>
        /// <remarks>This routed event is raised on a document when another document should no longer receive updates. This
        /// occurs when the user switches documents.</remarks>
        public static readonly RoutedEvent DocumentEditControlActivatedEvent =
            EventManager.RegisterRoutedEvent("DocumentEditControlActivated", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(DocumentEditControl));

		#region SourceModel exclusive publics

        /// <summary>
        /// Identifies the ZoomEnabled dependency property.
        /// </summary>
        public static readonly DependencyProperty ZoomEnabledProperty =
            DependencyProperty.Register("ZoomEnabled", typeof(bool), typeof(DocumentEditControl), new PropertyMetadata(true));

		#endregion
		#region Windows publics

        /// <summary>
        /// Identifies the WindowZoom attached property. This property can be used to query the ZoomLevel (expressed as a factor) of the window.
        /// It should never be set by a normal Editor, aside from in this class. 
        /// </summary>
        public static readonly DependencyProperty WindowZoomProperty =
            DependencyProperty.RegisterAttached("WindowZoom", typeof(double), typeof(DocumentEditControl), new PropertyMetadata(1.0));

		#endregion
		#region SourceModel exclusive publics

        /// <summary>
        /// Initializes a new instance of the DocumentEditControl class.
        /// </summary>
        protected DocumentEditControl()
        {
            HorizontalContentAlignment = HorizontalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Stretch;

            // Sets the local value of the attached property, which also matches the 1.0 registered
            // default.
            WindowZoom = 1.0;
            // Initialization waits for Loaded so the template and designer parts exist. The
            // handler detaches itself after it first runs.
            Loaded += DocumentEditControl_Loaded;

            // Add command bindings
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(DocumentCommands.AutoFitZoom, OnAutoZoom, OnUpdateAutoZoom));
            // Each zoom command pairs an execute handler with a CanExecute handler that honors
            // ZoomEnabled and the 0.1 to 10 zoom range.
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(DocumentCommands.Zoom100Percent, OnZoom100Percent, OnUpdateZoom100Percent));
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(DocumentCommands.ZoomIn, OnZoomIn, OnUpdateZoomIn));
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(DocumentCommands.ZoomOut, OnZoomOut, OnUpdateZoomOut));
        }
		#endregion
		#region Windows exclusive publics

        /// <summary>
        /// Convenience method for adding an event handler for the new object added event.
        /// </summary>
        /// <param name="target">Dependency object to add the event handler to</param>
        /// <param name="handler">Event handler to be added</param>
        public static void AddNewObjectAddedHandler(DependencyObject target, RoutedEventHandler handler)
        {
            // Non-UIElement targets are ignored silently, and no handler is attached.
            var element = target as UIElement;
            if (element != null)
            {
                element.AddHandler(DocumentEditControl.NewItemAddedEvent, handler);
            }
        }

        /// <summary>
        /// Convenience method for removing the handler from the dependency object.
        /// </summary>
        /// <param name="target">Element from which to remove the handler.</param>
        /// <param name="handler">Event to remove.</param>
        public static void RemoveNewObjectAddedHandler(DependencyObject target, RoutedEventHandler handler)
        {
            var element = target as UIElement;
            if (element != null)
            {
                element.RemoveHandler(DocumentEditControl.NewItemAddedEvent, handler);
            }
        }

        /// <summary>
        /// Convenience method for adding an event handler for the selection changed event.
        /// </summary>
        /// <param name="target">Dependency object to add the event handler to</param>
        /// <param name="handler">Event handler to be added</param>
        public static void AddSelectionChangedHandler(DependencyObject target, RoutedEventHandler handler)
        {
            var element = target as UIElement;
            if (element != null)
            {
                element.AddHandler(DocumentEditControl.SelectionChangedEvent, handler);
            }
        }

        /// <summary>
        /// Convenience method for removing the handler from the dependency object.
        /// </summary>
        /// <param name="target">Element from which to remove the handler.</param>
        /// <param name="handler">Event to remove.</param>
        public static void RemoveSelectionChangedHandler(DependencyObject target, RoutedEventHandler handler)
        {
            var element = target as UIElement;
            if (element != null)
            {
                element.RemoveHandler(DocumentEditControl.SelectionChangedEvent, handler);
            }
        }

        /// <summary>
        /// Convenience method for adding an event handler for the document edit control activated event.
        /// </summary>
        /// <param name="target">Dependency object to add the event handler to</param>
        /// <param name="handler">Event handler to be added</param>
        public static void AddDocumentEditControlActivatedHandler(DependencyObject target, RoutedEventHandler handler)
        {
            var element = target as UIElement;
            if (element != null)
            {
                element.AddHandler(DocumentEditControl.DocumentEditControlActivatedEvent, handler);
            }
        }

        /// <summary>
        /// Convenience method for removing the handler from the dependency object.
        /// </summary>
        /// <param name="target">Element from which to remove the handler.</param>
        /// <param name="handler">Event to remove.</param>
        public static void RemoveDocumentEditControlActivatedHandler(DependencyObject target, RoutedEventHandler handler)
        {
            var element = target as UIElement;
            if (element != null)
            {
                element.RemoveHandler(DocumentEditControl.DocumentEditControlActivatedEvent, handler);
            }
        }

        /// <summary>
        /// Get the document edit control for a specified internal visual.
        /// </summary>
        /// <param name="source">An internal visual.</param>
        /// <returns>Returns an instance of a <see cref="DocumentEditControl"/>.</returns>
        public static DocumentEditControl GetDocumentEditControl(DependencyObject source)
        {
            // Walks up the visual tree from source. The result depends on GetParentOfType and may
            // be null when no ancestor matches.
            return source.FindAncestorOfType<DocumentEditControl>();
        }
		#endregion
		#region Windows publics

        /// <summary>
        /// Gets the designer used by this edit control, or null if there is none.
        /// </summary>
        public abstract DesignerEditControl Designer { get; }

        /// <summary>
        /// Gets an enumerable of all ribbon tabs of all loaded hosting assemblies.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [ImportMany]
        public IEnumerable<Lazy<IProvideRibbonContent, IProvideRibbonContentInfo>> CustomRibbons { get; set; }

        /// <summary>
        /// Gets if undo and redo are prohibited. This is primarily used for diagram run-mode editors.
        /// </summary>
        public virtual bool ProhibitUndoRedo
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets and sets the IDocumentEditControlInfo object assigned to this ViewModel.
        /// </summary>
        public virtual IDocumentEditControlInfo EditorInfo
        {
            get
            {
                return _editorInfo;
            }

            set
            {
                _editorInfo = value;
                // EditorInfo must be non-null here; a null value throws when its Document is read.
                Document.SetDocument(this, EditorInfo.Document);
                // A null DataContext leaves the inherited or previous DataContext in place.
                if (EditorInfo.DataContext != null)
                {
                    this.DataContext = EditorInfo.DataContext;
                }
            }
        }

        /// <summary>
        /// Gets and sets the ZoomEnabled property.
        /// </summary>
        public bool ZoomEnabled
        {
            get
            {
                return (bool)GetValue(ZoomEnabledProperty);
            }

            set
            {
                SetValue(ZoomEnabledProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the WindowZoom.
        /// </summary>
        public double WindowZoom
        {
            get { return (double)this.GetValue(WindowZoomProperty); }
            set { this.SetValue(WindowZoomProperty, value); }
        }

        /// <summary>
        /// Gets how long you want your animations to last.
        /// </summary>
        public virtual float AnimationTimeMilliseconds
        {
            get { return DefaultAnimationTimeMilliseconds; }
        }

        /// <summary>
        /// Gets the default value to use for the <see cref="AnimationTimeMilliseconds"/>.
        /// </summary>
        public static float DefaultAnimationTimeMilliseconds
        {
            get { return 300.0f; }
        }
		#endregion
		#region Methods

        /// <summary>
        /// Creates the ribbon controls that should be shown when the DocumentEditControl is active.
        /// </summary>
        /// <returns>The collection of controls to show on the individual ribbon tabs. Return null if no ribbons should be shown.</returns>
        public virtual ICollection<Control> CreateRibbonBars()
        {
            return null;
        }

        /// <summary>
        /// Activate the DocumentEditControl. Derived implementations can override OnActivate to also start listening to events.
        /// </summary>
        public void Activate()
        {
            // Template parts must exist before the designer is reached or the selection event is
            // raised.
            ApplyTemplate();

            if (this.Designer != null)
            {
                this.Designer.Activate();
            }
            else
            {
                // Without a designer, raising SelectionChanged with null args data still notifies
                // listeners that the selection context changed.
                this.RaiseEvent(new RoutedEventArgs(SelectionChangedEvent, null));
            }

            OnActivate();
        }

        /// <summary>
        /// Called when the control should deactivate (lose focus).
        /// </summary>
        public void Deactivate()
        {
            if (this.Designer != null)
            {
                this.Designer.Deactivate();
            }

            OnDeactivate();
        }

        /// <summary>
        /// Gets the most appropriate target to raise the passed in event so that the DialogTransactionManager can asynchronously treat the passed in
        /// event as the active event and route it accordingly.
        /// </summary>
        /// <param name="args"> The <see cref="RoutedEventArgs"/> to build the event with. </param>
        public virtual void RouteToSelection(RoutedEventArgs args)
        {
            // The cast throws InvalidCastException if args is not a RoutedEventArgs.
            var eventArgs = (RoutedEventArgs)args;
            // Raises on the most specific target available: the designer's edit panel, then the
            // designer, then this control.
            if (this.Designer != null)
            {
                if (this.Designer.EditPanel != null)
                {
                    this.Designer.EditPanel.RaiseEvent(eventArgs);
                }
                else
                {
                    this.Designer.RaiseEvent(eventArgs);
                }
            }
            else
            {
                this.RaiseEvent(eventArgs);
            }
        }

        /// <summary>
        /// Zoom so that all the objects on the document fit on one page.
        /// </summary>
        public virtual void ZoomToFit()
        {
            if (this.Designer != null)
            {
                this.Designer.ZoomToFit();
            }
        }

        /// <summary>
        /// Zoom in.
        /// </summary>
        public void ZoomIn()
        {
            // Multiplicative step, clamped at 10. Example: 1.0 becomes 1.1, then 1.21. From 9.5
            // the next step gives 10.45, clamped to 10.
            WindowZoom *= 1.1;

            if (WindowZoom > 10)
            {
                WindowZoom = 10;
            }
        }

        /// <summary>
        /// Zoom out.
        /// </summary>
        public void ZoomOut()
        {
            // Multiplicative step, clamped at 0.1. In and out do not cancel: 1.0 * 1.1 * 0.9 =
            // 0.99.
            WindowZoom *= 0.9;

            if (WindowZoom < 0.1)
            {
                WindowZoom = 0.1;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not this controls wants animations.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Aninations", Justification = "TODO")]
        public virtual bool EnableDefaultEditorAnimations
        {
            get { return false; }
        }

        /// <summary>
        /// Asked if the target should be animated or not.
        /// </summary>
        /// <remarks>
        /// Whoever implements this in their editor will need to change this function when their <see cref="DocumentEditControl.EnableDefaultEditorAnimations"/> changes.
        /// By default (<paramref name="propertyName"/> is anything but "DeleteSelection"), we won't animate (return false) if <see cref="DocumentEditControl.EnableDefaultEditorAnimations"/>
        /// is false or the transaction's started.
        /// </remarks>
        /// <param name="target">ElementViewModel that has the specified property.</param>
        /// <param name="propertyName">The property that will change.</param>
        /// <returns>Whether or not the target/propertyName will be animated.</returns>
        public virtual bool ShouldAnimatePropertyChange(ElementViewModel target, string propertyName)
        {
            // Animation is off unless the subclass opts in. Even "DeleteSelection" is skipped when
            // it is off.
            if (!EnableDefaultEditorAnimations)
            {
                return false;
            }

            // Deletion animates even during a transaction, so it bypasses the transaction check
            // below.
            if (propertyName == "DeleteSelection")
            {
                return true;
            }

			// With no transaction manager reachable, there is no way to tell whether a transaction
			// is open, so nothing animates.
			if (this.Designer == null ||
				this.Designer.SourceFile == null ||
				this.Designer.SourceFile.TransactionManager == null)
			{
				return false;
			}

			// No animation while a transaction is open, so grouped edits apply immediately.
			if (this.Designer.SourceFile.TransactionManager.IsTransactionStarted)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets up a <see cref="DoubleAnimation "/> with an easing function and its start and end values.
        /// </summary>
        /// <param name="animation">the animation to set up.</param>
        /// <param name="startValue">the start value the double.</param>
        /// <param name="targetValue">The end value the double.</param>
        public void SpecificDoubleSetup(DoubleAnimation animation, double startValue, double targetValue)
        {
            animation.EasingFunction = new QuadraticEase() { EasingMode = EasingMode.EaseOut };
            animation.From = startValue;
            animation.To = targetValue;
        }

        /// <summary>
        /// Sets up a <see cref="PointAnimation "/> with an easing function and its start and end values.
        /// </summary>
        /// <param name="animation">the animation to set up.</param>
        /// <param name="startValue">the start value the point.</param>
        /// <param name="targetValue">The end value the point.</param>
        public void SpecificPointSetup(PointAnimation animation, Point startValue, Point targetValue)
        {
            animation.EasingFunction = new QuadraticEase() { EasingMode = EasingMode.EaseOut };
            animation.From = startValue;
            animation.To = targetValue;
        }

        /// <summary>
        /// Creates a specified <see cref="Timeline"/> targeting the given object and property. This method is the generic you should try and use.
        /// </summary>
        /// <typeparam name="T">Type of value the animation is holding.</typeparam>
        /// <typeparam name="TAnimation">the type of animation to use, we expect this to be either double or point animations.</typeparam>
        /// <param name="setup">the delegate that sets up the animation.</param>
        /// <param name="viewModel">the <see cref="ElementViewModel "/> that is doing the animation.</param>
        /// <param name="target">The target dependency object we will use to animate.</param>
        /// <param name="pp">the PropertyPath we will be using to animate</param>
        /// <param name="startValue">the start value the double.</param>
        /// <param name="targetValue">The end value the double.</param>
        /// <returns>The created animation, or null if there is no target.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "viewModel", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public Timeline CreateAnimation<T, TAnimation>(Action<TAnimation, T, T> setup, ElementViewModel viewModel, DependencyObject target, PropertyPath pp, T startValue, T targetValue)
            where TAnimation : Timeline, new()
        {
            if (target == null)
            {
                return null;
            }

            // TAnimation needs a parameterless constructor. setup must fill in From, To and easing
            // before the duration and target are applied.
            var animation = new TAnimation();
            setup(animation, startValue, targetValue);
            // The duration comes from the virtual AnimationTimeMilliseconds, 300 ms by default, so
            // subclasses can change it.
            animation.Duration = new Duration(TimeSpan.FromMilliseconds(AnimationTimeMilliseconds));
            // The animation is only configured here. The caller must add it to a Storyboard and
            // start it.
            Storyboard.SetTarget(animation, target);
            Storyboard.SetTargetProperty(animation, pp);
            return animation;
        }

        /// <summary>
        /// Creates a <see cref="Timeline"/> with the parameters requested.
        /// </summary>
        /// <param name="viewModel">the <see cref="ElementViewModel "/> that is doing the animation.</param>
        /// <param name="target">The target dependency object we will use to animate.</param>
        /// <param name="pp">the PropertyPath we will be using to animate</param>
        /// <param name="startValue">the start value the double.</param>
        /// <param name="targetValue">The end value the double.</param>
        /// <returns>The created animation.</returns>
        public virtual Timeline CreateDoubleAnimation(ElementViewModel viewModel, DependencyObject target, PropertyPath pp, double startValue, double targetValue)
        {
            return this.CreateAnimation<double, DoubleAnimation>(SpecificDoubleSetup, viewModel, target, pp, startValue, targetValue);
        }

        /// <summary>
        /// Creates a <see cref="Timeline"/> with the parameters requested.
        /// </summary>
        /// <param name="viewModel">the <see cref="ElementViewModel "/> that is doing the animation.</param>
        /// <param name="target">The target dependency object we will use to animate.</param>
        /// <param name="propertyName">Name of the property to animate.</param>
        /// <param name="startValue">the start value the double.</param>
        /// <param name="targetValue">The end value the double.</param>
        /// <returns>The created animation.</returns>
        public Timeline CreateDoubleAnimation(ElementViewModel viewModel, DependencyObject target, string propertyName, double startValue, double targetValue)
        {
            return CreateDoubleAnimation(viewModel, target, new PropertyPath(propertyName), startValue, targetValue);
        }

        /// <summary>
        /// Creates a <see cref="Timeline"/> with the parameters requested.
        /// </summary>
        /// <param name="viewModel">the <see cref="ElementViewModel "/> that is doing the animation.</param>
        /// <param name="target">The target dependency object we will use to animate.</param>
        /// <param name="pp">the PropertyPath we will be using to animate</param>
        /// <param name="startValue">the start value the point.</param>
        /// <param name="targetValue">The end value the point.</param>
        /// <returns>The created animation.</returns>
        public virtual Timeline CreatePointAnimation(ElementViewModel viewModel, DependencyObject target, PropertyPath pp, Point startValue, Point targetValue)
        {
            return this.CreateAnimation<Point, PointAnimation>(SpecificPointSetup, viewModel, target, pp, startValue, targetValue);
        }

        /// <summary>
        /// Creates a <see cref="Timeline"/> with the parameters requested.
        /// </summary>
        /// <param name="viewModel">the <see cref="ElementViewModel "/> that is doing the animation.</param>
        /// <param name="target">The target dependency object we will use to animate.</param>
        /// <param name="propertyName">Name of the property to animate.</param>
        /// <param name="startValue">the start value the point.</param>
        /// <param name="targetValue">The end value the point.</param>
        /// <returns>The created animation.</returns>
        public Timeline CreatePointAnimation(ElementViewModel viewModel, DependencyObject target, string propertyName, Point startValue, Point targetValue)
        {
            return CreatePointAnimation(viewModel, target, new PropertyPath(propertyName), startValue, targetValue);
        }

        /// <summary>
        /// Virtual event firing this editor as been activated.
        /// </summary>
        protected virtual void OnActivate()
        {
        }

        /// <summary>
        /// Virtual event firing this editor as been deactivated.
        /// </summary>
        protected virtual void OnDeactivate()
        {
        }

        /// <summary>
        /// OnGotFocus.
        /// </summary>
        /// <param name="e">RoutedEventArgs.</param>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Creates default tool.
        /// </summary>
        /// <returns>Created tool.</returns>
        protected virtual System.Windows.Controls.Control CreateDefaultTool()
        {
            return new OperateTool();
        }
		#endregion
		#region Windows exclusive methods

        /// <summary>
        /// Get the editing contexts based on a given selection.
        /// </summary>
        /// <param name="selection">The IDesignerItems selected.</param>
        /// <param name="ribbons">The ribbons that should be usd to build up the context.</param>
        /// <returns>All the editing contexts.</returns>
        protected static IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> selection, IEnumerable<IProvideRibbonContent> ribbons)
        {
            var result = new List<string>();
            foreach (var item in ribbons)
            {
                var temp = item.GetEditingContexts(selection);
                if (temp != null)
                {
                    result.AddRange(temp);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the ribbon controls for the given selection.
        /// </summary>
        /// <param name="selection">The IDesignerItems selected.</param>
        /// <param name="ribbons">The ribbons that should be usd to build up the controls.</param>
        /// <returns>All the ribbon controls.</returns>
        protected static IEnumerable<Control> GetRibbonControls(IEnumerable<IDesignerItem> selection, IEnumerable<IProvideRibbonContent> ribbons)
        {
            var result = new List<Control>();
            foreach (var item in ribbons)
            {
                var temp = item.CreateRibbonContent(selection);
                if (temp != null)
                {
                    result.AddRange(temp);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets IProvideRibbonContent objects that are adorning a particular framework element.
        /// </summary>
        /// <param name="visual">The FrameworkElement to retrieve the IProvideRibbonContent objects from.</param>
        /// <returns>The list of IProvideRibbonContent objects found.</returns>
        protected IEnumerable<IProvideRibbonContent> GetRibbonsForElement(FrameworkElement visual)
        {
            // Model may be null. RibbonContentInfoMatches then skips the model type test.
            var model = visual.GetModelForVisual();
            // Deferred LINQ query: CustomRibbons is filtered only when the result is enumerated,
            // and it throws if no import has populated it.
            return from item in CustomRibbons
                   where RibbonContentInfoMatches(item.Metadata, visual, model)
                   select item.Value;
        }

        /// <summary>
        /// Initializes the editor once it has loaded, so that the designer can be activated.
        /// </summary>
        protected virtual void Initialize()
        {
            _didInitialize = true;
            if (this.Designer != null)
            {
                // The default tool is created only when a designer exists. Without one, zoom
                // commands are disabled instead.
                this.Designer.ActiveTool = CreateDefaultTool();
            }
            else
            {
                ZoomEnabled = false;
            }
        }

        /// <summary>
        /// Determines if the visual and model types cause the ribbon info to match.
        /// </summary>
        /// <param name="info">The ribonn content info.</param>
        /// <param name="visual">The visual.</param>
        /// <param name="model">The model.</param>
        /// <returns>True if they match, false otherwise.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        protected bool RibbonContentInfoMatches(IProvideRibbonContentInfo info, FrameworkElement visual, Element model)
        {
            // A non-null model must match ModelType. A null model passes this test.
            if (model != null && !info.ModelType.IsInstanceOfType(model))
            {
                return false;
            }

            // A null visual or a null AdornedType matches any visual.
            if (visual == null || info.AdornedType == null || info.AdornedType.IsInstanceOfType(visual))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Handles the Loaded event of the DocumentEditControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void DocumentEditControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_disposed)
            {
                return;
            }

            // Detaches before DoInitialize so later Loaded events, such as re-parenting, do not
            // initialize again.
            ApplyTemplate();
            Loaded -= DocumentEditControl_Loaded;

            DoInitialize();
        }

        /// <summary>
        /// Attempts to Initialize; Seems to get called after the Loaded event
        /// was called so that the actual application UI is fully set up. On some occasions,
        /// the designer panel was not yet loaded into the current visual tree.
        /// </summary>
        private void DoInitialize()
        {
            if (_disposed)
            {
                return;
            }

            if (!_didInitialize)
            {
                // If the edit panel is not yet in this control's visual tree, initialization is
                // retried at background priority until it is.
                if ((this.Designer != null) && (this.Designer.EditPanel != null) &&
                    !PlatformSupport.IsAncestorOf(this, this.Designer.EditPanel))
                {
                    Dispatcher.BeginInvokeBackground(() => DoInitialize());
                }
                else
                {
                    // Initialize sets _didInitialize, so this branch runs at most once.
                    Initialize();
                    if (this.Designer != null)
                    {
                        this.Designer.Initialize();
                    }
                }
            }
        }

        /// <summary>
        /// Executes the AutoZoom command.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void OnAutoZoom(object sender, ExecutedRoutedEventArgs e)
        {
            ZoomToFit();
        }

        /// <summary>
        /// Updates the AutoZoom command.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void OnUpdateAutoZoom(object sender, CanExecuteRoutedEventArgs e)
        {
            // This handler leaves e.Handled unset, unlike the other zoom handlers.
            e.CanExecute = ZoomEnabled;
        }

        /// <summary>
        /// Executes the Zoom 100% command.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void OnZoom100Percent(object sender, ExecutedRoutedEventArgs e)
        {
            WindowZoom = 1.0;
            e.Handled = true;
        }

        /// <summary>
        /// Updates the Zoom 100% command.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void OnUpdateZoom100Percent(object sender, CanExecuteRoutedEventArgs e)
        {
            // Disabled at exactly 1.0, since the command would change nothing.
            e.CanExecute = (WindowZoom != 1.0) && ZoomEnabled;
            e.Handled = true;
        }

        /// <summary>
        /// Executes the ZoomIn command.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void OnZoomIn(object sender, ExecutedRoutedEventArgs e)
        {
            ZoomIn();
            e.Handled = true;
        }

        /// <summary>
        /// Updates the ZoomIn command.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void OnUpdateZoomIn(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled below 10 only. ZoomIn itself clamps any overshoot.
            e.CanExecute = (WindowZoom < 10) && ZoomEnabled;
            e.Handled = true;
        }

        /// <summary>
        /// Executes the ZoomOut command.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void OnZoomOut(object sender, ExecutedRoutedEventArgs e)
        {
            ZoomOut();
            e.Handled = true;
        }

        /// <summary>
        /// Updates the ZoomOut command.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void OnUpdateZoomOut(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (WindowZoom > 0.1) && ZoomEnabled;
            e.Handled = true;
        }
		#endregion
		#region IDisposable members

		/// <summary>
		/// Releases all resources used by this <see cref="DocumentEditControl"/>.
		/// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of this <see cref="DocumentEditControl"/>.
        /// </summary>
        /// <param name="disposing">Whether or not to dispose. Should be called with 'true' in Dispose() calls and 'false' called in finalizer calls.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only sets the flag, and does so whether disposing is true or false. Pending Loaded
            // or deferred initialization then return early.
            _disposed = true;
        }
		#endregion
		#region ISearchablePresentation members

		/// <summary>
		/// Returns whether or not this document edit control edits the specified model element.
		/// </summary>
		/// <param name="modelElement">The model element to find.</param>
		/// <returns>True if this one edits the element, false otherwise.</returns>
        public virtual bool EditsModelElement(Element modelElement)
        {
            // The designer takes precedence; Content is consulted only when there is no designer.
            if (this.Designer != null)
            {
                return this.Designer.EditsModelElement(modelElement);
            }

            var searchable = this.Content as ISearchablePresentation;
            if (searchable != null)
            {
                return searchable.EditsModelElement(modelElement);
            }

            return false;
        }

        /// <summary>
        /// Tries to find the framework element for a given model element.
        /// </summary>
        /// <param name="modelElement">The model element to find.</param>
        /// <param name="select">True if it should be selected or highlighted depending on the next flag, false otherwise.</param>
        /// <param name="clearSelectionFirst">True if the selection should be cleared before selecting the new piece, false if it should be added to the existing selection.</param>
        /// <param name="highlight">True if the element should be highlighted, false otherwise.</param>
        /// <param name="findComplete">Delegate to call when the find operation has completed.</param>
        public virtual void FindFrameworkElementForModelElement(Element modelElement, bool select, bool clearSelectionFirst, bool highlight, Action<FrameworkElement> findComplete)
        {
            // Before initialization the request is re-queued on the dispatcher. It repeats each
            // dispatcher pass until Initialize has run.
            if (!_didInitialize)
            {
                Dispatcher.BeginInvoke(() => this.FindFrameworkElementForModelElement(modelElement, select, clearSelectionFirst, highlight, findComplete));
                return;
            }

            var designer = this.Designer;
            if (designer != null)
            {
                designer.FindFrameworkElementForModelElement(modelElement, select, clearSelectionFirst, highlight, findComplete);
                return;
            }

            var searchable = this.Content as ISearchablePresentation;
            if (searchable != null)
            {
                searchable.FindFrameworkElementForModelElement(modelElement, select, clearSelectionFirst, highlight, findComplete);
                return;
            }

            // findComplete is always invoked, with null when nothing can search, so callers are
            // not left waiting.
            if (findComplete != null)
            {
                findComplete(null);
            }
        }
		#endregion
		#region IProvideRibbonContent members

		/// <summary>
		/// Build the ribbon content for provided item(s). This returns the intersection of all ribbons that apply to each individual item in the selection.
		/// </summary>
		/// <param name="selection">The IDesignerItems selected.</param>
		/// <returns>All the ribbon controls.</returns>
        public virtual IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> selection)
        {
            // selection must be non-empty; First throws on an empty selection.
            var startingRibbons = GetRibbonsForElement(selection.First().View);

            foreach (var item in selection.Select(item => item.View).Skip(1))
            {
                // Intersect is deferred and uses default equality on provider instances, so only
                // providers common to every item remain. Duplicates are removed.
                startingRibbons = startingRibbons.Intersect(GetRibbonsForElement(item));
            }

            return GetRibbonControls(selection, startingRibbons);
        }

        /// <summary>
        /// Gets a list of editing contexts for a given selection. This returns the intersection of all ribbons that apply to each individual item in the selection.
        /// </summary>
        /// <param name="selection">The IDesignerItems selected.</param>
        /// <returns>All the editing contexts.</returns>
        public virtual IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> selection)
        {
            // Same intersection as CreateRibbonContent. An empty selection throws here as well.
            var startingRibbons = GetRibbonsForElement(selection.First().View);

            foreach (var item in selection.Select(item => item.View).Skip(1))
            {
                startingRibbons = startingRibbons.Intersect(GetRibbonsForElement(item));
            }

            return GetEditingContexts(selection, startingRibbons);
        }
		#endregion
	}
}
