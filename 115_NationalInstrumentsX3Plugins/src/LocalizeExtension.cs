/*
 * XAML markup extension that, when the markup is loaded, looks up its Resource and Id in the
 * host's localization and returns the string.
 */
using NationalInstruments.X3.PluginInterfaces;
using System;
using System.Windows.Markup;

namespace NationalInstruments.X3.Plugins
{
    public class LocalizeExtension : MarkupExtension
    {
        public string Resource { get; set; }
        public string Id { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return PluginHost.Environment.GetLocalizedString(this.Resource, this.Id);
        }
    }
}
