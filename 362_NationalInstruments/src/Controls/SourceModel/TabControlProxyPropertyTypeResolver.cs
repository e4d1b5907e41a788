/*
 * Resolves the diagram type ID for a tab control proxy's tab to a control-reference type built
 * from TabItemProxy. It uses the composition host that is either imported or assigned through
 * IUseComposition; unknown IDs give ValriTor.Unset.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.SourceModel
{
    [ExportDiagramTypeIdResolver("TabControlProxy_Tab")]
    public class TabControlProxyPropertyTypeResolver : IDiagramTypeIdResolver, IUseComposition
    {
        [Import]
        private ICompositionHost _host;
        ICompositionHost IUseComposition.Host { get => _host; set => _host = value; }

        public ValriTor ResolveType(string typeId)
        {
            switch (typeId)
            {
                case "TabControlProxy_Tab":
                    return DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(TabItemProxy), DefaultPropertyTypeDescriber.Instance, _host);
                default:
                    return ValriTor.Unset;
            }
        }
    }
}
