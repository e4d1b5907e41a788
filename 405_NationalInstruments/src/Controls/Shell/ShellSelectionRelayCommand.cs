using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A selection command that relays its execution, its can-execute test and its attachment to a visual to delegates
    /// (the selection counterpart of <see cref="ShellRelayCommand"/>).
    /// </summary>
    public class ShellSelectionRelayCommand : ShellSelectionCommand
    {
        /// <summary>Execute handler which handles command execution on the selection.</summary>
        public delegate void ExecuteHandler(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);

        /// <summary>Can execute handler which determines if the command can execute on the selection.</summary>
        public delegate bool CanExecuteHandler(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);

        /// <summary>Attach handler which handles visual attachment.</summary>
        public delegate void AttachToVisualHandler(PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);

        private readonly ExecuteHandler _execute;
        private readonly CanExecuteHandler _canExecute;
        private readonly AttachToVisualHandler _attachToVisual;

        /// <summary>Initializes a new instance of the <see cref="ShellSelectionRelayCommand"/> class that does nothing.</summary>
        public ShellSelectionRelayCommand()
            : this(null, null, null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ShellSelectionRelayCommand"/> class.</summary>
        /// <param name="executeHandler">The execute handler.</param>
        public ShellSelectionRelayCommand(ExecuteHandler executeHandler)
            : this(executeHandler, null, null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ShellSelectionRelayCommand"/> class.</summary>
        /// <param name="execute">The execute handler (406's Pxi commands name either handler alone).</param>
        /// <param name="canExecute">The can execute handler; none means the command can always execute.</param>
        public ShellSelectionRelayCommand(ExecuteHandler execute = null, CanExecuteHandler canExecute = null)
            : this(execute, canExecute, null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ShellSelectionRelayCommand"/> class.</summary>
        /// <param name="execute">The execute handler.</param>
        /// <param name="canExecute">The can execute handler; none means the command can always execute.</param>
        /// <param name="attachToVisual">The handler called when the command attaches to a visual.</param>
        public ShellSelectionRelayCommand(ExecuteHandler execute, CanExecuteHandler canExecute, AttachToVisualHandler attachToVisual)
        {
            _execute = execute;
            _canExecute = canExecute;
            _attachToVisual = attachToVisual;
        }

        /// <summary>The separator between the parts of a command's unique id (view model path, command name).</summary>
        public const string CommandIdSeparator = ":";

        /// <summary>
        /// Gets an attach handler that binds a property of the command's visual (a text box's value, a toggle's state)
        /// two-way to a property of the first selected view model.
        /// </summary>
        /// <param name="property">The visual's property.</param>
        /// <param name="path">The path of the view model's property.</param>
        /// <returns>The attach handler.</returns>
        public static AttachToVisualHandler AttachBindingToVisual(DependencyProperty property, string path)
        {
            return (visual, parameter, selection, host, site) =>
            {
                var target = visual.Visual;
                var source = selection?.FirstOrDefault();
                if (target == null || source == null)
                {
                    return;
                }
                BindingOperations.SetBinding(target, property, new Binding(path) { Source = source, Mode = BindingMode.TwoWay });
            };
        }

        /// <inheritdoc />
        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            _execute?.Invoke(parameter, selection, host, site);
        }

        /// <inheritdoc />
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return base.CanExecute(parameter, selection, host, site) && (_canExecute == null || _canExecute(parameter, selection, host, site));
        }

        /// <inheritdoc />
        public override void AttachToVisual(PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            base.AttachToVisual(visual, parameter, selection, host, site);
            _attachToVisual?.Invoke(visual, parameter, selection, host, site);
        }
    }
}
