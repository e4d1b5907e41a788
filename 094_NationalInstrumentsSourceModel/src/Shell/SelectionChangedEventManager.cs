namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Implements a weak event manager for the SelectionChanged event of the IUserInterface service.
    /// </summary>
    public class SelectionChangedEventManager : WeakEventManagerBase<IUserInterface, SelectionChangedEventManager> 
    {
    }
}
