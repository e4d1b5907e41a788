using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// UITypeEditor for Annotation's ArrowStyle.
	/// </summary>
	internal class AnnotationArrowStyleEditor : ArrowStyleEditor
	{
		#region Hooks for Subclasses

		/// <summary>
		/// Gets the color used to draw the background.
		/// </summary>
		/// <value>The color used to draw the background.</value>
		protected override Color BackColor
		{
			get
			{
				Color backColor = base.BackColor;
				// The plot area colour is used only when the annotation's owner is an IGraph;
				// otherwise the base background stays.
				Annotation bindableArrow = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
				if(null != bindableArrow)
				{
					IGraph graph = (bindableArrow.Owner as IGraph);
					if(null != graph)
					{
						backColor = graph.PlotAreaColor;
					}
				}
				return backColor;
			}
		}

		/// <summary>
		/// Gets the color for the fore color.
		/// </summary>
		/// <value>The color to draw with.</value>
		protected override Color ForeColor 
		{ 
			get
			{
				Color foreColor = base.ForeColor;
				// As in BackColor, the annotation is looked up by type on Instance.
				Annotation bindableArrow = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
				if(null != bindableArrow)
				{
					foreColor = bindableArrow.ArrowColor;
				}
				return foreColor;
			}
		}
		#endregion
	}
}
