/*
 * Links DFIR elements to the source model in two ways: it stamps elements with source-model ids,
 * and it turns a source-model `Dependency` into a `DfirDependency`. Each id starts from the owning
 * DFIR root's name, adds the content identifier, and can add a subpart after that. The public
 * dependency overloads all pass through the five-argument private overload. Each one first works
 * out a flag that chooses between an identity dependency and a plain one. The signature and target
 * name come from the dependency's selected target envoy when it has one, and otherwise from the
 * default signature and the parent scope.
 */
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using Dependency = NationalInstruments.SourceModel.Dependency;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    public static class DfirSourceModelUtilities
    {
        public static void SetSourceModelIds(this DfirElement dfirElement, Content sourceModelContent)
        {
            var extendedQualifiedName = dfirElement.CreateContentExtendedQualifiedName(sourceModelContent);
            // The single-argument form records the content as a whole, with no subpart.
            dfirElement.SetSourceModelIds(extendedQualifiedName);
        }

        public static void SetSourceModelIds(this DfirElement dfirElement, Content sourceModelContent, string subpartId)
        {
            var extendedQualifiedName = dfirElement.CreateContentExtendedQualifiedName(sourceModelContent);
            // The subpart is nested under the content name, so one content element can be tied to
            // several separately addressable pieces.
            dfirElement.SetSourceModelIds(extendedQualifiedName.CreateSubContentName(subpartId));
        }

        public static DfirDependency CreateDfirDependencyFromQualifiedDependency(
            Dependency dependency,
            ValriTor defaultSignature,
            DfirRoot dfirRoot)
        {
            // Uses the root's build spec and declaring type, so an identity dependency is allowed
            // only when the root's declaring type names a different type definition than the
            // default signature.
            return CreateDfirDependencyFromQualifiedDependency(dependency, defaultSignature,
                dfirRoot.BuildSpec, dfirRoot.GetDeclaringType());
        }

        public static DfirDependency CreateDfirDependencyFromQualifiedDependency(
            Dependency dependency,
            ValriTor defaultSignature,
            BuildSpec buildSpec)
        {
            // Passes `ValriTor.Unset` as the declaring type, so the flag depends on how Unset's
            // type definition name compares with the default signature's.
            return CreateDfirDependencyFromQualifiedDependency(
                dependency, defaultSignature, buildSpec, ValriTor.Unset);
        }

        [Obsolete("Specify the scope in the dependency and use the version without dependencyParentScope")]
        public static DfirDependency CreateDfirDependencyFromQualifiedDependency(
            Dependency dependency,
            IQualifiedScope dependencyParentScope,
            ValriTor defaultSignature,
            BuildSpec buildSpec)
        {
            // In this overload an identity dependency is allowed whenever the default signature
            // names any type definition, whatever the declaring type is.
            var isNotDefaultSignature = !defaultSignature.GetTypeDefinitionQualifiedName().IsEmpty;
            return CreateDfirDependencyFromQualifiedDependency(dependency, dependencyParentScope,
                defaultSignature, buildSpec,
                isNotDefaultSignature);
        }

        internal static DfirDependency CreateDfirDependencyFromQualifiedDependency(
            Dependency dependency,
            ValriTor defaultSignature,
            BuildSpec buildSpec,
            ValriTor declaringType)
        {
            return CreateDfirDependencyFromQualifiedDependency(dependency, defaultSignature, buildSpec,
                declaringType.GetTypeDefinitionQualifiedName() != defaultSignature.GetTypeDefinitionQualifiedName());
        }

        private static DfirDependency CreateDfirDependencyFromQualifiedDependency(
           Dependency dependency,
           ValriTor defaultSignature,
           BuildSpec buildSpec,
           bool classIdentityDependencyIsAllowed)
        {
            // The resolution scope comes from the dependency's own source, so callers of the newer
            // overloads never supply a scope.
            var scope = dependency.Source.ParentScope.GetDependencyResolutionScope();

            return CreateDfirDependencyFromQualifiedDependency(dependency, scope,
                defaultSignature, buildSpec,
                classIdentityDependencyIsAllowed);
        }

        private static DfirDependency CreateDfirDependencyFromQualifiedDependency(
            Dependency dependency,
            IQualifiedScope dependencyParentScope,
            ValriTor defaultSignature,
            BuildSpec buildSpec,
            bool classIdentityDependencyIsAllowed)
        {
            CompilableDefinitionName targetDefinitionName;
            ValriTor signature;
            // An explicitly selected target envoy takes precedence: both its signature and its
            // definition name replace the defaults.
            if (dependency.SelectedTargetEnvoy is not null)
            {
                signature = GetSignature(dependency.SelectedTargetEnvoy);
                targetDefinitionName = dependency.SelectedTargetEnvoy.GetCompilableDefinitionName();
            }
            else
            {
                signature = defaultSignature;
                // Without a selected envoy the target is resolved by name, joining the absolute
                // parent scope with the dependency's target name and marking it as having no
                // component.
                var parentQualifiedName = dependencyParentScope.MakeAbsoluteQualifiedName();
                var combinedName = QualifiedName.Join(parentQualifiedName, dependency.TargetName);
                targetDefinitionName = new CompilableDefinitionName(combinedName, CompilableDefinitionName.NoComponent);
            }

            return classIdentityDependencyIsAllowed
                ? DfirDependencyForTypeHelper.CreateDfirIdentityDependencyForType(signature, targetDefinitionName, buildSpec)
                : DfirDependencyForTypeHelper.CreateDfirDependencyForType(signature, targetDefinitionName, buildSpec);
        }

        public static ValriTor GetSignatureFromQualifiedDependency(Dependency dependency, ValriTor defaultSignature)
        {
            if (dependency.SelectedTargetEnvoy == null)
            {
                return defaultSignature;
            }

            return GetSignature(dependency.SelectedTargetEnvoy);
        }

        private static ValriTor GetSignature(Envoy selectedTargetEnvoy)
        {
            // `First()` throws if the envoy exposes no `IMethodCallTarget` service, and only the
            // first target's signature is used.
            return selectedTargetEnvoy.QueryService<IMethodCallTarget>().First().Signature;
        }

        private static ExtendedQualifiedName CreateContentExtendedQualifiedName(this DfirElement dfirElement, Content sourceModelContent)
        {
            return ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(dfirElement.DfirRoot.Name).CreateContentName(sourceModelContent.Identifier);
        }
    }
}
