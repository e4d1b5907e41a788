using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The filter of the software the mutation superimposes under a target (its callers name it; the tree held no copy).
    /// </summary>
    internal sealed partial class AddMissingSubVIsToSystemDiagramMutation
    {
        private sealed partial class AddMissingSubVIsToSystemDiagramMutationHelper
        {
            /// <summary>
            /// True for a file reference whose nearest target is <paramref name="target"/> itself (not a target nested in it,
            /// nor a mirror target) and whose type is software the system diagram shows: external files, conversion reports
            /// and bitfiles have no presence there.
            /// </summary>
            private bool IsSoftwareUnderTargetShouldHaveSDPresence(XElement element, XElement target, XElement[] mirrorTargets)
            {
                if (element.Name != MutationHelper.SourceFileReferenceXName
                    && element.Name != MutationHelper.EmbeddedDefinitionReferenceXName
                    && element.Name != MutationHelper.FileReferenceXName)
                {
                    return false;
                }

                var nearestTarget = element.Ancestors().FirstOrDefault(ancestor =>
                    _mutationHelper.TargetEnvoys.TryGetValue(ancestor, out var targetType) && targetType != MutationHelper.TargetType.None);
                if (nearestTarget != target || element.Ancestors().Any(mirrorTargets.Contains))
                {
                    return false;
                }

                var modelDefinitionType = MutationHelper.ModelDefinitionType(element);
                return !string.IsNullOrEmpty(modelDefinitionType)
                    && modelDefinitionType != "NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType"
                    && modelDefinitionType != "NationalInstruments.ConversionReport.ConversionReport"
                    && modelDefinitionType != "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition";
            }
        }
    }
}
