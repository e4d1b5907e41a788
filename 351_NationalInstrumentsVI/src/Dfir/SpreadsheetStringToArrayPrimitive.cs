using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A primitive node that converts a spreadsheet string to a two-dimensional array. 
    /// </summary>
    public sealed class SpreadsheetStringToArrayPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Entry order fixes the Terminals indices used by the accessors.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData
            = new[]
                {
                    new CommonPluginNodeTerminalInfo
                        { Name = "array", Direction = Direction.Output, Usage = TerminalUsage.Error, DataType = SolvaNia.Double.MakeArray(2)},
                    new CommonPluginNodeTerminalInfo
                        { Name = "delimiter", Direction = Direction.Input, Usage = TerminalUsage.Static, DataType = SolvaNia.String},
                    new CommonPluginNodeTerminalInfo
                        { Name = "array type", Direction = Direction.Input, Usage = TerminalUsage.Error, DataType = SolvaNia.Double.MakeArray(2)},
                    new CommonPluginNodeTerminalInfo
                        { Name = "spreadsheet string", Direction = Direction.Input, Usage = TerminalUsage.Data, DataType = SolvaNia.String},
                    new CommonPluginNodeTerminalInfo
                        { Name = "format string", Direction = Direction.Input, Usage = TerminalUsage.Data, DataType = SolvaNia.String},
                };

        #region Construction, copy, disposal

        private SpreadsheetStringToArrayPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private SpreadsheetStringToArrayPrimitive(Diagram newParentDiagram, SpreadsheetStringToArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new node on the given Diagram.
        /// </summary>
        /// <param name="diagram">The Diagram to which the new node will be added.</param>
        /// <returns>The new node.</returns>
        public static SpreadsheetStringToArrayPrimitive Create(Diagram diagram)
        {
            return new SpreadsheetStringToArrayPrimitive(diagram);
        }
        #endregion

        #region Public Accessors
        // Explicit access to EVERY input and output terminal used by this
        // node.  This prevents implementation details from being exposed
        // to external users of this class in a way that would create dependency.

        /// <summary>
        /// The array of string self-describing elements
        /// </summary>
        public Terminal ArrayOutTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Array delimiter
        /// </summary>
        public Terminal DelimiterTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Array out type (data type for the output array)
        /// </summary>
        public Terminal TypeTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// A single spreadsheet string in delimiter/array format
        /// </summary>
        public Terminal StringInTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// Format that each element of the 2D data array will be formatted as.
        /// </summary>
        public Terminal FormatStringTerminal
        {
            get { return Terminals[4]; }
        }
        #endregion

        #region Framework overrides
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SpreadsheetStringToArrayPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <override />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Force resolve the output type.
            SemanticAnalysisTools.PullCompatibleInputType(TypeTerminal, t => IsAllowedSpreadsheetArrayType(t));
            ArrayOutTerminal.DataType = TypeTerminal.DataType;

            // A delimiter wired as a one-dimensional string array is taken on; otherwise the
            // terminal keeps its declared string type.
            SemanticAnalysisTools.PullCompatibleInputType(DelimiterTerminal, t => t.IsArrayOfType(ValriTorExtensions.IsString, 1));
            // Don't pull the type on the spreadsheet string - leave as a string
        }

        #endregion

        /// <summary>
        /// Decides which types are allowed on the output array.
        /// </summary>
        internal static bool IsAllowedSpreadsheetArrayType(ValriTor type)
        {
            // The rank is not checked here, only that the type is an array.
            if (!type.IsArray())
            {
                return false;
            }

            var elementType = type.GetElementType();

            // Only string or numeric element types are allowed.
            if (!elementType.IsString() && !elementType.IsNumeric())
            {
                return false;
            }

            if (elementType.IsNumeric())
            {
                // Complex and fixed-point numerics are rejected, so integer and real
                // floating-point element types remain.
                if (elementType.IsComplex() || elementType.IsAnyFixedPoint())
                {
                    return false;
                }
            }

            return true;
        }
    }
}
