using NationalInstruments.SourceModel.Modeling;

// Written new: declared in no part. FrontPanelModelElement implements them and FrontPanelExtensions asks a
// panel element for its owner through IBuddyElement; MethodCall marks itself an IFileStructure.
namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>A panel element that another element (a label of a control) may own.</summary>
    public interface IBuddyElement
    {
        /// <summary>Gets the element that owns this one, or null.</summary>
        Element GetOwnerElement();
    }

    /// <summary>Marks an element that refers to a structure kept in a file of its own (a call of another VI).</summary>
    public interface IFileStructure
    {
    }
}
