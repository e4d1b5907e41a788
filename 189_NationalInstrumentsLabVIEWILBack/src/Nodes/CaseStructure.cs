/*
 * Compiles a case structure into IL that picks one sub-diagram by comparing a selector value
 * against each diagram's list of values and ranges. Callers build it with CreateCaseSelector,
 * AddRange and optionally SetDefaultCase. CompileTypes must then run so each sub-diagram has a
 * private method. Compile emits the dispatch code into the caller's generator, followed by each
 * sub-diagram's body in its own method. The dispatch tests the non-default diagrams in order,
 * calls the first match's method and jumps past the rest, falling through to the default diagram's
 * call when nothing matched; Boolean, string and numeric selectors each get their own comparison
 * emitter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.Modeling;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// CaseStructure
    public class CaseStructure : Structure
    {
        /// <summary>
        /// One list of ranges per diagram, indexed like Diagrams; AddRange grows it on demand, and
        /// Compile expects an entry for every diagram index.
        /// </summary>
        private List<List<DataRange>> _ranges;
        /// <summary>
        /// -1 means no default has been chosen yet; SetDefaultCase or the fallback in Compile
        /// replaces it.
        /// </summary>
        private int _defaultCaseDiagramIndex;
        /// <summary>
        /// Set to true in the constructor and, being readonly, never changed afterwards, so string
        /// cases always compare with StringComparison.Ordinal.
        /// </summary>
        private readonly bool _caseSensitiveCompare;

        /// Constructor
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="nodeid", Justification="TODO")]
        public CaseStructure(Element parent, int nodeid)
            : base(parent, nodeid, "CaseStructure")
        {
            _ranges = new List<List<DataRange>>();
            _defaultCaseDiagramIndex = -1;
            _caseSensitiveCompare = true;
        }

        /// Gets or sets the CaseSelector.
        /// The CaseSelector.
        private Tunnel CaseSelector
        {
            // Stays null until CreateCaseSelector is called; Compile dereferences it, so that call
            // must come before compiling.
            get;
            set;
        }

        /// Gets the default case diagram index.
        /// The index of the default case diagram.
        internal int DefaultCaseDiagramIndex
        {
            // Returns -1 until SetDefaultCase is called or Compile picks a default.
            get { return _defaultCaseDiagramIndex; }
        }

        /// Gets a value indicating whether [diagram should generate method].
        ///   true if [diagram should generate method]; otherwise, false.
        internal override bool DiagramShouldGenerateMethod
        {
            // Always true, so every sub-diagram gets its own method, which Compile calls through
            // each diagram's MethodBuilder.
            get { return true; }
        }

        /// Gets a read-only collection of range lists
        /// A read-only collection of range lists
        internal ReadOnlyCollection<ReadOnlyCollection<DataRange>> Ranges
        {
            get
            {
                // Builds a fresh list of read-only wrappers on every access, so callers see the
                // current ranges but can change neither the outer nor the inner lists.
                return _ranges.Aggregate(new List<ReadOnlyCollection<DataRange>>(), 
                            (outerList, list) =>
                            {
                                outerList.Add(list.AsReadOnly());
                                return outerList;
                            }
                        ).AsReadOnly();
            }
        }

        #region Public Methods

        /// Add a data range to the internal representation of the case structure
        /// The range.
        /// The index of the diagram.
        public void AddRange(DataRange range, int diagramIndex)
        {
            // Pads with empty lists until the index exists; for example, AddRange(r, 2) on an
            // empty structure adds three lists and puts r in the third.
            while (_ranges.Count <= diagramIndex)
            {
                _ranges.Add(new List<DataRange>());
            }
            _ranges[diagramIndex].Add(range);
        }

        /// Sets the default case.
        /// Index of the diagram to set as the default case.
        public void SetDefaultCase(int diagramIndex)
        {
            // Only a non-negative index counts as set, so a second call after a valid one throws,
            // while a call with a negative index leaves the structure without a default.
            if (_defaultCaseDiagramIndex >= 0)
            {
                throw new InvalidOperationException("Can only set one default case.");
            }
            _defaultCaseDiagramIndex = diagramIndex;
        }
        
        /// Creates a case selector.
        /// The case selector.
        public Tunnel CreateCaseSelector()
        {
            CaseSelector = new Tunnel(this, Id, BorderNodeDirection.Input, false);
            return CaseSelector;
        }

        #endregion

        #region Internal Methods

        /// Compiles the node
        /// The IL wrapper generator
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // Marked after the default call; every matched case branches here to skip the
            // remaining tests.
            Label caseSelectorLabel = generator.DefineLabel();

            // if no default diagram, pick the diagram with the largest number of ranges to be the default
            if (_defaultCaseDiagramIndex == -1)
            {
                // The strict greater-than keeps the lowest index on ties, so range counts [1, 3,
                // 3] pick diagram 1. Reading _ranges[i] for each diagram requires AddRange to have
                // reached every diagram index.
                _defaultCaseDiagramIndex = 0;
                for (int i = 1; i < Diagrams.Count; i++)
                {
                    if (_ranges[i].Count > _ranges[_defaultCaseDiagramIndex].Count)
                    {
                        _defaultCaseDiagramIndex = i;
                    }
                }
            }

            // The outer terminal is used directly as the selector unless one of the branches below
            // copies it into a local.
            IStackObject caseSelector = CaseSelector.GetOuterTerminal();
            // When the outer terminal's stack type differs from the type of the terminal feeding
            // its wire, the value is loaded once and stored into a new local of the outer
            // terminal's TerminalType, and all later comparisons read that local.
            if (caseSelector.GetStackType() != CaseSelector.GetOuterTerminal().InputWire.InputTerminal.TerminalType)
            {
                // Case constant/input type does not match
                caseSelector = new LocalStackObject(CaseSelector.GetOuterTerminal().TerminalType);
                CaseSelector.GetOuterTerminal().LoadOnStack(generator);
                caseSelector.StoreFromStack(generator);
            }
            else if (caseSelector.GetStackType() == BuiltinDataType.FromType(typeof(Error)))
            {
                // An Error selector is converted to Boolean once and stored in a local, so the
                // Boolean emitter handles it.
                caseSelector = new LocalStackObject(BuiltinDataType.Boolean);
                CaseSelector.GetOuterTerminal().LoadOnStack(generator);
                generator.ConvertStackValue(CaseSelector.GetOuterTerminal().GetStackType(), BuiltinDataType.Boolean);
                caseSelector.StoreFromStack(generator);
            }

            // Tracks the position of subDiagram within Diagrams.
            int diagramIndex = -1;
            foreach (Diagram subDiagram in this.Diagrams)
            {
                diagramIndex++;
                // The default diagram gets no tests; its call is emitted once after the loop, so
                // it runs only when every other diagram's tests fail.
                if (diagramIndex != _defaultCaseDiagramIndex)
                {
                    // Skip past default case
                    Label executeCaseLabel = generator.DefineLabel();
                    Label skipCaseLabel = generator.DefineLabel();
                    // Throws if a non-default diagram has no ranges, because Count - 1 is then -1.
                    // Earlier ranges jump to executeCaseLabel on a match, while the last one jumps
                    // to skipCaseLabel on a miss, so falling through after it means a match.
                    DataRange lastRange = _ranges[diagramIndex][_ranges[diagramIndex].Count - 1];
                    foreach (DataRange range in _ranges[diagramIndex])
                    {
                        // Perform the actual comparison for each range
                        bool isLastRange = (range == lastRange);
                        // The selector's stack type, after any conversion above, chooses the
                        // emitter; any type other than Boolean or String is treated as numeric.
                        if (caseSelector.GetStackType() == BuiltinDataType.Boolean)
                        {
                            GenerateBooleanRangeCheck(generator, caseSelector, range, isLastRange, executeCaseLabel, skipCaseLabel);
                        }
                        else if (caseSelector.GetStackType() == BuiltinDataType.String)
                        {
                            GenerateStringRangeCheck(generator, caseSelector, range, isLastRange, executeCaseLabel, skipCaseLabel);
                        }
                        else
                        {
                            GenerateNumericRangeCheck(generator, caseSelector, range, isLastRange, executeCaseLabel, skipCaseLabel);
                        }
                    }

                    // Reached by a jump from a non-last range or by falling through the last
                    // range's check.
                    generator.MarkLabel(executeCaseLabel);
                    GenerateCallToSubdiagramMethod(generator, Diagrams[diagramIndex].MethodBuilder);
                    // Jumps over the remaining diagrams' tests and over the default call.
                    generator.Emit(OpCodes.Br, caseSelectorLabel);
                    // A failed last range lands here, which begins the next diagram's tests or,
                    // after the final non-default diagram, the default call.
                    generator.MarkLabel(skipCaseLabel);
                }
            }
            // False only when SetDefaultCase stored a negative index other than -1, since the
            // fallback above replaces -1 with a valid index.
            if (_defaultCaseDiagramIndex >= 0)
            {
                GenerateCallToSubdiagramMethod(generator, Diagrams[_defaultCaseDiagramIndex].MethodBuilder);
            }

            generator.MarkLabel(caseSelectorLabel);

            // Each sub-diagram's body is emitted into that diagram's own ILGenerator, separate
            // from the dispatch code written to generator above.
            foreach (Diagram subDiagram in this.Diagrams)
            {
                foreach (BorderNode borderNode in this.BorderNodes)
                {
                    // Every border node sets up its per-diagram state and prologue before the
                    // diagram body, then writes its epilogue and finishes after it; the Ret below
                    // closes the sub-diagram's method.
                    borderNode.Initialize(subDiagram);
                    borderNode.CompileAtBeginningOfDiagram(subDiagram);
                }

                subDiagram.Compile();

                foreach (BorderNode borderNode in this.BorderNodes)
                {
                    borderNode.CompileAtEndOfDiagram(subDiagram);
                    borderNode.Finish(subDiagram);
                }

                subDiagram.ILGenerator.Emit(OpCodes.Ret);
            }

            Compiled = true;            
        }

        /// Compiles the types.
        /// The type builder info.
        internal override void CompileTypes(TypeBuilderInfo typeBuilderInfo)
        {
            foreach (Diagram subDgm in this.Diagrams)
            {
                // Runs before base.CompileTypes so each diagram's MethodBuilder exists by the time
                // Compile emits calls to it.
                subDgm.DefineMethod(typeBuilderInfo, true, MethodAttributes.Private);
            }
            base.CompileTypes(typeBuilderInfo);
        }

        #endregion

        #region Private Methods

        /// Generates the numeric range check.
        /// The generator.
        /// The case selector.
        /// The range.
        /// if set to true [is last range].
        /// The execute case label.
        /// The skip case label.
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="TODO")]
        private void GenerateNumericRangeCheck(ILGeneratorWrapper generator, IStackObject caseSelector, DataRange range, bool isLastRange, Label executeCaseLabel, Label skipCaseLabel)
        {
            // A single value is an equality test: the last range branches away on inequality, and
            // the others branch to execute on equality.
            if (range.IsSingleValue)
            {
                caseSelector.LoadOnStack(generator);
                generator.LoadConstantOnTheStack(range.LowValue, caseSelector.GetStackType());

                if (isLastRange)
                {
                    generator.Emit(OpCodes.Bne_Un, skipCaseLabel);
                }
                else
                {
                    generator.Emit(OpCodes.Beq, executeCaseLabel);
                }
            }
            else
            {
                // Used only when a bounded, non-last range fails its low check, so that the high
                // check is skipped and control moves to the next range.
                Label subRangeLabel = generator.DefineLabel();
                bool markLabel = false;
                // For a bounded range 3..7 that is not last, a selector of 2 jumps to
                // subRangeLabel, 5 passes the high check and jumps to execute, and 9 falls through
                // to the next range. As the last range, 2 or 9 jump to skip and 5 falls through to
                // execute.
                if(!range.IsRangeToNegativeInfinity)
                {
                    caseSelector.LoadOnStack(generator);
                    generator.LoadConstantOnTheStack(range.LowValue, caseSelector.GetStackType());
                    if (isLastRange)
                    {
                        generator.EmitTypedOp(OpCodes.Blt, skipCaseLabel, caseSelector.GetStackType());
                    }
                    else
                    {
                        if (!range.IsRangeToPositiveInfinity)
                        {
                            markLabel = true;
                            generator.EmitTypedOp(OpCodes.Blt, subRangeLabel, caseSelector.GetStackType());
                        }
                        else
                        {
                            // A range open to positive infinity needs only the low check, so a
                            // match jumps straight to execute and the high check below is not
                            // emitted.
                            generator.EmitTypedOp(OpCodes.Bge, executeCaseLabel, caseSelector.GetStackType());
                        }
                    }
                }

                // A range open to negative infinity comes straight here and tests only the high
                // bound.
                if (!range.IsRangeToPositiveInfinity)
                {
                    caseSelector.LoadOnStack(generator);
                    generator.LoadConstantOnTheStack(range.HighValue, caseSelector.GetStackType());
                    if (isLastRange)
                    {
                        generator.EmitTypedOp(OpCodes.Bgt, skipCaseLabel, caseSelector.GetStackType());
                    }
                    else
                    {
                        generator.EmitTypedOp(OpCodes.Ble, executeCaseLabel, caseSelector.GetStackType());
                    }
                }

                // Marked after the high check, so a value below the low bound continues with the
                // next range.
                if (markLabel)
                {
                    generator.MarkLabel(subRangeLabel);
                }
            }
        }

        /// Generates the boolean range check.
        /// The generator.
        /// The case selector.
        /// The range.
        /// if set to true [is last range].
        /// The execute case label.
        /// The skip case label.
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="TODO")]
        private void GenerateBooleanRangeCheck(ILGeneratorWrapper generator, IStackObject caseSelector, DataRange range, bool isLastRange, Label executeCaseLabel, Label skipCaseLabel)
        {
            // Only single values are accepted; any other Boolean range throws.
            if (range.IsSingleValue)
            {
                caseSelector.LoadOnStack(generator);
                // LowValue must hold a boxed bool, or this cast throws.
                bool expectedValue = (bool)range.LowValue;
                if (isLastRange)
                {
                    if (expectedValue)
                    {
                        // When the expected value is true, a false selector fails the last range;
                        // non-last ranges instead branch to execute when the selector already
                        // matches.
                        generator.Emit(OpCodes.Brfalse, skipCaseLabel);
                    }
                    else
                    {
                        generator.Emit(OpCodes.Brtrue, skipCaseLabel);
                    }
                }
                else
                {
                    if (expectedValue)
                    {
                        generator.Emit(OpCodes.Brtrue, executeCaseLabel);
                    }
                    else
                    {
                        generator.Emit(OpCodes.Brfalse, executeCaseLabel);
                    }
                }
            }
            else
            {
                throw new InvalidOperationException("Is it possible to have a boolean range?");
            }
        }

        private void GenerateStringRangeCheck(ILGeneratorWrapper generator, IStackObject caseSelector, DataRange range, bool isLastRange, Label executeCaseLabel, Label skipCaseLabel)
        {
            // Looks up String.Compare(string, string, StringComparison); the sign of its result is
            // compared with zero in place of the direct comparisons used for numbers.
            MethodInfo compareMethodInfo = typeof(String).GetMethod("Compare", new Type[] { typeof(String), typeof(String), typeof(StringComparison) });
            StringComparison comparisonType = _caseSensitiveCompare ? System.StringComparison.Ordinal : System.StringComparison.OrdinalIgnoreCase;
            // The comparison mode is pushed as the constant third argument of every Compare call.
            ConstantStackObject comparisonTypeConstant = new ConstantStackObject(comparisonType); 

            if (range.IsSingleValue)
            {
                caseSelector.LoadOnStack(generator);
                generator.LoadConstantOnTheStack(range.LowValue, caseSelector.GetStackType());
                comparisonTypeConstant.LoadOnStack(generator);
                generator.EmitCall(compareMethodInfo);
                // The Compare result is compared with 0, and equality means a match for a single
                // value.
                generator.Emit(OpCodes.Ldc_I4_0);

                if (isLastRange)
                {
                    generator.Emit(OpCodes.Bne_Un, skipCaseLabel);
                }
                else
                {
                    generator.Emit(OpCodes.Beq, executeCaseLabel);
                }
            }
            else
            {
                Label subRangeLabel = generator.DefineLabel();
                bool markLabel = false;
                if (!range.IsRangeToNegativeInfinity)
                {
                    caseSelector.LoadOnStack(generator);
                    generator.LoadConstantOnTheStack(range.LowValue, caseSelector.GetStackType());
                    comparisonTypeConstant.LoadOnStack(generator);
                    generator.EmitCall(compareMethodInfo);
                    generator.Emit(OpCodes.Ldc_I4_0);

                    if (isLastRange)
                    {
                        // Compare(selector, low) below zero means the selector sorts before the
                        // low bound; for example, "apple" fails against a low bound of "banana".
                        // The branches use Int32 because they test Compare's result, not the
                        // strings.
                        generator.EmitTypedOp(OpCodes.Blt, skipCaseLabel, BuiltinDataType.Int32);
                    }
                    else
                    {
                        if (!range.IsRangeToPositiveInfinity)
                        {
                            markLabel = true;
                            generator.EmitTypedOp(OpCodes.Blt, subRangeLabel, BuiltinDataType.Int32);
                        }
                        else
                        {
                            generator.EmitTypedOp(OpCodes.Bge, executeCaseLabel, BuiltinDataType.Int32);
                        }
                    }
                }

                if (!range.IsRangeToPositiveInfinity)
                {
                    caseSelector.LoadOnStack(generator);
                    generator.LoadConstantOnTheStack(range.HighValue, caseSelector.GetStackType());
                    comparisonTypeConstant.LoadOnStack(generator);
                    generator.EmitCall(compareMethodInfo);
                    generator.Emit(OpCodes.Ldc_I4_0);

                    if (isLastRange)
                    {
                        // Compare(selector, high) above zero means the selector sorts after the
                        // high bound, which fails the last range.
                        generator.EmitTypedOp(OpCodes.Bgt, skipCaseLabel, BuiltinDataType.Int32);
                    }
                    else
                    {
                        generator.EmitTypedOp(OpCodes.Ble, executeCaseLabel, BuiltinDataType.Int32);
                    }
                }

                if (markLabel)
                {
                    generator.MarkLabel(subRangeLabel);
                }
            }
        }

        #endregion
    }
}
