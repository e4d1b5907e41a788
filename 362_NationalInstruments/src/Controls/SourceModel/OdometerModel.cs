using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System;
using System.Linq;

namespace NationalInstruments.Controls.SourceModel
{
  /// <summary>
  /// Odometer model
  /// </summary>
  public class OdometerModel : LockedDoubleNumericControlModel, IDirectionalControl
  {
    #region Constructor.
    /// <summary>
    /// Protected constructor for code generation
    /// </summary>
    protected OdometerModel()
    {            
    }
    #endregion

    #region XmlElementName.
    /// <summary>
    /// Overridden XML element name
    /// </summary>
    public override XName XmlElementName
    {
      get { return XName.Get(OdometerName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
    }

    /// <summary>
    /// Factory Methods
    /// </summary>
    /// <param name="info">The info</param>
    /// <returns>The created odometer model</returns>
    [XmlParserFactoryMethod(OdometerName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
    public static OdometerModel Create(IElementCreateInfo info)
    {
      var model = new OdometerModel();
      // The constructor is protected, so models are built only through this factory, which the XML
      // parser finds by element name and namespace.
      model.Init(info);
      return model;
    }
    #endregion

    #region IExposedCategoryModel implementation
    /// <summary>
    /// Exposed categories and members on the odometer control.
    /// </summary>
    public override IEnumerable<PartInformation> ControlDesignParts
    {
      get 
      {         
        // The odometer exposes no design parts of its own.
        return Enumerable.Empty<PartInformation>();
      }
    }
    #endregion

    #region General : model writing properties       
    
    /// <summary>
    /// Interaction mode specifies whether to display capabilities for changing the values of the control.
    /// </summary>
    public OdometerInteractionModes InteractionMode
    {
      get { return ImmediateValueOrDefault<OdometerInteractionModes>(InteractionModeSymbol); }
      set
      {
        // Directionality is derived from InteractionMode, so it is captured before the write to
        // tell whether this change also moved it. Only a real change of directionality enlists a
        // notification, so mode changes that keep the same direction stay quiet.
        var orgDirectionality = Directionality;
        SetOrReplaceImmediateValue(InteractionModeSymbol, value);
        //when directionality is changed, enlist a transaction.
        if (orgDirectionality != Directionality)
          this.TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
      }
    }

    /// <summary>
    /// Indicates if the control should use an animation to display odometer values.
    /// </summary>
    public bool UseAnimation
    {
      get { return ImmediateValueOrDefault<bool>(UseAnimationSymbol); }
      set { SetOrReplaceImmediateValue(UseAnimationSymbol, value); }
    }

    /// <summary>
    /// Provides data to allow the integer width of the odometer to be determined.
    /// </summary>
    public int IntegerCount
    {
      get { return ImmediateValueOrDefault<int>(IntegerDigitCountSymbol); }
      set { SetOrReplaceImmediateValue(IntegerDigitCountSymbol, value); }
    }

    /// <summary>
    /// Provides data to allow the fraction width of the odometer to be determined.
    /// </summary>
    public int FractionDigitCount
    {
      get { return ImmediateValueOrDefault<int>(FractionDigitCountSymbol); }
      set { SetOrReplaceImmediateValue(FractionDigitCountSymbol, value); }
    }

    /// <summary>
    /// Gets or sets a <see cref="SMBrush"/> that specifies
    /// the background color of the fraction part of the odometer.
    /// </summary>
    public SMBrush FractionBackground
    {
      get
      {
        return ImmediateValueOrDefault<SMBrush>(FractionBackgroundSymbol);
      }
      set
      {
        SetOrReplaceImmediateValue(FractionBackgroundSymbol, value);
      }
    }

    /// <summary>
    /// Gets or sets a <see cref="SMBrush"/> that specifies
    /// the foreground color of the fraction part of the odometer.
    /// </summary>
    public SMBrush FractionForeground
    {
      get
      {
        return ImmediateValueOrDefault<SMBrush>(FractionForegroundSymbol);
      }
      set
      {
        SetOrReplaceImmediateValue(FractionForegroundSymbol, value);
      }
    }
    #endregion

    #region General : properties read by the model
    /// <summary>
    /// Overrides ControlBaseModel.DefaultValue
    /// </summary>
    /// <param name="identifier">The identifier</param>
    /// <returns>The dafault value</returns>
    public override object DefaultValue(PropertySymbol identifier)
    {
      switch (identifier.Name)
      {
        case UseAnimationName:
          // These defaults must stay equal to the ones given to the matching symbols below, or a
          // value read through this method will differ from a value read through the symbol.
          return (bool)true;
        case InteractionModeName:
          return OdometerInteractionModes.AllowMouseWheelOnly;
        case IntegerDigitCountName:
          // For example, the defaults of 6 integer digits and 1 fraction digit give an odometer of
          // seven digits in total.
          return 6;
        case FractionDigitCountName:
          return 1;
        case FractionBackgroundName:
          return new SMSolidColorBrush(SMColors.White);
        case FractionForegroundName:
          return new SMSolidColorBrush(SMColors.Black);
        default:
          return base.DefaultValue(identifier);
      }
    }

    /// <summary>
    /// Gets the type of a property for this model.
    /// </summary>
    /// <param name="identifier">Name of property</param>
    /// <returns>The type of the property.</returns>
    public override Type GetPropertyType(PropertySymbol identifier)
    {
      switch (identifier.Name)
      {
        case InteractionModeName:
          return typeof(OdometerInteractionModes);
        case UseAnimationName:
          return typeof(bool);
        case IntegerDigitCountName:
          return typeof(int);
        case FractionDigitCountName:
          return typeof(int);
        case FractionBackgroundName:
        case FractionForegroundName:
          return typeof(SMBrush);
        default:
          return base.GetPropertyType(identifier);
      }
    }
    #endregion

    #region XamlGenerationHelper
    /// <summary>
    /// Gets back the xaml generation helper for this model type.
    /// </summary>
    public override XamlGenerationHelper XamlGenerationHelper
    {
      // A new helper is returned on every read.
      get { return new OdometerXamlHelper(); }
    }

    /// <summary>
    /// Helper class which supports writing out a Odometer as XAML.  Inherits from
    /// NumericControlXamlHelper and supports the additional properties defined by Odometer.
    /// </summary>
    public class OdometerXamlHelper : NumericControlXamlHelper
    {
      /// <summary>
      /// Gets the type of control corresponding to this model.
      /// </summary>
      public override Type ControlType
      {
        get { return typeof(Odometer); } 
      }

      /// <summary>
      /// Gets the name of the property as it should appear as an attribute on the System.Xaml element.
      /// If the property does not have a direct attribute mapping, then returns null.
      /// </summary>
      /// <param name="model">The model used to resolve the attribute name.</param>
      /// <param name="propertyName">The odometer model property recognized by LabVIEW.Design.</param>
      /// <returns></returns>
      public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
      {
        var name = propertyName.Name;
        // These six properties are written as attributes under their own names; every other
        // property keeps the mapping of the numeric base helper.
        if (name == OdometerModel.InteractionModeName
          || name == OdometerModel.UseAnimationName
          || name == OdometerModel.IntegerDigitCountName
          || name == OdometerModel.FractionDigitCountName
          || name == OdometerModel.FractionBackgroundName
          || name == OdometerModel.FractionForegroundName)
        {
          return DefaultAttributeName(propertyName);
        }

        return base.AttributeName(model, propertyName);
      }
    }
    #endregion

    #region Private constants.
    private const string OdometerName = "Odometer";
    #endregion

    #region Property Names

    ///<summary>
    /// Names that identify the persisted properties specific to OdometerModel.
    /// </summary>
    public const OdometerInteractionModes AllInteractionModes = (OdometerInteractionModes.AllowKeyboard | OdometerInteractionModes.AllowMouseWheelOnly | OdometerInteractionModes.AllowMouseClick);
    public const string InteractionModeName = "InteractionMode";
    public const string UseAnimationName = "UseAnimation";
    public const string IntegerDigitCountName = "IntegerDigitCount";
    public const string FractionDigitCountName = "FractionDigitCount";
    public const string FractionBackgroundName = "FractionBackground";
    public const string FractionForegroundName = "FractionForeground";
    #endregion

    #region Exposed property symbols
    /// <summary>
    /// Symbols that identify the persisted properties specific to
    /// Odometer. This model shares use with both MVC and MVP generated implementations.
    /// </summary>
    public static readonly PropertySymbol InteractionModeSymbol = UIModel.ExposePropertySymbol<OdometerModel>(InteractionModeName, OdometerInteractionModes.AllowMouseWheelOnly);

    public static readonly PropertySymbol UseAnimationSymbol = UIModel.ExposePropertySymbol<OdometerModel>(UseAnimationName, true);

    public static readonly PropertySymbol IntegerDigitCountSymbol = UIModel.ExposePropertySymbol<OdometerModel>(IntegerDigitCountName, 6);

    public static readonly PropertySymbol FractionDigitCountSymbol = UIModel.ExposePropertySymbol<OdometerModel>(FractionDigitCountName, 1);

    /// <summary>
    /// Only the fraction background is exposed with a brush expression serializer; the fraction
    /// foreground symbol passes none.
    /// </summary>
    public static readonly PropertySymbol FractionBackgroundSymbol = UIModel.ExposePropertySymbol<OdometerModel>(FractionBackgroundName, new SMSolidColorBrush(SMColors.White), SMBrushPropertyExpressionSerializer.StaticInstance);

    public static readonly PropertySymbol FractionForegroundSymbol = UIModel.ExposePropertySymbol<OdometerModel>(FractionForegroundName, new SMSolidColorBrush(SMColors.Black));
    #endregion

    #region Show Directional UI Description
    /// <summary>
    /// This is the implementation of the <see cref="Directionality"/> for <see cref="IDirectionalControl"/>
    /// This directionality does not match ValueInputValueOutput directionality exactly
    /// </summary>
    public Directionality Directionality
    {
      get
      {
        // Only the exact AllowMouseWheelOnly value counts as output only. A combined value that
        // includes it together with another mode, such as keyboard, reads as input and output.
        switch (InteractionMode)
        {
          // Everything Except Mouse Wheel Only allows input.
          case OdometerInteractionModes.AllowMouseWheelOnly:
            return Directionality.Indicator;
          default:
            return Directionality.Control;
        }
      }

      set
      {
        switch (value)
        {
          case Directionality.Control:
            // A control (input and output) enables every interaction mode at once. Reading back gives
            // Control for any mode other than AllowMouseWheelOnly, so a get after
            // this set returns the value that was set.
            InteractionMode = AllInteractionModes;
            break;
          case Directionality.Indicator:
            // Output only maps to AllowMouseWheelOnly, which is also the default mode, so a new
            // odometer starts as output only.
            InteractionMode = OdometerInteractionModes.AllowMouseWheelOnly;
            break;
          default:
            // Only the two directions handled above can be set; any other Directionality value is
            // rejected rather than mapped to a mode.
            throw new NotSupportedException();
        }
      }
    }
    #endregion
  }
}
