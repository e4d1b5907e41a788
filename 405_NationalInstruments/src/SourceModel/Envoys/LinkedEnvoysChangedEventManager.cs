using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part): the weak event manager of Envoy.LinkedEnvoysChangedEvent that the target
    // selector listens through.

    /// <summary>
    /// Provides the WPF "weak event" pattern for the <see cref="Envoy.LinkedEnvoysChangedEvent"/> of envoys.
    /// </summary>
    public class LinkedEnvoysChangedEventManager : WeakEventManagerBase<Envoy, LinkedEnvoysChangedEventManager>
    {
        /// <inheritdoc />
        protected override void StartListening(object source)
        {
            if (source is Envoy envoy)
            {
                envoy.LinkedEnvoysChangedEvent += DeliverEvent;
            }
        }

        /// <inheritdoc />
        protected override void StopListening(object source)
        {
            if (source is Envoy envoy)
            {
                envoy.LinkedEnvoysChangedEvent -= DeliverEvent;
            }
        }
    }
}
