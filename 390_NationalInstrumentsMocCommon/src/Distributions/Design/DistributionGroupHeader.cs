using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Linq;
using System.Windows;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// This class represents a distribution group header.
    /// </summary>
    internal class DistributionGroupHeader : CommandStackPanel
    {
        /// <summary>
        /// TitleProperty
        /// </summary>
        public static readonly DependencyProperty TitleProperty;

        /// <summary>
        /// The static constructor assigns TitleProperty before any instance exists, so Title's
        /// accessors never see it unset.
        /// </summary>
        static DistributionGroupHeader()
        {
            // Registered with no metadata, so Title defaults to null and changing it triggers no
            // layout or render invalidation of its own.
            TitleProperty = DependencyProperty.Register("Title", typeof (string), typeof (DistributionGroupHeader));
            // Without this override the control keeps the CommandStackPanel default style, and any
            // template keyed to DistributionGroupHeader is never applied.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DistributionGroupHeader), new FrameworkPropertyMetadata(typeof(DistributionGroupHeader)));
        }
        
        /// <summary>
        /// Create a new instance of <see cref="DistributionGroupHeader"/> at the specified location based on the provided rootCommand.
        /// </summary>
        /// <param name="location">The location of the new instance of <see cref="DistributionGroupHeader"/>.</param>
        /// <param name="rootCommand">The root command to use with <see cref="DistributionGroupHeaderVisualLayoutCommandContentProvider"/>.</param>
        public DistributionGroupHeader(string location, ICommandEx rootCommand)
            : base(GestureLocationPrefix + location, new DistributionGroupHeaderVisualLayoutCommandContentProvider(rootCommand))
        {            
        }

        /// <summary>
        /// This class is the visual layout command content provider that works with DistributionGroupHeader to provide a root command that is specific to the group of distributions.
        /// </summary>
        private class DistributionGroupHeaderVisualLayoutCommandContentProvider : IVisualLayoutCommandContentProvider
        {
            /// <summary>
            /// Fixed for the provider's lifetime; every lookup compares against this same instance.
            /// </summary>
            private readonly ICommandEx _rootCommand;

            public DistributionGroupHeaderVisualLayoutCommandContentProvider(ICommandEx rootCommand)
            {
                _rootCommand = rootCommand;
            }
            
            /// <summary>
            /// Gets the command content.
            /// </summary>
            /// <param name="editSite">The edit site.</param>
            /// <returns>
            /// The content of the command, or null if the command is not available.
            /// </returns>
            public VisualLayoutCommandContent GetCommandContent(DocumentEditSite editSite)
            {
                // A header built without a root command never resolves any content, so it yields
                // null here rather than matching a root content whose command is null.
                if (_rootCommand == null) { return null; }

                // Find the one root command content that is associated with the current root command being exposed by this DistributionGroupHeader.
                var roots = editSite.CommandContentManager.ActiveEditControlContext.CommandContents.OfType<RootCommandContent>();
                // Matches by reference equality on the command object, so only the same ICommandEx
                // instance passed to the constructor is found; if there is no match, null is
                // returned and nothing is shown.
                var content = roots.FirstOrDefault(i => i.Command == _rootCommand);
                return content;
            }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title
        {
            get { return (string) GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        // This is the gesture prefix location that the command content strings must use so that they will be able to resolve.
        private const string GestureLocationPrefix = "DistributionGroupHeader:";
    }
}
