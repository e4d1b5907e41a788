using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// An implementation of ISymbolDependency for the symbol dependency 
  /// relationship.
  /// </summary>
  public interface ISymbolDependency : IQualifiedSource
  {
    /// <summary>
    /// The symbol the Dependency is dependent upon.
    /// </summary>
    DynamicPropertySymbol Symbol { get; }
  }

  /// <summary>
  /// Common interface that will allow model roots and symbol dependencies to set dependency targets.
  /// </summary>
  /// <typeparam name="T"><see cref="System.Type"/> of the <see cref="DynamicPropertySymbol"/> being updated for the target.</typeparam>
  public interface ISymbolDependencyUpdater<T>
  {
    /// <summary>
    /// The content containing the target symbol.
    /// </summary>
    ISystemModelContent Content { get; }

    /// <summary>
    /// The symbol belonging to Content that will be the new target.
    /// </summary>
    DynamicPropertySymbol<T> Symbol { get; }

    /// <summary>
    /// The existing SymbolDependency where Symbol will be set as its target.
    /// </summary>
    ISymbolDependency AssociatedSymbolDependency { get; set; }
  }

  /// <summary>
  /// Represents a gathered symbol value difference.
  /// </summary>
  public interface ISystemModelSymbolValueDifference
  {
    /// <summary>
    /// The symbol that was updated.
    /// </summary>
    DynamicPropertySymbol Symbol { get; }

    /// <summary>
    /// The original value of the symbol.
    /// </summary>
    object SourceValue { get; }

    /// <summary>
    /// The new value of the symbol, which may be the default value
    /// if the symbol was not present on the source or current model.
    /// </summary>
    object TargetValue { get; }
  }
}
