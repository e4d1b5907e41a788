namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Implements a weak event manager for the SelectionChanged event of the IUserInterface service.
    /// </summary>
    public class SelectionChangedEventManager : WeakEventManagerBase<IUserInterface, SelectionChangedEventManager> 
    {
        protected override void StartListening(object source)
        {
            ((IUserInterface)source).SelectedChanged += DeliverEvent;
        }

        protected override void StopListening(object source)
        {
            ((IUserInterface)source).SelectedChanged -= DeliverEvent;
        }
    }
}
