using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    /// <summary>
    /// Represents a XML mutation which updates the isTag property on the unscaled channel output infos to true.
    /// </summary>
    public class UnscaledOutputTagMutation : ForwardMutation
    {
        /// <summary>
        /// Initializes a UnscaledOutputTagMutation.
        /// </summary>
        public UnscaledOutputTagMutation() : base("7.1.0d1", new DateTime(2019, 8, 9))
        {
        }

        /// <summary>
        /// Applies the mutation to the xdocument. This selects all the unscaled channel output infos, and updates the isTag property to true.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="addedNamespaces">A dictionary containing any xml namespaces added to the XML.</param>
        /// <returns>True, if a mutation occurs.</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            // ToList lets the count decide the return value: the result is true whenever any
            // element exists, even if it already had IsTag set to true.
            var unscaledChannelOutputInfos =
                rootElement.Descendants(XName.Get("UnscaledChannelOutputInfo", "http://www.ni.com/FlexLogger/DAQmx")).ToList();
            foreach (var channelOutput in unscaledChannelOutputInfos)
            {
                // The value is stored in tagged form, "[bool]true", like other attributes in this
                // format.
                channelOutput.SetAttributeValue("IsTag", "[bool]true");
            }

            return unscaledChannelOutputInfos.Any();
        }
    }
}
