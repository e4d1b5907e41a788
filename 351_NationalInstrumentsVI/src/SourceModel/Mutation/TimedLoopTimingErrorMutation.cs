/*
 * Splits timing-error terminals out of timed-loop border nodes. For each TimedLoop, MutateForward
 * walks its direct children. A left TimingSourceBorderNode is renamed and gains a new
 * LeftTimingErrorBorderNode cut from the bottom 10 units of its bounds, and wires on its "error…"
 * terminals move to the new Id. A right TimingSourceBorderNode gives way to a new
 * RightTimingErrorBorderNode. Left statistics and execution-system nodes are renamed, and right
 * execution-system nodes are dropped. New Ids come from GenerateNewId, which caches every integer
 * Id in _allIds on first use, and removals wait until the walk ends.
 */
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
namespace NationalInstruments.VI.SourceModel.Mutation
{
	internal class TimedLoopTimingErrorMutation : IXmlMutation
	{
		private readonly Version _version;

		private readonly DateTime _dateAdded;

		/// <summary>
		/// Integer Id values found in the document plus every Id GenerateNewId has handed out. Null
		/// means it has not been built yet for the current call.
		/// </summary>
		private List<int> _allIds;

		public MutationAttributes Attributes => MutationAttributes.Ignores | MutationAttributes.KnowsLinkage;

		public Version Version => _version;

		public DateTime DateAdded => _dateAdded;

		public TimedLoopTimingErrorMutation(Version version, DateTime dateAdded)
		{
			this._version = version;
			this._dateAdded = dateAdded;
		}

