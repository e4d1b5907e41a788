/*
 * Holds one time zone entry: a resource key used as its name, a standard code and a
 * daylight-saving code, all fixed at construction. Its display text is looked up from resources.
 */
using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.TimeSync.Models
{
    public class TimeZone
    {
        private readonly string _name;
        readonly string _code;
        readonly string _codeDST;

        public TimeZone(string name, string code, string codeDST)
        {
            this._name = name;
            this._code = code;
            this._codeDST = codeDST;
        }

        public string Name
        {
            get { return _name; }
        }

        public string Code
        {
            get { return _code; }
        }

        public string CodeDST
        {
            get { return _codeDST; }
        }

        #region Overrides
        public string HumanReadableString
        {
            get
            {
                // Uses _name as the resource key in the library's culture, so the shown text
                // follows the loaded language.
                return StringLibrary.ResourceManager.GetString(_name, StringLibrary.Culture);
            }
        }
        #endregion

        public override string ToString()
        {
            return HumanReadableString;
        }

    }
}
