namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.DataTypes;
    using NationalInstruments.SourceModel.Modeling;

    /// <summary>
    /// (string X string X I32 X string -> I32 X string X I32 X string)
    /// </summary>
    public class ScanFromString : Node, IViewVerticalGrowNode
    {
        #region Constructor

        /// <summary>
        /// Initializes a new ScanFromString.
        /// </summary>
        public ScanFromString()
            : base()
        {
            // Fixed Input Terminals
            this.Terminals.Insert(InputStringTerminalIndex,
                new NodeTerminal(
                Direction.Input,
                BuiltinDataType.String,
                InputStringTerminalIdentifier,
                InputStringTerminalDesc,
                PrimitiveGeometries.Input1TerminalGeometry));
            // Inserting at each index in ascending order keeps every terminal at the position its
            // index constant names; reordering these calls would shift later terminals and break
            // the accessors.
            this.Terminals.Insert(FormatStringTerminalIndex,
                new NodeTerminal(
                Direction.Input,
                BuiltinDataType.String,
                FormatStringTerminalIdentifier,
                FormatStringTerminalDesc,
                PrimitiveGeometries.Input4TerminalGeometry));
            // The initial scan location is an Int32 input; its geometry slot differs from its
            // index, so screen position and list position are independent.
            this.Terminals.Insert(InitialScanLocationTerminalIndex,
                new NodeTerminal(
                Direction.Input,
                BuiltinDataType.Int32,
                InitialScanLocationTerminalIdentifier,
                InitialScanLocationTerminalDesc,
                PrimitiveGeometries.Input3TerminalGeometry));
            // The error cluster type comes from the runtime Error class, so error in and error out
            // wire only to that type.
            this.Terminals.Insert(ErrorInTerminalIndex,
                new NodeTerminal(
                Direction.Input,
                BuiltinDataType.FromType(typeof(CoreRuntime.Error)),
                ErrorInTerminalIdentifier,
                ErrorInTerminalDesc,
                PrimitiveGeometries.Input2TerminalGeometry));
            // Fixed Output Terminals
            this.Terminals.Insert(RemainingStringTerminalIndex,
                new NodeTerminal(
                Direction.Output,
                BuiltinDataType.String,
                RemainingStringTerminalIdentifier,
                RemainingStringTerminalDesc,
                PrimitiveGeometries.Output1TerminalGeometry));
            // Offset past scan is Int32, matching the initial scan location input so the two can
            // be chained between nodes.
            this.Terminals.Insert(OffsetPastScanTerminalIndex,
                new NodeTerminal(
                Direction.Output,
                BuiltinDataType.Int32,
                OffsetPastScanTerminalIdentifier,
                OffsetPastScanTerminalDesc,
                PrimitiveGeometries.Output3TerminalGeometry));
            // Error out is the last fixed terminal at index 6; FixedTerminalCount (7) must stay
            // one past this index because grown chunk terminals start right after it.
            this.Terminals.Insert(ErrorOutTerminalIndex,
                new NodeTerminal(
                Direction.Output,
                BuiltinDataType.FromType(typeof(CoreRuntime.Error)),
                ErrorOutTerminalIdentifier,
                ErrorOutTerminalDesc,
                PrimitiveGeometries.Output2TerminalGeometry));

            // Only the width is fixed here; the height comes from the chunk count and margins
            // below.
            Width = 28;

            // One chunk is the minimum, so a new node always has one default input and one output
            // after the seven fixed terminals.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Bottom);
            // Height must be recomputed after the chunk count is set; with TopMargin 56, one chunk
            // of 14 and BottomMargin 0 the node is 70 tall.
            this.RecalculateNodeHeight();
        }

        #endregion
        #region Terminal Accessors

        /// <summary>
        /// Gets the input string terminal.
        /// </summary>
        /// <returns>input string terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetInputStringTerminal()
        {
            return this.Terminals[InputStringTerminalIndex];
        }

        /// <summary>
        /// Gets the format string terminal.
        /// </summary>
        /// <returns>format string terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetFormatStringTerminal()
        {
            return this.Terminals[FormatStringTerminalIndex];
        }

        /// <summary>
        /// Gets the initial scan location terminal.
        /// </summary>
        /// <returns>initial scan location terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetInitialScanLocationTerminal()
        {
            return this.Terminals[InitialScanLocationTerminalIndex];
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        /// <returns>error in terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetErrorInTerminal()
        {
            return this.Terminals[ErrorInTerminalIndex];
        }

        /// <summary>
        /// Gets the remaining string terminal.
        /// </summary>
        /// <returns>remaining string terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetRemainingStringTerminal()
        {
            return this.Terminals[RemainingStringTerminalIndex];
        }

        /// <summary>
        /// Gets the offset past scan terminal.
        /// </summary>
        /// <returns>offset past scan terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetOffsetPastScanTerminal()
        {
            return this.Terminals[OffsetPastScanTerminalIndex];
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        /// <returns>error out terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetErrorOutTerminal()
        {
            return this.Terminals[ErrorOutTerminalIndex];
        }

        /// <summary>
        /// Gets a default value terminal.
        /// </summary>
        /// <param name="chunkNumber">chunk number</param>
        /// <returns>both default value terminals</returns>
        public Terminal GetDefaultTerminal(int chunkNumber)
        {
            // Chunk numbers run from 0 to VerticalChunkCount minus 1; anything else throws an
            // argument-out-of-range error.
            Verifier.Verify(chunkNumber, chunkNumber >= 0 && chunkNumber < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunkNumber");
            // Each chunk holds two terminals, default first; for chunk 2 the default terminal is
            // at 7 + 2 * 2 = 11.
            return this.Terminals[FixedTerminalCount + (chunkNumber * TerminalsPerVerticalChunk)];
        }

        /// <summary>
        /// Gets the default terminal identifier for a given chunk number
        /// </summary>
        /// <param name="chunkNumber">the chunk number to create the default id for</param>
        /// <returns>default terminal identifier</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public string GetDefaultTerminalIdentifier(int chunkNumber)
        {
            // The identifier uses slot 0 for the chunk; the output identifier uses slot 1, so the
            // two terminals of a chunk get distinct identifier strings.
            return VerticalGrowNodeExtensions.CreateTerminalIDString(chunkNumber, 0);
        }

        /// <summary>
        /// Gets the output terminal.
        /// </summary>
        /// <param name="chunkNumber">chunk number</param>
        /// <returns>output terminal</returns>
        public Terminal GetOutputTerminal(int chunkNumber)
        {
            Verifier.Verify(chunkNumber, chunkNumber >= 0 && chunkNumber < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunkNumber");
            // The output is the second terminal of its chunk; for chunk 2 it sits at 7 + 2 * 2 + 1
            // = 12.
            return this.Terminals[FixedTerminalCount + (chunkNumber * TerminalsPerVerticalChunk) + 1];
        }

        /// <summary>
        /// Gets the output terminal identifier for a given chunk number
        /// </summary>
        /// <param name="chunkNumber">the chunk number to create the output id for</param>
        /// <returns>output terminal identifier</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public string GetOutputTerminalIdentifier(int chunkNumber)
        {
            // Slot 1 matches the output's offset within its chunk, distinct from the default
            // identifier for the same chunk.
            return VerticalGrowNodeExtensions.CreateTerminalIDString(chunkNumber, 1);
        }

        #endregion
        #region Node methods

        /// <summary>
        /// Returns whether a node is resizable
        /// </summary>
        public override bool Resizable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Accept the visitor.
        /// </summary>
        /// <param name="visitor">visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var nodeVisitor = visitor as IVirtualInstrumentVisitor;
            if (nodeVisitor != null)
            {
                // The visitor decides whether base traversal runs before or after the
                // type-specific visit; with neither setting, base is never called for this
                // visitor.
                if (nodeVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
                {
                    base.AcceptVisitor(visitor);
                }

                nodeVisitor.VisitScanFromString(this);
                if (nodeVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that do not know this node type still get the generic node traversal.
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        #region IVerticalGrowNode Implementation

        /// <summary>
        /// Gets the bottom margin.
        /// </summary>
        public double BottomMargin
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the top margin.
        /// </summary>
        public double TopMargin
        {
            // The top margin reserves room above the first chunk for the fixed terminals.
            get { return 56; }
        }

        /// <summary>
        /// Gets the height of one vertical chunk.
        /// </summary>
        public double VerticalChunkHeight
        {
            get { return 14; }
        }

        /// <summary>
        /// Creates the terminals of one vertical chunk.
        /// </summary>
        /// <param name="newTerminals">list that receives the new terminals</param>
        public void CreateOneChunkOfTerminalsVertical(ref List<WireableTerminal> newTerminals)
        {
            // Default and output terminals are added in this order; GetDefaultTerminal and
            // GetOutputTerminal rely on default at offset 0 and output at offset 1 within a chunk.
            newTerminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Double, DefaultTerminalDesc, new TerminalGeometry(PrimitiveGeometries.Input1TerminalGeometry.Bounds, PrimitiveGeometries.Input1TerminalGeometry.RelativeHotspot)));
            // Both chunk terminals are Double, and fresh geometry objects are built from the
            // shared primitive geometries for each chunk.
            newTerminals.Add(new NodeTerminal(Direction.Output, BuiltinDataType.Double, OutputTerminalDesc, new TerminalGeometry(PrimitiveGeometries.Output1TerminalGeometry.Bounds, PrimitiveGeometries.Output1TerminalGeometry.RelativeHotspot)));
        }

        /// <summary>
        /// Gets the number of fixed terminals.
        /// </summary>
        public int FixedTerminalCount
        {
            // Must equal the number of fixed terminals inserted in the constructor, otherwise
            // chunk index arithmetic points at fixed terminals.
            get { return 7; }
        }

        /// <summary>
        /// Gets the minimum number of vertical chunks.
        /// </summary>
        public int MinVerticalChunkCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of terminals per vertical chunk.
        /// </summary>
        public int TerminalsPerVerticalChunk
        {
            // Must match the number of terminals added in CreateOneChunkOfTerminalsVertical.
            get { return 2; }
        }

        /// <summary>
        /// Gets or sets the number of vertical chunks.
        /// </summary>
        public int VerticalChunkCount
        {
            get
            {
                return this._verticalChunkCount;
            }

            set
            {
                int original = this._verticalChunkCount;
                // The field is set before enlisting so the transaction records both the old and
                // new values; undo restores through the lambda.
                this._verticalChunkCount = value;
                {
                    // Model events are suppressed for this change, so listeners are not notified
                    // of the count change through this transaction.
                    this.TransactionRecruiter.EnlistPropertyItem<int>(
                        this,
                        "VerticalChunkCount",
                        original,
                        this._verticalChunkCount,
                        (vertical, reason) => { this._verticalChunkCount = vertical; },
                        TransactionHints.DoNotRaiseModelEvents
                        );
                }
            }
        }

        /// <summary>
        /// The number of vertical chunk
        /// </summary>
        private int _verticalChunkCount;

        #endregion

        #region Terminal Indices

        /// <summary>
        /// The input string terminal index
        /// </summary>
        private const int InputStringTerminalIndex = 0;

        /// <summary>
        /// The format string terminal index
        /// </summary>
        private const int FormatStringTerminalIndex = 1;

        /// <summary>
        /// The initial scan location terminal index
        /// </summary>
        private const int InitialScanLocationTerminalIndex = 2;

        /// <summary>
        /// The error in terminal index
        /// </summary>
        private const int ErrorInTerminalIndex = 3;

        /// <summary>
        /// The remaining string terminal index
        /// </summary>
        private const int RemainingStringTerminalIndex = 4;

        /// <summary>
        /// The offset past scan terminal index
        /// </summary>
        private const int OffsetPastScanTerminalIndex = 5;

        /// <summary>
        /// The error out terminal index
        /// </summary>
        private const int ErrorOutTerminalIndex = 6;

        /// <summary>
        /// The input string terminal identifier
        /// </summary>
        private const string InputStringTerminalIdentifier = "inputString";

        /// <summary>
        /// The format string terminal identifier
        /// </summary>
        private const string FormatStringTerminalIdentifier = "formatString";

        /// <summary>
        /// The initial scan location terminal identifier
        /// </summary>
        private const string InitialScanLocationTerminalIdentifier = "startLoc";

        /// <summary>
        /// The error in terminal identifier
        /// </summary>
        private const string ErrorInTerminalIdentifier = "errIn";

        /// <summary>
        /// The remaining string terminal identifier
        /// </summary>
        private const string RemainingStringTerminalIdentifier = "outString";

        /// <summary>
        /// The offset past scan terminal identifier
        /// </summary>
        private const string OffsetPastScanTerminalIdentifier = "offsetPastScan";

        /// <summary>
        /// The error out terminal identifier
        /// </summary>
        private const string ErrorOutTerminalIdentifier = "errOut";

        /// <summary>
        /// A string describing the input string terminal.
        /// </summary>
        private const string InputStringTerminalDesc = "input string";

        /// <summary>
        /// A string describing the format string terminal.
        /// </summary>
        private const string FormatStringTerminalDesc = "format string";

        /// <summary>
        /// A string describing the initial scan location terminal.
        /// </summary>
        private const string InitialScanLocationTerminalDesc = "initial scan location";

        /// <summary>
        /// A string describing the error in terminal.
        /// </summary>
        private const string ErrorInTerminalDesc = "error in (no error)";

        /// <summary>
        /// A string describing the remaining string terminal.
        /// </summary>
        private const string RemainingStringTerminalDesc = "remaining string";

        /// <summary>
        /// A string describing the offset past scan terminal.
        /// </summary>
        private const string OffsetPastScanTerminalDesc = "offset past scan";

        /// <summary>
        /// A string describing the error out terminal.
        /// </summary>
        private const string ErrorOutTerminalDesc = "error out";

        /// <summary>
        /// A string describing the default value terminal.
        /// </summary>
        private const string DefaultTerminalDesc = "default (0 dbl)";

        /// <summary>
        /// A string describing the output terminal.
        /// </summary>
        private const string OutputTerminalDesc = "output";

        #endregion
    }
}
