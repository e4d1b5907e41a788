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
	/// <summary>
	/// Splits the timing source border node on each side of a timed loop into itself plus a new
	/// timing-error border node. Right-side timing source and execution-system nodes are dropped,
	/// and wires on the old error terminal move to the new node.
	/// </summary>
	internal class TimedLoopTimingErrorMutation : IXmlMutation
	{
		private readonly Version _version;

		private readonly DateTime _dateAdded;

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
			// Clears the Id cache so each run rescans the document it is given.
			_allIds = null;
			bool result = false;
			List<XElement> list = new List<XElement>();
			XName xName = XName.Get("TimedLoop", "http://www.ni.com/LabVIEW.VI");
			XName xName2 = XName.Get("TimingSourceBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName xName3 = XName.Get("TimingStatisticsBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName xName4 = XName.Get("ExecutionSystemBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName xName5 = XName.Get("LeftTimingSourceBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName xName6 = XName.Get("LeftTimingStatisticsBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName xName7 = XName.Get("LeftExecutionSystemBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName xName8 = XName.Get("LeftTimingErrorBorderNode", "http://www.ni.com/LabVIEW.VI");
			XName xName9 = XName.Get("RightTimingErrorBorderNode", "http://www.ni.com/LabVIEW.VI");
			foreach (XElement item in rootElement.Descendants(xName))
			{
				foreach (XElement item2 in item.Elements())
				{
					// The checks run in sequence on the same element. A node renamed by an earlier
					// check no longer matches a later one.
					if (item2.Name == xName2 && item2.Attribute("Docking").Value == "Left")
					{
						result = true;
						item2.Name = xName5;
						XElement xElement = new XElement(xName8);
						UpdateTimingSourceAndTimingErrorBounds(item2, xElement);
						string text = GenerateNewId(rootElement).ToString(CultureInfo.InvariantCulture);
						xElement.SetAttributeValue("Docking", "Left");
						xElement.SetAttributeValue("Id", text);
						string oldId = item2.Attribute("Id").Value;
						// Left-side rewiring searches only the loop's parent, while the right side
						// below searches the whole root.
						UpdateWireTerminalsToNewID(item.Parent, oldId, text, "error");
						item.Add(xElement);
					}
					if (item2.Name == xName2 && item2.Attribute("Docking").Value == "Right")
					{
						result = true;
						XElement xElement2 = new XElement(xName9);
						UpdateTimingSourceAndTimingErrorBounds(item2, xElement2);
						string text2 = GenerateNewId(rootElement).ToString(CultureInfo.InvariantCulture);
						xElement2.SetAttributeValue("Docking", "Right");
						xElement2.SetAttributeValue("Id", text2);
						string oldId2 = item2.Attribute("Id").Value;
						UpdateWireTerminalsToNewID(rootElement, oldId2, text2, "error");
						item.Add(xElement2);
						// Removal is deferred until after the loops, because removing a child
						// while Elements() is being enumerated would break the iteration.
						list.Add(item2);
					}
					if (item2.Name == xName3 && item2.Attribute("Docking").Value == "Left")
					{
						result = true;
						item2.Name = xName6;
						string assertValue = item2.Attribute("Id").Value;
						// Left statistics terminals get an "_out" suffix on every wire joint that
						// names this node.
						ChangeTerminalNames(item, assertValue);
					}
					if (item2.Name == xName4 && item2.Attribute("Docking").Value == "Left")
					{
						result = true;
						item2.Name = xName7;
					}
					if (item2.Name == xName4 && item2.Attribute("Docking").Value == "Right")
					{
						result = true;
						list.Add(item2);
					}
				}
			}
			foreach (XElement item3 in list)
			{
				item3.Remove();
			}
			return result;
		}

		/// <summary>
		/// Takes the bottom 10 units of the source node for the new error node. For example, "0 0
		/// 20 40" becomes a source of "0 0 20 30" and an error node of "0 30 20 10".
		/// </summary>
		private static void UpdateTimingSourceAndTimingErrorBounds(XElement timingSource, XElement timingError)
		{
			SMRect sMRect = SMRect.Parse(timingSource.Attribute("Bounds").Value);
			sMRect.Height -= 10f;
			SMRect sMRect2 = new SMRect(sMRect);
			sMRect2.Y = sMRect.Bottom;
			sMRect2.Height = 10f;
			timingSource.SetAttributeValue("Bounds", ConvertToBoundsString(sMRect));
			timingError.SetAttributeValue("Bounds", ConvertToBoundsString(sMRect2));
		}

		private static string ConvertToBoundsString(SMRect bounds)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", FloatToXmlString(bounds.Left), FloatToXmlString(bounds.Top), FloatToXmlString(bounds.Width), FloatToXmlString(bounds.Height));
			return stringBuilder.ToString();
		}

		private static string FloatToXmlString(float number)
		{
			// "R" round-trips the float and the invariant culture keeps '.' as the decimal mark,
			// so reparsing gives the same value.
			return number.ToString("R", CultureInfo.InvariantCulture);
		}

		private static void ChangeTerminalNames(XElement element, string id)
		{
			XName xName = XName.Get("Wire", "http://www.ni.com/PlatformFramework");
			foreach (XElement item in element.Descendants(xName))
			{
				XAttribute xAttribute = item.Attribute("Joints");
				if (xAttribute == null)
				{
					continue;
				}
				string value = xAttribute.Value;
				string text = string.Format(CultureInfo.InvariantCulture, "({0}:", id);
				if (value.Contains(text))
				{
					// Takes the terminal name between "(id:" and the next ')' in the first match.
					// It then replaces every occurrence of that text in the joints string, not
					// just this one.
					int num = value.IndexOf(text, StringComparison.Ordinal) + text.Length;
					int num2 = value.IndexOf(')', num);
					string text2 = value.Substring(num, num2 - num);
					string value2 = value.Replace(text2, string.Format(CultureInfo.InvariantCulture, "{0}_out", text2));
					item.SetAttributeValue("Joints", value2);
				}
			}
		}

		private static void UpdateWireTerminalsToNewID(XElement rootElement, string oldId, string newId, string terminalNameStartsWith)
		{
			XName xName = XName.Get("Wire", "http://www.ni.com/PlatformFramework");
			foreach (XElement item in rootElement.Descendants(xName))
			{
				XAttribute xAttribute = item.Attribute("Joints");
				if (xAttribute == null)
				{
					continue;
				}
				string value = xAttribute.Value;
				// Matches by prefix, so every terminal on the old Id that starts with the given
				// name moves to the new Id.
				string text = string.Format(CultureInfo.InvariantCulture, "({0}:{1}", oldId, terminalNameStartsWith);
				string text2 = string.Format(CultureInfo.InvariantCulture, "({0}:{1}", newId, terminalNameStartsWith);
				if (value.Contains(text))
				{
					string value2 = value.Replace(text, text2);
					item.SetAttributeValue("Joints", value2);
				}
			}
		}

		/// <summary>
		/// The new Id is one more than the largest integer Id seen so far, or 0 if there is none.
		/// It is recorded so that later calls in the same run never repeat it.
		/// </summary>
		private int GenerateNewId(XElement rootElement)
		{
			if (_allIds == null)
			{
				_allIds = new List<int>();
				foreach (XElement item in rootElement.Descendants())
				{
					XAttribute xAttribute = item.Attribute("Id");
					if (xAttribute != null && !string.IsNullOrEmpty(xAttribute.Value) && int.TryParse(xAttribute.Value, out int result))
					{
						_allIds.Add(result);
					}
				}
			}
			int num = _allIds.MaxOrDefault(-1) + 1;
			_allIds.Add(num);
			return num;
		}

		public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			throw new NotSupportedException();
		}
	}
}
