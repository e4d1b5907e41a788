using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Extensions to help Envoys work with TDMS and the data pane.
    /// </summary>
    public static class DataPaneEnvoyExtensions
    {
        /// <summary>
        /// Determines whether this <see cref="Envoy"/> is a data pane item.
        /// </summary>
        internal static bool IsDataPaneItem(this Envoy envoy)
        {
            // Definition types are matched by local-name keyword only; these are the three kinds
            // of data pane envoy.
            return envoy.ModelDefinitionType == (BindingKeyword)"TDMSDataItemDefinition";
        }

        internal static bool IsDataPaneRootItem(this Envoy envoy)
        {
            return envoy.ModelDefinitionType == (BindingKeyword)"TDMSRootDefinition";
        }

        internal static bool IsDataPaneGroupItem(this Envoy envoy)
        {
            return envoy.ModelDefinitionType == (BindingKeyword)"TDMSGroupDefinition";
        }

        internal static bool IsDataIndexFile(this Envoy envoy)
        {
            return envoy.ModelDefinitionType == DataIndexDefinition.ModelDefinitionTypeKeyword;
        }

        /// <summary>
        /// Root, group or data item; data index files are not included.
        /// </summary>
        internal static bool IsAnyDataPaneItem(this Envoy envoy)
        {
            return envoy.IsDataPaneRootItem() || envoy.IsDataPaneGroupItem() || envoy.IsDataPaneItem();
        }

        /// <summary>
        /// Given an Envoy that represents data.xml, this gets the data index's DataIndexDefinition.
        /// </summary>
        /// <param name="dataIndexEnvoy"></param>
        /// <returns></returns>
        internal static DataIndexDefinition GetDataIndexDefinition(this Envoy dataIndexEnvoy)
        {
            // This is a direct cast, so it throws if the envoy's reference definition is not a
            // DataIndexDefinition. A null envoy returns null.
            return (DataIndexDefinition)dataIndexEnvoy?.ReferenceDefinition;
        }

        /// <summary>
        /// Gets the Data Pane item information for the <see cref="TDMSDataProjectItemInfo"/> <see cref="Envoy"/>.
        /// </summary>
        /// <param name="envoy"></param>
        /// <returns>The <see cref="TDMSDataProjectItemInfo" /> for the given envoy.</returns>
        public static TDMSDataProjectItemInfo GetDataPaneDataItemInfo(this Envoy envoy)
        {
            // If the envoy has no such service, this returns null.
            return envoy.QueryService<TDMSDataProjectItemInfo>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the Data Pane item information for the <see cref="TDMSGroupProjectItemInfo"/> <see cref="Envoy"/>.
        /// </summary>
        /// <param name="envoy"></param>
        /// <returns>The <see cref="TDMSGroupProjectItemInfo" /> for the given envoy.</returns>
        public static TDMSGroupProjectItemInfo GetDataPaneGroupItemInfo(this Envoy envoy)
        {
            return envoy.QueryService<TDMSGroupProjectItemInfo>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the Data Pane item information for the <see cref="TDMSBaseProjectItemInfo"/> <see cref="Envoy"/>.
        /// </summary>
        /// <param name="envoy"></param>
        /// <returns>The <see cref="TDMSBaseProjectItemInfo" /> for the given envoy.</returns>
        public static TDMSBaseProjectItemInfo GetDataPaneItemInfo(this Envoy envoy)
        {
            return envoy.QueryService<TDMSBaseProjectItemInfo>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the Data Pane item information for the <see cref="TDMSRootProjectItemInfo"/> <see cref="Envoy"/>.
        /// </summary>
        /// <param name="envoy"></param>
        /// <returns>The <see cref="TDMSRootProjectItemInfo" /> for the given envoy.</returns>
        public static TDMSRootProjectItemInfo GetDataPaneRootItemInfo(this Envoy envoy)
        {
            return envoy.QueryService<TDMSRootProjectItemInfo>().FirstOrDefault();
        }
    }
}
