/*
 * Static holder, filled by a MEF import, for the IX3Editor that the dialogs and the localization
 * extension read.
 */
using System;
using NationalInstruments.X3.PluginInterfaces;
using System.ComponentModel.Composition;

namespace NationalInstruments.X3.Plugins
{
    public static class PluginHost
    {
        [Import(typeof(IX3Editor))]
        public static IX3Editor Environment { get; set; }
    }
}
