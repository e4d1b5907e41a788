using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage
{
    /// <summary>
    /// Factory for linkrefs. Auto discovers all the different types
    /// of status items in the current process and is able to expose one 
    /// or multiples states of an existing item.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LinkRefFactory
    {
        /// <summary> Import host. </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>Constructor</summary>
        public LinkRefFactory()
        {
            _linkRefTypes = new Dictionary<LinkRefType, Type>();

            LoadAssembly(GetType().Assembly);
        }

        /// <summary>
        /// Loads a new types that derive from <see cref="LinkRef"/>.
        /// </summary>
        public void LoadAssembly(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes())
            {
                // If this is a link ref
                if (type.IsSubclassOf(typeof(LinkRef)))
                {
                    var attr = type.IsClass ? Attribute.GetCustomAttribute(type, typeof(LinkRefTypeAttribute)) as LinkRefTypeAttribute : null;
                    if (attr != null)
                    {
                        // If this attribute is defined don't allow anyone to add an existing
                        if (_linkRefTypes.ContainsKey(attr.Type))
                        {
                            throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "There is already a constructor for LinkRef type '{0}'.", attr.Type.EnumToString()));
                        }
                        _linkRefTypes[attr.Type] = type;
                    }
                    else
                    {
                        // If the link ref is abtract, no problem.
                        // otherwise throw an exception.
                        if (!type.IsAbstract)
                        {
                            throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Class {0} is a non-abstract LinkRef type that doesn't have a LinkRefInfo attribute.", type.FullName));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Some LinkReftypes are obsolete in their old format, meaning they should not be able to be created
        /// to ensure this use human readable names that are not the same as their enum names. The enum ones exist so that
        /// it is possible to check the real linkreftype when we get one from the file.
        /// </summary>
        private static Dictionary<LinkRefType, String> _linkRefTypeHumanReadable;

        /// <summary>
        /// Get a human readable LinkReftype.
        /// </summary>
        /// <param name="linkRefType">The LinkRefType</param>
        /// <returns>Human readable</returns>
        private static string GetHumanReadableLinkRefName(LinkRefType linkRefType)
        {
            if (_linkRefTypeHumanReadable == null)
            {
                _linkRefTypeHumanReadable = new Dictionary<LinkRefType, string>();
                _linkRefTypeHumanReadable[LinkRefType.VIToUDClassAPILinkRef] = "VI to Programming Interface (VIToUDClassAPILinkRef)";
                _linkRefTypeHumanReadable[LinkRefType.HeapToRCFileLinkRef] = "HeapToRCFileLinkRef";
            }

            string humanReadableString;
            if (_linkRefTypeHumanReadable.TryGetValue(linkRefType, out humanReadableString))
            {
                return humanReadableString;
            }

            if (Enum.IsDefined(typeof(LinkRefType), linkRefType))
            {
                return linkRefType.ToString();
            }

            return humanReadableString ?? linkRefType.EnumToString();
        }

        /// <summary>
        /// Maps LinkRef type to appropriate type.
        /// </summary>
        internal LinkRef CreateInstance(LinkRefType linkRefType, IMessageLog errorLog)
        {
            if (!_linkRefTypes.ContainsKey(linkRefType))
            {
                throw new LinkRefNotSupportedException(string.Format(CultureInfo.CurrentCulture, "LinkRef type {0} is not supported yet.", GetHumanReadableLinkRefName(linkRefType)));
            }
            LinkRef toReturn = (LinkRef)Activator.CreateInstance(_linkRefTypes[linkRefType]);
            toReturn.Host = Host;
            toReturn.ErrorLog = errorLog;
            toReturn.LinkRefType = linkRefType;

            return toReturn;
        }

        #region private

        /// <summary>Maps supported LinkRef types to their implementing classes.</summary>
        private readonly Dictionary<LinkRefType, Type> _linkRefTypes;

        #endregion        
    }
}
