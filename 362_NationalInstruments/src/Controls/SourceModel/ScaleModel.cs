using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.LabVIEW.Design.Resources;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Describes the base model for scale controls.
    /// </summary>
    public abstract class ScaleModel : ScaleBaseModel, IXamlGenerable
    {
        #region attribute names

        /// <summary>
        /// Name of the 'Location' attribute
        /// </summary>
        public const string LocationName = "Location";

        /// <summary>
        /// Name of the 'Adjuster' property
        /// </summary>
        public const string AdjusterName = "Adjuster";

        /// <summary>
        /// Name of the 'MajorDivisions' property
        /// </summary>
        public const string MajorDivisionsName = "MajorDivisions";
        #endregion

        #region fast property symbols

        /// <summary>
        /// Property symbol for the 'Location' property
        /// </summary>
        public static readonly PropertySymbol LocationSymbol = ExposePropertySymbol<ScaleModel>(LocationName, RelativeLocation.None);

        /// <summary>
        /// Property symbol for the 'MajorDivisions' property
        /// </summary>
        public static readonly PropertySymbol MajorDivisionsSymbol = ExposePropertySymbol<ScaleModel>(MajorDivisionsName, (object)null);
        #endregion

        /// <summary>
        /// Sets up the minor divisions with the shared value presenter when one of the majordivision model needs it.
        /// </summary>
        protected abstract void EnsureMajorDivisionsWithValuePresenter();

        #region properties
        /// <summary> 
        /// Gets or sets the value of the Location property.
        /// </summary>
        public RelativeLocation Location
        {
            get { return ImmediateValueOrDefault<RelativeLocation>(LocationSymbol); }
            set { SetOrReplaceImmediateValue(LocationSymbol, value); }
        }

        /// <summary> 
        /// Gets the value of the MajorDivisions property.
        /// </summary>
        public RangeLabeledDivisionsModel MajorDivisions
        {
            // This is null until EnsureMajorDivisions has run.
            get { return ModelValueOrDefault<RangeLabeledDivisionsModel>(MajorDivisionsSymbol); }
            // The setter is private, so MajorDivisions is only assigned through
            // EnsureMajorDivisions.
            private set { SetModelValue(MajorDivisionsSymbol, value); }
        }
        #endregion
        #region methods

        /// <summary>
        /// Creates and sets the value of the MajorDivisions property if it doesn't already exist.
        /// </summary>
        /// <param name="info">The IElementCreateInfo to use to create the MajorDivisions property.</param>
        /// <returns>The instance of the RangeLabeledDivisionsModel.</returns>
        public RangeLabeledDivisionsModel EnsureMajorDivisions(IElementCreateInfo info)
        {
            // The divisions are created only once. Later calls return the existing instance and
            // ignore info.
            if (MajorDivisions == null)
            {
                MajorDivisions = CreateMajorDivisions(info);
                // The new divisions are reparented under this scale so that they are owned by it
                // as a child model.
                MajorDivisions.ReparentUnder(this);
            }

            return MajorDivisions;
        }

        #region overrides

        /// <summary>
        /// Create the MajorDivisions with the appropriate LabeledScaleModel based on the Adjuster.
        /// </summary>
        /// <param name="info">Information element.</param>
        /// <returns>The RangeLabeledDivisionsModel</returns>
        protected virtual RangeLabeledDivisionsModel CreateMajorDivisions(IElementCreateInfo info)
        {
            // A null info falls back to creation info for a new element.
            return RangeLabeledDivisionsModel.Create(info ?? ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Returns the type of property identified by the given PropertySymbol.
        /// </summary>
        /// <param name="identifier">The PropertySymbol to get the type for.</param>
        /// <returns>The type of output returned is the type defined in the model assembly for the property.  The type is determined as follows:
        /// 1) The instance is consulted to determine if a type has been defined.  If so that type is returned.
        /// 2) The static property dictionary is consulted to determine if a type has been defined on ProxyPropertyTypeManager for the given PropertySymbol.  If so that type is returned.
        /// 3) If no registered type exists in the dictionary, then the final result is the type of the DefaultValueCallback applied to the receiver.</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case LocationName: return typeof(RelativeLocation);
                // AdjusterName has no symbol on this class. Its type and attribute name are still
                // mapped here, for a symbol defined elsewhere.
                case AdjusterName: return typeof(RangeAdjuster);
                // The declared type is RangeLabeledDivisions, while the property returns
                // RangeLabeledDivisionsModel.
                case MajorDivisionsName: return typeof(RangeLabeledDivisions);
            }
            return base.GetPropertyType(identifier);
        }

        /// <inheritdoc />
        public override void SetContentFontSize(float chosenFontSize)
        {
            // Each font setter first makes sure the major divisions share the value presenter, so
            // the base call can apply the font to the labels.
            EnsureMajorDivisionsWithValuePresenter();
            base.SetContentFontSize(chosenFontSize);
        }

        /// <inheritdoc />
        public override void SetContentFontFamily(string fontFamily)
        {
            EnsureMajorDivisionsWithValuePresenter();
            base.SetContentFontFamily(fontFamily);
        }

        /// <inheritdoc />
        public override void SetContentFontStyle(SMFontStyles newStyle, bool mergeUnderlineAndStrikeout)
        {
            EnsureMajorDivisionsWithValuePresenter();
            base.SetContentFontStyle(newStyle, mergeUnderlineAndStrikeout);
        }

        /// <summary>
        /// Represents the target xaml construction information for a scale model
        /// </summary>
        protected abstract class ScaleXamlHelper : ScaleBaseXamlHelper
        {
            #region properties

            /// <inheritdoc />
            public override bool HasSkins
            {
                get
                {
                    return false;
                }
            }
            #endregion

            #region methods

            /// <summary>
            /// Gets the attribute name to express a model property
            /// </summary>
            /// <param name="model">The parent model</param>
            /// <param name="propertyName">The invariant property symbol that represents the property</param>
            /// <returns>Returns the qualified attribute name</returns>
            public override NationalInstruments.SourceModel.NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    // These properties should use the name defined within this model
                    case LocationName:
                    case AdjusterName:
                    case MajorDivisionsName:
                        return DefaultAttributeName(propertyName);

                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <inheritdoc />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    // MajorDivisions is emitted as a child element by VisitComponent, so emitting
                    // it here would duplicate it.
                    case MajorDivisionsName:
                        // Do nothing, since it's a property and not an attribute.
                        return;

                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            /// <inheritdoc /> 
            public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Components that are not RangeLabeledDivisionsModel produce no XAML here.
                var rangeLabeledDivisionsModel = component as RangeLabeledDivisionsModel;
                var scaleModel = (ScaleModel)model;

                if (rangeLabeledDivisionsModel != null)
                {                    
                    // The divisions XAML is generated even when it is later left out, because the
                    // brush attributes below are still added to this element.
                    var majorDivisionsTypelessXamlElement = XamlGenerationHelper.GenerateXamlForModel(component, context);
                    var majorDivisionsName = new NameWithNamespace(MajorDivisionsName, uiElement.ParsedType.Namespace);

                    // Some instances don't have proper information to construct the MajorDivisions
                    // for whatever reason (instances from Scale legacy saved files does not have
                    // the MajorDivisionsSpacing information as they are defined in the older rangemodel).
                    // In such cases, we won't serialize the Major Divisions.
                    if (!uiElement.ElementPropertyValues.ContainsKey(majorDivisionsName))
                    {
                        uiElement.ElementPropertyValues.Add(majorDivisionsName, majorDivisionsTypelessXamlElement);
                    }

                    // BaselineStroke is drawn on top of ticks, so the thickness needs to be set to
                    // zero in order to not have the baseline drawn over the ticks.
                    if (rangeLabeledDivisionsModel.TickVisibility == SMVisibility.Hidden)
                    {
                        uiElement.AttributePropertyValues.Add(
                            new NameWithNamespace("BaselineStrokeThickness", String.Empty),
                            0);
                    }

                    // Ticks and labels share the same Foreground property.
                    majorDivisionsTypelessXamlElement.AttributePropertyValues.Add(
                        new NameWithNamespace("TickBrush", String.Empty),
                        scaleModel.ScaleColor);
                    majorDivisionsTypelessXamlElement.AttributePropertyValues.Add(
                        new NameWithNamespace("LabelBrush", String.Empty),
                        scaleModel.ScaleColor);
                }
            }
          
            /// <inheritdoc />
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);

                var scaleModel = (ScaleModel)model;
                uiElement.AttributePropertyValues.Add(
                    new NameWithNamespace("BaselineStroke", String.Empty),
                    scaleModel.ScaleColor);

                // Override the LabelDataTemplate in the xaml to set the Foreground of the label.
                var labelDataTemplate = XamlGenerationHelper.CreateLabelDataTemplate(model);
                // A null template leaves the default label template in place, and in that case the
                // label Foreground is not set.
                if (labelDataTemplate != null)
                {
                    // Only the first content object of the template gets the scale color.
                    ((TypelessXamlElement)labelDataTemplate.ContentObjects[0]).AttributePropertyValues.Add(
                        new NameWithNamespace("Foreground", String.Empty),
                        scaleModel.ScaleColor);

                    uiElement.ElementPropertyValues.Add(
                        new NameWithNamespace("Scale.LabelTemplate", "http://schemas.ni.com/controls/2009/xaml/presentation/primitives"),
                        labelDataTemplate);
                }
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
