using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Win32;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel.Persistence;
using WpfColor = System.Windows.Media.Color;
using System.Text.RegularExpressions;
using VisualModel = NationalInstruments.SourceModel.VisualModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
/// Represents an abstract heap object of base type ClassID.StdNumericBase
/// </summary>
  public abstract class StdNumericBase : DataDisplay
    {
    /// <summary>
    /// Captures text between parentheses without nesting, e.g. "Voltage (V)" yields "V" in group 1.
    /// </summary>
    private const string StringWithinBrackets = @"\(([^)]*)\)";
    private static readonly Regex _regex = new Regex(StringWithinBrackets, RegexOptions.Compiled);

    /// <summary>
    /// Performs configuration of a numeric control that is common to GObject and CCObject
    /// </summary>
    protected abstract void ConfigureNumericControl(BasicObjectConversionContext context, VisualModel model, IControlContext controlContext);

      /// <summary>
/// Gets NumText property.
/// </summary>
      public NumericLabel NumText
      {
      	 get
      	 {
      	     return FindPart(PartID.NumText) as NumericLabel;
      	 }
      }
      
      /// <summary>
/// Gets or sets DataspaceOffset property.
/// </summary>
      [HeapTagName(HeapTagName.DataspaceOffset)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.IgnoredInt32)]
      public int DataspaceOffset { get; set; }
      /// <summary>
/// Gets or sets DataspaceTypeIndex property.
/// </summary>
      [HeapTagName(HeapTagName.DataspaceTypeIndex)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
      public int DataspaceTypeIndex { get; set; }
      /// <summary>
/// Gets or sets Format property.
/// </summary>
      [HeapTagName(HeapTagName.Format)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
      public int Format { get; set; }
      /// <summary>
/// Gets or sets MinimumValue property.
/// </summary>
      [HeapTagName(HeapTagName.StdNumMin)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special0)]
      [SpecialParserType("DDOOrDCOValueTypeParserStdNumeric")]
      public ClassicValue MinimumValue { get; set; }
      /// <summary>
/// Gets or sets MaximumValue property.
/// </summary>
      [HeapTagName(HeapTagName.StdNumMax)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special0)]
      [SpecialParserType("DDOOrDCOValueTypeParserStdNumeric")]
      public ClassicValue MaximumValue { get; set; }
      /// <summary>
