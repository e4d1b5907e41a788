/*
 * Builds a WPF element for an item, given the site that will host it.
 */
using System.Windows;

namespace NationalInstruments.Internal.MAX.Interop
{
     public interface IViewFactory
     {
          UIElement CreateView(object itemUI, IViewSite host);
     }
}
