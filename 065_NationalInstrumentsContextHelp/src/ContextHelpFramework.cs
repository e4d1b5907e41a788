using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel.Composition;
using System.Windows.Media;
using NationalInstruments.ContextHelp.ConfigurationSettings;
using NationalInstruments.ContextHelp.HelpBroker;
using NationalInstruments.ContextHelp.HelpContent;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.X3.Shared;
using NationalInstruments.ContextHelp.Overridables;
using NationalInstruments.ContextHelp.HelpDataSource;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.SilverlightSupport;

namespace NationalInstruments.ContextHelp
{
    /// <summary>
    /// Provides functionality for showing help for elements in an application
    /// </summary>
    [Export(typeof(ContextHelpFramework))]
    public class ContextHelpFramework : IPartImportsSatisfiedNotification, IDisposable
    {
        private IHelpContent _latestHelpContent;
        private DependencyObject _latestHelpElement;
        private IHelpIdGenerator _helpIdGenerator;
        private IDomainIdGenerator _domainIdGenerator;
        private IElementSupportsContextHelp _elementHasHelp;
        /// <summary>
        /// Hover delay: help is fetched only after the interval elapses without the pointer moving
        /// to a different help element.
        /// </summary>
        private DispatcherTimer _delayTimer;
        private DependencyObject _lastElementUnderMouse;
        private MouseEventArgs _lastMouseEventArgs;
        private IHelpBroker _cachedHelpBroker;
        private DependencyObject _cachedHelpBrokerForElement;
        private Point _relativeMousePositionWithinActiveHelpElement;
        private Point _cachedMousePosition;
        private DependencyObject _cachedElementUnderMouse; // Could be different from LastElementUnderMouse temporarily
        private DependencyPropertyWithDynamicSourceListener _dependencyPropertyWithDynamicSourceListener;
        private FrameworkElement _rootVisual; // The visual in which all the help information lives
        private FrameworkElement _overrideVisual; // Can be set explicity by the consumer, otherwise null.
        /// <summary>
        /// Records whether SetRootVisual subscribed to the root visual's mouse move, so Dispose only
        /// unsubscribes what was subscribed.
        /// </summary>
        private bool _rootVisualRegisteredForMouseMove;

        /// <summary>
        /// Constructor
        /// </summary>
        public ContextHelpFramework()
        {
            // Re-fetches help whenever the HelpId attached property changes on the element set as
            // the listener source by LatestHelpElement.
            _dependencyPropertyWithDynamicSourceListener = new DependencyPropertyWithDynamicSourceListener(
                AttachedProperties.HelpIdProperty, null, () => GetContextHelpAsync());

            _helpIdGenerator = new DefaultHelpIdGenerator();
            _domainIdGenerator = new DefaultDomainIdGenerator();
            _elementHasHelp = new DefaultElementSupportsContextHelp();
            // DispatcherTimer ticks on the UI thread, so the tick handler can touch visuals
            // directly.
            _delayTimer = new DispatcherTimer();
            _delayTimer.Tick += HandleDelayTimerTick;
            _delayTimer.Interval = new TimeSpan(0, 0, 0, 0, 500); // 500 msec

            // May find no root visual yet. The RootVisual getter retries on each read until one is
            // found.
            SetRootVisual();
        }

        /// <summary>
        /// Gets or sets ConfigurationManager
        /// </summary>
        [Import(typeof(ContextHelpConfigurationManager))]
        public ContextHelpConfigurationManager ConfigurationManager { get; set; }

        /// <summary>
        /// Gets or sets BrokerFactory
        /// </summary>
        [Import(typeof(HelpBrokerFactory))]
        public HelpBrokerFactory BrokerFactory { get; set; }

        /// <summary>
        /// Gets or sets DataSourceFactory
        /// </summary>
        [Import(typeof(HelpDataSourceFactory))]
        public HelpDataSourceFactory DataSourceFactory { get; set; }

        /// <summary>
        /// Gets the RootVisual FrameworkElement in which all the help information lives.
        /// </summary>
        public FrameworkElement RootVisual
        {
            get
            {
                SetRootVisual();
                return _rootVisual;
            }
        }

