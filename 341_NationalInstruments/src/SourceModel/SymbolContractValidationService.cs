using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// Validation service that throws an exception if a <see cref="ISystemModelContent"/> does not contain specified <see cref="DynamicPropertySymbol"/>s.
  /// </summary>
  public class SymbolContractValidationService : ValidationService
  {
    #region Fields

    /// <summary>
    /// Copied to an array once so that later changes to the caller's sequence do not change the
    /// contract.
    /// </summary>
    private readonly DynamicPropertySymbol[] _requiredSymbols;
    #endregion

    #region Initialization
    /// <summary>
    /// Initializes a new instance of the <see cref="SymbolContractValidationService"/> with the symbols
    /// that are required for this instance to validate successfully.
    /// </summary>
    /// <param name="requiredSymbols">The symbols required for validation.</param>
    public SymbolContractValidationService(IEnumerable<DynamicPropertySymbol> requiredSymbols)
    {
      _requiredSymbols = requiredSymbols.ToArray();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SymbolContractValidationService"/> with the symbols
    /// that are required for this instance to validate successfully.
    /// </summary>
    /// <param name="requiredSymbols">The symbols required for validation.</param>
    public SymbolContractValidationService(params DynamicPropertySymbol[] requiredSymbols) : this(requiredSymbols.AsEnumerable())
    {
      // empty
    }
    #endregion

    #region Methods
    /// <inheritdoc />
    protected override void ValidateCore(ISystemModelContent content, CatalogMetadata metadata)
    {
      // Stops at the first missing symbol, so the exception names only that one even when several
      // are missing; the order of the array decides which one is reported.
      var missingSymbol =
        _requiredSymbols.FirstOrDefault(sym => ContentIsMissingSymbol(content, sym));
      
      // An empty contract never throws.
      if (missingSymbol != null)
      {
        throw new UnfulfilledContractException(
          string.Format(
            CultureInfo.InvariantCulture,
            "Content ({0}) is missing symbol ({1}) from contract for kind ({2}).",
            content.Name,
            missingSymbol.FullyQualifiedName,
            content.Kind.Name), content);
      }
    }

    /// <summary>
    /// Any stored value counts as present, including a value read through TryGetValueUnsafe, so
    /// only an absent entry fails the contract.
    /// </summary>
    private bool ContentIsMissingSymbol(ISystemModelContent content, DynamicPropertySymbol symbol)
    {
      return !content.TryGetValueUnsafe(symbol, out object _);
    }

    #endregion
  }
}
