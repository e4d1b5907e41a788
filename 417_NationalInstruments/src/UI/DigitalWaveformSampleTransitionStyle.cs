using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The containing class for DigitalWaveformTransitionStyle implementations.  Through this class,
	/// a DigitalWaveformTransitionStyle object may be created.
	/// </summary>
	[TypeConverter(typeof(Converters.DigitalWaveformTransitionStyleConverter))]
	[Editor("NationalInstruments.Design.UI.DigitalWaveformTransitionStyleEditor, NationalInstruments.Design, Version=8.1.20.472, Culture=neutral, PublicKeyToken=4544464cdeaab541",
	        typeof(System.Drawing.Design.UITypeEditor))]
    [Serializable]
	public abstract partial class DigitalWaveformSampleTransitionStyle : EnumObject
	{
        private class SlopedEdgeTransitionStyle : DigitalWaveformSampleTransitionStyle
        {
        	/// <summary>
            /// Draws digital line transitions based on a specific implementation.
            /// </summary>
            /// <param name="graphics">The graphics context in which the drawing occurs.</param>
            /// <param name="args">The arguments responsible for giving extended information
            /// needed by this renderer.</param>
            public override void Draw(object graphics, DigitalWaveformSampleTransitionStyleDrawArgs args)
            {
                if (args == null)
                    throw ExceptionBuilderBase.ArgumentNull("args");
                    
            	PointF[] endPoints = args.GetNextPoints();
                PointF[] startPoints = args.GetPreviousPoints();

                // Each side may hold one or two points; anything else draws nothing.
                if (endPoints.Length == 1 || endPoints.Length == 2)
                {
                    if (startPoints.Length == 1 || startPoints.Length == 2)
                    	using (Pen pen = new Pen(args.LineColor, args.LineWidth))
                	    {
            			pen.EndCap = LineCap.Round;
            			pen.StartCap = LineCap.Round;
                        // One point each side: a single segment between them.
                        if (startPoints.Length == 1 && endPoints.Length == 1)
                        	args.Graphics.DrawLine(pen, startPoints[0], endPoints[0]);
                        else if (startPoints.Length == 1 && endPoints.Length == 2)
                        {
                            // One start point fanning out to both end points, giving two sloped
                            // edges.
                            args.Graphics.DrawLine(pen, startPoints[0], endPoints[0]);
                            args.Graphics.DrawLine(pen, startPoints[0], endPoints[1]);
                        }
                        else if (startPoints.Length == 2 && endPoints.Length == 1)
                        {
                            // Both start points converge on the single end point.
                            args.Graphics.DrawLine(pen, startPoints[0], endPoints[0]);
                            args.Graphics.DrawLine(pen, startPoints[1], endPoints[0]);
                        }
                        else if (startPoints.Length == 2 && endPoints.Length == 2)
                        {
                            // Two points each side are cross-connected, first start to second end
                            // and second start to first end, so the edges form an X.
                            args.Graphics.DrawLine(pen, startPoints[0], endPoints[1]);
                            args.Graphics.DrawLine(pen, startPoints[1], endPoints[0]);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Gets the numerical index of this renderer.
            /// </summary> 
            public override int Code
            {
                // Code 8 identifies this style and must stay distinct from the other styles'
                // codes.
                get {return 8;}
            }

            /// <summary>
            /// Gets the string representation of this object.
            /// </summary>
            public override string Name
            {
                get {return "SlopedEdge";}
            }
        }
        
        private class StraightEdgeSampleStyle : DigitalWaveformSampleTransitionStyle
        {
        	/// <summary>
            /// Draws digital line transitions based on a specific implementation.
            /// </summary>
            /// <param name="graphics">The graphics context in which the drawing occurs.</param>
            /// <param name="args">The arguments responsible for giving extended information
            /// needed by this renderer.</param>
            public override void Draw(object graphics, DigitalWaveformSampleTransitionStyleDrawArgs args)
            {
                if (args == null)
                    throw ExceptionBuilderBase.ArgumentNull("args");
                    
            	PointF[] endPoints = args.GetNextPoints();
                PointF[] startPoints = args.GetPreviousPoints();

                if (endPoints.Length == 1 || endPoints.Length == 2)
                {
                    if (startPoints.Length == 1 || startPoints.Length == 2)
                    	using (Pen pen = new Pen(args.LineColor, args.LineWidth))
                	    {
            			pen.EndCap = LineCap.Round;
            			pen.StartCap = LineCap.Round;
                        // Unlike the sloped style, a side with two points is drawn as a segment
                        // between those two points, a vertical edge at that sample, not joined to
                        // the other side.
                        if (startPoints.Length == 1 && endPoints.Length == 1)
                        	args.Graphics.DrawLine(pen, startPoints[0], endPoints[0]);
                        else if (endPoints.Length == 2)
                            args.Graphics.DrawLine(pen, endPoints[0], endPoints[1]);
                        else if (startPoints.Length == 2)
                            args.Graphics.DrawLine(pen, startPoints[1], startPoints[0]);
                            
                    }
                }
            }
            
        	/// <summary>
            /// Gets the numerical index of this renderer.
            /// </summary> 
            public override int Code
            {
                // Code 0 and name StraightEdge match the straight style of the other transition
                // class.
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
