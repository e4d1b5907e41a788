using System.ComponentModel.Composition;
using System.Xml.Serialization;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using System.Windows.Controls;
using System.Windows;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// The SimpleDataType MEF class for Image. Used by MEF Import.
    /// </summary>
    /// <threadsafety static="true" instance="true"/>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ISimpleDataType))]
    [ExportMetadata("UniqueID", "Image")]
    public sealed class ImageSimpleDataType : SimpleDataType<ImageSimpleData>
    {
    }
}
