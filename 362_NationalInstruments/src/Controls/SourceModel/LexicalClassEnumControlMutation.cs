using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Migrates Lexical Class EnumSelector enum members.
    /// </summary>
    public class LexicalClassEnumControlMutation : ForwardMutation
    {
        private readonly string _controlsNameSpace = "http://www.ni.com/Controls.LabVIEW.Design";
        /// <summary>
        /// Order matters: a panel qualifies only when its first seven display values match this
        /// list exactly, in this order.
        /// </summary>
        private readonly string[] _lexicalClassMembers = { "[string]Extended", "[string]Non-displayable ASCII", "[string]White Space",
                                                           "[string]Digits", "[string]Uppercase", "[string]Lowercase", "[string]Printable Non-alphanumeric"};

        /// <summary>
        /// Constructs a new LexicalClassEnumControlMutation with the specified version and date added.
        /// </summary>
        /// <param name="version">A System.Version object that contains the major, minor, and release version numbers
        /// for the mutation. The version must not change between an alpha and beta release of LabVIEW.</param>
        /// <param name="dateAdded">A System.DateTime object indicating the date the mutation was added.</param>
        public LexicalClassEnumControlMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Mutates the source model XML to the current version.
        /// </summary>
        /// <param name="rootElement">XElement for the panel being upgraded.</param>
        /// <param name="addedNamespaces">Tells which namespaces were added and the version they were added in.</param>
        /// <returns><see langword="true"/> if any changes were made; otherwise, <see langword="false"/>.</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool result = false;

            var enumSelectors = rootElement
                                .Descendants(XName.Get("EnumSelectorInfo", _controlsNameSpace))
                                .Where(IsExtendedAsciiMember);
            foreach (var element in enumSelectors)
            {
                // The parent holds all infos of one enum, so the whole member list can be checked
                // together.
                var parent = element.Parent; // EnumSelectorInfos
                result |= ChangeLexicalClassEnumSelectorInfo(parent);
            }
            return result;
        }

        private static bool IsExtendedAsciiMember(XElement element)
        {
            return element.Attribute("DisplayValue") != null && element.Attribute("DisplayValue").Value == "[string]Extended";
        }

        private bool ChangeLexicalClassEnumSelectorInfo(XElement enumSelector)
        {
            // All descendants are used, so the positional checks and replacements below assume the
            // infos are the parent's only descendants, in document order.
            var infoElement = enumSelector.Descendants();

            // exit if this is not the Lexical Class.ctl
            if (IsLexicalClassEnumControl(infoElement))
            {
                // special enum member replacements
                infoElement.ElementAt(0).Attribute("DisplayValue").Value = "[string]Non-ASCII";
                // The first two members are renamed in place: "Extended" becomes "Non-ASCII" and
                // "Non-displayable ASCII" becomes "Non-printable ASCII".
                infoElement.ElementAt(1).Attribute("DisplayValue").Value = "[string]Non-printable ASCII";
                return true;
            }
            return false;
        }
        /// <summary>
        /// Check to see whether the EnumSelectorInfos used to display an EnumSelector is being used on the Lexical Class enum control
        /// </summary>
        /// <param name="enumSelectorInfos">The enum selector info elements to check.</param>
        /// <returns>true if the matching control is indeed Lexical Class.ctl, else false</returns>
        private bool IsLexicalClassEnumControl(IEnumerable<XElement> enumSelectorInfos)
        {
            int matching = 0;

            foreach (var enumSelElement in enumSelectorInfos)
            {
                if (matching == _lexicalClassMembers.Length)
                {
                    return false;
                }
                XAttribute displayValue = enumSelElement.Attribute("DisplayValue");
                // A missing DisplayValue compares as null and ends the match.
                if (!_lexicalClassMembers[matching].Equals(displayValue?.Value))
                {
                    break;
                }
                // Once all seven members match, any further infos make this return false.
                matching++;
            }
            return matching == _lexicalClassMembers.Length;
        }
    }
}
