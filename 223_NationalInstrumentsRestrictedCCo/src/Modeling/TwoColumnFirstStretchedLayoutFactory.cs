/*
 * Lays out command visuals in a two-column grid with no labels. The first column takes the
 * remaining width (star sizing), and the second column is sized to its content (auto). The visual
 * collection provider aligns the child at display index 0 to stretch and centers every other
 * child. ForConfigurationPane hands out one instance, created lazily.
 */
using NationalInstruments.Core;
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.CCode.Modeling
{
    /// <summary>
    /// A two-column layout without labels whose first column stretches
    /// and whose second column is sized to its content.
    /// </summary>
    public class TwoColumnFirstStretchedLayoutFactory : VisualLayoutFactory
    {
        /// <summary>
        /// Created on first access with the default constructor. Later accesses return the same
        /// factory.
        /// </summary>
        private static readonly Lazy<TwoColumnFirstStretchedLayoutFactory>
            _forConfigurationPaneInstance = new Lazy<TwoColumnFirstStretchedLayoutFactory>();

        public static ICommandVisualLayoutFactory ForConfigurationPane
        {
            get { return _forConfigurationPaneInstance.Value; }
        }

        public TwoColumnFirstStretchedLayoutFactory()
        {
            // Turns off label creation, so each command contributes only its visual.
            CreateLabel = false;
        }

        protected override PlatformVisual CreateVisual()
        {
            return new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) }
                }
            };
        }

        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            var provider = new GridVisualCollectionProvider(visual.AsType<Grid>());

            provider.VisualDisplayIndexAssigned = (childVisual, index) =>
            {
                // Index 0 stretches to fill the star column, and any other index is centered in
                // its cell.
                childVisual.AsFrameworkElement.HorizontalAlignment = index == 0
                    ? HorizontalAlignment.Stretch
                    : HorizontalAlignment.Center;
            };

            return provider;
        }
    }
}
