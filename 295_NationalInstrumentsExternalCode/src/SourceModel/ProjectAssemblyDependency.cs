/*
 * Represents a dependency on a project assembly. Only targets whose file path is a valid assembly
 * are considered for resolution, and renaming a target unresolves the dependency.
 */
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.SourceModel
{
    internal class ProjectAssemblyDependency : Dependency
    {
        public ProjectAssemblyDependency(IQualifiedSource source, QualifiedName targetName)
            : base(source, targetName)
        {
        }

        public override DependencyResolutionResult EvaluateResolve(Envoy addedTarget)
        {
            // A target that is not a valid assembly gets NoAction without reaching the base
            // evaluation.
            if (!addedTarget.GetFilePath().IsValidAssembly())
            {
                return DependencyResolutionResult.NoAction;
            }

            return base.EvaluateResolve(addedTarget);
        }

        public string FullyQualifiedAssemblyName
        {
            get
            {
                var selectedPath = SelectedTargetEnvoy?.GetFilePath();
                // Returns an empty string when there is no selected target, no path, or no file at
                // that path, instead of calling GetAssemblyName on it.
                if (selectedPath == null || !LongPathFile.Exists(selectedPath))
                {
                    return string.Empty;
                }
                return AssemblyName.GetAssemblyName(selectedPath).FullName;
            }
        }

        public override DependencyResolutionResult EvaluateNameChange(Envoy renamedTarget)
        {
            // A rename always unresolves with the TargetRenamed reason, and the method reports
            // NoAction either way.
            EvaluateUnresolve(renamedTarget, DependencyUnresolveReason.TargetRenamed);
            return DependencyResolutionResult.NoAction;
        }

        /// <summary>
        /// Accepts any target; the assembly check is applied in EvaluateResolve instead.
        /// </summary>
        public override bool CanResolveTo(Envoy target)
        {
            return true;
        }
    }
}
