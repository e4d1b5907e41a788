/*
 * Provides one lazily built factory whose visuals wrap a FriendsListEditor in a
 * ShellContentControl without a label.
 */
using System;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    public class FriendsListVisualFactory : VisualFactory
    {
        public static ICommandVisualFactory ForConfigurationPane
        {
            get { return s_forConfigurationPaneInstance.Value; }
        }

        /// <summary>
        /// The default Lazy constructor creates the single instance on the first read of
        /// ForConfigurationPane, with thread-safe initialization.
        /// </summary>
        private static readonly Lazy<FriendsListVisualFactory> s_forConfigurationPaneInstance = new Lazy<FriendsListVisualFactory>();

        public FriendsListVisualFactory()
        {
            CreateLabel = false;
        }

        protected override PlatformVisual CreateVisual()
        {
            // Each call builds a new editor and host control.
            return new ShellContentControl()
            {
                Content = new FriendsListEditor()
            };
        }
    }
}
