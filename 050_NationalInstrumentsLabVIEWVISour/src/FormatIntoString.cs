using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Node for formatting text into a string based on a format.
    /// </summary>
    public class FormatIntoString : Node, IViewVerticalGrowNode
    {
        /// <summary>
        /// Number of grown input chunks, one input per chunk, placed after the five fixed
        /// terminals.
        /// </summary>
        private int _verticalChunkCount;

        private const string InitialStringTerminalIdentifier = "initString";
        private const string FormatStringTerminalIdentifier = "formatString";
        private const string ErrorInTerminalIdentifier = "errIn";
        private const string ResultingStringTerminalIdentifier = "outString";
        private const string ErrorOutTerminalIdentifier = "errOut";
        private const string InitialStringTerminalDesc = "initial string";
        private const string FormatStringTerminalDesc = "format string";
        private const string ErrorInTerminalDesc = "error in (no error)";
        private const string ResultingStringTerminalDesc = "resulting string";
        private const string InputTerminalDesc = "input";
        private const string ErrorOutTerminalDesc = "error out";

        /// <summary>
        /// Constructor
        /// </summary>
        public FormatIntoString()
        {
            // Terminal order 0 to 4 is fixed; the Get...Terminal accessors and FixedTerminalCount
            // depend on it.
            this.Terminals.Insert(0, new NodeTerminal(Direction.Input, BuiltinDataType.String,
                    InitialStringTerminalIdentifier, InitialStringTerminalDesc, PrimitiveGeometries.Input1TerminalGeometry));
            this.Terminals.Insert(1, new NodeTerminal(Direction.Input, BuiltinDataType.String,
                    FormatStringTerminalIdentifier, FormatStringTerminalDesc, PrimitiveGeometries.Input3TerminalGeometry));
            // Error in sits at index 2 but uses the Input2 geometry, while the format string at
            // index 1 uses Input3.
            this.Terminals.Insert(2, new NodeTerminal(Direction.Input, BuiltinDataType.FromType(typeof(Error)),
                    ErrorInTerminalIdentifier, ErrorInTerminalDesc, PrimitiveGeometries.Input2TerminalGeometry));
            this.Terminals.Insert(3, new NodeTerminal(Direction.Output, BuiltinDataType.String,
                    ResultingStringTerminalIdentifier, ResultingStringTerminalDesc, PrimitiveGeometries.Output1TerminalGeometry));
            this.Terminals.Insert(4, new NodeTerminal(Direction.Output, BuiltinDataType.FromType(typeof(Error)),
                    ErrorOutTerminalIdentifier, ErrorOutTerminalDesc, PrimitiveGeometries.Output2TerminalGeometry));
            this.Width = 28;
            // Starts with one formatted input, which is also the minimum.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Down);
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Gets the input terminal defined to provide an initial string.
        /// </summary>
        /// <returns>The input terminal defined to provide an initial string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetInitialStringTerminal()
        {
            return Terminals[0];
        }

        /// <summary>
        /// Gets the input terminal defined to provide the format string.
        /// </summary>
        /// <returns>The input terminal defined to provide the format string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetFormatStringTerminal()
        {
            return Terminals[1];
        }

        /// <summary>
        /// Gets the input terminal defined to accept an error.
        /// </summary>
        /// <returns>The input terminal defined to accept an error.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetErrorInTerminal()
        {
            return Terminals[2];
        }

        /// <summary>
        /// Gets the output terminal defined to provide the resulting string.
        /// </summary>
        /// <returns>The output terminal defined to provide the resulting string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetResultingStringTerminal()
        {
            return Terminals[3];
        }

        /// <summary>
        /// Gets the output terminal defined to output an error.
        /// </summary>
        /// <returns>The output terminal defined to output an error.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetErrorOutTerminal()
        {
            return Terminals[4];
        }

        /// <summary>
        /// Gets one of the input terminals.
        /// </summary>
        /// <param name="chunkNumber">The chunk number (0 based).</param>
        /// <returns>One of the input terminals.</returns>
        public Terminal GetInputTerminal(int chunkNumber)
        {
            // chunkNumber must be between 0 and VerticalChunkCount - 1; anything else throws
            // ArgumentOutOfRange.
            Verifier.Verify(chunkNumber, (chunkNumber >= 0) && (chunkNumber < VerticalChunkCount), ExceptionGenerator.ArgumentOutOfRange, "chunkNumber");
            // Grown inputs start after the five fixed terminals, so chunk 0 is terminal 5.
            return Terminals[FixedTerminalCount + chunkNumber];
        }

        /// <summary>
        /// Gets the name, (a.k.a the identifier) of an input terminal.
        /// </summary>
        /// <param name="chunkNumber">The chunk number.</param>
        /// <returns>
        /// Returns the name of an input terminal.
        /// </returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public string GetInputTerminalName(int chunkNumber)
        {
            // The name depends only on the chunk number, matching how ConcatenateStrings names its
            // inputs.
            return VerticalGrowNodeExtensions.CreateTerminalIDString(chunkNumber, 0);
        }

        public override bool Resizable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Accept visitor, and call specialized call for the interface
        /// </summary>
        /// <param name="visitor">visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Try to cast to VI visitor for specialized VI traversal
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // Should we go before or after specialized code?
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeSpecializedCall)
                {
                    base.AcceptVisitor(visitor);
                }

                // Specialized code
                virtualInstrumentVisitor.VisitFormatIntoString(this);

                // Should we go before or after specialized code?
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterSpecializedCall)
                {
                    base.AcceptVisitor(visitor);
                }
                return;
            }

            // Call base
            base.AcceptVisitor(visitor);
        }

        public double BottomMargin
        {
            get { return 0; }
        }

        public double TopMargin
        {
            // The 42-unit top margin leaves room for the fixed terminals above the grown inputs;
            // one chunk of 14 gives a height of 56.
            get { return 42; }
        }

        public double VerticalChunkHeight
        {
            get { return 14; }
        }


        public void CreateOneChunkOfTerminalsVertical(ref List<WireableTerminal> newTerminals)
        {
            // Grown inputs are typed Double, unlike the string-typed fixed inputs.
            newTerminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Double, InputTerminalDesc, new TerminalGeometry(PrimitiveGeometries.Input1TerminalGeometry.Bounds, PrimitiveGeometries.Input1TerminalGeometry.RelativeHotspot)));
        }

        /// <summary>
        /// Gets the fixed number of terminals on the Node not including chunks of dynamic terminals.
        /// </summary>
        public int FixedTerminalCount
        {
            // Must match the five terminals inserted in the constructor, or chunk indexing lands
            // on a fixed terminal.
            get { return 5; }
        }

        /// <summary>
        /// For a VerticalGrowNode, this is the minimum number of vertical
        /// chunks of terminals
        /// </summary>
        public int MinVerticalChunkCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Returns the number of terminals in each vertical chunk
        /// </summary>
        public int TerminalsPerVerticalChunk
        {
            get { return 1; }
        }

        /// <summary>
        /// The current vertical chunk count.
        /// </summary>
        public int VerticalChunkCount
        {
            get
            {
                return this._verticalChunkCount;
            }
            set
            {
                // Setter must store old value, apply new value, and enlist property item in transaction recruiter
                int oldVal = this._verticalChunkCount;
                this._verticalChunkCount = value;
                // Enlisting the old and new values lets the transaction undo or redo the change
                // through the setter lambda.
                TransactionRecruiter.EnlistPropertyItem((Element)this, "VerticalChunkCount", oldVal, this._verticalChunkCount,
                    (c, _) => this._verticalChunkCount = c, TransactionHints.DesignerInitiated);
            }
        }
    }
}
