using NationalInstruments.Core;
using System;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// ViewModel to use for the drag and hover 
    /// scenario of the conversion wizard
    /// </summary>
    public class DragHoverViewModel : ViewModelBase, IChangeInputView<ChangeInputViewEventArgs>
    {
        /// <summary>
        /// The conversion data that is used for this view.
        /// </summary>
        public ConversionInfo ConversionData { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="conversionInfo">The conversion data that is used to initialize all the drag and hover viewmodels.</param>
        public DragHoverViewModel(ConversionInfo conversionInfo)
        {
            // Shares the conversion data instance with the other wizard view models, so added
            // items are seen by all of them.
            ConversionData = conversionInfo;
        }

        /// <summary>
        /// Method is called to fire an event to change the application view.
        /// This is called when the dragged items are dropped.
        /// </summary>
        public void ChangeViewOnDrop()
        {
            // A drop moves the wizard to the list of items.
            ChangeInputViewEventArgs args = new ChangeInputViewEventArgs();
            args.ViewStage = InputViewStage.DropView;
            this.OnChangeInputView(this, args);
        }

        /// <summary>
        /// Method is called to handle the ChangeInputView event.
        /// </summary>
        /// <param name="sender">The object that is initiating the call.</param>
        /// <param name="args">The event arguments that will be used to change the input view.</param>
        protected virtual void OnChangeInputView(Object sender, ChangeInputViewEventArgs args)
        {
            // Copying is not done here; a handler removed on another thread between the check and
            // the call could cause a null call.
            if (this.ChangeInputView != null)
            {
                this.ChangeInputView(sender, args);
            }
        }

        /// <summary>
        /// Method is called to change the application view when the drag and drop actions get canceled.
        /// </summary>
        public void ChangeViewOnDragLeave()
        {
            // A cancelled drag goes back to the empty drag and drop view.
            ChangeInputViewEventArgs args = new ChangeInputViewEventArgs();
            args.ViewStage = InputViewStage.DragAndDropView;
            this.OnChangeInputView(this, args);
        }

        /// <summary>
        /// Event that is called when the application changes the input view.
        /// </summary>
        public event EventHandler<ChangeInputViewEventArgs> ChangeInputView;
    }
}
