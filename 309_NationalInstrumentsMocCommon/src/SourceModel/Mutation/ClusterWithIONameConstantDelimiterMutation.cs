/*
 * Brings resource names stored inside cluster constants into line with the delimiters of an
 * enclosing FPGA or DataComms I/O name constant. The text of each such constant's p.Data element
 * is taken as the new name and split on "::" and "/". Every enclosing ClusterLiteral's p.Data
 * subtree is then searched for leaf values that split on a backslash into the same pieces, and
 * those leaves are overwritten with the new name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.SourceModel.Mutation
{
  internal sealed class ClusterWithIONameConstantDelimiterMutation : ForwardMutation
  {
    private static readonly XName _udrNamespaceXName = XName.Get("UdrNamespace");
    private const string OldNamespaceDelimiter = @"\";
    private const string HardwareHierarchyDelimiter = "/";
    private const string SoftwareHierarchyDelimiter = "::";

    public ClusterWithIONameConstantDelimiterMutation(string version, DateTime dateAdded) : base(version, dateAdded)
    {
    }

    public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      addedNamespaces = null;
      var mutated = false;

      // DescendantsAndSelf also matches a root that is itself an I/O name constant; a missing
      // UdrNamespace attribute yields null, which excludes the constant.
      var ioNameConstants = rootElement
        .DescendantsAndSelf(XName.Get("IONameConstant", "http://www.ni.com/MocCommon")).Where(n =>
          n.Attribute(_udrNamespaceXName)?.Value == "FPGA" || n.Attribute(_udrNamespaceXName)?.Value == "DataComms");

      foreach (var constant in ioNameConstants)
      {
        var constantData = constant.Elements(XName.Get("p.Data", "http://www.ni.com/MocCommon")).FirstOrDefault();
        if (!(constantData is null))
        {
          // Ancestors yields every enclosing ClusterLiteral, innermost first, so each level of
          // nested clusters is searched.
          var nearestClusterData =
            constant.Ancestors(XName.Get("ClusterLiteral", "http://www.ni.com/MocCommon")).ToList();
          if (nearestClusterData.Any())
          {
            var updatedName = constantData.Value;
            // For "Mod1/AI0" this gives ["Mod1", "AI0"]; empty pieces from leading or doubled
            // delimiters are dropped.
            var nameElementsWithoutDelimiters =
              updatedName.Split(new[] { SoftwareHierarchyDelimiter, HardwareHierarchyDelimiter }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var clusterData in nearestClusterData)
            {
              var clusterDataNameField = clusterData.Elements(XName.Get("p.Data", "http://www.ni.com/MocCommon"))
                .FirstOrDefault();
              if (!(clusterDataNameField is null))
              {
                var nonUpdatedClusterFields =
                  DiscoverIncorrectFieldsThatCorrelatesWithResourceName(clusterDataNameField, updatedName,
                    nameElementsWithoutDelimiters);

                UpdateClusterFields(updatedName, nonUpdatedClusterFields);

                // This is set whenever the cluster has a p.Data child, even if no field matched.
                mutated = true;
              }
            }
          }
        }
      }

      return mutated;
    }

    private static IEnumerable<XElement> DiscoverIncorrectFieldsThatCorrelatesWithResourceName(XElement clusterDataElement, string resourceName, string[] resourceNameElementsWithoutDelimiters)
    {
      // Only leaf elements are compared. A leaf "Mod1\AI0" splits to the same pieces as "Mod1/AI0"
      // and is returned; a leaf already equal to the new name is excluded.
      return clusterDataElement
        .Descendants()
        .Where(n => !n.HasElements)
        .Where(n => n.Value
          .Split(new[] { OldNamespaceDelimiter }, StringSplitOptions.RemoveEmptyEntries).SequenceEqual(resourceNameElementsWithoutDelimiters))
        .Where(n => !n.Value.Equals(resourceName));
    }

    private static void UpdateClusterFields(string newName, IEnumerable<XElement> nonUpdatedClusterFields)
    {
      nonUpdatedClusterFields.ForEach(e => e.Value = newName);
    }
  }
}
