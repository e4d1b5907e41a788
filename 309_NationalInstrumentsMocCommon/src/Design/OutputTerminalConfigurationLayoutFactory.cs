using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Design;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The OutputTerminalConfigurationLayoutFactory is used to position the output terminal name and type in the terminal configuration pane.
    /// </summary>
    internal sealed class OutputTerminalConfigurationLayoutFactory : VisualLayoutFactory
    {
        /// <summary>
        /// Same type image width as the input layout, so the type images of input and output rows
        /// line up.
        /// </summary>
        private const double TypeImageWidth = 45d;
        /// <summary>
        /// Creates an instance of <see cref="VisualLayoutFactory"/>
        /// </summary>
        public OutputTerminalConfigurationLayoutFactory()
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
            // The following is a layout description - there are two columns - the first, for the type image, is a fixed width.  The second
            // is for the name, a textbox with a binding setup to the terminal name - it takes up the rest of the space.
            newEditControl.ColumnDefinitions.Add(new ColumnDefinition {Width = new GridLength(TypeImageWidth, GridUnitType.Pixel)});
            // Takes all the width left after the type image column.
            newEditControl.ColumnDefinitions.Add(new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)});
			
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
		    // Relies on the visual having been made by CreateVisual; other visuals throw an
		    // invalid cast.
		    return new GridVisualCollectionProvider(((Grid)((ShellContentControl)GetCommandSourceForVisual(visual)).Content));
		}
    }
}
