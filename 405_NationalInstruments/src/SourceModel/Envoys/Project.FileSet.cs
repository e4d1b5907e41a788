namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part): 341's system designer locks its documents while their project's file set can't change.
    public partial class Project
    {
        /// <summary>Gets whether files may be added to or taken from the project: not while it closes.</summary>
        /// <returns>True when the file set may change.</returns>
        public bool CanModifyFileSet()
        {
            return !IsClosing;
        }
    }
}
