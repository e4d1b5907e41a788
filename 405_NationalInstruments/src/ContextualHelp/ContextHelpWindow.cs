using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using LocalizedStrings = NationalInstruments.PlatformFramework.Resources.LocalizedStrings;

namespace NationalInstruments.Shell
{
    // Written new: the id of the context help tool window (HelpCommonHelpers' commands show it).
    public static partial class StandardToolWindowIDs
    {
        /// <summary>The id of the context help window.</summary>
        public const string ContextHelpWindowID = "{3B1E2F0C-7A5D-4C8E-9F61-2D4A8B7C6E15}";
    }
}

namespace NationalInstruments.ContextualHelp
{
    // Written new (declared in no part): the context help commands that 309's, 341's and 351's view models add to their
    // context menus and help groups, and the plainest context help window, which shows what the selected item's
    // IContextHelpInfoService gives (its title, its help id and the link to its page of more help).
    public static partial class HelpCommonHelpers
    {
        /// <summary>Shows the context help window for the selection, or hides it when it is shown.</summary>
        public static readonly ICommandEx ContextHelpToggleCommand = new ShellRelayCommand((parameter, host, site) => ShowContextHelp(host, site, true))
        {
            UniqueId = "NI.ContextHelp:ContextHelpToggleCommand",
            LabelTitle = LocalizedStrings.ContextHelp_ContextHelpCommandLabel,
        };

        /// <summary>Shows the context help window for the selection.</summary>
        public static readonly ICommandEx ContextHelpNoToggleCommand = new ShellRelayCommand((parameter, host, site) => ShowContextHelp(host, site, false))
        {
            UniqueId = "NI.ContextHelp:ContextHelpNoToggleCommand",
            LabelTitle = LocalizedStrings.ContextHelp_ContextHelpCommandLabel,
        };

        /// <summary>Opens the page of more help of the selected item (<see cref="GetMoreHelpLink"/>).</summary>
        public static readonly ICommandEx ReferenceHelpCommand = new ShellRelayCommand(OpenReferenceHelp, CanOpenReferenceHelp)
        {
            UniqueId = "NI.ContextHelp:ReferenceHelpCommand",
            LabelTitle = LocalizedStrings.ContextHelp_ReferenceHelpCommandLabel,
        };

        /// <summary>The menu form of <see cref="ReferenceHelpCommand"/>.</summary>
        public static readonly ICommandEx ReferenceHelpMenuCommand = new ShellRelayCommand(OpenReferenceHelp, CanOpenReferenceHelp)
        {
            UniqueId = "NI.ContextHelp:ReferenceHelpMenuCommand",
            LabelTitle = LocalizedStrings.ContextHelp_ReferenceHelpCommandLabel,
        };

        /// <summary>Gets the context help of the first selected item that gives context help, or null.</summary>
        /// <param name="selection">The selection.</param>
        /// <returns>Its context help service, or null.</returns>
        public static IContextHelpInfoService GetContextHelpInfo(IEnumerable<object> selection)
        {
            return (selection ?? Enumerable.Empty<object>()).OfType<IQueryService>()
                .Select(item => item.QueryService<IContextHelpInfoService>().FirstOrDefault())
                .FirstOrDefault(info => info != null && info.ProvidesContextHelp);
        }

        private static void ShowContextHelp(ICompositionHost host, DocumentEditSite site, bool toggle)
        {
            if (site == null)
            {
                return;
            }
            FrameworkElement window = site.ShowToolWindow(StandardToolWindowIDs.ContextHelpWindowID, !toggle);
            var viewModel = window?.DataContext as ContextHelpWindowViewModel;
            if (window == null || viewModel == null)
            {
                return;
            }
            var hide = toggle && window.Visibility == Visibility.Visible && viewModel.HasBeenShown;
            window.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
            if (!hide)
            {
                viewModel.Show(GetContextHelpInfo(site.ActiveSelection), host);
            }
        }

        private static bool CanOpenReferenceHelp(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return !string.IsNullOrEmpty(GetContextHelpInfo(site?.ActiveSelection)?.GetHelpId());
        }

        private static void OpenReferenceHelp(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var link = GetMoreHelpLink(GetContextHelpInfo(site?.ActiveSelection)?.GetHelpId(), host);
            if (link != null)
            {
                LaunchHelpLink(host, link);
            }
        }
    }

    /// <summary>The tool window type of the context help window.</summary>
    [Export(typeof(IToolWindowType))]
    [ExportMetadata("UniqueID", StandardToolWindowIDs.ContextHelpWindowID)]
    public class ContextHelpWindowType : ToolWindowType
    {
        /// <inheritdoc />
        public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
        {
            return new ContextHelpWindowViewModel { EditSite = editSite };
        }
    }

    /// <summary>The context help window: the title, help id and link of more help of the item it was last shown for.</summary>
    public class ContextHelpWindowViewModel : ToolWindowViewModelBase
    {
        private string _text = LocalizedStrings.ContextHelp_DefaultContextHelpMessage;

        /// <summary>Initializes a new instance of the <see cref="ContextHelpWindowViewModel"/> class.</summary>
        public ContextHelpWindowViewModel()
        {
            CreateViewHandler = () =>
            {
                var view = new TextBlock { DataContext = this, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(4) };
                view.SetBinding(TextBlock.TextProperty, new Binding(nameof(Text)));
                return view;
            };
        }

        /// <summary>Gets the text the window shows.</summary>
        public string Text
        {
            get => _text;
            private set
            {
                _text = value;
                NotifyPropertyChanged(nameof(Text));
            }
        }

        /// <summary>Gets whether the window has been shown for an item (or for none) yet.</summary>
        public bool HasBeenShown { get; private set; }

        /// <summary>Shows the context help of an item: its title, its help id and its link of more help; the default
        /// message for none.</summary>
        /// <param name="info">The item's context help, or null.</param>
        /// <param name="host">The composition host (for the link of more help).</param>
        public void Show(IContextHelpInfoService info, ICompositionHost host)
        {
            HasBeenShown = true;
            var helpId = info?.GetHelpId();
            if (info == null || string.IsNullOrEmpty(helpId))
            {
                Text = LocalizedStrings.ContextHelp_DefaultContextHelpMessage;
                return;
            }
            var link = HelpCommonHelpers.GetMoreHelpLink(helpId, host);
            Text = string.Join("\n", new[] { info.ContextHelpDisplayName, helpId, link }.Where(line => !string.IsNullOrEmpty(line)));
        }
    }
}
