using System.ComponentModel.Composition;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Hierarchy validator for Controls.
    /// </summary>
    [ExportControlHierarchyValidator("Panel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ControlsControlHierarchyValidator : IControlHierarchyValidator
    {
        /// <summary>
        /// Determines whether a control can be added as a child of another control.
        /// </summary>
        /// <param name="potentialOwner">Potential owner.</param>
        /// <param name="potentialChild">Potential child.</param>
        /// <param name="childDataType">The data type of the control which is being validated.</param>
        /// <returns>
        /// <see langword="true"/> if the control can be added as a child; otherwise, <see langword="false"/>.
        /// </returns>
        public bool IsValid(Element potentialOwner, UIModel potentialChild, ValriTor childDataType)
        {
            bool result = true;
            // The check walks the owner and all its ancestors, so a control dropped anywhere
            // inside a cluster, however deeply nested, is subject to the cluster rules.
            ClusterModel cluster = potentialOwner.GetFirstSelfAndAncestorOfType<ClusterModel>();
            if (cluster != null)
            {
                result = IsControlAllowedInCluster(potentialChild);
            }

            return result;
        }

        private static bool IsControlAllowedInCluster(UIModel potentialChild)
        {
            // Grids, graphs and tables, including any subclass of these models, are rejected
            // inside a cluster; every other control type is allowed.
            return (!(potentialChild is LVDataGridModel) && !(potentialChild is GraphBaseModel) && !(potentialChild is TableModel));
        }
    }
}
