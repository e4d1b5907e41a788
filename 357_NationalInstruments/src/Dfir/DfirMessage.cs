using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// An object used in DFIR Compiler to facilitate easy message storage and extraction.
    /// </summary>
    [DebuggerDisplay("{Severity}, Transform:{TransformCategory}, MessageDescriptor:{Descriptor}")]
    public sealed class DfirMessage : IEquatable<DfirMessage>
    {
        /// <summary>
        /// This message's severity
        /// </summary>
        public MessageSeverity Severity { get; private set; }

        /// <summary>
        /// The transformation category this message came from, or <see langword="null"/>.
        /// </summary>
        public string TransformCategory { get; set; }

        /// <summary>
        /// Descriptor object for the message
        /// </summary>
        public MessageDescriptor Descriptor { get; private set; }

        /// <summary>
        /// Attributes provided from a codec
        /// </summary>
        public IEnumerable<DfirMessageAttribute> Attributes
        {
            get
            {
                return _attributes;
            }
        }

        /// <summary>
        /// Add an attribute for the message and associated codec info
        /// </summary>
        public void AddAttribute(string title, object value)
        {
            // Attributes added through this overload are always user-visible.
            _attributes.Add(new DfirMessageAttribute(title, value));
        }

        public void AddAttribute(string title, object value, bool isUserVisible)
        {
            _attributes.Add(new DfirMessageAttribute(title, value, isUserVisible));
        }

        /// <summary>
        /// Attribute order matters, because Equals and GetHashCode both compare attributes by
        /// position.
        /// </summary>
        private readonly List<DfirMessageAttribute> _attributes = new List<DfirMessageAttribute>();

        /// <summary>
        /// Simple constructor
        /// </summary>
        public DfirMessage(MessageSeverity severity, string transformCategory, MessageDescriptor descriptor)
        {
            Severity = severity;
            TransformCategory = transformCategory;
            Descriptor = descriptor;
        }

        /// <summary>
        /// Constructor that allows for assigning one attribute of the code gen message
        /// </summary>
        public DfirMessage(MessageSeverity severity, string transformCategory, MessageDescriptor descriptor,
            string attributeTitle, object attributeValue) : this(severity, transformCategory, descriptor)
        {
            AddAttribute(attributeTitle, attributeValue);
        }

        /// <summary>
        /// Simple constructor
        /// </summary>
        public DfirMessage(MessageSeverity severity, MessageDescriptor descriptor)
        {
            // Making sure CG messages from tests are handled appropriately
            if (!GlobalTestingState.IsInTestCode)
            {
                // This overload is allowed only in test code, so production messages always go
                // through the constructor that takes a category.
                throw new InvalidOperationException("The DfirMessage constructor without " + nameof(TransformCategory) + " parameter should be called only from tests.");
            }
            Severity = severity;
            Descriptor = descriptor;
        }

        /// <summary>
        /// Constructor that allows for assigning one attribute of the code gen message
        /// </summary>
        public DfirMessage(MessageSeverity severity, MessageDescriptor descriptor,
            string attributeTitle, object attributeValue) : this(severity, descriptor)
        {
            AddAttribute(attributeTitle, attributeValue);
        }

        /// <summary>
        /// Copy-and-modify copy constructor.
        /// </summary>
        public DfirMessage(DfirMessage other)
        {
            Severity = other.Severity;
            TransformCategory = other.TransformCategory;
            Descriptor = other.Descriptor;
            // The copy gets its own list, so adding attributes to it does not change the original;
            // the attribute objects are shared.
            _attributes = new List<DfirMessageAttribute>(other._attributes);
        }

        /// <summary>
        /// Constructor that takes an existing message and adds an attribute on the copy
        /// </summary>
        public DfirMessage(DfirMessage other, string attributeTitle, object attributeValue)
            : this(other)
        {
            AddAttribute(attributeTitle, attributeValue);
        }

        /// <summary>
        /// Copy-and-modify copy constructor allowing errors and exceptions of the copied message
        /// to be downgraded to less severe messages.
        /// </summary>
        public DfirMessage(DfirMessage other, bool filterAndReplaceErrors)
            :this(other)
        {
            // When filtering, errors drop to warnings and exceptions drop to info. All other
            // severities stay as they are.
            if (filterAndReplaceErrors && other.Severity == MessageSeverity.Error)
            {
                Severity = MessageSeverity.Warning;
            }
            else if (filterAndReplaceErrors && other.Severity == MessageSeverity.Exception)
            {
                Severity = MessageSeverity.Info;
            }
        }

        /// <summary>
        /// Duplicates the message
        /// </summary>
        public DfirMessage Duplicate()
        {
            return new DfirMessage(this);
        }

        /// <summary>
        /// Allows copying of a message but changing the severity
        /// </summary>
        public DfirMessage ChangeSeverity(MessageSeverity severity)
        {
            var other = Duplicate();
            // Severity has a private setter, so only a fresh duplicate is changed and the original
            // stays as it was.
            other.Severity = severity;
            return other;
        }

        /// <summary>
        /// Convert to a format compatible with the message view
        /// </summary>
        public override string ToString()
        {
            // This throws if Descriptor is null.
            return string.Format("{0}, Transform:{1}, Message:{2}:{3}", Severity, TransformCategory, Descriptor.ResourceDictionaryName, Descriptor.MessageKey);
        }

        /// <inheritdoc />
        public bool Equals(DfirMessage other)
        {
            if (other == null)
                return false;


            if (ReferenceEquals(this, other))
                return true;

            // Let's do a fast mismatch check on attribute counts
            if(this._attributes.Count != other._attributes.Count)
            {
                return false;
            }

            for (int i = 0, j = this._attributes.Count; i < j; i++)
            {
                if (!this._attributes[i].Equals(other._attributes[i]))
                {
                    return false;
                }
            }

            return Equals(other.Severity, Severity)
                && Equals(other.TransformCategory, TransformCategory)
                && Equals(other.Descriptor, Descriptor);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The type must match exactly; DfirMessage is sealed, so this only turns away other
            // types.
            if (obj.GetType() != typeof(DfirMessage)) return false;
            return Equals((DfirMessage)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            int retVal = this.Severity.GetHashCode();
            retVal = HashCodeHelper.CombineHashCodes(retVal, this.TransformCategory != null ? this.TransformCategory.GetHashCode() : 0);
            retVal = HashCodeHelper.CombineHashCodes(retVal, this.Descriptor.GetHashCode());

            int i = 0;
            foreach (DfirMessageAttribute attribute in this._attributes)
            {
                // Adding the position to each attribute's hash makes the order count: the same
                // attributes in a different order usually hash differently.
                retVal = HashCodeHelper.CombineHashCodes(retVal, attribute.GetHashCode() + i);
                i++;
            }

            return retVal;
        }

        /// <inheritdoc/>
        public static bool operator ==(DfirMessage left, DfirMessage right)
        {
            return Equals(left, right);
        }

        /// <inheritdoc/>
        public static bool operator !=(DfirMessage left, DfirMessage right)
        {
            return !Equals(left, right);
        }
    }

    /// <summary>
    /// A simple class that holds name / value pairs to be attached to
    /// an existing <see cref="DfirMessage"/>.
    /// </summary>
    public sealed class DfirMessageAttribute : IMessageAttribute, IEquatable<IMessageAttribute>, IQueryService, IEquatable<DfirMessageAttribute>
    {
        private readonly string _name;
        
        private readonly object _value;

        private readonly bool _isUserVisible;

        /// <summary>
        /// Simple Constructor.
        /// </summary>
        public DfirMessageAttribute(string name, object value)
            : this(name, value, true)
        {
        }

        /// <summary>
        /// Simple Constructor.
        /// </summary>
        public DfirMessageAttribute(string name, object value, bool isUserVisible)
        {
            _name = name;
            _value = value;
            _isUserVisible = isUserVisible;
        }

        /// <inheritdoc/>
        public string Name { get { return _name; } }

        /// <inheritdoc/>
        public object Value { get { return _value; } }

        /// <inheritdoc/>
        public bool IsUserVisible { get { return _isUserVisible; } }

        /// <summary>
        /// Determines whether this instance and another specified System.Object have the same value.
        /// </summary>
        public bool Equals(DfirMessageAttribute other)
        {
            // Equality is by value through the operator, not by reference.
            return this == other;
        }

        /// <inheritdoc/>
        public bool Equals(IMessageAttribute other)
        {
            var otherDfirMessageAttribute = other as DfirMessageAttribute;
            return otherDfirMessageAttribute != null && Equals(otherDfirMessageAttribute);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return obj is DfirMessageAttribute && Equals((DfirMessageAttribute)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 37 + this.Name.GetHashCode();
                // A null Value hashes as zero, matching equality, which allows null values.
                hash = hash * 37 + (this.Value != null ? this.Value.GetHashCode() : 0);
                hash = hash * 37 + this.IsUserVisible.GetHashCode();
                return hash;
            }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return String.Format(CultureInfo.CurrentCulture, "{0}: {1}", this.Name, this.Value);
        }

        /// <inheritdoc/>
        public QueryResult<T> QueryService<T>()
            where T : class
        {
            // This throws when Value is null.
            return Value.QueryService<T>();
        }

        /// <inheritdoc/>
        public static bool operator ==(DfirMessageAttribute left, DfirMessageAttribute right)
        {
            // Two null attributes are equal; a null and a non-null one are not.
            if ((object)left == null || (object)right == null)
                return (object)left == null && (object)right == null;
            if (ReferenceEquals(left, right))
                return true;

            // Names are compared ordinally, and values with the static object.Equals, so two null
            // values are equal.
            return left.Name == right.Name &&
                   Equals(left.Value, right.Value) &&
                   left.IsUserVisible == right.IsUserVisible;
        }

        /// <inheritdoc/>
        public static bool operator !=(DfirMessageAttribute left, DfirMessageAttribute right)
        {
            return !(left == right);
        }
    }
}
