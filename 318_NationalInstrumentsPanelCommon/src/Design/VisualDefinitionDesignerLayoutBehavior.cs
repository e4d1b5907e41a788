using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Designer layout behavior specific to a visual definition that
    /// delegates back to the single panel layout behavior.
    /// </summary>
    public class VisualDefinitionDesignerLayoutBehavior : PanelDesignerLayoutBehavior
    {
        /// <summary>
        /// Create the designer movement behavior that will be used.
        /// </summary>
        /// <returns>the movement behavior to use.</returns>
        protected override IDesignerMovementBehavior CreateDesignerMovementBehavior()
        {   
            // Delegate move behavior to the PanelDesignerMovementBehavior class 
            // to handle moving things around on a visual definition
            return new PanelDesignerMovementBehavior(true);
        }
    }
}
