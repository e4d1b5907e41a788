namespace NationalInstruments.GuidedHelpFramework.Model
{
    using NationalInstruments.GuidedHelpFramework.Interfaces;
    using System;

    /// <summary>
    /// Represents a weak event manager for the ISimpleDataChanged event of an Object.
    /// </summary>
    public class SimpleDataChangedEventManager : WeakEventManagerBase<ISimpleDataChanged, SimpleDataChangedEventManager>
    {
        /// <inheritdoc />
        protected override void StartListening(object source)
        {
            ((ISimpleDataChanged)source).SimpleDataChanged += DeliverEvent;
        }

        /// <inheritdoc />
        protected override void StopListening(object source)
        {
            ((ISimpleDataChanged)source).SimpleDataChanged -= DeliverEvent;
        }
    }
}
