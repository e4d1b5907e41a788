using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// This mutation updates all array viewer instances if their FixedSize
    /// value has not yet been provided with the proper tag. A FixedSize value
    /// that carries the <code>int</code> tag is retagged with the
    /// <code>ArrayElementIndex</code> tag.
    /// </summary>
    public class ArrayFixedSizeMutation : IXmlMutation
    {

        public ArrayFixedSizeMutation(Version version, DateTime dateAdded, MutationAttributes attributes)
        {
            Version = version;
            DateAdded = dateAdded;
            Attributes = attributes;
        }

        public MutationAttributes Attributes { get; private set; }
        public Version Version { get; private set; }
        public DateTime DateAdded { get; private set; }
        
        public bool MutateForward(ref XElement rootElement, out IDictionary<string,Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutate = false;
            foreach (var element in rootElement.Descendants(_arrayViewerXName))
            {
                // An array viewer without FixedSize keeps no value, so it is skipped.
                var attribute = element.Attribute(_fixedSizeAttributeXName);
                // Check if the attribute exists
                if (attribute == null)
                    continue;
                // Try to parse current value as integer value
                string value;
                // Only values tagged int are retagged; values already tagged ArrayElementIndex
                // fail this parse and stay unchanged, so running the mutation twice is harmless.
                if (MutationHelpers.ParseTagString(attribute.Value, "int", out value))
                {
                    // The number text is kept as parsed and only the tag changes, e.g. "[int]5"
                    // becomes "[ArrayElementIndex]5".
                    attribute.SetValue("[ArrayElementIndex]" + value);
                    mutate = true;
                }
            }

            return mutate;
        }
        
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Forward only; no backward conversion is supported.
            throw new NotSupportedException();
        }

        private static readonly XName _arrayViewerXName = XName.Get("ArrayViewer", "http://www.ni.com/PanelCommon");
        private static readonly XName _fixedSizeAttributeXName = XName.Get("FixedSize");
    }
}
