using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.NativeTarget.Design
{
    /// <summary>
    /// This handles the layout of the input and output parameters
    /// within the library prototype
    /// </summary>
    class CLibraryEntryPointParameterEditorVisualFactory : VisualFactory
    {
        /// <summary>
        /// Shared with the entry point view model, which owns either the parameter context or the
        /// return context passed in here.
        /// </summary>
        private CLibraryParameterEditorDataContext _dataContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="CLibraryEntryPointParameterEditorVisualFactory"/> class.
        /// </summary>
        public CLibraryEntryPointParameterEditorVisualFactory(CLibraryParameterEditorDataContext dataContext)
        {
            // The prototype pane adds its own label rows, so the factory does not make one.
            CreateLabel = false;
            _dataContext = dataContext;
        }

        /// <summary>
        /// Creates the visual for the CLibraryEntryPoint view model.
        /// </summary>
        protected override PlatformVisual CreateVisual()
        {
            return new CLibraryParameterEditor { HorizontalAlignment = HorizontalAlignment.Stretch };
        }

        /// <summary>
        /// Attaches the command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="visual">The visual.</param>
        /// <param name="context">The context.</param>
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            var control = (CLibraryParameterEditor)visual.Visual;
            control.Margin = context.Margin;
            // The editor is attached to its data context only when a command is present, but the
            // base attach runs either way.
            if (command != null)
            {
                var rootContext = _dataContext;
                control.Attach(rootContext, context);
            }
            base.Attach(command, visual, context);
        }

        /// <summary>
        /// Detaches the visual.
        /// </summary>
        /// <param name="visual">The visual.</param>
        public override void Detach(PlatformVisual visual)
        {
            // The source control may be null, so detaching is skipped rather than cast failing
            // later.
            var sourceControl = (CLibraryParameterEditor)GetCommandSourceForVisual(visual);
            if (sourceControl != null)
            {
                sourceControl.Detach();
            }
            base.Detach(visual);
        }
    }
}
