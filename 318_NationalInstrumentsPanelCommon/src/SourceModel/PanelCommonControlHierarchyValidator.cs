using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Validates that <see cref="IArrayModel"/> owners cannot produce arrays of arrays.
    /// </summary>
    [ExportControlHierarchyValidator("Panel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PanelCommonControlHierarchyValidator : IControlHierarchyValidator
    {
        /// <summary>
        /// Determines if the child can be added to the potential owner.
        /// </summary>
        public bool IsValid(Element potentialOwner, UIModel potentialChild, ValriTor childDataType)
        {
            // Any other owner and child pairing is accepted here.
            if (ProducesArrayOfArrays(potentialOwner, potentialChild, childDataType))
            {
                return false;
            }
            return true;
        }

        private static bool ProducesArrayOfArrays(Element potentialOwner, UIModel potentialChild, ValriTor childDataType)
        {
            // Only the owner being an array and the child type being an array together count; an
            // array inside a cluster is allowed, and the child model itself is not looked at.
            return potentialOwner is IArrayModel && childDataType.IsArray();
        }
    }
}
