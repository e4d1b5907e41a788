namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the facade of a model element, as 309's literal behaviors and docked
    // constants implement it and its view code asks an element's services for it.

    /// <summary>
    /// A model element that presents another under a facade: the facade's name picks the view made for it.
    /// </summary>
    public interface IModelFacade
    {
        /// <summary>Gets the name of the facade that sourced this element.</summary>
        string Facade { get; }
    }
}
