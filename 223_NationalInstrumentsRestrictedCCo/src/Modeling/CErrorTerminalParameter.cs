/*
 * Produces the C source text for a parameter that carries an error cluster. The generated function
 * sees this parameter as a __cnode_lverror pointer. An inner string parameter handles the
 * cluster's source field, and its includes, one-time setup and teardown, initialization and
 * cleanup are merged into this parameter's text. Initialization copies code and status into locals
 * and pre-sets the cluster to the unhandled-exception code with status 1. Cleanup writes the C
 * source string into the handle and, unless the parameter is input-only, copies the locals back
 * into the cluster. A dummy parameter uses zeroed locals and allocates its own handle, which
 * cleanup disposes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Dfir;

namespace NationalInstruments.Restricted.CCode.Modeling
{
    /// <summary>
    /// Restricted type.
    /// A CTerminalParamter that represents a LabVIEW Error cluster.
    /// </summary>
    internal class CErrorTerminalParameter : CTerminalParameter
    {
        /// <summary>
        /// Create a CErrorTerminalParameter
        /// </summary>
        public CErrorTerminalParameter(VariableInfo info)
            : this(info.Name, info.DataType, info.Direction, false)
        { }

        /// <summary>
        /// Create a CErrorTerminalParameter
        /// </summary>
        public CErrorTerminalParameter(string name, ValriTor type, Direction direction, bool dummy)
            : base(name, type, direction)
        {
            // Only error types are accepted; any other type throws ArgumentException.
            if (!type.IsError())
                throw new ArgumentException("Invalid terminal type passed to CErrorTerminalParameter");

            // Inner output string parameter for the cluster's source text. Its name,
            // "cnode_error_source", is also the C variable name used in the generated code.
            _sourceFieldParameter = new CStringTerminalParameter("cnode_error_source", PFTypes.String, Direction.Output);
            _isDummy = dummy;
        }

        /// <inheritdoc/>
        public override IEnumerable<string> RequiredIncludes
        {
            get { return _sourceFieldParameter.RequiredIncludes; }
        }

        /// <inheritdoc/>
        public override string OneTimeInitialization
        {
            get { return _sourceFieldParameter.OneTimeInitialization; }
        }

        /// <inheritdoc/>
        public override string ParameterInitialization
        {
            get
            {
                string paramIni = string.Empty;
                // Dummy case: code and status start at 0, and a cleared handle of sizeof(int)
                // bytes is allocated. If the allocation fails, the generated code returns before
                // anything else runs.
                if (_isDummy)
                {
                    paramIni += String.Format(CultureInfo.InvariantCulture,
                        @"
    int {0} = 0;
    unsigned char {1} = 0;
    LStrHandle {2} = {3}DSNewHClr(sizeof(int));
    if (!{2}) return;
", 
                        "cnode_error_code", 
                        "cnode_error_status", 
                        _sourceFieldParameter.ParameterName,
                        "__cnode_");
                }
                else
                {
                    // The cluster keeps the unhandled-exception code and status 1 until cleanup
                    // overwrites them from the locals. The user code therefore changes only
                    // cnode_error_code and cnode_error_status.
                    paramIni += String.Format(CultureInfo.InvariantCulture,
                    @"
    // Initialize {0}
    int {0} = {1}->{2};
    unsigned char {3} = {1}->{4};
    {1}->{2} = {5};
    {1}->{4} = 1;
    LStrHandle {6} = (LStrHandle)({1}->{7});
",
                    "cnode_error_code",
                    ParameterName,
                    "code",
                    "cnode_error_status",
                    "status",
                    CError.GetCIdentifier(CErrorEnum.UnhandledExceptionOccurred),
                    CStringTerminalParameter.ToParameterName("cnode_error_source"),
                    "source");
                }

                // The inner string initialization comes after the handle variable, because it
                // works with that declared handle.
                paramIni += _sourceFieldParameter.ParameterInitialization;
                return paramIni;
            }
        }

        /// <inheritdoc/>
        public override string ParameterCleanup
        {
            get
            {
                // Inner cleanup text. Only the non-dummy block uses it, placed after strlen inside
                // the null check.
                string paramCleanup = _sourceFieldParameter.ParameterCleanup;

                string targetDataInitialization;

                if (_isDummy)
                {
                    targetDataInitialization = String.Format(CultureInfo.InvariantCulture,
                        @"
    {0}DSDisposeHandle({1});
",
                    "__cnode_",
                    _sourceFieldParameter.ParameterName);
                }
                else
                {
                    // The handle is resized to the C string's length, and cnt is updated only when
                    // the resize returns 0. A null handle or a null string skips
                    // the whole block.
                    targetDataInitialization = String.Format(CultureInfo.InvariantCulture,
                    @"
    if ({0} && {1}) {{
        size_t len = strlen({1});{3}
        if ({2}NumericArrayResize(1, 1, (void*)&{0}, len) == 0) {{
            (*{0})->cnt = (int)len;
        }}
    }}
",
                    _sourceFieldParameter.ParameterName,
                    "cnode_error_source",
                    "__cnode_",
                    paramCleanup);
                }

                // Code and status are copied back unless the parameter is input-only. For an
                // input-only error the cluster keeps the values that initialization pre-set.
                if (this.ParameterDirection != ParameterDirections.Input)
                {
                    targetDataInitialization += String.Format(CultureInfo.InvariantCulture,
                    @"
    {0}->{2} = {1};
    {0}->{3} = {4};
",
                    ParameterName,
                    "cnode_error_code",
                    "code",
                    "status",
                    "cnode_error_status");
                }

                return targetDataInitialization;
            }
        }

        /// <inheritdoc/>
        public override string OneTimeFinalization
        {
            get { return _sourceFieldParameter.OneTimeFinalization; }
        }

        /// <inheritdoc/>
        public override string VariableTypeString
        {
            get
            {
                // The struct type name in the generated C; ParameterTypeString is a pointer to it.
                return "__cnode_lverror";
            }
        }

        /// <inheritdoc/>
        public override string ParameterTypeString
        {
            get
            {
                return "__cnode_lverror*";
            }
        }

        #region Private Data Members

        /// <summary>
        /// Built in the constructor and used for every generated fragment. It is never replaced.
        /// </summary>
        private readonly CStringTerminalParameter _sourceFieldParameter;
        private readonly bool _isDummy;

        #endregion
    }
}
