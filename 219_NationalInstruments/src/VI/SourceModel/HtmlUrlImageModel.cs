using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel
{
  /// <summary>
  /// Image model controlled by a URL
  /// </summary>
  [DebuggerDisplay("\\{InstanceName: {InstanceName}, FullParentName: {FullParentName}\\}")]
  public class HtmlUrlImageModel : PanelControlModel, IUpdateFromHtml, IStretchableImage, IHtmlGeneratorProvider
  {
    /// <summary>
    /// Extras
    /// </summary>
    public const string ExtrasName = "Extras";
    /// <summary>
    /// Extras has a null default and no generator service. It is carried on the model only, and its
    /// getter returns null until set.
    /// </summary>
    public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlUrlImageModel>(HtmlUrlImageModel.ExtrasName, null);

    private const string ModelName = "HtmlUrlImage";

    public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);


    [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
    public new static HtmlUrlImageModel Create(IElementCreateInfo info)
    {
      var model = new HtmlUrlImageModel();
      model.Init(info);
      return model;
    }

    /// <summary>
    /// Gets or sets an IDictionary containing unparsed HTML attriutes that should be transferred directly
    /// to the Higher-level Object Representation on the UI Dispatcher
    /// </summary>
    public IDictionary<string, string> Extras
    {
      get
      {
        return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol);
      }

      set
      {
        SetOrReplaceImmediateValue(ExtrasSymbol, value);
      }
    }

    public override XamlGenerationHelper XamlGenerationHelper => new HtmlXamlHelper();

    /// <summary>
    /// Handles updating from attributes that are found on the HTML element, with values that are formatted according to
    /// the LabVIEW behavior expected for those attributes.
    /// </summary>
    /// <param name="name">The attribute name.</param>
    /// <param name="value">The attribute value.</param>
    public void UpdateFromHtmlAttribute(string name, string value)
    {
      // Attribute parsing is handed to the shared URL image helper.
      this.UrlImageModelUpdateFromHtmlAttribute(name, value);
    }

    #region Source

    /// <summary>
    /// The source name
    /// </summary>
    public const string SourceName = "Source";

    /// <summary>
    /// The symbol
    /// </summary>
    public static readonly PropertySymbol SourceSymbol =
      UIModel.ExposePropertySymbol<HtmlUrlImageModel>(SourceName, string.Empty);

    /// <summary>
    /// Path at which the image is found
    /// </summary>
    public string Source
    {
      // The Source symbol carries no generator service. UrlImageHtmlGenerator writes it explicitly
      // under "source".
      get { return ImmediateValueOrDefault<string>(SourceSymbol); }
      set { SetOrReplaceImmediateValue(SourceSymbol, value); }
    }
    #endregion

    #region Alternate

    /// <summary>
    /// The alternate name
    /// </summary>
    public const string AlternateName = "Alternate";

    /// <summary>
    /// The symbol
    /// </summary>
    public static readonly PropertySymbol AlternateSymbol =
      UIModel.ExposePropertySymbol<HtmlUrlImageModel>(AlternateName, string.Empty)
        .WithService(new HtmlPropertyGenerator("alternate", HtmlPropertySerializers.StringSerializer))
        .WithService(new JsonPropertyGenerator("alternate", JsonPropertySerializers.StringSerializer));

    /// <summary>
    /// Text to display if image fails to load
    /// </summary>
    public string Alternate
    {
      // Alternate is emitted by its symbol's own generators, as "alternate" in both HTML and JSON.
      get { return ImmediateValueOrDefault<string>(AlternateSymbol); }
      set { SetOrReplaceImmediateValue(AlternateSymbol, value); }
    }
    #endregion

    #region Stretch

    /// <summary>
    /// The stretch name
    /// </summary>
    public const string StretchName = "Stretch";

    /// <summary>
    /// The symbol
    /// </summary>
    public static readonly PropertySymbol StretchSymbol =
      UIModel.ExposePropertySymbol<HtmlUrlImageModel>(StretchName, SMStretch.Uniform)
        .WithService(new HtmlPropertyGenerator("stretch", JsonPropertySerializers.LowercaseStringSerializer))
        .WithService(new JsonPropertyGenerator("stretch", JsonPropertySerializers.LowercaseStringSerializer));

    /// <summary>
    /// Controls how the image stretches inside the available space.
    /// </summary>
    public SMStretch Stretch
    {
      // Stretch defaults to Uniform, both on the symbol and in DefaultValue. Its symbol generators
      // write it as "stretch".
      get { return ImmediateValueOrDefault<SMStretch>(StretchSymbol); }
      set { SetOrReplaceImmediateValue(StretchSymbol, value); }
    }
    #endregion

    /// <summary>
    /// Extras, Source and Alternate all report string. Stretch reports SMStretch. Everything else
    /// is resolved by the base panel control.
    /// </summary>
    public override System.Type GetPropertyType(PropertySymbol identifier)
    {
      switch (identifier.Name)
      {
        case SourceName:
        case AlternateName:
        case ExtrasName:
          return typeof(string);
        case StretchName:
          return typeof(SMStretch);
        default:
          return base.GetPropertyType(identifier);
      }
    }

    /// <summary>
    /// Get default property value
    /// </summary>
    /// <param name="identifier">property symbol</param>
    /// <returns>default value</returns>
    public override object DefaultValue(PropertySymbol identifier)
    {
      // Defaults for the three image properties are served by name. Other names use the base panel
      // control's default.
      switch (identifier.Name)
      {
        case SourceName:
          return string.Empty;
        case AlternateName:
          return string.Empty;
        case StretchName:
          return SMStretch.Uniform;
        default:
          return base.DefaultValue(identifier);
      }
    }

    /// <summary>
    /// Handles Source only. Alternate and Stretch reach the output through the generators on their
    /// symbols, which the base class applies.
    /// </summary>
    private class UrlImageHtmlGenerator : PanelControlHtmlGenerator
    {
      public override string JsonModelKind => "niUrlImage";
      public override string HtmlElementName => "ni-url-image";

      protected override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression,
        HtmlPropertyGenerationContext context)
      {
        if (propertyName == SourceName)
        {
          // Takes the value from the model's Source property rather than from propertyExpression,
          // so what is written is what the model holds at generation time.
          return context.GenerateString("source", ((HtmlUrlImageModel) context.ControlModel).Source);
        }
        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
      }

      /// <summary>
      /// Mirrors TryGenerateHtmlProperty with the same "source" key. Keep both methods in step.
      /// </summary>
      protected override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression,
        JsonPropertyGenerationContext context)
      {
        if (propertyName == SourceName)
        {
          return context.GenerateString("source", ((HtmlUrlImageModel)context.ControlModel).Source);
        }
        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
      }
    }

    /// <summary>
    /// A new generator is created on every read of this property.
    /// </summary>
    HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new UrlImageHtmlGenerator();

    /// <summary>
    /// Fixed proxy kind for every URL image instance.
    /// </summary>
    public override string ControlProxyKind { get; } = "NationalInstruments.Controls.UrlImageControl";
  }
}
