/*
 * Tests the lookups between the runtime's type codes, execution states and COM variant types and
 * their managed counterparts. They cover codes that map and codes that throw. The primitive and
 * fixed-point checks have an out flag for complex fixed point. The tests map states to brief
 * states with a top-level flag. Variant types map to ValriTor in both directions, and flag
 * combinations display and parse as "|"-joined names.
 */
using System;
using System.Runtime.InteropServices;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using Xunit;

namespace NationalInstruments.NativeTarget.Runtime.Tests
{
    /// <summary>
    /// The maps between the runtime's type codes, variant types and states and their managed counterparts.
    /// </summary>
    public class TypeMapTests
    {
        [Fact]
        public void TypeCodesMapToTheirManagedTypes()
        {
            Assert.Equal(typeof(int), NativeTypeCode.iL.ToManagedType());
            Assert.Equal(typeof(ulong), NativeTypeCode.uQ.ToManagedType());
            Assert.Equal(typeof(float), NativeTypeCode.fS.ToManagedType());
            Assert.Equal(typeof(bool), NativeTypeCode.booleanCode.ToManagedType());
            Assert.Equal(typeof(string), NativeTypeCode.stringCode.ToManagedType());
            // pathCode has no managed type, so it throws NotSupportedException instead of
            // returning a value.
            Assert.Throws<NotSupportedException>(() => NativeTypeCode.pathCode.ToManagedType());
        }

        [Fact]
        public void PrimitiveAndFixedPointCodesAreToldApart()
        {
            Assert.True(NativeTypeCode.iB.IsPrimitive());
            Assert.True(NativeTypeCode.cD.IsPrimitive());
            Assert.True(NativeTypeCode.booleanCode.IsPrimitive());
            Assert.False(NativeTypeCode.fX.IsPrimitive());
            Assert.False(NativeTypeCode.stringCode.IsPrimitive());

            // The out flag is true for cfpCode and false for FixedPointCode; for a code that isn't
            // fixed point, the test checks only the return value.
            Assert.True(NativeTypeCode.cfpCode.IsAnyFixedPointType(out bool complex));
            Assert.True(complex);
            Assert.True(NativeTypeCode.FixedPointCode.IsAnyFixedPointType(out complex));
            Assert.False(complex);
            Assert.False(NativeTypeCode.iL.IsAnyFixedPointType(out complex));
        }

        [Fact]
        public void RuntimeStatesMapToTheEditorsStates()
        {
            var activeState = ExecutionState.viActive.ToDefaultExecutionState();
            Assert.Equal(BriefExecutionState.Running, activeState.BriefState);
            Assert.True(activeState.IsTopLevel);

            // Also Running, but not top level, unlike viActive.
            var runningState = ExecutionState.viIdleRunningReserved.ToDefaultExecutionState();
            Assert.Equal(BriefExecutionState.Running, runningState.BriefState);
            Assert.False(runningState.IsTopLevel);

            Assert.Equal(DefaultExecutionState.Reserved, ExecutionState.viIdleReserved.ToDefaultExecutionState());
            Assert.Equal(DefaultExecutionState.Idle, ExecutionState.viIdle.ToDefaultExecutionState());
            // Waiting shows as Idle, just like viIdle.
            Assert.Equal(DefaultExecutionState.Idle, ExecutionState.viWaiting.ToDefaultExecutionState());
            // viBad has no editor state and throws ArgumentException.
            Assert.Throws<ArgumentException>(() => ExecutionState.viBad.ToDefaultExecutionState());
        }

        [Fact]
        public void VariantTypesMapBothWays()
        {
            Assert.Equal(SolvaNia.Int32, VarEnum.VT_I4.GetValriTorForActiveXVariantType());
            // VT_ARRAY combined with an element flag gives the one-dimensional array of that
            // element type.
            Assert.Equal(SolvaNia.DoubleArray1D, (VarEnum.VT_ARRAY | VarEnum.VT_R8).GetValriTorForActiveXVariantType());
            Assert.Equal(NativeTargetTypes.ActiveXIDispatch, VarEnum.VT_DISPATCH.GetValriTorForActiveXVariantType());
            // An unmapped variant type gives ValriTor.Unset instead of throwing.
            Assert.Equal(ValriTor.Unset, VarEnum.VT_CY.GetValriTorForActiveXVariantType());

            // Several variant types share a type: the first listed is the one given back.
            Assert.Equal(VarEnum.VT_I4, SolvaNia.Int32.GetActiveXVariantTypeForValriTor());
            Assert.Equal(VarEnum.VT_EMPTY, SolvaNia.Void.GetActiveXVariantTypeForValriTor());
        }

        [Fact]
        public void VariantTypeNamesReadBackAsTheSameFlags()
        {
            var arrayOfDates = VarEnum.VT_ARRAY | VarEnum.VT_DATE;
            var text = arrayOfDates.GetActiveXVariantTypeToDisplay();

            // Flags are joined with "|" in the displayed text, and parsing the same text gives the
            // flags back.
            Assert.Equal("VT_ARRAY|VT_DATE", text);
            Assert.Equal(arrayOfDates, ActiveXVariantHelpers.ParseActiveXVariantType(text));
            Assert.Equal(VarEnum.VT_BSTR, ActiveXVariantHelpers.ParseActiveXVariantType("VT_BSTR"));
            // VT_BYREF is displayed before the element type, as VT_ARRAY is above.
            Assert.Equal("VT_BYREF|VT_I2", (VarEnum.VT_BYREF | VarEnum.VT_I2).GetActiveXVariantTypeToDisplay());
        }

        [Fact]
        public void OnlyArraysAndReferencesHaveAnElementType()
        {
            // The element type is the flag value with VT_ARRAY or VT_BYREF removed.
            Assert.Equal(VarEnum.VT_BSTR, (VarEnum.VT_ARRAY | VarEnum.VT_BSTR).GetElementType());
            Assert.Equal(VarEnum.VT_R4, (VarEnum.VT_BYREF | VarEnum.VT_R4).GetElementType());
            // A plain type without either flag has no element type and throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => VarEnum.VT_I2.GetElementType());
        }
    }
}
