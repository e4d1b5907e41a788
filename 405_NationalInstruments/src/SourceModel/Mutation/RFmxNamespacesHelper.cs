/*
 * Holds one static dictionary that pairs an old namespace key with the namespace string that
 * replaces it.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Restricted;
namespace NationalInstruments.SourceModel.Mutation
{
    internal class RFmxNamespacesHelper
    {
        /// <summary>
        /// Built once when the type initializes, and each access returns that same dictionary
        /// instance.
        /// </summary>
        public static Dictionary<string, string> AddedNamespaceDictionary { get; } = new Dictionary<string, string>
        {
            //moved to new RF drivers where namespace has some differences:
            {"nirfmx:nirfmx", "NI:RFmx:RFAlriren:RFmx\\.udr:niRFmx"},
        };
    }
}
