using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// A type class for rich text simple data.
    /// </summary>
    [Export(typeof(ISimpleDataType))]
    [ExportMetadata("UniqueID", "RichText")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class RichTextSimpleDataType : SimpleDataType<RichTextSimpleData>
    {
        /// <summary>
        /// RichTextSimpleDataType's constructor.
        /// </summary>
        public RichTextSimpleDataType() : base() { }
    }

}
