using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MetaDiagram.Compiler;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Delegates DFIR generation to other <see cref="IDfirGenerator"/>s based on the <see cref="BuildSpec"/>.
    /// </summary>
    internal class DfirGeneratorDispatcher : IDfirGenerator
    {
        private readonly IDfirGenerator _default;
        /// <summary>
        /// Registration order matters here; see FindRelevantGenerator.
        /// </summary>
        private readonly IList<Option> _options = new List<Option>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DfirGeneratorDispatcher"/> class.
        /// </summary>
        /// <param name="defaultGenerator">Default DFIR generator to invoke if no other dispatch logic is relevant.</param>
        public DfirGeneratorDispatcher(IDfirGenerator defaultGenerator)
        {
            _default = defaultGenerator;
        }

        /// <summary>
        /// Registers a generator to invoke when the given filter is relevant.
        /// </summary>
        public void Add(IDfirGenerator generator, IRelevanceFilter<BuildSpec> filter)
        {
            _options.Add(new Option(generator, filter));
        }

        /// <inheritdoc/>
        public void Generate(DfirRoot dfirRoot, ICompilableModel sourceModel, BuildSpec buildSpec, CompileCancellationToken cancellationToken)
        {
            FindRelevantGenerator(buildSpec).Generate(dfirRoot, sourceModel, buildSpec, cancellationToken);
        }

        /// <summary>
        /// Options are tried in the order they were added; the first filter that reports the build
        /// spec as relevant wins, so an earlier broad filter hides later ones. With no options, or
        /// none relevant, the default generator handles every build spec.
        /// </summary>
        private IDfirGenerator FindRelevantGenerator(BuildSpec buildSpec) => _options.FirstOrDefault(x => x.Filter.IsRelevant(buildSpec))?.Generator ?? _default;

        private sealed class Option
        {
            public Option(IDfirGenerator generator, IRelevanceFilter<BuildSpec> filter)
            {
                Generator = generator;
                Filter = filter;
            }

            public IDfirGenerator Generator { get; }

            public IRelevanceFilter<BuildSpec> Filter { get; }
        }
    }
}
