using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What changed in the exports of a dependency target: why, and the changed properties or the old name; its sender
    /// may attach services that tell more (the transaction manager and the transaction the change was made in).
    /// </summary>
    public class ExportsChangedData : ServiceAggregator
    {
        /// <summary>
        /// Creates the data.
        /// </summary>
        /// <param name="reason">Why the exports changed.</param>
        /// <param name="changedProperties">The changed properties, for a property change.</param>
        /// <param name="oldName">The old name, for a rename.</param>
        public ExportsChangedData(ExportsChangeReason reason, IEnumerable<string> changedProperties = null, QualifiedName oldName = null)
        {
            Reason = reason;
            ChangedProperties = changedProperties?.ToList() ?? new List<string>();
            OldName = oldName;
        }

        /// <summary>Gets why the exports changed.</summary>
        public ExportsChangeReason Reason { get; }

        /// <summary>Gets the changed properties, for a property change.</summary>
        public IEnumerable<string> ChangedProperties { get; }

        /// <summary>Gets the old name of the target, for a rename.</summary>
        public QualifiedName OldName { get; }

        /// <summary>
        /// Gets the name the changed target has now, as its dependencies name it (relative to its envoy manager); set when
        /// the dependency tells its observers (null before).
        /// </summary>
        public QualifiedName CurrentName { get; internal set; }

        /// <summary>Gets whether properties of the exports changed.</summary>
        public bool IsForPropertyChange => Reason == ExportsChangeReason.PropertyChange;

        /// <summary>Gets whether the dependency resolved to the target.</summary>
        public bool IsForResolve => Reason == ExportsChangeReason.Resolve;

        /// <summary>Gets whether the dependency no longer resolves to the target.</summary>
        public bool IsForUnresolve => Reason == ExportsChangeReason.Unresolve;

        /// <summary>Gets whether the target was renamed.</summary>
        public bool IsForRename => Reason == ExportsChangeReason.Rename;

        /// <summary>Gets whether <paramref name="propertyName"/> is one of the changed properties.</summary>
        /// <param name="propertyName">The property's name.</param>
        /// <returns>Whether it changed.</returns>
        public bool HasChangedProperty(string propertyName) => ChangedProperties != null && ChangedProperties.Contains(propertyName);

        /// <summary>Gets whether any of <paramref name="propertyNames"/> is one of the changed properties.</summary>
        /// <param name="propertyNames">The properties' names.</param>
        /// <returns>Whether one of them changed.</returns>
        public bool HasAnyChangedProperty(params string[] propertyNames) => propertyNames != null && propertyNames.Any(HasChangedProperty);

        /// <summary>
        /// Creates the data of a change of properties.
        /// </summary>
        /// <param name="propertyNames">The changed properties.</param>
        /// <returns>The data.</returns>
        public static ExportsChangedData CreateForPropertyChange(IEnumerable<string> propertyNames)
        {
            return new ExportsChangedData(ExportsChangeReason.PropertyChange, propertyNames);
        }

        /// <summary>
        /// Creates the data of a resolve of a dependency (sent to a dependency's owner even when its target's exports did
        /// not change, to bring it up to date with the target).
        /// </summary>
        /// <param name="targetName">The name the dependency resolved to.</param>
        /// <param name="lastResolvedName">The name it was last resolved under (the old name), or null.</param>
        /// <returns>The data.</returns>
        public static ExportsChangedData CreateForResolve(QualifiedName targetName, QualifiedName lastResolvedName)
        {
            return new ExportsChangedData(ExportsChangeReason.Resolve, null, lastResolvedName != null && !lastResolvedName.IsEmpty ? lastResolvedName : targetName);
        }
    }
}
