namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Some adorners need to be reselected. This mostly happens in the case of modifing the structure of the
    /// element such as in expandable structures i.e. multi branch wire.
    /// </summary>
    public interface IReselectableAdorner
    {
        /// <summary>
        /// Implement this method to reselect the adorner.
        /// </summary>
        void Reselect();
    }
}
