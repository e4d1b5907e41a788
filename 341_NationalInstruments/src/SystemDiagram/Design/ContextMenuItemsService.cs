using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Internal;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Defines a class that is used to populate the Fast menu.
    /// </summary>
    public abstract class ContextMenuItemsService
    {
        /// <summary>
        /// Determines whether context menu content should be generated for the <see cref="ISystemModelContent"/> based
        /// on whether the content is rooted in a <see cref="SystemDocumentContent"/>.
        /// </summary>
        /// <param name="elementViewModel">The <see cref="IElementViewModel"/> for content.</param>
        /// <param name="content">The <see cref="ISystemModelContent"/> to check.</param>
        /// <returns><c>true</c> if we should generate context menu content for this element, <c>false</c> otherwise.</returns>
        public static bool ShouldGenerateMenuForContent(IElementViewModel elementViewModel, ISystemModelContent content)
        {
            return content.IsRooted() && HasViewAndIsSelectable(elementViewModel);
        }

        /// <summary>
        /// Gets the fast menu items.
        /// </summary>
        /// <param name="elementViewModel">HierarchicalElementViewModel which represents the selected item.</param>
        /// <param name="content">SystemModelContent linked to the selected item.</param>
        /// <returns>IEnumerable of ContextMenuItems.</returns>
        public static IEnumerable<ShellCommandInstance> GetItems(ISystemDocumentContentViewModel elementViewModel, ISystemModelContent content)
        {
            // first try to get content menu items based on owner target context if any
            var targetContext = content.FindOwningTargetProcess()?.Kind
                             ?? content.Curator.GetKind<TargetKind>();
            
            // Services are looked up by the pair of content kind and target kind; the target kind
            // is the owning target process's kind when there is one, else the curator's generic
            // TargetKind.
            var queryResult = content.Kind.QueryDoubleDispatchService<ContextMenuItemsService>(targetContext);
            // Items come from the document-level content rather than the content passed in, and
            // Distinct drops repeats that several registered services return for the same element.
            var result = queryResult.SelectMany(x => x.GetItemsCore(elementViewModel, elementViewModel.SystemDocumentContent)).Distinct();
            
            // Exclusions from any matching service apply to items from all of them, so one service
            // can hide an item another one supplies.
            var excludedItemIds = queryResult.SelectMany(x => x.GetExcludedItemIds());
            // Exclusion matches on UniqueId, so an item is dropped whatever instance carries the
            // excluded id.
            return result.Except(excludedItemIds, c => c.UniqueId);

        }
            
        /// <summary>
        /// Returns the context menu items that are common to all <see cref="ISystemDocumentContentViewModel"/>s specified. 
        /// Two ShellCommandInstances are considered equal if their <see cref="ShellCommandInstance.UniqueId"/>'s are identical.
        /// </summary>
        /// <param name="elementViewModels">A collection of <see cref="ISystemDocumentContentViewModel"/> representing the selection.</param>
        internal static IEnumerable<ShellCommandInstance> GetCommonItems(
            IEnumerable<ISystemDocumentContentViewModel> elementViewModels)
        {
            // Stays null until the first view model is seen, which tells the first set apart from
            // a later intersection that came out empty.
            HashSet<ShellCommandInstance> commonItems = null;
            foreach (var elementViewModel in elementViewModels)
            {
                var menuItems = GetItems(elementViewModel,
                    elementViewModel.SystemModelContent);
                if (commonItems == null)
                {
                    // The first selection seeds the set; equality is by UniqueId, so instances
                    // from different view models can match.
                    commonItems = new HashSet<ShellCommandInstance>(
                                menuItems,
                                new ShellCommandInstanceComparer());
                }
                else
                {
                    // Each further selection keeps only items whose ids it also offers. With
                    // selections giving {A,B,C} and {B,C,D}, the result is {B,C}.
                    commonItems.IntersectWith(menuItems);
                }
            }

            // An empty selection yields no items rather than null.
            return commonItems
                ?? Enumerable.Empty<ShellCommandInstance>();
        }

        /// <summary>
        /// Gets context menu items for this system document content view model
        /// </summary>
        protected virtual IEnumerable<ShellCommandInstance> GetItemsCore(IElementViewModel elementViewModel, ISystemDocumentContent content)
        {
            return Enumerable.Empty<ShellCommandInstance>();
        }

        /// <summary>
        /// Gets ids of context menu items that should NOT be included
        /// </summary>
        protected virtual IEnumerable<string> GetExcludedItemIds()
        {
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// A menu is built only for elements that have a view and can be selected within that view.
        /// </summary>
        private static bool HasViewAndIsSelectable(IElementViewModel elementViewModel)
        {
            return elementViewModel != null
                && elementViewModel.View != null
                && elementViewModel.IsSelectable(elementViewModel.View);
        }

        private sealed class ShellCommandInstanceComparer : IEqualityComparer<ShellCommandInstance>
        {
            public bool Equals(ShellCommandInstance x, ShellCommandInstance y)
            {
                // Reference equality also covers both being null.
                if (x == y)
                {
                    return true;
                }
                // If exactly one side is null, this compares null with that side's id, so a null
                // matches an instance whose UniqueId is null.
                return x?.UniqueId == y?.UniqueId;
            }
            
            public int GetHashCode(ShellCommandInstance obj)
            {
                // A missing id is reported and every such instance hashes to 0, so they all fall
                // into one bucket and are then compared by id.
                if (string.IsNullOrEmpty(obj.UniqueId))
                {
                    Log.ReportErrorInternal(2392452042,
                        "ShellCommandInstance must have a unique Id");
                    return 0;
                }
                return obj.UniqueId.GetHashCode();
            }
        }
    }

    /// <summary>
    /// RegisterContextMenuItemsServiceExtensions for <see cref="IProcessServiceBuilderHelper"/> used to register 
    /// <see cref="ContextMenuItemsService"/> for double dispatch
    /// </summary>
    public static class ContextMenuItemsServiceExtensions
    {
        /// <summary>
        /// RegisterContextMenuItemsService for <see cref="TargetKind"/>
        /// </summary>
        /// <typeparam name="TContentKind">Type of the <see cref="Kind"/> to register against</typeparam>
        /// <param name="helper"><see cref="IProcessServiceBuilderHelper"/> to use to register for double dispatch</param>
        /// <param name="service"><see cref="ContextMenuItemsService"/> to register</param>
        public static void RegisterContextMenuItemsService<TContentKind>(
            this IProcessServiceBuilderHelper helper,
            ContextMenuItemsService service)
            where TContentKind : Kind
        {
            // Registering against the base TargetKind makes the service apply whatever the target
            // context is.
            helper.RegisterContextMenuItemsService<TContentKind, TargetKind>(service);
        }

        /// <summary>
        /// RegisterContextMenuItemsService for a specific <see cref="TargetKind"/>
        /// </summary>
        /// <typeparam name="TContentKind">Type of the <see cref="Kind"/> to register against</typeparam>
        /// <typeparam name="TTargetKind">Type of the <see cref="TargetKind"/> to register against</typeparam>
        /// <param name="helper"><see cref="IProcessServiceBuilderHelper"/> to use to register for double dispatch</param>
        /// <param name="service"><see cref="ContextMenuItemsService"/> to register</param>
        public static void RegisterContextMenuItemsService<TContentKind, TTargetKind>(
            this IProcessServiceBuilderHelper helper,
            ContextMenuItemsService service)
            where TContentKind : Kind
            where TTargetKind : TargetKind
        {
            // Registration uses kind names, so lookups in GetItems match by the content kind and
            // target kind names.
            helper.RegisterServiceForDoubleDispatch<ContextMenuItemsService>(
                KindUtilities.GetName<TContentKind>(),
                KindUtilities.GetName<TTargetKind>(),
                service);
        }
    }
}
