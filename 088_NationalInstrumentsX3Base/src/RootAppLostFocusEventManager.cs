using System.Windows;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// Weak event manager for the root application losing focus.
    /// </summary>
    public class RootAppLostFocusEventManager : WeakEventManagerBase<IPage, RootAppLostFocusEventManager>
    {
        /// <summary>
        /// ctor for event manager
        /// </summary>
        public RootAppLostFocusEventManager()
        {
            
        }

        /// <inheritdoc />
        protected override void StartListening(object source)
        {
            ((IPage)source).RootAppLostFocus += DeliverEvent;
        }

        /// <inheritdoc />
        protected override void StopListening(object source)
        {
            ((IPage)source).RootAppLostFocus -= DeliverEvent;
        }
    }
}
