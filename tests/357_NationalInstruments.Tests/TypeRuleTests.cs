/*
 * Asserts the type rules of the data type helpers, one area per test. The ephemeral mark sits on
 * the outermost type and can be added and removed without changing the type under it. Numbers
 * convert between their real and complex forms, fixed-point included. Fixed-point promotion sets
 * widths that hold every value, and a conversion keeps only the overflow and rounding modes it can
 * actually need. Further tests cover what a NativeMethodTypeBuilder stores on a method type and
 * how an ExtendedQualifiedName round-trips through its encoded text. The tests share no state.
 */
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using Xunit;

namespace NationalInstruments.Compiler.Tests
{
    /// <summary>
    /// The type rules the compiler's type propagation rests on: the ephemeral mark of inferred types, real and complex
    /// forms of numbers, fixed-point promotion and the overflow and rounding a conversion can need, native method types,
    /// and the compiler's names of definitions as its caches store them.
    /// </summary>
    public class TypeRuleTests
    {
        [Fact]
        public void TheEphemeralMarkSitsOnTheOutermostTypeAndComesOffWithoutTouchingTheType()
        {
            var ephemeral = SolvaNia.Int32.MakeEphemeral();
            Assert.True(ephemeral.IsEphemeral());
            Assert.True(ephemeral.IsInteger());
            // Marking an ephemeral type again gives an equal type, so the mark doesn't stack.
            Assert.Equal(ephemeral, ephemeral.MakeEphemeral());
            Assert.Equal(SolvaNia.Int32, ephemeral.RemoveEphemeral());
            // On an unmarked type, RemoveEphemeralIfIsEphemeral returns the type as it is, and
            // MakeEphemeralIf(false) adds no mark.
            Assert.Equal(SolvaNia.Int32, SolvaNia.Int32.RemoveEphemeralIfIsEphemeral());
            Assert.False(SolvaNia.Int32.MakeEphemeralIf(false).IsEphemeral());

            // An ephemeral array's element is ephemeral; the array itself carries the mark, not its element type.
            var array = SolvaNia.Double.MakeArray(1).MakeEphemeral();
            // GetElementTypeUsingEphemeral passes the array's mark on to the element it returns,
            // and removing that mark gives back plain Double.
            Assert.True(array.GetElementTypeUsingEphemeral().IsEphemeral());
            Assert.Equal(SolvaNia.Double, array.GetElementTypeUsingEphemeral().RemoveEphemeral());
        }

        [Fact]
        public void NumbersMoveBetweenTheirRealAndComplexFormsKeepingSignAndWidths()
        {
            Assert.Equal(SolvaNia.ComplexDouble, SolvaNia.Double.PromoteToComplex());
            // Int16 promotes to ComplexDouble, so an integer takes the double complex form.
            Assert.Equal(SolvaNia.ComplexDouble, SolvaNia.Int16.PromoteToComplex());
            Assert.Equal(SolvaNia.Single, SolvaNia.ComplexSingle.DemoteComplexToReal());
            // String has no complex form and comes back unchanged instead of failing.
            Assert.Equal(SolvaNia.String, SolvaNia.String.PromoteToComplex());

            var fxp = SolvaNia.Factory.MakeUnsignedFixedPoint(4, 12);
            var complexFxp = fxp.PromoteToComplex();
            Assert.True(complexFxp.IsAnyComplexFixedPoint());
            // Demoting the promoted fixed-point type must give an equal type, so both widths
            // survive the round trip.
            Assert.Equal(fxp, complexFxp.DemoteComplexToReal());

            // The ephemeral mark stays on a promoted type.
            Assert.True(SolvaNia.Double.MakeEphemeral().PromoteToComplex().IsEphemeral());

            // A complex fixed-point array gives the real scalar of its parts.
            Assert.True(complexFxp.MakeArray(1).IsAnyComplexFixedPointArrayOrScalar());
            // Demoting an array of complex fixed point gives the real scalar, not a real array.
            Assert.Equal(fxp, complexFxp.MakeArray(1).DemoteComplexArrayOrScalarToRealScalar());
        }

