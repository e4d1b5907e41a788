using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A control that presents information using a series of tabs, each with an associated header and content area.
    /// </summary>
    /// <remarks>In addition to display properties inherited from <see cref = "TabControl" />, the <see cref = "LVTabControl" /> also has the following
    /// styling properties:
    /// <list type="bullet">
    /// <listheader>
    /// <description>Styling properties:</description>
    /// </listheader>
    /// <item><term><see cref = "TabSelectorVisibility" /></term><description>Whether to hide the selectable tab items.</description></item>
    /// <item><term><see cref = "UnselectedBrush" /></term><description>The brush used to draw over unselectable tab item.</description></item>  
    /// <item><term><see cref = "HeaderForeground" /></term><description>The brush used to draw the foreground when the tab is selected.</description></item>  
    /// </list>
    /// </remarks>
    [DefaultProperty("SelectedIndex")]
    [TemplatePart(Name = "PART_MainContent", Type = typeof(Grid))]
    public class LVTabControl : TabControl
    {
        #region Constructors

        /// <summary>
        /// Initializes the <see cref = "LVTabControl" /> class and sets the overridded DefaultStyleKey
        /// to the LVTabControl default key.
        /// </summary>
        static LVTabControl()
        {
            // The style key makes this control use its own default style instead of the TabControl
            // one. InitializeType then adds the SelectedIndex coercion.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LVTabControl), new FrameworkPropertyMetadata(typeof(LVTabControl)));
            InitializeType();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LVTabControl"/> class.
        /// </summary>
        public LVTabControl()
        {
            // Dictionary.Add throws on a repeated key, so each property name may appear only once
            // in _propertyActions.
            foreach (PropertyAction propertyAction in _propertyActions)
            {
                _propertyActionDictionary.Add(propertyAction.PropertyName, propertyAction.Action);
            }
            // One listener is created per entry in _propertyActions. Later changes to those
            // properties are pushed to the tabs from the listener's Changed handler.
            SetupListeners();

            KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.Local);
        }

        #endregion
        #region Methods

        /// <summary>
        /// The old handlers are detached before the list is cleared. A repeated call therefore
        /// leaves exactly one live listener per property.
        /// </summary>
        private void SetupListeners()
        {
            foreach (DependencyPropertyListener listener in _listeners)
            {
                listener.Changed -= OnPropertyActionTargetChanged;
            }
            _listeners.Clear();
            foreach (PropertyAction propertyAction in _propertyActions)
            {
                var listenerRc = new DependencyPropertyListener(this, propertyAction.PropertyName);
                listenerRc.Changed += OnPropertyActionTargetChanged;
                _listeners.Add(listenerRc);
            }
        }

        /// <summary>
        /// SelectedIndex goes to validation instead of the per-tab actions. Its entry in
        /// _propertyActions has an empty action and exists so that a listener is created for it.
        /// </summary>
        private void OnPropertyActionTargetChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedIndex")
            {
                ValidateSelectedIndex((int)e.NewValue);
            }
            else if (_propertyActionDictionary.ContainsKey(e.PropertyName))
            {
                var action = _propertyActionDictionary[e.PropertyName];
                // OfType skips items that are not LVTabItem.
                foreach (LVTabItem item in Items.OfType<LVTabItem>())
                {
                    action(item, e.NewValue);
                }
            }
        }

        /// <summary>
        /// Verifies that the passed in index is valid.
        /// </summary>
        /// <param name = "value">The value to verify.</param>
        public void ValidateSelectedIndex(int value)
        {
            // A value below zero or above Items.Count resets the selection to the first tab.
            if (value < 0 || value > Items.Count)
            {
                SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The value is kept within -1..Items.Count-1. With 3 items, 7 becomes 2 and -5 becomes -1.
        /// With no items, every value becomes -1.
        /// </summary>
        private static object CoerceSelectedIndex(DependencyObject d, object value)
        {
            var control = (LVTabControl)d;
            return MathUtility.Clamp((int)value, -1, control.Items.Count - 1);
        }

        /// <summary> 
        /// Invoked when the items collection changes.
        /// </summary>
        /// <param name = "e">The event arguments.</param>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            // The tab at the current SelectedIndex is marked selected before the base class
            // handles the add. The bounds check keeps the index inside Items.
            if (e.Action == NotifyCollectionChangedAction.Add && Items.Count > SelectedIndex && SelectedIndex >= 0 && Items[SelectedIndex] is TabItem selectedTab)
            {
                selectedTab.IsSelected = true;
            }
            base.OnItemsChanged(e);

            // Listeners only forward later changes, so each new tab must receive the current
            // values here. A Reset carries no NewItems, so every item is updated again.
            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Reset)
            {
                IEnumerable<LVTabItem> newItems = Enumerable.Empty<LVTabItem>();

                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    // NewItems may be null. OfType skips items that are not LVTabItem.
                    newItems = e.NewItems?.OfType<LVTabItem>() ?? Enumerable.Empty<LVTabItem>();
                }
                else if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    newItems = Items.OfType<LVTabItem>();
                }

                foreach (var item in newItems)
                {
                    // set up all of the properties
                    foreach (PropertyAction propertyAction in _propertyActions)
                    {
                        // The property is looked up by name on the runtime type, so every name in
                        // _propertyActions must be a dependency property of this control or a base
                        // class.
                        DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromName(propertyAction.PropertyName, GetType(), GetType());
                        propertyAction.Action(item, dpd.GetValue(this));
                    }
                }
            }
        }

        /// <summary>
        /// The control takes focus only when a NineGrid is in the main content, and either nothing
        /// has keyboard focus or the pointer is directly over that NineGrid. Clicks elsewhere leave
        /// focus where it is.
        /// </summary>
        private void OnMainContentMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (VisualTreeWalker.FindVisualChild<NineGrid>(MainContent) != null)
            {
                if (KeyboardHelpers.FocusedElement == null || Mouse.DirectlyOver == VisualTreeWalker.FindVisualChild<NineGrid>(MainContent))
                {
                    Focus();
                }
            }
        }
        
        /// <inheritdoc/>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // This method is called when the control gets focus directly. This is in the case where all 
            // of the focusable items are hidden in the control because they aren't visible.
            base.OnGotKeyboardFocus(e);
            // The event bubbles up from the tabs and their content. Only focus landing on the
            // control itself is passed on.
            if (e.NewFocus == this)
            {
                // FocusNavigationDirection.Next is 0 and Previous is 1. With Shift held, the
                // traversal continues backwards.
                var oldFocus = (FocusNavigationDirection)(KeyboardHelpers.IsShiftKeyDown() ? 1 : 0);

                // Hack around LabVIEW needing to just have the behavior of traversing through the main control TabItem
                // model instead of the up/down behavior that WPF wants. Once we get focus from something higher in the
                // hierarchy, we just give it to the base control because it has all of its tabstop properties set;
                MoveFocus(new TraversalRequest(oldFocus));
            }
        }
        #endregion
        #region Fields

        /// <summary>
        /// Each entry copies one control property onto every LVTabItem, both when tabs are added
        /// and whenever the property changes. Adding an entry here is all that is needed to forward
        /// another property.
        /// </summary>
        private readonly PropertyAction[] _propertyActions = new []
        {
            new PropertyAction("FontSize", (LVTabItem tab, object value) => { tab.FontSize = (double)value; }),
            new PropertyAction("Background", (LVTabItem tab, object value) => { tab.Background = (Brush)value; }),
            new PropertyAction("Foreground", (LVTabItem tab, object value) => { tab.Foreground = (Brush)value; }),
            new PropertyAction("HeaderForeground", (LVTabItem tab, object value) => { tab.HeaderForeground = (Brush)value; }),
            new PropertyAction("UnselectedBrush", (LVTabItem tab, object value) => { tab.UnselectedBrush = (Brush)value; }),
            new PropertyAction("BorderBrush", (LVTabItem tab, object value) => { tab.BorderBrush = (Brush)value; }),
            new PropertyAction("FontFamily", (LVTabItem tab, object value) => { tab.FontFamily = (FontFamily)value; }),
            new PropertyAction("FontWeight", (LVTabItem tab, object value) => { tab.FontWeight = (FontWeight)value; }),
            new PropertyAction("FontStyle", (LVTabItem tab, object value) => { tab.FontStyle = (FontStyle)value; }),
            new PropertyAction("FontStretch", (LVTabItem tab, object value) => { tab.FontStretch = (FontStretch)value; }),
            new PropertyAction("SelectedIndex", (LVTabItem tab, object value) => { })
        };

        private readonly Dictionary<string, Action<LVTabItem, object>> _propertyActionDictionary = new Dictionary<string, Action<LVTabItem, object>>();
        private readonly List<DependencyPropertyListener> _listeners = new List<DependencyPropertyListener>();

        private class PropertyAction
        {
            public PropertyAction(string name, Action<LVTabItem, object> action)
            {
                PropertyName = name;
                Action = action;
            }

            public string PropertyName { get; }

            public Action<LVTabItem, object> Action { get; }
        }
        #endregion
        #region Dependency Properties

        /// <summary>
        /// Identifies the TabSelectorVisibility dependency property.
        /// </summary>
        public static readonly DependencyProperty TabSelectorVisibilityProperty =
            DependencyProperty.Register(nameof(TabSelectorVisibility), typeof(Visibility), typeof(LVTabControl),
                new PropertyMetadata(Visibility.Visible),
                DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>
        /// Identifies the UnselectedBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty UnselectedBrushProperty =
            DependencyProperty.Register(nameof(UnselectedBrush), typeof(Brush), typeof(LVTabControl), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the HeaderForeground dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderForegroundProperty =
            DependencyProperty.Register(nameof(HeaderForeground), typeof(Brush), typeof(LVTabControl), new PropertyMetadata(Brushes.Black));

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the visibility to use for the tab selector buttons.
        /// </summary>
        public Visibility TabSelectorVisibility
        {
            get => (Visibility)GetValue(TabSelectorVisibilityProperty);

            set => SetValue(TabSelectorVisibilityProperty, value);
        }

        /// <summary>
        /// Gets or sets the brush to use for diplaying unselected tabs.
        /// </summary>
        public Brush UnselectedBrush 
        {
            get => (Brush)GetValue(UnselectedBrushProperty);

            set => SetValue(UnselectedBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets the brush to use for displaying tab headers.
        /// </summary>
        public Brush HeaderForeground 
        {
            get => (Brush)GetValue(HeaderForegroundProperty);

            set => SetValue(HeaderForegroundProperty, value);
        }
        #endregion

        #region TemplateParts
        private Grid MainContent { get; set; }
        #endregion
        #region MethodOverrides

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // The previous grid is kept so its mouse handler can be removed when the template is
            // applied again.
            var oldMainContent = MainContent;
            base.OnApplyTemplate();
            // MainContent is null when the template has no Grid named PART_MainContent. In that
            // case no mouse handler is attached.
            MainContent = GetTemplateChild("PART_MainContent") as Grid;
            InitializeMainContent(oldMainContent, MainContent);
        }

        private static void InitializeType()
        {
            // Only a coercion callback is supplied. OverrideMetadata merges this with the
            // TabControl metadata, so the inherited default remains.
            FrameworkPropertyMetadata fpm = new FrameworkPropertyMetadata(null, CoerceSelectedIndex);
            SelectedIndexProperty.OverrideMetadata(typeof(LVTabControl), fpm);
        }

        private void InitializeMainContent(Grid oldMainContent, Grid newMainContent)
        {
            oldMainContent.IfNotNull(mainContent =>
            {
                mainContent.MouseLeftButtonDown -= OnMainContentMouseLeftButtonDown;
            });
            newMainContent.IfNotNull(mainContent =>
            {
                mainContent.MouseLeftButtonDown += OnMainContentMouseLeftButtonDown;
            });
        }
        #endregion
    }
}
