using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

// What the Web Forms graphs keep of their managers between requests and exchange with their client scripts
// (written new: declared nowhere in the tree; the members are those the XY, complex and digital graphs call).
// The zoom and pan history is kept in the view state, each entry as the ranges it gives back, with each axis
// named by its type and its index among the graph's X or Y axes; the axes' edit ranges are written for the client
// as elements of the keys GraphScripts names, and the ranges the client edits come back the same way.
namespace NationalInstruments.UI.WebForms.Internal
{
	internal static class GraphWebHelper
	{
		private const string InteractionHistoryKey = "InteractionHistory";
		private const char Separator = '|';

		/// <summary>The number of zooms and pans the graph can undo.</summary>
		public static int GetInteractionEntryCount(GraphManager manager)
		{
			return manager.InteractionHistoryCount;
		}

		public static void SaveViewState(GraphManager manager, ViewStateData data)
		{
			ArrayList xScales = new ArrayList();
			ArrayList yScales = new ArrayList();
			manager.GetInteractionScales(xScales, yScales);
			ArrayList entries = new ArrayList();
			foreach (InteractionStackEntry entry in manager.InteractionHistory)
			{
				ArrayList items = new ArrayList();
				foreach (InteractionStackEntryItem item in entry.List)
				{
					int index = xScales.IndexOf(item.ScaleElement);
					XYAxisType axisType = XYAxisType.X;
					if (index < 0)
					{
						index = yScales.IndexOf(item.ScaleElement);
						axisType = XYAxisType.Y;
					}
					if (index >= 0)
					{
						items.Add(ToString(new PersistedXYInteractionStackItem(axisType, index, item.Range)));
					}
				}
				entries.Add(items);
			}
			data.NonPropertyData[InteractionHistoryKey] = entries;
		}

		/// <summary>Gives the graph back the zoom and pan history saved with it; the saved entry is consumed.</summary>
		public static void LoadViewState(GraphManager manager, ViewStateData data)
		{
			ArrayList entries = data.NonPropertyData[InteractionHistoryKey] as ArrayList;
			if (entries == null)
			{
				return;
			}
			data.NonPropertyData.Remove(InteractionHistoryKey);
			ArrayList xScales = new ArrayList();
			ArrayList yScales = new ArrayList();
			manager.GetInteractionScales(xScales, yScales);
			manager.InteractionHistory.Clear();
			foreach (ArrayList items in entries)
			{
				ArrayList restored = new ArrayList();
				foreach (string text in items)
				{
					PersistedXYInteractionStackItem item = FromString(text);
					IList scales = item.AxisType == XYAxisType.X ? xScales : yScales;
					if (item.AxisIndex < scales.Count)
					{
						restored.Add(new InteractionStackEntryItem((ScaleElement)scales[item.AxisIndex], item.Range));
					}
				}
				manager.InteractionHistory.Add(new InteractionStackEntry(restored, GraphManager.VirtualPlotArea, GraphManager.VirtualPlotArea));
			}
		}

		/// <summary>Writes an element for each edit range of the graph's axes.</summary>
		public static void RenderEditRangesBehaviorData(XYGraphManager manager, XmlWriter xml)
		{
			xml.WriteStartElement(GraphScripts.EditRangesName);
			foreach (GraphEditRangeInfo info in GetEditRangeData(manager))
			{
				xml.WriteStartElement(GraphScripts.EditRangeName);
				xml.WriteAttributeString(GraphScripts.GraphPropertyKeys.AxisTypeKey, info.AxisType.ToString());
				xml.WriteAttributeString(GraphScripts.GraphPropertyKeys.IndexKey, XmlConvert.ToString(info.Index));
				xml.WriteAttributeString(GraphScripts.GraphPropertyKeys.BoundsKey, WebControlHelper.RectangleToString(info.Bounds));
				xml.WriteAttributeString(GraphScripts.GraphPropertyKeys.EditRangeValueKey, info.EditRangeValue.ToString());
				xml.WriteAttributeString(GraphScripts.GraphPropertyKeys.FontKey, WebControlHelper.FontToCss(info.Font));
				xml.WriteAttributeString(GraphScripts.GraphPropertyKeys.FormattedLabelKey, info.FormattedLabel);
				xml.WriteAttributeString(GraphScripts.GraphPropertyKeys.ValueKey, XmlConvert.ToString(info.Value));
				xml.WriteEndElement();
			}
			xml.WriteEndElement();
		}

