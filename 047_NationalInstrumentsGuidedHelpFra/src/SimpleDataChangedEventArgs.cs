/*
 * Event data for SimpleDataChanged, holding the AbstractSimpleData that RaiseSimpleDataChanged
 * passes as itself.
 */
using System;

namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    public class SimpleDataChangedEventArgs : EventArgs
    {
        public SimpleDataChangedEventArgs(AbstractSimpleData simpleData)
        {
            SimpleData = simpleData;
        }

        public AbstractSimpleData SimpleData { get; set; }
    }
}
