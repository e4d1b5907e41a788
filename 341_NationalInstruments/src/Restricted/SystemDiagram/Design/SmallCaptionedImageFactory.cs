/*
 * Creates command visuals that show a small image with a caption, left-aligned inside a shell
 * content control, for the configuration pane. One instance is created lazily and shared through a
 * static property.
 */
using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class SmallCaptionedImageFactory : VisualFactory
    {
        /// <summary>
        /// Passed as the spacing argument when the standard command content is built.
        /// </summary>
        private const double _horizontalIconTextSpacing = 16;

        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;
        /// <summary>
        /// The Lazy uses the parameterless constructor and builds the shared instance on first
        /// access.
        /// </summary>
        private static readonly Lazy<SmallCaptionedImageFactory> _forConfigurationPane = new Lazy<SmallCaptionedImageFactory>();

        public SmallCaptionedImageFactory()
        {
            // Turns off the base factory's label creation.
            CreateLabel = false;
        }

        protected override PlatformVisual CreateVisual()
        {
            var shellContentControl = new ShellContentControl();
            // The created content is left-aligned, so rows sit flush left instead of stretching or
            // centering.
            var visual = (System.Windows.FrameworkElement)shellContentControl.CreateStandardCommandContent(false, false, _horizontalIconTextSpacing);
            visual.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            shellContentControl.Content = visual;
            return shellContentControl;
        }
    }
}
