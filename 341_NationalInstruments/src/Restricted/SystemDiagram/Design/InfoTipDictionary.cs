/*
 * Resource dictionary that, when constructed, merges in the ContextualHelp library's info tip
 * dictionary so that its templates can be resolved through this one.
 */
using NationalInstruments.ContextualHelp;
using System.Windows;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    public class InfoTipDictionary : ResourceDictionary
    {
        public InfoTipDictionary()
        {
            // Put the OOB templates on top
            MergedDictionaries.Add(new ContextualHelp.InfoTipDictionary());
        }
    }
}
