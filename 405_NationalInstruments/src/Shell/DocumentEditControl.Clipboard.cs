using System.Windows.Input;

namespace NationalInstruments.Shell
{
    // Written new from 267's text-code edit control, which overrides these handlers: the edit control's own clipboard
    // commands. A designer's selection tool binds cut, copy and paste on the designer's view, which is inside the edit
    // control and so comes first; an edit control with no designer (a text editor) handles them here.
    public partial class DocumentEditControl
    {
        private bool _clipboardCommandsBound;

        /// <summary>Gets whether the zoom-to-fit command is offered for the edit control (see <see cref="ZoomToFit"/>); true by
        /// default (a text editor turns it off).</summary>
        public virtual bool ZoomFitEnabled => true;

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            BindClipboardCommands();
        }

        /// <summary>Binds cut, copy and paste to the edit control's handlers, once (when its template is applied: the edit
        /// control is shown).</summary>
        private void BindClipboardCommands()
        {
            if (_clipboardCommandsBound)
            {
                return;
            }
            _clipboardCommandsBound = true;
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Cut, OnCut, CanCut));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, OnCopy, CanCopy));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, OnPaste, CanPaste));
        }

        /// <summary>Whether the edit control can cut; not by default (left to the views inside it and above it).</summary>
        protected virtual void CanCut(object sender, CanExecuteRoutedEventArgs e)
        {
        }

        /// <summary>Cuts; nothing by default.</summary>
        protected virtual void OnCut(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>Whether the edit control can copy; not by default (left to the views inside it and above it).</summary>
        protected virtual void CanCopy(object sender, CanExecuteRoutedEventArgs e)
        {
        }

        /// <summary>Copies; nothing by default.</summary>
        protected virtual void OnCopy(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>Whether the edit control can paste: when the clipboard holds an item it takes (<see cref="CanPasteItem"/>).</summary>
        protected virtual void CanPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            if (CanPasteItem())
            {
                e.CanExecute = true;
                e.Handled = true;
            }
        }

        /// <summary>Pastes the clipboard's item (<see cref="PasteItem"/>).</summary>
        protected virtual void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = PasteItem();
        }
    }
}
