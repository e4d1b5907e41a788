using NationalInstruments.GuidedHelpFramework.Interfaces;
using System.ComponentModel.Composition;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// PlainDataTable<see cref="ISimpleDataType"/>
    /// </summary>
    [Export(typeof(ISimpleDataType))]
    [ExportMetadata("UniqueID", "PlainDataTable")]
    public sealed class PlainDataTableSimpleDataType : SimpleDataType<PlainDataTableSimpleData>
    {
    }
}