/// Gets or sets Increment property.
/// </summary>
      [HeapTagName(HeapTagName.StdNumInc)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special0)]
      [SpecialParserType("DDOOrDCOValueTypeParserStdNumeric")]
      public ClassicValue Increment { get; set; }
          
      internal override SMTextAlignment TextAlignment
      {
          get
          {                
              if (this.NumText != null)
              {
                  return this.NumText.Text.Mode.GetTextAlignment();
              }

              return base.TextAlignment;
          }
      }
      
          /// <summary>
          /// Does nothing when there is no numeric text part. The radix is shown only when the
          /// radix part exists and is not hidden.
          /// </summary>
          internal void ExtractRadix(PreserveFormatString formatInformation)
          {
              if (this.NumText != null)
              {
                  var radix = this.FindPart(PartID.Radix);
                  formatInformation.RadixVisibility = (radix != null) && !radix.Hidden ? SMVisibility.Visible : SMVisibility.Hidden;
                  formatInformation.SetRadixFromFormat(this.NumText.Format);
              }
          }
          
            internal override async System.Threading.Tasks.Task<Literal> CreateConstantAsync(BasicObjectConversionContext context, NationalInstruments.Conversion.Classic.Types.TypeConversionResult result, IConstantContext constantContext)
            {
                ValriTor type = result.ConvertedType;
                // A TypeNameChanged error on an enum type means its item names were altered during
                // type conversion, so the user is warned.
                if (type.IsEnumeration() && result.Errors.OfType<TypeNameChanged>().Any())
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.SpecialCharactersInEnumsNotSupported(this.Label.Text.Value));
                }

                 var literal = await context.VirtualInstrument.CreateLiteralAsync(type, null);

                // Configure the behavior of the owning literal. Although it isn't strictly necessary to configure behavior outside of the AdapterSession
                // (behavior merge is done automatically when behaviors are added to a control/constant/indicator), this goes
                // away in LV>=2013, so behavior merging must be explicitly done earlier than it was earlier. The behaviors at this
                // point are not merged with the partially configured behaviors in other adapter sessions because the control model
                // in the model repository don't correspond to the same control model in classic. For example, there is a numeric
                // control for every numeric data type in 2013, whereas in classic there is only a handful. Therefore behaviors are
                // configured in a single adapter session - until the runtime can do the configure that behavior itself. This should
                // prevent code coverage dumps because a behavior was never generated for a gobject/cco outside of the adapter
                // session.
                var literalBehavior = literal.ModelBehavior as NumericBehavior;
                // Literals whose behavior is not numeric are returned without radix or format
                // configuration.
                if (literalBehavior != null)
                {
                    var formatInformation = new PreserveFormatString();
                    this.ExtractRadix(formatInformation);
                    ConfigureNumericLiteralBehavior(literalBehavior, formatInformation, context, this.GetConstantName(literal));
                }

                return literal;
            }
            
      protected override async Task ConfigureControlAsync(BasicObjectConversionContext context, VisualModel visualModel, IControlContext controlContext)
      {
        await base.ConfigureControlAsync(context, visualModel, controlContext);
        
        ConfigureNumericControl(context, visualModel, controlContext);

        var scale = this.FindPart(PartID.Scale) as Scale;
        // The numeric text format takes precedence over the scale format. With neither present, no
        // format or unit configuration happens.
        var format = this.NumText != null ? this.NumText.Format : (scale != null ? scale.Format : null);
        if (format != null)
        {
            var numericModel = visualModel as INumericModel;
            if (numericModel != null)
            {
                var formatInformation = new PreserveFormatString();
                  var radix = this.FindPart(PartID.Radix);
                  formatInformation.RadixVisibility = (radix != null) && !radix.Hidden ? SMVisibility.Visible : SMVisibility.Hidden;
                formatInformation.SetRadixFromFormat(format);

                  // Prefer UnitLabel over other parts (Scales, and Label) in designating a unit annotation
                  var nonNIUnitLabel = this.FindPart(PartID.UnitLabel) as Label;
                  // A unit label whose text is null is treated like a missing one and falls
                  // through to the label search.
                  if (nonNIUnitLabel != null && nonNIUnitLabel.Text != null)
                  {
                      formatInformation.SetUnitAnnotationFromFormat(nonNIUnitLabel.Text.Value);
                  }
                  else
                  {
                      var settings = context.Host.GetSharedExportedValue<ConvertSettings>();
                      // Units are taken from the caption label only when accessor-name updating is
                      // enabled in the shared settings.
                      if (settings.UpdateAccessorNames)
                      {
                          var label = FindPart(PartID.Label) as Label;
                          if (label != null && nonNIUnitLabel == null)
                          {
                              // If we cannot find the unit in a unit label, then lets make one last attempt to
                              // remove unit from the label
                              var matches = StripUnitFromLabel(label.Text.Value);
                              // Candidates are tried left to right. The first bracketed text
                              // accepted as a unit wins, and later ones are ignored.
                              foreach (Match match in matches)
                              {
                                  if (formatInformation.SetUnitAnnotationFromFormat(match.Groups[1].Value))
                                  {
                                      // We found a match, exit
                                      break;
                                  }
                              }
                          }
                      }
                  }
                // This runs even when no unit was found, so radix and format are still applied.
                formatInformation.ConfigureBehaviorAccordingToFormat(numericModel, formatInformation, context, ControlName);
            }
        }
      }

      private static MatchCollection StripUnitFromLabel(string labelString)
      {
          return _regex.Matches(labelString);
      }
    }
}
