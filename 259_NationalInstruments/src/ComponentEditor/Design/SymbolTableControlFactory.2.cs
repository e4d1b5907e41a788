/*
 * A command visual factory that creates a fresh SymbolTableControl for each visual. When
 * attaching, it connects that control both ways with a SymbolTableDummyCommand. The control gets
 * the command's view model and read-only flag, and the command keeps a reference to the control.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Factory for the symbol table command.
    /// </summary>
    public class SymbolTableControlFactory : VisualFactory
    {
        /// <summary>
        /// Created on first access of ForConfigurationPane through the parameterless constructor;
        /// Lazy's default mode builds it once even with concurrent callers.
        /// </summary>
        private static readonly Lazy<SymbolTableControlFactory> _forConfigurationPaneInstance = new Lazy<SymbolTableControlFactory>();
        public static ICommandVisualFactory ForConfigurationPane
        {
            get { return _forConfigurationPaneInstance.Value; }
        }
        
        public SymbolTableControlFactory()
        {
            CreateLabel = false;
        }

        protected override PlatformVisual CreateVisual()
        {
            // Create a new copy of the command's xaml.
            return (PlatformVisual) new SymbolTableControl();
        }

        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            // Hook the view model up to the view VisualFactory.
            var userControl = visual.Visual as SymbolTableControl;
            // Both casts assume a SymbolTableDummyCommand and a SymbolTableControl; any other type
            // ends in a null reference here.
            var dummyCommand = command as SymbolTableDummyCommand;
            userControl.DataContext = dummyCommand.ViewModel;
            dummyCommand.Control = userControl;
            // Set before base.Attach runs.
            userControl.IsReadOnly = dummyCommand.ViewModel.IsReadOnly;
            base.Attach(command, visual, context);
        }
    }
}
