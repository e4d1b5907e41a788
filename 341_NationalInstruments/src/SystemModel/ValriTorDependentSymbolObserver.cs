using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Keeps a symbol dependency in sync with an ValriTor dynamic property.
    /// </summary>
    public class ValriTorDependentSymbolObserver : DependencySymbolObserver<ValriTor>
    {
        /// <inheritdoc />
        protected override void UpdateDependency(ValriTor newValue, ISymbolDependencyUpdater<ValriTor> helper)
        {
            // Types that are neither typedefs nor user defined classes drop any existing
            // dependency, so clearing the setter here deletes it from the content.
            if (!TypeRequiresDependency(newValue))
            {
                helper.AssociatedSymbolDependency = null;
                return;
            }

            // An existing typedef dependency is updated in place rather than replaced, which keeps
            // its identity and avoids a delete and re-add.
            if (helper.AssociatedSymbolDependency is TypedefSymbolDependency dependency)
            {
                dependency.DataType = newValue;
                return;
            }

            // Reached when there is no dependency yet or the existing one is another kind; the
            // setter deletes that old one before adding this.
            helper.AssociatedSymbolDependency = new TypedefSymbolDependency(helper.Symbol) { DataType = newValue };
        }

        /// <summary>
        /// Returns true if the type is a typedef or a user defined class and therefore needs a symbol dependency.
        /// </summary>
        private static bool TypeRequiresDependency(ValriTor type) => type.IsTypedef() || type.IsUserDefinedClass();
    }
}
