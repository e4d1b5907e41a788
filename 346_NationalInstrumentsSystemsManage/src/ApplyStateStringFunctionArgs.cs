using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemsManagement.State
{
    /// <summary>
    /// The Arguments for <see cref="ApplyStateStringFunctionRequest"/>.
    /// </summary>
    public sealed class ApplyStateStringFunctionArgs : IFunctionArgs
    {
        /// <summary>
        /// Constructs an instance of <see cref="ApplyStateStringFunctionArgs"/> with given configuration.
        /// </summary>
        /// <param name="jsonStateString">String containing the state to apply.</param>
        /// <param name="queue">If <c>true</c> and the minion is already executing, queue the requested state to apply after all existing pending states are completed. If <c>false</c> and the minion is already executing, request an immediate cease in minion execution so that the new state can begin applying.</param>
        internal ApplyStateStringFunctionArgs(string jsonStateString, bool queue)
        {
            JsonStateString = jsonStateString;
            Queue = queue;
            // The state string is inserted verbatim as the first array element, so it must already
            // be valid JSON; with queue set, "{...}" becomes "[{...}, {"__kwarg__": true, "queue":
            // true}]", and without it just "[{...}]".
            SerializedArgs = Queue ?
              string.Format("[{0}, {{\"__kwarg__\": true, \"queue\": true}}]", JsonStateString) :
              string.Format("[{0}]", jsonStateString);
        }

        /// <summary>
        /// Reverses the packing done by the other constructor; the serialized text is kept exactly
        /// as received, so SerializedArgs round-trips unchanged.
        /// </summary>
        internal ApplyStateStringFunctionArgs(IFunctionArgs genericArgs)
        {
            SerializedArgs = genericArgs.SerializedArgs;
            var deserializedArgs = Utilities.Deserialize<object[]>(SerializedArgs);
            // A null result covers null or empty input, since Deserialize returns null for those;
            // an empty array has no state element to read.
            if (deserializedArgs == null || deserializedArgs.Length < 1)
            {
                throw new FormatException("Invalid format for ApplyStateStringFunctionArgs");
            }
            // The first element is re-serialized rather than copied, so whitespace and key order
            // may differ from the text that was originally sent.
            JsonStateString = Utilities.Serialize(deserializedArgs[0]);
            var argsDictionaries = deserializedArgs.Skip(1);
            foreach (var argsDict in argsDictionaries)
            {
                var argDict = argsDict as Dictionary<string, object>;
                object queueObj;
                // Only a real boolean counts; a string "true" or a missing key leaves Queue false,
                // which means the request stops running work instead of queuing.
                if (null != argDict && argDict.TryGetValue("queue", out queueObj) && (queueObj is bool))
                {
                    Queue = (bool)queueObj;
                    // The first dictionary holding a boolean queue wins, and any later
                    // dictionaries are ignored.
                    return;
                }
            }
        }

        /// <summary>
        /// Converts an instance of <see cref="IFunctionArgs"/> to <see cref="ApplyStateStringFunctionArgs"/>.
        /// </summary>
        /// <param name="genericArgs">An instance of <see cref="IFunctionArgs"/>.</param>
        /// <returns>An instance of <see cref="ApplyStateStringFunctionArgs"/>.</returns>
        /// <exception cref="FormatException">Thrown when the argument structure is invalid and cannnot be converted to <see cref="ApplyStateStringFunctionArgs"/>.</exception>
        public static ApplyStateStringFunctionArgs GetSpecificFunctionArgs(IFunctionArgs genericArgs)
        {
            // Wrapping turns format failures raised while parsing into FormatException, matching
            // the documented exception.
            return Utilities.GetSpecificType(genericArgs, x => new ApplyStateStringFunctionArgs(x));
        }

        #region IFunctionArgs

        /// <inheritdoc />
        public string SerializedArgs { get; private set; }

        #endregion IFunctionArgs

        /// <summary>
        /// The json text defining the state.
        /// </summary>
        public string JsonStateString { get; private set; }

        /// <summary>
        /// Whether to queue the applying of the state string or to force current state execution to end .
        /// </summary>
        public bool Queue { get; private set; }
    }
}
