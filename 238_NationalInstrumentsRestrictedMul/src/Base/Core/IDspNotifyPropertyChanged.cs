namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    /// <summary>
    /// A multirate diagram element that tells its observers of a changed property (ModelHelpers.NotifyObservers).
    /// </summary>
    public interface IDspNotifyPropertyChanged
    {
        void NotifyObservers(string propertyName);
    }
}
