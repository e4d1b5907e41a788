using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using Xunit;

namespace NationalInstruments.Compiler.Tests
{
    /// <summary>
    /// The rules the compiler's passes rest on: widening (the type a wire of several sources carries), copy comparison
    /// (coercion dots and broken wires), cluster fields, fixed-point output limits, the marks of method signatures and
    /// parameters.
    /// </summary>
    public class CompilerRuleTests
    {
        [Fact]
        public void TypesWidenToTheTypeThatHoldsBoth()
        {
            // Integers widen to the larger size, unsigned on a tie; a floating-point number wins over an integer.
            Assert.Equal(SolvaNia.Int32, WidenVisitor.Widen(SolvaNia.Int16, SolvaNia.Int32));
            Assert.Equal(SolvaNia.UInt32, WidenVisitor.Widen(SolvaNia.Int32, SolvaNia.UInt32));
            Assert.Equal(SolvaNia.Double, WidenVisitor.Widen(SolvaNia.Int32, SolvaNia.Double));
            Assert.Equal(SolvaNia.ComplexDouble, WidenVisitor.Widen(SolvaNia.ComplexSingle, SolvaNia.Double));

            // An integer beside a fixed-point number becomes fixed point; a preferred fixed point wins over a float.
            var fixedPoint = SolvaNia.Factory.MakeFixedPoint(true, 4, 12);
            ValriTor integer = SolvaNia.Int8, fixedCopy = fixedPoint;
            Assert.True(WidenVisitor.TryWidenScalar(ref integer, ref fixedCopy, out var widened));
            Assert.True(widened.IsAnyFixedPoint());
            Assert.Equal(8, widened.GetLeft());
            Assert.Equal(12, widened.GetRight());
            Assert.True(integer.IsAnyFixedPoint());
            ValriTor single = SolvaNia.Single;
            fixedCopy = fixedPoint;
            Assert.True(WidenVisitor.TryWidenScalar(ref fixedCopy, ref single, true, false, out widened));
            Assert.True(widened.IsAnyFixedPoint());

            // Void and ephemeral guesses give way; arrays widen by element; a string and a number don't widen.
            Assert.Equal(SolvaNia.Int16, WidenVisitor.Widen(SolvaNia.Void, SolvaNia.Int16));
            Assert.Equal(SolvaNia.Int8, WidenVisitor.Widen(SolvaNia.Double.MakeEphemeral(), SolvaNia.Int8));
            Assert.Equal(SolvaNia.Double.MakeArray(1), WidenVisitor.Widen(SolvaNia.Int32.MakeArray(1), SolvaNia.Double.MakeArray(1)));
            Assert.Equal(SolvaNia.String, WidenVisitor.Widen(SolvaNia.String, SolvaNia.Int32, out bool didWiden));
            Assert.False(didWiden);
            ValriTor text = SolvaNia.String, number = SolvaNia.Int32;
            Assert.False(WidenVisitor.TryWiden(ref text, ref number, out _));

            // Clusters widen field by field.
            var narrow = new[] { new ClusterField { Name = "a", DataType = SolvaNia.Int16 }, new ClusterField { Name = "b", DataType = SolvaNia.Boolean } }.ToClusterValriTor();
            var wide = new[] { new ClusterField { Name = "a", DataType = SolvaNia.Double }, new ClusterField { Name = "b", DataType = SolvaNia.Boolean } }.ToClusterValriTor();
            var widenedCluster = WidenVisitor.Widen(narrow, wide);
            Assert.Equal(new[] { SolvaNia.Double, SolvaNia.Boolean }, widenedCluster.ExtractClusterFields().Select(field => field.DataType));
        }

