namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the size of a data type's image that the type pickers ask a type asset
    // provider for (381's property path menu asks for the small one).

    /// <summary>
    /// The size of the image of a data type.
    /// </summary>
    public enum TypeImageSize
    {
        /// <summary>The small image (menus and lists).</summary>
        Small
    }
}
