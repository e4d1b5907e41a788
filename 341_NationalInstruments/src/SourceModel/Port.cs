using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// A Port represents a conceptual connection point.
  /// Ports are optionally connected to Channels.
  /// </summary>
  internal class Port : SystemModelContent, IPort
  {
    /// <summary>
    /// Gets the property symbol for the Channel property.
    /// </summary>
    public static readonly PropertySymbol ChannelProperty =
      Element.ExposeNonObservingIdReferenceProperty<Port>("Channel",
      obj => obj.ConcreteChannel, (obj, value) => obj.ConcreteChannel = (Channel)value);
    
    /// <summary>
    /// Gets the property symbol for the InnerChannel property.
    /// </summary>
    public static readonly PropertySymbol InnerChannelProperty =
      Element.ExposeNonObservingIdReferenceProperty<Port>("InnerChannel",
      obj => obj.ConcreteInnerChannel, (obj, value) => obj.ConcreteInnerChannel = (Channel)value);

    private Channel? _channel;
    private Channel? _innerChannel;
    private const string ElementName = "Port";
    private const string SystemModelCoreNamespace = "http://www.ni.com/SystemDesigner/SystemModelCore";

    #region ISystemModelContent Members

    /// <inheritdoc/>
    public override XName XmlElementName => XName.Get(ElementName, SystemModelCoreNamespace);

    /// <summary>Parser Factory method.</summary>
    [XmlParserFactoryMethod(ElementName, SystemModelCoreNamespace)]
    public static Port Create(IElementCreateInfo elementCreateInfo)
    {
      // Parser path: forCreate is true, and the state comes from elementCreateInfo during
      // Initialize.
      var port = new Port(null, null, true);
      port.Initialize(elementCreateInfo);
      return port;
    }
    #endregion

    #region IPort Members

    /// <inheritdoc/>
    public IProcess? Process => (IProcess?)Owner;

    /// <inheritdoc/>
    public ValriTor Type
    {
      get { return GetValue(Symbols.DataType); }
      set { SetValue(Symbols.DataType, value); }
    }

    #endregion

    #region SystemModelContent Members

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="name"></param>
    /// <param name="kind"></param>
    public Port(string? name, KindInfo? kind) : this(name, kind, false)
    {
    }

    /// <summary>
    /// Constructor taking the forCreate flag
    /// </summary>
    /// <param name="name"></param>
    /// <param name="kind"></param>
    /// <param name="forCreate"></param>
    protected Port(string? name, KindInfo? kind, bool forCreate) : base(name, kind, forCreate)
    {
    }

    /// <inheritdoc/>
    protected override SystemModelContent CreateNewInstance(string? name)
    {
      // Clones keep the kind and fall back to this port's name when none is given.
      return new Port(name ?? Name, Kind);
    }

    /// <inheritdoc/>
    protected override void AddClonedChild(SystemModelContent child)
    {
      // A port has no children, which matches GetSelfAndDescendantContent yielding only the port
      // itself.
      throw new InvalidOperationException("Cannot add a child to a port.");
    }
    #endregion

    /// <inheritdoc/>
    public IChannel? Channel => ConcreteChannel;

    /// <inheritdoc/>
    public IChannel? InnerChannel => ConcreteInnerChannel;

    /// <summary>
    /// Gets or sets the currently connected Channel, or null if not connected to any Channel.
    /// </summary>
    internal Channel? ConcreteChannel
    {
      get { return _channel; }
      set
      {
        var oldValue = _channel;

        // The field is set before enlisting, and the callback restores whichever value the
        // transaction applies on undo or redo.
        _channel = value;
        TransactionRecruiter.EnlistPropertyItem(this,
            "Channel",
            oldValue,
            value,
            (Channel? val, TransactionItemCallbackReason _) => _channel = val);
      }
    }

    /// <summary>
    /// Gets or sets the currently connected inner Channel, or null if not connected to any inner Channel.
    /// </summary>
    internal Channel? ConcreteInnerChannel
    {
      get { return _innerChannel; }
      set
      {
        var oldValue = _innerChannel;

        _innerChannel = value;
        TransactionRecruiter.EnlistPropertyItem(this,
            "InnerChannel",
            oldValue,
            value,
            (Channel? val, TransactionItemCallbackReason _) => _innerChannel = val);
      }
    }

    /// <inheritdoc/>
    public override IEnumerable<ISystemModelContent> GetSelfAndDescendantContent(Func<ISystemModelContent, bool> includeDescendants)
    {
      yield return this;
    }

    /// <inheritdoc/>
    public override IProcess? Parent => Process;

    internal void Disconnect()
    {
      // Detaches this port from both the outer and the inner channel; a null channel is skipped.
      DoDisconnect(ConcreteChannel);
      DoDisconnect(ConcreteInnerChannel);
    }

    private void DoDisconnect(Channel? channel)
    {
      if (channel != null)
      {
        channel.RemoveEndpoint(this);
      }
    }

    #region ISystemModelContent Members

    Core.ContentId ISystemModelContent.Identifier => Identifier;

    #endregion
  }
}
