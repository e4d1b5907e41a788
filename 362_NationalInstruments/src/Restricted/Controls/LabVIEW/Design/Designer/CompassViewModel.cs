/*
 * Supplies a Compass as the view for a numeric control model. Compass-specific settings are copied
 * from the model to it in SetProperty, and any other setting goes to the numeric base class. The
 * view can be resized from every side while keeping its aspect ratio.
 */
using System;
using System.Windows;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;

using System.ComponentModel;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Controls.Primitives;
using Compass = NationalInstruments.Controls.Compass;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Wraps a Compass so that it can be edited from the Design framework.
    /// </summary>
    public class CompassViewModel : NumericControlViewModel
    {
        public CompassViewModel(Element model) : base(model)
        {
        }

        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(CompassViewModel), "Resources/FrontPanel/NeutralCompassIndicator");

        /// <summary>
        /// The proxied view is expected to be the Compass built by CreateViewForType; the four
        /// compass-only names are handled here, and every other name is passed on to the base.
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            var compassView = ProxiedElement as Compass;
            switch (identifier.Name)
            {
                case "InteractionMode":
                    compassView.InteractionMode = NumericPointerInteractionModes.AllMask;
                    break;
                case "NumericHeadingVisibility":
                    compassView.NumericHeadingVisibility = (Visibility)value;
                    break;
                case "ReverseNeedleVisibility":
                    compassView.ReverseNeedleVisibility = (Visibility)value;
                    break;
                case "UseAnimation":
                    compassView.UseAnimation = (bool) value;
                    break;

                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// The numeric type is ignored, so every data type gets the same Compass view.
        /// </summary>
        protected override FrameworkElement CreateViewForType(Type numericType)
        {
            return new Compass();
        }

        /// <summary>
        /// Gets the resize behavior of this view model.
        /// </summary>
        public override ResizeDirections ResizeDirections { get { return ResizeDirections.Left | ResizeDirections.Right | ResizeDirections.Top | ResizeDirections.Bottom; } }

        /// <summary>
        /// Gets the aspect ratio behavior of the view model.
        /// </summary>
        public override AspectRatioBehavior AspectRatioBehavior { get { return AspectRatioBehavior.Keep; } }

    }
}
