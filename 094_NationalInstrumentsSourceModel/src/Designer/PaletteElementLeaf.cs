using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Designer
{
/// <summary>
/// Represents a leaf of the palette. This is just the logical representation,
/// the UI aspect is handled inside the PaletteControl.xaml and classcat.xaml files.
/// </summary>
public class PaletteElementLeaf : PaletteElement
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PaletteElementLeaf"/> class.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="image">The image.</param>
    /// <param name="tooltip">The tooltip.</param>
    /// <param name="target">The target.</param>
    /// <param name="uniqueId">The unique id.</param>
    /// <param name="weight">The weight.</param>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
    public PaletteElementLeaf(string name, string image, string tooltip, string target, string uniqueId, double weight)
        : base(name, image, tooltip, uniqueId, weight)
    {
        // Target is stored as given, and Enabled is set to true only by this constructor.
        Target = target;
        Enabled = true;
    }

    /// <summary>
    /// A leaf built this way starts disabled, with a null Target and the base weight of 0.5.
    /// </summary>
    public PaletteElementLeaf()
    {
    }
    /// <summary>
    /// This is what/who is responsible for creating the element that the user just
    /// dropped onto the screen.
    /// </summary>
    public virtual string Target { get; set; }
}
}
