using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Extension methods for ITypeDefinitionPanelService
    /// </summary>
    public static class ITypeDefinitionPanelServiceExtensions
    {
        /// <summary>
        /// Tries to get an ITypeDefinitionPanelService to provide type definitions.
        /// </summary>
        /// <param name="element">The element for which to find an ITypeDefinitionPanelService.</param>
        public static ITypeDefinitionPanelService GetTypeDefinitionPanelService(this Element element)
        {
            // A service found on the element itself wins. The panel owner is only searched when
            // the element offers none.
            ITypeDefinitionPanelService typeDefinitionPanelService = element.QueryService<ITypeDefinitionPanelService>().FirstOrDefault();
            if (typeDefinitionPanelService is null)
            {
                // When the owner is not an Element, the search stops there and the method returns
                // null.
                Element derivedFromElement = element.GetDataItemPanelOwner() as Element;
                if (!(derivedFromElement is null))
                {
                    var panel = derivedFromElement.Components.OfType<ControlPanelModel>().FirstOrDefault();
                    // Only the first ControlPanelModel component is queried, and null is returned
                    // if it has none.
                    typeDefinitionPanelService = panel?.QueryService<ITypeDefinitionPanelService>().FirstOrDefault();
                }
            }

            // The result can be null, so callers must check it.
            return typeDefinitionPanelService;
        }
    }
}