        [Fact]
        public void FixedPointPromotionHoldsEveryValueAndConversionsNeedOnlyTheModesTheyCanUse()
        {
            var fromByte = SolvaNia.UInt8.PromoteToFixedPoint();
            Assert.True(fromByte.IsAnyUnsignedFixedPoint());
            // A byte puts all 8 bits left of the point and 0 bits right of it.
            Assert.Equal(8, fromByte.GetLeft());
            Assert.Equal(0, fromByte.GetRight());

            var signed = SolvaNia.Factory.MakeUnsignedFixedPoint(4, 12).PromoteToSignedFixedPoint();
            Assert.True(signed.IsSignedFixedPoint());
            // Signing an unsigned <4,12> adds one left bit for the sign, taking 4 to 5, and keeps
            // the 12 right bits, so every unsigned value still fits.
            Assert.Equal(5, signed.GetLeft());
            Assert.Equal(12, signed.GetRight());

            // A signed 16-bit integer fits a signed <20,4> fixed-point number: no overflow, no rounding.
            var mode = new WordLengthReductionMode(OverflowMode.Saturate, QuantizationMode.RoundHalfEven);
            // The mode is passed by ref and starts at Saturate and RoundHalfEven. Since neither
            // overflow nor rounding can happen here, the call lowers them to Wrap and Truncate.
            FixedPointHelperFunctions.ComputeOverflowAndQuantizationPossible(SolvaNia.Int16, SolvaNia.Factory.MakeSignedFixedPoint(16, 4), ref mode);
            Assert.Equal(OverflowMode.Wrap, mode.OverflowMode);
            Assert.Equal(QuantizationMode.Truncate, mode.QuantizationMode);

            // A signed input into an unsigned output can always overflow; fewer fractional bits can round.
            mode = new WordLengthReductionMode(OverflowMode.Saturate, QuantizationMode.RoundHalfEven);
            // Signed <4,8> into unsigned <30,2>: a negative input can overflow, and going from 8
            // to 2 fraction bits can round, so both requested modes stay.
            FixedPointHelperFunctions.ComputeOverflowAndQuantizationPossible(
                SolvaNia.Factory.MakeSignedFixedPoint(4, 8), SolvaNia.Factory.MakeUnsignedFixedPoint(30, 2), ref mode);
            Assert.Equal(OverflowMode.Saturate, mode.OverflowMode);
            Assert.Equal(QuantizationMode.RoundHalfEven, mode.QuantizationMode);

            // The default normalized type has 1 bit left and 15 bits right, 16 in all.
            Assert.Equal(1, FixedPointHelperFunctions.DefaultNormalizedType.GetLeft());
            Assert.Equal(15, FixedPointHelperFunctions.DefaultNormalizedType.GetRight());
        }

        [Fact]
        public void ANativeMethodTypeCarriesItsLibraryCallAndParameters()
        {
            // The library path holds wildcards. The initializer sets the return type, threading
            // restriction and abort callback, and leaves the reserve callback unset.
            var builder = new NativeMethodTypeBuilder("lib*.*", "Sum", CallingConvention.StdCall)
            {
                ReturnType = SolvaNia.Int32,
                ThreadingRestriction = NativeMethodThreadingRestriction.NotApplicationMainThread,
                AbortCallbackMethodName = "Abort",
            };
            builder.AddParameter(SolvaNia.Int32, "x", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            var method = builder.CreateNativeMethodType();

            Assert.True(NativeMethodType.IsNativeMethodType(method));
            // A function defined through DefineFunction is not a native method type, even with the
            // same name.
            Assert.False(NativeMethodType.IsNativeMethodType(SolvaNia.Factory.DefineFunction("Sum").CreateType()));
            Assert.Equal("lib*.*", NativeMethodType.GetLibraryPath(method));
            // The wildcards resolve according to process bitness, so the expected name is chosen
            // at run time.
            Assert.Equal(System.Environment.Is64BitProcess ? "lib64.dll" : "lib32.dll", NativeMethodType.GetLibraryPathWithWildcardsResolved(method));
            Assert.Equal(CallingConvention.StdCall, method.GetNativeCallingConvention());
            Assert.Equal(NativeMethodThreadingRestriction.NotApplicationMainThread, method.GetThreadingRestriction());
            Assert.False(method.GetSpecifyPathOnDiagram());
            Assert.Equal("Abort", NativeMethodType.GetAbortCallbackMethodName(method));
            // An unset reserve callback reads back as the empty string.
            Assert.Equal(string.Empty, NativeMethodType.GetReserveCallbackMethodName(method));
            Assert.Equal("x", method.GetParameters().Single().GetName());
        }

        [Fact]
        public void ACompilerNameReadsBackFromItsEncodedText()
        {
            // The parts hold characters such as ], {, } and |, so the encoding has to keep them
            // apart from its own delimiters for the decoded name, and its hash, to equal the
            // original's.
            var name = ExtendedQualifiedName.CreateName(
                new QualifiedName("My Lib.lvlib", "a]b{c}|d"), "component", "frame[1]", ContentId.NewContentId(), "sub|part");
            var readBack = ExtendedQualifiedName.FromEncodedString(name.ToEncodedString());
            Assert.Equal(name, readBack);
            Assert.Equal(name.GetHashCode(), readBack.GetHashCode());

            // The plain form is "[name]extra".
            var plain = ExtendedQualifiedName.CreateSubDefinitionName(new QualifiedName("a.gvi"), ExtendedQualifiedName.NoComponent, "loop");
            // With NoComponent the encoding is the bracketed name followed by the sub-definition,
            // while the user-visible form joins each level with ::.
            Assert.Equal("[a.gvi]loop", plain.ToEncodedString());
            Assert.Equal("a.gvi::loop::inner", plain.CreateSubDefinitionName("inner").ToUserVisibleString());
            // An empty string decodes to the shared Empty instance. Text without brackets fails
            // TryCreate, and an unclosed bracket makes FromEncodedString throw.
            Assert.Same(ExtendedQualifiedName.Empty, ExtendedQualifiedName.FromEncodedString(string.Empty));
            Assert.True(ExtendedQualifiedName.Empty.IsEmpty);
            Assert.False(ExtendedQualifiedName.TryCreateFromEncodedString("no brackets", out _));
            Assert.Throws<System.FormatException>(() => ExtendedQualifiedName.FromEncodedString("[unterminated"));
        }
    }
}
