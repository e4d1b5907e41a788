/*
 * Maps two control proxy type ids to types: "ControlProxy_Label" to the type converted from
 * TextProxy, and "ControlProxy_Color" to ControlsTypes.Color. Any other id is passed on to the
 * VisualProxyTypeResolver base. Each id is exported by attribute so this resolver is picked for
 * it.
 */
using NationalInstruments.Controls.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Describes proxy types for properties of a control.
    /// </summary>
    [ExportDiagramTypeIdResolverAttribute("ControlProxy_Label")]
    [ExportDiagramTypeIdResolverAttribute("ControlProxy_Color")]
    public class ControlProxyPropertyTypeResolver : VisualProxyTypeResolver
    {
        /// <inheritdoc />
        public override ValriTor ResolveType(string typeId)
        {
            if (typeId == "ControlProxy_Label")
            {
                // The conversion runs anew on every call for this id; nothing is cached here.
                return typeof(TextProxy).ConvertDotNetTypeToValriTorDeprecated(null, this);
            }
            if (typeId == "ControlProxy_Color")
            {
                return ControlsTypes.Color;
            }

            return base.ResolveType(typeId);
        }
    }
}
