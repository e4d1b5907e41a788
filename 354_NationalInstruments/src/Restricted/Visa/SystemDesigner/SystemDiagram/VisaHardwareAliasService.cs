/*
 * Decides whether a VISA hardware alias is acceptable by matching it against a fixed pattern. It
 * reports a limit of 80 characters and returns the localized requirements text when validation
 * fails.
 */
using System.Text.RegularExpressions;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram
{
    internal class VisaHardwareAliasService : HardwareAliasService
    {
        /// <summary>
        /// Allows only letters, digits, dash and underscore, from 0 to 80 characters, so an empty
        /// alias matches.
        /// </summary>
        private const string ValidVisaAliasPattern = @"^[-_A-Za-z0-9]{0,80}$";

        public override int GetMaximumAliasLength(ISystemModelContent content)
        {
            return 80;
        }

        public override bool ValidateHardwareAlias(string hardwareAlias, ISystemModelContent content, out string message)
        {
            if (IsValidAlias(hardwareAlias))
            {
                message = null;
                return true;
            }
            // On failure the message is the localized alias requirements text, and the caller gets
            // false.
            message = NationalInstruments.Visa.SystemDesigner.LocalizedStrings.VisaAliasRequirements;
            return false;
        }

        internal static bool IsValidAlias(string hardwareAlias)
        {
            return Regex.Match(hardwareAlias, ValidVisaAliasPattern).Success;
        }
    }
}
