namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Enum used to specify the type of Primitive Procedure.  This can be used to specify coloring diagramming, or used by
    /// Dfir visitors to determine the kind of functionality the Node is providing.
    /// </summary>
    public enum PrimitiveProc
    {
        /// <summary>
        /// Any mathematical operation that takes 0 or 1 input and provides 1 output.
        /// </summary>
        UnaryMathAndLogic = 0,

        /// <summary>
        /// Any mathematical operation that takes 0 or any number of inputs, and provides one output.
        /// </summary>
        NaryMathAndLogic = 1,

        /// <summary>
        /// Any comparison mathematical operation.
        /// </summary>
        Comparison = 2,

        /// <summary>
        /// Any string operation.
        /// </summary>
        String = 3,

        /// <summary>
        /// Any array operation.
        /// </summary>
        Array = 4,

        /// <summary>
        /// No documentation is given for this member; its value 5 is kept so numbering of later
        /// members stays fixed.
        /// </summary>
        ClassAndReference = 5,

        /// <summary>
        /// Represents any operation that interacts with the user.
        /// </summary>
        InputOutput = 6,

        /// <summary>
        /// Name kept as is; its value 7 sits between InputOutput and Miscellaneous and must not be
        /// renumbered.
        /// </summary>
        kHidnPP = 7,

        /// <summary>
        /// Functionality does not cleanly fit into any of the other categories.
        /// </summary>
        Miscellaneous = 8,

        // Named by the VI model's primitive descriptions (351's TDMS write, 381's occurrence, path-constant and temporary
        // directory primitives; 258's IP-to-string, TCP write and TCP wait primitives): categories of their own, with no
        // number any file gives (not persisted).
        DLLDecl,
        DataAccessAndComputation,
        SubVI,
        Function,
    }
}
