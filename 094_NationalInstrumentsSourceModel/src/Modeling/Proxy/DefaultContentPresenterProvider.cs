using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// A default presenter provider that wraps the proxied object in a Grid.
    /// </summary>
    public class DefaultContentPresenterProvider : IContentPresenterProvider
    {
        /// <summary>
        /// Creates the editing presenter.
        /// </summary>
        /// <remarks>
        /// This method creates a Grid, puts the proxied object into it, and returns the Grid.
        /// </remarks>
        /// <param name="proxiedElement">The proxied element.</param>
        public FrameworkElement CreateEditingPresenter(FrameworkElement proxiedElement)
        {
            // The Grid sits at the top left with a transparent background, not a null one, so the
            // whole area of the proxied element still receives hit testing.
            var presenter = new Grid
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                Background = Brushes.Transparent
            };
            // The element gains this Grid as its parent. Passing an element that already has a
            // parent makes Children.Add throw.
            presenter.Children.Add(proxiedElement);
            return presenter;
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="ownerModel">XamlElement that owns the ProxiedObjectManager.</param>
        public void Initialize(XamlElement ownerModel)
        {
        }
    }
}
