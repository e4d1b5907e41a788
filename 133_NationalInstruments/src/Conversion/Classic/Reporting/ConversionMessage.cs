using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    /// <summary>
    /// Represents a message that is returned to the user in a conversion operation response.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Text) + "}")]
    public class ConversionMessage
    {
        /// <summary>
        /// Gets a key that can be used to load a localized version of this message without localization chopping.
        /// It is recommended to leave this value blank, which will set it to the messages text,
        /// but can be overridden if this message occurs in multiple locations.
        /// </summary>
        public string MessageId { get; private set; }

        /// <summary>
        /// Gets a string meant to be displayed to the end user via a problem-dialog.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Gets the level of this occurrence (ie. Information, Error)
        /// </summary>
        public MessageLevel Level { get; private set; }

        /// <summary>
        /// <para>
        /// Where applicable, gets a list of the generic features (as a <see cref="MessageTag[]"/>) that this message pertains to.
        /// </para>
        /// <para>
        /// Frequently this array is either empty, or has one entry, but if the message
        /// reports a potential uncertainty there may be two tags, for example MonitorSpy.
        /// (In which case there is an uncertainty that the conversion of a Monitor might be incorrect, in addition to
        /// the Spy feature not being supported.)
        /// </para>
        /// </summary>
        public IEnumerable<MessageTag> MessageTags
        {
            get
            {
                // The backing array is copied once in the constructor, so changes to the caller's
                // sequence after construction are not seen.
                return _messageTags;
            }
        }

        /// <summary>
        /// Allows you to decide if the message should automatically capture CurrentGen Object into, if Conversion Option AutoCaptureCurrentGenInfo is enabled,
        /// as well as allows you to decide if NextGen-Object should be automatically written, if ConversionOption AutoCaptureNextGenInfo is enabled.
        /// If these Capture flags are not passed into this API, CurrentGen and NextGen info are not auto-captured, even if AutoCaptureCurrentGenInfo and/or AutoCaptureNextGenInfo flags are enabled.
        /// </summary>
        public ConversionInfoCapture ConversionInfoCapture { get; private set; }

        private const string CurrentGenContentIdString = "CurrentGenContentId";
        private const string CurrentGenContentNameString = "CurrentGenContentName";
        private const string NextGenContentString = "NextGenContent";
        private readonly MessageTag[] _messageTags;

        /// <summary>
        /// Auto-Captures the id of the element that was being converted (CurrentGen action, from the CurrentGen file).
        /// This will not be captured, if Conversion option AutoCaptureCurrentGenInfo is false, or ConversionInfoCapture input does not contain needed AutoCaptureCurrentGenInfo flag.
        /// </summary>
        public string CurrentGenObjectId
        {
            get
            {
                // The `as string` cast returns null if the tag is missing or holds a value of
                // another type.
                return GetTag(CurrentGenContentIdString) as string;
            }

            set
            {
                SetTag(CurrentGenContentIdString, value);
            }
        }

        /// <summary>
        /// Auto-Captures the name of the Object that was being converted (CurrentGen action, from the CurrentGen file).
        /// This will not be captured, if Conversion option AutoCaptureCurrentGenInfo is false, or ConversionInfoCapture input does not contain needed AutoCaptureCurrentGenInfo flag.
        /// </summary>
        public string CurrentGenObjectName
        {
            get
            {
                return GetTag(CurrentGenContentNameString) as string;
            }

            set
            {
                SetTag(CurrentGenContentNameString, value);
            }
        }

        /// <summary>
        /// Auto-Captures a WeakReference to the NextGen element, that was created (NextGen action in NextGen file), while the CurrentGen object which the message is about was being converted.
        /// This will not be captured, if Conversion Option AutoCaptureNextGenInfo is false, or ConversionInfoCapture input does not contain needed AutoCaptureNextGenInfo flag.
        /// </summary>
        public WeakReference<Content> NextGenContent
        {
            get
            {
                // The target may already have been collected. Callers must use TryGetTarget and
                // handle a false result.
                return GetTag(NextGenContentString) as WeakReference<Content>;
            }

            set
            {
                SetTag(NextGenContentString, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the conversion feedback message
        /// should only occur once per ConversionEntry (esentially once per file).
        /// This is especially useful when converting LVClass or LVLib objects.
        /// Because both the LVClass and LVLib are converted at the same time, and managed in a
        /// complex way, it's easier to leverage a flag like this to prevent duplicated problems.
        /// Currently only supports the scenario where the message has a populated MessageId,
        /// since it applies to both LogMessage and UpgradeMessages which do not have a parent ID and need to manage from outside.
        /// </summary>
        public bool IsUniquePerConversionEntry { get; protected set; }
        /// <summary>
        /// Tag names are case-sensitive because the default string comparer is used. Setting a name
        /// again overwrites its value.
        /// </summary>
        private readonly Dictionary<string, object> _tags = new Dictionary<string, object>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ConversionMessage"/> class for use by this conversion message framework only.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        /// <param name="level">The level of this entry, can be Information, Warning or Error.</param>
        /// <param name="tags">Messages are frequently generics features, such as FunctionName or ConstantName.</param>
        /// <param name="conversionInfoCapture">The value that determines if CurrentGen and NextGen info are automatically captured or not.</param>
        protected ConversionMessage(string message, MessageLevel level, IEnumerable<MessageTag> tags, ConversionInfoCapture conversionInfoCapture)
            : this(string.Empty, message, level, tags, conversionInfoCapture)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConversionMessage"/> class for use by this conversion message framework only.
        /// </summary>
        /// <param name="messageId">Key that can be used to load a localized version of this message without localization chopping.</param>
        /// <param name="message">The description of the message.</param>
        /// <param name="level">The level of this entry, can be Information, Warning or Error.</param>
        /// <param name="messageTags">Messages are frequently generics features, such as FunctionName or ConstantName.</param>
        /// <param name="conversionInfoCapture">The value that determines if CurrentGen and NextGen info are automatically captured or not. </param>
        protected ConversionMessage(string messageId, string message, MessageLevel level, IEnumerable<MessageTag> messageTags, ConversionInfoCapture conversionInfoCapture)
        {
            // These setters write into _tags, which is initialised by its field initializer before
            // the constructor body runs. The initial empty or null values mean GetTag returns them
            // rather than null for the id and name.
            CurrentGenObjectId = string.Empty;
            CurrentGenObjectName = string.Empty;
            NextGenContent = null;
            ConversionInfoCapture = conversionInfoCapture;

            Text = message;
            Level = level;
            // This throws if messageTags is null. Duplicate tags are kept as given.
            _messageTags = messageTags.ToArray();
            // The two-parameter-less overload passes string.Empty here. That empty id matters for
            // IsUniquePerConversionEntry, because messages are compared by MessageId.
            MessageId = messageId;
        }

        /// <summary>
        /// Returns the Message text, with the message ID appended.
        /// </summary>
        /// <returns>A string containing the Message text and the message ID</returns>
        public override string ToString()
        {
            // For example, Text "Foo" with MessageId "X1" gives "Foo (X1)". An empty id gives "Foo
            // ()".
            return Text + " (" + MessageId + ")";
        }

        /// <summary>
        /// Tests wether an Error message should be interpreted as a failure.
        /// </summary>
        /// <remarks>This should never be recognized as a problem by the Conversion itself.</remarks>
        /// <returns>True if the conversion is not completely successful.</returns>
        /// <param name="message">An error message, where a failure is determined.</param>
        public static bool IsFailure(ConversionMessage message)
        {
            // Failure is decided only by tags, not by Level. An Error-level message without the
            // NotConverted or Error tag counts as not a failure.
            return message.MessageTags.Contains(MessageTag.NotConverted) ||
                message.MessageTags.Contains(MessageTag.Error);
        }

        /// <summary>
        /// Tests wether an Error message should be interpreted as a problem only as a warning.
        /// </summary>
        /// <remarks>
        /// This is useful for building collections of INCONSISTENT and UNRESOLVED messages easily
        /// as the negation of the IsFailure method.
        /// </remarks>
        /// <param name="message">An error message, where warning is determined.</param>
        /// <returns>True if the conversion is completed without any warning.</returns>
        public static bool IsNotFailure(ConversionMessage message)
        {
            return !IsFailure(message);
        }

        /// <summary>
        /// Sets a property that can be used later on for a variety of purposes.
        /// </summary>
        /// <param name="tagName">Name of property.</param>
        /// <param name="value">Value of property.</param>
        public void SetTag(string tagName, object value)
        {
            // A null value is stored as given. GetTag then returns null, the same as for a missing
            // tag.
            _tags[tagName] = value;
        }

        /// <summary>
        /// Returns the value of a property set by SetTag.
        /// </summary>
        /// <param name="tagName">Name of the property. Case sensitive.</param>
        /// <returns>Value of the property or null if it does not exist.</returns>
        public object GetTag(string tagName)
        {
            object value;
            // TryGetValue avoids an exception for unknown names. A missing tag and a stored null
            // both read as null.
            if (!_tags.TryGetValue(tagName, out value))
            {
                return null;
            }

            return value;
        }
    }
}
