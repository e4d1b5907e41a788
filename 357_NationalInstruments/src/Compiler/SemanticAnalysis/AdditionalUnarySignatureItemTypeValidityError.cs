using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Factory to create DfirMessages from ImproperlyFormedTypes
    /// </summary>
    public struct TypeMalformationDfirMessageFactory
    {
        /// <summary>
        /// Constructor for TypeMalformationDfirMessageFactory
        /// </summary>
        /// <param name="createVoidError">Function to Create an instance of DfirMessage for voids.</param>
        /// <param name="createEmptyClusterError">Function to Create an instance of DfirMessage for empty clusters.</param>
        /// <param name="createInvalidExternalDataValueReferenceError">Function to Create an instance of DfirMessage for invalid external value references.</param>
        /// <param name="createOverLengthFixedPointError">Function to Create an instance of DfirMessage for Fixed Points that exceed the maximum width.</param>
        /// <param name="createEmptyArrayError">Function to Create an instance of DfirMessage for empty arrays.</param>
        public TypeMalformationDfirMessageFactory(CreateError createVoidError, CreateError createEmptyClusterError, CreateError createInvalidExternalDataValueReferenceError, CreateError createOverLengthFixedPointError, CreateError createEmptyArrayError)
        {
            // Every creator is required up front, so the Invoke calls below need no null checks on
            // the delegates. The checks run in a different order from the parameters, which only
            // affects which name is reported when several are null.
            Verifier.VerifyArgumentIsNotNull(createVoidError, nameof(createVoidError));
            Verifier.VerifyArgumentIsNotNull(createEmptyArrayError, nameof(createEmptyArrayError));
            Verifier.VerifyArgumentIsNotNull(createInvalidExternalDataValueReferenceError, nameof(createInvalidExternalDataValueReferenceError));
            Verifier.VerifyArgumentIsNotNull(createOverLengthFixedPointError, nameof(createOverLengthFixedPointError));
            Verifier.VerifyArgumentIsNotNull(createEmptyClusterError, nameof(createEmptyClusterError));
            // The properties are get-only and set once here. A default-constructed instance of
            // this struct skips the checks and leaves every creator null, so passing one to
            // GetTypeMalformationsAsDfirMessages throws at the first matching malformation.
            VoidErrorCreator = createVoidError;
            EmptyClusterErrorCreator = createEmptyClusterError;
            InvalidExternalDataValueReferenceErrorCreator = createInvalidExternalDataValueReferenceError;
            OverLengthFixedPointErrorCreator = createOverLengthFixedPointError;
            EmptyArrayErrorCreator = createEmptyArrayError;
        }

        /// <summary>
        /// Function to Create an instance of DfirMessage for voids.
        /// </summary>
        public CreateError VoidErrorCreator { get; }

        /// <summary>
        /// Function to Create an instance of DfirMessage for empty clusters.
        /// </summary>
        public CreateError EmptyClusterErrorCreator { get; }

        /// <summary>
        /// Function to Create an instance of DfirMessage for Invalid External Value Reference.
        /// </summary>
        public CreateError InvalidExternalDataValueReferenceErrorCreator { get; }

        /// <summary>
        /// Function to Create an instance of DfirMessage for Fixed Points that exceed the maximum width.
        /// </summary>
        public CreateError OverLengthFixedPointErrorCreator { get; }

        /// <summary>
        /// Function to Create an instance of DfirMessage for empty arrays.
        /// </summary>
        public CreateError EmptyArrayErrorCreator { get; }

        /// <summary>
        /// Gets ImproperlyFormedTypes and returns their DfirMessages.
        /// </summary>
        /// <param name="dataType">The type to analyze</param>
        /// <param name="factory">The factory to use to create messages for said malformations</param>
        /// <returns>An ienumerable containing all the messages created from the ImproperlyFormedTypes.</returns>
        public static System.Collections.Generic.IEnumerable<DfirMessage> GetTypeMalformationsAsDfirMessages(ValriTor dataType, TypeMalformationDfirMessageFactory factory)
        {
            // Each malformation kind yields at most one message, however many times it occurs in
            // the type. The order of messages is fixed: cluster, external reference, array, fixed
            // point, then void.
            var malformations = dataType.ContainsFieldsWithImproperlyFormedType();
            var messages = new System.Collections.Generic.List<DfirMessage>();
            if (malformations.ContainsEmptyCluster())
            {
                DfirMessage dfirMessage = factory.EmptyClusterErrorCreator.Invoke();
                // A creator may return null to suppress its message. A null result adds nothing,
                // and for the four non-void kinds it also leaves the void check free to fire.
                if (dfirMessage != null)
                {
                    messages.Add(dfirMessage);
                }
            }
            if (malformations.ContainsInvalidExternalDataValueReference())
            {
                DfirMessage dfirMessage = factory.InvalidExternalDataValueReferenceErrorCreator.Invoke();
                if (dfirMessage != null)
                {
                    messages.Add(dfirMessage);
                }
            }
            if (malformations.ContainsEmptyArray())
            {
                DfirMessage dfirMessage = factory.EmptyArrayErrorCreator.Invoke();
                if (dfirMessage != null)
                {
                    messages.Add(dfirMessage);
                }
            }
            if (malformations.ContainsOverLengthFixedPoint())
            {
                DfirMessage dfirMessage = factory.OverLengthFixedPointErrorCreator.Invoke();
                if (dfirMessage != null)
                {
                    messages.Add(dfirMessage);
                }
            }
            // Void is reported only when no other malformation produced a message, so a type with
            // an empty cluster and a void yields just the cluster error. Moving this block above
            // the others, or dropping the count check, would add a second message.
            if (messages.Count == 0 && malformations.ContainsVoid())
            {
                DfirMessage dfirMessage = factory.VoidErrorCreator.Invoke();
                if (dfirMessage != null)
                {
                    messages.Add(dfirMessage);
                }
            }
            // An empty list means either no malformations or every matching creator returned null.
            // Callers cannot tell these cases apart from the result alone.
            return messages;
        }
    }

    /// <summary>
    /// Contains type validity flags and additional information.
    /// </summary>
    public class UnaryTypeValidityResult
    {
        /// <summary>
        /// The type validity flags.
        /// </summary>
        public UnaryTypeValidityFlags ValidityFlags { get; set; }

        /// <summary>
        /// The additional unary error information.
        /// </summary>
        public AdditionalUnaryErrorInfo AdditionalUnaryErrorInfo { get; set; }

        /// <summary>
        /// Initializes a new instance of UnaryTypeValidityResult
        /// </summary>
        public UnaryTypeValidityResult()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="UnaryTypeValidityResult"/> class.
        /// </summary>
        /// <param name="inputFlags">TypeValidityResult flags initializing the new instance.</param>
        public UnaryTypeValidityResult(UnaryTypeValidityFlags inputFlags)
        {
            // AdditionalUnaryErrorInfo stays null with this constructor.
            this.ValidityFlags = inputFlags;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnaryTypeValidityResult"/> class.
        /// </summary>
        /// <param name="inputFlags">TypeValidityResult flags initializing the new instance.</param>
        /// <param name="errorInfo">The additional error info.</param>
        public UnaryTypeValidityResult(UnaryTypeValidityFlags inputFlags, AdditionalUnaryErrorInfo errorInfo)
        {
            this.ValidityFlags = inputFlags;
            this.AdditionalUnaryErrorInfo = errorInfo;
        }
    }

    /// <summary>
    /// Supporting extension methods for UnaryTypeValidityFlags
    /// </summary>
    public static class UnaryTypeValidityFlagsExtension
    {
        /// <summary>
        /// Get the IsValid type from given flags.
        /// </summary>
        public static bool IsValid(this UnaryTypeValidityResult flags)
        {
            // The result counts as valid only when the InvalidType bit is clear. Any other flags
            // set alongside it do not change the outcome. ValidityFlags is never null-checked, but
            // flags itself must not be null or this throws.
            return (flags.ValidityFlags & UnaryTypeValidityFlags.InvalidType) == 0;
        }
    }
}
