/*
 * Reorganizes saved module models so that channels sit under typed subsystem elements, then
 * adjusts attributes on those subsystems. Each class is a separate ForwardMutation whose
 * MutateForward edits the XML tree in place, returns whether it changed anything and sets
 * addedNamespaces to null. One mutation renames module elements and wraps their adapters in a
 * subsystem, one moves the sample rate level from modules onto subsystems, one splits
 * mixed-direction digital subsystems, and one copies a port number onto digital subsystems. A last
 * mutation folds custom unit text into the unit abbreviation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
  /// <summary>
  /// Splits a digital input or output subsystem holding adapters of both directions by moving the
  /// other direction's adapters into a new sibling subsystem.
  /// </summary>
  internal class DigitalChannelSubsystemModelSplitByTypeMutation : ChannelSubsystemModelMutationBase
  {
    /// <summary>
    /// The keys drive both the search in MutateForward and the choice of the opposite subsystem;
    /// each value is the adapter name that belongs under that subsystem.
    /// </summary>
    private static readonly Dictionary<XName, XName> _unidirectionalDigitalChannelSubsystemToChannelAdapterMap =
      new Dictionary<XName, XName>
      {
        {DigitalInputChannelSubsystemXName, InputChannelAdapterXName},
        {DigitalOutputChannelSubsystemXName, OutputChannelAdapterXName},
      };

    public DigitalChannelSubsystemModelSplitByTypeMutation() : base("8.3.0d1", new DateTime(2020, 6, 16))
    {
    }

    public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      addedNamespaces = null;
      var digitalNodes = rootElement.Descendants().Where(s => _unidirectionalDigitalChannelSubsystemToChannelAdapterMap.ContainsKey(s.Name)).ToList();
      if (!digitalNodes.Any())
      {
        return false;
      }

      bool wasMutated = false;
      foreach (XElement digitalChannelSubsystem in digitalNodes)
      {
        wasMutated |= SplitDigitalChannelSubsystemIfRequired(digitalChannelSubsystem);
      }

      return wasMutated;
    }

    private bool SplitDigitalChannelSubsystemIfRequired(XElement digitalChannelSubsystem)
    {
      // Single requires exactly one module model ancestor, which is where the new sibling
      // subsystem is attached.
      var moduleModel = digitalChannelSubsystem.Ancestors().Single(a => a.Name == ModuleModelXName);
      var channelContainers = GetChannelAdaptersFromParent(digitalChannelSubsystem);
      // One distinct adapter name means a single direction, so nothing moves. With no adapters the
      // count is 0, so the code below still runs and adds an empty subsystem of the other type.
      if (channelContainers.Select(c => c.Name).Distinct().ToList().Count == 1)
      {
        // Don't need to split a digital channel subsystem that only has one type of channel container.
        return false;
      }

      // Removing the current name from the two keys leaves the opposite one, e.g.
      // DigitalInputChannelSubsystemModel yields DigitalOutputChannelSubsystemModel. The filter in
      // MutateForward guarantees that the current name is a key.
      var nameOfSubsystemToCreate = _unidirectionalDigitalChannelSubsystemToChannelAdapterMap.Keys.Except(digitalChannelSubsystem.Name.ToEnumerable()).Single();
      XName channelAdapterTypeToCreateSubsystem =
        _unidirectionalDigitalChannelSubsystemToChannelAdapterMap[nameOfSubsystemToCreate];
      var channelAdaptersToReparent = channelContainers.Where(c => c.Name == channelAdapterTypeToCreateSubsystem);
      var channelSubsystemToCreate = new XElement(nameOfSubsystemToCreate);
      ReparentElements(channelAdaptersToReparent, channelSubsystemToCreate);
      moduleModel.Add(channelSubsystemToCreate);
      return true;
    }
  }

  /// <summary>
  /// This adds the PortNumber parameter to an existing digital channel subsystem.
  /// </summary>
  internal class DigitalChannelSubsystemModelAddPortMutation : ChannelSubsystemModelMutationBase
  {
    private static readonly XName[] _digitalChannelSubsystems =
    {
      DigitalInputChannelSubsystemXName, DigitalOutputChannelSubsystemXName, DigitalIoChannelSubsystemXName,
    };

    public DigitalChannelSubsystemModelAddPortMutation() : base("8.3.0d2", new DateTime(2020, 6, 16))
    {
    }

    public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      addedNamespaces = null;
      var digitalNodes = rootElement.Descendants().Where(s => _digitalChannelSubsystems.Contains(s.Name)).ToList();
      foreach (var digitalChannelSubsystem in digitalNodes)
      {
        var channelContainers = GetChannelAdaptersFromParent(digitalChannelSubsystem);
        // Only the first adapter is inspected, and First needs each matched subsystem to hold at
        // least one adapter.
        AddPortToDigitalChannelSubsystem(channelContainers.First(), digitalChannelSubsystem);
      }

      // Reports a change whenever a digital subsystem exists, even if no PortNumber was written.
      return digitalNodes.Any();
    }

    private void AddPortToDigitalChannelSubsystem(XElement channelAdapter, XElement digitalChannelSubsystem)
    {
      var digitalChannelModel = channelAdapter.Descendants()
        .FirstOrDefault(c => c.Name == DigitalInputChannelXName || c.Name == DigitalOutputChannelXName);

      if (digitalChannelModel == null)
      {
        return;
      }

      if (!TryGetPortNumber(digitalChannelModel, out int moduleChannelNumber))
      {
        return;
      }

      // Written in tagged text form, e.g. port 2 becomes "[int]2".
      digitalChannelSubsystem.SetAttributeValue("PortNumber",
        $"[int]{moduleChannelNumber.ToString(CultureInfo.InvariantCulture)}");
    }

    private bool TryGetPortNumber(XElement digitalChannel, out int portNumber)
    {
      portNumber = 0;
      if (!this.TryGetString(digitalChannel, "Source", out string physicalChannelString))
      {
        return false;
      }

      // The second '/'-separated segment of Source is taken and its first four characters are
      // dropped before parsing, e.g. "Dev1/port2/line0" gives "port2", then "2".
      var portString = physicalChannelString.Split('/').ElementAt(1);
      portNumber = int.Parse(portString.Substring(4), CultureInfo.InvariantCulture);
      return true;
    }
  }

  /// <summary>
  /// This mutation updates timing on module and subsystem models.
  /// </summary>
  internal class ChannelSubsystemTimingMutation : ChannelSubsystemModelMutationBase
  {
    private const string OnDemandSampleRateLevel = "[SampleRateLevel]OnDemand";
    private const string DigitalSampleRateLevel = "[SampleRateLevel]Digital";
    private const string CounterSampleRateLevel = "[SampleRateLevel]Counter";

    public ChannelSubsystemTimingMutation() : base("8.3.0d0", new DateTime(2020, 6, 5))
    {
    }

    public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      addedNamespaces = null;
      var moduleModels = rootElement.Descendants(ModuleModelXName).ToList();
      foreach (var module in moduleModels)
      {
        // After Remove the detached attribute still holds its Value, which is handed to the analog
        // input subsystems below.
        var sampleRateLevelAttribute = module.Attribute(XName.Get("SampleRateLevel"));
        sampleRateLevelAttribute.Remove();
        SetSampleRateLevelOnSubsystems(module, new[] { AnalogInputChannelSubsystemXName }, sampleRateLevelAttribute.Value);
        // Output subsystems get the on-demand level, digital input and digital I/O the digital
        // level, and counter input the counter level, whatever the module held before.
        SetSampleRateLevelOnSubsystems(module, new[] { AnalogOutputChannelSubsystemXName, DigitalOutputChannelSubsystemXName }, OnDemandSampleRateLevel);
        SetSampleRateLevelOnSubsystems(module, new[] { DigitalInputChannelSubsystemXName, DigitalIoChannelSubsystemXName }, DigitalSampleRateLevel);
        SetSampleRateLevelOnSubsystems(module, new[] { CounterInputChannelSubsystemXName }, CounterSampleRateLevel);
      }

      return moduleModels.Any();
    }

    private static void SetSampleRateLevelOnSubsystems(XElement module, IEnumerable<XName> channelSubsystemNames, string attributeValue)
    {
      foreach (var subsystem in module.Elements()
        .Where(e => channelSubsystemNames.Contains(e.Name)))
      {
        subsystem.SetAttributeValue("SampleRateLevel", attributeValue);
      }
    }
  }

  /// <summary>
  /// This adds the channel subsystems post-module split.
  /// </summary>
  internal class ChannelSubsystemModelMutation : ChannelSubsystemModelMutationBase
  {
    /// <summary>
    /// The direct children of a unidirectional module's first adapter are looked up here to pick
    /// the subsystem type.
    /// </summary>
    private static readonly Dictionary<XName, XName> _unidirectionalChannelsToChannelSubsystems =
      new Dictionary<XName, XName>
      {
        {XName.Get("AnalogInputChannel", DaqNamespace), AnalogInputChannelSubsystemXName},
        {XName.Get("AnalogOutputChannel", DaqNamespace), AnalogOutputChannelSubsystemXName},
        {XName.Get("DigitalInputChannel", DaqNamespace), DigitalInputChannelSubsystemXName},
        {XName.Get("DigitalOutputChannel", DaqNamespace), DigitalOutputChannelSubsystemXName},
        {XName.Get("CounterInputChannel", DaqNamespace), CounterInputChannelSubsystemXName},
      };

    public ChannelSubsystemModelMutation() : base("8.1.0f0", new DateTime(2020, 5, 27))
    {
    }

    public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      addedNamespaces = null;
      // The list is materialized before renaming and reparenting change the tree. Renamed modules
      // carry the common module name, so the bidirectional query below does not match them again.
      var unidirectionalModules = rootElement.Descendants(UnidirectionalModuleXName).ToList();
      foreach (var unidirectionalModule in unidirectionalModules)
      {
        RenameModule(unidirectionalModule);
        ReparentUnidirectionalChannelsUnderSubsystem(unidirectionalModule);
      }

      var bidirectionalModules = rootElement.Descendants(BidirectionalModuleXName).ToList();
      foreach (var bidirectionalModule in bidirectionalModules)
      {
        RenameModule(bidirectionalModule);
        ReparentBidirectionalChannelsUnderSubsystem(bidirectionalModule);
      }
      return unidirectionalModules.Any() || bidirectionalModules.Any();
    }

    private static void RenameModule(XElement module)
    {
      module.Name = ModuleModelXName;
    }

    /// <summary>
    /// Every adapter of the module goes into one subsystem whose type is decided from the first
    /// adapter alone.
    /// </summary>
    private static void ReparentUnidirectionalChannelsUnderSubsystem(XElement module)
    {
      var channelContainers = GetChannelAdaptersFromParent(module);
      var channelSubsystem =
        CreateUnidirectionalChannelSubsystem(channelContainers.First());
      ReparentElements(channelContainers, channelSubsystem);
      module.Add(channelSubsystem);
    }

    /// <summary>
    /// The loop stops at the first direct child found in the map, and the out variable then holds
    /// that child's subsystem name.
    /// </summary>
    private static XElement CreateUnidirectionalChannelSubsystem(XElement channelAdapter)
    {
      XName channelSubsystemName = null;
      foreach (var unidirectionalChannel in channelAdapter.Elements())
      {
        if (_unidirectionalChannelsToChannelSubsystems.TryGetValue(unidirectionalChannel.Name,
          out channelSubsystemName))
        {
          break;
        }
      }

      return new XElement(channelSubsystemName);
    }

    /// <summary>
    /// A bidirectional module gets one digital I/O subsystem holding all its adapters plus every
    /// DirectionModel descendant, wherever it was nested.
    /// </summary>
    private static void ReparentBidirectionalChannelsUnderSubsystem(XElement module)
    {
      var channelContainers = GetChannelAdaptersFromParent(module);
      var directions = module.Descendants(XName.Get("DirectionModel", DaqNamespace));
      var containersAndBidirectionalChannels = channelContainers.Concat(directions).ToList();
      var channelSubsystem =
        new XElement(DigitalIoChannelSubsystemXName);

      ReparentElements(containersAndBidirectionalChannels, channelSubsystem);
      module.Add(channelSubsystem);
    }
  }

  /// <summary>
  /// Folds CustomUnits into CustomUnitAbbreviation when the abbreviation is missing or empty, then
  /// removes CustomUnits.
  /// </summary>
  public class RemoveCustomUnitsMutation : ForwardMutation
  {
    public RemoveCustomUnitsMutation() : base("8.3.0d5", new DateTime(2020, 7, 28))
    {
    }

    public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      addedNamespaces = null;
      bool wasMutated = false;

      XName customUnitModelType = XName.Get("CustomUnitModel", "http://www.vendor.example/FlexLogger/DAQmx");

      foreach (var customUnitModel in rootElement.Descendants(customUnitModelType).ToList())
      {
        var customUnitAbbreviation = customUnitModel.Attribute(XName.Get("CustomUnitAbbreviation"));
        string parsedAbbreviation = string.Empty;
        if (customUnitAbbreviation != null)
        {
          MutationHelpers.ParseTagString(customUnitAbbreviation.Value, "string", out parsedAbbreviation);
        }

        var customUnit = customUnitModel.Attribute(XName.Get("CustomUnits"));
        if (customUnit != null)
        {
          // A non-empty abbreviation wins, e.g. "[string]rpm" stays even beside "[string]rev/min".
          // Otherwise the unit text becomes the abbreviation with the string tag.
          if (customUnitAbbreviation == null || string.IsNullOrEmpty(parsedAbbreviation))
          {
            MutationHelpers.ParseTagString(customUnit.Value, "string", out string parsedUnit);
            // This updates an existing empty abbreviation, and the block below adds a missing one,
            // so exactly one of the two writes runs.
            customUnitAbbreviation?.SetValue($"[string]{parsedUnit}");
            if (customUnitAbbreviation == null)
            {
              customUnitModel.Add(new XAttribute(XName.Get("CustomUnitAbbreviation"),
                $"[string]{parsedUnit}"));
            }
          }

          customUnit.Remove();
          wasMutated = true;
        }
      }

      return wasMutated;
    }
  }
}
