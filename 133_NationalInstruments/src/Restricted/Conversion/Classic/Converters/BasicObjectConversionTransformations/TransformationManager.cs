/*
 * Indexes exported conversion transformers by the object types they declare and picks which one
 * converts a given BasicObject. Once composition supplies AllTransformers, OnImportsSatisfied
 * builds the type-to-transformer map. GetTransformers then walks an object's type hierarchy to
 * collect the transformers willing to convert it. TransformAsync runs the first of them and
 * notifies the rest that they were skipped; the single shared instance keeps the map for its
 * lifetime.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.BasicObjectConversionTransformations
{
    /// <summary>
    /// Manages transformation of BasicObject instances into collections of <see cref="SourceElement"/>s.
    /// </summary>
    [Export(typeof(TransformationManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class TransformationManager : IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Filled once from OnImportsSatisfied. A transformer declaring several types appears in
        /// each of those types' lists, in import order.
        /// </summary>
        private readonly Dictionary<Type, List<IBasicObjectConversionTransformer>> _transformersByType =
            new Dictionary<Type, List<IBasicObjectConversionTransformer>>();

        [ImportMany]
        public IEnumerable<IBasicObjectConversionTransformer> AllTransformers { get; set; }

        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the transformer to use to transform an object.
        /// </summary>
        /// <param name="obj"><see cref="BasicObject"/> which could potentially be transformed.</param>
        /// <returns>A list of transformers that can trnsform the object, where earlier transformers are preferred.</returns>
        internal ReadOnlyCollection<IBasicObjectConversionTransformer> GetTransformers(BasicObject obj)
        {
            // Walks from the runtime type up through BasicObject; the loop stops only when the
            // next type is BasicObject's own base, so BasicObject registrations are still checked.
            // For a type deriving directly from BasicObject, its own list is checked first, then
            // BasicObject's. Within each assembly group, transformers for more derived types
            // therefore come first.
            var currentType = obj.GetType();
            var candidateTransformers = new List<IBasicObjectConversionTransformer>();
            var framberyTransformers = new List<IBasicObjectConversionTransformer>();

            // the type hierarchy is subscribed to by the transformer
            do
            {
                List<IBasicObjectConversionTransformer> transformers;
                if (_transformersByType.TryGetValue(currentType, out transformers))
                {
                    foreach (var transformer in transformers)
                    {
                        if (transformer.ShouldTransform(obj))
                        {
                            // transformers defined in this assembly are preferred
                            ((transformer.GetType().Assembly == GetType().Assembly) ? candidateTransformers : framberyTransformers).Add(transformer);
                        }
                    }
                }

                currentType = currentType.BaseType;
            }
            while (currentType != null && currentType != typeof(BasicObject).BaseType);

            candidateTransformers.AddRange(framberyTransformers);
            
            return candidateTransformers.AsReadOnly();
            
        }

        /// <summary>
        /// Transforms (converts) the provided <see cref="BasicObject"/> to its next generation equivalent.
        /// </summary>
        /// <param name="obj"><see cref="BasicObject"/> to transform.</param>
        /// <param name="context">Context containing additional data for the conversion.</param>
        /// <returns>An asynchronous operation that will complete when the conversion finishes.</returns>
        internal async Task<IBasicObjectConversionTransformer> TransformAsync(BasicObject obj, BasicObjectConversionContext context)
        {
            Verifier.VerifyArgumentIsNotNull(obj, "obj");

            var transformers = GetTransformers(obj);

            // Only the first candidate runs, bracketed by the context's begin and end
            // notifications. If no transformer accepts the object, nothing happens and null is
            // returned.
            var transformer = transformers.FirstOrDefault();
            if (transformer != null)
            {
                context.OnBeginConversion(obj);
                await transformer.TransformAsync(obj, context);
                context.OnEndConversion(obj);

                // Each remaining candidate is logged and notified as skipped only after the chosen
                // transformer has finished.
                transformers.Skip(1).SafeForEach(t =>
                {
                    ConversionEventSource.Log.BasicObjectTransformerSkipped(obj.VI.Path, t);
                    t.Skipped(obj, context, TransformSkipReason.OtherTransformerRanFirst);
                });
            }

            return transformer;
        }

        private void FillTransformersByType()
        {
            var basicObjectType = typeof(BasicObject);

            // With no imports the map stays empty, so GetTransformers returns nothing and
            // TransformAsync returns null for every object.
            if (AllTransformers == null)
            {
                return;
            }

            foreach (var transformer in AllTransformers)
            {
                // A transformer that declares even one type outside BasicObject's hierarchy is
                // rejected outright and registered for none of its types.
                if (transformer.TypesToTransform.Any(type => !DerivesFromOrIs(type, basicObjectType)))
                {
                    transformer.Rejected(RejectedReason.SupportsObjectsNotDerivedFromBasicObject);
                    continue;
                }

                foreach (var type in transformer.TypesToTransform)
                {
                    if (!_transformersByType.ContainsKey(type))
                    {
                        _transformersByType[type] = new List<IBasicObjectConversionTransformer>();
                    }

                    _transformersByType[type].Add(transformer);
                }
            }
        }

        private static bool DerivesFromOrIs(Type first, Type second)
        {
            Verifier.VerifyArgumentIsNotNull(first, "first");
            Verifier.VerifyArgumentIsNotNull(second, "second");
            // True when first is second or derives from it; null arguments fail verification
            // before the check.
            return second.IsAssignableFrom(first);
        }

        public void OnImportsSatisfied()
        {
            FillTransformersByType(); 
        }
    }
}
