/*
 * Floating toolbar content that edits the pages of a TabControl in the designer. Page moves, adds
 * and removes go through the TabControlModelElement found for the adorned element, and the
 * control's SelectedIndex changes only when the model reports success. Next and Prev change only
 * the selection, wrapping around at the ends. DataContext is set to the control itself so its
 * markup can bind to MultipleTabs, which Add and Remove refresh from the page count.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Designer;
using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.SourceModel;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// UserControl to be placed as a ToolBar on the adorner that displays
    /// buttons for performing operations on page control pages.
    /// </summary>
    public partial class TabControlAdorner : UserControl
    {
        /// <summary>
        /// Starts true; Add and Remove set it to whether more than one page remains.
        /// </summary>
        public static readonly DependencyProperty MultipleTabsProperty =
            DependencyProperty.Register("MultipleTabs", typeof(bool), typeof(TabControlAdorner), new PropertyMetadata(true));

        private FrameworkElement _adornedElement;
        /// <summary>
        /// This form leaves AdornedElement null until it is set; every handler needs AdornedElement
        /// to be a TabControl.
        /// </summary>
        public TabControlAdorner()
        {
            InitializeComponent();
            DataContext = this;
        }

        public TabControlAdorner(FrameworkElement el)
        {
            _adornedElement = el;
            InitializeComponent();
            DataContext = this;
        }

        public FrameworkElement AdornedElement
        {
            get { return _adornedElement; }
            set { _adornedElement = value; }
        }

        private TabControlModelElement Proxy
        {
            // Looked up from the adorned element on each access; null when that model is not a
            // TabControlModelElement.
            get { return DesignerNodeHelpers.GetModelForVisual(AdornedElement) as TabControlModelElement; }
        }

        public bool MultipleTabs
        {
            get { return (bool)GetValue(MultipleTabsProperty); }
            set { SetValue(MultipleTabsProperty, value); }
        }

        internal void MoveUp(object sender, Divelements.SandRibbon.ActivateEventArgs e)
        {
            TabControl tb = AdornedElement as TabControl;
            int oldIndex = tb.SelectedIndex;
            // On success the selection follows the moved page to its new index.
            if (this.Proxy.MoveUp(oldIndex))
            {
                tb.SelectedIndex = oldIndex - 1;
            }
        }

        internal void MoveDown(object sender, Divelements.SandRibbon.ActivateEventArgs e)
        {
            TabControl tb = AdornedElement as TabControl;
            int oldIndex = tb.SelectedIndex;
            if (this.Proxy.MoveDown(oldIndex))
            {
                tb.SelectedIndex = oldIndex + 1;
            }
        }

        internal void Add(object sender, Divelements.SandRibbon.ActivateEventArgs e)
        {
            TabControl tb = AdornedElement as TabControl;
            int oldIndex = tb.SelectedIndex;
            // On success the selection moves to the index after the one selected before.
            if (this.Proxy.Add(oldIndex))
            {
                tb.SelectedIndex = oldIndex + 1;
            }
            MultipleTabs = tb.Items.Count > 1;
        }

        internal void Remove(object sender, Divelements.SandRibbon.ActivateEventArgs e)
        {
            TabControl tb = AdornedElement as TabControl;
            int oldIndex = tb.SelectedIndex;
            // After a successful remove, the selection steps back one page only if more than one
            // page is left and SelectedIndex, read after the removal, is above 0.
            if (this.Proxy.Remove(oldIndex))
            {
                if ((AdornedElement as TabControl).Items.Count > 1 &&
                    tb.SelectedIndex > 0)
                {
                    tb.SelectedIndex = oldIndex - 1;
                }
            }
            MultipleTabs = tb.Items.Count > 1;
        }

        internal void Next(object sender, Divelements.SandRibbon.ActivateEventArgs e)
        {
            TabControl tb = AdornedElement as TabControl;
            int oldIndex = tb.SelectedIndex;
            int count = tb.Items.Count;
            // Example with 3 pages: index 1 goes to 2, and index 2 wraps to 0.
            if (oldIndex <= count - 2)
            {
                tb.SelectedIndex = oldIndex + 1;
            }
            else
            {
                tb.SelectedIndex = 0;
            }
        }

        internal void Prev(object sender, Divelements.SandRibbon.ActivateEventArgs e)
        {
            TabControl tb = AdornedElement as TabControl;
            int oldIndex = tb.SelectedIndex;
            int count = tb.Items.Count;
            // Index 0 wraps to the last page; with 3 pages that is index 2.
            if (oldIndex > 0)
            {
                tb.SelectedIndex = oldIndex - 1;
            }
            else
            {
                tb.SelectedIndex = tb.Items.Count - 1;
            }
        }
    }
}
