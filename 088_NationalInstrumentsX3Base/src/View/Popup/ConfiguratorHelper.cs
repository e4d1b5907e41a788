namespace NationalInstruments.X3.Base.View.Popup
{
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.SourceModel.Shell;
    using NationalInstruments.X3.Shared;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// This is a helper class to
    /// (a) show a configuration popup within a popup control in X3.
    /// (b) have common logic used for both constants and property nodes.
    /// </summary>
    public abstract class ConfiguratorHelper<T>
    {
        /// <summary>
        /// This notification event is called when the user starts a configuration. For example, a
        /// mouse left button down starts an configuration
        /// </summary>
        public event EventHandler ConfigurationStarted;

        /// <summary>
        /// This notification event is called when the popup closes and the configuration is complete.
        /// </summary>
        public event EventHandler ConfigurationDone;

        /// <summary>
        /// If its cancelled, you do not want to save the settings.
        /// </summary>
        public void ClosePopup(bool cancel)
        {
            // Cancel is passed through to the overlay and from there to PopupClosed, where it
            // decides whether the async transaction is rolled back or kept.
            _showX3PopupOverlay.CloseX3Popup(cancel);
        }

        /// <summary>
        /// The object that is configured by the popup.
        /// </summary>
        protected ICreatePopup<T> _canBeConfigured { get; private set; }

        /// <summary>
        /// The per-popup fields below are set in ShowPopup and cleared in PopupControlClosed, so
        /// they are only non-null while a popup is open.
        /// </summary>
        private X3PopupOverlay _popup;
        private IPopupControl<T> _popupControl;
        private IShowX3PopupOverlay _showX3PopupOverlay;
        private AsyncTransactionCreator<T> _asyncTransactionCreator;

        /// <summary>
        /// Handlers are attached only when the item exposes a clickable element; with none, the
        /// popup can only be opened through ManuallyShowPopup.
        /// </summary>
        public ConfiguratorHelper(ICreatePopup<T> canBeConfigured)
        {
            _canBeConfigured = canBeConfigured;

            if (_canBeConfigured.ClickableUIElement != null)
            {
                // Items on the diagram canvas route input through the canvas and edit control
                // helpers rather than plain element events.
                if (_canBeConfigured.OnDiagramCanvas)
                {
                    DesigntimeCanvas.AddMouseLeftButtonDown(_canBeConfigured.ClickableUIElement, OnMouseLeftButtonDown);
                    
                    // A click on an already selected item arrives here with Handled set, so
                    // OnMouseLeftButtonDown alone would not see it.
                    DesignerEditControl.AddSelectedMouseButtonDownHandler(_canBeConfigured.ClickableUIElement, OnSelectedMouseButtonDown);

                    DesigntimeCanvas.AddMouseEnter(_canBeConfigured.ClickableUIElement, OnMouseEnter);

                    DesigntimeCanvas.AddMouseLeave(_canBeConfigured.ClickableUIElement, OnMouseLeave);
                }
                else
                {
                    _canBeConfigured.ClickableUIElement.MouseLeftButtonDown += OnMouseLeftButtonDown;
                    _canBeConfigured.ClickableUIElement.MouseEnter += OnMouseEnter;
                    _canBeConfigured.ClickableUIElement.MouseLeave += OnMouseLeave;
                }
            }
        }

        /* Spelunk:
         * AddSelectedMouseButtonDownHandler will gets thrown if the element is
         * currently selected and the mouse is clicked. Hovering and not over that
         * element will not cause this event handler to get called. This event
         * handler is separate from OnMouseLeftButtonDown because OnMouseLeftButtonDown
         * gets called for all elements and there is no way to distinguish between
         * a click on a selected element and OnMouse....click on any elment got called       
         * 
         * The event args here is of type SelectedMouseButtonDownEventArgs, which simply has
         * a property called MouseButtonEventArgs of which we will call the handler for
         */
        private void OnSelectedMouseButtonDown(object sender, RoutedEventArgs e)
        {
            // The cast result is used without a null check, so this handler expects only
            // SelectedMouseButtonDownEventArgs.
            SelectedMouseButtonDownEventArgs args = e as SelectedMouseButtonDownEventArgs;

            MouseButtonEventArgs mouseButtonArgs = args.MouseButtonEventArgs;

            X3Log.DebugLog.Assert(mouseButtonArgs.Handled, "args.MouseButtonEventArgs.Handled expected to always be true here");
            
            // Handled is cleared for the shared handler and restored afterwards, so selection
            // handling further along still sees the click as consumed.
            mouseButtonArgs.Handled = false;

            OnMouseLeftButtonDown(sender, mouseButtonArgs);

            mouseButtonArgs.Handled = true;
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            _canBeConfigured.OnMouseEnter();
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            _canBeConfigured.OnMouseLeave();
        }
        
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _canBeConfigured.OnMouseLeftButtonDown();

            ShowPopup(e);
        }

        /// <summary>
        /// Manually show the popup.
        /// </summary>
        public void ManuallyShowPopup()
        {
            ShowPopup(null);
        }

        /// <summary>
        /// This is the popup that is the configuration. For the constant case it includes the type
        /// editor and for the input/output node it includes the property node.
        /// </summary>
        private void ShowPopup(MouseButtonEventArgs e)
        {
            // Items that report they cannot be configured open nothing and start no transaction.
            if (!_canBeConfigured.CanBeConfigured)
            {
                return;
            }

            // Only one popup per helper is kept; an open one is closed, and so committed, before
            // the next opens.
            if(_popup != null)
            {
                _popup.ClosePopup();
            }
            
            Point point;
            if (e != null)
            {
                point = e.GetPosition(_canBeConfigured.ClickableUIElement);
            }
            else
            {
                // Without a mouse event the point is (0,0) in the clickable element's space.
                point = new Point();
            }
            
            PopupControlAndPlacementInfo<T> popupControlAndPlacementInfo = CreatePopupControlAndPlacementInfo(point);
            if (popupControlAndPlacementInfo == null)
            {
                // A null result means the subclass chose not to show a popup, so nothing further
                // happens.
                return;
            }

            if (_canBeConfigured.TransactionManager != null)
            {

                // The creator lets the transaction manager close this popup when the transaction
                // is ended or taken over elsewhere.
                _asyncTransactionCreator = new AsyncTransactionCreator<T>(
                    _canBeConfigured.TransactionManager, this);
                _canBeConfigured.TransactionManager.BeginAsyncTransaction("ConfigureValue", _asyncTransactionCreator);
                _canBeConfigured.TransactionManager.SetActiveTransactionContainedItems(ContainedItemCategory.All);
            }

            // The transaction must be created before this event fires
            if (ConfigurationStarted != null)
            {
                ConfigurationStarted(this, new EventArgs());
            }

            // The value is set before PropertyChanged is subscribed, so this initial assignment is
            // not written back to the item.
            _popupControl = popupControlAndPlacementInfo.ThePopupControl;

            _popupControl.ControlValue = _canBeConfigured.GetCurrentValue();

            // The root visual must implement IShowX3PopupOverlay; otherwise the cast yields null
            // and the next call throws.
            _showX3PopupOverlay = DocumentEditSite.GetEditSite(_canBeConfigured.PositioningUIElement).UserInterface.ActiveRootVisual as IShowX3PopupOverlay;
            // The first parameter is always the node if its on a pane, except for when its on the text
            // editor. This one has a positioning element which is different than the UIElement, the mouse over was captured against.
            _popup = _showX3PopupOverlay.ShowX3Popup(
                (FrameworkElement)popupControlAndPlacementInfo.ThePopupControl, _canBeConfigured.PositioningUIElement,
                popupControlAndPlacementInfo.Placement, e);

            // These are assigned after the overlay has laid out the popup; each change re-runs the
            // layout through the property callbacks.
            _popup.CustomTop = popupControlAndPlacementInfo.CustomTop;
            _popup.CustomLeft = popupControlAndPlacementInfo.CustomLeft;
            _popup.PopupPositionAroundOrigin = popupControlAndPlacementInfo.PopupPositionAroundOrigin;

            if (_popupControl is Control)
            {
                (_popupControl as Control).Focus();
            }

            _popup.PopupClosed += PopupControlClosed;

            if (e != null)
            {
                // The click is marked handled so it does not go on to start other canvas actions.
                e.Handled = true;
            }

            _popupControl.PropertyChanged += _popupControl_PropertyChanged;
        }

        /// <summary>
        /// Very important code. When the popup changes the value, the node should be refreshed
        /// with the new value.
        /// </summary>
        private void _popupControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ControlValue":
                    // Every change of ControlValue is written to the item at once, inside the open
                    // transaction, so a cancel can undo it.
                    _canBeConfigured.SetConfiguredValue(_popupControl.ControlValue);
                    break;
            }
        }
        
        /// <summary>
        /// CompleteTransaction will call this to remove the configurator.
        /// </summary>
        private void PopupControlClosed(object sender, PopupClosedEventArgs e)
        {
            // The transaction is ended only if this creator still owns it; after a transfer to a
            // newer transaction it is left alone.
            if (_asyncTransactionCreator != null &&
                _canBeConfigured.TransactionManager.ActiveTransactionOwner == _asyncTransactionCreator)
            {
                _canBeConfigured.TransactionManager.EndAsyncTransaction(_asyncTransactionCreator, e.Cancel);
            }

            _asyncTransactionCreator = null;

            // The PropertyChanged subscription on the old control is removed before the field is
            // cleared.
            _popupControl.PropertyChanged -= _popupControl_PropertyChanged;
            _popupControl = null;

            _popup.PopupClosed -= PopupControlClosed;

            _popup = null;

            if (ConfigurationDone != null)
            {
                ConfigurationDone(this, new EventArgs());
            }
        }

        /// <summary>
        /// Creates the control and its placement info.
        /// The point parameter is the point specified by a mouse click.
        /// </summary>
        protected abstract PopupControlAndPlacementInfo<T> CreatePopupControlAndPlacementInfo(Point point);
    }

    /// <summary>
    ///  This class creates a Transaction for IPopupHandels.
    /// </summary>
    public class AsyncTransactionCreator<T> : IAsyncTransactionCreator
    {
        /// <summary>
        /// The manager.
        /// </summary>
        private readonly ITransactionManager _transactionManager;

        /// <summary>
        /// The helper.
        /// </summary>
        private readonly ConfiguratorHelper<T> _configuratorHelper;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AsyncTransactionCreator(ITransactionManager transactionManager, ConfiguratorHelper<T> configuratorHelper)
        {
            // Both references are kept so the manager can close this helper's popup through
            // CompleteTransaction.
            _transactionManager = transactionManager;
            _configuratorHelper = configuratorHelper;
        }

        /// <summary>
        /// Gets the manager.
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get
            {
                return _transactionManager;
            }
        }

        /// <summary>
        /// This totally kills the popup control.
        /// </summary>
        public void CompleteTransaction(bool cancel)
        {
            _configuratorHelper.ClosePopup(cancel);
        }

        /// <summary>
        /// Always transfers the transaction.
        /// </summary>
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // A newer transaction always takes over, which closes this popup through
            // CompleteTransaction.
            return TransactionTransferPolicy.ToNewTransaction;
        }
    }

}
