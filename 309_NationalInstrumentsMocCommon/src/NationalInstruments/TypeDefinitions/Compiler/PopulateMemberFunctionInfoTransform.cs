/*
 * Compile transform that, for a user-defined class or g-object root, records the signature of each
 * resolved non-private member function on the root and registers a dependency on it. ExecuteAsync
 * returns at once for any other root. Otherwise it qualifies each non-private function name with
 * the declaring type's name and resolves it through the block diagram. Every resolved envoy is
 * then added to a MemberDependencyInfo, which collects a name-to-signature map and a list of
 * MemberFunctionDependency objects. Nothing reaches the root until ApplyToDfirRoot runs, so it
 * must be called after all members are added.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    internal sealed class PopulateMemberFunctionInfoTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// async version: transform
        /// </summary>
        /// <param name="dfirRoot">Dfir root</param>
        /// <param name="cancellationToken">Transform will periodically call Check to see if an asynchronous cancellation</param>
        /// <returns>Task</returns>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // A root that is not a class is left untouched: no function map is set and no
            // dependencies are added.
            if (!IsClassDfir(dfirRoot))
            {
                return;
            }

            MemberDependencyInfo memberInfo = new MemberDependencyInfo(dfirRoot);
            IEnumerable<EnvoyInfo> allMembers = await ResolveAllNonPrivateMembersAsync(dfirRoot).ConfigureAwait(true);
            foreach (EnvoyInfo member in allMembers)
            {
                ValriTor memberFunctionType = member.Signature;
                var memberName = member.Name;
                memberInfo.AddMemberDependency(memberName.AsCompilableDefinitionName, memberFunctionType);
            }

            // This runs once after the loop. If no members resolve, an empty map and an empty
            // dependency list are still applied.
            memberInfo.ApplyToDfirRoot();
        }

        private static bool IsClassDfir(DfirRoot dfirRoot)
            => TargetCommonTypes.IsUserDefinedClassOrGObject(dfirRoot.GetTypeDefinitionDfirRootType());

        private static async Task<IEnumerable<EnvoyInfo>> ResolveAllNonPrivateMembersAsync(DfirRoot targetDfir)
        {
            ValriTor type = targetDfir.GetTypeDefinitionDfirRootType();

            QualifiedName declaringTypeName = type.GetTypeDefinitionQualifiedName();
            // This enumeration is lazy and runs inside the loop below. For example, if public Foo
            // and private Bar are declared, only the qualified name for Foo is produced.
            var qualifiedNames = type.GetFunctionNames()
                .Where(name => IsNonPrivateMember(type, name))
                .Select(declaringTypeName.Add);

            var envoyInfo = new List<EnvoyInfo>();

            foreach (var qualifiedName in qualifiedNames)
            {
                // The names are resolved one at a time. Each lookup can return zero or several
                // envoys, and all of them are kept.
                envoyInfo.AddRange(await targetDfir.BlockDiagram.ResolveDependencyAsync(qualifiedName));
            }

            return envoyInfo;
        }

        /// <summary>
        /// Any access scope other than Private counts as non-private.
        /// </summary>
        private static bool IsNonPrivateMember(ValriTor declaringType, string memberName) =>
            declaringType.GetMemberAccessScopeByName(memberName) != NIAccessScope.Private;

        /// <summary>
        /// Class used to store information about the members to set up their dependencies
        /// </summary>
        private sealed class MemberDependencyInfo
        {
            private readonly DfirRoot _dfirRoot;
            /// <summary>
            /// Keyed by the last segment of each member's source name.
            /// </summary>
            private readonly Dictionary<string, ValriTor> _functionNameToFunction = new Dictionary<string, ValriTor>();
            private readonly List<DfirDependency> _memberDependencies = new List<DfirDependency>();

            public MemberDependencyInfo(DfirRoot dfirRoot)
            {
                _dfirRoot = dfirRoot;
            }

            public void AddMemberDependency(CompilableDefinitionName name, ValriTor signature)
            {
                // Dictionary.Add throws if two members share the same last name segment, and that
                // happens before the second member's dependency is added.
                _functionNameToFunction.Add(name.SourceName.Last, signature);
                _memberDependencies.Add(CreateMemberDependency(name, signature));
            }

            public void ApplyToDfirRoot()
            {
                _dfirRoot.SetTypeDefinitionFunctions(_functionNameToFunction);
                // The dependencies are attached to the root itself, since it is passed as the node
                // that owns them.
                _dfirRoot.AddDependencies(_dfirRoot, _memberDependencies);
            }

            private DfirDependency CreateMemberDependency(CompilableDefinitionName name, ValriTor signature)
            {
                return new MemberFunctionDependency(CreateChildName(name), signature);
            }

            private DfirDependencyName CreateChildName(CompilableDefinitionName apiName)
            {
                // Each member gets a child build spec derived from the root's own build spec, so
                // the dependency name carries that member's build context.
                BuildSpec apiBuildSpec = _dfirRoot.CompileSpecification.BuildSpec.CreateChildBuildSpec(apiName);
                return DfirDependencyName.CreateFromCompilableDefinitionName(apiName, apiBuildSpec);
            }
        }
    }
}
