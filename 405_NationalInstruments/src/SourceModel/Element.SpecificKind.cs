// Written new: the kind an element's visual behavior and help are looked up by (nodes override it, as the hierarchy
// viewer's nodes and 309's literals do; the plain kind is the element's XML name).
namespace NationalInstruments.SourceModel
{
    public abstract partial class Element
    {
        /// <summary>Gets the string that identifies this kind's specific visual behavior: by default the element's XML name.</summary>
        public virtual string SpecificKind => XmlElementName.ToString();
    }
}
