/*
 * Exposes the event that AbstractSimpleData raises with itself as the payload.
 */
using System;

namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    public interface ISimpleDataChanged
    {
        event EventHandler<SimpleDataChangedEventArgs> SimpleDataChanged;
    }
}
