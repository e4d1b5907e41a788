using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using System;
using NationalInstruments.Shell;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// A class that maps to the model kind <see cref="GridLayoutFactory{T}"/>.
    /// </summary>
    /// <typeparam name="T">The type of control being created that supports Shell CommandSources. i.e. PartsLayoutPanel, PartsListLayoutPanel.</typeparam>
    [StableApi]
    public class GridLayoutFactory<T> : VisualLayoutFactory where T : ShellContentControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GridLayoutFactory()
        {
            // Besides suppressing the label, this factory does not merge content, so each layout
            // keeps its own children.
            CreateLabel = false;
            ShouldMergeContent = false;
        }

        /// <summary>
        /// The method that handles actually creating a visual based on the model kind.
        /// this will only be called for models of the appropriate kind.
        /// </summary>
        /// <returns>A visual for this model kind.</returns>
        protected override PlatformVisual CreateVisual()
        {
            // T must have a public parameterless constructor, or Activator throws when the visual
            // is created.
            PlatformVisual visual = PlatformVisual.CastToVisual(Activator.CreateInstance(typeof(T)));
            return visual;
        }

        /// <summary>
        /// Gets the visual collection provider for the visual.
        /// </summary>
        /// <param name="visual">The <see cref="PlatformVisual"/>.</param>
        /// <returns>A collection provider for the visual.</returns>
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            // The provider requires the command source's Content to be a Grid, and the cast throws
            // if it is anything else.
            return new GridVisualCollectionProvider((System.Windows.Controls.Grid)((ShellContentControl)GetCommandSourceForVisual(visual)).Content);
        }
    }
}
