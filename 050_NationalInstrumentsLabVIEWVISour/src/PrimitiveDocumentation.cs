/*
 * Fills a primitive's name and description with localized strings when its documentation is
 * initialized. The lookup keys come from the primitive's kind, and the resource manager comes from
 * the host's composition container.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.ResourceManager;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// It derives from <see cref="Documentation"/>.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    internal class PrimitiveDocumentation : Documentation
    {
        internal PrimitiveDocumentation(Primitive owner)
            : base(owner)
        {
        }

        protected override void Initialize(Element owner)
        {
            Primitive primitive = (Primitive)owner;
            // The kind is concatenated through its ToString, so its member name prefixes "_Name"
            // and "_Description".
            string nameKey = primitive.Kind + "_Name";
            string descriptionKey = primitive.Kind + "_Description";

            // LoadString receives this class's type together with the key; the container is asked
            // for the resource manager again for each string.
            InternalName = owner.File.Host.CompositionContainer.GetExportedValue<IResourceManager>().LoadString(this.GetType(), nameKey);
            InternalDescription = owner.File.Host.CompositionContainer.GetExportedValue<IResourceManager>().LoadString(this.GetType(), descriptionKey);
        }
    }
}
