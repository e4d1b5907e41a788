using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Serialization;
using Xunit;

namespace NationalInstruments.NativeTarget.Tests
{
    /// <summary>
    /// The native target's type codes: a generic parameter is written under its name with the same code wherever it stands,
    /// alone or after another field.
    /// </summary>
    public class JsonTypeSerializationTests
    {
        [Fact]
        public void AGenericParameterHasTheSameCodeAloneAndAfterAnotherField()
        {
            var holder = SolvaNia.Factory.DefineReferenceClass("Holder");
            holder.MakeGenericParameters("T");
            var parameter = holder.CreateType().GetGenericParameters().First();
            var cluster = SolvaNia.Factory.DefineCluster();
            cluster.DefineField(SolvaNia.Int32, "count");
            cluster.DefineField(parameter, "item");

            // Each serialization has its own cache, so neither reuses the other's code.
            var alone = new JsonTypeSerialization().BasicTypeFromValriTor(parameter, false, null);
            var inCluster = new JsonTypeSerialization().BasicTypeFromValriTor(cluster.CreateType(), false, null);

            Assert.StartsWith("(", alone);
            Assert.Contains(alone, inCluster);
        }
    }
}
