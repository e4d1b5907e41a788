using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// This class is used to control some properties related to the compiler.
  /// </summary>
  public class CompileProperties : UserSetting
  {
    public const string ElementName = "CompileProperties";

    private const string CompilerNamespace = "http://www.toolmaker.example/Compiler";

    /// <summary>
    /// PropertySymbol representing the state of the EnableEagerCompile.
    /// </summary>
    public static readonly PropertySymbol EnableEagerCompilePropertySymbol = Element.ExposeStaticProperty<CompileProperties>(
      nameof(EnableEagerCompile),
      obj => obj.EnableEagerCompile,
      (obj, value) => { obj.EnableEagerCompile = (bool)value; },
      PropertySerializers.BooleanSerializer, true
      );

    /// <summary>
    /// Eager compile is on by default, matching the default given to the property symbol.
    /// </summary>
    private bool _enableEagerCompile = true;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public CompileProperties()
    {
    }

    /// <summary>
    /// Constructor that takes an owning element.
    /// </summary>
    /// <param name="element">element that will hold this ElementSettings instance.</param>
    public CompileProperties(Project element)
      : base(element)
    {
    }

    public override XName XmlElementName => XName.Get(ElementName, CompilerNamespace);

    /// <summary> Create an instance of CompileProperties. </summary>
    /// <param name="elementCreateInfo"> Create info for the new element. </param>
    /// <returns> A new instance of the CompileProperties element.</returns>
    [XmlParserFactoryMethodAttribute("CompileProperties", CompilerNamespace)]
    public static CompileProperties Create(IElementCreateInfo elementCreateInfo)
    {
      var compileProperties = new CompileProperties();
      compileProperties.Initialize(elementCreateInfo);
      return compileProperties;
    }

    public bool EnableEagerCompile
    {
      get
      {
        return _enableEagerCompile;
      }
      set
      {
        if (_enableEagerCompile != value)
        {
          _enableEagerCompile = value;
          // Only a real change is enlisted, so setting the same value adds no transaction entry or
          // change notice.
          TransactionRecruiter.EnlistPropertyChanged(this, nameof(EnableEagerCompile));
        }
      }
    }

    // We need something enlisted in the transaction so that validation is called and the EnableEagerCompile value can
    // be persisted in the Project.lvproj.
    public bool DoNotGenerateThisElement
    {
      get
      {
        // Mirrors the eager flag: the element is omitted when eager compile is on, the default, so
        // only the non-default off state is written.
        return _enableEagerCompile;
      }
    }
  }
}
