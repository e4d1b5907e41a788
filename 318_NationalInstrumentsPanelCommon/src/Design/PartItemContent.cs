using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// This class defines the content of a single Part Item in a Callapsible Part List.
    /// </summary>
    [StableApi]
    [TemplatePart(Name = "PART_MainGrid", Type = typeof(Grid))]
    public class PartItemContent : ShellContentControl
    {
        private Grid _mainGrid;

        /// <summary>
        /// Creates a new PartItemContent object.
        /// </summary>
        public PartItemContent() 
        {
            DefaultStyleKey = typeof(PartItemContent);
            // The template is applied in the constructor so that the main grid has been found
            // before it is assigned as Content.
            ApplyTemplate();

            // If the template has no PART_MainGrid of type Grid, Content is null.
            Content = _mainGrid;
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. In simplest terms, this means the method is called just before a UI element displays in an application.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _mainGrid = GetTemplateChild("PART_MainGrid") as Grid;
        }
    }
}
