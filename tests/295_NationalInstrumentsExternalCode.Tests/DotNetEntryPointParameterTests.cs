using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.ExternalCode.Tests
{
    // A .NET method's parameters on the .NET interface's entry point, from the method's reflected parameters and the type
    // 405's .NET conversion gives it: a by-value parameter is an input only, an out parameter an output only, a ref
    // parameter both; the return value is an output only.
    public sealed class DotNetEntryPointParameterTests
    {
        public sealed class Sample
        {
            public static int Call(int byValue, out int result, ref int both) { result = byValue; return both; }
        }

        [Fact]
        public void TerminalsFollowHowTheMethodPassesEachParameter()
        {
            var method = typeof(Sample).GetMethod(nameof(Sample.Call));
            var declaringType = typeof(Sample).ConvertDotNetTypeToValriTorDeprecated((IDescribePropertyType)null, (ICompositionHost)null);
            var functionType = method.ConvertDotNetMethodInfoToValriTorDeprecated(declaringType);
            var parameters = method.GetParameters().Zip(functionType.GetParameters(), DotNetEntryPointParameter.Create).ToArray();
            var returned = DotNetEntryPointParameter.CreateReturnParameter(method.ReturnType, functionType.GetReturnType());

            Assert.Equal(new[] { true, false, true }, parameters.Select(p => p.Input != null));
            Assert.Equal(new[] { false, true, true }, parameters.Select(p => p.Output != null));
            Assert.Null(returned.Input);
            Assert.NotNull(returned.Output);
        }
    }
}
