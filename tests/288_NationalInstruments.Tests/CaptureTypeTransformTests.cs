/*
 * Checks the capture type transforms by composing each one alone from its type, found by name in
 * the assembly that declares IDataCaptureTypeTransform, and comparing what ReplaceType returns
 * with an expected type. The captured types are clusters with fields named f0, f1 and so on, so a
 * transform must reach a type nested in a cluster, an array or a typedef. A plain double, with
 * nothing to replace, is expected back unchanged.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// The capture type transforms that the data pane imports: .NET references become generic refnums and type
    /// definitions that are not encapsulated are removed, wherever they stand in the captured type.
    /// </summary>
    public class CaptureTypeTransformTests
    {
        private static IDataCaptureTypeTransform Transform(string name)
        {
            var type = typeof(IDataCaptureTypeTransform).Assembly.GetType("NationalInstruments.DataManagement.SourceModel." + name);
            using (var container = new CompositionContainer(new TypeCatalog(type)))
            {
                // Single fails the test unless the catalog built from this one type exports
                // exactly one transform.
                return container.GetExportedValues<IDataCaptureTypeTransform>().Single();
            }
        }

        private static ValriTor Cluster(params ValriTor[] fields)
        {
            var builder = SolvaNia.Factory.DefineCluster();
            for (int i = 0; i < fields.Length; i++)
            {
                builder.DefineField(fields[i], "f" + i);
            }
            return builder.CreateType();
        }

        [Fact]
        public void DotNetReferencesInsideACapturedTypeBecomeGenericRefnums()
        {
            var builder = SolvaNia.Factory.DefineReferenceClass("Ns.Widget");
            RefnumAttributes.AddRefnumAttributes(builder, RefnumOrTag.Refnum);
            DotNetValriTorHelper.AddDotNetAssemblyPersistedName(builder, "MyLib");
            // The refnum sits in a one-dimensional array in the second field, so the transforms
            // must reach it through both the cluster and the array.
            var captured = Cluster(SolvaNia.Int32, builder.CreateType().MakeArray(1));

            foreach (var transform in new[] { Transform("DotNetReferenceCaptureTransform"), Transform("DotNetRefnumCaptureTransform") })
            {
                var replaced = transform.ReplaceType(captured);
                Assert.Equal(new[] { SolvaNia.Int32, SolvaNia.GenericRefnum.MakeArray(1) }, replaced.GetFields().Select(field => field.GetDataType()));
                Assert.Equal(SolvaNia.Double, transform.ReplaceType(SolvaNia.Double));
            }
        }

        [Fact]
        public void TypeDefinitionsAreRemovedFromACapturedType()
        {
            // Typedefs stand at two levels, on the inner field and on the cluster itself, and the
            // expected result has neither.
            var captured = Cluster(SolvaNia.Double.MakeTypedef("Reading")).MakeTypedef("Sample");

            Assert.Equal(Cluster(SolvaNia.Double), Transform("RemoveTypeDefinitionCaptureTransform").ReplaceType(captured));
        }
    }
}
