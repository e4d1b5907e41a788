using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (the older source model, 094, has it on its element view model): a view element's view model hears
    // the atomic actions of its model's transaction manager, and runs UserModificationComplete once the atomic action in
    // which it asked for it (NeedUserModificationComplete) completes. 362's graphs batch the plots they add until then;
    // its selectors and tab control push model values to their views when an atomic action completes.
    public partial class ViewElementViewModel
    {
        private ITransactionManager _atomicActionSource;
        private bool _userModificationCompleteNeeded;

        /// <summary>Gets whether <see cref="UserModificationComplete"/> has been asked for and has not run yet.</summary>
        protected bool IsNeedUserModificationCompletePending => _userModificationCompleteNeeded;

        /// <summary>Gets whether the user's edit is in progress (an atomic action of the model's transaction manager is
        /// open): a wire, or 341's arrow, waits for its end (NeedUserModificationComplete) before it is drawn again.</summary>
        protected bool InUserModification => TransactionManager?.InAtomicAction == true;

        /// <summary>Listens to the atomic actions of the model's transaction manager once the designer made the view
        /// model.</summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            ListenToAtomicActions();
        }

        /// <summary>Asks for <see cref="UserModificationComplete"/> once the current atomic action completes.</summary>
        protected void NeedUserModificationComplete()
        {
            _userModificationCompleteNeeded = true;
            ListenToAtomicActions();
        }

        /// <summary>Called at each completed pass of an atomic action of the model's transaction manager: a pending
        /// <see cref="NeedUserModificationComplete"/> calls <see cref="UserModificationComplete"/>.</summary>
        /// <param name="sender">The transaction manager.</param>
        /// <param name="args">The pass.</param>
        protected virtual void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            if (_userModificationCompleteNeeded)
            {
                _userModificationCompleteNeeded = false;
                UserModificationComplete();
            }
        }

        private void ListenToAtomicActions()
        {
            var transactionManager = TransactionManager;
            if (transactionManager == null || transactionManager == _atomicActionSource)
            {
                return;
            }
            if (_atomicActionSource != null)
            {
                _atomicActionSource.AtomicActionComplete -= OnAtomicActionComplete;
            }
            _atomicActionSource = transactionManager;
            _atomicActionSource.AtomicActionComplete += OnAtomicActionComplete;
        }

        private void OnAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            HandleAtomicActionComplete(sender, args);
        }
    }
}
