using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Gives the VI the type dependencies of the class fields that the in-place element structures' unbundle/bundle elements
    /// read from class data, as the class field accessor decomposition does for property nodes on a class: the class's fields
    /// are gathered in a cluster, and a dependency is added for each type in it, at the read poser.
    /// </summary>
    public sealed class UnbundleBundleReadPoserClassDependenciesTransform : IAsyncDfirTransform
    {
        /// <inheritdoc />
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            foreach (var readPoser in dfirRoot.GetAllNodesIncludingSelf().OfType<UnbundleBundleReadPoser>().Where(poser => poser.InstanceDataType.IsUserDefinedClass()).ToList())
            {
                cancellationToken.ThrowIfCanceled();
                var dependencies = await DfirDependencyForTypeHelper.CreateDfirDependenciesFromTypeAsync(
                    TargetCommonTypes.CreateClusterFromClassFields(readPoser.InstanceDataType), readPoser.ParentDiagram);
                dfirRoot.AddDependencies(readPoser, dependencies);
            }
        }
    }
}
