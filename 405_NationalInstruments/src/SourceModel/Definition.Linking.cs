namespace NationalInstruments.SourceModel
{
    // Written new: the member 309's function and class definitions and 295's shared library definition override
    // (declared nowhere).
    public abstract partial class Definition
    {
        /// <summary>
        /// Gets whether the definition takes part in linking across models of computation: none by default.
        /// </summary>
        public virtual bool SupportsMCLinking => false;
    }
}
