using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// Where a control definition dependency is located.
/// </summary>
public enum ControlDefinitionDependencyLocation
{
    /// <summary>No dependency.</summary>
    None = 0,
    /// <summary>The dependency is on the model itself.</summary>
    Self = 1,
    /// <summary>The dependency is on an ancestor.</summary>
    Ancestor = 2,
}

/// <summary>
/// The target of a generation.
/// </summary>
public enum GenerationTarget
{
    /// <summary>Generates the JavaScript model.</summary>
    JavaScriptModel = 0,
    /// <summary>Generates HTML.</summary>
    HtmlGeneration = 1,
}

/// <summary>
/// The theme colors of control designs.
/// </summary>
public interface IControlColorTable
{
    /// <summary>Gets or sets the display name.</summary>
    string DisplayName { get; set; }

    /// <summary>Gets the names of the themes.</summary>
    Task<IEnumerable<string>> GetThemeNamesAsync(ICompositionHost host);

    /// <summary>Gets the display name of a theme.</summary>
    Task<string> GetDisplayNameForThemeAsync(ICompositionHost host, string themeName);

    /// <summary>Gets the theme set of a control design, or the default one.</summary>
    Task<ThemeSet> GetThemeSetOrDefaultAsync(ICompositionHost host, string controlDesignName, string themeName);

    /// <summary>Returns whether the theme is the default theme set.</summary>
    bool IsDefaultThemeSet(ICompositionHost host, string themeName);
}

/// <summary>
/// Provides a collection of control designs.
/// </summary>
public interface IControlDesignCollectionProvider
{
    /// <summary>Gets the names of the control designs.</summary>
    IEnumerable<string> ControlDesignNames { get; }

    /// <summary>Gets the control design with the given name.</summary>
    IControlDesignProvider GetControlDesign(string controlDesignName);
}

/// <summary>
/// Metadata of a control design export.
/// </summary>
[MetadataViewImplementation(typeof(ControlDesignInfoImplementation))]
public interface IControlDesignInfo
{
    /// <summary>Gets the provided control designs.</summary>
    [DefaultValue(null)]
    IEnumerable<string> ProvidedControlDesigns { get; }
}

/// <summary>
/// Provides a control design.
/// </summary>
public interface IControlDesignProvider
{
    /// <summary>Gets the control design for an element.</summary>
    ControlDesign GetControlDesignFor(XName elementName, string specialization);

    /// <summary>Gets the control design XML for an element.</summary>
    string GetControlDesignXmlFor(XName elementName, string specialization);

    /// <summary>Gets the theme colors.</summary>
    IControlColorTable ThemeColors { get; }

    /// <summary>Gets the gallery icon of the control design.</summary>
    NineGrid GetControlDesignGalleryIcon();
}

/// <summary>
/// A model that has a control design.
/// </summary>
public interface IControlDesignable
{
    /// <summary>Gets or sets the control design information.</summary>
    ControlDesignPair ControlDesignInfo { get; set; }
}

/// <summary>
/// Behavior of a control in control definitions.
/// </summary>
public interface IControlDefinitionBehavior
{
    /// <summary>Gets whether the control is supported in HTML control definitions.</summary>
    bool IsSupportedInHtmlControlDefinition { get; }
}

/// <summary>
/// Information used when editing the parts of a control.
/// </summary>
public interface IControlEditInfo
{
    /// <summary>Gets or sets the color resolver.</summary>
    IColorResolver Resolver { get; set; }

    /// <summary>Returns whether a part with the given name exists.</summary>
    bool ContainsPart(string name);

    /// <summary>Adds a part.</summary>
    void AddPart(string name, RenderDataCollection image, NationalInstruments.Controls.GuidelineLayout layout);

    /// <summary>Gets the horizontal guidelines.</summary>
    IEnumerable<GuidelineModel> HorizontalGuidelines { get; }

    /// <summary>Adds horizontal guidelines.</summary>
    void AddHorizontalGuidelines(IEnumerable<GuidelineModel> guidelines);

    /// <summary>Gets the vertical guidelines.</summary>
    IEnumerable<GuidelineModel> VerticalGuidelines { get; }

    /// <summary>Adds vertical guidelines.</summary>
    void AddVerticalGuidelines(IEnumerable<GuidelineModel> guidelines);

    /// <summary>Updates the bounds from the parts.</summary>
    void UpdateBoundsFromParts();

    /// <summary>Initializes the bounds from the owner.</summary>
    void InitializeBoundsFromOwner(SMRect bounds);

    /// <summary>Gets the image data of a part.</summary>
    RenderDataCollection GetImageData(string partId, PartBehaviors behaviors);

    /// <summary>Gets the original parts.</summary>
    Dictionary<PartInformation, RenderDataCollection> OriginalParts { get; }

    /// <summary>Adds an original part.</summary>
    void AddOriginalPart(PartInformation part, RenderDataCollection renderData);
}

/// <summary>
/// Initializes the parts of a control for editing.
/// </summary>
public interface IControlEditInitialize
{
    /// <summary>Initializes the control parts.</summary>
    void InitializeControlParts(IControlEditInfo controlPartsModel);

    /// <summary>Gets whether the control can be customized.</summary>
    bool CanCustomize { get; }

    /// <summary>Gets the placeholder image of a content part.</summary>
    PlatformImage GetContentPlaceholderImage(string name, SMRect bounds);
}
