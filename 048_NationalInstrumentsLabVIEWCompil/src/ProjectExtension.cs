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

        /// <summary>
        /// Written new (no part held it): adds a reference to the named assembly, or the one at the path, under the
        /// project's default target, where the default target's root scope registers its qualified objects.
        /// </summary>
        internal static AssemblyReference AddReference(this Project project, string assemblyName, string assemblyPath)
        {
            var reference = project.Host.CreateInstance<AssemblyReference>();
            project.DefaultTarget.Children.Add(reference);
            reference.Initialize(assemblyName, assemblyPath);
            return reference;
        }
    }
}
