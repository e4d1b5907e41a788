/*
 * Calls DataPaneProvider's non-public TransformDataElementAsync by reflection, with the provider's
 * DataCaptureTypeTransforms set to the .NET reference transform and the typedef removal transform.
 * A typedef cluster element is expected back as a new element with the typedef removed but with
 * the same name, the same value object and its source metadata. An element of plain double type is
 * expected back as the very same instance.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// Capturing into the data pane passes each element through the capture type transforms the provider imports: an
    /// element whose type they change is captured with the replaced type and its value, name and metadata; any other
    /// element is captured as it stands.
    /// </summary>
    public class DataPaneCaptureTransformTests
    {
        private static DataPaneProvider Provider()
        {
            // Both transform types are found by name in the assembly that declares
            // IDataCaptureTypeTransform and composed in one catalog, so the provider receives
            // every transform the container exports.
            var types = new[] { "DotNetReferenceCaptureTransform", "RemoveTypeDefinitionCaptureTransform" }
                .Select(name => typeof(IDataCaptureTypeTransform).Assembly.GetType("NationalInstruments.DataManagement.SourceModel." + name));
            using (var container = new CompositionContainer(new TypeCatalog(types)))
            {
                return new DataPaneProvider { DataCaptureTypeTransforms = container.GetExportedValues<IDataCaptureTypeTransform>().ToList() };
            }
        }

        private static IDataElement Transform(DataPaneProvider provider, IDataElement element)
        {
            // The method is private, so it is found by name with the non-public instance binding
            // flags; Result blocks until the returned task completes.
            var method = typeof(DataPaneProvider).GetMethod("TransformDataElementAsync", BindingFlags.NonPublic | BindingFlags.Instance);
            return ((Task<IDataElement>)method.Invoke(provider, new object[] { element })).Result;
        }

        [Fact]
        public void AnElementWhoseTypeTheTransformsChangeIsCapturedWithTheReplacedType()
        {
            var metadata = new DataElementMetadata("Main.gvi", PrecisionDateTime.UtcNow, "VI");
            var typedef = SolvaNia.Factory.DefineCluster();
            typedef.DefineField(SolvaNia.Double, "reading");
            // The value is an object array with one double, one entry for the cluster's single
            // field.
            var element = new DataElement(typedef.CreateType().MakeTypedef("Sample"), "Sample", new object[] { 1.5 }, metadata);

            var captured = Transform(Provider(), element);

            Assert.NotSame(element, captured);
            Assert.False(captured.DataType.IsTypedef());
            Assert.Equal("Sample", captured.Name);
            // Same, not just equal: the captured element must reuse the original value object.
            Assert.Same(element.Value, captured.Value);
            Assert.Equal("Main.gvi", captured.QueryService<ISourceMetadata>().First().Source);
        }

        [Fact]
        public void AnElementNoTransformChangesIsCapturedAsItStands()
        {
            var element = new DataElement(SolvaNia.Double, "x", 2.0);

            Assert.Same(element, Transform(Provider(), element));
        }
    }
}
