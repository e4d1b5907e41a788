namespace NationalInstruments.VI.SourceModel
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;
	using NationalInstruments.CommonModel;
	using NationalInstruments.Core;
	using NationalInstruments.DataTypes;
	using NationalInstruments.Linking;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.SourceModel.Persistence;
	using NationalInstruments.MocCommon.SourceModel;

	/// <summary>
	/// You can use the Property Item terminal to configure the data field being displayed in an event filter node. Only valid within Event Filter Nodes.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.DebuggerDisplay("EventPropertyItemTerminal, Id = {TerminalIdentifier}, Hotspot = [{Hotspot.X}, {Hotspot.Y}], DataType = {DataType}, Property = {Property}")]
	public class EventPropertyItemTerminal : PropertyItemTerminal
	{
		private const string PropertyItemTerminalName = "EventPropertyItemTerminal";
		// Never actually saved to disk as it is always inferred;
		// however, you still need to always define the XML name.
		/// <summary>
		/// Gets the name used when serializing this class using <see cref="System.Xml.XmlWriter" />.
		/// </summary>
		public override XName XmlElementName => XName.Get(PropertyItemTerminalName, "http://www.ni.com/LabVIEW.VI");

		/// <summary>
		/// Creates the EventPropertyItemTerminal instance using named parameters from the Source Model project template. This overload is used for loading from an XML file.
		/// </summary>
		/// <param name="elementCreateInfo">This is a standard constructor parameter that is required by all source model serializers.</param>
		/// <returns>Returns a new EventPropertyItemTerminal instance using the named parameters specified in elementCreateInfo.</returns>
		#region Parser Factory Method
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("EventPropertyItemTerminal", "http://www.ni.com/LabVIEW.VI")]
		public static EventPropertyItemTerminal Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			EventPropertyItemTerminal eventPropertyItemTerminal = new EventPropertyItemTerminal();
			eventPropertyItemTerminal.Initialize(elementCreateInfo);
			return eventPropertyItemTerminal;
		}
		#endregion
		/// <summary>
		/// Creates the EventPropertyItemTerminal instance using named parameters from the Source Model project template. This overload is used for creating new instances in memory.
		/// </summary>
		/// <param name="identifier">The terminal identifier.</param>
		/// <param name="hotspot">The hotspot for the terminal node.</param>
		/// <returns>Returns a new EventPropertyItemTerminal instance using the named parameters specified.</returns>
		#region New Method
		public static EventPropertyItemTerminal Create(string identifier, SMPoint hotspot)
		{
			EventPropertyItemTerminal eventPropertyItemTerminal = new EventPropertyItemTerminal(identifier, hotspot);
			eventPropertyItemTerminal.Initialize(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);
			return eventPropertyItemTerminal;
		}
		#endregion
		
		#region Constructors
		private EventPropertyItemTerminal()
		{
		}
		
		private EventPropertyItemTerminal(string identifier, SMPoint hotspot)
		:base(identifier, hotspot)
		{
		}
		#endregion

		/// <summary>
		/// Returns the merge script for this property item terminal.
		/// </summary>
		/// <param name="paletteIdentifier">The identifier that indicates the palette the merge script is being built for.</param>
		/// <returns>The merge script representing how to build this property item terminal.</returns>
		protected override string GetMergeScript(string paletteIdentifier)
		{
			// Dynamic events create a terminal representing an event case type and a terminal which represents a
			// specific event data named property. We need to get the name of the event case type the property terminal belongs to.
			string mergeScript = null;
			// This assumes the node sits in an EventDiagram owned by an EventStructure; anything
			// else throws on the casts.
			var dynamicEventRegistrationTerminal = ((EventStructure)Node.OwningDiagram.Owner).LeftDynamicEventRegistrationTerminal;
			if (dynamicEventRegistrationTerminal != null)
			{
				var registrationReference = dynamicEventRegistrationTerminal.DataType;
				var dynamicEventIndices = from e in ((EventDiagram)Node.OwningDiagram).AttachedEvents
					where e.EventSourceType == EventSourceType.Dynamic
					select e;

				// Only dynamic events are considered, because static events are handled by the
				// base lookup.
				mergeScript = GetMergeScriptForDynamicAttachedEvents(paletteIdentifier, registrationReference, dynamicEventIndices);
			}

			// If no dynamic event gives a script, the base implementation is used, so a null here
			// is never final.
			return mergeScript ?? base.GetMergeScript(paletteIdentifier);
		}

		private string GetMergeScriptForDynamicAttachedEvents(string paletteIdentifier,
			ValriTor registrationReference, IEnumerable<AttachedEvent> attachedEvents)
		{
			foreach (var attachedEvent in attachedEvents)
			{
				// checked makes an EventIndex above int.MaxValue throw OverflowException instead
				// of wrapping to a wrong index.
				var index = checked((int)attachedEvent.EventIndex);
				// The event index is the position in the registration reference's event list. An
				// index past its end throws.
				var eventReferenceType = registrationReference.FindAllEvents().ElementAt(index);
				if (eventReferenceType.IsUdrEventType())
				{
					// This dynamic event is a UDR - to find it we need to scope through the VI that defines the UDR
					var qualifiedName = eventReferenceType.GetUdrEventQualifiedName();
					var vi = Node.OwningDiagram.ServiceScopingEnvoy;
					// An unrooted envoy has no scope to resolve the qualified name in, so that
					// event is skipped.
					if (vi.Rooted)
					{
						// We should only have one envoy with that type
						var typeAssemblyEnvoy = ((IQualifiedScope)vi.Target.TargetScope).Resolve(qualifiedName).FirstOrDefault();
						if (typeAssemblyEnvoy != null)
						{
							// Get the ValriTor definition
							ValriTor typeAssemblyEnvoyType = typeAssemblyEnvoy.GetTypeFromSignatureCache();
							// An Unset signature type means the type is not yet known, so the loop
							// moves on to the next event.
							if (!typeAssemblyEnvoyType.IsUnset())
							{
								ITypeAssetProvider typeAssetProvider = StockTypeAssets.GetTypeAssets(typeAssemblyEnvoyType, Host);

								// The first UDR event that resolves decides the script; later
								// events are not checked.
								return typeAssetProvider.GetMergeScriptForEventParameter(eventReferenceType.GetUserDefinedName(),
									Property.Path.ToString(), paletteIdentifier);
							}
						}
					}
				}
			}
			// Null makes the caller fall back to the base merge script.
			return null;
		}
	}
}
