using System.ComponentModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Controls.LabVIEW.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>Model for a NumericPointer control with radial mode</summary>
    public abstract class RadialNumericPointerModel : NumericPointerModel
    {
        #region Static Members

        /// <summary>Symbol for the <see cref="ScaleArc"/> property.</summary>
        public static readonly PropertySymbol ScaleArcSymbol = ExposePropertySymbol<RadialNumericPointerModel>(
                ScaleArcName,
                ArcSweepFreezableExtensions.SafeFreeze(new ArcSweep(216, -252)),  //Default value when ArcSweep is absent in XAML
                ScaleArcPropertyExpressionSerializer.StaticInstance);

        /// <summary>Symbol for the <see cref="AllowsValueWraparound"/> property.</summary>
        public static readonly PropertySymbol AllowsValueWraparoundSymbol = ExposePropertySymbol<RadialNumericPointerModel>(
                AllowsValueWraparoundName,
                false);

        /// <summary>Name of the XAML property to set <see cref="ScaleArcSymbol"/>.</summary>
        public const string ScaleArcName = "ScaleArc";

        /// <summary>Name of the XAML property to set <see cref="AllowsValueWraparoundSymbol"/>.</summary>
        public const string AllowsValueWraparoundName = "AllowsValueWraparound";

        #endregion Static Members

        #region Public Properties

        /// <summary>Gets and sets the arc of the scale.</summary>
        public ArcSweep ScaleArc
        {
            // Returns the shared frozen default when no value is set; it must stay frozen because
            // it is shared among models.
            get { return ImmediateValueOrDefault<ArcSweep>(ScaleArcSymbol); }
            set
            {
                ArcSweep arc = value;
                // Freezes the caller's instance in place before storing it, so the caller's object
                // can no longer be changed afterwards.
                arc.Freeze();
                SetOrReplaceImmediateValue(ScaleArcSymbol, arc);
            }
        }

        /// <summary>Gets and sets whether the value wraps around.</summary>
        public bool AllowsValueWraparound
        {
            get { return ImmediateValueOrDefault<bool>(AllowsValueWraparoundSymbol); }
            set { SetOrReplaceImmediateValue(AllowsValueWraparoundSymbol, value); }
        }

        #endregion Public Properties

        #region Model implementation

        /// <inherit/>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ScaleArcName:
                    // Must match the default passed to ScaleArcSymbol; a fresh frozen instance is
                    // made for each call.
                    return ArcSweepFreezableExtensions.SafeFreeze(new ArcSweep(216, -252));

                case AllowsValueWraparoundName:
                    return false;

                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc />
	    public override System.Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ScaleArcName:
                    return typeof (ArcSweep);

                case AllowsValueWraparoundName:
                    return typeof (bool);

                default:
                    return base.GetPropertyType(identifier);
            }
        }


        #endregion Model implementation

        #region Model Constructor

        /// <summary>
        /// Constructor for RadialNumericPointerModel
        /// </summary>
        protected RadialNumericPointerModel()
        {
        }

        #endregion Model Constructor

        #region Model XAML Helper
        /// <summary>
        /// XAML helper for <see cref="RadialNumericPointerModel"/>
        /// </summary>
        public abstract class RadialNumericPointerXamlHelper : NumericPointerXamlHelper
        {
            /// <summary>
            /// Gets the XAML attribute name for the given attribute
            /// </summary>
            /// <param name="model">The model on which the attribute is set</param>
            /// <param name="propertyName">The attribute value (now represented as a model property)</param>
            /// <returns>XAML attribute name for the given attribute</returns>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case ScaleArcName:
                        return DefaultAttributeName(propertyName);

                    case AllowsValueWraparoundName:
                        // Saved under the runtime attribute name AllowValueWraparound, which
                        // differs from the model property name AllowsValueWraparound; loading
                        // relies on this spelling.
                        return new NameWithNamespace("AllowValueWraparound", string.Empty);

                    default:
                        return base.AttributeName(model, propertyName);
                }
            }
            #endregion Model XAML Helper
        }
    }
}
