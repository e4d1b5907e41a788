using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// This class contains additional information on load failures that occurred in either VI loading or project loading. This data
    /// includes the <see cref="Content"/> that couldn't be loaded, qualified names that couldn't be resolved, and properties that were
    /// set to bad values.
	/// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class ExtendedContentData
    {
        /// <summary>
        /// Element returns this field, so Content must convert to Element.
        /// </summary>
        private Content _content;
        private Dictionary<string, string> _properties;
        private List<Element> _children;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="content">The content in which to capture additional data.</param>
        public ExtendedContentData(Content content)
        {
            _content = content;
            _properties = new Dictionary<string, string>();
            _children = new List<Element>();
        }

        /// <summary>
        /// The element containing bad or unknown properties.
        /// </summary>
        public Element Element 
        { 
            get 
            { 
                return _content; 
            } 
        }

        /// <summary>
        /// A collection of bad or unknown property values.
        /// </summary>
        public Dictionary<string, string> Properties 
        { 
            get 
            { 
                return _properties; 
            } 
        }

        /// <summary>
        /// Child scopes or elements that fail to extract properties but should be given a chance to.
        /// </summary>
        public List<Element> Children
        {
            get
            {
                return _children;
            }
        }
    }

    /// <summary>
    /// This object is reported to localization serialization when bad or unknown properties are encountered.
    /// </summary>
    public class ExtendedSourceFileData
    {
        /// <summary>
        /// Unknown and bad properties are kept in separate maps keyed by element. The same element
        /// may appear in both.
        /// </summary>
        private Dictionary<Element, ExtendedContentData> _unknownData;
        private Dictionary<Element, ExtendedContentData> _badData;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public ExtendedSourceFileData()
        {
            _unknownData = new Dictionary<Element, ExtendedContentData>();
            _badData = new Dictionary<Element, ExtendedContentData>();
        }

        /// <summary>
        /// Reports an unknown XML attribute for the specified element.
        /// </summary>
        /// <param name="content">The element that contains the corresponding unknown property.</param>
        /// <param name="name">The name of the property that caused deserialization to fail</param>
        /// <param name="value">The value of the property that caused deserialization to fail</param>
        public void ReportUnknownName(Content content, string name, string value)
        {
            ExtendedContentData data;
            // One ExtendedContentData is created per element on its first report and reused after
            // that.
            if (!_unknownData.TryGetValue(content, out data))
            {
                data = new ExtendedContentData(content);
                _unknownData.Add(content, data);
            }

            // Dictionary.Add throws ArgumentException if the same property name is reported twice
            // for one element. A null name throws ArgumentNullException.
            data.Properties.Add(name, value);
        }

        /// <summary>
        /// Reports a bad XML attribute for the specified element.
        /// </summary>
        /// <param name="content">The element that contains the corresponding bad property.</param>
        /// <param name="name">The name of the property whose value failed to be parsed</param>
        /// <param name="value">The value of the property that couldn't be parsed</param>
        public void ReportBadValue(Content content, string name, string value)
        {
            ExtendedContentData data;
            if (!_badData.TryGetValue(content, out data))
            {
                data = new ExtendedContentData(content);
                _badData.Add(content, data);
            }

            // Same per-element rule as unknown names: a repeated property name throws.
            data.Properties.Add(name, value);
        }

        /// <summary>
        /// Gets a value indicating whether this element has bad properties.
        /// </summary>
        /// <param name="element">The element to test for.</param>
        /// <returns>True if the element has bad XML attributes. False otherwise.</returns>
        public bool HasBadValues(Element element)
        {
            // Check this before GetBadValues, which throws KeyNotFoundException for an element
            // that was never reported.
            return _badData.ContainsKey(element);
        }

        /// <summary>
        /// Gets a value indicating whether this element has unknown properties.
        /// </summary>
        /// <param name="element">The element to test for.</param>
        /// <returns>True if the element has unknown XML attributes. False otherwise.</returns>
        public bool HasUnknownNames(Element element)
        {
            // Check this before GetUnknownNames, which throws for an unreported element.
            return _unknownData.ContainsKey(element);
        }

        /// <summary>
        /// Retrieves the bad XML properties for the element.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public List<KeyValuePair<string, string>> GetBadValues(Element element)
        {
            // ToList builds a new list, so changing the result does not touch the stored
            // properties.
            return _badData[element].Properties.ToList();
        }

        /// <summary>
        /// Retrieves the unknown XML properties for the element.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public List<KeyValuePair<string, string>> GetUnknownNames(Element element)
        {
            return _unknownData[element].Properties.ToList();
        }

        /// <summary>
        /// Unions the <paramref name="other"/> set of extended data with the current one.
        /// </summary>
        /// <param name="other">The extended data to union with.</param>
        public void Merge(ExtendedSourceFileData other)
        {
            // Add throws if an element is already recorded here, leaving the merge partly done.
            // The merged entries share the same ExtendedContentData objects as other, so later
            // reports through either one show in both.
            foreach (var unknownItem in other._unknownData)
                _unknownData.Add(unknownItem.Key, unknownItem.Value);

            foreach (var badItem in other._badData)
                _badData.Add(badItem.Key, badItem.Value);
        }
    }
}
