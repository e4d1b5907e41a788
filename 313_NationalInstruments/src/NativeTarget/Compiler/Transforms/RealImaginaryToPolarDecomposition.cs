#pragma warning disable 1591

using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using System.Linq;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Hold NI_Algebra_Rectangular_Polar.lvlib:"Real/Imaginary To Polar Decomposition".
    /// </summary>
    public class RealImaginaryToPolarDecomposition : FixedPointPrimitiveDecomposition<RealAndImaginaryToPolarPrimitive>
    {
        /// <inheritdoc/>
        public override QualifiedName VITemplateName => TemplateHelper.GetNativeTargetTemplateVIName("node_template_ReImToPolar.gvi");

        /// <inheritdoc/>
        protected override bool IsValidType(RealAndImaginaryToPolarPrimitive prim)
        {
            // The decomposition applies only when both inputs and both outputs are real
            // fixed-point. Any other type is left for a different implementation.
            return prim.RealTerminal.DataType.IsAnyRealFixedPoint() &&
                    prim.ImaginaryTerminal.DataType.IsAnyRealFixedPoint() &&
                    prim.RhoTerminal.DataType.IsAnyRealFixedPoint() &&
                    prim.ThetaTerminal.DataType.IsAnyRealFixedPoint();
        }

        /// <inheritdoc/>
        protected override bool IsValidConfiguration(RealAndImaginaryToPolarPrimitive prim)
        {
            // Real and imaginary must share one type, ignoring modifiers, because the template
            // sizes everything from the real terminal's type alone.
            return prim.RealTerminal.DataType.EqualsWithoutModifiers(prim.ImaginaryTerminal.DataType);
        }

        /// <inheritdoc/>
        public override DfirRoot UpdateImplementation(RealAndImaginaryToPolarPrimitive prim, DfirRoot implementation)
        {
            // The imaginary type is not read separately. IsValidConfiguration has already required
            // it to equal this one.
            var inputType = prim.RealTerminal.DataType;
            var magType = prim.RhoTerminal.DataType;
            var phaseType = prim.ThetaTerminal.DataType;

            // All derived sizes come from the three terminal types. Each property getter
            // recomputes its result from them on every access.
            var support = new RealImaginaryToPolarImplementationSupport(inputType, magType, phaseType);

            #region constants

            // Calculate values for builder Constant
            var clusterBuilder = SolvaNia.Factory.DefineCluster();
            // Field order fixes the cluster index used below. Index i in constValue must be the
            // i-th field defined here, so reorder both together.
            clusterBuilder.DefineField(support.ScaleBitsType, "scale bits");
            clusterBuilder.DefineField(support.InternalMagnitudeType, "internal mag type");
            clusterBuilder.DefineField(support.HalfScalingType, "scaling type");
            clusterBuilder.DefineField(support.InternalPhaseType, "internal phase type");
            clusterBuilder.DefineField(support.PlusPiType, "pi");
            clusterBuilder.DefineField(support.MinusPiType, "-pi");
            clusterBuilder.DefineField(magType, "output mag type");
            clusterBuilder.DefineField(phaseType, "output phase type");
            clusterBuilder.DefineField(support.InverseGainType, "inv gain");

            var constType = clusterBuilder.CreateType();
            ICluster constValue = (ICluster)constType.CreateDefaultValue();

            constValue[0] = DataServices.ConvertData(support.ScaleBits, support.ScaleBitsType);
            // A zero value in these slots sets only the field's type. The template uses these
            // entries to carry types, not numbers.
            constValue[1] = DataServices.ConvertData(0, support.InternalMagnitudeType);
            constValue[2] = DataServices.ConvertData(0, support.HalfScalingType);
            constValue[3] = DataServices.ConvertData(0, support.InternalPhaseType);
            constValue[4] = DataServices.ConvertData(support.PlusPiValue, support.PlusPiType);
            constValue[5] = DataServices.ConvertData(support.MinusPiValue, support.MinusPiType);
            constValue[6] = DataServices.ConvertData(0, magType);
            constValue[7] = DataServices.ConvertData(0, phaseType);
            constValue[8] = DataServices.ConvertData(support.InverseGainValue, support.InverseGainType);

            // Update specific node DFIR Elements
            var compIntNodeId = ContentId.Parse("127");
            var cordicToFxpPhaseNodeId = ContentId.Parse("135");
            var cordicToFxpMagNodeId = ContentId.Parse("136");
            var scaleConstantNodeId = ContentId.Parse("205");
            var phaseTableConstantNodeId = ContentId.Parse("242");

            var compInt = (CompoundArithmeticNode)PrimitiveSimplificationHelper.GetNodeById<Node>(implementation.BlockDiagram.Nodes, compIntNodeId);
            var cordicToFxpPhase = (ToFixedPointPrimitive)PrimitiveSimplificationHelper.GetNodeById<Node>(implementation.BlockDiagram.Nodes, cordicToFxpPhaseNodeId);
            var cordicToFxpMag = (ToFixedPointPrimitive)PrimitiveSimplificationHelper.GetNodeById<Node>(implementation.BlockDiagram.Nodes, cordicToFxpMagNodeId);

            // The compound arithmetic output is widened to the internal magnitude type, which
            // includes the guard bits, so the CORDIC loop does not overflow.
            compInt.OutputTerminal.Override(support.InternalMagnitudeType);

            // The constants are collected once, so both lookups search the same list.
            var constants = implementation.BlockDiagram.GetAllNodes().OfType<Constant>().ToList();

            PrimitiveSimplificationHelper.GetNodeById<Constant>(constants, scaleConstantNodeId).SetValue(constValue, constType);

            // The table length equals Iterations, so one entry is used per CORDIC iteration.
            PrimitiveSimplificationHelper.GetNodeById<Constant>(constants, phaseTableConstantNodeId).SetValue(support.PhaseTableValue, support.PhaseTableType);

            #endregion

            #region properties

            // Overrides for expanded fixed-point range
            OverflowMode thetaMode = prim.ThetaTerminal.DataType.GetSizeOfTypeInBits() > 3 ? OverflowMode.Wrap : prim.ThetaTerminal.GetOverflowMode();
            cordicToFxpPhase.ValueOutTerminal.OverrideUnsafe(thetaMode, QuantizationMode.RoundToNearest);
            cordicToFxpMag.ValueOutTerminal.OverrideUnsafe(prim.RhoTerminal.GetOverflowMode(), QuantizationMode.RoundToNearest);

            #endregion

            // Inlining runs last, after the constants and terminal modes are set on the template.
            InlineAddSubVIs(implementation);

            return implementation;
        }

        /// <summary>
        /// Inline Add and Subtract with a simple Add or Subtract node.
        /// Do not use with a LabVIEWLanguageImplemenation!
        /// </summary>
        /// <param name="templateRoot">Dfir root to update</param>
        public static void InlineAddSubVIs(DfirRoot templateRoot)
        {
            // The list is materialised first because each replacement changes the diagram that is
            // being enumerated.
            var subroutines = templateRoot.DfirRoot.BlockDiagram.GetAllNodes().OfType<MethodCall>().ToList();
            var ns = new NativeScripting();
            foreach (var currentSubroutine in subroutines)
            {
                InlineSubroutineTransform.ReplaceNodeWithSubroutine(currentSubroutine, ns.AddSubNodeSubroutine(currentSubroutine.DfirRoot), currentSubroutine.ParentDiagram);
            }
        }

        #region helper functions

        /// <summary>
        /// Check that the theta type is valid
        /// </summary>
        /// <param name="signedInput">Input signed or not</param>
        /// <param name="thetaType">dataType of type to check</param>
        /// <returns>Returns if the type is valid for the theta output</returns>
        public static bool IsValidThetaType(bool signedInput, ValriTor thetaType)
        {
            if (signedInput)
            {
                // A signed theta needs at least 3 integer bits and 4 bits in total. For example, 4
                // bits with 3 integer bits passes, and 3 bits is rejected.
                return thetaType.IsSigned() && thetaType.GetLeft() >= 3 && !(thetaType.GetSizeOfTypeInBits() < 4);
            }

            // An unsigned theta needs at least 1 integer bit and 3 bits in total.
            return thetaType.IsUnsigned() && thetaType.GetLeft() >= 1 && !(thetaType.GetSizeOfTypeInBits() < 3);
        }

        /// <summary>
        /// Check that the internal magnitude type is valid
        /// </summary>
        /// <param name="inType">The input 'type' that thhe magnitude should be calculated from</param>
        /// /// <param name="magType">dataType of type to check</param>
        /// <returns>Returns if the type is valid for the internal magnitude</returns>
        public static bool IsValidRType(ValriTor inType, ValriTor magType)
        {
            if (inType.IsSigned())
            {
                // The magnitude is unsigned and keeps at least the input's integer bits.
                return magType.IsUnsigned() && !(magType.GetLeft() < inType.GetLeft());
            }

            // An unsigned input needs one extra integer bit in the magnitude. For example, an
            // input with 4 integer bits requires at least 5.
            return magType.IsUnsigned() && !(magType.GetLeft() < inType.GetLeft() + 1);
        }

        #endregion

        #region implementation support helper class

        /// <summary>
        /// Implementation support for <see cref="RealImaginaryToPolarDecomposition"/> class
        /// </summary>
        private class RealImaginaryToPolarImplementationSupport
        {
            private ValriTor InputType { get; set; }

            private ValriTor MagType { get; set; }

            private ValriTor PhaseType { get; set; }

            /// <summary>
            /// Constructor for <see cref="RealImaginaryToPolarImplementationSupport"/> class
            /// </summary>
            /// <param name="inputType">Input type</param>
            /// <param name="magType">Output magnitude type</param>
            /// <param name="phaseType">Output phase type</param>
            public RealImaginaryToPolarImplementationSupport(ValriTor inputType, ValriTor magType, ValriTor phaseType)
            {
                // The input is held as signed so that later sizes can use its integer bits
                // directly.
                InputType = inputType.PromoteToSignedFixedPoint();
                if (inputType.IsSigned())
                {
                    // The magnitude word is the input's integer bits plus the requested fractional
                    // bits, and never less than 1. For example, a signed input with 4 integer bits
                    // and a magnitude with 6 fractional bits gives a 10-bit unsigned word with 4
                    // integer bits.
                    uint w = (uint)Math.Max(1, inputType.GetLeft() + magType.GetRight());
                    magType = SolvaNia.Factory.MakeFixedPointSpecifyWordLength(false, w, inputType.GetLeft());
                }
                else
                {
                    // An unsigned input gets one extra integer bit. The same example gives 11 bits
                    // with 5 integer bits.
                    uint w = (uint)Math.Max(1, (inputType.GetLeft() + 1) + magType.GetRight());
                    magType = SolvaNia.Factory.MakeFixedPointSpecifyWordLength(false, w, (inputType.GetLeft() + 1));
                }
                MagType = magType.PromoteToSignedFixedPoint();
                PhaseType = phaseType.PromoteToSignedFixedPoint();


                // The phase is forced to at least 3 signed integer bits so it can hold values
                // between -pi and +pi. The word is capped at 35 bits. For example, 2 integer bits
                // and 16 fractional bits become 3 integer bits in a 19-bit word.
                short l = Math.Max((short)3, PhaseType.GetNumberOfIntegerBits());
                short r = PhaseType.GetNumberOfFractionalBits();
                uint w2 = (uint)Math.Min(35, l + r);
                PhaseType = SolvaNia.Factory.MakeFixedPointSpecifyWordLength(true, w2, l);
            }

            /// <summary>
            /// The size of the guard bits for the internal magnitude
            /// </summary>
            private short MagGuardBits => 2;

            #region Elements from the original vi code, not expected to be modified

            private int Iterations
            {
                get
                {
                    // The iteration count follows the wider of the magnitude and phase words. For
                    // example, a 10-bit magnitude and a 19-bit phase give 19 iterations.
                    short magSize = MagType.GetSizeOfTypeInBits();
                    int phaseSize = PhaseType.GetSizeOfTypeInBits();
                    return Math.Max(magSize, phaseSize);
                }
            }

            #endregion

            #region Derived lv types

            /// <summary>
            /// Calculate the word size
            /// </summary>
            public ValriTor InternalMagnitudeType
            {
                get
                {
                    var wordSize = RealImaginaryToPolarDecompositionTables.GetInternalMagnitudeWordLength(InputType.GetSizeOfTypeInBits(), Iterations);
                    // Two guard bits are added above the input's integer bits.
                    short l = (short)(InputType.GetLeft() + MagGuardBits);
                    return SolvaNia.Factory.MakeFixedPointSpecifyWordLength(true, wordSize, l);
                }
            }

            /// <summary>
            /// Calculate the type of the internal phase
            /// </summary>
            public ValriTor InternalPhaseType
            {
                get
                {
                    var r = RealImaginaryToPolarDecompositionTables.GetInternalPhaseRight(InputType.GetSizeOfTypeInBits(), Iterations);
                    // The internal phase is signed with 3 integer bits to hold the range from -pi
                    // to +pi. Its fractional width comes from the table.
                    return SolvaNia.Factory.MakeFixedPoint(true, 3, r);
                }
            }

            /// <summary>
            /// Calculate the word size of +pi (Pi in unsigned word length)
            /// </summary>
            public ValriTor PlusPiType
            {
                get
                {
                    // Unsigned pi fits in 2 integer bits, while the signed -pi type below needs 3.
                    // Both share the internal phase's fractional bits.
                    return SolvaNia.Factory.MakeUnsignedFixedPoint(2, InternalPhaseType.GetRight());
                }
            }

            /// <summary>
            /// Calculate value of Pi in the unsigned internal phase type
            /// </summary>
            public Number PlusPiValue => Number.GetPi((int)PlusPiType.GetSizeOfTypeInBits());

            /// <summary>
            /// Calculate the word size of -pi (Pi in signed word length)
            /// </summary>
            public ValriTor MinusPiType
            {
                get
                {
                    return SolvaNia.Factory.MakeSignedFixedPoint(3, InternalPhaseType.GetRight());
                }
            }

            /// <summary>
            /// Calculate value of -Pi
            /// </summary>
            public Number MinusPiValue => -PlusPiValue;

            /// <summary>
            /// Calculate the type of the inverse gain
            /// </summary>
            public ValriTor InverseGainType
            {
                get
                {
                    var wordSize = RealImaginaryToPolarDecompositionTables.GetInverseGainWordLength(InputType.GetSizeOfTypeInBits(), Iterations);
                    // The inverse gain is unsigned with 0 integer bits, so all of its bits are
                    // fractional.
                    return SolvaNia.Factory.MakeFixedPointSpecifyWordLength(false, (uint)wordSize, 0);
                }
            }

            /// <summary>
            /// Calculate the value of the inverse gain
            /// </summary>
            public Number InverseGainValue
            {
                get
                {
                    var inverseGain = Parameters.InverseCordicGain(Coordinate.Circular, Iterations, InverseGainType.GetRight());
                    return inverseGain;
                }
            }

            /// <summary>
            /// Calculate the type of the phase table elements
            /// </summary>
            private ValriTor PhaseTableElementType
            {
                get
                {
                    // Table entries are unsigned with 0 integer bits, so every entry must be below
                    // 1.
                    return SolvaNia.Factory.MakeUnsignedFixedPoint(0, InternalPhaseType.GetRight());
                }
            }

            /// <summary>
            /// Calculate the type of the phase table 
            /// </summary>
            public ValriTor PhaseTableType
            {
                get
                {
                    return PhaseTableElementType.MakeFixedSizeArray(new int[] { Iterations });
                }
            }

            /// <summary>
            /// Calculate the value of the phase table
            /// </summary>
            public Number[] PhaseTableValue
            {
                get
                {
                    return Parameters.CordicLookupTable(Coordinate.Circular, Iterations, PhaseTableElementType.GetSizeOfTypeInBits(), PhaseTableElementType.GetLeft(), true).ToArray();
                }
            }

            /// <summary>
            /// Calculate the type of the constant in full range word from
            /// </summary>
            public ValriTor ScaleBitsType
            {
                get
                {
                    return SolvaNia.Int8;
                }
            }

            /// <summary>
            /// Calculate the value of the scale bits
            /// </summary>
            public int ScaleBits
            {
                get
                {
                    // This is integer division, so it rounds down. For example, a 16-bit input
                    // gives 8 and a 15-bit input gives 7.
                    return InputType.GetSizeOfTypeInBits() / 2;
                }
            }

            /// <summary>
            /// Calculate the type of the half scaling
            /// </summary>
            public ValriTor HalfScalingType
            {
                get
                {
                    // HalfScalingType drops ScaleBits from both the word length and the integer
                    // bits. For example, a 16-bit input with 4 integer bits becomes 8 bits with -4
                    // integer bits.
                    var w = InputType.GetSizeOfTypeInBits() - ScaleBits;
                    var l = (InputType.GetLeft() - ScaleBits);
                    return SolvaNia.Factory.MakeFixedPointSpecifyWordLength(true, (uint)w, (short)l);
                }
            }

            #endregion
        }

        #endregion
    }
}
