/*
 * Adds a legacy counter timing entry under each chassis timing owner and under the first top-level
 * timing owner, skipping owners that already have one. For each owner,
 * AddLegacyCounterToTimingOwner copies the rate from the timing model whose Level is the counter
 * level. It then parses a filled-in XML template into a new child element. The return value
 * reports whether any entry was added.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
  internal class LegacyCounterTimingModelMutation : ForwardMutation
  {
    private const string DaqNamespace = "http://www.vendor.example/FlexLogger/DAQmx";
    /// <summary>
    /// Fallback rate used when the counter model's Value cannot be read.
    /// </summary>
    private const double DefaultRate = 100;
    private const string CounterSampleLevelValue = "[SampleRateLevel]Counter";
    private const string LegacyCounterSampleLevelValue = "[SampleRateLevel]LegacyCounter";

    /// <summary>
    /// {0} receives the rate and {1} the namespace, so the parsed element lands in the same
    /// namespace as the names queried here.
    /// </summary>
    private static string _chassisTimingModelTemplate =
      "<LegacyCounterTimingModel Level=\"[SampleRateLevel]LegacyCounter\" Units=\"[Unit]Hertz\" Value=\"[double]{0}\" xmlns=\"{1}\"/>";

    private static string _topLevelTimingModelTemplate =
      "<SampleTiming Level=\"[SampleRateLevel]LegacyCounter\" Units=\"[Unit]Hertz\" Value=\"[double]{0}\" xmlns=\"{1}\"/>";

    private static readonly XName _chassisTimingOwnerName = XName.Get("ChassisTimingOwner", DaqNamespace);
    private static readonly XName _topLevelTimingOwnerName = XName.Get("TopLevelTimingOwner", DaqNamespace);
    private static readonly XName _chassisTimingModelName = XName.Get("ChassisSampleTimingModel", DaqNamespace);
    private static readonly XName _sampleTimingModelName = XName.Get("SampleTiming", DaqNamespace);
    private static readonly XName _legacyCounterTimingModelName = XName.Get("LegacyCounterTimingModel", DaqNamespace);
    private static readonly XName _levelName = XName.Get("Level");

    public LegacyCounterTimingModelMutation() : base("8.3.0d3", new DateTime(2020, 7, 21))
    {
    }

    [SuppressMessage("Maintainability", "RS0001:Symbols should be documented", Justification = "Internal code")]
    public override bool MutateForward(ref XElement rootElement, out System.Collections.Generic.IDictionary<string, Version> addedNamespaces)
    {
      addedNamespaces = null;
      bool wasMutated = false;
      var timingOwners = rootElement.Descendants(_chassisTimingOwnerName).ToList();
      foreach (var chassisTimingOwner in timingOwners)
      {
        // Owners that already have a legacy counter model anywhere beneath them are skipped, so a
        // repeated run adds no duplicates.
        if (!chassisTimingOwner.Descendants(_legacyCounterTimingModelName).Any())
        {
          AddLegacyCounterToTimingOwner(chassisTimingOwner, _chassisTimingModelName, _chassisTimingModelTemplate);
          wasMutated = true;
        }
      }

      // Only the first top-level owner in document order is considered; if there is none, the
      // chassis result is returned.
      var topLevelTimingOwner = rootElement.Descendants(_topLevelTimingOwnerName).FirstOrDefault();
      if (topLevelTimingOwner == null)
      {
        return wasMutated;
      }

      // SampleTiming elements of several levels share one name, so presence is judged by the Level
      // value, which every such element must carry.
      if (topLevelTimingOwner.Descendants(_sampleTimingModelName)
        .Any(d => d.Attribute(_levelName).Value == LegacyCounterSampleLevelValue))
      {
        return wasMutated;
      }

      AddLegacyCounterToTimingOwner(topLevelTimingOwner, _sampleTimingModelName, _topLevelTimingModelTemplate);

      return true;
    }

    private void AddLegacyCounterToTimingOwner(XElement owner, XName timingModelName, string template)
    {
      // First requires a counter-level model under the owner. Its Value becomes the rate, or 100
      // when TryGetDouble fails.
      var counterTimingModel = owner.Descendants(timingModelName).First(d => d.Attribute(_levelName).Value == CounterSampleLevelValue);
      if (!this.TryGetDouble(counterTimingModel, "Value", out var rate))
      {
        rate = DefaultRate;
      }

      // The invariant culture writes a fractional rate such as 12.5 with a period, giving
      // Value="[double]12.5" in any locale.
      owner.Add(XElement.Parse(string.Format(CultureInfo.InvariantCulture, template, rate, DaqNamespace)));
    }
  }
}
