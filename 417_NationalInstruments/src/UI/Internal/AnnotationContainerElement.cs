#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.Restricted;

#endregion

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents a collection of annotation elements in the control element tree.
	/// </summary>
	internal class AnnotationContainerElement : ContainerElement
	{
		/// <summary>
		/// Initializes a new instance of the AnnotationContainerElement class.
		/// </summary>
		public AnnotationContainerElement()
			: this(null)
		{
		}

		/// <inheritdoc />
		public AnnotationContainerElement(object obj)
			: this(NationalInstruments.Restricted.ControlElement.Empty, obj)
		{
		}

		/// <inheritdoc />
		public AnnotationContainerElement(NationalInstruments.Restricted.ControlElement parent, object obj)
			: base(parent, obj)
		{
			// Sets DrawPhases with events locked, so setting it during construction raises no
			// change events.
			using (NationalInstruments.UI.Internal.GenericScope.CreateEventLockScope(this.Events))
			{
				// Only the Foreground and Children phases are drawn for this container.
				this.DrawPhases = DrawPhases.Foreground | DrawPhases.Children;

			}
		}

		/// <inheritdoc />
		protected override NationalInstruments.Restricted.ControlElement CreateClone()
		{
			// The clone starts with a null object; CopyTo copies no state beyond what the base
			// class copies.
			return new AnnotationContainerElement();
		}

		/// <inheritdoc />
		protected override void CopyTo(NationalInstruments.Restricted.ControlElement clone)
		{
			base.CopyTo(clone);
		}

		/// <inheritdoc />
		protected override NationalInstruments.Restricted.ControlElementCollection CreateChildrenCollection()
		{
			return new ControlSubObjectCollection();
		}

		/// <summary>
		/// When the layout of a contained annotation changes, stretches it to cover
		/// the entire element, or empties its bounds when it is hidden.
		/// </summary>
		protected override void BubbleLayoutChanged(object sender, System.EventArgs e)
		{
			// Only AnnotationElement senders are resized; all other children are ignored here.
			AnnotationElement annotation = sender as AnnotationElement;
			if (annotation != null)
			{
				if (!annotation.Visible)
				{
					// A hidden annotation gets empty bounds, and it gets the full container bounds
					// again when it becomes visible.
					annotation.Bounds = System.Drawing.Rectangle.Empty;
				}
				else
				{
					annotation.Bounds = this.Bounds;
				}
			}
		}
		
		/// <summary>
		/// Draws each child AnnotationElement before the plots are drawn.
		/// </summary>
		/// <param name="args">The arguments that are used to draw the component.</param>
		public void DrawBeforePlot(ComponentDrawArgsInternal args)
		{
			int childrenCount = this.Children.Count;		
			AnnotationElement element;
			NationalInstruments.Restricted.GraphicsScope graphicsScope = null;
			for (int i = 0; i < childrenCount; i++)
			{
				// Assumes every child is an AnnotationElement; any other child gives null and then
				// throws on the next access.
				element = this.Children[i] as AnnotationElement;
				try
				{		
					// A clip region is set only when the annotation's bounds differ from the
					// container's, which avoids an extra clip for the common full-size case.
					if (element.Bounds != this.Bounds)
					{
						graphicsScope = NationalInstruments.Restricted.GraphicsScope.CreateClipScope(args.Graphics, element.Bounds);
					}
					element.DrawBeforePlot(new ComponentDrawArgsInternal(args.Graphics, element.Bounds));
				}
				finally
				{					
					// The clip scope is disposed and cleared on every iteration, so one child's
					// clip never carries over to the next, even after an exception.
					if (graphicsScope != null)
					{
						graphicsScope.Dispose();
						graphicsScope = null;
					}
				}
			}			
		}
	}
}
