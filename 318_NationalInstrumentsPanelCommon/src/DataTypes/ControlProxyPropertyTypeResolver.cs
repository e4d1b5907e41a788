/*
 * Resolves diagram type ids to ValriTor types: the id "ControlProxy_Label", which the export
 * attribute registers, maps to the type converted from TextProxy, and other ids go to the base
 * visual proxy resolver.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.PanelCommon.DataTypes
{
    /// <summary>
    /// Type resolver for introspecting an instance of <see cref="ControlProxyBase"/>
    /// </summary>
    [ExportDiagramTypeIdResolver("ControlProxy_Label")]
    public class ControlProxyPropertyTypeResolver : VisualProxyTypeResolver
    {
        /// <inheritdoc />
        public override ValriTor ResolveType(string typeId)
        {
            if (typeId == "ControlProxy_Label")
            {
                return typeof (TextProxy).ConvertDotNetTypeToValriTorDeprecated(null, this);
            }

            // Any other id, including null, falls through to the base resolver.
            return base.ResolveType(typeId);
        }
    }
}
