// Written for this tree: no part holds the type. IPropertyCommand and IPropertyCommandView take it as the control
// item a property command acts on; nothing reads a member of it.
namespace NationalInstruments.LabVIEW.VI.Designer
{
    /// <summary>
    /// The target of a property command: the control item that got selected.
    /// </summary>
    public class PropertyCommandTarget
    {
    }
}
