using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A dependency as stored in a cache: the target's name and the signature it had.
    /// </summary>
    public class CachedDependency : Element
    {
        /// <summary>The name of the dependency's target, as it is stored.</summary>
        public static readonly PropertySymbol TargetNameSymbol = ExposeStaticProperty<CachedDependency>(
            "TargetName", dependency => dependency.TargetName, (dependency, value) => dependency.TargetName = (QualifiedName)value,
            PropertySerializers.QualifiedNameSerializer, QualifiedName.Empty);

        /// <summary>Gets or sets the name of the dependency's target.</summary>
        public QualifiedName TargetName { get; set; } = QualifiedName.Empty;
    }
}
