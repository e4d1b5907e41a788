using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    // Written new: whether an editor shows the definition (309's type definitions defer their export notifications while
    // one does, and its function execution reads it), and work an element asks to run once the definition's file has
    // loaded (309's constants bind to their resources then).
    public abstract partial class Definition
    {
        private int _uiAttachCount;
        private List<Action> _loadCompleteCallbacks;

        /// <summary>Gets whether a designer shows the definition (an editor of its document is open).</summary>
        public bool UIAttached => _uiAttachCount > 0;

        /// <summary>Tells the definition that a designer shows it.</summary>
        internal void AttachUI()
        {
            _uiAttachCount++;
        }

        /// <summary>Tells the definition that a designer no longer shows it.</summary>
        internal void DetachUI()
        {
            if (_uiAttachCount > 0)
            {
                _uiAttachCount--;
            }
        }

        /// <summary>
        /// Runs an action once the definition's file has loaded (after each element of the file was told its load
        /// completed); at once when the definition already stands in its tree (it was loaded, or made in memory).
        /// </summary>
        /// <param name="callback">The action.</param>
        public void AddSourceFileBackgroundLoadCompleteCallback(Action callback)
        {
            if (callback == null)
            {
                return;
            }
            if (Rooted)
            {
                callback();
                return;
            }
            (_loadCompleteCallbacks ?? (_loadCompleteCallbacks = new List<Action>())).Add(callback);
        }

        /// <inheritdoc />
        protected internal override void OnSourceFileBackgroundLoadComplete()
        {
            base.OnSourceFileBackgroundLoadComplete();
            var callbacks = _loadCompleteCallbacks;
            _loadCompleteCallbacks = null;
            if (callbacks != null)
            {
                foreach (var callback in callbacks)
                {
                    callback();
                }
            }
        }
    }
}
