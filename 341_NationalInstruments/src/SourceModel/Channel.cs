using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using Foundation;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Default Implementation for a Channel. Channels connect endpoints together
	/// and are not explicitly specific to LabVIEW.
	/// </summary>
	internal class Channel : SystemModelContent, IChannel
	{
		#region Private Data
		ContentCollection<Port> _endpoints;

		/// <summary>
		/// Name of the XML element.
		/// </summary>
		private const string ElementName = "Channel";
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="Channel"/> class.
		/// </summary>
		/// <param name="name">Name of the channel.</param>
		/// <param name="kind">Kind of the channel.</param>
		public Channel(string name, KindInfo kind)
			: this(name, kind, false)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Channel"/> class.
		/// </summary>
		/// <param name="name">Name of the channel.</param>
		/// <param name="kind">Kind of the channel.</param>
		/// <param name="forCreate">True if this should be initialized as a part of a persistent Create call, false otherwise.</param>
		protected Channel(string name, KindInfo kind, bool forCreate)
			: base(name, kind, forCreate)
		{
			// Automatic removal keeps the endpoint list free of ports that get deleted.
			_endpoints = ContentCollection<Port>.Create(this, EndpointsPropertySymbol, autoRemoveItems: true);
		}
		#endregion

		/// <summary>
		/// Factory method to create a Channel.
		/// </summary>
		/// <param name="parent">The owning process; or <see langword="null"/> if none.</param>
		/// <param name="name">Name of the channel.</param>
		/// <param name="channelKind">The kind of the Channel being created.</param>
		/// <param name="endpoints">The endpoints for the new channel.</param>
		/// <returns>The Channel created.</returns>
		public static Channel Create(IProcess parent, string name, KindInfo channelKind, IEnumerable<IPort> endpoints)
		{
			var retChannel = new Channel(name, channelKind);

			// Checked after the channel object is built but before it is added to the parent, so a
			// rejected call leaves the parent unchanged. The endpoints are enumerated twice, once
			// here and once below.
			if (endpoints.Count() < 2)
			{
				throw new InvalidOperationException("Channel must have at least 2 endpoints.");
			}

			// The channel must be parented before endpoints are added, because AddEndpoint
			// compares each port's process with Parent to choose between the inner and outer
			// channel slot.
			if (parent != null)
			{
				((Process)parent).AddChannel(retChannel);
			}

			// AddEndpoint does a bunch of looking up and verification so we'll reuse that code.
			foreach (var endpoint in endpoints.Cast<Port>())
			{
				retChannel.AddEndpoint(endpoint);
			}

			return retChannel;
		}

		#region IPersistableElement

		/// <inheritdoc />
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, Namespaces.SystemModelCore);
			}
		}

		/// <summary>
		/// Parser that creates Channel objects from persistence.
		/// </summary>
		/// <param name="elementCreateInfo">The createInfo.</param>
		/// <returns>The Channel object parsed.</returns>
		[XmlParserFactoryMethod(elementName: ElementName, namespaceName: SystemModelCoreNamespaceSchema.ParsableNamespaceName)]
		public static Channel Create(IElementCreateInfo elementCreateInfo)
		{
			// The name and kind are left null here and are filled in from the persisted data by
			// Initialize.
			var channel = new Channel(null, null, true);
			channel.Initialize(elementCreateInfo);
			return channel;
		}

		#endregion

		/// <inheritdoc />
		public override IProcess Parent
		{
			get
			{
				return Owner as IProcess;
			}
		}

		/// <inheritdoc />
		public IEnumerable<IPort> Endpoints
		{
			get
			{
				return _endpoints;
			}
		}

		#region Endpoint Collection Editing

		/// <inheritdoc />
		public void AddEndpoint(Port newEndpoint)
		{
			// Adding a port that is already present does nothing, so each port appears at most
			// once.
			if (!_endpoints.Contains(newEndpoint))
			{
				// A port on the channel's own parent process is wired from inside, so this channel
				// goes into its inner channel slot; a port on any other process uses its outer
				// channel slot.
				if (newEndpoint.Process == Parent)
				{
					Log.AssertAreEqual(341830787, null, newEndpoint.ConcreteInnerChannel,
						"A Port is being connected to a new Channel, but the Channel that the Port it " +
						"used to be connected to doesn't know about it.");

					newEndpoint.ConcreteInnerChannel = this;
				}
				else
				{
					Log.AssertAreEqual(2395745662, null, newEndpoint.ConcreteChannel,
						"A Port is being connected to a new Channel, but the Channel that the Port it " +
						"used to be connected to doesn't know about it.");

					newEndpoint.ConcreteChannel = this;
				}

				_endpoints.Add(newEndpoint);
			}
		}

		/// <inheritdoc />
		public bool RemoveEndpoint(Port endpoint)
		{
			if (_endpoints.Remove(endpoint))
			{
				DisconnectEndpointFromChannel(endpoint);
				return true;
			}

			return false;
		}

		/// <inheritdoc />
		public void ReplaceEndpoint(Port oldEndpoint, Port newEndpoint)
		{
			var index = _endpoints.IndexOf(oldEndpoint);
			// Nothing happens if the old port is not present or the new port is already an
			// endpoint.
			if (index >= 0 && !_endpoints.Contains(newEndpoint))
			{
				if (newEndpoint.Process == Parent)
				{
					newEndpoint.ConcreteInnerChannel = this;
				}
				else
				{
					newEndpoint.ConcreteChannel = this;
				}
				// The new port takes the old one's position, keeping the endpoint order.
				_endpoints[index] = newEndpoint;

				// The old port is unlinked only after it has been replaced, and this throws if the
				// port no longer refers to this channel in either slot.
				DisconnectEndpointFromChannel(oldEndpoint);
			}
		}

		/// <inheritdoc />
		public void RemoveAllEndpoints()
		{
			// Every port is unlinked before the list is cleared, so no port is left pointing at
			// this channel.
			foreach (var endpoint in _endpoints)
			{
				DisconnectEndpointFromChannel(endpoint);
			}

			_endpoints.Clear();
		}

		private void DisconnectEndpointFromChannel(Port endpoint)
		{
			// The inner slot is checked first, matching the choice made when the port was added.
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
				throw new InvalidOperationException("Error: removing an endpoint from a channel, " +
													"when that endpoint does not have this channel as its Channel or InnerChannel property.");
			}
		}

		#endregion

		/// <inheritdoc />
		protected override SystemModelContent CreateNewInstance(string name)
		{
			// A null name keeps this channel's name for the new instance.
			return new Channel(name ?? Name, Kind);
		}

		/// <inheritdoc />
		protected override void CloneInto(SystemModelContent clone, bool link, Dictionary<SystemModelContent, SystemModelContent> originalToCloneMap, SymbolCopySelector symbolCopySelector)
		{
			// Recreate the child-parent linkages on the cloned Channel and
			// ensure all remote endpoints know their new Channel.
			foreach (Port endpoint in _endpoints)
			{
				((Channel)clone).AddEndpoint((Port)originalToCloneMap[endpoint]);
			}

			// The endpoints are linked before the base class copies the rest.
			base.CloneInto(clone, link, originalToCloneMap, symbolCopySelector);
		}

		/// <inheritdoc />
		protected override void AddClonedChild(SystemModelContent child)
		{
			throw new InvalidOperationException("Cannot add a child to a channel.");
		}

		/// <inheritdoc />
		protected override void OnDeleting()
		{
			// Make sure that we clean up anything that refers to us.
			RemoveAllEndpoints();

			// Allow base to delete
			base.OnDeleting();
		}

		#region IContentExpressionNode

		/// <inheritdoc />
		public override IEnumerable<ISystemModelContent> GetSelfAndDescendantContent(Func<ISystemModelContent, bool> includeDescendants)
		{
			// A channel has no child content, so only itself is returned.
			yield return this;
		}

		#endregion

		/// <inheritdoc />
		ContentId ISystemModelContent.Identifier
		{
			get
			{
				return base.Identifier;
			}
		}

		#region Serializable Properties

		/// <summary>
		/// <see cref="PropertySymbol"/> for the Endpoints property. Endpoints contain the 2 or more objects that the channel connects between.
		/// </summary>
		[SuppressMessage("NationalInstruments.DesignRules.OpenNetCop", "NI1600:PropertySymbolDocComments", Justification = "Verified that the property has access to doc comments.")]
		public static readonly PropertySymbol EndpointsPropertySymbol =
			ExposeStaticProperty<Channel>(
				"Endpoints",
				obj => obj._endpoints,
				(obj, value) => obj._endpoints = (ContentCollection<Port>)value,
				SystemModelCollectionSerializer<Port>.Instance,
				null);
		#endregion
	}
}
