using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
	/// <summary>
	/// The event registration callback node contains the registration for a single
	///  event callback. This node is the path from the registration case to the VI
	/// which will be called when the event triggers.
	/// </summary>
	[ClassID(ClassID.EventRegistrationCallback)]
	public class EventRegistrationCallback : HGrowNode
	{
		/// <summary>
		/// A more convenient representation of Event Terminal groups
		/// </summary>
		private class EventRegistrationTerminalGroup
		{
			/// <summary>
			/// The event item associated with this callback
			/// </summary>
			public EventRegistrationItem EventItem { get; set; }

			/// <summary>
			/// The VI Ref associated with thie callback
			/// </summary>
			public EventRegistrationItem VIReferenceItem { get; set; }
		}
		
		/// <summary>
		/// Built once on first access and then cached, so later changes to Controllers are not
		/// picked up.
		/// </summary>
		private EventRegistrationTerminalGroup[] _terminalGroups;

		private EventRegistrationTerminalGroup[] TerminalGroups
		{
			get
			{
				if (_terminalGroups == null)
				{
					List<EventRegistrationTerminalGroup> terminalGroups = new List<EventRegistrationTerminalGroup>();

					EventRegistrationTerminalGroup tg = null;
					// Groups the items by their order in Controllers: an event item starts a new
					// group, and a following VI reference item joins that group. User parameter
					// items are skipped.
					foreach (var item in Controllers.OfType<EventRegistrationItem>())
					{
						if (!item.IsEventCallbackVIUserParameter && !item.IsEventCallbackVIReference)
						{
							tg = new EventRegistrationTerminalGroup()
							{
								EventItem = item
							};
							terminalGroups.Add(tg);
						}
						else if (item.IsEventCallbackVIReference)
						{
							// A VI reference item that comes before any event item leaves tg null
							// and throws here.
							tg.VIReferenceItem = item;
						}
					}
					_terminalGroups = terminalGroups.ToArray();
				}
				return _terminalGroups;
			}
		}

		/// <inheritdoc/>
		public override int ChunkCount => TerminalGroups.Count();

		/// <inheritdoc/>
		internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
		{
			// The new node gets one vertical chunk per event group, so each group index i
			// addresses one row.
			var node = (RegisterEventCallback)context.VirtualInstrument.CreateNode<RegisterEventCallback>();
			node.SetVerticalChunkCount(ChunkCount, GrowNodeResizeDirection.IncreaseOrDecreaseBelow);
			context.AddNode(this, node);

			var i = 0;

			foreach (var terminalGroup in TerminalGroups)
			{
				//Create a mapping between callback and VIRef since one does not exist in BD
				BaseType eventSourceType = terminalGroup.EventItem.Type; //Use EventItem for the type
				// First throws if no terminal is controlled by this item.
				Terminal oldTerminal = Terminals.First(t => t.Controller == terminalGroup.EventItem);
				RegisterEventSelectionTerminal newTerminal = node.RegisterEventSelectionTerminals.ElementAt(i);
				// If a group has no VI reference item, VIReferenceItem is null and this matches
				// only a terminal with a null controller; otherwise it throws.
				Terminal viRefItem = Terminals.First(t => t.Controller == terminalGroup.VIReferenceItem);
				NodeTerminal viRefTerminal = node.GetVIReferenceTerminal(i);

				//Set the type and update the UI
				ValriTor conversionType;
				// The placeholder type is set first so the terminal keeps a defined type when the
				// conversion below fails.
				conversionType = TypeConverter.GenericPlaceholderType;
				newTerminal.SelectedEventType = conversionType;

				//Create the type for the terminal using the provided Event Source type
				var terminalTypeResult = context.ClassicConverter.ConversionEntry.ConvertTypeAsync(eventSourceType);
				// Blocks on the async conversion through Result, which waits for it to finish on
				// this thread.
				if(terminalTypeResult.Result.Success && terminalTypeResult.Result.ConvertedType.HasMemberEvent())
				{
					// Picks the event whose user-defined name equals the source type's name. With
					// no match this is null, and that null becomes the selected type.
					conversionType = terminalTypeResult.Result.ConvertedType.GetEvents().FirstOrDefault(t => (t.GetUserDefinedName().Equals(eventSourceType.Name)));
					newTerminal.DataType = terminalTypeResult.Result.ConvertedType;
					newTerminal.SelectedEventType = conversionType;
				}
				else
				{
					// The placeholder type set earlier stays in place, and the terminals are still
					// mapped below.
					context.ErrorLog.LogMessage(ConversionMessageFactory.EventTypeNotSupported(eventSourceType.Name));
				}
				// i must advance once per group, even after a failure, so the group index stays in
				// step with the new node's terminals.
				i++;
				//Create mappings from the old to the new
				context.TerminalMapping.CreateTerminalMapping(oldTerminal, newTerminal);
				context.TerminalMapping.CreateTerminalMapping(viRefItem, viRefTerminal);
			}

			// All the work above runs synchronously, so an already-completed task is returned.
			return AsyncHelpers.CompletedTask;
		}
	}
}
