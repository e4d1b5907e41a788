using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Parent element for Panels implemented in XAML to support runtime behaviors.
    /// </summary>
    public sealed class FrontPanelRuntimeOwner : ContentControl, IRuntimePanel, IPeriodicUpdateListener, IProvideTargetTypeSerializer, IProvideApplicationReference, IHtmlContentHost
    {
        private const int DeleteOnlyDynamicallyAddedControl = 363561;

        private ITopLevelPanelExecutable _executable;

        /// <summary>
        /// Returns the executable of a platform visual.
        /// </summary>
        /// <param name="visual">The visual</param>
        /// <returns></returns>
        public static ITopLevelPanelExecutable GetExecutable(PlatformVisual visual)
        {
            var panel = GetRootPanel(visual);
            return panel != null ? panel.ExecutableFunction : null;
        }
        
        /// <summary>
        /// Returns the FrontPanelRuntimeOwner of a platform visual.
        /// </summary>
        /// <param name="visual">The visual</param>
        /// <returns></returns>
        public static FrontPanelRuntimeOwner GetRootPanel(PlatformVisual visual)
        {
            // First, walk the visual tree.
            FrontPanelRuntimeOwner frontPanelRuntimeOwner = VisualTreeWalker.FindAncestorOfType<FrontPanelRuntimeOwner>(visual);
            if (frontPanelRuntimeOwner != null)
            {
                return frontPanelRuntimeOwner;
            }

            // For really dynamic UI, this also needs to be able to walk the logical tree.
            frontPanelRuntimeOwner = LogicalTreeWalker.FindAncestorOfType<FrontPanelRuntimeOwner>(visual);
            return frontPanelRuntimeOwner;
        }

        /// <summary>
        /// Creates the runtime owner for a panel.
        /// </summary>
        public FrontPanelRuntimeOwner()
        {
            PlatformSupport.SetFocusable(this, true);
            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
        }

        /// <summary>
        /// Generic API to register a setter function. The function will be called during the next update.
        /// Setters are garantueed to be called when execution stops.
        /// </summary>
        /// <param name="proxy">Control this setter refers to. Multiple setters for multiple properties may be called for a single control.</param>
        /// <param name="setter">Setter function itself.</param>
        /// <param name="requireAllSets">If true, all setter calls are preserved and executed in FIFO order. This is desirable for user controls that generate events, for example.
        ///                              If false, consecutive calls to setters are de-duppled and only the most recent one will be executed.</param>
        /// <param name="setterName">The name of the property being set.</param>
        public void ScheduleSetter(ControlReferenceProxy proxy, Action setter, bool requireAllSets, string setterName)
        {
            lock (_setterLock)
            {
                if (requireAllSets)
                {
                    // Every call to setter must be scheduled and called
                    var setterWrapper = new SetterWrapper { ActiveSetter = setter };
                    _orderedSetters.Add(setterWrapper);
                }
                else
                {
                    // Setters that do not require every call are de-duplicated by proxy and
                    // property name. A later call replaces the delegate but keeps the wrapper's
                    // original place in the ordered list, so run order follows the first time that
                    // pair was scheduled.
                    var lookupKey = new Tuple<ControlReferenceProxy, string>(proxy, setterName);
                    SetterWrapper setterWrapper;
                    if (_setterLookupTable.TryGetValue(lookupKey, out setterWrapper))
                    {
                        // We already have this setter registered. Just replace it with the new delegate
                        setterWrapper.ActiveSetter = setter;
                    }
                    else
                    {
                        // Not found, add a new setter wrapper.
                        setterWrapper = new SetterWrapper { ActiveSetter = setter };
                        // Add it to both our data structures.
                        _setterLookupTable.Add(lookupKey, setterWrapper);
                        _orderedSetters.Add(setterWrapper);
                    }
                }
            }
        }

        /// <summary>
        /// Adds any pending dynamic children and runs all queued setters.
        /// </summary>
        public void FlushSetters()
        {
            Dispatcher.InvokeIfNecessary(DispatcherPriority.Background, () =>
            {
                AddDynamicChildren(true);
                ProcessAllSetters();
            }, "FlushSetters");
        }

        private void DiscardSetters()
        {
            lock (_setterLock)
            {
                _orderedSetters.Clear();
                _setterLookupTable.Clear();
            }
        }

        /// <summary>
        /// When an update occurs, this method processes all outstanding updates on the panel.
        /// Made internal to allow a test to call it synchronously.
        /// </summary>
        internal void ProcessAllSetters()
        {
            // The dataspace is updated before any setter runs, so setters see values from this
            // cycle.
            if (ExecutableFunction?.Dataspace != null)
            {
                ExecutableFunction.Dataspace.Update(PeriodicUpdateCondition.External);
            }

            // The pending setters are swapped out under the lock and run outside it. A setter can
            // then schedule new setters without deadlocking; those run on the next update instead
            // of this pass.
            List<SetterWrapper> orderedSetters;
            lock (_setterLock)
            {
                // Copy the _orderedSetters to a new List<T> and clear it, so we don't risk
                // modification during enumeration exceptions.
                orderedSetters = _orderedSetters.ToList();
                _orderedSetters.Clear();
                _setterLookupTable.Clear();
            }

            // Invoke the setters
            if (orderedSetters.Count > 0)
            {
                // Pending dynamic children are attached first, because setters may target controls
                // created since the last update.
                AddDynamicChildren(true);

                // Enumerate whatever setter functions we found
                foreach (var setterWrapper in orderedSetters)
                {
                    try
                    {
                        setterWrapper.ActiveSetter();
                    }
                    catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    {
                        Log.ReportErrorInternal(1790090221, e, "Setter Failed");
                    }
                }
            }
        }

        class SetterWrapper
        {
            public Action ActiveSetter { get; set; }
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            RegisterForPeriodicUpdates();
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            UnregisterFromPeriodicUpdates();
        }

        private void RegisterForPeriodicUpdates()
        {
            if (!_periodicUpdateRegistered)
            {
                _periodicUpdateRegistered = true;
                DispatcherPeriodicUpdateManager.Register(this);
            }
        }

        private void UnregisterFromPeriodicUpdates()
        {
            if (_periodicUpdateRegistered)
            {
                _periodicUpdateRegistered = false;
                DispatcherPeriodicUpdateManager.Unregister(this);
            }
        }

        /// <summary>
        /// Registers a .Net object with the executable that owns this panel.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private ControlReference RegisterObjectWithRuntime(object control)
        {
            if (control == null)
            {
                return ControlReference.Default;
            }
            var executionSupport = ExecutableFunction as IDotNetExecutionSupport;
            if (executionSupport != null)
            {
                return (ControlReference)executionSupport.RegisterDotNetObject(control);
            }
            throw new InvalidOperationException("Execution system does not support .Net");
        }

        private readonly Dictionary<uint, ControlProxyInfo> _proxies = new Dictionary<uint, ControlProxyInfo>();
        private readonly Dictionary<string, ValueChangedEventBehavior> _valueChangedBehaviors = new Dictionary<string, ValueChangedEventBehavior>();
        private readonly HashSet<Uri> _mergedDynamicDictionaries = new HashSet<Uri>();

        /// <summary>
        /// Gets or creates a ControlRefnum for the given id.
        /// This returns immediately if the reference already exists.
        /// </summary>
        /// <param name="id">ID of the enclosed model</param>
        /// <param name="panelObject">The enclosed model</param>
        /// <returns></returns>
        private ControlProxyInfo GetOrCreateControlReference(uint id, PlatformVisual panelObject)
        {
            ControlProxyInfo controlProxyInfo = null;
            // The fast path checks the cache without going to the dispatcher. A miss is resolved
            // on the UI thread and checked again there, because another caller may have created
            // the entry between the two locks.
            lock (_proxies)
            {
                if (_proxies.TryGetValue(id, out controlProxyInfo))
                {
                    return controlProxyInfo;
                }
            }

            Dispatcher.InvokeIfNecessary(DispatcherPriority.Background, () =>
            {
                lock (_proxies)
                {
                    // check again, because it may have been added
                    if (_proxies.TryGetValue(id, out controlProxyInfo))
                    {
                        return;
                    }

                    var root = (FrameworkElement)Content;
                    DependencyObject control = panelObject.AsPlatformSpecificView;
                    var nameScopes = NameScope.GetNameScope(root) as IEnumerable<KeyValuePair<string, object>>;
                    // When no view is given, the control is found by searching the root name scope
                    // for the element whose runtime identifier equals the id.
                    if (control == null && nameScopes != null && control == null)
                    {
                        foreach (var keyValuePair in nameScopes)
                        {
                            if (keyValuePair.Value is FrameworkElement element && FrontPanelViewProperties.GetRuntimeIdentifier(element) == id)
                            {
                                control = element;
                                break;
                            }
                        }
                    }
                    controlProxyInfo = CreateControlReference(id, control);
                }
            }
            , "GetOrCreateControlReference");
            return controlProxyInfo;
        }

        /// <summary>
        /// Creates a ControlRefnum for the given id.
        /// </summary>
        /// <param name="id">ID of the enclosed model, or PanelExecutionWindowProxyId</param>
        /// <param name="control">The enclosed model, or null (for Window case)</param>
        /// <returns></returns>
        private ControlProxyInfo CreateControlReference(uint id, DependencyObject control)
        {
            ControlProxyInfo controlProxyInfo = null;
            ControlReferenceProxy controlReferenceProxy = null;

            Dispatcher.InvokeIfNecessary(DispatcherPriority.Background, () =>
            {
                if (control != null)
                {
                    controlReferenceProxy = ProxyManager.CreateProxy(control, this);
                }

                lock (_proxies)
                {
                    // A null proxy, as when no control was found, registers as
                    // ControlReference.Default and does not throw.
                    ControlReference controlReference = RegisterObjectWithRuntime(controlReferenceProxy);
                    controlProxyInfo = new ControlProxyInfo(controlReferenceProxy, controlReference);

                    // Replacing an entry cleans up the old proxy, so nothing else should go on
                    // using a proxy that has been replaced.
                    if (_proxies.ContainsKey(id))
                    {
                        // an old reference is being replaced, so clean it up
                        _proxies[id].ControlReferenceProxy?.CleanUp();
                    }

                    _proxies[id] = controlProxyInfo;
                }
            },
            "CreateControlReference");
            return controlProxyInfo;
        }

        /// <summary>
        /// This is never assigned, so the window entry uses the default uint key 0 and shares that
        /// key with a model id of 0.
        /// </summary>
        private readonly uint PanelExecutionWindowProxyId;

        /// <summary>
        /// Gets the control reference associated with the PanelExecutionWindow Window.
        /// If a reference doesn't already exist, it will be created.
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        public ControlProxyInfo GetOrCreateWindowReference(Window window)
        {
            lock (_proxies)
            {
                ControlProxyInfo controlProxyInfo;
                if (_proxies.TryGetValue(PanelExecutionWindowProxyId, out controlProxyInfo))
                {
                    return controlProxyInfo;
                }
            }

            return CreateControlReference(PanelExecutionWindowProxyId, window);
        }
        
        /// <summary>
        /// Gets a control proxy for the given model id.
        /// </summary>
        /// <param name="id">Id of our model object</param>
        /// <returns>A ControlReference proxy for the given model</returns>
        public ControlReferenceProxy GetControlReference(uint id)
        {
            return GetOrCreateControlReference(id, null).ControlReferenceProxy;
        }

        /// <summary>
        /// Gets the control proxy information for the given model id.
        /// </summary>
        /// <param name="id">Id of our model object</param>
        /// <returns>The proxy information for the given model</returns>
        internal ControlProxyInfo GetControlReferenceInfo(uint id)
        {
            return GetOrCreateControlReference(id, null);
        }

        /// <summary>
        /// Gets the control reference that corresponds to the given ID, creating one if it doesn't
        /// already exist.
        /// </summary>
        /// <param name="id">ID of the control.</param>
        /// <param name="panelObject">The control</param>
        /// <returns></returns>
        public ControlReference GetControlRefnum(uint id, PlatformVisual panelObject)
        {
            return GetOrCreateControlReference(id, panelObject).ControlReference;
        }

        /// <summary>
        /// Gets the control reference that corresponds to the given visual,
        /// creating one if it doesn't already exist.
        /// </summary>
        /// <param name="control">The control</param>
        /// <returns></returns>
        public ControlReference GetControlReferenceForControl(PlatformVisual control)
        {
            // A control with no runtime identifier is looked up under the invalid identifier (0).
            var id = FrontPanelViewProperties.GetRuntimeIdentifier(control.AsPlatformSpecificView);

            return GetControlRefnum(id, control);
        }

        /// <summary>
        /// Gets the reference to the current window.
        /// </summary>
        /// <param name="window">The window to be referenced</param>
        /// <returns></returns>
        public ControlReference GetWindowReference(Window window)
        {
            return GetOrCreateWindowReference(window).ControlReference;
        }

        #region Dynamic Control Creation

        /// <summary>
        /// Creates a control dynamically using the XAML as a description of the control to add. If the root element of the
        /// XAML is a panel, each of its children will be added. If a parent element is provided, then the
        /// XAML control will be added to that element. If a parent element was not passed in, the root panel element will be the parent.
        /// </summary>
        public int CreateControl(string xaml, DependencyObject parent, float left, float top)
        {
            var createdControlId = 0;
            Dispatcher.InvokeIfNecessary(DispatcherPriority.Background, () =>
            {
                // Names are suffixed before parsing so that XamlReader never loads two elements
                // with the same x:Name, and the first child's model identifier can still be
                // assigned from the counter afterwards.
                var uniqueXaml = AppendUniqueIdToNameAttributeValue(xaml);
                byte[] bytes = Encoding.UTF8.GetBytes(uniqueXaml);
                using (var stream = new MemoryStream(bytes))
                {
                    // Only a Panel root is handled. For any other root nothing is added and 0 is
                    // returned.
                    if (XamlReader.Load(stream) is Panel panel)
                    {
                        if (parent == null)
                        {
                            parent = FindFrontPanelCanvas();
                        }

                        MergeResourcesDictionaries(panel);
                        var rootChildren = panel.Children.OfType<FrameworkElement>().ToList();
                        // The first child becomes the leader. It is positioned at (left, top), and
                        // its id is the value returned. Later children are followers: they get
                        // their own ids and proxies, have their canvas position bound to the
                        // leader's, and are added and removed together with it.
                        var first = true;

                        // Create a PendingChild to keep track of top level children we want to add to the panel
                        // Iterate over XAML and move elements into that PendingChild until its complete.
                        var pendingChild = new PendingChild();
                        foreach (var child in rootChildren)
                        {
                            // Each child is detached from the parsed panel first, because WPF lets
                            // an element have only one logical parent.
                            panel.Children.Remove(child);
                            FixupSizeOfCreatedControlWhenOnCanvas(child, parent);
                            var id = GetNextRuntimeIdentifier();
                            FrontPanelViewProperties.SetRuntimeIdentifier(child, id);
                            if (first)
                            {
                                // Add the first child to the panel
                                // Additional elements are added as subsquent children to the pendingChild.
                                var position = new Point(left, top);
                                pendingChild = new PendingChild(child, parent, position);
                                _childrenToAdd.Add(pendingChild);
                                first = false;
                                createdControlId = (int)id;
                            }
                            else
                            {
                                // fix up the position of follower elements based on the position ("Leader") elements position
                                FixupPositionOfFollowerControlWhenOnCanvas(child, pendingChild.Child, parent);
                                pendingChild.AdditionalChildren.Add(child);
                            }

                            var proxy = ProxyManager.CreateProxy(child, this);
                            lock (_proxies)
                            {
                                var controlReference = RegisterObjectWithRuntime(proxy);
                                var controlProxyInfo = new ControlProxyInfo(proxy, controlReference);
                                // Add throws if this id is already present.
                                _proxies.Add((uint)id, controlProxyInfo);
                            }

                            _lastAddTime = DateTime.UtcNow;
                            RegisterForPeriodicUpdates();
                        }

                        return;
                    }
                }
            }
            , "CreateControl");
            return createdControlId;
        }

        private string AppendUniqueIdToNameAttributeValue(string xaml)
        {
            var xDoc = XElement.Parse(xaml);
            // The xml namespace for the "Name" attribute is well known.
            var nameElementSupport = XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml");
            var bindingElementSupport = XName.Get("ElementName");

            //We'll use the uppercase hex representation which will have capital A-F characters
            string currentIdentifier = _dynamicModelIdentifier.ToString("X", CultureInfo.InvariantCulture);
            // Change the Name value to a value unlikely to be used elsewhere.
            // Doing this here before loading the text as XAML prevents the problem
            // of a second element overwriting a dynamically added element.
            foreach (var element in xDoc.Descendants())
            {
                foreach (var attribute in element.Attributes())
                {
                    // Only the first matching Name or ElementName attribute on an element is
                    // rewritten, because the loop breaks here. Any attributes after it on that
                    // element are not checked for binding markup.
                    if (attribute.Name == nameElementSupport || attribute.Name == bindingElementSupport)
                    {
                        var currentValue = attribute.Value;
                        // mutation of the XDocument is OK here, because we won't be using it after
                        // we finish the loop.
                        attribute.SetValue(currentValue + currentIdentifier);
                        break;
                    }

                    var attributeValue = attribute.Value;
                    // Binding markup is matched only when the attribute value starts with exactly
                    // this prefix and ordinal casing. Bindings written with other prefixes or
                    // spacing keep their original ElementName, which would then no longer match
                    // the renamed target.
                    if (attributeValue.StartsWith("{wpf:Binding ElementName=", StringComparison.Ordinal))
                    {
                        string newValue = Regex.Replace(attributeValue, @"ElementName=(\w+)", match =>
                        {
                            var stringBuilder = new StringBuilder();
                            var elementName = match.Groups[1].Value;
                            stringBuilder.Append("ElementName=");
                            stringBuilder.Append(elementName);
                            stringBuilder.Append(currentIdentifier);
                            return stringBuilder.ToString();
                        }, RegexOptions.Compiled);
                        attribute.SetValue(newValue);
                    }
                }
            }

            return xDoc.ToString(SaveOptions.DisableFormatting);
        }

        private void MergeResourcesDictionaries(Panel panel)
        {
            foreach (var mergedDictionary in panel.Resources.MergedDictionaries)
            {
                var dictionarySource = mergedDictionary.Source;
                // Each dictionary source is merged into this owner only once, so repeated
                // creations from the same markup do not pile up duplicate resources.
                if (!_mergedDynamicDictionaries.Contains(dictionarySource))
                {
                    // add to our lookup table
                    _mergedDynamicDictionaries.Add(dictionarySource);

                    // merge the dictionary with our resources
                    Resources.MergedDictionaries.Add(mergedDictionary);
                }
            }
        }

        private static void FixupSizeOfCreatedControlWhenOnCanvas(FrameworkElement element,
                                                                  DependencyObject parent)
        {
            if (IsCanvas(parent))
            {
                var width = GuidelinePanel.GetDesiredWidth(element);
                if (width > 0.0)
                    element.Width = width;

                var height = GuidelinePanel.GetDesiredHeight(element);
                if (height > 0.0)
                    element.Height = height;
            }
        }

        private void FixupPositionOfFollowerControlWhenOnCanvas(FrameworkElement child, FrameworkElement leader, DependencyObject parent)
        {
            // We can move elements relative to each other only if they are on a canvas.
            if (IsCanvas(parent))
            {
                SetupPositionBindingForFollowerModel(child, leader, Canvas.TopProperty, new TopConverter());
                SetupPositionBindingForFollowerModel(child, leader, Canvas.LeftProperty, new LeftConverter());
            }
        }

        private static void SetupPositionBindingForFollowerModel(FrameworkElement follower, FrameworkElement leader, DependencyProperty bindingProperty, IMultiValueConverter converter)
        {
            // Each follower coordinate is calculated by the converter from the leader's coordinate
            // and the follower's own offset. Moving the leader therefore moves the followers with
            // it.
            var leftBindings = new MultiBinding { Converter = converter };
            // Left of the first element plus the offset of the additional element
            leftBindings.Bindings.Add(new Binding { Path = new PropertyPath(bindingProperty), Source = leader });
            leftBindings.Bindings.Add(new Binding { RelativeSource = RelativeSource.Self, Path = new PropertyPath(AttachedPartsManager.OffsetProperty) });
            // Attach the left value of the additional element to the Left plus the offset of the first element
            follower.SetBinding(bindingProperty, leftBindings);
        }

        private static bool IsCanvas(DependencyObject element)
        {
            return element is Canvas || (element as ContentControl)?.Content is Canvas;
        }

        /// <summary>
        /// Tells to the panel to remove the dynamically added control.
        /// </summary>
        /// <param name="proxy">The reference proxy of the control.</param>
        public void DeleteControl(ControlReferenceProxy proxy)
        {
            Exception error = null;
            Dispatcher.InvokeIfNecessary(DispatcherPriority.Background, () =>
            {
                var element = proxy.ProxiedObject;

                // Make a pass first through the childrenToAdd list to see if this element was added but not yet consumed by the panel.
                if (_childrenToAdd.Count > 0)
                {
                    foreach (var pendingChild in _childrenToAdd)
                    {
                        if (pendingChild.Child == element)
                        {
                            // Return obviates the need to remove.
                            _childrenToAdd.Remove(pendingChild);
                            return;
                        }
                    }
                }

                DynamicChild dynamicChild;
                if (!_dynamicChildren.TryGetValue((FrameworkElement)element, out dynamicChild))
                {
                    // Controls that came from the panel markup and not from CreateControl are
                    // rejected with this error, which is rethrown on the caller's thread.
                    error = new NIErrorException(DeleteOnlyDynamicallyAddedControl);
                    return;
                }

                RemoveChildFromParent((FrameworkElement)element);

                foreach (var child in dynamicChild.AdditionalChildren)
                {
                    RemoveChildFromParent(child);
                }

                lock (_proxies)
                {
                    _proxies.Remove(FrontPanelViewProperties.GetRuntimeIdentifier(element));
                    foreach (var child in dynamicChild.AdditionalChildren)
                    {
                        _proxies.Remove(FrontPanelViewProperties.GetRuntimeIdentifier(child));
                    }
                }

                _dynamicChildren.Remove((FrameworkElement)element);
            }
            , "DeleteControl");

            if (error != null)
            {
                throw error;
            }
        }


        #endregion

        private void AddDynamicChildren(bool force)
        {
            if (!force)
            {
                // A periodic update skips attaching new children until 30 ms have passed since the
                // last CreateControl. A burst of creations is then added in one pass. A forced
                // call always attaches them.
                if ((DateTime.UtcNow - _lastAddTime).TotalMilliseconds < 30)
                {
                    return;
                }
            }

            if (_childrenToAdd.Count > 0)
            {
                foreach (var item in _childrenToAdd)
                {
                    AddChildToParent(item.Parent, item.Child, item.Position);

                    foreach (var child in item.AdditionalChildren)
                    {
                        AddChildToParent(item.Parent, child, null);
                    }

                    // Do label fixup once everything is added to the tree.
                    FixupLabel(item);

                    // Keyed by the leader element. Only the leader is looked up later by
                    // DeleteControl, and its followers are removed with it.
                    _dynamicChildren.Add(item.Child, new DynamicChild(item.Child, item.AdditionalChildren));
                }
                _childrenToAdd.Clear();
            }
        }

        private static void FixupLabel(PendingChild item)
        {
            // This assumes that the first TextBlock among the followers is the label. First throws
            // if a labelled control has no TextBlock follower.
            if (item.Child.GetBindingExpression(AttachedFrontPanelControlLabelManager.LabelProperty) != null)
            {
                //The additional children have the label as the first element in the list
                AttachedFrontPanelControlLabelManager.SetLabel(
                    item.Child,
                    item.AdditionalChildren.OfType<TextBlock>().First());
            }
        }

        private void RemoveChildFromParent(FrameworkElement child)
        {
            if (child == null)
            {
                return;
            }

            var parentVisual = VisualTreeWalker.GetParent(child);
            if (parentVisual == null)
            {
                return;
            }

            if (parentVisual.Visual is Panel parentPanel)
            {
                parentPanel.Children.Remove(child);
                parentPanel.UnregisterName(child.Name);
            }
        }

        private void AddChildToParent(DependencyObject parent, FrameworkElement child, Point? position)
        {
            // Returning on this owner as parent means the child is silently never shown. Parents
            // that are neither panels nor content controls are resolved by walking up the visual
            // tree.
            if (parent == null || parent == this)
            {
                return;
            }

            var parentPanel = parent as Panel;
            var parentContentControl = parent as ContentControl;

            if (parentPanel != null)
            {
                AddChildToPanel(parentPanel, child, position);
                parentPanel.RegisterName(child.Name, child);
            }
            else if (parentContentControl != null)
            {
                parentPanel = parentContentControl.Content as Panel;
                if (parentPanel != null)
                {
                    AddChildToPanel(parentPanel, child, position);
                }
                else
                {
                    parentContentControl.Content = child;
                }
                parentContentControl.RegisterName(child.Name, child);
            }
            else
            {
                // Walk the visual tree now.
                var parentVisual = VisualTreeWalker.GetParent(parent);
                AddChildToParent(parentVisual, child, position);
            }
        }

        private void AddChildToPanel(Panel parent, FrameworkElement child, Point? position)
        {
            var baseParent = parent as GuidelinePanel;
            var canvasParent = parent as Canvas;
            if (baseParent != null)
            {
                if (position != null)
                {
                    GuidelinePanel.SetLeft(child, position.Value.X);
                    GuidelinePanel.SetTop(child, position.Value.Y);
                }
                baseParent.Children.Add(child);
            }
            else if (canvasParent != null)
            {
                if (position != null)
                {
                    Canvas.SetLeft(child, position.Value.X);
                    Canvas.SetTop(child, position.Value.Y);
                }
                canvasParent.Children.Add(child);
            }
            else
            {
                if (position != null)
                {
                    child.Margin = new Thickness(position.Value.X, position.Value.Y, 0, 0);
                }
                parent.Children.Add(child);
            }
        }

        /// <summary>
        /// Stores a Child that will be added as a child to the parent along with AdditionalChildren as siblings.
        /// </summary>
        private struct PendingChild
        {
            public PendingChild(FrameworkElement child, DependencyObject parent, Point? position)
            {
                Child = child;
                Parent = parent;
                Position = position;
                AdditionalChildren = new List<FrameworkElement>();
            }

            /// <summary>
            /// The child FrameworkElement
            /// </summary>
            public FrameworkElement Child { get; }

            /// <summary>
            /// The AdditionalChildren that are siblings of the Child.
            /// </summary>
            public List<FrameworkElement> AdditionalChildren { get; }

            /// <summary>
            /// The parent of the child.
            /// </summary>
            public DependencyObject Parent { get; }

            /// <summary>
            /// The child's position (relative to the parent's coordinates).
            /// </summary>
            public Point? Position { get; }
        }

        /// <summary>
        /// Represents a dynamically added element that can be torn down.
        /// </summary>
        private struct DynamicChild
        {
            public DynamicChild(FrameworkElement rootElement, IEnumerable<FrameworkElement> additionalChildren)
            {
                RootElement = rootElement;
                AdditionalChildren = new List<FrameworkElement>();
                AdditionalChildren.AddRange(additionalChildren);
            }

            public FrameworkElement RootElement { get; }

            public List<FrameworkElement> AdditionalChildren { get; }
        }
        
        /// <summary>
        /// Access to the Host via the IRuntimePanel interface.
        /// </summary>
        public ICompositionHost Host => _executable.Host;

        /// <summary>
        /// Gets the shared ControlReferenceProxyManager from the Host.
        /// </summary>
        private ControlReferenceProxyManager ProxyManager
        {
            get
            {
                return Host.GetSharedExportedValue<ControlReferenceProxyManager>();
            }
        }

        /// <summary>
        /// Gets whether the panel can be reused in different executions.
        /// </summary>
        public bool CanBeReusedInDifferentExecutions { get; private set; }

        /// <summary>
        /// Rebuild the content of the panel owner from a visual (esd-based content).
        /// </summary>
        /// <param name="content">The new content to display.</param>
        /// <param name="executable">The executable containing the panel.</param>
        public void AddContent(PlatformVisual content, ITopLevelPanelExecutable executable)
        {
            _executable = executable;
            
            _executable.ExecutionStopped += OnExecutionStopped;
            Content = content.AsFrameworkElement;

            content.AsFrameworkElement.DataContext = executable.Dataspace;
            CanBeReusedInDifferentExecutions = FrontPanelAttachedProperties.GetAllowPanelReuse(FindFrontPanelCanvas());
        }

        /// <summary>
        /// Shows the evaluation banner above the panel. The banner goes into the owner's template, so the content
        /// stays the panel's root.
        /// </summary>
        public void AddEvaluationBanner()
        {
            var banner = new FrameworkElementFactory(typeof(TextBlock));
            banner.SetValue(TextBlock.TextProperty, NationalInstruments.PanelRuntime.Resources.LocalizedStrings.EvaluationBannerText);
            banner.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            banner.SetValue(DockPanel.DockProperty, Dock.Top);
            var root = new FrameworkElementFactory(typeof(DockPanel));
            root.AppendChild(banner);
            root.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            Template = new ControlTemplate(typeof(FrontPanelRuntimeOwner)) { VisualTree = root };
        }

        /// <summary>
        /// Prepares the panel to stop execution.
        /// </summary>
        public void PreparePanelForExecutionStop()
        {
            Dispatcher.InvokeIfNecessary(DispatcherPriority.Normal, () => {
                // Ensure final values are flushed immediately to alert control proxies
                // that the owner executable will soon be gone.
                ProcessAllSetters();
            }, "PreparePanelForExecutionStop");
        }

        /// <summary>
        /// An event that is occurred when execution stop.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The event data</param>
        private void OnExecutionStopped(object sender, ExecutionStoppedEventArgs e)
        {
            // Teardown is queued asynchronously on the UI thread, because the stop event can be
            // raised on another thread.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)OnExecutionStopped);
        }

        private void OnExecutionStopped()
        {
            // Discard all setters
            DiscardSetters();

            // Tear down all our dynamic elements.
            _childrenToAdd.Clear();

            foreach (var child in _dynamicChildren)
            {
                RemoveChildFromParent(child.Value.RootElement);
                foreach (var additionalChild in child.Value.AdditionalChildren)
                {
                    RemoveChildFromParent(additionalChild);
                }
            }

            _dynamicChildren.Clear();

            UnregisterFromPeriodicUpdates();

            lock (_proxies)
            {
                foreach (var proxy in _proxies)
                {
                    proxy.Value.ControlReferenceProxy?.CleanUp();
                    // Each proxy is cleaned up and its .NET reference released, so references
                    // handed to the running program become invalid after stop.
                    var executionSupport = ExecutableFunction as IDotNetExecutionSupport;
                    if (executionSupport != null)
                    {
                        executionSupport.ReleaseDotNetReference((DotNetReference)proxy.Value.ControlReference);
                    }
                    else
                    {
                        Log.ReportErrorInternal(3623439490, "Execution system does not support .Net");
                    }
                }
                _proxies.Clear();
            }
        }

        public Task<ICluster> OccurEventAsync(uint instanceId, uint eventTypeId, object eventData, string runtimeDataType, bool mustCompletedBeforeAbort)
        {
            return _executable?.OccurEventAsync(instanceId, eventTypeId, eventData, runtimeDataType, mustCompletedBeforeAbort)
                   ?? Task.FromResult<ICluster>(null);
        }

        /// <summary>
        /// Suppresses value changed events until the returned object is disposed.
        /// </summary>
        public IDisposable DisableValueChangedEvents()
        {
            // This counts nesting, so events resume only after every returned object has been
            // disposed. It is neither atomic nor locked, so the count stays consistent only if all
            // callers use the same thread.
            _disableValueChangedEventsDepth++;
            return new DisposeAction(() =>
            {
                _disableValueChangedEventsDepth--;
            });
        }

        /// <summary>
        /// Raises the value changed event of the element with the given name, unless value changed events are disabled.
        /// </summary>
        public void DataspacePropertyChanged(string name, object oldValue, object newValue)
        {
            ValueChangedEventBehavior target;
            if (!_valueChangedBehaviors.TryGetValue(name, out target))
            {
                var element = NameScope.GetNameScope((DependencyObject)Content).FindName(name);
                if (element != null)
                {
                    target = ValueChangedEventBehavior.GetBehavior((DependencyObject)element);
                }
                // A miss is cached as null too, so a name that is not found is never looked up
                // again, even if an element with that name is added later.
                _valueChangedBehaviors.Add(name, target);
            }

            if (target != null && _disableValueChangedEventsDepth == 0)
            {
                target.OccurValueChangedAsync(oldValue, newValue).IgnoreAwait();
            }
        }

        /// <summary>
        /// Periodic update: adds pending dynamic children and processes queued setters.
        /// </summary>
        public void Update(PeriodicUpdateCondition condition)
        {
            AddDynamicChildren(false);
            ProcessAllSetters();
        }

        uint _disableValueChangedEventsDepth;

        private readonly List<PendingChild> _childrenToAdd = new List<PendingChild>();
        private readonly Dictionary<FrameworkElement, DynamicChild> _dynamicChildren = new Dictionary<FrameworkElement, DynamicChild>();
        /// <summary>
        /// Dynamic ids start above this value. The first control gets 1000001.
        /// </summary>
        private int _dynamicModelIdentifier = 1000000; // magic number to avoid collisions!

        /// <summary>
        /// Returns a new runtime identifier for dynamically created controls.
        /// Thread-Safe
        /// </summary>
        /// <returns></returns>
        public uint GetNextRuntimeIdentifier()
        {
            // This is atomic, so concurrent callers never receive the same id.
            var newValue = Interlocked.Increment(ref _dynamicModelIdentifier);
            return (uint)newValue;
        }

        /// <summary>
        /// Gets the reference registered for the given runtime id, if one has been created.
        /// </summary>
        public bool TryGetControlReference(uint id, out ControlReference controlReference)
        {
            lock (_proxies)
            {
                if (_proxies.TryGetValue(id, out var controlProxyInfo))
                {
                    controlReference = controlProxyInfo.ControlReference;
                    return true;
                }
            }
            controlReference = ControlReference.None;
            return false;
        }

        /// <summary>
        /// Creates the proxy of the given kind for an element of an HTML panel control and registers it under the given
        /// runtime id (an element already registered under that id keeps its reference).
        /// </summary>
        public ControlReference GetOrCreateHtmlControlReference(DependencyObject element, string proxyKind, uint id)
        {
            ControlProxyInfo controlProxyInfo = null;
            Dispatcher.InvokeIfNecessary(DispatcherPriority.Background, () =>
            {
                lock (_proxies)
                {
                    if (_proxies.TryGetValue(id, out controlProxyInfo))
                    {
                        return;
                    }
                    var controlReferenceProxy = ProxyManager.CreateProxyFromKind(element, this, proxyKind);
                    controlProxyInfo = new ControlProxyInfo(controlReferenceProxy, RegisterObjectWithRuntime(controlReferenceProxy));
                    _proxies[id] = controlProxyInfo;
                }
            },
            "GetOrCreateHtmlControlReference");
            return controlProxyInfo.ControlReference;
        }

        /// <summary>
        /// Gets the proxy information of a control of the panel (by its runtime id), creating it if it doesn't exist yet.
        /// </summary>
        public ControlProxyInfo GetOrCreateControlProxyInfoForControl(DependencyObject control)
        {
            var platformVisual = new PlatformVisual(control);
            return GetOrCreateControlReference(FrontPanelViewProperties.GetRuntimeIdentifier(control), platformVisual);
        }

        /// <summary>
        /// Finds the element with the given runtime id among the named elements of the scope that
        /// <paramref name="scopeElement"/> belongs to, or null.
        /// </summary>
        public static DependencyObject FindControlFromScope(FrameworkElement scopeElement, uint controlId)
        {
            for (DependencyObject element = scopeElement; element != null; element = LogicalTreeHelper.GetParent(element) ?? (element is System.Windows.Media.Visual ? System.Windows.Media.VisualTreeHelper.GetParent(element) : null))
            {
                if (NameScope.GetNameScope(element) is IEnumerable<KeyValuePair<string, object>> nameScope)
                {
                    return nameScope.Select(pair => pair.Value).OfType<DependencyObject>()
                        .FirstOrDefault(named => FrontPanelViewProperties.GetRuntimeIdentifier(named) == controlId);
                }
            }
            return null;
        }        

        private DateTime _lastAddTime;
        private bool _periodicUpdateRegistered;

        /// <summary>
        /// Guards the setter collections.
        /// </summary>
        private readonly object _setterLock = new object();

        /// <summary>
        /// This dictionary is used to determine if a setter needs to replace an existing delegate,
        /// or be added to the list. _setterLock must be held before accessing this dictionary.
        /// </summary>
        private readonly Dictionary<Tuple<ControlReferenceProxy, string>, SetterWrapper> _setterLookupTable =
            new Dictionary<Tuple<ControlReferenceProxy, string>, SetterWrapper>();

        /// <summary>
        /// This list is used to determine the order that setters are run. _setterLock must be held before
        /// accessing this list.
        /// </summary>
        private readonly List<SetterWrapper> _orderedSetters = new List<SetterWrapper>();

        /// <summary>
        /// Gets the executable.
        /// </summary>
        public ITopLevelPanelExecutable ExecutableFunction => _executable;

        /// <summary>
        /// Returns the top-level panel object from the top-level panel.
        /// </summary>
        /// <returns></returns>
        public FrontPanelCanvas FindFrontPanelCanvas()
        {
            // This throws if the content contains no FrontPanelCanvas.
            return LogicalTreeWalker.FindVisualChildren<FrontPanelCanvas>(PlatformVisual.CastToVisual(Content)).First();
        }

        /// <summary>
        /// Given a <paramref name="relativeLocation"/>, this will return the full Uri to that destination.
        /// </summary>
        /// <param name="relativeLocation">Resource location</param>
        /// <returns>The complete Uri to the resource</returns>
        public Uri BuildResourceUri(string relativeLocation)
        {
            return Host.GetSharedExportedValue<IInApplicationWebServer>().BuildResourceUri(relativeLocation);
        }

        /// <summary>
        /// Serves <paramref name="dynamicContent"/> under a new URI ending in <paramref name="extension"/>.
        /// </summary>
        public Uri RegisterDynamicContent(string dynamicContent, string extension, bool oneTimeUse)
        {
            return Host.GetSharedExportedValue<IInApplicationWebServer>().RegisterDynamicContent(dynamicContent, extension, oneTimeUse);
        }

        /// <summary>
        /// Gets the implementation of ITargetTypeSerializer that targets the framework runtime target.
        /// This allows a TargetTypeSerializer to be created in the context of a panel
        /// </summary>
        public ITargetTypeSerializer TargetTypeSerializer
        {
            get
            {
                var executionTarget = (IProvideTargetTypeSerializer)((IExecutable)ExecutableFunction).RuntimeExecutionTarget;
                return executionTarget.TargetTypeSerializer;
            }
        }

        /// <summary>
        /// Gets the Application Reference Service Provider for this panel owner.
        /// </summary>
        /// <remarks>
        /// Each panel execution target has its own ApplicationReferenceProvider because they all reference different revisions of the same top level panel.
        /// </remarks>
        public IApplicationReferenceProvider ApplicationReferenceProvider
        {
            get
            {
                var executionTarget = (IProvideApplicationReference)((IExecutable)ExecutableFunction).RuntimeExecutionTarget;
                return executionTarget.ApplicationReferenceProvider;
            }
        }
    }
}
