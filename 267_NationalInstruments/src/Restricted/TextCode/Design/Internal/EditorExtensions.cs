/*
 * Provides extension helpers for the WPF visual tree and the editor view. The tree helpers search
 * downward for children of a type, or upward for an element whose DataContext has a type. The view
 * helpers use the view's Properties dictionary, keyed by type, to find the text-code editor view
 * model. From it they get a parse result or content document provider, or create and cache a
 * current-text provider. Other helpers give the visible offset range and load image resources by
 * name.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Restricted.TextCode.Design;
using System.Windows.Media;
using System.Windows;
using ITextCodeEditorViewModel = NationalInstruments.TextCode.Design.ITextEditorViewModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.Restricted.TextCode.Editor.Text;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
    internal static class EditorExtensions
    {
        public static T FindChildOfType<T>(this DependencyObject item)
            where T : class
        {
            // Returns the first match in depth-first order, or null when no descendant has the
            // type. The search stops as soon as one match is found.
            return item.FindChildrenOfType<T>().FirstOrDefault();
        }

        public static IEnumerable<T> FindChildrenOfType<T>(this DependencyObject item)
            where T : class
        {
            // This is a lazy pre-order walk: each child is yielded before its own descendants. The
            // starting item itself is never tested.
            int numChildren = VisualTreeHelper.GetChildrenCount(item);

            for (int i = 0; i < numChildren; i++)
            {
                var childObj = VisualTreeHelper.GetChild(item, i);
                var child = childObj as T;
                if (child != null)
                {
                    yield return child;
                }

                foreach (T t in FindChildrenOfType<T>(childObj))
                {
                    yield return t;
                }
            }
        }

        public static CurrentTextProvider GetCurrentTextProvider(this IEditorView view)
        {
            // The provider is cached per view under its type key, so later calls skip the language
            // service lookup.
            if (view.Properties.ContainsKey(typeof(CurrentTextProvider)))
            {
                return view.Properties[typeof(CurrentTextProvider)] as CurrentTextProvider;
            }

            var viewModel = view.GetEditorViewModel();
            if (viewModel is null)
            {
                return null;
            }

            // The result is cached only when it is non-null, so a failed creation is tried again
            // on the next call.
            var provider = viewModel.LanguageServiceProvider.CreateLanguageService<CurrentTextProvider>() as CurrentTextProvider;
            if (provider is not null)
            {
                view.Properties[typeof(CurrentTextProvider)] = provider;
            }

            return provider;
        }

        /// <summary>
        /// Gets the offset of the first visible character.
        /// </summary>
        public static int GetFirstVisibleOffset(this IEditorView view)
        {
            // Returns 0 when no lines are visible, for example before layout.
            return view.VisibleViewLines.Count == 0 ? 0 : view.VisibleViewLines[0].StartOffset;
        }

        public static IParseResult GetParseResult(this IEditorView view)
        {
            // Returns null when no editor view model is registered in the view's Properties.
            return view.Properties.ContainsKey(typeof(ITextCodeEditorViewModel))
                ? ((ITextCodeEditorViewModel)view.Properties[typeof(ITextCodeEditorViewModel)]).TextCodeElement.GetParseResult() : null;
        }

        internal static ITextCodeContentDocumentProvider GetTextCodeContentDocumentProvider(this QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextView view)
        {
            view.Properties.TryGetValue(typeof(ITextCodeEditorViewModel), out ITextCodeEditorViewModel model);
            if (model is null)
            {
                return null;
            }

            // Returns the first provider the element offers, or null if it offers none.
            return model.TextCodeElement.QueryService<ITextCodeContentDocumentProvider>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the offset of the last visible character.
        /// </summary>
        public static int GetLastVisibleOffset(this IEditorView view)
        {
            // When no lines are visible, this falls back to the snapshot length, so the range from
            // GetFirstVisibleOffset covers the whole text.
            return view.VisibleViewLines.Count == 0
                ? view.CurrentSnapshot.Length : view.VisibleViewLines[view.VisibleViewLines.Count - 1].EndOffset;
        }

        /// <summary>
        /// Gets related data context. This is necessary so that we can get the datacontext of the parent of the checkbox
        /// that is rendered for the breakpoint visual. Binding directly doesnt work since the Breakpoint Visual is
        /// data bound to the margin view of the editor
        /// </summary>
        public static T GetParentsDataContext<T>(this DependencyObject item) where T : class
        {
            // The walk includes the starting element and then climbs the visual parents, returning
            // the nearest DataContext of type T.
            do
            {
                var fe = item as FrameworkElement;

                if (fe is not null &&
                    fe.DataContext is T)
                {
                    return (T)fe.DataContext;
                }

                item = VisualTreeHelper.GetParent(item);
            }
            while (item is not null);

            // Returns null when no element on the way to the root has a matching DataContext.
            return default(T);
        }

        internal static PlatformImage LoadImage(string bitmapName)
        {
            // The name is taken as a path under the Images folder; for example, "Breakpoint.png"
            // becomes "Images/Breakpoint.png".
            return (PlatformImage)ResourceHelpers.LoadBitmapImage(typeof(EditorExtensions), $"Images/{bitmapName}");
        }
    }
}
