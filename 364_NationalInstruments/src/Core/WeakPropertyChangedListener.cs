using System;
using System.ComponentModel;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Passes the property-changed notices of a source to a handler, for as long as the listener
    /// itself is alive. The source holds the listener only weakly.
    /// </summary>
    public sealed class WeakPropertyChangedListener
    {
        private readonly Action<string> _handler;

        public WeakPropertyChangedListener(INotifyPropertyChanged source, Action<string> handler)
        {
            _handler = handler;
            var weakListener = new WeakReference<WeakPropertyChangedListener>(this);
            PropertyChangedEventHandler sourceHandler = null;
            sourceHandler = (sender, e) =>
            {
                if (weakListener.TryGetTarget(out var listener))
                {
                    listener._handler(e.PropertyName);
                }
                else
                {
                    source.PropertyChanged -= sourceHandler;
                }
            };
            source.PropertyChanged += sourceHandler;
        }
    }
}
