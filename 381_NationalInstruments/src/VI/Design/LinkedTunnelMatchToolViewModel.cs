/*
 * Runs a temporary designer tool that lets the user pick a second tunnel to link to an initial
 * stacked-structure tunnel. Begin stores the initial tunnel, activates this tool and opens an
 * interactive transaction owned by this object. Mouse moves update MouseOver, which swaps a
 * highlight adorner and the tool cursor when the hovered element is linkable. A left-button press
 * refreshes MouseOver at the click point and completes the transaction, setting LinkedTunnel if
 * the item still qualifies. Begin must run before any mouse processing, because ShouldHighlight
 * and StackedStructure dereference _initialTunnel.
 */
using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.LabVIEW.VI.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// LinkedTunnelMatchToolViewModel
    /// </summary>
    public class LinkedTunnelMatchToolViewModel : DesignerToolViewModel, IInteractiveTransactionOwner
    {
        private StackedStructureTunnel _initialTunnel;
        private IDisposable _disposeWhenDone;
        private IViewElementViewModel _mouseOver;
        private System.Windows.Documents.Adorner _adorner;
        /// <summary>
        /// Chosen at construction; the parameterless constructor passes false, so unwired cases are
        /// wired only when a caller asks for it.
        /// </summary>
        private bool _wireUnwiredCases;

        /// <summary>
        /// Initializes a new instance of the LinkedTunnelMatchToolViewModel class.
        /// </summary>
        public LinkedTunnelMatchToolViewModel() : this(false){}

        /// <summary>
        /// Initializes a new instance of the LinkedTunnelMatchToolViewModel class.
        /// </summary>
        public LinkedTunnelMatchToolViewModel(bool wireUnwiredCases)
        {
            _wireUnwiredCases = wireUnwiredCases;
        }

        /// <summary>
        /// stacked structure owner
        /// </summary>
        protected StackedStructure StackedStructure => _initialTunnel.Owner as StackedStructure;

        /// <summary>
        /// mouse is over
        /// </summary>
        public IViewElementViewModel MouseOver
        {
            get { return _mouseOver; }
            private set
            {
                // The cursor and adorner are only touched when the hovered item changes, so
                // repeated moves over the same element do not stack adorners.
                if (_mouseOver != value)
                {
                    // remove adorner for current mouse over (if any)
                    DesignerTool tool = Tool as DesignerTool;
                    // The previous highlight is removed first and the cursor goes back to
                    // MatchCursor; IsMatchCursor is set again below only if the new item also
                    // qualifies.
                    if (_adorner != null)
                    {
                        if (tool != null)
                        {
                            tool.Cursor = LinkedTunnelMatchTool.MatchCursor;
                        }

                        Designer.AdornerManager.RemoveAdorner(this, _adorner);
                    }

                    // set new _mouseOver for equality test, and add new adorner if valid.
                    if (value != null)
                    {
                        _mouseOver = value;
                        // Only a tunnel that the initial tunnel reports as linkable gets the
                        // highlight and IsMatchCursor; other elements just become the hovered
                        // item.
                        if (ShouldHighlight(_mouseOver))
                        {
                            if (tool != null)
                            {
                                tool.Cursor = LinkedTunnelMatchTool.IsMatchCursor;
                            }

                            _adorner = new HighlightAdorner(_mouseOver.View);
                            Designer.AdornerManager.AddActiveAdorner(this, _adorner);
                        }
                    }
                }
            }
        }

        private bool ShouldHighlight(IViewElementViewModel designerItem)
        {
            // A null item is rejected here before the tunnel check is reached.
            if(designerItem == null)
            {
                return false;
            }

            StackedStructureTunnel tunnel = designerItem.Element as StackedStructureTunnel;
            return _initialTunnel.IsLinkable(tunnel);
        }

        /// <summary>
        /// Creates the tool
        /// </summary>
        /// <returns>IDesignerTool</returns>
        protected override IDesignerTool CreateTool()
        {
            return new LinkedTunnelMatchTool(this);
        }

        /// <summary>
        /// Begin the transaction
        /// </summary>
        /// <param name="editControl">DesignerEditControlViewModel</param>
        /// <param name="initial">StackedStructureTunnel</param>
        public void Begin(DesignerEditControlViewModel editControl, StackedStructureTunnel initial)
        {
            Verifier.VerifyArgumentIsNotNull(initial, "initial");
            _initialTunnel = initial;

            this.Designer = editControl;
            // The returned disposable deactivates the temporary tool; holding it also marks the
            // interaction as in progress for CompleteTransaction.
            _disposeWhenDone = editControl.ActivateTemporaryTool(this);
            // Passing this as owner lets the transaction manager call back into
            // CompleteTransaction and NewTransactionStarting.
            TransactionManager.BeginInteractiveTransaction("Select linked tunnel.", this);
        }

        /// <summary>
        /// transaction manager
        /// </summary>
        public ITransactionManager TransactionManager => Designer.TransactionManager;

        /// <summary>
        /// complete the transaction
        /// </summary>
        /// <param name="cancel">if true will cancel transaction</param>
        public void CompleteTransaction(bool cancel)
        {
            // _disposeWhenDone is cleared below, so a second call after completion does nothing.
            if (_disposeWhenDone != null)
            {
                if (!cancel)
                {
                    using (var t = TransactionManager.BeginTransaction("Using tool to link tunnels.", TransactionPurpose.UserAction))
                    {
                        // Linkability is checked again at commit time, so a click on an element
                        // that cannot be linked commits an empty transaction.
                        if (ShouldHighlight(MouseOver))
                        {
                            var linkedTunnel = ((IViewModel)MouseOver).Model as StackedStructureTunnel;
                            if (linkedTunnel != null)
                            {
                                _initialTunnel.LinkedTunnel = linkedTunnel;

                                if (_wireUnwiredCases)
                                {
                                    _initialTunnel.WireLinkedTunnelUnwiredCases();
                                }
                            }
                        }

                        t.Commit();
                    }
                }

                // The interactive transaction is ended before the temporary tool is disposed, and
                // MouseOver is reset last so its setter can remove the highlight through the
                // designer.
                TransactionManager.EndInteractiveTransaction(this, cancel);
                _disposeWhenDone.Dispose();
                _disposeWhenDone = null;
                MouseOver = null;
            }
        }

        /// <summary>
        /// new transaction is starting
        /// </summary>
        /// <param name="newTransaction">IInteractiveTransactionOwner</param>
        /// <returns>TransactionTransferPolicy</returns>
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // The same policy is returned whatever the incoming owner is.
            return TransactionTransferPolicy.None;
        }

        internal void ProcessPreviewMouseLeftButtonDown(UIPosition uiPosition)
        {
            // The item under the click is resolved first, so the link target is what is under the
            // pointer even if no move event preceded the press.
            MouseOver = GetSelectableItemNearPosition(uiPosition);
            CompleteTransaction(false);
        }

        internal void ProcessPreviewMouseMove(UIPosition uiPosition)
        {
            MouseOver = GetSelectableItemNearPosition(uiPosition);
        }
    }
}