        /// <summary>
        /// Gets or Sets Latest help content, if any.
        /// </summary>
        public IHelpContent LatestHelpContent
        {
            get
            {
                return _latestHelpContent;
            }

            internal set
            {
                // The event is raised only for a different instance. Assigning the same object
                // again stays silent.
                if (!ReferenceEquals(_latestHelpContent, value))
                {
                    _latestHelpContent = value;
                    OnLatestHelpContentChanged(value);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the Latest help element, if any.
        /// </summary>
        public DependencyObject LatestHelpElement
        {
            get
            {
                return _latestHelpElement;
            }

            internal set
            {
                _latestHelpElement = value;
                // Every assignment starts a fetch, even for the element already shown, and
                // retargets the HelpId change listener.
                _dependencyPropertyWithDynamicSourceListener.SetSource(_latestHelpElement);
                GetContextHelpAsync(_latestHelpElement);
            }
        }

        public Point RelativeMousePositionWithinActiveHelpElement
        {
            get
            {
                return _relativeMousePositionWithinActiveHelpElement;
            }

            private set
            {
                // The exposed position and the baseline for IsNewHelpNeeded always move together.
                _relativeMousePositionWithinActiveHelpElement = value;
                _cachedMousePosition = value;
            }
        }

        public IHelpIdGenerator HelpIdGenerator
        {
            get
            {
                return _helpIdGenerator;
            }

            set
            {
                _helpIdGenerator = value;
            }
        }

        public IDomainIdGenerator DomainIdGenerator
        {
            get
            {
                return _domainIdGenerator;
            }

            set
            {
                _domainIdGenerator = value;
            }
        }

        public IElementSupportsContextHelp ElementHasHelp
        {
            get
            {
                return _elementHasHelp;
            }

            set
            {
                _elementHasHelp = value;
            }
        }

        /// <summary>
        /// Override the default RootVisual
        /// </summary>
        /// <param name="overrideVisual">Visual</param>
        public void OverrideRootVisual(FrameworkElement overrideVisual)
        {
            // Only the first override is kept, and later calls are ignored until
            // ClearOverrideRootVisual. A null argument sets no override.
            if (_overrideVisual != null)
            {
                return;
            }

            _overrideVisual = overrideVisual;
            if (_overrideVisual != null)
            {
                _overrideVisual.MouseMove += OnMouseMove;
            }
        }

        /// <summary>
        /// Removes the explicitly set visual element to override the default RootVisual
        /// </summary>
        public void ClearOverrideRootVisual()
        {
            if (_overrideVisual == null)
            {
                return;
            }

            _overrideVisual.MouseMove -= OnMouseMove;
            _overrideVisual = null;
        }

        /// <summary>
        /// Called for each mouse move with the hit element. Restarts the delay when the pointer is
        /// over a help element other than the one last served. For component help on the same
        /// element, the broker decides whether the move needs new help.
        /// </summary>
        public void NotifyVisualElement(DependencyObject source, MouseEventArgs e)
        {
            var depObject = GetObjectSupportingContextHelp(source);

            // Compares against the pending element, not the served one. Leaving a pending element
            // cancels its countdown even when the pointer is now over nothing with help.
            if (!ReferenceEquals(depObject, _cachedElementUnderMouse) && _delayTimer.IsEnabled)
            {
                StopTimer(); // object underneath the mouse has changed before the timer started
            }

            if (depObject == null)
            {
                return;
            }

            // While the pointer stays over an element not yet served, each move calls StartTimer
            // again and refreshes the pending element and event args.
            if (_lastElementUnderMouse == null || (depObject != _lastElementUnderMouse))
            {
                StartTimer(depObject, e);
                if (AttachedProperties.GetHasComponentHelp(depObject))
                {
                    // The baseline for IsNewHelpNeeded is kept only for elements with component
                    // help.
                    _cachedMousePosition = GetRelativeMousePosition(e, depObject);
                }
            }
            else if ((depObject == _lastElementUnderMouse) && AttachedProperties.GetHasComponentHelp(depObject))
            {
                // Same element already served: only component help can ask for a new fetch, and
                // only when its broker judges the move significant.
                var broker = GetHelpBrokerCached(depObject);
                if (broker != null)
                {
                    var newMousePosition = GetRelativeMousePosition(e, depObject);
                    if (broker.IsNewHelpNeeded(_cachedMousePosition, newMousePosition))
                    {
                        StartTimer(depObject, e);
                    }
                }
            }
        }

        public void AddConfiguration(string domainId, ContextHelpConfiguration configuration)
        {
            ConfigurationManager.AddConfiguration(domainId, configuration);
        }

        public void AddConfiguration(string domainId, IList<ContextHelpConfigurationItem> configurationItems)
        {
            ConfigurationManager.AddConfiguration(domainId, configurationItems);
        }

        private void SetRootVisual()
        {
            // Runs its setup once: a found root visual is never replaced. Without an Application
            // nothing is hooked.
            if (_rootVisual != null || Application.Current == null)
            {
                return;
            }
            _rootVisual = UIHelpers.RootVisual as FrameworkElement;

            if (_rootVisual == null)
            {
                return;
            }

            // Hooks the root visual's mouse move, which every move within it bubbles to.
            _rootVisual.MouseMove += OnMouseMove;
            _rootVisualRegisteredForMouseMove = true;
        }

        internal void Initialize()
        {
            ConfigurationManager.Initialize();
        }

        /// <summary>
        /// Traverses up the visual tree from the DependencyObject provided
        /// Stops at the first visual in the parent tree that implements IContextHelp
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        internal DependencyObject GetObjectSupportingContextHelp(DependencyObject element)
        {
            while (element != null && !ElementHasHelp.CanShowContextHelp(element))
            {
                element = VisualTreeHelper.GetParent(element); // As far as I know (not documented), this statement will climb to the ControlTemplate element
            }
            return element;
        }

        public void GetContextHelpAsync()
        {
            GetContextHelpAsync(LatestHelpElement);
        }

        internal bool CanShowHelpFor(DependencyObject element)
        {
            return ElementHasHelp.CanShowContextHelp(element);
        }

        /// <summary>
        /// HelpBroker property contains the HelpBroker for the currently highlighted / moused over element.
        /// Only creates a new help broker if no broker exists for the given element.
        /// </summary>
        /// <returns>The cached help broker associated with the element; otherwise creates a new one.</returns>
        internal IHelpBroker GetHelpBrokerCached(DependencyObject element)
        {
            IHelpBroker broker = null;
            // element must not be null here. The cache holds one element at a time, and a
            // different element replaces it.
            if (element.Equals(_cachedHelpBrokerForElement))
            {
                broker = _cachedHelpBroker;
            }
            else if (CanShowHelpFor(element))
            {
                broker = GetHelpBroker(element);
                _cachedHelpBroker = broker;
                _cachedHelpBrokerForElement = element;
            }
            return broker;
        }

        internal IHelpBroker GetHelpBroker(DependencyObject element)
        {
            IHelpBroker broker = null;
            string helpIdString = HelpIdGenerator.FindOrGenerateHelpId(element);
            string domainIdString = DomainIdGenerator.FindDomainId(element);
            // Without a help id or a configuration manager there is no broker. A null domain
            // becomes the empty default domain.
            if (!string.IsNullOrEmpty(helpIdString) && ConfigurationManager != null)
            {
                if (domainIdString == null)
                {
                    domainIdString = string.Empty;
                }

                broker = ConfigurationManager.GetHelpBroker(helpIdString, domainIdString);
            }
            return broker;
        }

        public void GetContextHelpAsync(DependencyObject element)
        {
            var broker = GetHelpBroker(element);
            if (broker != null)
            {
                // The fetch runs in the background. Its result arrives later through
                // LatestHelpContent and its change event, not as a return value.
                broker.GetHelpContentAsync(element, RelativeMousePositionWithinActiveHelpElement);
            }
        }

        private void ServeElementUnderMouse()
        {
            var element = _lastElementUnderMouse;

            if (!CanShowHelpFor(element))
            {
                return;
            }

            // The position must be set before LatestHelpElement, because that setter starts the
            // fetch that reads it.
            RelativeMousePositionWithinActiveHelpElement = GetRelativeMousePosition(element);
            TriggerContextHelpFetchAndUpdate(_lastElementUnderMouse);
        }

        internal Point GetRelativeMousePosition(DependencyObject sourceUIElement)
        {
            var returnValue = GetRelativeMousePosition(_lastMouseEventArgs, sourceUIElement);
            return returnValue;
        }

        internal static Point GetRelativeMousePosition(MouseEventArgs mouseArgs, DependencyObject sourceUIElement)
        {
            Point elementPoint;
            // Non-UIElements and missing event args give (0,0) instead of failing.
            if (sourceUIElement is UIElement && mouseArgs != null)
            {
                elementPoint = mouseArgs.GetPosition((UIElement)sourceUIElement);
            }
            else
            {
                elementPoint = new Point(0, 0);
            }
            return elementPoint;
        }

        internal void TriggerContextHelpFetchAndUpdate(DependencyObject source)
        {
            LatestHelpElement = source; // getting help is triggered by the property changing to a new source via the ::LatestHelpElement settor
        }

        private void StartTimer(DependencyObject elementUnderMouse, MouseEventArgs e)
        {
            X3Log.DebugLog.Assert(elementUnderMouse != null, "StartTimer with null elementUnderMouse?!");
            _delayTimer.Start();
            _cachedElementUnderMouse = elementUnderMouse;
            _lastMouseEventArgs = e;
        }

        private void StopTimer()
        {
            _delayTimer.Stop();
            _cachedElementUnderMouse = null;
            _lastMouseEventArgs = null;
        }

        /// <summary>
        /// Returns Stop for a DesigntimeCanvas and ContinueSkipChildren for everything else.
        /// </summary>
        private HitTestFilterBehavior HitTestFilterCallback(DependencyObject Target)
        {
            var frameworkElement = Target as FrameworkElement;
            if (frameworkElement != null && frameworkElement is DesigntimeCanvas)
            {
                return HitTestFilterBehavior.Stop;
            }
            return HitTestFilterBehavior.ContinueSkipChildren;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Senders that are not UIElements are ignored.
            var element = sender as UIElement;
            if (element != null)
            {
                var actualElement = DesignerNodeHelpers.GetFrameworkElementAtPosition(element, e.GetPosition(element), HitTestFilterCallback);
                NotifyVisualElement(actualElement, e);
            }
        }

        public event EventHandler<ContextHelpEventArgs> LatestHelpContentChanged;

        protected virtual void OnLatestHelpContentChanged(IHelpContent help)
        {
            // Handlers run synchronously on the thread that set LatestHelpContent.
            if (LatestHelpContentChanged != null)
            {
                LatestHelpContentChanged(this, new ContextHelpEventArgs(help));
            }
        }

        private void HandleDelayTimerTick(object sender, EventArgs e)
        {
            // Copy the pending element and its mouse event args before StopTimer clears them; serving
            // reads the pointer's position from those args.
            _lastElementUnderMouse = _cachedElementUnderMouse;
            var lastMouseEventArgs = _lastMouseEventArgs;
            StopTimer();
            _lastMouseEventArgs = lastMouseEventArgs;
            ServeElementUnderMouse();
        }

        /// <summary>
        /// This function is called by MEF after successfully importing all the types needed by this class.
        /// </summary>
        public void OnImportsSatisfied()
        {
            Initialize();
        }

        #region IDisposable Implementation

        ~ContextHelpFramework()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks both the override visual and the root visual's mouse move, so no further
                // pointer events reach the framework.
                ClearOverrideRootVisual();
                if (_rootVisualRegisteredForMouseMove)
                {
                    _rootVisual.MouseMove -= OnMouseMove;
                }
                DispatcherTimer delayTimer = _delayTimer; // A defensive move against non-syncronized timer callbacks
                _delayTimer = null;
                if (delayTimer != null)
                {
                    delayTimer.Stop();
                }
            }
        }

        #endregion
    }
}
