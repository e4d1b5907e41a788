using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace NationalInstruments.Restricted.SourceModel
{
    internal class Port : SystemModelContent, IPort
    {
        #region fields
        /// <summary>
        /// This is a reference to another element.  Elements both need to own up to that reference.  
        /// It is too expensive to set this value here, and getter would be inconvenient.
        /// </summary>
        private Channel _channel;
        private Channel _innerChannel;
        #endregion

        #region Xml Element Metadata
        /// <summary>
        /// The name of the XmlElementName.
        /// </summary>
        private const string ElementName = "Port";

        /// <inheritdoc cref="Element.XmlElementName"/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemModelCore"); }
        }

        /// <summary>
        /// Not intended to be used.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/SystemModelCore")]
        public static Port Create(IElementCreateInfo elementCreateInfo)
        {
            // The factory passes forCreate true and no name or kind; Init fills them in from the
            // parsed element.
            var port = new Port(null, null, true);
            port.Init(elementCreateInfo);
            return port;
        }
        #endregion

        #region properties
        /// <summary>
        /// The process that owns this endpoint.
        /// </summary>
        public IProcess Process
        {
            get
            {
                // Assumes the owner implements IProcess; any other owner makes the cast throw.
                return (IProcess)this.Owner;
            }
        }

        /// <summary>
        /// Gets and sets the type on this port
        /// </summary>
        public ValriTor Type
        {
            get { return GetValue<ValriTor>(Symbols.DataType); }
            set { SetValue(Symbols.DataType, value); }
        }

        #region IPort
        /// <inheritdoc cref="IPort.Channel"/>
        public IChannel Channel
        {
            get { return ConcreteChannel; }
        }

        /// <inheritdoc cref="IPort.InnerChannel"/>
        public IChannel InnerChannel
        {
            get { return ConcreteInnerChannel; }
        }
        #endregion

        #region Id reference Properties
        /// <summary>
        /// Gets and sets the channel on this port.
        /// </summary>
        internal Channel ConcreteChannel
        {
            get { return _channel; }
            set
            {
                // The field is set right away and the old value is enlisted so a transaction can
                // undo or redo the change.
                var newValue = value;
                var oldValue = _channel;
                _channel = value;
                TransactionRecruiter.EnlistPropertyItem(this, "Channel", oldValue, newValue,
                  (val, __) => { _channel = val; }, FlagsObject<TransactionHints>.None);
            }
        }

        /// <summary>
        /// Gets and sets the inner channel on this port.
        /// </summary>
        internal Channel ConcreteInnerChannel
        {
            get { return _innerChannel; }
            set
            {
                var newValue = value;
                var oldValue = _innerChannel;
                _innerChannel = value;
                TransactionRecruiter.EnlistPropertyItem(this, "InnerChannel", oldValue, newValue,
                  (val, __) => { _innerChannel = val; }, FlagsObject<TransactionHints>.None);
            }
        }

        /// <summary>
        /// PropertySymbol for the Channel model reference property.
        /// </summary>
        public static readonly PropertySymbol ChannelProperty = ExposeNonObservingIdReferenceProperty<Port>("Channel", obj =>
        {
            return obj.ConcreteChannel;
        }, (obj, value) =>
        {
            obj.ConcreteChannel = (Channel)value;
        });

        /// <summary>
        /// PropertySymbol for the InnerChannel model reference property.
        /// </summary>
        public static readonly PropertySymbol InnerChannelProperty = ExposeNonObservingIdReferenceProperty<Port>("InnerChannel", obj =>
        {
            return obj.ConcreteInnerChannel;
        }, (obj, value) =>
        {
            obj.ConcreteInnerChannel = (Channel)value;
        });

        #endregion Id reference Properties
        #endregion

        #region Constructors


        /// <summary>
        /// Constructs a new Port with the specified endpoint kind and name.
        /// </summary>
        public Port(string name, KindInfo kind) : this(name, kind, false) { }

        /// <summary>
        /// Constructs a new Port with the specified endpoint kind and name.
        /// </summary>
        protected Port(string name, KindInfo kind, bool forCreate) : base(name, kind, forCreate)
        {
        }
        #endregion Constructors

        #region Clone

        /// <inheritdoc />
        protected override SystemModelContent CreateNewInstance(string name)
        {
            // Keeps the existing name when none is given; the clone gets the same kind but no
            // channel links.
            return new Port(name ?? Name, Kind);
        }

        /// <inheritdoc />
        protected override void AddClonedChild(SystemModelContent child)
        {
            // A port is a leaf and may not have children.
            throw new InvalidOperationException("Cannot add a child to a port.");
        }
        #endregion

        #region Disconnect
        /// <summary>
        /// Helper to break connections without having to use disconnect.
        /// </summary>
        internal void Disconnect()
        {
            // Removes this port from its outer and inner channels; either may be null.
            DoDisconnect(ConcreteChannel);
            DoDisconnect(ConcreteInnerChannel);
        }

        private void DoDisconnect(Channel channel)
        {
            // Remove ourselves from the channel.
            channel?.RemoveEndpoint(this);
        }
        #endregion Disconnect

        #region Overrides
        public override IEnumerable<ISystemModelContent> GetSelfAndDescendantContent(Func<ISystemModelContent, bool> includeDescendants)
        {
            // A port has no descendants, so only the port itself is returned.
            yield return this;
        }

        /// <inheritdoc cref="Element.Parent" />
        public override IProcess Parent
        {
            get { return Process; }
        }
        #endregion Overrides

        #region ISystemModelContent
        /// <inheritdoc />
        ContentId ISystemModelContent.Identifier => Identifier;
        #endregion ISystemModelContent
    }
}
