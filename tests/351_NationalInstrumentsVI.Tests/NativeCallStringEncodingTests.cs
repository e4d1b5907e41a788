using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// 351's Design: the native call's configure command builds the edited target back with the string encoding it read.
    /// </summary>
    public class NativeCallStringEncodingTests
    {
        [Fact]
        public void AConfiguredTargetIsBuiltBackWithItsStringEncoding()
        {
            var builder = new NativeMethodCallTargetBuilder("fill", "fill.so")
            {
                ReturnType = SolvaNia.Int32,
                StringEncoding = NativeMethodStringEncoding.Ansi,
            };

            var configuration = new NativeMethodCallConfiguration(builder.CreateNativeMethodCallTarget());

            Assert.Equal(NativeMethodStringEncoding.Ansi, configuration.ToNativeMethodCallTargetBuilder().StringEncoding);
        }
    }
}
