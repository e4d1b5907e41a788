using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.LabVIEW.VI.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Dfir;
using LeftShiftRegister = NationalInstruments.VI.SourceModel.LeftShiftRegister;
using RightShiftRegister = NationalInstruments.VI.SourceModel.RightShiftRegister;
using Tunnel = NationalInstruments.SourceModel.Tunnel;
using Loop = NationalInstruments.VI.SourceModel.Loop;

namespace NationalInstruments.VI.Design
{ 
    /// <summary>
    /// Tool used to match "built" shift registers (registers made from loop tunnels) to existing shift registers.
    /// </summary>
    public class ShiftRegisterMatchToolViewModel : DesignerToolViewModel, IInteractiveTransactionOwner
    {
        private LoopTunnel _initial;
        private NationalInstruments.SourceModel.Tunnel _initialRegister;
        private System.IDisposable _disposeWhenDone;
        private IViewElementViewModel _mouseOver;
        private Adorner _adorner;

        /// <summary>
        /// Gets the loop we're matching registers in.
        /// </summary>
        protected NationalInstruments.VI.SourceModel.Loop Loop
        {
            get
            {
                // Valid only after Begin has converted the initial tunnel, since _initialRegister
                // is null before then.
                return _initialRegister.Owner as Loop;
            }
        }

        /// <summary>
        /// Gets the item we're currently pointing at that could be considered a candidate for matching.
        /// </summary>
        public IViewElementViewModel MouseOver
        {
            get
            {
                return _mouseOver;
            }

            private set
            {
                // The old adorner is removed and the cursor reset before the new item is checked,
                // so at most one highlight shows.
                if (_mouseOver != value)
                {
                    var semanticTool = Tool as DesignerTool; 
                    if (_adorner != null)
                    {
                        if (semanticTool != null)
                        {
                            semanticTool.Cursor = ShiftRegisterMatchTool.MatchCursor;
                        }
                        Designer.AdornerManager.RemoveAdorner(this, _adorner);
                        _adorner = null;
                    }

                    _mouseOver = value;
                    if (value != null)
                    {
                        if (ShouldHighlight(value))
                        {
                            if (semanticTool != null)
                            {
                                semanticTool.Cursor = ShiftRegisterMatchTool.IsMatchCursor;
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
            // Only loop tunnels on the same loop as the converted register qualify as matches.
            return designerItem != null
                   && designerItem.Model is LoopTunnel
                   && designerItem.Element.Owner == Loop;
        }

        /// <inheritdoc />
        protected override IDesignerTool CreateTool()
        {
            return new ShiftRegisterMatchTool(this);
        }


        /// <summary>
        /// Starts the shift register matching process.
        /// </summary>
        /// <param name="editControl">The edit control we're starting the tool in.</param>
        /// <param name="initial">The initial shift register (built from loop tunnels). We'll attempt to "match" this against existing candidates.</param>
        public void Begin(DesignerEditControlViewModel editControl, LoopTunnel initial)
        {
            Verifier.VerifyArgumentIsNotNull(initial, "initial"); 
            _initial = initial;
            Designer = editControl;
            _disposeWhenDone = editControl.ActivateTemporaryTool(this);
            // The interactive transaction wraps the conversion and the later swap, so cancelling
            // rolls back the whole match.
            TransactionManager.BeginInteractiveTransaction("Select matching shift register.", this);
            TransactionManager.Transact(string.Empty, TransactionPurpose.Other, 
                delegate
                {
                    // The tunnel becomes one half of a shift register here; which side it is
                    // decides what CompleteTransaction builds.
                    _initialRegister = _initial.ConvertToShiftRegister(false);
                });
        }

        /// <summary>
        /// Gets the appropriate <see cref="TransactionManager"/> for this view-model.
        /// </summary>
        public ITransactionManager TransactionManager 
        { 
            get
            {
                return Designer.TransactionManager;
            }
        }

        /// <summary>
        /// Completes the matching process, either by swapping in the match, or discarding the interactive transaction.
        /// </summary>
        /// <param name="cancel">Whether or not the current attempt to match is cancelled or not.</param>
        public void CompleteTransaction(bool cancel)
        {
            // Guards against completing twice; _disposeWhenDone is cleared at the end, so later
            // calls do nothing.
            if (_disposeWhenDone != null)
            {
                // If we're cancelling, don't do anything destructive.
                if (!cancel)
                {
                    using (var transaction = TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.Other))
                    {
                        var leftSide = _initialRegister as LeftShiftRegister;
                        var rightSide = _initialRegister as RightShiftRegister;
                        Tunnel toReplace = null;
                        // The missing half is created on the opposite border and the two halves
                        // are linked to each other.
                        if (leftSide != null)
                        {
                            rightSide =  Loop.MakeSimpleTunnel<RightShiftRegister>();
                            // The right half is placed flush with the right border, shifted 4
                            // units out to cover the interconnect handles.
                            rightSide.Left = (rightSide.Structure.Width - rightSide.Width)
                                             + (4); // Width of the interconnect handles.
                            toReplace = rightSide;
                        }
                        else
                        {
                            leftSide = Loop.MakeBorderNode<LeftShiftRegister>();
                            leftSide.Left = -4; // Width of the interconnect handles.
                            toReplace = leftSide;
                        }
                        leftSide.RightShiftRegister = rightSide;
                        rightSide.LeftShiftRegister = leftSide;
                        // The new half is aligned vertically with the converted register.
                        toReplace.Top = _initialRegister.Top;
                        if (ShouldHighlight(MouseOver))
                        {
                            (MouseOver.Model as Content).Replace(toReplace);
                        }
                        transaction.Commit();
                    }
                }

                TransactionManager.EndInteractiveTransaction(this, cancel);
                // Ending the transaction comes before disposing the temporary tool; MouseOver is
                // cleared last to drop the adorner and reset the cursor.
                _disposeWhenDone.Dispose();
                _disposeWhenDone = null;
                MouseOver = null;    
            }
        }

        /// <summary>
        /// Implementation of IInteractiveTransactionOwner, returns /none, we're not starting transactions inside our transaction.
        /// </summary>
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            return TransactionTransferPolicy.None;
        }

        internal void ProcessPreviewMouseLeftButtonDown(NationalInstruments.Core.UIPosition uiPosition)
        {
            MouseOver = GetSelectableItemNearPosition(uiPosition);
            // Any click finishes matching as a commit, even off a candidate.
            CompleteTransaction(false);
        }

        internal void ProcessPreviewMouseMove(NationalInstruments.Core.UIPosition uiPosition)
        {
            MouseOver = GetSelectableItemNearPosition(uiPosition);
        }
    }
}