        [Fact]
        public void CopiesAreEqualCoercedOrRefused()
        {
            Assert.Equal(CopyCompareResult.Equal, CompareDataTypes.CompareTypesForCopy(SolvaNia.Int32, SolvaNia.Int32));
            Assert.Equal(CopyCompareResult.ImplicitWidening, CompareDataTypes.CompareTypesForCopy(SolvaNia.Int16, SolvaNia.Int32));
            Assert.Equal(CopyCompareResult.NonWideningIntegerConversion, CompareDataTypes.CompareTypesForCopy(SolvaNia.Int32, SolvaNia.Int16));
            Assert.Equal(CopyCompareResult.NonWideningIntegerConversion, CompareDataTypes.CompareTypesForCopy(SolvaNia.UInt16, SolvaNia.Int16));
            Assert.Equal(CopyCompareResult.FloatingPointConversion, CompareDataTypes.CompareTypesForCopy(SolvaNia.Int32, SolvaNia.Double));
            Assert.Equal(CopyCompareResult.NonWideningNumericConversion, CompareDataTypes.CompareTypesForCopy(SolvaNia.Double, SolvaNia.Single));
            Assert.True(CompareDataTypes.CompareTypesForCopy(SolvaNia.Int16, SolvaNia.Int32).IsWarning());

            // Errors: kinds that don't copy, a scalar into an array, arrays of another rank, complex into real.
            Assert.Equal(CopyCompareResult.TypeMismatch, CompareDataTypes.CompareTypesForCopy(SolvaNia.String, SolvaNia.Int32));
            Assert.Equal(CopyCompareResult.ScalarToArray, CompareDataTypes.CompareTypesForCopy(SolvaNia.Int32, SolvaNia.Int32.MakeArray(1)));
            Assert.Equal(CopyCompareResult.DimensionMismatch, CompareDataTypes.CompareTypesForCopy(SolvaNia.Int32.MakeArray(1), SolvaNia.Int32.MakeArray(2)));
            Assert.Equal(CopyCompareResult.TypeMismatch, CompareDataTypes.CompareTypesForCopy(SolvaNia.ComplexDouble, SolvaNia.Double));
            Assert.True(CopyCompareResult.ScalarToArray.IsTypeClassOrScalarToArrayConflict());
            Assert.True(CompareDataTypes.CompareTypesForCopy(SolvaNia.String, SolvaNia.Int32).IsError());

            // Arrays and clusters copy element by element.
            Assert.Equal(CopyCompareResult.TypesOnlyEqualWhenCoerced, CompareDataTypes.CompareTypesForCopy(SolvaNia.Int16.MakeArray(1), SolvaNia.Int32.MakeArray(1)));
            var one = new[] { new ClusterField { Name = "x", DataType = SolvaNia.Int32 } }.ToClusterValriTor();
            var two = new[] { new ClusterField { Name = "x", DataType = SolvaNia.Int32 }, new ClusterField { Name = "y", DataType = SolvaNia.Int32 } }.ToClusterValriTor();
            Assert.Equal(CopyCompareResult.ClusterSizeMismatch, CompareDataTypes.CompareTypesForCopy(one, two));

            // The CLR rule: an implicit operator on either type.
            Assert.True(CompareDataTypes.ImplicitConversionExists(typeof(int), typeof(decimal)));
            Assert.False(CompareDataTypes.ImplicitConversionExists(typeof(string), typeof(int)));
        }

        [Fact]
        public void ClusterFieldsComeApartAndGoBackTogetherWithUniqueNames()
        {
            var fields = new[]
            {
                new ClusterField { Name = "value", DataType = SolvaNia.Double },
                new ClusterField { Name = null, DataType = SolvaNia.Boolean },
                new ClusterField { Name = "value", DataType = SolvaNia.Int32 },
            };
            fields.RenameNullFieldNames();
            Assert.Equal(new[] { "value", "Field2", "value 2" }, fields.Select(field => field.Name));

            var cluster = fields.ToClusterValriTor();
            Assert.True(cluster.IsCluster());
            Assert.Equal(fields.Select(field => field.DataType), cluster.ExtractClusterFields().Select(field => field.DataType));
            Assert.Equal(cluster, cluster.ExtractClusterFields().ToClusterValriTorFromExisting(cluster));
            Assert.True(PropertyNodeSemanticAnalysis.IsInstanceTypeTraversable(cluster));
            Assert.False(PropertyNodeSemanticAnalysis.IsInstanceTypeTraversable(SolvaNia.Int32));
            // A property path may go below a cluster's fields (the path menu's submenus), not below a number.
            Assert.True(PropertyNodeSemanticAnalysis.DoesCompilerSupportDottedPropertiesForType(cluster));
            Assert.False(PropertyNodeSemanticAnalysis.DoesCompilerSupportDottedPropertiesForType(SolvaNia.Int32));
        }

