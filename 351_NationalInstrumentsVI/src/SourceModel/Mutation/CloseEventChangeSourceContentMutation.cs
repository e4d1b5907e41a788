/*
 * Upgrades Closed and Closing event cases that still name the panel as their source. MutateForward
 * makes one pass over the EventStructure.EventCase descendants. For each matching attached event,
 * it sets SourceContent to the Id of the document's single PanelExecutionWindow and renames the
 * source to Window. It also gives the case's event data the property order Time, Index, Window
 * Reference. MutateBackward is not supported.
 */
namespace NationalInstruments.VI.SourceModel.Mutation
{
	using System;
	using System.Linq;
	using System.Xml.Linq;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.PanelCommon.SourceModel;

	/// <summary>
	/// The next phase of the upgrade architecture for the Close/Closing Event/Event Case:
	///     * Update the SourceName attribute to say Window instead of Panel (phase 1)
	///     * Update the SourceContent attribute to use the window reference terminal (phase 2)
	/// </summary>
	internal class CloseEventChangeSourceContentMutation : IXmlMutation
	{
		private static readonly XName _eventCaseXName = XName.Get("EventStructure.EventCase", "http://www.ni.com/LabVIEW.VI");
		private static readonly XName _attachedEventXName = XName.Get("EventStructure.AttachedEvent", "http://www.ni.com/LabVIEW.VI");
		/// <summary>
		/// The window is looked up across the whole root, not inside the case, so every matching
		/// case points at the same window element.
		/// </summary>
		private static readonly XName _windowXName = XName.Get("PanelExecutionWindow", "http://www.ni.com/LabVIEW.VI");
		private static readonly XName _eventDataXName = XName.Get("EventStructure.EventData", "http://www.ni.com/LabVIEW.VI");

		public CloseEventChangeSourceContentMutation(Version version, DateTime dateAdded)
		{
			this.Version = version;
			this.DateAdded = dateAdded;
		}

		public MutationAttributes Attributes => MutationAttributes.DoesNotSupportSourceFileSaving;

		public Version Version { get; }

		public DateTime DateAdded { get; }

		public bool MutateForward(ref XElement rootElement, out System.Collections.Generic.IDictionary<string, Version> addedNamespaces)
		{
			var result = false;
			addedNamespaces = null;

			foreach (var eventCase in rootElement.Descendants(_eventCaseXName))
			{
				var attachedEvent = eventCase.Element(_attachedEventXName);
				if (attachedEvent != null)
				{
					var eventIdAttribute = attachedEvent.Attribute("EventId");
					var sourceNameAttribute = attachedEvent.Attribute("SourceName");
					// The null-conditional reads make a missing EventId or SourceName compare as
					// null, so such events are skipped instead of throwing.
					if (eventIdAttribute?.Value == ClosedDiagramEvent.ClosedEventId
						|| eventIdAttribute?.Value == ClosingDiagramEvent.ClosingEventId)
					{
						// Only "Panel" sources are rewritten, and after the rename the value is
						// "Window", so a second run finds nothing and returns false.
						if (sourceNameAttribute?.Value == "Panel")
						{
							// Single throws unless the document holds exactly one
							// PanelExecutionWindow, and that window must carry an Id attribute.
							var windowIdAttribute = rootElement.Descendants(_windowXName).Single().Attribute("Id");
							attachedEvent.SetAttributeValue("SourceContent", windowIdAttribute.Value);
							attachedEvent.SetAttributeValue("SourceName", "Window");

							var eventData = eventCase.Element(_eventDataXName);
							eventData.SetAttributeValue("PropertyPathsInSemanticOrder", "Time,Index,Window Reference");
							result = true;
						}
					}
				}
			}

			return result;
		}

		public bool MutateBackward(ref XElement rootElement, out System.Collections.Generic.IDictionary<string, Version> addedNamespaces)
		{
			throw new NotSupportedException();
		}
	}
}
