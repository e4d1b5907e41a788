using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Structured error information that indicates a failure to access or manipulate data.
    /// </summary>
    [Serializable]
    public class Error : ISerializable
    {
        /// <summary>
        /// Gets name of the error.
        /// </summary>
        /// <value>
        /// The name uniquely identifies the error across all modules. It can be used by API clients to understand
        /// important failures without needing to parse a localized error message.
        /// </value>
        /// <example>CurrentlyLockedByAnotherUser</example>
        public string Name { get { return this.Code.ToString(); } }

        /// <summary>
        /// Gets a structured error code that can be used for matching and programming tasks.
        /// </summary>
        /// <value>
        /// The numeric code identifies the error. It is unique across all modules and can be used for error analysis and log correlation.
        /// </value>
        /// <example>-200108</example>
        public ErrorCode Code { get; }

        /// <summary>
        /// Gets human readable error information.
        /// </summary>
        /// <value>
        /// The localized message is a human readable description of the problem and how to resolve it.
        /// </value>
        /// <example>The media '30b93aa0-28c7-4be1-be69-e4d4b716d493' has been locked by another user.</example>
        public string Info { get; }

        /// <summary>
        /// Gets list of arguments to the human readable error information.
        /// </summary>
        public List<string> Args { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Error"/> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        public Error(ErrorCode errorCode)
            : this(errorCode, (string[])null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Error"/> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="info">The human readable information.</param>
        /// <param name="args">The args to the human readable information.</param>
        [JsonConstructor]
        public Error(ErrorCode errorCode, string info, List<string> args)
        {
            // Stores Info and Args exactly as given, with no formatting against Code.Message, so a
            // deserialized error keeps the text that was sent.
            this.Code = errorCode;
            this.Info = info;
            this.Args = args;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Error"/> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="args">The message format args. If the error code does not have a predefined message, the first argument
        /// is taken to be the error message. This supports the scenario where modules emit dynamic error messages that are not
        /// registered as part of the error code catalog.</param>
        [SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public Error(ErrorCode errorCode, params string[] args)
        {
            this.Code = errorCode;

            // A registered message is a composite format string filled from args; for "The media
            // '{0}' is locked." and args ["m1"], Info is "The media 'm1' is locked." Fewer args
            // than placeholders makes string.Format throw.
            if (!string.IsNullOrEmpty(this.Code.Message))
            {
                // Only the single-argument constructor passes null; a params call with no
                // arguments gives an empty array, which still goes through string.Format. Args
                // stays null when no array is given.
                if (args != null)
                {
                    this.Info = string.Format(this.Code.Message, args);
                    this.Args = new List<string>(args);
                }
                else
                {
                    this.Info = this.Code.Message;
                }
            }
            else if (args != null)
            {
                // Without a registered message the first argument is the whole message; other
                // arguments are dropped, Args stays null, and an empty array throws because there
                // is no first element.
                this.Info = args[0];
            }
        }

        private Error()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Error"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected Error(SerializationInfo info, StreamingContext context)
        {
            // Keys must match those written in GetObjectData.
            this.Code = (ErrorCode)info.GetValue("Code", typeof(ErrorCode));
            this.Info = info.GetString("Info");
            this.Args = (List<string>)info.GetValue("Args", typeof(List<string>));
        }

        /// <summary>
        /// Adds extra information to the serialization stream.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Code", this.Code, typeof(ErrorCode));
            info.AddValue("Info", this.Info, typeof(string));
            info.AddValue("Args", this.Args, typeof(List<string>));
        }

        /// <summary>
        /// Returns a <see cref="String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Yields "Category.Name: Info", for example "job.JobNotFound: Job 7 not found.", or
            // just the qualified name when Info is null or empty.
            string message = this.Code.ToString();
            if (!string.IsNullOrEmpty(this.Info))
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", message, this.Info);
            }
            else
            {
                return message;
            }
        }
    }
}
