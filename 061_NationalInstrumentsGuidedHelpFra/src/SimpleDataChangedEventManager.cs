namespace NationalInstruments.GuidedHelpFramework.Model
{
    using NationalInstruments.GuidedHelpFramework.Interfaces;
    using System;

    /// <summary>
    /// Represents a weak event manager for the ISimpleDataChanged event of an Object.
    /// </summary>
    public class SimpleDataChangedEventManager : WeakEventManagerBase<ISimpleDataChanged, SimpleDataChangedEventManager>
    {
    }
}
