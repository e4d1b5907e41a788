/*
 * Checks that a native method call target converts into a NativeMethodCallConfiguration and back.
 * The first test builds a target with an Int32 return and three parameters, then reads its method
 * IOs in order with the return first. It checks the array pointer parameter's details and which IO
 * can size it, then rebuilds a target builder and compares the library path, return type and first
 * parameter type. The second test passes no target and expects a valid configuration holding a
 * single void return.
 */
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The native method call's configure command edits the call target as a configuration (one descriptor for the
    /// return and one a parameter) and writes it back: a target read into it and built again keeps its parameters.
    /// </summary>
    public class NativeMethodCallConfigurationTests
    {
        [Fact]
        public void AConfiguredTargetReadsItsParametersAndIsBuiltBackUnchanged()
        {
            // A one-dimensional Double array passed as an array data pointer and wrapped as an
            // attributed type; the asserts below read the bool and "n" back as IsConstant and
            // ArrayMinimumSize.
            var dataType = NativeMethodParameterType.CreateCallLibraryAttributedType(
                NativeMethodParameterType.MakeArrayDataPointer(SolvaNia.Double.MakeArray(1)), true, "n");
            var builder = new NativeMethodCallTargetBuilder("fill", "fill.so") { ReturnType = SolvaNia.Int32 };
            builder.AddParameter(dataType, "data");
            builder.AddParameter(SolvaNia.Int32, "n");
            builder.AddParameter(NativeMethodParameterType.CString, "name");

            var configuration = new NativeMethodCallConfiguration(builder.CreateNativeMethodCallTarget());

            Assert.True(configuration.IsValid);
            // The return comes first under the name "return", followed by the parameters in the
            // order they were added.
            Assert.Equal(new[] { "return", "data", "n", "name" }, configuration.MethodIOs.Select(io => io.Name));
            Assert.Equal(NativeParameterDataType.Int32, configuration.MethodIOs[0].DataType);
            var data = configuration.MethodIOs[1];
            Assert.Equal(NativeParameterDataType.Double, data.DataType);
            Assert.Equal(NativeParameterPointerType.ArrayDataPointer, data.PointerType);
            Assert.Equal(1u, data.NumberOfDimensions);
            Assert.True(data.IsConstant);
            Assert.Equal("n", data.ArrayMinimumSize);
            // The array parameter itself can't serve as a minimum size, while the Int32 parameter
            // n can.
            Assert.False(data.CanBeUsedAsMinimumSize);
            Assert.True(configuration.MethodIOs[2].CanBeUsedAsMinimumSize);
            Assert.Equal(NativeParameterDataType.CString, configuration.MethodIOs[3].DataType);

            var rebuilt = configuration.ToNativeMethodCallTargetBuilder();
            Assert.Equal("fill.so", rebuilt.LibraryPath);
            // The rebuilt return type is a parameter type, so it is mapped back to a terminal type
            // before it is compared with Int32.
            Assert.Equal(SolvaNia.Int32, NativeMethodParameterType.GetTerminalTypeFromParameterType(rebuilt.ReturnType));
            Assert.Equal(dataType, rebuilt.Parameters.First().DataTypeBuilder.CreateType());
        }

        [Fact]
        public void ANewCallIsConfiguredFromAVoidPlaceholderFunction()
        {
            // A null target stands for a new call.
            var configuration = new NativeMethodCallConfiguration(null);

            Assert.True(configuration.IsValid);
            var io = Assert.Single(configuration.MethodIOs);
            Assert.False(io.IsParameter);
            Assert.Equal(NativeParameterDataType.Void, io.DataType);
        }
    }
}
