using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The InputTerminalConfigurationLayoutFactory is used to position the input terminal name and type in the terminal configuration pane.
    /// </summary>
    public class InputTerminalConfigurationLayoutFactory : VisualLayoutFactory
    {
        /// <summary>
        /// Fixed pixel width of the first column, which holds the type image.
        /// </summary>
        private const double TypeImageWidth = 45d;

        /// <summary>
        /// Creates an instance of <see cref="VisualLayoutFactory"/>
        /// </summary>
        public InputTerminalConfigurationLayoutFactory()
        {
            CreateLabel = false;
        }

        /// <summary>
        /// Creates the <see cref="PlatformVisual"/> for the command factory.
        /// </summary>
        /// <returns>The platform visual.</returns>
        protected override PlatformVisual CreateVisual()
        {
            Grid newEditControl = new Grid();
            // The following is a layout description - the bound shell gets up to 40% of the width the name is give the extra
            // space so that it can use it if the width of the terminal configuration pane grows.
            newEditControl.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(TypeImageWidth, GridUnitType.Pixel) });
            // With 0.4 and 0.5 star, the remaining width after 55 fixed pixels splits 4:5; at 505
            // pixels wide that is 200 and 250.
            newEditControl.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) });
            // Fixed 10 pixel gap between the second and fourth columns.
            newEditControl.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Pixel) });
            newEditControl.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });

            return new ShellContentControl
            {
                Content = newEditControl
            };
        }

        /// <summary>
        /// Gets the visual collection provider for the specified visual.
        /// </summary>
        /// <param name="visual">The visual element.</param>
        /// <returns>The visual collection provider.</returns>
        public override NationalInstruments.Core.IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            // Assumes the command source is the ShellContentControl built in CreateVisual,
            // wrapping a Grid; any other visual throws an invalid cast.
            var provider = new GridVisualCollectionProvider(((Grid)((ShellContentControl)GetCommandSourceForVisual(visual)).Content));
            provider.VisualDisplayIndexAssigned = (childVisual, index) =>
            {
                // Child index 2 is moved past the gap column into column 3; the others keep the
                // column the provider gives them.
                if (index == 2)
                {
                    //Put the element at index 2 into the fourth column
                    Grid.SetColumn(childVisual.AsFrameworkElement, 3);
                }
            };
            return provider;
        }
    }
}
