using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel
{
   /// <summary>
   /// A channel is a connection between multiple ports. An endpoint of a channel can be a port
   /// on a process immediately below its source, on a process immediately above it, or on another channel.
   /// Any port that is part of a channel may have no more direct connections with other ports.
   /// Therefore, a port has either 0 or 1 channels associated with it.
   /// </summary>
   ///
   /// <remarks>
   /// A channel may have no more than 2 endpoints. In many cases this will just be a
   /// port on another process, or on the same process, but it may also be
   /// a port on another channel for connecting multi-drops.
   ///
   /// You should reconsider using this object in situations where you're going to save
   /// references to it, such as in a list or array. This class is a ContentBase reference
   /// type, so a content version number will need to be incremented every time you
   /// modify it -- it doesn't do that on its own (for performance reasons). We advise
   /// rebuilding your list/array each time it is used.
   /// </remarks>
   internal class Channel : SystemModelContent, IChannel
   {
      private ContentCollection<Port> _endpoints;
      private const string ElementName = "Channel";

      public Channel(string name, KindInfo kind)
         : this(name, kind, false)
      {
      }

      protected Channel(string name, KindInfo kind, bool forCreate)
         : base(name, kind, forCreate)
      {
         // Endpoints are created with automatic removal on.
         _endpoints = ContentCollection<Port>.Create(this, EndpointsPropertySymbol, true);
      }

      #region Plugin Proto

      public static Channel Create(IProcess parent, string name, KindInfo channelKind, IEnumerable<IPort> endpoints)
      {
         Channel newChannel = new Channel(name, channelKind);

         // Fails before the channel is attached to a parent; the enumerable is enumerated again
         // below.
         if (endpoints.Count() < 2)
            throw new InvalidOperationException("Channel must have at least 2 endpoints.");

         if (parent != null)
         {
            ((Process)parent).AddChannel(newChannel);
         }

         foreach (Port port in endpoints.Cast<Port>())
         {
            newChannel.AddEndpoint(port);
         }

         return newChannel;
      }

      #endregion

      /// <summary>
      /// Gets the Xml element name used to represent Channel.
      /// </summary>
      /// <value>Relative name for this object.</value>
      public override XName XmlElementName
      {
         get { return XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemModelCore"); }
      }

      [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/SystemModelCore")]
      public static Channel Create(IElementCreateInfo elementCreateInfo)
      {
         Channel channel = new Channel(null, null, true);
         channel.Init(elementCreateInfo);
         return channel;
      }

      public override IProcess Parent
      {
         get { return Owner as IProcess; }
      }

      /// <summary>
      /// Gets all of the endpoints of this channel.
      /// </summary>
      /// <remarks>
      /// These endpoints can be ports on an IProcess above or below in the containment
      /// hierarchy, or they can be other IChannels in the case where multiple
      /// destinations are  being connected to a source.
      /// </remarks>
      public IEnumerable<IPort> Endpoints
      {
         get { return _endpoints; }
      }

      /// <summary>
      /// Adds an endpoint to this channel. For most channels an endpoint is either
      /// another channel, or a IPort on an IProcess directly above or below in
      /// the hierarchy.
      ///
      /// When the connection is made, the appropriate helper methods will be called
      /// to automatically set pointers on any parent/child objects so the
      /// hierarchy is not broken.
      ///
      /// This will restructure the SourceModel so be sure to call this within a
      /// transaction.
      /// </summary>
      /// <param name="newEndpoint">New IChannel or Port that will be considered an endpoint.</param>
      public void AddEndpoint(Port newEndpoint)
      {
         if (!_endpoints.Contains(newEndpoint))
         {
            // A port on the channel's own parent process connects from inside through
            // InnerChannel; any other port connects through Channel.
            if (newEndpoint.Process == Parent)
            {
               Log.AssertAreEqual<Channel>(
                  341830787u,
                  null,
                  newEndpoint.ConcreteInnerChannel,
                  "A Port is being connected to a new Channel, but the Channel that the Port it used to be connected to doesn't know about it.");
               // The port's link is set before the port enters the list, so observers of the list
               // see a port that already points here.
               newEndpoint.ConcreteInnerChannel = this;
            }
            else
            {
               Log.AssertAreEqual<Channel>(
                  2395745662u,
                  null,
                  newEndpoint.ConcreteChannel,
                  "A Port is being connected to a new Channel, but the Channel that the Port it used to be connected to doesn't know about it.");
               newEndpoint.ConcreteChannel = this;
            }

            // We have to connect the other way, first.
            _endpoints.Add(newEndpoint);
         }
      }

      /// <summary>
      /// Removes an endpoint.
      ///
      /// When the channel is removed, the appropriate helper methods will be called
      /// to automatically set pointers on any parent/child objects so the
      /// hierarchy is not broken.
      ///
      /// This will restructure the SourceModel so be sure to call this within a
      /// transaction.
      /// </summary>
      /// <param name="endpoint">Channel or Port that is an endpoint to remove.</param>
      /// <returns> Indicates whether the channel was removed.</returns>
      public bool RemoveEndpoint(Port endpoint)
      {
         if (_endpoints.Remove(endpoint))
         {
            Debug.Assert(endpoint.ConcreteChannel == this || endpoint.ConcreteInnerChannel == this, "Can't remove endpoint from a Channel when this Channel isn't the parent of the Endpoint.");
            DisconnectEndpointFromChannel(endpoint);
            return true;
         }

         return false;
      }

      /// <summary>
      /// Atomically replaces one endpoint with another.
      /// </summary>
      /// <param name="oldEndpoint">The endpoint that exists on this port now.</param>
      /// <param name="newEndpoint">The endpoint that will replace oldEdndpoint.</param>
      public void ReplaceEndpoint(Port oldEndpoint, Port newEndpoint)
      {
         // The replacement keeps the old endpoint's position in the list.
         int endpointIndex = _endpoints.IndexOf(oldEndpoint);

         if (endpointIndex >= 0)
         {
            // Does nothing if the new port is already an endpoint or the old one is not.
            if (!_endpoints.Contains(newEndpoint))
            {
               Debug.Assert(oldEndpoint.ConcreteChannel == this || oldEndpoint.ConcreteInnerChannel == this, "Can't remove endpoint from a Channel when this Channel isn't the parent of the Endpoint.");

               // We set the connection on the new port.
               if (newEndpoint.Process == Parent)
               {
                  newEndpoint.ConcreteInnerChannel = this;
               }
               else
               {
                  newEndpoint.ConcreteChannel = this;
               }

               // Then we swap containments
               _endpoints[endpointIndex] = newEndpoint;

               // And last disconnect the old endpoint
               DisconnectEndpointFromChannel(oldEndpoint);
            }
         }
      }

      public void RemoveAllEndpoints()
      {
         // Each port is disconnected before the list is cleared so that no port keeps pointing at
         // this channel.
         foreach (Port port in _endpoints)
         {
            DisconnectEndpointFromChannel(port);
         }
         _endpoints.Clear();
      }

      /// <summary>
      /// InnerChannel is checked before Channel; a port pointing at neither is an error.
      /// </summary>
      private void DisconnectEndpointFromChannel(Port endpoint)
      {
         // Rules of disconnection: IP on Process must always refer to a Channel, and vice versa.
         // First we need to check whether we're connected to an IChannel within our container.
         if (endpoint.ConcreteInnerChannel == this)
         {
            endpoint.ConcreteInnerChannel = null;
         }
         else if (endpoint.ConcreteChannel == this)
         {
            endpoint.ConcreteChannel = null;
         }
         else
         {
            throw new InvalidOperationException("Error: removing an endpoint from a channel, when that endpoint does not have this channel as its Channel or InnerChannel property.");
         }
      }

      protected override SystemModelContent CreateNewInstance(string name)
      {
         return new Channel(name ?? Name, Kind);
      }

      protected override void CloneInto(SystemModelContent clone, bool link, Dictionary<SystemModelContent, SystemModelContent> originalToCloneMap, SymbolCopySelector symbolCopySelector)
      {
         // The clone map must already hold every endpoint port, or the lookup throws.
         foreach (Port endpoint in _endpoints)
         {
            ((Channel)clone).AddEndpoint((Port)originalToCloneMap[endpoint]);
         }

         base.CloneInto(clone, link, originalToCloneMap, symbolCopySelector);
      }

      protected override void AddClonedChild(SystemModelContent child)
      {
         throw new InvalidOperationException("Cannot add a child to a channel.");
      }

      protected override void OnDeleting()
      {
         // Endpoints are released before base deletion so ports stop referencing a deleted
         // channel.
         RemoveAllEndpoints();
         base.OnDeleting();
      }

      /// <summary>
      /// A channel has no descendants; children are refused by AddClonedChild.
      /// </summary>
      public override IEnumerable<ISystemModelContent> GetSelfAndDescendantContent(Func<ISystemModelContent, bool> includeDescendants)
      {
         yield return this;
      }

      ContentId ISystemModelContent.Identifier => base.Identifier;

      public static readonly PropertySymbol EndpointsPropertySymbol = ExposeStaticProperty<Channel>(
         "Endpoints",
         obj => obj._endpoints,
         (obj, value) => obj._endpoints = (ContentCollection<Port>)value,
         SystemModelCollectionSerializer<Port>.Instance,
         null);
   }
}
