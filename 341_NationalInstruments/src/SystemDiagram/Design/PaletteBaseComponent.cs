/*
 * Describes one palette entry by six strings, and serves as the common base for top-level systems
 * and their connected components. Only uniqueId and modelName are checked by Verifier for null or
 * empty. The other four values are stored as given and may be null or empty. Equality and hashing
 * use UniqueId alone, so two entries with the same id match even when their other fields differ.
 */
using NationalInstruments.MetaDiagram.Design;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemDiagram.Design
{
  internal class PaletteBaseComponent
  {
    protected PaletteBaseComponent(string uniqueId, string modelName, string hardwareAlias, string paletteMergeScript, string paletteIconPath, string helpId)
    {
      Verifier.VerifyArgumentIsNotNullOrEmpty(uniqueId, nameof(uniqueId));
      Verifier.VerifyArgumentIsNotNullOrEmpty(modelName, nameof(modelName));
      UniqueId = uniqueId;
      ModelName = modelName;
      HardwareAlias = hardwareAlias;
      PaletteMergeScript = paletteMergeScript;
      PaletteIconPath = paletteIconPath;
      HelpId = helpId;
    }

    public string UniqueId { get; protected set; }
    public string ModelName { get; protected set; }
    public string HardwareAlias { get; protected set; }
    public string PaletteMergeScript { get; protected set; }
    public string PaletteIconPath { get; protected set; }
    public string HelpId { get; protected set; }

    /// <summary>
    /// The as-cast accepts any subclass, so a connected component and a top-level system that share
    /// a UniqueId compare equal.
    /// </summary>
    public override bool Equals(object obj) => Equals(obj as PaletteBaseComponent);

    /// <summary>
    /// The hash follows UniqueId, so UniqueId must not change through its protected setter while
    /// the object sits in a hashed collection.
    /// </summary>
    public override int GetHashCode() => UniqueId.GetHashCode();

    /// <summary>
    /// String == is an ordinal, case-sensitive comparison, so ids that differ only in letter case
    /// are different entries.
    /// </summary>
    private bool Equals(PaletteBaseComponent other) => other != null && other.UniqueId == UniqueId;
  }
}
