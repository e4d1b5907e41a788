using System.IO;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.PluginInterfaces;

namespace NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay
{
    /// <summary>
    /// Gives the texts a value display definition names by key (its points' Name attribute): the editor's localized
    /// string of the key in the table named after the definition's file ("Motor.xml": "Motor"), or the key itself when
    /// the editor has no text for it.
    /// </summary>
    public class ValueDisplayStringHelper
    {
        private readonly string _resource;
        private readonly IX3Editor _x3Editor;

        public ValueDisplayStringHelper(string pathToDefinition, IClient client, IX3Editor x3Editor)
        {
            _resource = Path.GetFileNameWithoutExtension(pathToDefinition);
            _x3Editor = x3Editor;
        }

        public string GetString(string key)
        {
            string text = _x3Editor.GetLocalizedString(_resource, key);
            return string.IsNullOrEmpty(text) ? key : text;
        }
    }
}
