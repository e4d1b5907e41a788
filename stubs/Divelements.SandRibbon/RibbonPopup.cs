// Stand-in for Divelements SandRibbon (commercial, not served): a popup holds the items a drop-down button or menu
// item shows; it opens below the element that owns it (raising BeforeOpen first), and CollapseAll closes every open one.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Divelements.SandRibbon
{
    public class RibbonPopup : ItemsControl
    {
        private static readonly List<RibbonPopup> _open = new List<RibbonPopup>();
        private Popup _host;

        public bool IsOpen
        {
            get { return _host != null && _host.IsOpen; }
        }

        public event EventHandler<BeforeOpenEventArgs> BeforeOpen;

        public void Open(UIElement placementTarget)
        {
            BeforeOpen?.Invoke(this, new BeforeOpenEventArgs());
            if (_host == null)
            {
                _host = new Popup { StaysOpen = false, Placement = PlacementMode.Bottom };
                _host.Child = new Border { Background = Brushes.White, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Child = this };
                _host.Closed += (sender, e) => _open.Remove(this);
            }
            _host.PlacementTarget = placementTarget;
            _host.IsOpen = true;
            if (!_open.Contains(this))
            {
                _open.Add(this);
            }
        }

        public void Collapse()
        {
            if (_host != null)
            {
                _host.IsOpen = false;
            }
            _open.Remove(this);
        }

        public static void CollapseAll()
        {
            foreach (RibbonPopup popup in _open.ToArray())
            {
                popup.Collapse();
            }
        }
    }

    public class BeforeOpenEventArgs : EventArgs
    {
    }
}
