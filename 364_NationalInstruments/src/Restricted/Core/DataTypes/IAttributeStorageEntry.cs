using System.Linq;

namespace NationalInstruments.Restricted.Core.DataTypes
{
  /// <summary>
  /// Required on restricted interfaces to support PackerCreator pattern.
  /// </summary>
  interface IAttributeStorageEntry
  {
    /// <summary>
    /// Remove the object entry pair from the dictionary.
    /// </summary>
    /// <param name="id">Unique AttributeStorageId</param>
    void RemoveEntry(AttributeStorageId id);

    /// <summary>
    /// Clears the AttributeStorage.
    /// </summary>
    void Clear();
  }
}
