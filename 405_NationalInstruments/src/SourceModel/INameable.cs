namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A model element that has a name of its own (a label's owner, for instance, whose label may show that name).
    /// </summary>
    public interface INameable
    {
        /// <summary>Gets the element's name.</summary>
        /// <returns>The name.</returns>
        string GetName();
    }
}
