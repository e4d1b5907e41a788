/*
 * Read-only access to SysProperty values keyed by AttributeTag: indexing, tag listing and lookups
 * by tag or by index, default-taking reads and export to XElement.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.SystemApi {

  public interface IReadOnlyPropertyBag {

    SysProperty this[AttributeTag tagID] { get; }

    IEnumerable<AttributeTag> AttributeTags { get; }

    bool ContainsProperty(AttributeTag tagID);

    int IndexOfPropertyValue(AttributeTag tagID, SysProperty value);

    SysProperty GetFirstPropertyValueAtIndex(int index, SysProperty defValue, params AttributeTag[] tagsToQuery);

    SysProperty GetProperty(AttributeTag tagID);

    /// <summary>
    /// There is one overload per default type; the type of the defValue argument picks the overload
    /// at compile time.
    /// </summary>
    SysProperty GetPropertyOrDefault(AttributeTag tagID, bool defValue);

    SysProperty GetPropertyOrDefault(AttributeTag tagID, int defValue);

    SysProperty GetPropertyOrDefault(AttributeTag tagID, uint defValue);

    SysProperty GetPropertyOrDefault(AttributeTag tagID, double defValue);

    SysProperty GetPropertyOrDefault(AttributeTag tagID, string defValue);

    SysProperty GetPropertyOrDefault(AttributeTag tagID, System.DateTime defValue);

    XElement ExportProperty(AttributeTag tagID);

    XElement ToXElement();

  }
}