		public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			addedNamespaces = null;
			// Cleared so GenerateNewId rescans the tree given to this call instead of reusing Ids
			// from an earlier document.
			_allIds = null;
			bool result = false;
			// Removal is deferred because removing the current element from the lazily enumerated
			// Elements() sequence would stop the walk over its siblings.
			List<XElement> nodesToRemove = new List<XElement>();
			XName timedLoopName = XName.Get("TimedLoop", "http://www.ni.com/LabVIEW.VI");
			XName timingSourceName = XName.Get("TimingSourceBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName timingStatisticsName = XName.Get("TimingStatisticsBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName executionSystemName = XName.Get("ExecutionSystemBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName leftTimingSourceName = XName.Get("LeftTimingSourceBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName leftTimingStatisticsName = XName.Get("LeftTimingStatisticsBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName leftExecutionSystemName = XName.Get("LeftExecutionSystemBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName leftTimingErrorName = XName.Get("LeftTimingErrorBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName rightTimingErrorName = XName.Get("RightTimingErrorBorderNode", "http://www.ni.com/LabVIEW.VI");
			foreach (XElement timedLoop in rootElement.Descendants(timedLoopName))
			{
				foreach (XElement borderNode in timedLoop.Elements())
				{
					// A matching node must carry a Docking attribute; && keeps the attribute read
					// from running for other names.
					if (borderNode.Name == timingSourceName && borderNode.Attribute("Docking").Value == "Left")
					{
						result = true;
						borderNode.Name = leftTimingSourceName;
						XElement leftTimingError = new XElement(leftTimingErrorName);
						// The source keeps the upper part of its old rectangle, and the new error
						// node takes the 10-unit strip below it.
						UpdateTimingSourceAndTimingErrorBounds(borderNode, leftTimingError);
						string leftErrorId = GenerateNewId(rootElement).ToString(CultureInfo.InvariantCulture);
						leftTimingError.SetAttributeValue("Docking", "Left");
						leftTimingError.SetAttributeValue("Id", leftErrorId);
						string oldId = borderNode.Attribute("Id").Value;
						// Moves only terminals whose names start with "error" from the old node Id
						// to the new one, searching wires under the loop's parent element.
						UpdateWireTerminalsToNewID(timedLoop.Parent, oldId, leftErrorId, "error");
						timedLoop.Add(leftTimingError);
					}
					// These checks are separate ifs, but each node matches at most one. For
					// example, the left branch above renames the node, so it no longer equals
					// timingSourceName here.
					if (borderNode.Name == timingSourceName && borderNode.Attribute("Docking").Value == "Right")
					{
						result = true;
						XElement rightTimingError = new XElement(rightTimingErrorName);
						UpdateTimingSourceAndTimingErrorBounds(borderNode, rightTimingError);
						string rightErrorId = GenerateNewId(rootElement).ToString(CultureInfo.InvariantCulture);
						rightTimingError.SetAttributeValue("Docking", "Right");
						rightTimingError.SetAttributeValue("Id", rightErrorId);
						string rightOldId = borderNode.Attribute("Id").Value;
						// For the right side the wire search covers the whole document rather than
						// the loop's parent.
						UpdateWireTerminalsToNewID(rootElement, rightOldId, rightErrorId, "error");
						timedLoop.Add(rightTimingError);
						// The original right timing source is removed after the walk; its error
						// wires already point at rightErrorId.
						nodesToRemove.Add(borderNode);
					}
					if (borderNode.Name == timingStatisticsName && borderNode.Attribute("Docking").Value == "Left")
					{
						result = true;
						borderNode.Name = leftTimingStatisticsName;
						string assertValue = borderNode.Attribute("Id").Value;
						// Appends "_out" to the terminal name used by wires joined to this
						// statistics node inside the loop.
						ChangeTerminalNames(timedLoop, assertValue);
					}
					if (borderNode.Name == executionSystemName && borderNode.Attribute("Docking").Value == "Left")
					{
						result = true;
						borderNode.Name = leftExecutionSystemName;
					}
					if (borderNode.Name == executionSystemName && borderNode.Attribute("Docking").Value == "Right")
					{
						result = true;
						// Dropped without any wire changes.
						nodesToRemove.Add(borderNode);
					}
				}
			}
			foreach (XElement node in nodesToRemove)
			{
				node.Remove();
			}
			return result;
		}

		/// <summary>
		/// Requires a Bounds attribute on timingSource. For example, a source 40 high becomes 30
		/// high, and the error node starts at the source's new Bottom with height 10, keeping the
		/// source's remaining fields.
		/// </summary>
		private static void UpdateTimingSourceAndTimingErrorBounds(XElement timingSource, XElement timingError)
		{
			SMRect sourceBounds = SMRect.Parse(timingSource.Attribute("Bounds").Value);
			sourceBounds.Height -= 10f;
			SMRect errorBounds = new SMRect(sourceBounds);
			errorBounds.Y = sourceBounds.Bottom;
			errorBounds.Height = 10f;
			timingSource.SetAttributeValue("Bounds", ConvertToBoundsString(sourceBounds));
			timingError.SetAttributeValue("Bounds", ConvertToBoundsString(errorBounds));
		}

		/// <summary>
		/// Writes Left Top Width Height, space-separated in invariant culture, which is the
		/// four-field form the Bounds attribute holds.
		/// </summary>
		private static string ConvertToBoundsString(SMRect bounds)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", FloatToXmlString(bounds.Left), FloatToXmlString(bounds.Top), FloatToXmlString(bounds.Width), FloatToXmlString(bounds.Height));
			return stringBuilder.ToString();
		}

		private static string FloatToXmlString(float number)
		{
			// The "R" round-trip format keeps enough digits that parsing the text gives back the
			// same float, for example 12.5f becomes "12.5".
			return number.ToString("R", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// For each Wire under element, the first "(id:" in Joints marks a terminal name ending at
		/// the next ')'. With id "12", "(12:period)" becomes "(12:period_out)". Replace changes
		/// every occurrence of that name text anywhere in the Joints string.
		/// </summary>
		private static void ChangeTerminalNames(XElement element, string id)
		{
			XName wireName = XName.Get("Wire", "http://www.ni.com/PlatformFramework");
			foreach (XElement wire in element.Descendants(wireName))
			{
				XAttribute xAttribute = wire.Attribute("Joints");
				if (xAttribute == null)
				{
					continue;
				}
				string joints = xAttribute.Value;
				string prefix = string.Format(CultureInfo.InvariantCulture, "({0}:", id);
				if (joints.Contains(prefix))
				{
					int nameStart = joints.IndexOf(prefix, StringComparison.Ordinal) + prefix.Length;
					int nameEnd = joints.IndexOf(')', nameStart);
					string terminalName = joints.Substring(nameStart, nameEnd - nameStart);
					string newJoints = joints.Replace(terminalName, string.Format(CultureInfo.InvariantCulture, "{0}_out", terminalName));
					wire.SetAttributeValue("Joints", newJoints);
				}
			}
		}

		/// <summary>
		/// The prefix includes "(" and the terminal-name start, so with oldId "7" and newId "42",
		/// "(7:error in)" becomes "(42:error in)". Other terminals of node 7 and nodes such as
		/// "(17:" are left alone.
		/// </summary>
		private static void UpdateWireTerminalsToNewID(XElement rootElement, string oldId, string newId, string terminalNameStartsWith)
		{
			XName wireName = XName.Get("Wire", "http://www.ni.com/PlatformFramework");
			foreach (XElement wire in rootElement.Descendants(wireName))
			{
				XAttribute xAttribute = wire.Attribute("Joints");
				if (xAttribute == null)
				{
					continue;
				}
				string joints = xAttribute.Value;
				string oldPrefix = string.Format(CultureInfo.InvariantCulture, "({0}:{1}", oldId, terminalNameStartsWith);
				string newPrefix = string.Format(CultureInfo.InvariantCulture, "({0}:{1}", newId, terminalNameStartsWith);
				if (joints.Contains(oldPrefix))
				{
					string newJoints = joints.Replace(oldPrefix, newPrefix);
					wire.SetAttributeValue("Joints", newJoints);
				}
			}
		}

		/// <summary>
		/// Scans the document once per MutateForward call and then hands out ascending values. With
		/// Ids 3, 8 and 5 present, calls return 9, then 10. Id values that are empty or not
		/// integers are ignored.
		/// </summary>
		private int GenerateNewId(XElement rootElement)
		{
			if (_allIds == null)
			{
				_allIds = new List<int>();
				foreach (XElement element in rootElement.Descendants())
				{
					XAttribute xAttribute = element.Attribute("Id");
					if (xAttribute != null && !string.IsNullOrEmpty(xAttribute.Value) && int.TryParse(xAttribute.Value, out int result))
					{
						_allIds.Add(result);
					}
				}
			}
			int newId = _allIds.MaxOrDefault(-1) + 1;
			_allIds.Add(newId);
			return newId;
		}

		public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			throw new NotSupportedException();
		}
	}
}
