using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Extension class for project.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal static class ProjectExtension
    {
        internal static TargetEnvoy AddTargetModel(this Project project, ITargetModel targetModel)
        {
            // Lets callers write project.AddTargetModel(model); all behavior is in TargetManager.
            return TargetManager.AddTargetModel(project, targetModel);
        }
    }
}
