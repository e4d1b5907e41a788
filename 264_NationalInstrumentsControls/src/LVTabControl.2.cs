/*
 * LVTabControl forwards a fixed set of its own properties to every tab it holds. The constructor
 * copies the _propertyActions table into a name-to-setter dictionary, then SetupListeners attaches
 * one DependencyPropertyListener per property name. When a listener raises Changed,
 * PropertyChanged looks up that name's setter and applies the new value to each item in Items. The
 * table, the dictionary and the listeners must stay in step, because the listeners are built from
 * the table and the handler reads only the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Custom tab control that includes a header background and text color property.
    /// </summary>
    [System.ComponentModel.DefaultProperty("SelectedIndex")]
    public class LVTabControl : TabControl
    {
        /// <summary>
        /// Modifies the unselected tab header background property.
        /// </summary>
        public static readonly DependencyProperty UnselectedBrushProperty = DependencyProperty.Register(
            "UnselectedBrush",
            typeof(Brush),
            typeof(LVTabControl),
            null);

        /// <summary>
        /// Modifies the tab header text color.
        /// </summary>
        public static readonly DependencyProperty HeaderForegroundProperty = DependencyProperty.Register(
            "HeaderForeground",
            typeof(Brush),
            typeof(LVTabControl),
            new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        /// <summary>
        /// Initializes a new instance of the LVTabControl class.
        /// </summary>
        public LVTabControl()
        {
            DefaultStyleKey = typeof(LVTabControl);
            // Field initializers run before this body, so _propertyActions is already filled here;
            // a name repeated in the table would make Dictionary.Add throw ArgumentException and
            // fail construction.
            foreach (PropertyAction pa in _propertyActions)
            {
                _propertyActionDict.Add(pa.PropertyName, pa.Action);
            }

            // Listeners are created last, after the dictionary is complete, so any change they
            // report can already be resolved to a setter.
            SetupListeners();
        }

        /// <summary>
        /// Gets or sets the tab header background when not selected.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public Brush UnselectedBrush
        {
            get { return (Brush)GetValue(UnselectedBrushProperty); }
            set { SetValue(UnselectedBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tab header text color.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public Brush HeaderForeground
        {
            get { return (Brush)GetValue(HeaderForegroundProperty); }
            set { SetValue(HeaderForegroundProperty, value); }
        }

        #region Property Propagation

        /// <summary>
        /// Each entry's name must match a dependency property on this control that a
        /// DependencyPropertyListener can watch, and its delegate must cast the value to that
        /// property's type, for example FontSize to double and FontFamily to FontFamily.
        /// </summary>
        private LVTabControl.PropertyAction[] _propertyActions =
            new LVTabControl.PropertyAction[]
            {
                   new PropertyAction("FontSize", delegate(LVTabItem tab, object value)
                                  {
                                      tab.FontSize = (double)value;
                                  }),
                   new PropertyAction("Background", delegate(LVTabItem tab, object value)
                                               {
                                                   tab.Background = (Brush)value;
                                               }),
                   new PropertyAction("HeaderForeground", delegate(LVTabItem tab, object value)
                                                       {
                                                           tab.HeaderForeground = (Brush)value;
                                                       }),
                    new PropertyAction("UnselectedBrush", delegate(LVTabItem tab, object value)
                                            {
                                                tab.UnselectedBrush = (Brush)value;
                                            }),
                   new PropertyAction("BorderBrush", delegate(LVTabItem tab, object value)
                                              {
                                                  tab.BorderBrush = (Brush)value;
                                              }),
                   new PropertyAction("FontFamily", delegate(LVTabItem tab, object value)
                                             {
                                                  tab.FontFamily = (FontFamily)value;
                                              }),
                  new PropertyAction("FontStretch", delegate(LVTabItem tab, object value)
                                            {
                                                tab.FontStretch = (FontStretch)value;
                                            })
            };

        /// <summary>
        /// Built from _propertyActions in the constructor, so lookups by property name do not have
        /// to scan the table.
        /// </summary>
        private Dictionary<string, Action<LVTabItem, object>> _propertyActionDict = new Dictionary<string, Action<LVTabItem, object>>();
        /// <summary>
        /// Kept so the listeners can be unsubscribed and dropped when SetupListeners runs again.
        /// </summary>
        private List<DependencyPropertyListener> _listeners = new List<DependencyPropertyListener>();

        private void SetupListeners()
        {
            // Unhooking the old listeners before building new ones means a repeated call leaves
            // one subscription per property rather than two; on the first call the list is empty.
            foreach (DependencyPropertyListener listener in _listeners)
            {
                listener.Changed -= PropertyChanged;
            }
            _listeners.Clear();

            DependencyPropertyListener listener2;
            foreach (PropertyAction pa in _propertyActions)
            {
                listener2 = new DependencyPropertyListener(this, pa.PropertyName);
                listener2.Changed += PropertyChanged;
                _listeners.Add(listener2);
            }
        }

        private void PropertyChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            // Names not in the table are ignored, so a change the dictionary does not cover does
            // nothing.
            if (_propertyActionDict.ContainsKey(e.PropertyName))
            {
                Action<LVTabItem, object> propertyAction = _propertyActionDict[e.PropertyName];
                // The foreach casts every element of Items to LVTabItem, so any other kind of item
                // throws InvalidCastException while a change is being forwarded.
                foreach (LVTabItem tab in Items)
                {
                    propertyAction(tab, e.NewValue);
                }
            }
        }

        /// <summary>
        /// Pairs a property name with the delegate that copies that property's value onto one tab;
        /// it is used only to build the table, the dictionary and the listeners.
        /// </summary>
        private class PropertyAction
        {
            public PropertyAction(string name, Action<LVTabItem, object> action)
            {
                PropertyName = name;
                Action = action;
            }

            public string PropertyName { get; set; }

            public Action<LVTabItem, object> Action { get; set; }
        }

        #endregion
    }
}
