/*
 * Registers two services for the shared resource kind. One is an envoy binding keyword service
 * that uses the collection's item keyword. The other is a compilable system model content service,
 * which lets shared resource processes be bound and compiled.
 */
using NationalInstruments.Core;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler
{
    /// <summary>
    /// A process service builder that builds core servies required by compiler for shared
    /// resources.
    /// </summary>
    [ProcessServiceBuilder("http://www.vendor.example/SharedResourceCollection/SystemModel")]
    internal class SharedResourceCompilerProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterEnvoyBindingKeywordService<SharedResourceKind>(
                new EnvoyBindingKeywordService(SourceModel.SharedResourceCollection.SharedResourceItemKeyword));
            helper.RegisterService<ICompilableSystemModelContent, SharedResourceKind>(new CompilableSystemModelContent());
        }
    }
}
