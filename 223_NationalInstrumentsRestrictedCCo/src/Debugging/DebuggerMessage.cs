/*
 * Parses one line of the debugger's text protocol, framed as "@{...}@", into a name, a category
 * taken from its first character, and a list of string arguments. The last colon-separated field
 * holds '|'-separated positions of the colons that end the name and each argument, so an argument
 * may itself contain colons. Subclasses can use the protected constructor to build a message
 * without text, which leaves the argument list empty. They can also override NodePath and
 * ModulePath, which are empty here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    [DebuggerDisplay("{ToString()}")]
    public class DebuggerMessage
    {
        #region Public properties

        public string Name
        {
            get
            {
                return _name;
            }
        }
        
        public DebuggerMessageCategory Category
        {
            get
            {
                return _category;
            }
        }

        #region Internal

        internal IReadOnlyList<string> Arguments
        {
            get
            {
                return _arguments;
            }
        }

        #endregion

        #endregion

        public virtual string NodePath { get { return string.Empty; } }
        public virtual string ModulePath { get { return string.Empty; } }
        
        protected DebuggerMessage(string name, DebuggerMessageCategory category)
        {
            _name = name;
            _category = category;
            _arguments = new List<string>().AsReadOnly();
        }

        #region Message (initial) Constructor

        public DebuggerMessage(string message)
        {
            // @{?typename:arg1:arg2|5:arg1|7:arg2|9:}@, with '?' being a letter a-z: just notification msg
            // @{[+|-|!]typename:arg1:arg2|5:arg1|7:arg2|9:}@, with '[+|-|!]' prefix with leading space(s): message reply
            if (message == null)
            {
                throw new ArgumentException("message argument is not valid");
            }

            // Trailing whitespace is dropped before the framing check. Null input and any framing,
            // prefix or index error throw ArgumentException, while a non-numeric index makes
            // int.Parse throw FormatException.
            message = message.TrimEnd();
            if (!message.StartsWith("@{", StringComparison.OrdinalIgnoreCase) ||
                !message.EndsWith("}@", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("message argument is not valid");
            }

            // Strips the "@{" and "}@", so every position below is two less than in the framed
            // text.
            message = message.Substring(2, message.Length - 4);
            int idxOfLastColon = message.LastIndexOf(':');
            if (idxOfLastColon < 0)
            {
                throw new ArgumentException("message argument is not valid");
            }

            int msgNameStartingIndex = 1;
            // A letter in first place means there is no prefix and the name starts at 0. Otherwise
            // '+', '-' and '!' are skipped as a one-character prefix.
            if (char.IsLetter(message[0]))
            {
                _category = DebuggerMessageCategory.Plain;
                msgNameStartingIndex = 0;
            }
            else if (message[0] == '+')
            {
                _category = DebuggerMessageCategory.Reply;
            }
            else if (message[0] == '-')
            {
                _category = DebuggerMessageCategory.Excuse;
            }
            else if (message[0] == '!')
            {
                _category = DebuggerMessageCategory.Notification;
            }
            else
            {
                throw new ArgumentException("message argument is not valid");
            }

            string indices = message.Substring(idxOfLastColon + 1).Trim();
            List<string> args = new List<string>();
            if (string.IsNullOrEmpty(indices))
            {
                // With nothing after the last colon there are no arguments: "@{!foo:}@" yields the
                // name "foo" and the category Notification.
                _name = message.Substring(msgNameStartingIndex, idxOfLastColon - msgNameStartingIndex);
            }
            else
            {
                string[] msgIdxs = indices.Split(new[] { '|' });
                if (msgIdxs.Length == 0)
                {
                    throw new ArgumentException("message argument is not valid");
                }

                int[] subIdxs = new int[msgIdxs.Length + 1];
                int i = 0;
                foreach (var idx in msgIdxs)
                {
                    // The positions refer to the framed text, so subtracting 2 moves them into the
                    // stripped text. The extra last slot is filled below with the position of the
                    // last colon.
                    subIdxs[i++] = int.Parse(idx, NumberStyles.Integer, CultureInfo.InvariantCulture) - 2;
                }

                byte[] bts = Encoding.Default.GetBytes(message);
                var splitter = new[] { ':' };
                byte colonByte = Encoding.ASCII.GetBytes(splitter)[0];
                for (i = bts.Length - 1; i >= 0; i--)
                {
                    if (bts[i] == colonByte)
                    {
                        subIdxs[msgIdxs.Length] = i;
                        break;
                    }
                }

                // Example: "@{!foo:a:bc:6|8}@" strips to "!foo:a:bc:6|8". The indices 6 and 8
                // become 4 and 6, and the last colon is at 9, so the name is "foo" and the
                // arguments are "a" and "bc".
                _name = Encoding.Default.GetString(bts, msgNameStartingIndex, subIdxs[0] - msgNameStartingIndex);
                for (i = 0; i < msgIdxs.Length; i++)
                {
                    // Each argument runs from just after one colon up to the next, excluding both
                    // colons.
                    int startIndex = subIdxs[i] + 1;
                    int numCharsToGet = subIdxs[i + 1] - startIndex;
                    args.Add(Encoding.Default.GetString(bts, startIndex, numCharsToGet));
                }
            }

            _arguments = args.AsReadOnly();
        }

        #endregion

        public override string ToString()
        {
            var sb = new StringBuilder();
            // Prints, for example, "Message: foo, Flag: Notification, a, bc".
            sb.AppendFormat(CultureInfo.InvariantCulture, "Message: {0}, Flag: {1}", Name, Category);
            foreach (var arg in Arguments)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, ", {0}", arg);
            }

            return sb.ToString();
        }

        #region private members

        readonly string _name;
        readonly DebuggerMessageCategory _category;
        readonly IReadOnlyList<string>  _arguments;
        
        #endregion
    }
}
