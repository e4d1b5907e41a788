using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The base of a drop-down selector's model: a selector (its items, value and value type, its property type
    /// moderator) whose concrete model names its valid value types and its element.
    /// </summary>
    public abstract class DropDownSelectorModel : LVSelectorModel
    {
    }
}
