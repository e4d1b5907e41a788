namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Defines how a model element is displayed.  Each model element
    /// type should provide an element presentation implementation.
    /// </summary>
    public interface IElementPresentation
    {
        /// <summary>
        /// Creates the view-model object that represents the specified element.
        /// </summary>
        /// <param name="editControl">
        /// The designer edit control to which the view will be added.
        /// </param>
        /// <param name="element">
        /// The element to be displayed.
        /// </param>
        /// <returns>A new view-model object for the specified element.</returns>
        IElementViewModel BindToElement(DesignerEditControl editControl, NationalInstruments.SourceModel.Modeling.Element element);

        /// <summary>
        /// Initializes a newly-added element.  Called whenever an element
        /// is added while editing diagram design time data, but
        /// only when not loading a diagram, pasting an element or
        /// committing a diagram after the user is done editing.
        /// </summary>
        /// <param name="element">The element to initialize.</param>
        void InitializeElement(NationalInstruments.SourceModel.Modeling.Element element);
    }
}
