using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (no part holds this generation's command support; Controls.Shell's ShellRelayCommand and
    // ShellSelectionCommand and the later parts' commands call it): how a command's parameter learns the edit site, the
    // host and the selection it acts on, and how the application's feature set takes part in a command.

    /// <summary>
    /// The service a command's parameter carries in an edit site: the host, the site, the selected view models and the
    /// visual item that showed the command. It observes the selection it was attached to until it is detached.
    /// </summary>
    public class SelectionCommandParameter : ISelectionChangedObserver
    {
        /// <summary>Gets the composition host of the site, or null while detached.</summary>
        public ICompositionHost Host { get; private set; }

        /// <summary>Gets the edit site, or null while detached.</summary>
        public DocumentEditSite Site { get; private set; }

        /// <summary>Gets the selected view models.</summary>
        public IEnumerable<IViewModel> SelectedItems { get; private set; } = Enumerable.Empty<IViewModel>();

        /// <summary>Gets or sets the item whose visual showed the command last.</summary>
        public object VisualItem { get; set; }

        /// <inheritdoc />
        public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            SelectedItems = selectedItems?.ToList() ?? Enumerable.Empty<IViewModel>();
            Host = host ?? site?.Host;
            Site = site;
        }

        /// <summary>
        /// Attaches the selection service of a command source's parameter (created when it has none) to an edit site and
        /// a selection, as the menus that build their items themselves do.
        /// </summary>
        /// <param name="commandSource">The item that shows the command.</param>
        /// <param name="parameter">The item's command parameter; nothing is attached unless it is an <see cref="ICommandParameter"/>.</param>
        /// <param name="selectedItems">The selection, or null.</param>
        /// <param name="site">The edit site.</param>
        /// <param name="includeSelection">Whether the item's view model is taken as the selection when there is none.</param>
        public static void Attach(object commandSource, object parameter, IEnumerable<IViewModel> selectedItems, DocumentEditSite site, bool includeSelection)
        {
            var commandParameter = parameter as ICommandParameter;
            if (commandParameter == null)
            {
                return;
            }
            if (commandParameter.AssociatedVisual == null && commandSource is ICommandSourceEx source)
            {
                commandParameter.AssociatedVisual = source;
            }
            var selection = commandParameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
            if (selection == null)
            {
                selection = new SelectionCommandParameter();
                commandParameter.AttachService(selection);
            }
            selection.VisualItem = selection.VisualItem ?? commandSource;
            var items = selectedItems ?? Enumerable.Empty<IViewModel>();
            if (includeSelection && !items.Any() && (commandSource as FrameworkElement)?.DataContext is IViewModel viewModel)
            {
                items = new[] { viewModel };
            }
            selection.Attach(items, site?.Host, site);
        }

        /// <inheritdoc />
        public void Detach()
        {
            SelectedItems = Enumerable.Empty<IViewModel>();
            Host = null;
            Site = null;
        }
    }

    /// <summary>
    /// Prepares command parameters: each gets a <see cref="SelectionCommandParameter"/>, attached to the edit site of the
    /// visual that shows the command.
    /// </summary>
    public static class ShellCommandSupport
    {
        /// <summary>
        /// Gives a command the parameter it runs with: the source parameter when it is a command parameter, else a new one
        /// that wraps it; the parameter's selection service is created and attached to the visual's edit site when it has
        /// none yet.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="sourceParameter">The parameter the command was given.</param>
        /// <param name="visual">The visual that shows the command, or null.</param>
        /// <param name="includeSelection">Whether the visual's view model is taken as the selection when there is none.</param>
        /// <param name="commandParameter">The parameter to run with.</param>
        /// <returns>Whether the parameter's selection service was created or newly attached (the command then attaches).</returns>
        public static bool UpdateCommandParameter(ICommandEx command, object sourceParameter, object visual, bool includeSelection, out ICommandParameter commandParameter)
        {
            commandParameter = sourceParameter as ICommandParameter;
            if (commandParameter == null)
            {
                commandParameter = new BaseCommandParameter(command) { Parameter = sourceParameter };
            }
            if (commandParameter.AssociatedVisual == null && visual is ICommandSourceEx source)
            {
                commandParameter.AssociatedVisual = source;
            }
            var selection = commandParameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
            var changed = false;
            if (selection == null)
            {
                selection = new SelectionCommandParameter();
                commandParameter.AttachService(selection);
                changed = true;
            }
            return AttachToEditSite(selection, visual ?? commandParameter.AssociatedVisual, includeSelection) || changed;
        }

        /// <summary>
        /// Makes sure a parameter has its selection service, with the visual item that showed the command, attached to the
        /// item's edit site when it has none.
        /// </summary>
        /// <param name="parameter">The parameter, or null.</param>
        /// <param name="visualItem">The item whose visual showed the command.</param>
        /// <param name="includeSelection">Whether the item's view model is taken as the selection when there is none.</param>
        public static void InitializeParameter(ICommandParameter parameter, object visualItem, bool includeSelection)
        {
            if (parameter == null)
            {
                return;
            }
            if (parameter.AssociatedVisual == null && visualItem is ICommandSourceEx source)
            {
                parameter.AssociatedVisual = source;
            }
            var selection = parameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
            if (selection == null)
            {
                selection = new SelectionCommandParameter();
                parameter.AttachService(selection);
            }
            if (selection.VisualItem == null)
            {
                selection.VisualItem = visualItem ?? parameter.AssociatedVisual;
            }
            AttachToEditSite(selection, selection.VisualItem, includeSelection);
        }

        private static bool AttachToEditSite(SelectionCommandParameter selection, object visual, bool includeSelection)
        {
            if (selection.Site != null)
            {
                return false;
            }
            var element = visual as DependencyObject ?? (visual is PlatformVisual platformVisual ? platformVisual.Visual as DependencyObject : null);
            var site = DocumentEditSite.GetEditSite(element);
            if (site == null)
            {
                return false;
            }
            var selectedItems = selection.SelectedItems;
            if (includeSelection && !selectedItems.Any())
            {
                selectedItems = GetViewModel(element);
            }
            selection.Attach(selectedItems, site.Host, site);
            return true;
        }

        /// <summary>The view model a visual shows, as a selection of one (or none).</summary>
        private static IEnumerable<IViewModel> GetViewModel(DependencyObject element)
        {
            var viewModel = (element as FrameworkElement)?.DataContext as IViewModel;
            return viewModel == null ? Enumerable.Empty<IViewModel>() : new[] { viewModel };
        }
    }

    /// <summary>Forwards selection changes to the observers that objects (and their command parameters) carry.</summary>
    public static class SelectionChangedHelpers
    {
        /// <summary>Attaches the observers of the targets to a selection.</summary>
        /// <param name="targets">The objects.</param>
        /// <param name="selectedItems">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The edit site.</param>
        public static void ForwardAttach(IEnumerable<object> targets, IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            var selection = selectedItems?.ToList() ?? new List<IViewModel>();
            foreach (var observer in GetObservers(targets))
            {
                observer.Attach(selection, host, site);
            }
        }

        /// <summary>Detaches the observers of the targets.</summary>
        /// <param name="targets">The objects.</param>
        public static void ForwardDetach(IEnumerable<object> targets)
        {
            foreach (var observer in GetObservers(targets))
            {
                observer.Detach();
            }
        }

        /// <summary>Detaches the observers of a command source and of its parameter.</summary>
        /// <param name="visual">The command source.</param>
        public static void ForwardDetach(ICommandSourceEx visual)
        {
            ForwardDetach(new object[] { visual });
        }

        private static IEnumerable<ISelectionChangedObserver> GetObservers(IEnumerable<object> targets)
        {
            var observers = new List<ISelectionChangedObserver>();
            foreach (var target in (targets ?? Enumerable.Empty<object>()).Where(target => target != null))
            {
                observers.AddRange(target.QueryService<ISelectionChangedObserver>());
                if (target is ICommandSourceEx source && source.CommandParameter != null)
                {
                    observers.AddRange(source.CommandParameter.QueryService<ISelectionChangedObserver>());
                }
            }
            return observers.Distinct().ToList();
        }
    }

    /// <summary>The handlers the shell's commands share.</summary>
    public static class ShellDocumentCommandHelpers
    {
        /// <summary>An execute handler that does nothing (commands whose work is done by their behaviors or menus).</summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The edit site.</param>
        public static void HandleNoop(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
        }

        /// <summary>An execute handler of a selection command that does nothing (a submenu whose items do the work).</summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The edit site.</param>
        public static void HandleNoop(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
        }
    }

    /// <summary>
    /// Takes part in the commands of the shell: asked before a command runs or is enabled, it may take the command over
    /// (<c>handled</c>) or refuse it.
    /// </summary>
    public interface IPushCommandContent
    {
        /// <summary>Gets whether a command can execute; sets <paramref name="handled"/> when it decides for the command.</summary>
        /// <param name="command">The command.</param>
        /// <param name="sender">The visual or target.</param>
        /// <param name="commandParameter">The parameter.</param>
        /// <param name="editSite">The edit site.</param>
        /// <param name="handled">Whether the command was taken over.</param>
        /// <returns>Whether the command can execute.</returns>
        bool CanExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled);

        /// <summary>Called before a command executes; sets <paramref name="handled"/> when it executed the command itself.</summary>
        /// <param name="command">The command.</param>
        /// <param name="sender">The visual or target.</param>
        /// <param name="commandParameter">The parameter.</param>
        /// <param name="editSite">The edit site.</param>
        /// <param name="handled">Whether the command was taken over.</param>
        void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled);
    }

    /// <summary>
    /// The application's feature set in the shell's commands: a feature set that takes part in commands is also their
    /// <see cref="IPushCommandContent"/>; one that is not lets every command run.
    /// </summary>
    public static class ApplicationFeatureSetCommandExtensions
    {
        /// <summary>Asks the feature set whether a command can execute.</summary>
        /// <param name="featureSet">The feature set.</param>
        /// <param name="command">The command.</param>
        /// <param name="sender">The visual or target.</param>
        /// <param name="commandParameter">The parameter.</param>
        /// <param name="editSite">The edit site.</param>
        /// <param name="handled">Whether the feature set took the command over.</param>
        /// <returns>Whether the command can execute.</returns>
        public static bool CanExecuteCommand(this IApplicationFeatureSet featureSet, ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            var content = featureSet as IPushCommandContent;
            return content == null || content.CanExecuteCommand(command, sender, commandParameter, editSite, ref handled);
        }

        /// <summary>Lets the feature set take part in a command's execution.</summary>
        /// <param name="featureSet">The feature set.</param>
        /// <param name="command">The command.</param>
        /// <param name="sender">The visual or target.</param>
        /// <param name="commandParameter">The parameter.</param>
        /// <param name="editSite">The edit site.</param>
        /// <param name="handled">Whether the feature set executed the command itself.</param>
        public static void ExecuteCommand(this IApplicationFeatureSet featureSet, ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            (featureSet as IPushCommandContent)?.ExecuteCommand(command, sender, commandParameter, editSite, ref handled);
        }
    }
}
