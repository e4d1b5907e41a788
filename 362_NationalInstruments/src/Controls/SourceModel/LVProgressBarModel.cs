using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// A progress bar that displays the completion status of a task.
    /// </summary>    
    public abstract class LVProgressBarModel : PanelControlModel, IConfigurationPaneControl
    {
        #region Symbols
        /// <summary>
        /// Symbol for IsPercentVisible.
        /// </summary>
        public static readonly PropertySymbol IsPercentVisibleSymbol = ExposePropertySymbol<LVProgressBarModel>(IsPercentVisibleName, false);

        /// <summary>
        /// Symbol for Orientation.
        /// </summary>
        public static readonly PropertySymbol OrientationSymbol = ExposePropertySymbol<LVProgressBarModel>(OrientationName, SMOrientation.Horizontal);

        /// <summary>
        /// Symbol for IsIndeterminate.
        /// </summary>
        public static readonly PropertySymbol IsIndeterminateSymbol = ExposePropertySymbol<LVProgressBarModel>(IsIndeterminateName, false);

        /// <summary>
        /// Symbol for Maximum.
        /// </summary>
        public static readonly PropertySymbol MaximumSymbol = ExposePropertySymbol<LVProgressBarModel>(MaximumName, 100.0);

        /// <summary>
        /// Symbol for Minimum.
        /// </summary>
        public static readonly PropertySymbol MinimumSymbol = ExposePropertySymbol<LVProgressBarModel>(MinimumName, 0.0);

        /// <summary>
        /// Symbol for Value.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<LVProgressBarModel>(ValueName, 0.0);

        /// <summary>
        /// Symbol for FillBrush.
        /// </summary>
        public static readonly PropertySymbol FillBrushSymbol =
            ExposePropertySymbol<LVProgressBarModel>(FillBrushName, null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Name for IsPercentVisible.
        /// </summary>
        public const string IsPercentVisibleName = "IsPercentVisible";
        /// <summary>
        /// Name for Orientation.
        /// </summary>
        public const string OrientationName = "Orientation";
        /// <summary>
        /// Name for IsIndeterminate.
        /// </summary>
        public const string IsIndeterminateName = "IsIndeterminate";
        /// <summary>
        /// Name for Maximum.
        /// </summary>
        public const string MaximumName = "Maximum";
        /// <summary>
        /// Name for Minimum.
        /// </summary>
        public const string MinimumName = "Minimum";
        /// <summary>
        /// Name for Value.
        /// </summary>
        public const string ValueName = "Value";
        /// <summary>
        /// Name for FillBrush.
        /// </summary>
        public const string FillBrushName = "FillBrush";

        #endregion Symbols

        #region Properties

        /// <summary>
        /// Gets or sets whether or not the percentage of the bar that's complete is shown as a percent, which is always centered.  
        /// </summary>
        public bool IsPercentVisible
        {
            // Every property stores an immediate value on the model; an unset property reads back
            // the default given to its symbol.
            get { return ImmediateValueOrDefault<bool>(IsPercentVisibleSymbol); }
            set { SetOrReplaceImmediateValue(IsPercentVisibleSymbol, value); }
        }

        /// <summary>
        /// Gets or sets whether the progress bar is vertical or horizontal.
        /// </summary>
        public SMOrientation Orientation
        {
            get { return ImmediateValueOrDefault<SMOrientation>(OrientationSymbol); }
            set { SetOrReplaceImmediateValue(OrientationSymbol, value); }
        }

        /// <summary>
        /// Gets or sets whether the progress bar progress is unknown.
        /// </summary>
        public bool IsIndeterminate
        {
            get { return ImmediateValueOrDefault<bool>(IsIndeterminateSymbol); }
            set { SetOrReplaceImmediateValue(IsIndeterminateSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the maximum value of the progress bar.
        /// </summary>
        public double Maximum
        {
            get { return ImmediateValueOrDefault<double>(MaximumSymbol); }
            set { SetOrReplaceImmediateValue(MaximumSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the minimum value of the progress bar.
        /// </summary>
        public double Minimum
        {
            get { return ImmediateValueOrDefault<double>(MinimumSymbol); }
            set { SetOrReplaceImmediateValue(MinimumSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the progress of the progress bar.
        /// </summary>
        public double Value
        {
            get { return ImmediateValueOrDefault<double>(ValueSymbol); }
            set { SetOrReplaceImmediateValue(ValueSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the FillBrush.
        /// </summary>
        public SMBrush FillBrush
        {
            get { return ImmediateValueOrDefault<SMBrush>(FillBrushSymbol); }
            set { SetOrReplaceImmediateValue(FillBrushSymbol, value); }
        }

        /// <summary>
        /// Gets the property type for a particular identifier.
        /// </summary>
        /// <param name="identifier">The identifier for the property.</param>
        /// <returns>The Type of the property expression.</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case IsPercentVisibleName:
                case IsIndeterminateName:
                    return typeof(bool);
                case OrientationName:
                    return typeof(SMOrientation);
                case MaximumName:
                case MinimumName:
                case ValueName:
                    return typeof(double);
                case FillBrushName:
                    return typeof(SMBrush);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// Gets the default expression of a property.
        /// </summary>
        /// <param name="identifier">The identifier for the property.</param>
        /// <returns>The default expression of the property.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            // These defaults must agree with the symbol defaults above for a value to be treated
            // as unchanged.
            switch (identifier.Name)
            {
                case IsPercentVisibleName:
                    return false;
                case OrientationName:
                    return SMOrientation.Horizontal;
                case IsIndeterminateName:
                    return false;
                case MaximumName:
                    return 100.0;
                case MinimumName:
                    return 0.0;
                case ValueName:
                    return 0.0;
                case FillBrushName:
                    // A null fill brush means none has been chosen, so no fill attribute needs to
                    // be written.
                    return null;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// Get or set the SMFont with properties that correspond to the properties on
        /// the Font property for the .NET model.
        /// </summary>
        /// <remarks>
        /// This overrides the Font property on PanelControlModel so that any font settings stored for progress bar
        /// instances will be ignored (e.g. saved to XAML)
        /// </remarks>
        public override SMFont Font
        {
            // Always returning null and dropping every assignment means no font is ever stored on
            // a progress bar or saved to markup.
            get
            {
                return null;
            }
            set
            {
            }
        }
        #endregion Properties


        #region Events
        /// <include file='..\PanelCommon\SourceModel\Models\Control.cs' path='docs/Members[@name="SetupDiagramEvents"]/*'/>
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            // The base list is extended rather than replaced so inherited diagram events stay
            // available alongside ValueChanged.
            var diagramEvents = base.SetupDiagramEvents();
            diagramEvents.Add(new ValueChangedDiagramEvent(this));
            return diagramEvents;
        }
        #endregion Events

        #region IConfigurationPaneControl
        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Adds the design namespace at version zero to whatever the base accepts, so files
                // written under that namespace still parse.
                return base.ParsableNamespaceVersionCompatibility.Concat(
                    new[] 
                    {
                        new ParsableNamespaceVersionCompatibility("http://www.ni.com/Controls.LabVIEW.Design", NamespaceSchema.VersionZero)
                    });
            }
        }
        #endregion IConfigurationPaneControl
        
        /// <summary>
        /// Create a control.
        /// </summary>
        protected LVProgressBarModel()
        {
        }

        /// <summary>
        /// LVProgressBar specific Xaml generation rules.
        /// </summary>
        public abstract class LVProgressBarXamlGenerationHelper : PanelControlXamlGenerationHelper
        {
            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    // Value is written to markup as ValidatedValue; the other listed properties
                    // keep their own names.
                    case ValueName:
                        return new NameWithNamespace("ValidatedValue", string.Empty);
                    case IsPercentVisibleName:
                    case OrientationName:
                    case IsIndeterminateName:
                    case MaximumName:
                    case MinimumName:
                    case FillBrushName:
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }
        }
    }

    /// <summary>
    /// Provides property exposure information for <see cref="LVProgressBarModel"/>. Only values that are different than the default need to be exposed.
    /// </summary>
    [ExportModelPropertyInfo(typeof(LVProgressBarModel))]
    public class LVProgressBarPropertyInfo : IModelPropertyInfo
    {
        /// <summary>
        /// Default property to bind to
        /// </summary>
        public PropertySymbol DefaultBindableProperty { get { return LVProgressBarModel.ValueSymbol; } }

        /// <summary>
        /// Properties that cannot be bound to for this model.
        /// </summary>
        public IEnumerable<PropertySymbol> NonBindableProperties { get { return Enumerable.Empty<PropertySymbol>(); } }
    }
}