		/// <summary>Sets the end of an axis range that the client edited: the axis, the label typed, the value it replaces and which end it is.</summary>
		public static void HandleUpdateRangeInteractionEntry(XYGraphManager manager, XmlElement element)
		{
			XYAxisType axisType = (XYAxisType)Enum.Parse(typeof(XYAxisType), element.GetAttribute(GraphScripts.GraphEditRangeKeys.AxisTypeKey));
			int index = XmlConvert.ToInt32(element.GetAttribute(GraphScripts.GraphEditRangeKeys.IndexKey));
			string newLabel = element.GetAttribute(GraphScripts.GraphEditRangeKeys.NewLabelKey);
			double oldValue = XmlConvert.ToDouble(element.GetAttribute(GraphScripts.GraphEditRangeKeys.OldValueKey));
			EditRangeValue editRangeValue = (EditRangeValue)Enum.Parse(typeof(EditRangeValue), element.GetAttribute(GraphScripts.GraphEditRangeKeys.EditRangeValueKey));
			if (axisType == XYAxisType.X && index < manager.XInnerAxisElementCollection.Count)
			{
				((XAxisElement)manager.XInnerAxisElementCollection[index]).InnerAxisBottom.UpdateRange(newLabel, oldValue, editRangeValue);
			}
			else if (axisType == XYAxisType.Y && index < manager.YInnerAxisElementCollection.Count)
			{
				((YAxisElement)manager.YInnerAxisElementCollection[index]).InnerAxisLeft.UpdateRange(newLabel, oldValue, editRangeValue);
			}
		}

		private static GraphEditRangeInfoCollection GetEditRangeData(XYGraphManager manager)
		{
			GraphEditRangeInfoCollection infos = new GraphEditRangeInfoCollection();
			for (int i = 0; i < manager.XInnerAxisElementCollection.Count; i++)
			{
				XAxisElement axis = (XAxisElement)manager.XInnerAxisElementCollection[i];
				infos.AddRange(axis.InnerAxisTop.GetEditRangeData(i));
				infos.AddRange(axis.InnerAxisBottom.GetEditRangeData(i));
			}
			for (int i = 0; i < manager.YInnerAxisElementCollection.Count; i++)
			{
				YAxisElement axis = (YAxisElement)manager.YInnerAxisElementCollection[i];
				infos.AddRange(axis.InnerAxisLeft.GetEditRangeData(i));
				infos.AddRange(axis.InnerAxisRight.GetEditRangeData(i));
			}
			return infos;
		}

		private static string ToString(PersistedXYInteractionStackItem item)
		{
			return item.AxisType.ToString() + Separator + item.AxisIndex.ToString(CultureInfo.InvariantCulture) + Separator
				+ TypeDescriptor.GetConverter(typeof(Range)).ConvertToInvariantString(item.Range);
		}

		private static PersistedXYInteractionStackItem FromString(string text)
		{
			string[] parts = text.Split(new char[] { Separator }, 3);
			return new PersistedXYInteractionStackItem(
				(XYAxisType)Enum.Parse(typeof(XYAxisType), parts[0]),
				int.Parse(parts[1], CultureInfo.InvariantCulture),
				(Range)TypeDescriptor.GetConverter(typeof(Range)).ConvertFromInvariantString(parts[2]));
		}
	}
}
