/*
 * Exposes a grid-lines model as a GridLines element and maps two model properties onto it:
 * "Visibility" is converted from SMVisibility to a platform Visibility, and "Color" becomes a new
 * SolidColorBrush assigned to Stroke; every other property goes to the base class.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Class representing the viewmodel for grid lines
    /// </summary>
    public class GridLinesViewModel : NonVisualUIViewModel
    {
        /// <summary>
        /// Creates the viewmodel for the given grid lines model
        /// </summary>
        /// <param name="model"></param>
        public GridLinesViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Gets the cast proxied element
        /// </summary>
        public GridLines GridLinesElement => (GridLines)ProxiedElement;

        /// <interitdoc />
        public sealed override object CreateView()
        {
            // Each call returns a new GridLines instance; no state is shared between views.
            return new GridLines();
        }

        /// <interitdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                case "Visibility":
                    {
                        // The value must be an SMVisibility; the unchecked cast throws for any
                        // other type.
                        var visibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility(((SMVisibility)value));
                        GridLinesElement.Visibility = visibility;
                        break;
                    }
                case "Color":
                    {
                        var smColor = ((SMColor)value);
                        // A new brush is built on every color change from the platform color that
                        // ToPlatformColor returns.
                        GridLinesElement.Stroke = new SolidColorBrush(smColor.ToPlatformColor());
                        break;
                    }
                default:
                    // Properties other than Visibility and Color fall through to the base handling
                    // unchanged.
                    base.SetProperty(identifier, value);
                    break;
            }
        }
    }
}
