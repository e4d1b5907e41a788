using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents the main container for objects on the graph window.
	/// This control reside in XYGraphElement's Children collection (which will allow
	/// xygraph to be the parent of this control).
	/// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal abstract class AxisManager : ControlElement
	{
		#region Static Initializers
			
		protected const int DefaultDeviceDomainRange = 0;
		//default axispadding; this should equal 2 always
		protected const int AxisPadding = 2;
		const int DefaultBoundsInset = 0;

		#endregion //static initializers

		int boundsInset_;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="AxisManager"/> class with default settings.
		/// </summary>
		protected AxisManager()
		{
			DrawPhases = 
                DrawPhases.Children;
			boundsInset_ = DefaultBoundsInset;
		}
		#endregion //Constructor

		#region Public Methods

		#region Activation

		public GraphEditRangeInfoCollection GetEditRangeData()
		{
			GraphEditRangeInfoCollection editRangeInfo = new GraphEditRangeInfoCollection();

			int index = 0;
			foreach (ControlElement controlElement in Children)
			{
				InnerAxisElement axis = controlElement as InnerAxisElement;
				// Every child must be an InnerAxisElement, because a failed cast gives null and
				// the call after it throws. The index passed is the axis's position in Children.
				GraphEditRangeInfoCollection newEditRangeInfo = axis.GetEditRangeData(index);
				editRangeInfo.AddRange(newEditRangeInfo);
				index++;
			}

			return editRangeInfo;
		}

		#endregion

		/// <summary>Gets or sets a number of pixels the bounds of the axes are inset from the plot region.</summary>
		public int BoundsInset
		{
			get	{ return boundsInset_;	}
			set { boundsInset_ = value;	}
		}

		/// <summary>performs the layout action.</summary>
		/// <param name="layoutArgs">the object which holds the custom arguments that are used during layout</param>
		internal override void Layout(LayoutArgs layoutArgs)
		{
            base.Layout(layoutArgs);

			//Lay out the children
			foreach (ControlElement controlElement in Children)
			{
				InnerAxisElement axis = controlElement as InnerAxisElement;
				// The flag is set before Layout, so that a change in label width during this pass
				// does not ask for another layout.
				axis.IsLayingOut = true;
                axis.Layout(layoutArgs);
			}
		}

		public void UpdateGridInfo(GridDataStore gridDataStore)
		{
			foreach(ControlElement controlElement in Children)
			{
				InnerAxisElement axis = controlElement as InnerAxisElement;
                axis.UpdateGridInfo(gridDataStore);
			}
		}

		public OriginLineDrawingInfo[] GetOriginLineDrawingInfo()
		{
			ArrayList originLineInfoList = new ArrayList(Children.Count);
			foreach(ControlElement controlElement in Children)
			{
				InnerAxisElement axis = controlElement as InnerAxisElement;
				OriginLineDrawingInfo originLineInfo = axis.GetOriginLineDrawingInfo();
                // Only visible origin lines are returned. A null result from an axis is skipped.
                if (originLineInfo != null && originLineInfo.OriginLineVisible)
				    originLineInfoList.Add(originLineInfo);
			}

		    return (OriginLineDrawingInfo[])originLineInfoList.ToArray(typeof(OriginLineDrawingInfo));
		}

	    #endregion // Public Methods

        #region Protected Methods

        /// <summary>
        /// Creates the collection that holds the axes of this <see cref="AxisManager"/>.
        /// </summary>
        protected override NationalInstruments.Restricted.ControlElementCollection CreateChildrenCollection()
		{
            return new ControlSubObjectCollection();
		}

        /// <summary>
        /// Returns null; this object is not cloned.
        /// </summary>
        /// <returns></returns>
        protected override ControlElement CreateClone()
		{
			// Returning null means the manager is not copied when its parent is cloned.
			return null;
		}

		public void SetDeviceDomain(double start, double end)
		{
			foreach(ControlElement controlElement in Children)
			{
				InnerAxisElement axis = controlElement as InnerAxisElement;
				// Inverted axes get the start and end swapped, so that higher values run the other
				// way across the same pixels.
				if(!axis.Container.Inverted)
				{
					axis.Container.SetDeviceDomain(start, end);
				}
				else
				{
					axis.Container.SetDeviceDomain(end,start);
				}
			}
		}

		/// <summary>
		/// Finds the axis at a particular location.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public ControlElement GetAxisAt(int x, int y)
		{			
			ControlElement retVal = this.HitTest(new Point(x, y));
			return retVal;
		}

		/// <summary>
		/// Sets the Children ControlElements' thickness based on their preferred size.
		/// </summary>
		/// <param name="layoutArgs"></param>
		public void SetChildrenThickness(LayoutArgs layoutArgs)
		{
			foreach(ControlElement controlElement in Children)
			{
				InnerAxisElement axis = controlElement as InnerAxisElement;
				Size preferredSize = axis.GetPreferredSize(layoutArgs);
				// Only the size is set here. The location stays at 0,0 until the axes are placed
				// later.
				axis.Bounds = new Rectangle(new Point(0,0), preferredSize);
			}
		}
		#endregion
	}
}
