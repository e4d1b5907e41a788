using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.AutoLayout.MinimalNudgeLayout.LPSolver
{
    /// <summary>
    /// This class houses the native calls to the GLPK (GNU Linear Programming Kit) library.
    /// </summary>
    internal class GlpSolverNativeMethods
    {
        #region Constant and read-only fields - internal to class

        /// <summary>
        /// Define the path to the Glpk library
        /// </summary>
        private const string LibraryPathGlpk = "glpk_4_55.dll";
        
        /// <summary>
        /// The direction of the objective (GLPK's GLP_MIN and GLP_MAX), for <see cref="GlpSetObtimizationDirection"/>.
        /// </summary>
        internal enum OptimizationDirection
        {
            /// <summary>Minimize the objective.</summary>
            Minimize = 1,
            /// <summary>Maximize the objective.</summary>
            Maximize = 2,
        }

        /// <summary>
        /// Enumerates the different configurations of bounds of an LP variable
        /// </summary>
        internal enum VariableType
        {
            /// <summary>
            /// Is free - has no bounds on it at all
            /// </summary>
            GlpFree = 1,
            /// <summary>
            /// Has a lower bound, but the upper bound is infinite
            /// </summary>
            GlpLowerBound = 2,
            /// <summary>
            /// Has an upper bound, but the lower bound is infinite
            /// </summary>
            GlpUpperBound = 3,
            /// <summary>
            /// Has lower and upper bounds
            /// </summary>
            GlpDoubleBound = 4,
            /// <summary>
            /// Both lower and upper bounds are the same value
            /// </summary>
            GlpFixed = 5
        }
        #endregion

        #region Structs internal to the class

        /// <summary>
        /// Specifies the parameters that are used to specify how to solve the LP. This is a pointer
        /// to a pretty large struct which has native data in it. Must be *INSIDE* this struct to
        /// match the data types of GLPK.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct GlpSimplexSolverControlParameters
        {
            /// <summary>
            /// Message level for terminal output: GLP_MSG_OFF, GLP_MSG_ERR, GLP_MSG_ON, GLP_MSG_ALL
            /// </summary>
            internal int MessageLevel;
            /// <summary>
            /// Type of algorithm to be used: GLP_PRIMAL, GLP_DUAL, GLP_DUALP
            /// </summary>
            internal int Method;
            /// <summary>
            /// Pivot used. When the primal simplex method is used, this parameter specifies the
            /// pivot type. Only GLP_PT_STD (the standard textbook pivot) and GLP_PT_PSE (the
            /// projected steepest edge) are currently supported.
            /// </summary>
            internal int Pricing;
            /// <summary>
            /// Rato test algorithm used: GLP_RT_STD, GLP_RT_HAR
            /// </summary>
            internal int RatioTest;
            /// <summary>
            /// Relative tolerance used to check if the current basic solution is primal feasible.
            /// </summary>
            internal double TolBnd;
            /// <summary>
            /// Absolute tolerance used to check if the current basic solution is dual feasible.
            /// </summary>
            internal double TolDj;
            /// <summary>
            /// Relative tolerance used to choose eligible pivotal elements of the simplex table.
            /// </summary>
            internal double TolPiv;
            /// <summary>
            /// Lower limit of the the objective function. If on the phase II the objective
            /// function reaches this limit and continues decreasing, the solver stops the
            /// search. This parameter is used in the dual simplex method only.
            /// </summary>
            internal double ObjLowerLimit;
            /// <summary>
            /// Upper limit of the the objective function. If on the phase II the objective
            /// function reaches this limit and continues increasing, the solver stops the
            /// search. This parameter is used in the dual simplex method only.
            /// </summary>
            internal double ObjUpperLimit;
            /// <summary>
            /// Simplex iterations limit. If this value is positive, it is decreased by one each
            /// time when one simplex iteration has been performed, and reaching zero value
            /// signals the solver to stop the search. negative value means no iterations limit.
            /// </summary>
            internal int IterationLimit;
            /// <summary>
            /// Searching time limit, in milliseconds. If this value is positive, it is decreased
            /// each time when one simplex iteration has been performed by the amount of time
            /// spent for the iteration, and reaching zero value signals the solver to stop the
            /// search. Negative value means no time limit.
            /// </summary>
            internal int TimeLimit;
            /// <summary>
            /// Output frequency, in iterations. This parameter specifies how frequently the
            /// solver sends information about the solution to the standard output.
            /// </summary>
            internal int OutFrequency;
            /// <summary>
            /// Output delay, in milliseconds. This parameter specifies how long the solver
            /// should delay sending information about the solution to the standard output.
            /// </summary>
            internal int OutDelay;
            /// <summary>
            /// If this flag is set, the routine default simply processes the LP problem
            /// data without using the basis passed to the solver and without modifying it
            /// </summary>
            internal int Presolve;
            /// <summary>
            ///  Needed for glpk internal alignment. Never used anywhere by us
            /// </summary>
            internal double[] Foobar;
        }
        #endregion

        #region Native calls to GLPK

        /// <summary>
        /// Fetches the pointer to allocated LP problem memory in the native library. The
        /// later functions will take this as their parameter
        /// </summary>
        /// <returns>The pointer to allocated LP memory</returns>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_create_prob", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr GlpCreateProblem();
        /// <summary>
        /// Reads an LP problem file.
        /// </summary>
        /// <param name="lp">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="something">This is a deprecated parameter in glpk and is always 0 always.</param>
        /// <param name="fileName">Path to the .LP file containing the LP definition</param>
        /// <returns>IntPtr.Zero if the file was read successfully. If an error has occured,
        /// returns a non-zero value.</returns>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_read_lp", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern IntPtr GlpReadProblem(IntPtr lp, IntPtr something, [MarshalAs(UnmanagedType.LPStr)]string fileName);
        /// <summary>
        /// Initializes solver control parameters, which are passed to the routine
        /// default. Initially the parameters are set to the following default
        /// values: MessageLevel = GLP MSG ALL; Method = GLP PRIMAL; Pricing =
        /// GLP PT STD; RatioTest = GLP RT STD; TolBnd = 1e-7; TolDj = 1e-7;
        /// TolPiv = 1e-9; ObjLowerLimit = -DBL MAX; ObjUpperLimit = +DBL MAX;
        /// IterationLimit = -1; TimeLimit = -1, OutFrequency = 200; OutDelay =
        /// 3000; Presolve = GLP OFF
        /// </summary>
        /// <param name="smcpParm">Simplex solver control parameters</param>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_init_smcp", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void GlpInitSmcp(ref GlpSimplexSolverControlParameters smcpParm);
        /// <summary>
        /// Solves LP using the simplex method. Is the main function of GLP.
        /// </summary>
        /// <param name="lp">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="parm">Simplex solver control parameters</param>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_simplex", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int GlpSimplex(IntPtr lp, ref GlpSimplexSolverControlParameters parm);
        /// <summary>
        /// Fetches the numerical value of the objective function
        /// </summary>
        /// <param name="lp">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="parm">Simplex solver control parameters (not sure what these are for
        /// here)</param>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_get_obj_val", CallingConvention = CallingConvention.Cdecl)]
        internal static extern double GlpGetObjectiveValue(IntPtr lp, ref GlpSimplexSolverControlParameters parm);
        /// <summary>
        /// Gets the number of columns in an LP file. After calling GlpReadProblem, this calls
        /// this to retrieve the size of the LP's column set in order for the caller to allocate
        /// space for the names of the columns, which they then fetch with the following function
        /// GlpGetColumnName.
        /// </summary>
        /// <param name="lp">Pointer to allocated LP problem memory in the native library</param>
        /// <returns>The number of columns in the LP</returns>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_get_num_cols", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int GlpGetNumberColumns(IntPtr lp);
        /// <summary>
        /// Gets the column name from an LP problem according to its id.
        /// </summary>
        /// <param name="lp">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="j">The index in the columns set to the column we want to get
        /// the name of.</param>
        /// <returns>The column name, as an IntPtr that must be converted to a string</returns>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_get_col_name", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr GlpGetColumnName(IntPtr lp, int j);
        /// <summary>
        ///  returns the value of the primal variable (this includes aux variables and real ones).
        ///  we need to call this after we solve the problem and get the objective value.
        ///  this is actually how we get back out our LP results.
        /// </summary>
        /// <param name="lp">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="j">The index in the columns set to the column we want to get
        /// the primal value of.</param>
        /// <returns>The primal value of the column</returns>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_get_col_prim", CallingConvention = CallingConvention.Cdecl)]
        internal static extern double GlpGetColumnPrimalValue(IntPtr lp, int j);
        /// <summary>
        /// Frees all memory allocated to an LP problem
        /// </summary>
        /// <param name="lp">Pointer to allocated LP problem memory in the native library</param>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_delete_prob", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void GlpDeleteProblem(IntPtr lp);
        /// <summary>
        /// Sets the problem name. This is optional.
        /// </summary>
        /// <param name="problem">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="problemName">Name of the LP problem</param>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_set_prob_name", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern void GlpSetProblemName(IntPtr problem, [MarshalAs(UnmanagedType.LPStr)]string problemName);
        /// <summary>
        ///  Sets the LP's optimization direction. 1 is the goal to minimize, and 2 the goal
        ///  to maximize.
        /// </summary>
        /// <param name="problem">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="direction">Pure 1 or 2 value corresponding to minimize or maximize</param>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_set_obj_dir", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void GlpSetObtimizationDirection(IntPtr problem, int direction);
        /// <summary>
        /// Adds rows (constraints) into an LP.
        /// </summary>
        /// <param name="problem">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="nRows">The number of rows to add to our problem</param>
        /// <returns>The index of the first added row</returns>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_add_rows", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int GlpAddRows(IntPtr problem, int nRows);
        /// <summary>
        /// Add a human-readable connotation to the row. Like a variable name, but business
        /// equations definition.
        /// </summary>
        /// <param name="problem">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="rowId">The unique index id of the row we are naming</param>
        /// <param name="rowName">The name of the row</param>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_set_row_name", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern void GlpSetRowName(IntPtr problem, int rowId, [MarshalAs(UnmanagedType.LPStr)]string rowName);
        /// <summary>
        /// Sets the bounds on a row. See GlpSetColumnBounds.
        /// </summary>
        /// <param name="problem">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="rowId">The unique index id of the row we are setting the bounds on</param>
        /// <param name="type">1, 2, 3, 4, or 5 - defines if you have upper, lower, or double bounds</param>
        /// <param name="lowerBound">The lower bound</param>
        /// <param name="upperBound">The upper bound</param>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_set_row_bnds", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void GlpSetRowBounds(IntPtr problem, int rowId, int type, double lowerBound, double upperBound);
        /// <summary>
        /// Adds columns to an LP problem.
        /// </summary>
        /// <param name="problem">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="nColumns">The number of columns to add to our problem</param>
        /// <returns>The index of the first added column</returns>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_add_cols", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int GlpAddColumns(IntPtr problem, int nColumns);
        /// <summary>
        /// Add a human-readable variable name, like x, or y, or any of our variables.
        /// </summary>
        /// <param name="problem">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="columnId">The id of the column to name</param>
        /// <param name="columnName">The human readable name of the column/variable</param>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_set_col_name", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern void GlpSetColumnName(IntPtr problem, int columnId, [MarshalAs(UnmanagedType.LPStr)]string columnName);
        /// <summary>
        /// Set one of the primary values of the objective function.
        /// </summary>
        /// <param name="problem">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="columnId">The id of the column to set the coefficient on</param>
        /// <param name="coefficient">The coefficient to set in the objective equation</param>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_set_obj_coef", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void GlpSetObjectiveCoefficient(IntPtr problem, int columnId, double coefficient);
        /// <summary>
        /// Sets the bounds on each column:
        /// type 1 = free - has no bounds on it at all
        /// type 2 = Has a lower bound, but the upper bound is infinite
        /// type 3 = Has an upper bound, but the lower bound is infinite
        /// type 4 = Has lower and upper bounds
        /// type 5 = Both lower and upper bounds are the same value, equality.
        /// </summary>
        /// <param name="problem">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="columnId">The id of the column to set the upper and/or lower bounds on</param>
        /// <param name="type">1, 2, 3, 4, or 5 - the scope of the equation/inequation.</param>
        /// <param name="lowerBound">The lower bound</param>
        /// <param name="upperBound">The upper bound</param>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_set_col_bnds", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void GlpSetColumnBounds(IntPtr problem, int columnId, int type, double lowerBound, double upperBound);
        /// <summary>
        /// Sets the sparse matrix values. This gets the co-efficients and selects the correct
        /// row/column indexes to set the values in. This in essence defines the problem.
        /// </summary>
        /// <param name="problem">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="ne">The length of the sparse array. Glpk wants this value always to
        /// be its typed array's length, so we pass it in.</param>
        /// <param name="ia">The row values to sparsely set. The index at this in the array
        /// corresponds to the value in 'ja' in the array of the same index and 'upperBound' in
        /// the array of the same value.</param>
        /// <param name="ja">The column values to sparsely set. The index at this in the array
        /// corresponds to the value in 'ia' in the array of the same index and 'upperBound' in
        /// the array of the same value.</param>
        /// <param name="upperBound">The upper bound value to set at the row/column coordinate</param>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_load_matrix", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void GlpLoadMatrix(IntPtr problem, int ne, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)]int[] ia, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)]int[] ja, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)]double[] upperBound);
        /// <summary>
        /// Writes an LP problem definition file to disk in the LP file format.
        /// This routine writes the problem data to an ASCII-encoded file, which can be printed
        /// and easily understood by a human.
        /// </summary>
        /// <param name="problem">Pointer to allocated LP problem memory in the native library</param>
        /// <param name="parm">Reserved parameter</param>
        /// <param name="fileName">A path to a file to write the LP file definition to</param>
        [DllImport(LibraryPathGlpk, EntryPoint = "glp_write_lp", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern void GlpWriteProblem(IntPtr problem, IntPtr parm, [MarshalAs(UnmanagedType.LPStr)]string fileName);
        #endregion
    }
}
