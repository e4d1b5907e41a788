using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using AttributeTag = NationalInstruments.SystemApi.AttributeTag;

namespace NationalInstruments.Restricted.SystemApi.SystemManagement
{
  /// <summary>
  /// Default discovery creation service. Matches discovered resources to catalog items by product ID, vendor ID and
  /// bus type, or by vendor and model name when no product ID match exists.
  /// </summary>
  [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
  [ExportMetadata("SupportedTags", new string[] { })]
  [PartCreationPolicy(CreationPolicy.Shared)]
  internal sealed class SystemApiDefaultDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>, IWeightedService
  {
    // Catalog items keyed by hardware identifier, filled once at construction; catalog changes
    // after construction are not seen.
    private readonly ICatalog _catalog;
    private readonly List<Tuple<HardwareIdentifier, XName>> _products;

    /// <summary>
    /// Initializes a new instance of the <see cref="SystemApiDefaultDiscoveryCreationService"/> class.
    /// </summary>
    [ImportingConstructor]
    public SystemApiDefaultDiscoveryCreationService(ICatalog catalog)
    {
      _catalog = catalog;
      // The list must exist before BuildProductIdDictionary adds to it.
      _products = new List<Tuple<HardwareIdentifier, XName>>();
      BuildProductIdDictionary();
    }

    /// <summary>
    /// Gets a list of tags that this creation service is registered for.
    /// </summary>
    public IEnumerable<string> SupportedTags
    {
      get { return Enumerable.Empty<string>(); }
    }

    /// <inheritdoc/>
    public double GetWeight<T>()
    {
      // Fixed weight for every T; the platform compares it with the weights of other creation
      // services.
      return 0.3;
    }

    /// <summary>
    /// Called by the platform to handle consuming the resources linking to resource property bags, and to optionally create content for resources.
    /// </summary>
    /// <param name="backEnd">Resource change back end for this service.</param>
    /// <param name="resource">The resource to create content for.</param>
    /// <param name="helper">Change helper.</param>
    public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationHelper helper)
    {
      Debug.Assert(backEnd != null, "Back end required.");
      Debug.Assert(resource != null, "Resource required.");
      Debug.Assert(helper != null, "Content service helper required.");
      IReadOnlyPropertyBag bag = backEnd.GetBagForResource(resource);
      if (bag == null)
      {
        return;
      }

      // Zero means the bag has no model number, so the product ID search is skipped and names are
      // used.
      int productId = (int)bag.GetPropertyOrDefault(AttributeTag.ModelNumber, 0);
      var guesses = productId == 0 ? Enumerable.Empty<Tuple<HardwareIdentifier, XName>>() : _products.Where(p => p.Item1.ProductId == productId);

      // For any match on the product ID we can assume the device is supported by the catalog and we don't need the
      // name comparisons to be correct.
      // This prevents us needing to hardcode in version/revision support into our catalog just for these exceptions
      // to the standard of preventing names from changing after a device has released
      if (guesses.Any())
      {
        // The hide check runs only on the product ID path; modules matched by name are never
        // hidden here.
        if (ShouldHideModuleInUnsupportedChassis(backEnd, resource, bag, helper))
        {
          return;
        }

        // We found at least one lead from the product ID, then confirm with the vendor and bus type
        int vendorId = (int)bag.GetPropertyOrDefault(AttributeTag.VendorNumber, 0);
        // Zero vendor or bus type means the value is unknown, which ScoreItem treats as a
        // wildcard.
        int busType = (int)bag.GetPropertyOrDefault(AttributeTag.ConnectsToBusType, 0);
        // Scores range from 1 to 3; mismatches score 0 and are dropped. For example, a candidate
        // whose vendor matches and whose bus type is unset scores 2.
        var guess = guesses
          .Select(item => ScoreItem(item, vendorId, busType))
          .Where(x => x.Score > 0)
          .OrderByDescending(x => x.Score)
          .ToArray();
        // A tie at the top score is ambiguous and throws instead of picking one, so two catalog
        // entries with the same identifiers stop discovery of that device.
        if (guess.Length > 1 && guess[0].Score == guess[1].Score)
        {
          // Multiple with best score, unable to determine match.
          throw new InvalidStateException(string.Format(
              CultureInfo.InvariantCulture,
              LocalizationHelpers.NotLocalized("There were multiple matches in the catalog for ProductId=0x{0:X}.\n1) {1}\n2) {2}"),
              productId,
              guess[0],
              guess[1]));
        }
        else if (guess.Length > 0)
        {
          // We have a "best" exact match
          helper.CreateContentForResource(resource, guess[0].CatalogItemName, bag.GetDiscoveryAddressItemUniqueName());
          // If every candidate was rejected, no content is created and the name lookup is not
          // tried.
          return;
        }
      }
      else
      {
        // Name path, reached only when there is no model number or no catalog entry with that
        // product ID.
        string modelName = (string)bag.GetPropertyOrDefault(AttributeTag.ModelName, string.Empty);
        string vendorName = (string)bag.GetPropertyOrDefault(AttributeTag.VendorName, string.Empty);

        // Only do a name lookup when the product ID can't match the names
        if (HardwareIdentifier.AreValidNameIdentifiers(vendorName, modelName))
        {
          // The first equivalent entry wins; a later duplicate by name is silently ignored.
          var match = _products.FirstOrDefault(p => p.Item1.IsEquivalentTo(vendorName, modelName));
          if (match != null)
          {
            helper.CreateContentForResource(resource, match.Item2, bag.GetDiscoveryAddressItemUniqueName());
          }
        }
      }
    }

    // Returns true when a chassis I/O module's parent resource has no content, so the module is
    // left without content of its own.
    private static bool ShouldHideModuleInUnsupportedChassis(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IReadOnlyPropertyBag bag, IDiscoveryCreationHelper helper)
    {
      string connectorName = (string)bag.GetPropertyOrDefault(AttributeTag.ConnectsToLinkName, string.Empty);
      AttrBusType busType = (AttrBusType)(int)bag.GetPropertyOrDefault(AttributeTag.ConnectsToBusType, 0);

      // If we're talking about a module being plugged into a chassis with a connector on it.
      if (!string.IsNullOrEmpty(connectorName) && busType == AttrBusType.ChassisIo)
      {
        // A null parent does not hide the module.
        var parent = backEnd.GetLinkParentForResource(resource);
        // If our parent doesn't have any match to a content device, then we can assume this is an unsupported
        //   chassis, and hide the module.
        if (parent != null && helper.GetAssociatedContentForResource(parent) == null)
        {
          // Don't create the device. Treat it as hidden.
          return true;
        }
      }

      return false;
    }

    // Entries without hardware identifier metadata are skipped, so they can only be reached by
    // other services.
    private void BuildProductIdDictionary()
    {
      foreach (var kvp in _catalog.GetMetadata())
      {
        var id = HardwareIdentifierMetadata.GetFrom(kvp.Value);
        if (id != null)
        {
          _products.Add(Tuple.Create(id.HardwareIdentifier, kvp.Key));
        }
      }
    }

    private CatalogItemWithScore ScoreItem(Tuple<HardwareIdentifier, XName> item, int expectedVendorId, int expectedBusType)
    {
      var id = item.Item1;
      // The base score of 1 keeps a product ID match with no confirming fields above the rejection
      // value of 0.
      int score = 1;

      // If the bag provides a vendor ID, and the candiate will, ensure its a match, and update the
      // score.
      if (expectedVendorId != 0 && id.VendorId != 0)
      {
        if (expectedVendorId != id.VendorId)
        {
          // This is a vendor ID mismatch, so don't treat this as a match at all.
          return CatalogItemWithScore.Empty;
        }

        ++score;
      }

      // If the bag provides a bus type, and the candidate will, ensure its a match, and update the score.
      if (expectedBusType != 0 && id.BusType != 0)
      {
        if (expectedBusType != id.BusType)
        {
          // This is a bus type mismatch, so don't treat this as a match at all.
          return CatalogItemWithScore.Empty;
        }

        ++score;
      }

      return new CatalogItemWithScore
      {
        Score = score,
        Identifier = id,
        CatalogItemName = item.Item2
      };
    }

    private class CatalogItemWithScore
    {
      /// <summary>
      /// Zero only on Empty; the caller filters on Score &gt; 0.
      /// </summary>
      public int Score { get; set; }

      public HardwareIdentifier Identifier { get; set; }

      public XName CatalogItemName { get; set; }

      public override string ToString()
      {
        if (this.Score == 0)
        {
          // Empty has no Identifier, so formatting it would dereference null.
          return LocalizationHelpers.NotLocalized("{not a match}"); // no need to localize this.
        }
        return string.Format(CultureInfo.InvariantCulture, "{0}, PID=0x{1:X}, VID={2}, Bus={3}", this.CatalogItemName, this.Identifier.ProductId, this.Identifier.VendorId, this.Identifier.BusType);
      }

      /// <summary>
      /// Shared instance for every rejection; callers must not modify it.
      /// </summary>
      public static readonly CatalogItemWithScore Empty = new CatalogItemWithScore();
    }
  }
}
