/*
 * Chassis catalog items are built in one pass. The chassis high-level helper creates the root
 * process through the base class. The slot count and each slot are then written onto that root,
 * followed by the alias and self-test symbols. Subclasses supply only the ordered slot list, and
 * each slot's number comes from its position in that list, starting at 1.
 */
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemModel
{
  /// <summary>
  /// Defines a catalog item for a PXI chassis.
  /// </summary>
  public abstract class PxiChassisCatalogItemExport<TKind> : PxiCatalogItemExport<TKind>
     where TKind : PxiChassisKind
  {
    /// <summary>
    /// Gets the localized hardware name.
    /// </summary>
    protected override string LocalizedHardwareName => LocalizedStrings.ChassisAliasName;

    /// <inheritdoc cref="PxiCatalogItemExport{TKind}.Build"/>
    public override void Build(ICatalogItemBuilder builder)
    {
      var helper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
      // The root must exist before any slot or symbol is attached, so this call comes first.
      var root = BuildRootProcess(builder, helper);

      BuildSlots(builder, helper, root);
      SetSupplementarySymbols(builder, root);
    }

    /// <summary>
    /// List order is significant: the builder at index i is built as slot number i + 1.
    /// </summary>
    private protected abstract IReadOnlyList<IPxiChassisSlotBuilder> Slots { get; }

    private void BuildSlots(ICatalogItemBuilder builder, IChassisHighLevelHelper helper, IProcess root)
    {
      // Only builders flagged ContributesToSlotCount are counted, so SlotCount can be smaller than
      // Slots.Count. For example, 9 builders with one non-contributing builder give SlotCount 8,
      // yet all 9 are still built and numbered 1 to 9.
      builder.SetValue(root, PxiSymbols.SlotCount, Slots.Count(s => s.ContributesToSlotCount));

      for(int i = 0; i < Slots.Count; i++)
      {
        Slots[i].Build(builder, helper, root, i+1);
      }
    }

    private void SetSupplementarySymbols(ICatalogItemBuilder builder, IProcess root)
    {
      builder.SetValue(root, DiscoverySymbols.IsHardwareAliasReadOnly, true);

      // The kind is matched by name. Only the PXIe chassis kind reports Basic self-test, and every
      // other chassis kind reports None.
      var selfTestModes = KindUtilities.GetName<TKind>() == PxieChassisKind.Name
        ? (int)SelfTestModes.Basic
        : (int)SelfTestModes.None;
      builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, selfTestModes);
    }
  }
}
