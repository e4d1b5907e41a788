using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A dependency as stored in a cache: the target's name and the signature it had, and the identifiers of the elements
    /// that hold it.
    /// </summary>
    public class CachedDependency : Element
    {
        private readonly List<ContentId> _sourceIdentifiers = new List<ContentId>();

        /// <summary>The name of the dependency's target, as it is stored.</summary>
        public static readonly PropertySymbol TargetNameSymbol = ExposeStaticProperty<CachedDependency>(
            "TargetName", dependency => dependency.TargetName, (dependency, value) => dependency.TargetName = (QualifiedName)value,
            PropertySerializers.QualifiedNameSerializer, QualifiedName.Empty);

        /// <summary>The identifiers of the elements that hold the dependency, as they are stored (separated by spaces).</summary>
        public static readonly PropertySymbol SourceIdentifiersSymbol = ExposeStaticProperty<CachedDependency>(
            "SourceIdentifiers",
            dependency => string.Join(" ", dependency._sourceIdentifiers),
            (dependency, value) =>
            {
                dependency._sourceIdentifiers.Clear();
                dependency._sourceIdentifiers.AddRange(((string)value ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(ContentId.Parse));
            },
            PropertySerializers.StringSerializer, string.Empty);

        /// <summary>Gets or sets the name of the dependency's target.</summary>
        public QualifiedName TargetName { get; set; } = QualifiedName.Empty;

        /// <summary>
        /// Records the identifier of an element that holds the dependency (259's component dependencies and 351's DSP
        /// integration nodes record the element whose dependency is cached); each identifier once.
        /// </summary>
        /// <param name="identifier">The identifier of the element.</param>
        public void AddSourceIdentifier(ContentId identifier)
        {
            if (!_sourceIdentifiers.Contains(identifier))
            {
                _sourceIdentifiers.Add(identifier);
            }
        }
    }
}
