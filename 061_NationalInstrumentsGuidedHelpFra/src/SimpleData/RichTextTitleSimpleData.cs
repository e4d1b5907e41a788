using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// Adds ability to import attribute ''RichTextTitle''.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ISimpleDataType))]
    [ExportMetadata("UniqueID", "RichTextTitle")]
    public sealed class RichTextTitleSimpleDataType : SimpleDataType<RichTextTitleSimpleData>
    {
    }

    /// <summary>
    /// Title, but with RichText instead of plain text.
    /// </summary>
    public class RichTextTitleSimpleData : RichTextSimpleData
    {
        /// <summary>
        /// Constructor for the RichTextTitle.
        /// </summary>
        public RichTextTitleSimpleData()
        {
            // Only the UniqueID differs from RichTextSimpleData. It matches the export metadata on
            // RichTextTitleSimpleDataType.
            UniqueID = "RichTextTitle";
        }
    }
}
