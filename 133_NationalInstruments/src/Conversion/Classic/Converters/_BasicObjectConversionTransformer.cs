using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Transforms classic objects during conversion.
    /// </summary>
    public interface IBasicObjectConversionTransformer
    {
        /// <summary>
        /// Gets the types of objects this transformer handles.
        /// </summary>
        IEnumerable<Type> TypesToTransform { get; }

        /// <summary>
        /// Determines whether the specified object should be transformed.
        /// </summary>
        bool ShouldTransform(BasicObject obj);

        /// <summary>
        /// Transforms the specified object.
        /// </summary>
        Task TransformAsync(BasicObject obj, BasicObjectConversionContext context);

        /// <summary>
        /// Called when the transformation of the specified object was skipped.
        /// </summary>
        void Skipped(BasicObject obj, BasicObjectConversionContext context, TransformSkipReason reason);

        /// <summary>
        /// Called when the transformer was rejected.
        /// </summary>
        void Rejected(RejectedReason reason);

        /// <summary>
        /// Obtains the file dependencies of the specified object.
        /// </summary>
        IEnumerable<FileDependency> ObjectDependencies(BasicObject obj);
    }

    /// <summary>
    /// Receives notifications while the children of an object are traversed.
    /// </summary>
    public interface IBasicObjectConversionTransformerChildHandler
    {
        /// <summary>
        /// Called before a child is traversed.
        /// </summary>
        void PreChildTraversed(BasicObjectConversionContext context, BasicObject obj, BasicObject child);

        /// <summary>
        /// Called after a child is traversed.
        /// </summary>
        void PostChildTraversed(BasicObjectConversionContext context, BasicObject obj, BasicObject child);
    }

    /// <summary>
    /// Why a transformer was rejected.
    /// </summary>
    public enum RejectedReason
    {
        /// <summary>
        /// The only reason at present; a transformer is rejected when TypesToTransform names a type
        /// that does not derive from BasicObject.
        /// </summary>
        SupportsObjectsNotDerivedFromBasicObject = 0,
    }

    /// <summary>
    /// Why a transformation was skipped.
    /// </summary>
    public enum TransformSkipReason
    {
        /// <summary>
        /// The only reason at present: another transformer already handled the object.
        /// </summary>
        OtherTransformerRanFirst = 0,
    }
}
