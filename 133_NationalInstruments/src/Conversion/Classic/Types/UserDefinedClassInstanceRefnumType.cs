using System;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// The refnum type which holds class information.
    /// </summary>
    public class UserDefinedClassInstanceRefnumID : RefnumID
    {
        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        /// <value>The flags.</value>
        public ushort Flags { get; set; }

        /// <summary>
        /// Gets or sets the name of the library.
        /// </summary>
        /// <value>The name of the library.</value>
        public QualifiedName LibraryName { get; set; }
    }

    /// <summary>
    /// User defined refnum type
    /// </summary>
    public class UserDefinedClassInstanceRefnumType : RefnumType
    {
        /// <summary>
        /// Gets the identifier as a class instance refnum identifier.
        /// </summary>
        /// <value>The class instance refnum identifier.</value>
        private UserDefinedClassInstanceRefnumID UserDefinedClassIdentifier
        {
            get
            {
                // The `as` cast yields null when Identifier is unset or is some other RefnumID
                // subclass, and it does not throw here.
                return Identifier as UserDefinedClassInstanceRefnumID;
            }
        }

        /// <summary>
        /// Gets the flags.
        /// </summary>
        /// <value>The flags.</value>
        public ushort Flags
        {
            // Reading Flags throws NullReferenceException unless Identifier is a
            // UserDefinedClassInstanceRefnumID, so the identifier must be assigned before this is
            // read.
            get { return this.UserDefinedClassIdentifier.Flags; }
        }

        /// <summary>
        /// The link name for the ultimate base class of all LabVIEW objects.
        /// </summary>
        public const string UltimateBaseClassLinkName = "LabVIEW Object";

        /// <summary>
        /// An object cookie signifying that we are the default value of this class.
        /// </summary>
        public static readonly object DefaultClassValue = new object();

        /// <summary>
        /// An object cookie signifying that we are *not* the default value.
        /// Typically referencing some form of VI Server refnum.
        /// </summary>
        public static readonly object NonDefaultClassValue = new object();

        /// <summary>
        /// Gets the name of the library.
        /// </summary>
        /// <value>The name of the library.</value>
        public QualifiedName LibraryName
        {
            // LibraryName has the same precondition as Flags: a null or mismatched Identifier
            // throws here.
            get { return this.UserDefinedClassIdentifier.LibraryName; }
        }

        #region Implement Visitor Pattern

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Class instance refnums derive from RefnumType directly, not from
            // UserDefinedBaseRefnumType, and have their own callback.
            visitor.VisitUserDefinedClassInstanceRefnumType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's class instance refnum result.
            return visitor.VisitUserDefinedClassInstanceRefnumType(this);
        }

        #endregion
    }
}
