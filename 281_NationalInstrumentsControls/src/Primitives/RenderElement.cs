using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    ///  This class can be provided an arbitray anonymous function that draws what we desire to 
    ///  that context
    /// </summary>
    public class RenderElement : FrameworkElement
    {
        private Action<DrawingContext> _drawAction;
        public Action<DrawingContext> DrawAction
        {
            get
            {
                return _drawAction;
            }
            set
            {
                // Assigning does not repaint by itself; the new action runs on the next render
                // pass.
                _drawAction = value;
            }
        }


        protected override void OnRender(DrawingContext drawingContext)
        {
            // With no action set, the element draws nothing.
            if(_drawAction is not null)
                _drawAction(drawingContext);
        }

    }
}
