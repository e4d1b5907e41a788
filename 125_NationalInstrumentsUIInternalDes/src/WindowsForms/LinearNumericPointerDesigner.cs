/*
 * Designs a linear numeric pointer and lets it switch between horizontal and vertical layouts,
 * through an Invert Orientation verb or the IOrientationProvider interface. InvertOrientation
 * swaps the control's width and height and maps its scale position to the matching position on the
 * other axis. These edits are batched inside BeginUpdate and EndUpdate when the control provides
 * ISupportUpdate. Component-changing is raised before the edit and component-changed in the
 * finally block, after which the parent is repainted.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	//*****************************************************************************
	// @cmember Defines a LinearNumericPointer designer
	//*****************************************************************************
	internal class LinearNumericPointerDesigner : NumericPointerDesigner, IOrientationProvider
	{
		//*****************************************************************************
		/// @cmember Constructor
		///
		//*****************************************************************************
		public LinearNumericPointerDesigner() : base()
		{
			// The base constructor runs first, so inserting at 0 places this verb ahead of the
			// ones NumericPointerDesigner added.
			Verbs.Insert(0, new DesignerVerb("Invert Orientation", OnInvertOrientationClicked));
		}

		//*****************************************************************************
		/// <summary>
		/// Inverts the orientation of the Control
		/// </summary>
		//*****************************************************************************
		void IOrientationProvider.InvertOrientation()
		{
			ILinearNumericPointer scale = Control as ILinearNumericPointer;
			if (scale != null)
			{
				// The control itself is asked for its update service; when it returns none, the
				// edits run without batching.
				ISupportUpdate serviceUpdate = ((IServiceProvider)scale).GetService(typeof(ISupportUpdate)) as ISupportUpdate;
				try
				{
					// A null member reports the whole component as changing, since several
					// properties change at once.
					RaiseComponentChanging(null);
                    if (serviceUpdate != null)
					{
						serviceUpdate.BeginUpdate();
					}

                    // Both sizes are read before either is written, because setting Width first
                    // would lose the old width needed for Height; a 100 by 30 control becomes 30
                    // by 100.
                    int height = scale.Height;
                    int width = scale.Width;
                    
					scale.Width = height;
					scale.Height = width;
                    scale.ScalePosition = GetInvertedScalePosition(scale.ScalePosition);
				}
				finally
				{
					if (serviceUpdate != null)
					{
						serviceUpdate.EndUpdate();
					}
					
					// If they are both null don't raise the notifications.
					RaiseComponentChanged(null, null, null);
					// Invalidating the parent together with its children makes the area around the
					// resized control redraw as well.
					Control control = scale as Control;
					if (control != null && control.Parent != null)
					{
						control.Parent.Invalidate(true);
					}
				}
			}
		}

		//*****************************************************************************
		/// <summary>
		/// Method is called when the Invert menu item is selected in the Shortcut menu.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//*****************************************************************************
		private void OnInvertOrientationClicked(object sender, EventArgs e)
		{
			((IOrientationProvider)this).InvertOrientation();
		}

		/// <summary>
		/// Maps a position on one axis to its counterpart on the other: Top and Left swap, Right
		/// and Bottom swap, and LeftRight and TopBottom swap, so inverting twice restores any of
		/// these six. For example, a scale on Bottom becomes Right.
		/// </summary>
		private static NumericScalePosition GetInvertedScalePosition(NumericScalePosition position)
		{
            // ExtremesAndCenter and any other value fall through to Left.
            NumericScalePosition newPosition = NumericScalePosition.Left;

			switch (position)
			{
                case NumericScalePosition.Top:
                    newPosition = NumericScalePosition.Left;
					break;
                case NumericScalePosition.Left:
                    newPosition = NumericScalePosition.Top;
					break;
                case NumericScalePosition.LeftRight:
                    newPosition = NumericScalePosition.TopBottom;
					break;
                case NumericScalePosition.Right:
                    newPosition = NumericScalePosition.Bottom;
					break;
                case NumericScalePosition.Bottom:
                    newPosition = NumericScalePosition.Right;
					break;
                case NumericScalePosition.TopBottom:
                    newPosition = NumericScalePosition.LeftRight;
					break;
			}
            return newPosition;
		}
	}
}
