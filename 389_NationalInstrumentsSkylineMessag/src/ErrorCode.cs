using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Net;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Represents a unique error code.
    /// </summary>
    [Serializable]
    public class ErrorCode : ISerializable
    {
        /// <summary>
        /// Registry keyed by qualified name as produced by ToString. It must stay declared above
        /// Unknown: static field initializers run in textual order, and Register would otherwise
        /// hit a null dictionary.
        /// </summary>
        private static readonly Dictionary<string, ErrorCode> Codes = new Dictionary<string, ErrorCode>();

        /// <summary>
        /// Gets the unknown error code.
        /// </summary>
        public static readonly ErrorCode Unknown = Register(string.Empty, "Unknown");  // this is special, do not have any child error codes

        /// <summary>
        /// Private so that instances come only from Register, UnknownErrorCode or deserialization.
        /// </summary>
        private ErrorCode(string category, string name, string message = null, HttpStatusCode? statusCode = null, int? numericCode = null)
        {
            this.Category = category;
            this.Name = name;
            this.Message = message;
            this.HttpStatusCode = statusCode;
            this.NumericCode = numericCode;
        }

        /// <summary>
        /// Gets the error code category.
        /// </summary>
        public string Category { get; }

        /// <summary>
        /// Gets the error code name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the error code message.
        /// </summary>
        /// <value>
        /// Error codes are tied to Json serialized <see cref="Error"/> instances. The error code is serialized
        /// as a <see cref="Error.Name"/> property. It is made human readable using the message registry.
        /// </value>
        /// <example>job:JobNotFound</example>
        public string Message { get; }

        /// <summary>
        /// Gets the HTTP status code associated with this error code.
        /// </summary>
        public HttpStatusCode? HttpStatusCode { get; }

        /// <summary>
        /// Gets the number code associated with the error code.
        /// </summary>
        public int? NumericCode { get; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // A null or empty category yields the bare name, so Unknown's key is "Unknown";
            // otherwise category "job" and name "JobNotFound" give "job.JobNotFound".
            if (string.IsNullOrEmpty(this.Category))
            {
                return this.Name;
            }
            else
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", this.Category, this.Name);
            }
        }

        /// <summary>
        /// Registers a new error code using the specified category and name.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="name">The name.</param>
        /// <returns>A new <see cref="ErrorCode"/> instance.</returns>
        public static ErrorCode Register(string category, string name)
        {
            ErrorCode e = new ErrorCode(category, name);
            // Dictionary.Add throws ArgumentException on a duplicate key, so each qualified name
            // can be registered once; the same name under different categories is allowed.
            Codes.Add(e.ToString(), e);
            return e;
        }

        /// <summary>
        /// Registers a new error code using the specified category, name and message.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="name">The name.</param>
        /// <param name="message">The message.</param>
        /// <returns>A new <see cref="ErrorCode"/> instance.</returns>
        public static ErrorCode Register(string category, string name, string message)
        {
            ErrorCode e = new ErrorCode(category, name, message: message);
            Codes.Add(e.ToString(), e);
            return e;
        }

        /// <summary>
        /// Registers a new error code using the specified category and name.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="name">The name.</param>
        /// <param name="message">The message.</param>
        /// <param name="numericCode">The numeric code.</param>
        /// <returns>A new <see cref="ErrorCode"/> instance.</returns>
        public static ErrorCode Register(string category, string name, string message, int numericCode)
        {
            ErrorCode e = new ErrorCode(category, name, message: message, numericCode: numericCode);
            Codes.Add(e.ToString(), e);
            return e;
        }

        /// <summary>
        /// Registers a new error code using the specified category and name.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="name">The name.</param>
        /// <param name="message">The message.</param>
        /// <param name="statusCode">The status code.</param>
        /// <returns>A new <see cref="ErrorCode"/> instance.</returns>
        public static ErrorCode Register(string category, string name, string message, HttpStatusCode statusCode)
        {
            ErrorCode e = new ErrorCode(category, name, message: message, statusCode: statusCode);
            Codes.Add(e.ToString(), e);
            return e;
        }

        /// <summary>
        /// Registers a new error code using the specified category and name.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="name">The name.</param>
        /// <param name="message">The message.</param>
        /// <param name="statusCode">The status code.</param>
        /// <param name="numericCode">The numeric code.</param>
        /// <returns>A new <see cref="ErrorCode"/> instance.</returns>
        public static ErrorCode Register(string category, string name, string message, HttpStatusCode statusCode, int numericCode)
        {
            ErrorCode e = new ErrorCode(category, name, message: message, statusCode: statusCode, numericCode: numericCode);
            Codes.Add(e.ToString(), e);
            return e;
        }

        /// <summary>
        /// Looks up an error code given its qualified name.
        /// </summary>
        /// <param name="qualifiedName">Name of the qualified.</param>
        /// <returns>
        /// The <see cref="ErrorCode" />, if one was found registered; null otherwise.
        /// </returns>
        public static ErrorCode Lookup(string qualifiedName)
        {
            ErrorCode c;
            // Returns null for an unregistered name; a null qualifiedName makes TryGetValue throw.
            Codes.TryGetValue(qualifiedName, out c);
            return c;
        }

        /// <summary>
        /// Builds a code that is never added to the registry, so Lookup still misses it. Splits at
        /// the first dot: "a.b.c" gives category "a" and name "b.c", and ToString rebuilds "a.b.c".
        /// </summary>
        internal static ErrorCode UnknownErrorCode(string qualifiedName)
        {
            int dot = qualifiedName.IndexOf('.');
            if (dot != -1)
            {
                return new ErrorCode(category: qualifiedName.Substring(0, dot), name: qualifiedName.Substring(dot + 1));
            }
            else
            {
                // No dot means no category, matching how ToString prints a category-less code.
                return new ErrorCode(category: string.Empty, name: qualifiedName);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorCode"/> class.
        /// </summary>
        protected ErrorCode(SerializationInfo info, StreamingContext context)
        {
            // A deserialized code is a new instance outside the registry; it still compares equal
            // to a registered code with the same category and name.
            this.Category = info.GetString("Category");
            this.Name = info.GetString("Name");
            this.Message = info.GetString("Message");
            this.HttpStatusCode = (HttpStatusCode?)info.GetValue("HttpStatusCode", typeof(HttpStatusCode?));
            this.NumericCode = (int?)info.GetValue("NumericCode", typeof(int?));
        }

        /// <summary>
        /// Adds extra information to the serialization stream.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Category", this.Category, typeof(string));
            info.AddValue("Name", this.Name, typeof(string));
            info.AddValue("Message", this.Message, typeof(string));
            info.AddValue("HttpStatusCode", this.HttpStatusCode, typeof(HttpStatusCode?));
            info.AddValue("NumericCode", this.NumericCode, typeof(int?));
        }

        /// <summary>
        /// Adds extra information to the serialization stream.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        [SecurityCritical]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The explicit interface method guards null and forwards to the protected virtual one,
            // which subclasses can override to add fields.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            this.GetObjectData(info, context);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            ErrorCode item = obj as ErrorCode;
            // Identity is category and name only; message, HTTP status and numeric code are
            // ignored, so two codes differing only in those are equal.
            return item != null && this.Category == item.Category && this.Name == item.Name;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Only Category and Name feed the hash, matching Equals; null strings hash to zero
                // through the default comparer.
                var hash = -1660003265;

                hash = (hash * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Category);
                hash = (hash * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Name);
                return hash;
            }
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        public static bool operator ==(ErrorCode code1, ErrorCode code2)
        {
            // The default comparer returns true for two nulls and false for one null before
            // calling Equals, so this never recurses into ==.
            return EqualityComparer<ErrorCode>.Default.Equals(code1, code2);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        public static bool operator !=(ErrorCode code1, ErrorCode code2)
        {
            return !(code1 == code2);
        }
    }
}
