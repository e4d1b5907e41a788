using NationalInstruments.GuidedHelpFramework.Interfaces;
using System.ComponentModel.Composition;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// PlainDataTable<see cref="ISimpleDataType"/>
    /// </summary>
    public sealed class PlainDataTableSimpleDataType : SimpleDataType<PlainDataTableSimpleData>
    {
    }
}
