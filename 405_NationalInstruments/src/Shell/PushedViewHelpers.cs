using System;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The roots of the studio window's pushed views: content added inside one of the Add... scopes goes to that bar, and
    /// the window's bars read it back from the application context. Written new (declared in no part of this
    /// generation; 059's studio window had a ribbon instead).
    /// </summary>
    public static class PushedViewHelpers
    {
        private static readonly ICommandEx MenuBarCommand = new ShellRelayCommand { UniqueId = "NI.PushedViews:MenuBar" };
        private static readonly ICommandEx TitleBarCommand = new ShellRelayCommand { UniqueId = "NI.PushedViews:TitleBar" };
        private static readonly ICommandEx CenteredTitleBarCommand = new ShellRelayCommand { UniqueId = "NI.PushedViews:CenteredTitleBar" };
        private static readonly ICommandEx LeftDocumentTabToolBarCommand = new ShellRelayCommand { UniqueId = "NI.PushedViews:LeftDocumentTabToolBar" };
        private static readonly ICommandEx DocumentTabCommand = new ShellRelayCommand { UniqueId = "NI.PushedViews:DocumentTab" };
        private static readonly ICommandEx EditorSwitcherCommand = new ShellRelayCommand { UniqueId = "NI.PushedViews:EditorSwitcher" };

        /// <summary>The content key of the document views' tile: content pushed under it
        /// (<see cref="PushContent"/>) stands in that root (329's communications product adds its New file group there).</summary>
        public static readonly ICommandEx DocumentViewsCommandContentKeyTile = new ShellRelayCommand { UniqueId = "NI.PushedViews:DocumentViewsTile" };

        /// <summary>Adds content under a content key (a root of the content the window's command content manager is building,
        /// else of its application content) until the result is disposed.</summary>
        /// <param name="manager">The window's command content manager.</param>
        /// <param name="contentKey">The key.</param>
        /// <returns>The scope of the key.</returns>
        public static IDisposable PushContent(this ICommandContentManager manager, ICommandEx contentKey)
        {
            var context = (manager as CommandContentManager)?.ContextBeingBuilt ?? manager.ApplicationContext;
            return context.AddRootContentBuilder(new RootCommandContentBuilder { Command = contentKey });
        }

        /// <summary>Adds content to the window's menu bar until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the menu bar.</returns>
        public static IDisposable AddMenuBarContentBuilder(this ICommandPresentationContext context)
        {
            return AddRoot(context, MenuBarCommand);
        }

        /// <summary>Adds content to the window's title bar until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the title bar.</returns>
        public static IDisposable AddTitleBarContentBuilder(this ICommandPresentationContext context)
        {
            return AddRoot(context, TitleBarCommand);
        }

        /// <summary>Adds content to the active document's tab until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the document tab.</returns>
        public static IDisposable AddDocumentTabContentBuilder(this ICommandPresentationContext context)
        {
            return AddRoot(context, DocumentTabCommand);
        }

        /// <summary>Adds content to the active document's editor switcher until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the editor switcher.</returns>
        public static IDisposable AddEditorSwitcherContentBuilder(this ICommandPresentationContext context)
        {
            return AddRoot(context, EditorSwitcherCommand);
        }

        /// <summary>Gets the title bar's content, or null when nothing was pushed there.</summary>
        /// <param name="manager">The window's command content manager.</param>
        /// <returns>The content.</returns>
        public static RootCommandContent GetTitleBarBarContent(ICommandContentManager manager)
        {
            return GetRoot(manager, TitleBarCommand);
        }

        /// <summary>Gets the centered title bar's content, or null when nothing was pushed there.</summary>
        /// <param name="manager">The window's command content manager.</param>
        /// <returns>The content.</returns>
        public static RootCommandContent GetCenteredTitleBarBarContent(ICommandContentManager manager)
        {
            return GetRoot(manager, CenteredTitleBarCommand);
        }

        /// <summary>Gets the content of the tool bar left of the document tabs, or null when nothing was pushed there.</summary>
        /// <param name="manager">The window's command content manager.</param>
        /// <returns>The content.</returns>
        public static RootCommandContent GetLeftDocumentTabToolBarContent(ICommandContentManager manager)
        {
            return GetRoot(manager, LeftDocumentTabToolBarCommand);
        }

        private static IDisposable AddRoot(ICommandPresentationContext context, ICommandEx command)
        {
            return context.AddRootContentBuilder(new RootCommandContentBuilder { Command = command });
        }

        private static RootCommandContent GetRoot(ICommandContentManager manager, ICommandEx command)
        {
            return manager?.ApplicationContext.CommandContents.OfType<RootCommandContent>()
                .FirstOrDefault(content => CommandVisualFactoryContext.SameCommand(content.Command, command));
        }
    }
}
