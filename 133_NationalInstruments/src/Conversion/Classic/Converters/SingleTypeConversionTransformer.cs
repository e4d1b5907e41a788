using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Base class helps convert an element of type T
    /// </summary>
    public abstract class SingleTypeConversionTransformer<T> : IBasicObjectConversionTransformer where T : BasicObject
    {
        /// <summary>
        /// Determines whether this transformer should transform the object
        /// </summary>
        protected abstract bool ShouldTransformOfT(T obj);

        /// <summary>
        /// Transforms an object of type 'T'
        /// </summary>
        protected abstract Task TransformOfTAsync(T obj, BasicObjectConversionContext context);
        
        /// <summary>
        /// Return the base type that this converter targets as TypesToMutate
        /// </summary>
        public IEnumerable<Type> TypesToTransform 
        { 
            // Each transformer reports exactly one type, T, and relies on the runner to send it
            // only objects of that type.
            get
            {
                yield return typeof(T); 
            }
        }

        /// <summary>
        /// Determines whether this transformer should transform the object
        /// </summary>
        public bool ShouldTransform(BasicObject obj)
        {
            T objOfT = obj as T;

            // Objects of any other type are declined rather than rejected with an error.
            return objOfT != null && ShouldTransformOfT(objOfT);
        }

        /// <summary>
        /// Transforms an object if it can be cast to type 'T'
        /// </summary>
        public Task TransformAsync(BasicObject obj, BasicObjectConversionContext context)
        {
            T objOfT = obj as T;

            // This differs from ShouldTransform: here a wrong type means the caller broke the
            // contract, so it throws.
            if (objOfT == null)
            {
                throw new InvalidOperationException("Cannot mutate a type that isn't supported by this mutator.");
            }

            return TransformOfTAsync(objOfT, context);
        }

        /// <summary>
        /// Skips and object if it can be cast to type 'T'.
        /// </summary>
        public void Skipped(BasicObject obj, BasicObjectConversionContext context, TransformSkipReason reason)
        {
            T objOfT = obj as T;

            // The same rule applies to skipping: a wrong type throws instead of being silently
            // ignored.
            if (objOfT == null)
            {
                throw new InvalidOperationException("Cannot skip a type that isn't supported by this mutator.");
            }

            SkippedOfT(objOfT, context, reason);
        }

        /// <summary>
        /// Virtual method to handle the case where the object was defined by more than one transform and should otherwise be skipped
        /// </summary>
        protected virtual void SkippedOfT(T obj, BasicObjectConversionContext context, TransformSkipReason reason)
        {
            // By default, a skip means two transformers claimed the same object, which is treated
            // as an error.
            throw new InvalidOperationException("Duplicate transformer found.");
        }

        /// <summary>
        /// Virtual method enabling implementations that need to track additional data to be invoked when the
        /// conversion transformer chooses not to use a transforms returned instance 
        /// (instead presumably opting for the intance returned from another source)
        /// </summary>
        public virtual void Rejected(RejectedReason reason)
        {
        }

        /// <summary>
        /// Enumerates all dependencies found by this transformer during wiring, this is useful if you require additional LLB files you want to be convered
        /// </summary>
        public virtual IEnumerable<FileDependency> ObjectDependencies(BasicObject obj)
        {
            // By default there are no extra file dependencies; derived transformers override this
            // when they link to additional libraries.
            return Enumerable.Empty<FileDependency>();
        }
    }
}
