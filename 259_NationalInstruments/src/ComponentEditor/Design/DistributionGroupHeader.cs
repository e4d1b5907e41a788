/*
 * A command stack panel that heads a distribution group. It has a bindable Title, and its gesture
 * location is a fixed prefix joined to the caller's location. The nested provider finds the
 * panel's command content by searching the active edit control context's root command contents for
 * the one whose command is the root command given at construction. It yields null when there is no
 * root command or no match.
 */
using System.Linq;
using System.Windows;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    public class DistributionGroupHeader : CommandStackPanel
    {
        public static readonly DependencyProperty TitleProperty;

        static DistributionGroupHeader()
        {
            TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(DistributionGroupHeader));
            // Overriding the default style key makes WPF look up the template keyed by this type,
            // not the base panel's template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DistributionGroupHeader), new FrameworkPropertyMetadata(typeof(DistributionGroupHeader)));
        }

        private class DistributionGroupHeaderVisualLayoutCommandContentProvider : IVisualLayoutCommandContentProvider
        {
            private readonly ICommandEx _rootCommand;

            public DistributionGroupHeaderVisualLayoutCommandContentProvider(ICommandEx rootCommand)
            {
                _rootCommand = rootCommand;
            }

            /// <summary>
            /// FirstOrDefault returns null when no RootCommandContent in the current context wraps
            /// this exact root command instance.
            /// </summary>
            public VisualLayoutCommandContent? GetCommandContent(DocumentEditSite editSite)
            {
                if (_rootCommand == null)
                {
                    return null;
                }

                return (from i in editSite.CommandContentManager.ActiveEditControlContext.CommandContents.OfType<RootCommandContent>()
                        where i.Command == _rootCommand
                        select i).FirstOrDefault();
            }
        }

        private const string _gesturelocationPrefix = "DistributionGroupHeader:";

        /// <summary>
        /// With location "Files", the base receives the gesture location
        /// "DistributionGroupHeader:Files".
        /// </summary>
        public DistributionGroupHeader(string location, ICommandEx rootCommand)
           : base(_gesturelocationPrefix + location, new DistributionGroupHeaderVisualLayoutCommandContentProvider(rootCommand))
        {
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }
    }
}
