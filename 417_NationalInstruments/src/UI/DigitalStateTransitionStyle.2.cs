using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The containing class for DigitalStateTransitionStyle implementations.  Through this
	/// class, a DigitalStateTransitionStyle object may be created.
	/// </summary>
	public abstract partial class DigitalStateTransitionStyle : EnumObject
	{
        private class StraightEdgeTransitionStyle : DigitalStateTransitionStyle
        {
        	/// <summary>
            /// Draws digital line transitions based on a specific implementation.
            /// </summary>
            /// <param name="graphics">The graphics context in which the drawing occurs.</param>
            /// <param name="args">The arguments responsible for giving extended information
            /// needed by this renderer.</param>
            public override void Draw(Object graphics, DigitalStateTransitionStyleDrawArgs args)
            {
                // Args is checked before any use, so a null argument gives ArgumentNull rather
                // than a null dereference.
                if (args == null)
                    throw ExceptionBuilderBase.ArgumentNull("args");
            
                PointF[] endPoints = args.GetNextPoints();
                PointF[] startPoints = args.GetPreviousPoints();

                // Only single-point neighbours are joined; any other count, including empty
                // arrays, draws nothing. The graphics parameter is not used, drawing goes to
                // args.Graphics.
                if (endPoints.Length == 1 && startPoints.Length == 1)
                {
                    PointF end = endPoints[0];
                    PointF start = startPoints[0];
                    using (Pen pen = new Pen(args.LineColor, args.LineWidth))
                    {
                        // Round caps make the transition segment blend with the line segments it
                        // meets.
                        pen.EndCap = LineCap.Round;
                        pen.StartCap = LineCap.Round;
                        args.Graphics.DrawLine(pen, start, end);
                    }
                }
                    
            }
        	
        	/// <summary>
            /// Gets the numerical index of this renderer.
            /// </summary> 
            public override int Code
            {
                // Shares code 0 and name StraightEdge with the sample style of the other
                // transition class.
                get {return 0;}
            }
            
            /// <summary>
            /// Gets the string representation of this object.
            /// </summary>
            public override string Name
            {
                get {return "StraightEdge";}
            }
        }
	}
}
