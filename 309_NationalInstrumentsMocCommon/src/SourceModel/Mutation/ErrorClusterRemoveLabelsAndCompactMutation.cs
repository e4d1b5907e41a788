/*
 * Shrinks every Error cluster constant to a fixed 50 by 55 size. For each ClusterLiteral whose
 * DataType is "Error", MutateForward clears the auto-arrange attributes, hides the labels inside
 * the cluster and gives its first three literals fixed stacked bounds, in that order. It then
 * resizes the cluster. A docked cluster gets only a new UndockedSize. An undocked one keeps its
 * right edge in place, and its own label, looked up by Id among all node labels in the document,
 * is moved the same way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.SourceModel.Mutation
{
  internal sealed class ErrorClusterRemoveLabelsAndCompactMutation : ForwardMutation
  {
    private const string MocCommonNamespace = "http://www.ni.com/MocCommon";

    private const string PlatformFrameworkNamespace = "http://www.ni.com/PlatformFramework";

    private static string _version;
    private static DateTime _dateAdded;

    private const int _newWidth = 50;
    private const int _newHeight = 55;

    public ErrorClusterRemoveLabelsAndCompactMutation(string version, DateTime dateTime) : base(version, dateTime)
    {
      _version = version;
      _dateAdded = dateTime;
    }

    /// <summary>
    /// Mutates Error Cluster constant to collapse its size and hide the field labels,
    /// as well as remove autoarrange flag.
    /// Mutates the accompanied label as well.
    /// </summary>
    /// <param name="rootElement"> root element </param>
    /// <param name="addedNamespaces"> Namespaces </param>
    public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      bool mutated = false;
      addedNamespaces = null;
      // Every ClusterLiteral needs a DataType attribute, or reading Value on the missing attribute
      // throws.
      var errorClusters = rootElement
                             .Descendants(XName.Get("ClusterLiteral", MocCommonNamespace))
                             .Where(e => e.Attribute("DataType").Value == "Error");
      // This query is lazy and covers the whole document, so each label lookup by Id searches all
      // NodeLabel elements.
      var allLabels = rootElement
                           .Descendants(XName.Get("NodeLabel", PlatformFrameworkNamespace));
      foreach (var errorCluster in errorClusters)
      {
        MutateErrorClusterAutoArrange(errorCluster);
        HideLabelsForErrorClusterElements(errorCluster);
        CompactErrorClusterElements(errorCluster);
        UpdateErrorClusterBounds(errorCluster, allLabels);
        // True as soon as one error cluster exists, whether or not any attribute actually
        // differed.
        mutated = true;
      }
      return mutated;
    }

    private void UpdateErrorClusterBounds(XElement errorCluster, IEnumerable<XElement> labels)
    {
      var dockedConstantFacadeElement = errorCluster.Descendants(XName.Get("DockedConstantFacade", MocCommonNamespace)).FirstOrDefault();
      if (dockedConstantFacadeElement is object)
      {
        // The result is "50 55". A docked cluster returns here with its Bounds and its label left
        // as they were.
        var newSizeAsString = SizeToXmlString(new SMSize(_newWidth, _newHeight));
        dockedConstantFacadeElement.SetAttributeValue("UndockedSize", newSizeAsString);
        return;
      }

      // calculate the new bounds
      var errorClusterBounds = GetBounds(errorCluster);
      var widthDiff = errorClusterBounds.Width - _newWidth;

      // Shifting left by the width lost keeps the right edge fixed: Left 100 and Width 120 give
      // widthDiff 70 and newLeft 170, so the right edge stays at 220.
      var newLeft = errorClusterBounds.Left + widthDiff;
      var newBounds = new SMRect(newLeft, errorClusterBounds.Top, _newWidth, _newHeight);
      UpdateBounds(errorCluster, newBounds);

      var associatedLabelAttribute = errorCluster.Attribute("Label");
      if (associatedLabelAttribute is object)
      {
        // The label must exist among the document's labels, or First throws. It is positioned from
        // errorClusterBounds, the bounds read before the update above.
        var label = labels.First(e => e.Attribute("Id").Value == associatedLabelAttribute.Value);
        UpdateClusterLabelBounds(label, errorClusterBounds);
      }
    }

    private void UpdateClusterLabelBounds(XElement label, SMRect currentClusterBounds)
    {
      var labelBounds = GetBounds(label);
      var widthDiff = currentClusterBounds.Width - _newWidth;
      // A label whose Y is greater than the cluster's moves up by the height removed; otherwise it
      // stays at the same height. A cluster 100 high gives heightDiff 45, so a label top of 210
      // becomes 165.
      var heightDiff = labelBounds.Y > currentClusterBounds.Y ? currentClusterBounds.Height - _newHeight : 0;

      var newLeft = labelBounds.Left + widthDiff;
      var newTop = labelBounds.Top - heightDiff;

      var newBounds = new SMRect(newLeft, newTop, labelBounds.Width, labelBounds.Height);
      UpdateBounds(label, newBounds);
    }

    private void UpdateBounds(XElement item, SMRect bounds)
    {
      var boundsAsString = BoundsToXmlString(bounds);
      item.SetAttributeValue("Bounds", boundsAsString);
    }

    private SMRect GetBounds(XElement item)
    {
      var bounds = item.Attribute("Bounds").Value;

      return GetBoundsFromXmlString(bounds);
    }

    private SMRect GetBoundsFromXmlString(string boundsXmlString)
    {
      // Values are read in the order BoundsToXmlString writes them: left, top, width and height.
      // This matches the SMRect argument order used in UpdateErrorClusterBounds. The string must
      // hold at least four space-separated values, and a value that fails to parse becomes 0.
      var boundsValues = boundsXmlString.Split(' ');
      float.TryParse(boundsValues[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var top);
      float.TryParse(boundsValues[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var left);
      float.TryParse(boundsValues[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var width);
      float.TryParse(boundsValues[3], NumberStyles.Float, CultureInfo.InvariantCulture, out var height);

      return new SMRect(top, left, width, height);
    }

    private static string BoundsToXmlString(SMRect bounds)
    {
      StringBuilder stringBuilder = new StringBuilder();
      // The "R" format with the invariant culture lets the values parse back exactly in any
      // locale, for example "170 10 50 55".
      stringBuilder.AppendFormat(
        CultureInfo.InvariantCulture,
        "{0} {1} {2} {3}",
        bounds.Left.ToString("R", CultureInfo.InvariantCulture),
        bounds.Top.ToString("R", CultureInfo.InvariantCulture),
        bounds.Width.ToString("R", CultureInfo.InvariantCulture),
        bounds.Height.ToString("R", CultureInfo.InvariantCulture));
      return stringBuilder.ToString();
    }

    private static string SizeToXmlString(SMSize size)
    {
      var stringBuilder = new StringBuilder();
      stringBuilder.AppendFormat(
        CultureInfo.InvariantCulture,
        "{0} {1}",
        size.Width.ToString("R", CultureInfo.InvariantCulture),
        size.Height.ToString("R", CultureInfo.InvariantCulture));
      return stringBuilder.ToString();
    }

    /// <summary>
    /// Sets the published size of the elements contained in the error cluster
    /// to a small size.
    /// </summary>
    /// <param name="item"> the parent xml element. </param>
    private static void CompactErrorClusterElements(XElement item)
    {
      var literals = item.Descendants(XName.Get("Literal", MocCommonNamespace));
      // The cluster must contain at least three Literal descendants, or ElementAt throws. The
      // first three in document order are stacked at tops 0, 15 and 30.
      literals.ElementAt(0).SetAttributeValue("Bounds", "0 0 25 15");
      literals.ElementAt(1).SetAttributeValue("Bounds", "0 15 40 15");
      literals.ElementAt(2).SetAttributeValue("Bounds", "0 30 40 15");
    }

    /// <summary>
    /// Sets the visibility of all nodelabels inside the item to False.
    /// </summary>
    /// <param name="item"> the parent xml element. </param>
    private static void HideLabelsForErrorClusterElements(XElement item)
    {
      var labels = item.Descendants(XName.Get("NodeLabel", PlatformFrameworkNamespace));
      foreach (var label in labels)
      {
        label.SetAttributeValue("Visible", "False");
      }
    }

    /// <summary>
    /// Remove auto arrange information from error cluster
    /// this is so that the field order reflects correct ordering of customer
    /// designed cluster
    /// </summary>
    private static void MutateErrorClusterAutoArrange(XElement item)
    {
      // Removes every attribute of the first ClusterBehavior in the cluster; First throws if there
      // is none.
      item.Descendants(XName.Get("ClusterBehavior", MocCommonNamespace)).First().RemoveAttributes();
    }
  }
}
