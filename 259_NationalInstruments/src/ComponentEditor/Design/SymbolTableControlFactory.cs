using System;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Creates the visual that shows a compiler symbol table.
    /// </summary>
    public class SymbolTableControlFactory : VisualFactory
    {
        /// <summary>
        /// Lazy with the default constructor builds one shared instance on first access and is
        /// thread-safe by default.
        /// </summary>
        private static readonly Lazy<SymbolTableControlFactory> _forConfigurationPaneInstance = new Lazy<SymbolTableControlFactory>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolTableControlFactory"/> class.
        /// </summary>
        public SymbolTableControlFactory()
        {
            // The visual is created without a label.
            CreateLabel = false;
        }

        /// <summary>
        /// Gets the factory instance used in the configuration pane.
        /// </summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new SymbolTableControl();
        }

        /// <inheritdoc />
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            // Both casts use as and are dereferenced below, so the command must be a
            // SymbolTableDummyCommand and the visual a SymbolTableControl.
            var control = visual.Visual as SymbolTableControl;
            var symbolTableCommand = command as SymbolTableDummyCommand;
            control.DataContext = symbolTableCommand.ViewModel;
            symbolTableCommand.Control = control;
            // OnApplyTemplate reads IsReadOnly to show or hide the delete column, so the value
            // takes effect only if it is set before the template is applied.
            control.IsReadOnly = symbolTableCommand.ViewModel.IsReadOnly;
            base.Attach(command, visual, context);
        }
    }
}
