using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.VI
{
    // Written new (no file held it; the assembly's export cache names the store's two exports): the passwords given for
    // the run (the password file's lines, a password entered at the prompt), each under an absolute path or a pattern
    // with the wildcards * and ? (CommandLineUtilities.PasswordFileMessage). A protected file tries those whose pattern
    // matches its path.
    [Export(typeof(IPasswordStore))]
    [Export(typeof(IResetState))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class PasswordStore : IPasswordStore, IResetState
    {
        private readonly List<KeyValuePair<Regex, string>> _passwords = new List<KeyValuePair<Regex, string>>();

        public bool CaseSensitive => false;

        public IEnumerable<string> GetPasswordsForPath(LVPath path)
        {
            var pathString = LVPathHelper.LVPathToString(path);
            return _passwords.Where(pair => pair.Key.IsMatch(pathString)).Select(pair => pair.Value).ToList();
        }

        public void AddPassword(string fileNamePattern, string password)
        {
            var pattern = "^" + Regex.Escape(fileNamePattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            _passwords.Add(new KeyValuePair<Regex, string>(new Regex(pattern, CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase), password));
        }

        public void ResetState()
        {
            _passwords.Clear();
        }
    }
}
