using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Threading;
using NationalInstruments.Controls.Numerics;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.OldNumericMutation
{
    /// <summary>
    /// Validates properties on a pointer model element.
    /// </summary>
    public abstract class OldPointerPropertyValidator : OldNumericsSimpleNameChangePropertyValidator
    {
        #region Constants
        /// <summary>
        /// XAML namespace of the controls.
        /// </summary>
        private const string NIControlsNamespace = "http://schemas.ni.com/controls/2009/xaml/presentation";

        /// <summary>
        /// XAML namespace of the numerics.
        /// </summary>
        private const string NINumericsNamespace = "http://schemas.ni.com/controls/2009/xaml/presentation";
        #endregion

        #region Protected Abstract Properties

        /// <summary>
        /// Gets the relative alignment of the primary major tick labels.
        /// </summary>
        protected abstract RelativeAlignment PrimaryMajorBaselineAlignment { get; }

        /// <summary>
        /// Gets the size of the primary major ticks.
        /// </summary>
        protected abstract Size PrimaryMajorSize { get; }

        /// <summary>
        /// Gets the relative alignment of the primary minor tick labels.
        /// </summary>
        protected abstract RelativeAlignment PrimaryMinorBaselineAlignment { get; }

        /// <summary>
        /// Gets the visibility of the primary minor ticks.
        /// </summary>
        protected abstract Visibility PrimaryMinorVisibility { get; }

        /// <summary>
        /// Gets the size of the primary minor ticks.
        /// </summary>
        protected abstract Size PrimaryMinorSize { get; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Updates the property values on the element for validation.
        /// </summary>
        /// <param name="elementToValidate">The element to validate.</param>
        public override void ValidatePropertiesCore(TypelessXamlElement elementToValidate)
        {
            // The base validator runs first so its name changes are in place before the Scale
            // element is attached to the same element.
            base.ValidatePropertiesCore(elementToValidate);

            // The new scale is a free-standing element; it is built fully and only then attached
            // as the Scale property, so the element never holds a half-built scale.
            TypelessXamlElement primaryScaleDefinitionElement = new TypelessXamlElement();
            primaryScaleDefinitionElement.ParsedType = new NameWithNamespace("NumericScale", NINumericsNamespace);

            // Visibility, MajorDivisions and MinorDivisions all use an empty namespace, which
            // marks them as plain attribute or property names on the scale element rather than
            // namespaced types.
            primaryScaleDefinitionElement.AttributePropertyValues.Add(new NameWithNamespace("Visibility", String.Empty), "Visible");
            AddMajorDivisions(primaryScaleDefinitionElement);
            AddMinorDivisions(primaryScaleDefinitionElement);

            // Scale is added with Add, so the element must not already hold a Scale property value
            // when this runs.
            NameWithNamespace scaleProperty = new NameWithNamespace("Scale", NIControlsNamespace);
            elementToValidate.ElementPropertyValues.Add(scaleProperty, primaryScaleDefinitionElement);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Adds the major divisions to the scale element.
        /// </summary>
        /// <param name="scaleDefinition">The scale element.</param>
        private void AddMajorDivisions(TypelessXamlElement scaleDefinition)
        {
            TypelessXamlElement majorTickElement = new TypelessXamlElement();
            majorTickElement.ParsedType = new NameWithNamespace("RangeLabeledDivisions", NIControlsNamespace);

            // The alignment and size come from the derived class, so each pointer kind decides
            // where its ticks and labels sit; ToString gives the text written into the markup.
            majorTickElement.AttributePropertyValues.Add(new NameWithNamespace("BaselineAlignment", String.Empty), PrimaryMajorBaselineAlignment.ToString());
            majorTickElement.AttributePropertyValues.Add(new NameWithNamespace("TickSize", String.Empty), PrimaryMajorSize.ToString());

            // The major divisions use RangeLabeledDivisions, which carries labels, while the minor
            // divisions use RangeDivisions without labels.
            scaleDefinition.ElementPropertyValues.Add(new NameWithNamespace("MajorDivisions", String.Empty), majorTickElement);
        }

        /// <summary>
        /// Adds the minor divisions to the scale element.
        /// </summary>
        /// <param name="scaleDefinition">The scale element.</param>
        private void AddMinorDivisions(TypelessXamlElement scaleDefinition)
        {
            TypelessXamlElement minorTickElement = new TypelessXamlElement();
            minorTickElement.ParsedType = new NameWithNamespace("RangeDivisions", NIControlsNamespace);

            minorTickElement.AttributePropertyValues.Add(new NameWithNamespace("BaselineAlignment", String.Empty), PrimaryMinorBaselineAlignment.ToString());
            // Only the minor ticks get a TickVisibility value, so a derived class can hide them
            // while the major ticks stay shown.
            minorTickElement.AttributePropertyValues.Add(new NameWithNamespace("TickVisibility", String.Empty), PrimaryMinorVisibility.ToString());
            minorTickElement.AttributePropertyValues.Add(new NameWithNamespace("TickSize", String.Empty), PrimaryMinorSize.ToString());

            scaleDefinition.ElementPropertyValues.Add(new NameWithNamespace("MinorDivisions", String.Empty), minorTickElement);
        }
        #endregion
    }
}
