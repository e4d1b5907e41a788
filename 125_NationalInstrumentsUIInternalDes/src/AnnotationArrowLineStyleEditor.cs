using System.Drawing;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Line style editor that draws with an annotation's arrow color.
	/// </summary>
	internal class AnnotationArrowLineStyleEditor : LineStyleEditor
	{
		/// <summary>
		/// Gets the line color.
		/// </summary>
		/// <value>The line color.</value>
		protected override Color LineColor
		{
			get
			{
				Color value = base.LineColor;
				// GetInstanceOfType finds an Annotation even when Instance holds something other
				// than a single annotation; if none is found, the base colour is kept.
				Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
				if(null != annotation)
				{
					value = annotation.ArrowColor;
				}
				return value;
			}
		}
	}
}
