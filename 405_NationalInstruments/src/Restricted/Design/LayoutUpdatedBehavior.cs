using System;
using System.Windows;

namespace NationalInstruments.Restricted.Design
{
    /// <summary>
    /// Follows the layout passes for an element while it is loaded: WPF raises LayoutUpdated for every layout pass of
    /// the dispatcher, so the element listens only between its Loaded and Unloaded.
    /// </summary>
    internal class LayoutUpdatedBehavior
    {
        private readonly FrameworkElement _element;
        private bool _listening;

        /// <summary>Initializes a new instance of the <see cref="LayoutUpdatedBehavior"/> class.</summary>
        public LayoutUpdatedBehavior(FrameworkElement element)
        {
            _element = element;
            _element.Loaded += (sender, e) => Listen(true);
            _element.Unloaded += (sender, e) => Listen(false);
            Listen(_element.IsLoaded);
        }

        /// <summary>Raised after a layout pass while the element is loaded.</summary>
        public event EventHandler LayoutUpdated;

        private void Listen(bool listen)
        {
            if (listen != _listening)
            {
                _listening = listen;
                if (listen)
                {
                    _element.LayoutUpdated += HandleLayoutUpdated;
                }
                else
                {
                    _element.LayoutUpdated -= HandleLayoutUpdated;
                }
            }
        }

        private void HandleLayoutUpdated(object sender, EventArgs e)
        {
            LayoutUpdated?.Invoke(_element, e);
        }
    }
}
