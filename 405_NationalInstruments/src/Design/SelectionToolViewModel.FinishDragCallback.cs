using System;

// Written new: what a drag started by someone else runs when it ends, from its users (the context palette windows end
// the interactive transaction of the element they placed and then let the user drag).
namespace NationalInstruments.Design
{
    public partial class SelectionToolViewModel
    {
        private Func<bool, bool> _finishDragCallback;

        /// <summary>Sets what the next drag of the tool runs once, when it ends: it is told whether the drag was
        /// canceled, and tells whether it finished the drag's work.</summary>
        /// <param name="callback">The callback, or null for none.</param>
        public void SetFinishDragCallback(Func<bool, bool> callback)
        {
            _finishDragCallback = callback;
        }

        /// <summary>Runs the callback of the drag that ended, once.</summary>
        private void RunFinishDragCallback(bool canceling)
        {
            var callback = _finishDragCallback;
            _finishDragCallback = null;
            callback?.Invoke(canceling);
        }
    }
}
