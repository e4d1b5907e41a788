/*
 * Supplies the element names and tree helpers shared by the channel subsystem mutations that
 * restructure saved module models. Each XName pairs a local name with one common namespace, so a
 * lookup must match both parts. The two helpers are used together: a mutation first collects the
 * input and output channel adapters directly under a node, then moves them beneath a new or
 * different parent element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
  internal abstract class ChannelSubsystemModelMutationBase : ForwardMutation
  {
    protected const string DaqNamespace = "http://www.vendor.example/FlexLogger/DAQmx";
    protected static readonly XName InputChannelAdapterXName = XName.Get("InputChannelAdapter", DaqNamespace);
    protected static readonly XName OutputChannelAdapterXName = XName.Get("OutputChannelAdapter", DaqNamespace);
    protected static readonly XName UnidirectionalModuleXName = XName.Get("UnidirectionalDAQmxModuleModel", DaqNamespace);
    protected static readonly XName BidirectionalModuleXName = XName.Get("BidirectionalDAQmxModuleModel", DaqNamespace);
    protected static readonly XName AnalogInputChannelSubsystemXName =
      XName.Get("AnalogInputChannelSubsystemModel", DaqNamespace);

    protected static readonly XName AnalogOutputChannelSubsystemXName =
      XName.Get("AnalogOutputChannelSubsystemModel", DaqNamespace);

    protected static readonly XName CounterInputChannelSubsystemXName =
      XName.Get("CounterInputChannelSubsystemModel", DaqNamespace);

    protected static readonly XName DigitalInputChannelSubsystemXName =
      XName.Get("DigitalInputChannelSubsystemModel", DaqNamespace);

    protected static readonly XName DigitalOutputChannelSubsystemXName =
      XName.Get("DigitalOutputChannelSubsystemModel", DaqNamespace);

    protected static readonly XName DigitalIoChannelSubsystemXName =
      XName.Get("DigitalIOChannelSubsystemModel", DaqNamespace);

    protected static readonly XName DigitalInputChannelXName = XName.Get("DigitalInputChannel", DaqNamespace);
    protected static readonly XName DigitalOutputChannelXName = XName.Get("DigitalOutputChannel", DaqNamespace);
    protected static readonly XName ModuleModelXName = XName.Get("DAQmxModuleModel", DaqNamespace);
    protected ChannelSubsystemModelMutationBase(string version, DateTime dateAdded) : base(version, dateAdded)
    {
    }

    /// <summary>
    /// Only direct children are examined, not deeper descendants. The matches are copied into a
    /// list so callers can hand them to ReparentElements; a lazy query over Elements() would be
    /// disturbed by the removals made while iterating.
    /// </summary>
    protected static IEnumerable<XElement> GetChannelAdaptersFromParent(XElement parent)
    {
      return parent.Elements()
        .Where(e => e.Name == InputChannelAdapterXName || e.Name == OutputChannelAdapterXName).ToList();
    }

    protected static void ReparentElements(IEnumerable<XElement> elementsToReparent, XElement newParent)
    {
      foreach (XElement element in elementsToReparent)
      {
        // Detaching first matters: XContainer.Add attaches a copy when an element already has a
        // parent, which would leave the original in place. With Remove before Add, each element
        // ends up only under newParent, in input order.
        element.Remove();
        newParent.Add(element);
      }
    }
  }
}
