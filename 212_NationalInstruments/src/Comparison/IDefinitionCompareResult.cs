using System;
using System.Collections.Generic;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// The result of comparing two definitions: their differences grouped, and the matches found.
    /// </summary>
    public interface IDefinitionCompareResult
    {
        /// <summary>The source definition.</summary>
        Definition Source { get; }

        /// <summary>The target definition.</summary>
        Definition Target { get; }

        /// <summary>The differences, grouped.</summary>
        IEnumerable<ResultGroup> ResultGroups { get; }

        /// <summary>Whether the definitions' own properties differ.</summary>
        bool HasPropertyChanges { get; }

        /// <summary>The matches found among the contents of a root component type.</summary>
        IMatchResultSet GetMatchResultSet(Type rootComponentType);

        /// <summary>The groups the filter shows.</summary>
        IEnumerable<ResultGroup> GetFilteredResultGroups(DocumentCompareResultFilter filter);
    }
}
