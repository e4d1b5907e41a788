/*
 * Picks the DFIR generator for a build. Generate asks FindRelevantGenerator, which returns the
 * generator of the first added option whose filter accepts the build spec. It falls back to the
 * default generator when nothing matches, when no options were added, or when the matching
 * option's generator is null.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.MetaDiagram.Compiler;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Compiler
{
	internal sealed class DfirGeneratorDispatcher : IDfirGenerator
	{
		private readonly IDfirGenerator _default;
		private readonly IList<Option> _options =
			new List<Option>();

		public DfirGeneratorDispatcher(IDfirGenerator defaultGenerator)
		{
			_default = defaultGenerator;
		}

		/// <summary>
		/// Options are tried in the order they were added, so an earlier filter wins over a later
		/// one that also matches.
		/// </summary>
		public void Add(
			IDfirGenerator generator,
			IRelevanceFilter<BuildSpec> filter)
		{
			_options.Add(new Option(generator, filter));
		}

		public void Generate(
			DfirRoot dfirRoot,
			ICompilableModel sourceModel,
			BuildSpec buildSpec,
			CompileCancellationToken cancellationToken)
		{
			FindRelevantGenerator(buildSpec).Generate(dfirRoot, sourceModel, buildSpec, cancellationToken);
		}

		private IDfirGenerator FindRelevantGenerator(BuildSpec buildSpec)
		{
			// The ?. and ?? operators also fall back to the default when a matching option holds a
			// null generator.
			return _options.FirstOrDefault(x => x.Filter.IsRelevant(buildSpec))?.Generator ?? _default;
		}

		private sealed class Option
		{
			public Option(
				IDfirGenerator generator,
				IRelevanceFilter<BuildSpec> filter)
			{
				Generator = generator;
				Filter = filter;
			}

			public IDfirGenerator Generator { get; }

			public IRelevanceFilter<BuildSpec> Filter { get; }
		}
	}
}
