namespace NationalInstruments.SourceModel
{
    // Written new: the owner test the menu editor's commands of part 318 make.
    public abstract partial class Element
    {
        /// <summary>Gets whether the element has an owner.</summary>
        public bool HasOwner => Owner != null;
    }
}
