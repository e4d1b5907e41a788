using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): the view model of a tool window's own tool bar, the tool bar context its
    // commands are built in, and the drop-down button of a tool bar group, with the members 288's data pane uses. The
    // tool bar shows the visuals of its content's commands, made and recycled as the shell's other bars make them.

    /// <summary>The view model of a tool bar: finds the visuals of its commands.</summary>
    public abstract class ShellToolBarViewModel : ViewModelBase
    {
        /// <summary>Gets the panel that holds the tool bar's visuals.</summary>
        public StackPanel Panel { get; } = new StackPanel { Orientation = Orientation.Horizontal };

        /// <summary>Finds the command source that shows a command on the tool bar, or null.</summary>
        public abstract ICommandSourceEx FindCommandSource(ICommandEx command, bool show);
    }

    /// <summary>The view model of a tool bar that shows the tool bar content of type <typeparamref name="T"/>.</summary>
    /// <typeparam name="T">The tool bar content shown.</typeparam>
    public class ShellToolBarViewModel<T> : ShellToolBarViewModel where T : ShellToolBarContent
    {
        private readonly VisualRecycler _visualRecycler = new VisualRecycler { InitialCreateLabel = false };

        /// <summary>Gets the tool bar.</summary>
        public ShellToolBar ToolBar { get; private set; }

        /// <summary>Gets the content shown, or null before the first update.</summary>
        public T Content { get; private set; }

        /// <summary>Makes this the view model of a tool bar, which then shows the view model's panel.</summary>
        /// <param name="owner">The owner of the tool bar (unused by the bar itself), or null.</param>
        /// <param name="toolBar">The tool bar.</param>
        public void Initialize(object owner, ShellToolBar toolBar)
        {
            ToolBar = toolBar;
            if (toolBar != null)
            {
                toolBar.ViewModel = this;
            }
        }

        /// <summary>Shows the commands of the tool bar content built in a context.</summary>
        /// <param name="context">The context.</param>
        public void UpdateCommands(CommandVisualFactoryContext context)
        {
            Content = context?.GetContent<T>();
            _visualRecycler.PopulateVisuals(new CollectionOrderVisualCollectionProvider(Panel.Children), Content?.Content, context);
        }

        /// <inheritdoc />
        public override ICommandSourceEx FindCommandSource(ICommandEx command, bool show)
        {
            return _visualRecycler.FindCommandSource(command, show);
        }
    }

    /// <summary>The tool bar's view model.</summary>
    public partial class ShellToolBar
    {
        private ShellToolBarViewModel _viewModel;

        /// <summary>Gets or sets the view model of the tool bar; the bar shows its panel.</summary>
        public ShellToolBarViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }

            set
            {
                _viewModel = value;
                DataContext = value;
                var presenter = new FrameworkElementFactory(typeof(ContentPresenter));
                presenter.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(ShellToolBarViewModel.Panel)));
                Template = new ControlTemplate(typeof(ShellToolBar)) { VisualTree = presenter };
            }
        }
    }

    /// <summary>The commands a tool window puts on its tool bar, built by the tool window's view model.</summary>
    public class ToolBarContext : CommandContentBuilder
    {
        /// <summary>Initializes a new instance of the <see cref="ToolBarContext"/> class with the content of a provider.</summary>
        /// <param name="provider">The provider of the content, or null.</param>
        public ToolBarContext(IProvideCommandContent provider)
            : base(Enumerable.Empty<IViewModel>(), Enumerable.Empty<BindingKeyword>())
        {
            provider?.CreateCommandContent(this);
        }

        /// <summary>Gets the commands of the tool bar content built.</summary>
        public IEnumerable<ICommandEx> Commands
            => GetContent<ShellToolBarContent>()?.GetAllCommands() ?? Enumerable.Empty<ICommandEx>();
    }

    /// <summary>The tool bar context of a tool window's view model.</summary>
    public partial class ToolWindowViewModelBase
    {
        /// <summary>Gets the commands the view model puts on its tool window's tool bar, built anew on each read.</summary>
        public ToolBarContext ToolBarContext => new ToolBarContext(this as IProvideCommandContent);
    }
}
