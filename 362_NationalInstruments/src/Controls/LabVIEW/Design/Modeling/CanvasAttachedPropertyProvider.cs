/*
 * Reports which attached properties an element may carry, based on its parent's type. Children of
 * a Canvas get Canvas.Top and Canvas.Left, and children of any Panel get Canvas.ZIndex. An element
 * whose parent is not a XamlElement yields nothing.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
	/// <summary>
	/// Provides the supported attached properties for Canvas.
	/// </summary>
	[Export(typeof(IAttachedPropertyProvider))]
	public class CanvasAttachedPropertyProvider : IAttachedPropertyProvider
	{
		/// <summary>
		/// Each reflection lookup runs once, on first use, and the FieldInfo is shared by every
		/// later call.
		/// </summary>
		private static readonly System.Lazy<FieldInfo> _top = new System.Lazy<FieldInfo>(() => typeof(Canvas).GetField("TopProperty"));
		private static readonly System.Lazy<FieldInfo> _left = new System.Lazy<FieldInfo>(() => typeof(Canvas).GetField("LeftProperty"));
		private static readonly System.Lazy<FieldInfo> _zIndex = new System.Lazy<FieldInfo>(() => typeof(Canvas).GetField("ZIndexProperty"));

		#region IAttachedPropertyProvider Members

		/// <inheritDoc/>
		public IEnumerable<FieldInfo> GetAttachedProperties(XamlElement element)
		{
			XamlElement parent = element.Parent as XamlElement;
			if (parent != null)
			{
				if (typeof(Canvas).IsAssignableFrom(parent.ReflectedType))
				{
					yield return _top.Value;
					yield return _left.Value;
				}

				// This is a separate check, not an else: a Canvas is itself a Panel, so a Canvas
				// child receives all three properties.
				if (typeof(Panel).IsAssignableFrom(parent.ReflectedType))
				{
					yield return _zIndex.Value;
				}
			}
		}

		#endregion
	}
}