        [Fact]
        public void FixedPointLimitsCapTheWordAndTellWhenTheResultDoesntFit()
        {
            var parameters = new FixedPointParameters { TargetMaximumWordLength = 16 };
            var sum = SolvaNia.Factory.MakeFixedPoint(true, 10, 10);
            Assert.True(FixedPointOutputLimits.MaximumWordLength.TryApply(sum, sum, sum, parameters, out var limited));
            Assert.Equal(10, limited.GetLeft());
            Assert.Equal(6, limited.GetRight());

            // More integer bits than the word holds drop below the binary point (a negative fractional width) and fit;
            // more integer bits than the settings allow don't.
            var huge = SolvaNia.Factory.MakeFixedPoint(true, 20, 0);
            Assert.True(FixedPointOutputLimits.MaximumWordLength.TryApply(huge, huge, huge, parameters, out limited));
            Assert.Equal(-4, limited.GetRight());
            Assert.False(FixedPointOutputLimits.MaximumWordLength.TryApply(huge, huge, huge, new FixedPointParameters { TargetMaximumWordLength = 16, MaximumLeftBits = 16 }, out _));

            // Guard bits: unset (-1) on the default limits, given on created ones; the settings' default is none.
            Assert.Equal(-1, FixedPointOutputLimits.MaximumWordLength.GuardBits);
            Assert.Equal(3, FixedPointOutputLimits.Create(FixedPointOutputLimitsStrategy.FullPrecision, FixedPointWordLengthLimit.FixedPointRange, FixedPointWordLengthLimit.MaximumWordLength, 0, 3).GuardBits);
            Assert.Equal(0, FixedPointParameters.Defaults.DefaultGuardBits);

            // A square root takes only unsigned inputs.
            Assert.False(FixedPointOutputFormula.SquareRootFormula.ValidateInputs(sum, sum, out var xMessage, out _));
            Assert.Equal(FixedPointCommonErrorMessage.InputShouldBeUnsigned, xMessage.Descriptor);
        }

        [Fact]
        public void SignatureMarksAndParameterNamesLeaveTypeEqualityAlone()
        {
            var function = SolvaNia.Factory.DefineFunction("f");
            function.DefineParameter(SolvaNia.Int32, "L0", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed, "count");
            var shown = function.CreateType();
            var plain = SolvaNia.Factory.DefineFunction("f");
            plain.DefineParameter(SolvaNia.Int32, "L0", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            var unnamed = plain.CreateType();

            // The function keeps the shown names of its parameters; they are no part of its type. A function whose
            // parameter has no shown name shows the parameter's name, though its parameter is the same type.
            Assert.Equal("count", shown.GetUserVisibleParameterName(shown.GetParameters().Single()));
            Assert.Equal(unnamed.GetParameters().Single(), shown.GetParameters().Single());
            var other = SolvaNia.Factory.DefineFunction("h");
            other.DefineParameter(SolvaNia.Int32, "L0", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            var otherType = other.CreateType();
            Assert.Equal("L0", otherType.GetUserVisibleParameterName(otherType.GetParameters().Single()));

            // Two signatures that differ only by the shown names are the same type; the type table keeps the first.
            Assert.Equal(unnamed, shown);
            Assert.Equal("count", unnamed.GetUserVisibleParameterName("L0"));

            // A runtime method's signature is marked once; the mark is.
            Assert.False(NIMethodCallTarget.DoesNotImplementMocCompilerAttribute(shown));
            var marked = shown.AddDoesNotImplementMocCompilerAttribute();
            Assert.True(NIMethodCallTarget.DoesNotImplementMocCompilerAttribute(marked));
            Assert.Equal(marked, marked.AddDoesNotImplementMocCompilerAttribute());

            // Native parameters: the instance data pointer isn't adapt-to-type and stands for a pointer-sized integer.
            Assert.False(NativeMethodParameterType.InstanceDataPointer.IsAdaptToType());
            Assert.Equal(SolvaNia.UIntPtr, NativeMethodParameterType.GetTerminalTypeFromParameterType(NativeMethodParameterType.InstanceDataPointer));

            // The connector pane size a function type carries, 40 by 40 when it gives none.
            var sized = SolvaNia.Factory.DefineFunction("g");
            sized.SetConnectorPaneHeightAndWidth(60, 80);
            var sizedType = sized.CreateType();
            Assert.Equal(60, sizedType.GetConnectorPaneHeight());
            Assert.Equal(80, sizedType.GetConnectorPaneWidth());
            Assert.Equal(40, unnamed.GetConnectorPaneHeight());
        }
    }
}
