using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using ListView = NationalInstruments.Controls.Shell.ListView;

namespace NationalInstruments.Design
{
    #region ListViewLayoutFactory
    /// <summary>
    /// Layout Factory used for laying out a <see cref="ListView"/>
    /// </summary>
    public class ListViewLayoutFactory : VisualLayoutFactory
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the Height property of the container this Layout Factory stores its
        /// command visuals in; default value is NaN
        /// </summary>
        public double Height { get; set; } = double.NaN;

        /// <summary>
        /// Created on first access with the default constructor, so it shares the default NaN
        /// height and is one instance for every caller.
        /// </summary>
        private static readonly Lazy<ListViewLayoutFactory> _forConfigurationPaneInstance
            = new Lazy<ListViewLayoutFactory>();

        /// <summary>
        /// Instance of <see cref="ListViewLayoutFactory"/> configured for use as
        /// the Configuration Pane's top-level layout factory;
        /// mostly useful for writing extensions to the Configuration Pane
        /// </summary>
        public static ICommandVisualLayoutFactory ForConfigurationPane
        {
            get { return _forConfigurationPaneInstance.Value; }
        }

        #endregion Public Properties

        #region Construction

        /// <summary>
        /// Constructs a new instance of <see cref="ListViewLayoutFactory"/>
        /// </summary>
        public ListViewLayoutFactory()
        {
            // "Label" within ListView refers to the header above the columns, so no labels for its children
            ChildrenShouldHaveLabels = false;
            // The factory's own label is drawn vertically above the list, acting as the column
            // header, while its children get none.
            CreateLabel = true;
            LabelOrientation = Orientation.Vertical;
            ShouldMergeContent = false;
        }

        #endregion Construction

        #region Public Methods

        /// <summary>
        /// Gets the Visual Collection Provider used for ordering the children of the Visual
        /// constructed by this object.
        /// </summary>
        /// <param name="visual">The Visual for which a Visual Collection Provider will be constructed.</param>
        /// <returns>Visual Collection Provider that represents the arrangement of the
        /// Visual's children.</returns>
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            // Assumes the visual was built by CreateVisual below; any other visual makes the cast
            // yield null and the next lines throw.
            var contentControl = GetCommandSourceForVisual(visual) as ShellContentControl;
            var listView = contentControl.Content as ListView;

            // Children are ordered by their order in the ListView's item collection.
            return new CollectionOrderVisualCollectionProvider(listView.Items);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Creates a Visual using this factory.
        /// </summary>
        protected override PlatformVisual CreateVisual()
        {
            var result =
                new ShellContentControl
                { Content =
                    new ListView
                    { Height = this.Height
                    , HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch
                    },
                };

            return result;
        }

        #endregion Private Methods
    }
    #endregion ListViewLayoutFactory
}
