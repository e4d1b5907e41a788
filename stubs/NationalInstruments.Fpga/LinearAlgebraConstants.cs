// Stand-in for the FPGA module's linear-algebra IP constants that the multirate diagram's linear-algebra nodes (263) name: the
// option and pattern kinds, with only the members those files name. The nodes persist them by name (enum serializer), so no
// numbers are given; the first member of each is its default(). What each option makes of an FPGA core is the absent module's.
namespace NationalInstruments.Fpga.CommonModel
{
    /// <summary>
    /// Constants of the dot-product core.
    /// </summary>
    public static class LinearAlgebraDotProductConstants
    {
        /// <summary>
        /// The FPGA resources the core is built from (the module's list; none is named by the callers).
        /// </summary>
        public enum ResourceOptionType
        {
        }
    }

    /// <summary>
    /// Constants of the matrix-transpose core.
    /// </summary>
    public static class LinearAlgebraMatrixTransposeConstants
    {
        /// <summary>
        /// How the input matrix arrives.
        /// </summary>
        public enum InputPatternType
        {
            Row,
            Column,
            HorizontalInput
        }

        /// <summary>
        /// The FPGA resources the core is built from.
        /// </summary>
        public enum ResourceOptionType
        {
            BlockRam
        }
    }

    /// <summary>
    /// Constants of the matrix-multiply core.
    /// </summary>
    public static class LinearAlgebraMatrixMultiplyConstants
    {
        /// <summary>
        /// How an input matrix arrives.
        /// </summary>
        public enum InputPattern
        {
            Element,
            Row,
            Column,
            VectorRowWise,
            VectorColumnWise,
            MatrixRowMajor,
            MatrixColumnMajor
        }

        /// <summary>
        /// How the product leaves. The matrix multiply lists its valid patterns as Matrix, VectorColumnWise, VectorRowWise and
        /// its view model binary-searches that list, which must so be ascending; the node's default pattern (0) is one of them.
        /// </summary>
        public enum OutputPattern
        {
            Matrix,
            VectorColumnWise,
            VectorRowWise,
            Scalar,
            Row,
            Column
        }

        /// <summary>
        /// The implementation of the core.
        /// </summary>
        public enum ImplementationOption
        {
            NotChosen
        }
    }
}
