using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the designer members of a view element that part 318's ClusterViewModel overrides, and the events of
    // its view it is told of (the view's load, the context menu raised in it).
    public partial class ViewElementViewModel
    {
        /// <summary>Gets where the element is placed in relation to the pointer: its top-left corner at it.</summary>
        public virtual PlacementPosition PlacementPosition => PlacementPosition.TopLeft;

        /// <summary>Gets the pointer's cursor while the element is placed: the designer's placement cursor.</summary>
        public virtual PlatformCursor PlacementCursor => PlacementViewModel.DefaultPlacementCursor;

        /// <summary>Gets the container inside the element that takes what is dropped on it: none by default.</summary>
        public virtual IViewElement ActiveSubContainer => null;

        /// <summary>Gets the image the designer draws for the element: none by default.</summary>
        protected virtual ResourceUri ForegroundUri => null;

        /// <summary>Makes the view model the data context of the view it is bound to, unless its parent attaches the
        /// data context of its children's views (<see cref="IProvideChildDataContext"/>).</summary>
        /// <param name="newView">The view.</param>
        protected virtual void SetDataContextOnBoundView(PlatformVisual newView)
        {
            var provider = this.GetDataContextProvider();
            if (provider != null)
            {
                provider.AttachDataContextToView(newView);
                return;
            }
            newView.DataContext = this;
        }

        /// <summary>Called when the view was loaded; nothing by default.</summary>
        protected virtual void OnViewLoaded()
        {
        }

        /// <summary>Called when a context menu is made in the view (it bubbles from the visual clicked); nothing by
        /// default.</summary>
        /// <param name="args">The menu's content.</param>
        protected virtual void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
        }

        /// <summary>Tells the view model of the load of its new view and of the context menus made in it.</summary>
        /// <param name="oldView">The view it had.</param>
        /// <param name="newView">The view it has.</param>
        private void AttachViewEvents(PlatformVisual oldView, PlatformVisual newView)
        {
            if (!oldView.IsEmpty)
            {
                ContextMenuSupport.RemoveCreateContextMenuHandler(oldView, HandleCreateContextMenu);
                if (oldView.Visual is FrameworkElement oldElement)
                {
                    oldElement.Loaded -= HandleViewLoaded;
                    oldElement.Unloaded -= HandleViewUnloaded;
                }
            }
            if (!newView.IsEmpty)
            {
                ContextMenuSupport.AddCreateContextMenuHandler(newView, HandleCreateContextMenu);
                if (newView.Visual is FrameworkElement newElement)
                {
                    newElement.Loaded += HandleViewLoaded;
                    newElement.Unloaded += HandleViewUnloaded;
                }
            }
        }

        private void HandleViewLoaded(object sender, RoutedEventArgs e)
        {
            OnViewLoaded();
        }

        private void HandleViewUnloaded(object sender, RoutedEventArgs e)
        {
            OnViewUnloaded();
        }

        private void HandleCreateContextMenu(object sender, RoutedEventArgs e)
        {
            if (e is CreateContextMenuRoutedEventArgs args)
            {
                OnCreateContextMenu(args);
            }
        }
    }
}
