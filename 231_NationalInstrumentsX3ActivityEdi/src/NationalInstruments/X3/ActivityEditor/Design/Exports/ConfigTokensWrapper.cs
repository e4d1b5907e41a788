/*
 * Exposes two settings from the imported ConfigTokens through the IConfigTokens contract. The
 * guided help private key passes reads and writes straight through, and AllowOver30MB is
 * read-only. Both throw a null reference exception if used before MEF sets ConfigTokens.
 */
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
using NationalInstruments.X3.Base;

namespace NationalInstruments.X3.ActivityEditor.Design.Exports
{
    [Export(typeof(IConfigTokens))]
    public class ConfigTokensWrapper : IConfigTokens
    {

        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// Gets or sets the private key used for guided help activities
        /// </summary>
        public string GuidedHelpPrivateKey 
        { 
            get {
            return ConfigTokens.LEGOActivityPrivateKey;
            }
            set
            {
                ConfigTokens.LEGOActivityPrivateKey = value;
            }
        }

        public bool AllowOver30MB
        {
            get { return ConfigTokens.AllowOver30MB; }
        }
    }
}
