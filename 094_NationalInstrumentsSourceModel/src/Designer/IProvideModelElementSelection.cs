namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Interface is used to provide the ModelElement selected by the user
    /// Usually this happens on selection changed of the selected object.
    /// </summary>
    public interface IProvideModelElementSelection
    {
        /// <summary>
        /// Used by the model to provide the ModelElement selected by the user.
        /// Usually this happens on selection changed of the selected object.
        /// </summary>
        /// <param name="selection">Collections of elements that contain the selection. Should contain at least one element.</param>
        void AddToSelection(Modeling.ElementSelection selection);
    }
}
