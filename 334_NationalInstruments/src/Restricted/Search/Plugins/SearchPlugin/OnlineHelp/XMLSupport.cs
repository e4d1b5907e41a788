/*
 * Turns the XML response of an online help search into hits. FromXml reads the total count and the
 * extended search URL from the Results element, builds one Hit from the Property and Target
 * descendants of each Result element, and adds each hit to the list the holder returns for the
 * given category. A malformed Result is logged through DebugLog and skipped. A missing Results
 * element, totalCount attribute or extSearchURL attribute ends the parse with an XmlException that
 * carries a localized message.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins.Resources;

namespace NationalInstruments.Restricted.Search.Plugins.SearchPlugin.OnlineHelp
{
    static class XMLSupport
    {
        /// <summary>
        /// Writes to debug output under a fixed category name. Debug.WriteLine is conditional on
        /// DEBUG, so these calls do nothing in release builds.
        /// </summary>
        private static void DebugLog(object message)
        {
            Debug.WriteLine(message, LocalizationHelpers.NotLocalized("Online Search Log"));
        }

        /// <summary>
        ///     Parse result XML then put results in HitList
        /// </summary>
        /// <param name="hitsHolder">The <see cref="IHitListHolder"/> which holds the hits.</param>
        /// <param name="resultXml">The string returned from Web API.</param>
        /// <param name="category">The category is the category name displayed in search box.</param>
        /// <returns>Extended search url.</returns>
        internal static string FromXml(this IHitListHolder hitsHolder, string resultXml, string category)
        {
            // Parse sits outside the try, so text that is not XML throws from Parse itself. Only
            // null references below are turned into the localized XmlException.
            var resultsElement = XElement.Parse(resultXml);
            try
            {
                // Element returns null when there is no Results child. The attribute read on the
                // next line then throws NullReferenceException, which the outer catch converts.
                var resultElement = resultsElement.Element(NationalInstruments.Core.LocalizationHelpers.NotLocalized("Results"));
                var totalNumber = 0;
                // A totalCount that is present but not an integer is ignored, and TotalNumber
                // keeps its old value. If the category's list is missing or is not a HitList, the
                // cast gives null and the assignment throws into the outer catch.
                if (Int32.TryParse(resultElement.Attribute(NationalInstruments.Core.LocalizationHelpers.NotLocalized("totalCount")).Value, out totalNumber))
                {
                    (hitsHolder.TryGetHitList(category) as HitList).TotalNumber = totalNumber;
                }

                // Descendants searches the whole subtree, so Result elements at any depth are
                // taken, not only direct children of the root.
                foreach (var result in from r in resultsElement.Descendants(NationalInstruments.Core.LocalizationHelpers.NotLocalized("Result")) select r)
                {
                    // Each result has its own try, so one broken entry is logged and skipped
                    // without losing the others.
                    try
                    {
                        var hit = new Hit();
                        // Nested descendants are scanned too. When a result has more than one
                        // Target, the last one read wins.
                        var descendants = result.Descendants();
                        foreach (var descendant in descendants)
                        {
                            // Names are compared ordinally on the local name, so namespace
                            // prefixes are ignored and case must match exactly.
                            if (String.Compare(descendant.Name.LocalName, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Property"), StringComparison.Ordinal) == 0)
                            {
                                // A Property element without a name attribute throws
                                // NullReferenceException here, and only this hit is dropped.
                                hit.Properties.Add(descendant.Attribute(NationalInstruments.Core.LocalizationHelpers.NotLocalized("name")).Value, descendant.Value);
                            }
                            else if (string.Compare(descendant.Name.LocalName, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Target"), StringComparison.Ordinal) == 0)
                            {
                                hit.Target = descendant.Value;
                            }
                        }

                        // Title arrives as an ordinary Property. It is moved into hit.Title and
                        // removed from the properties. When it is empty or missing, Target is used
                        // instead; for example, an empty Title with Target "x" gives the title
                        // "x".
                        if (hit.Properties.ContainsKey(NationalInstruments.Core.LocalizationHelpers.NotLocalized("Title")))
                        {
                            if (string.IsNullOrEmpty(hit.Properties[NationalInstruments.Core.LocalizationHelpers.NotLocalized("Title")] as string))
                            {
                                hit.Title = hit.Target as string;
                            }
                            else
                            {
                                hit.Title = hit.Properties[NationalInstruments.Core.LocalizationHelpers.NotLocalized("Title")] as string;
                            }

                            hit.Properties.Remove(NationalInstruments.Core.LocalizationHelpers.NotLocalized("Title"));
                        }
                        else
                        {
                            hit.Title = hit.Target as string;
                        }
                        // The list is looked up again for each hit. If it is null, this line
                        // throws and the entry is logged as invalid rather than failing the whole
                        // parse.
                        hitsHolder.TryGetHitList(category).Add(hit);
                    }
                    catch (NullReferenceException)
                    {
                        DebugLog(string.Concat(NationalInstruments.Core.LocalizationHelpers.NotLocalized("Invalid result XML: "), result.ToString()));
                    }
                }

                // The extended search URL is required. If the attribute is missing, the caller
                // gets an XmlException even though hits have already been added to the list.
                return resultElement.Attribute(NationalInstruments.Core.LocalizationHelpers.NotLocalized("extSearchURL")).Value;
            }
            catch (NullReferenceException)
            {
                // Converting null-reference failures gives callers the same exception type for a
                // bad response that Parse throws for malformed text.
                var e = new XmlException(LocalizedStrings.InvalidHttpResponse);
                throw e;
            }
        }
    }
}
