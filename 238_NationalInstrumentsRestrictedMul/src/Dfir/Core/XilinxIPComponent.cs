/*
 * Describes a generated IP core to the FPGA netlist layer as an IComponent and ILibraryUnit. The
 * constructor fixes its identifier, entity name, string-typed generics built from XCO parameter
 * names, port list and timing behaviour, and the properties expose these as read-only views. On
 * each access, the clock, reset and remaining ports are filtered from one port array by their
 * Classification, so every port lands in exactly one of those three groups. The component declares
 * no file dependencies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Structures.Netlist;
using NationalInstruments.Restricted.Fpga.DataTypes;
using NationalInstruments.Fpga.IP;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
  public class XilinxIPComponent : IComponent, ILibraryUnit
  {
    readonly VLNV _identifier;
    readonly string _entityName;
    readonly IEnumerable<XcoGeneric> _xcoParameters;
    readonly IEnumerable<XilinxIPComponentPort> _ports;
    readonly ActorMOCBehavior _behavior;

    public XilinxIPComponent(VLNV identifier, string xcoSelectCoreName, IEnumerable<string> xcoParameterNames, IEnumerable<XilinxIPComponentPort> ports, int executionTime, int initiationInterval)
    {
      _identifier = identifier;
      // For core name "core" and identifier parts "v", "l", "n", "1.0" this yields "core
      // v:l:n:1.0".
      _entityName = xcoSelectCoreName + " " + String.Join(":", _identifier.Vendor, _identifier.Library, _identifier.Name, _identifier.Version);
      // Select is deferred, so each enumeration of Generics and each GetGeneric call builds fresh
      // XcoGeneric objects; compare them by Name, not by reference.
      _xcoParameters = xcoParameterNames.Select((name) => new XcoGeneric(name));
      // Copied into an array so that later changes to the caller's sequence do not alter this
      // component's ports.
      _ports = ports.ToArray();
      _behavior = new ActorMOCBehavior(executionTime, initiationInterval);
    }

    public IEnumerable<IFileDependency> Dependencies
    {
      get { return Enumerable.Empty<IFileDependency>(); }
    }

    public string Name
    {
      get { return Naming.Name; }
    }

    public IBehavior Behavior
    {
      get { return _behavior; }
    }

    public IEnumerable<IPort> Clocks
    {
      get { return _ports.Where((port) => port.Classification == IPXactPortClass.Clock); }
    }

    public string EntityName
    {
      get { return _entityName; }
    }

    public VLNV Naming
    {
      get { return _identifier; }
    }

    public IEnumerable<IPort> NonClockAndResetPorts
    {
      get { return _ports.Where((port) => port.Classification != IPXactPortClass.Clock && port.Classification != IPXactPortClass.Reset); }
    }

    public IEnumerable<IPort> Ports
    {
      get { return _ports; }
    }

    public IEnumerable<IGeneric> Generics
    {
      get { return _xcoParameters; }
    }

    public IEnumerable<IPort> Resets
    {
      get { return _ports.Where((port) => port.Classification == IPXactPortClass.Reset); }
    }

    /// <summary>
    /// Ignores the given port and returns the first clock port, or null when the component has no
    /// clock port.
    /// </summary>
    public IPort AssociatedClock(IPort port)
    {
      return Clocks.FirstOrDefault();
    }

    public IPort AssociatedReset(IPort port)
    {
      // Reset association is not offered by this component, so any call ends in
      // NotSupportedException.
      throw new NotSupportedException();
    }

    public IGeneric GetGeneric(string name)
    {
      return _xcoParameters.FirstOrDefault((generic) => generic.Name == name);
    }

    public IPort GetPort(string name)
    {
      return _ports.FirstOrDefault((port) => port.Name == name);
    }

    class XcoGeneric : IGeneric
    {
      readonly string _name;

      public XcoGeneric(string name)
      {
        _name = name;
      }

      /// <summary>
      /// Every XCO generic is string typed, matching the string constants that
      /// CreateParameterConstants wires to generic terminals.
      /// </summary>
      public ValriTor DataType
      {
        get { return PFTypes.String; }
      }

      public string Name
      {
        get { return _name; }
      }
    }

    private class ActorMOCBehavior : IBehavior
    {
      private readonly uint _executionTime;
      private readonly uint _initiationInterval;

      public ActorMOCBehavior(int executionTime, int initiationInterval)
      {
        // In an unchecked context a negative argument wraps to a large unsigned value.
        _executionTime = (uint)executionTime;
        _initiationInterval = (uint)initiationInterval;
      }

      public uint ExecutionTime
      {
        get { return _executionTime; }
      }

      public uint InitiationInterval
      {
        get { return _initiationInterval; }
      }
    }
  }


}
