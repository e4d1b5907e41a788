namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Visitor for the different kinds of paths.
    /// </summary>
    public interface ILVPathVisitor
    {
        /// <summary>
        /// Visits a relative path.
        /// </summary>
        void VisitRelativePath(RelativePath path);

        /// <summary>
        /// Visits an absolute path.
        /// </summary>
        void VisitAbsolutePath(AbsolutePath path);

        /// <summary>
        /// Visits a pseudopath.
        /// </summary>
        void VisitPseudopath(Pseudopath path);

        /// <summary>
        /// Visits an invalid path.
        /// </summary>
        void VisitInvalidPath(InvalidPath path);

        /// <summary>
        /// Visits an in-memory file path.
        /// </summary>
        void VisitInMemoryFilePath(InMemoryFilePath path);

        /// <summary>
        /// Visits a path inside an LLB.
        /// </summary>
        void VisitLLBPath(LLBPath path);
    }
}
