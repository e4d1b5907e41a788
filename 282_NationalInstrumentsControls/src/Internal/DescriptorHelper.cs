/*
 * Chooses, for a buffer's data type, an IDescriptorHelper that splits values into one buffer per
 * dimension and, for some types, watches a value for changes. GetHelper first asks a generic type
 * maker, which tries MultiDimensionalImpl and then MultiSampleImpl and also holds cached factories
 * for specific types. When that yields no helper, DynamicUnwrapImpl looks at the buffer's contents
 * and builds a helper that converts elements to their one shared runtime type, or returns a shared
 * helper for mixed or empty content. Each closed generic helper type keeps one static descriptor
 * struct that does the real work, and the makers inside DynamicUnwrapImpl are built on first use.
 */
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;

namespace NationalInstruments.Controls.Internal
{
   internal static partial class DescriptorHelper
   {
      /// <summary>
      /// Gets a descriptor helper that describes the specified data type.
      /// </summary>
      /// <param name="buffer">A buffer of the type to create a descriptor helper for. The buffer is used for dynamic unwrapping and is otherwise ignored.</param>
      public static IDescriptorHelper GetHelper(IBuffer buffer)
      {
         // The buffer is dereferenced at once, so a null buffer throws here rather than yielding a
         // null helper.
         var type = buffer.DataType;
         // DigitalSample gets no helper at all and never reaches the makers, so callers must
         // handle a null result.
         if (type == typeof(DigitalSample))
            return null;

         // Make can return null when no listed generic type fits the type, and a cached factory
         // can itself return null, as the int and double entries do. Either way helper ends up
         // null.
         var helper = _descriptorHelperMaker.Make(type)?.Invoke();
         // DynamicUnwrapImpl.Create can also return null, for Empty or for types that have a
         // descriptor, so GetHelper may still return null after this fallback.
         return helper ?? DynamicUnwrapImpl.Create(buffer);
      }

      /// <summary>
      /// Indicates if the specified data type has a corresponding NIDataType descriptor.
      /// </summary>
      public static bool HasDescriptor(Type dataType)
      {
         // Standard enums don't have an NIDataType descriptor, but DataTypeDescriptors knows how to
         // make work with enums dynamically.
         if (dataType.IsEnum)
            return true;

         // Generic dependants get dynamic instances for the generic parameter, but they are still
         // generic so that the CreateMethodMaker framework has the static type information at
         // runtime to create an accurate binding.
         return !dataType.IsInterface && !dataType.ContainsGenericParameters && DataTypeDescriptors.GetDescriptorType(dataType) != null;
      }

      /// <summary>
      /// Marked as not localized. Unwrap stores it as the value of an InvalidData named trait when
      /// a buffer holds elements of a different type.
      /// </summary>
      public static readonly object TypeChangedIdentifier = LocalizationHelpers.NotLocalized("type changed");

      /// <summary>
      /// The cached factories for int and double return null, so GetHelper's null-coalescing sends
      /// those types on to DynamicUnwrapImpl.Create. The other entries return fixed MultiSampleImpl
      /// instances for the listed data and descriptor pairs.
      /// </summary>
      static readonly IGenericMaker<Func<IDescriptorHelper>> _descriptorHelperMaker = GenericMemberUtility
         // Multi dimensional helpers are better than multi sample helpers and not dependent on being able to
         // find other descriptors, so put them first.
         .CreateTypeMaker<IDescriptorHelper>(
            typeof(MultiDimensionalImpl<,>),
            typeof(MultiSampleImpl<,>))

         // These data types claim to be decomposables but they aren't.  We want to use the dynamic unwrap
         // instead.
         .Cache(() => null,
            new Tuple<Type, Type>(typeof(int), typeof(Int32Descriptor)))
         .Cache(() => null,
            new Tuple<Type, Type>(typeof(double), typeof(DoubleDescriptor)))

         // Next in precedence order are decomposables with delegates that were supplied
         .Cache(() => new MultiSampleImpl<double[], Array1DDescriptor<double>>(),
            new Tuple<Type, Type>(typeof(double[]), typeof(Array1DDescriptor<double>)))
         .Cache(() => new MultiSampleImpl<double[,], Array2DDescriptor<double>>(),
            new Tuple<Type, Type>(typeof(double[,]), typeof(Array2DDescriptor<double>)))
         .Cache(() => new MultiSampleImpl<double[][], Array1DDescriptor<double[]>>(),
            new Tuple<Type, Type>(typeof(double[][]), typeof(Array1DDescriptor<double[]>)))
         .Cache(() => new MultiSampleImpl<DataReference, DataReferenceDescriptor>(),
            new Tuple<Type, Type>(typeof(DataReference), typeof(DataReferenceDescriptor)))
         .Cache(() => new MultiSampleImpl<AnalogWaveform<double>, AnalogWaveformDescriptor<double>>(),
            new Tuple<Type, Type>(typeof(AnalogWaveform<double>), typeof(AnalogWaveformDescriptor<double>)))
         .Cache(() => new MultiSampleImpl<ChartCollection<double>, GraphDataCollectionDescriptor<ChartCollection<double>>>(),
            new Tuple<Type, Type>(typeof(ChartCollection<double>), typeof(GraphDataCollectionDescriptor<ChartCollection<double>>)))
         .Cache(() => new MultiSampleImpl<AnalogWaveformCollection<double>, EnumerableDescriptor<AnalogWaveformCollection<double>, AnalogWaveform<double>>>(),
            new Tuple<Type, Type>(typeof(AnalogWaveformCollection<double>), typeof(EnumerableDescriptor<AnalogWaveformCollection<double>, AnalogWaveform<double>>)));

      /// <summary>
      /// Helper for data whose descriptor implements IOpMultiDimensional. The whole buffer goes to
      /// the descriptor in one call, and it reports no multi-sample, observable or dynamic
      /// behaviour. It is built through the generic type maker, not constructed directly in this
      /// code.
      /// </summary>
      [SuppressMessage("Microsoft.Design", "CA1812:DescriptorHelper.MultiDimensionalImpl<TData, TOperations> is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification = "Moving to roslyn")]
      sealed class MultiDimensionalImpl<TData, TOperations> : IDescriptorHelper
         where TOperations : struct, IDataTypeDescriptor<TData>, IOpMultiDimensional<TData>
      {
         /// <summary>
         /// One default-constructed descriptor struct per closed generic type, shared by every
         /// instance of that type.
         /// </summary>
         private static readonly TOperations _ops = new TOperations();

         public Type DataType { get { return typeof(TData); } }
         public bool IsMultiSample { get { return false; } }
         public bool IsObservable { get { return false; } }
         public bool IsDynamic { get { return false; } }
         public object Tag { get; set; }

         public ReadOnlyCollection<Type> GetDimensionDataTypes(object value, Trait decomposeOption)
         {
            // The value must be a TData. The dimension types come from the descriptor, not from
            // this class.
            var dataValue = value.AssertType<TData>();
            return _ops.GetDimensionDataTypes(dataValue, decomposeOption);
         }

         public IList<IBuffer> DecomposeValues(IBuffer values, Trait decomposeOption, bool allowEmptyBuffers, bool allowMixedTypes = false)
         {
            // Only the buffer and decomposeOption reach the descriptor, so allowEmptyBuffers and
            // allowMixedTypes have no effect here.
            var buffer = values.AssertType<Buffer<TData>>();
            return _ops.DecomposeValues(buffer, decomposeOption);
         }

         public IList<IBuffer> Decompose(object value, Trait decomposeOption)
         {
            // The temporary buffer made from the single value is disposed once DecomposeValues
            // returns, and empty results are allowed by passing true.
            using (var buffer = value.AssertType<TData>().GetBuffer())
               return DecomposeValues(buffer, decomposeOption, true);
         }

         /// <summary>
         /// Observation is not supported: the method returns false and leaves observer untouched.
         /// </summary>
         public bool RegisterValueChangedHandler(object value, Trait decomposeOption, EventHandler<ObservedValueChangedEventArgs> handler, ref object observer)
         {
            return false;
         }

         public bool RegisterValueChangedHandler(IBuffer values, Trait decomposeOption, EventHandler<ObservedValueChangedEventArgs> handler, ref object observer)
         {
            return false;
         }

         /// <summary>
         /// A no-op that, unlike MultiSampleImpl, does not reset observer to null.
         /// </summary>
         public void UnregisterValueChangedHandler(EventHandler<ObservedValueChangedEventArgs> handler, ref object observer)
         {
         }

         public object GetObservedDataSource(object sender)
         {
            return null;
         }
      }

      /// <summary>
      /// Helper for multi-sample data. DecomposeValues splits each sample separately, collects the
      /// pieces by dimension index and joins each dimension's pieces into one buffer. Observation
      /// is available when the descriptor also implements IOpObservable.
      /// </summary>
      [SuppressMessage("Microsoft.Design", "CA1812:DescriptorHelper.MultiSampleImpl<TData, TOperations> is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification = "Moving to roslyn")]
      sealed class MultiSampleImpl<TData, TOperations> : IDescriptorHelper
         where TOperations : struct, IDataTypeDescriptor<TData>, IOpMultiSample<TData>
      {
         private static readonly TOperations _ops = new TOperations();
         /// <summary>
         /// Null when the descriptor does not implement IOpObservable. IsObservable and
         /// RegisterValueChangedHandler both depend on this.
         /// </summary>
         private static readonly IOpObservable<TData> _opObservable = _ops as IOpObservable<TData>;

         public Type DataType { get { return typeof(TData); } }
         public bool IsMultiSample { get { return true; } }
         public bool IsObservable { get { return _opObservable != null; } }
         public bool IsDynamic { get { return false; } }
         public object Tag { get; set; }

         public ReadOnlyCollection<Type> GetDimensionDataTypes(object value, Trait decomposeOption)
         {
            var dataValue = value.AssertType<TData>();
            return _ops.GetDimensionDataTypes(dataValue, decomposeOption);
         }

         public IList<IBuffer> DecomposeValues(IBuffer values, Trait decomposeOption, bool allowEmptyBuffers, bool allowMixedTypes = false)
         {
            var multiDataValue = values.AssertType<Buffer<TData>>();
            // Maps a dimension index to the per-sample buffers for that dimension, creating an
            // empty list the first time an index is used. CurrentCount later gives the number of
            // dimensions seen.
            var decomposedBuffers = new LazyLocalMap<int, List<IBuffer>>(_ => new List<IBuffer>());
            {
               // An empty buffer still produces one pass, using the descriptor's default value, so
               // the result has the right dimension count. For example, Size 0 gives size 1, and i
               // = 0 takes GetDefaultValue().
               var size = Math.Max(1, multiDataValue.Size);
               for (int i = 0; i < size; i++)
               {
                  var dataValue = (i < multiDataValue.Size) ? multiDataValue[i] : _ops.GetDefaultValue();
                  IList<IBuffer> buffers = null;
                  // A null sample skips Decompose and goes straight to invalid buffers.
                  if (dataValue != null)
                  {
                     // A sample whose data was already disposed is treated like an undecomposable
                     // one: buffers stays null and is replaced below.
                     try
                     {
                        buffers = _ops.Decompose(dataValue, decomposeOption);
                     }
                     catch (ObjectDisposedException) {/* The data was already disposed*/}
                  }

                  // Results are replaced with invalid buffers when decomposition failed or, unless
                  // allowEmptyBuffers is set, when the first dimension came back empty. The
                  // rejected buffers are disposed first and then passed in so that index traits
                  // can be copied.
                  if (buffers == null || (!allowEmptyBuffers && buffers[0].Size == 0))
                  {
                     buffers.DisposeAll();
                     buffers = GetInvalidDecomposeBuffers(dataValue, decomposeOption, buffers);
                  }

                  // Buffer j of this sample is appended to dimension j's list, so each list holds
                  // its pieces in sample order.
                  for (int j = 0; j < buffers.Count; j++)
                  {
                     decomposedBuffers[j].Add(buffers[j]);
                  }
               }
            }

            // For example, three samples that each decompose into two buffers give two lists of
            // three pieces, which join into two buffers.
            var joinedResults = new IBuffer[decomposedBuffers.CurrentCount];
            for (int i = 0; i < joinedResults.Length; i++)
            {
               var decomposed = decomposedBuffers[i];
               joinedResults[i] = decomposed.JoinBuffers(allowMixedTypes: allowMixedTypes);
               // The per-sample pieces are disposed after being joined into the dimension's
               // result.
               decomposed.DisposeAll();
            }
            return joinedResults;
         }

         /// <summary>
         /// Builds one invalid buffer per dimension type, so a failed sample still adds a piece to
         /// every dimension.
         /// </summary>
         private static IList<IBuffer> GetInvalidDecomposeBuffers(TData dataValue, Trait decomposeOption, IList<IBuffer> decomposed)
         {
            // A null sample is replaced by the default value so that GetDimensionDataTypes has
            // something to describe.
            var expectedValue = dataValue != null ? dataValue : _ops.GetDefaultValue();
            var types = _ops.GetDimensionDataTypes(expectedValue, decomposeOption);
            // The condition passed is that there was no decomposition result or that its count
            // matches GetDimensionDataTypes. The message reports both counts.
            DalneLix.GuardCondition(decomposed == null || decomposed.Count == types.Count,
               "{0} returned a different number of dimensions for {1} ({2}) and {3} ({4}).",
               _ops, "GetDimensionDataTypes", types.Count, "Decompose", decomposed?.Count);
            var result = new IBuffer[types.Count];
            for (int i = 0; i < result.Length; i++)
            {
               var type = types[i];
               result[i] = BufferExtensions.GetInvalidBuffer(type);
               // An index trait on the original piece is copied to the invalid buffer, so the
               // dimension keeps that marker after the replacement.
               if (decomposed != null && decomposed[i].Traits.Contains(IndexBufferTrait.Instance))
                  result[i].Traits.Add(IndexBufferTrait.Instance);
            }
            return result;
         }

         /// <summary>
         /// Unlike DecomposeValues, there is no default-value or invalid-buffer fallback here.
         /// </summary>
         public IList<IBuffer> Decompose(object value, Trait decomposeOption)
         {
            var data = value.AssertType<TData>();
            return _ops.Decompose(data, decomposeOption);
         }

         /// <summary>
         /// An existing typed observer is reused by swapping its ObservedValue, and the handler
         /// subscribed earlier stays attached. Otherwise any other observer is unregistered and, if
         /// the type is observable, a new observer is created and subscribed. The method returns
         /// true only when an observer exists and the new value differs by reference from the one
         /// it replaced.
         /// </summary>
         public bool RegisterValueChangedHandler(object value, Trait decomposeOption, EventHandler<ObservedValueChangedEventArgs> handler, ref object observer)
         {
            var newValue = value.AssertType<TData>();
            object observedValue;
            var typedObserver = observer as IValueObserver<TData>;
            if (typedObserver != null)
            {
               observedValue = typedObserver.ObservedValue;
               typedObserver.ObservedValue = newValue;
            }
            else
            {
               observedValue = null;
               UnregisterValueChangedHandler(handler, ref observer);
               // For a type that is not observable, typedObserver stays null, so observer becomes
               // null and the method returns false.
               if (IsObservable)
               {
                  typedObserver = _opObservable.GetValueObserver(newValue, decomposeOption);
                  typedObserver.ObservedValueChanged += handler;
               }
            }
            observer = typedObserver;
            // The object inequality here compares references. A fresh observer starts with a null
            // observedValue, so this returns true for any non-null value.
            return observer != null && value != observedValue;
         }

         public bool RegisterValueChangedHandler(IBuffer values, Trait decomposeOption, EventHandler<ObservedValueChangedEventArgs> handler, ref object observer)
         {
            var dataValue = values.AssertType<Buffer<TData>>();
            // Only the buffer's first sample is observed.
            return RegisterValueChangedHandler(dataValue.First(), decomposeOption, handler, ref observer);
         }

         /// <summary>
         /// Detaches the handler and clears the observed value when observer is of this type. In
         /// every case observer is reset to null.
         /// </summary>
         public void UnregisterValueChangedHandler(EventHandler<ObservedValueChangedEventArgs> handler, ref object observer)
         {
            var instance = observer as IValueObserver<TData>;
            if (instance != null)
            {
               instance.ObservedValueChanged -= handler;
               instance.ObservedValue = default(TData);
            }
            observer = null;
         }

         public object GetObservedDataSource(object sender)
         {
            // The sender must be an IValueObserver<TData>, and its current observed value is
            // returned as the source.
            return sender.AssertType<IValueObserver<TData>>().ObservedValue;
         }
      }

      /// <summary>
      /// Helper for buffers of types with no descriptor. It describes a single dimension whose type
      /// is the one runtime type found in the buffer, and DecomposeValues converts elements to that
      /// type. Shared instances cover mixed and empty content.
      /// </summary>
      private sealed class DynamicUnwrapImpl : IDescriptorHelper
      {
         /// <summary>
         /// Both makers start null and are built on first use by the CreateMaker and UnwrapMaker
         /// properties.
         /// </summary>
         static IGenericMaker<Func<IBuffer, DynamicUnwrapImpl>> _createMaker;
         static IGenericMaker<Func<IBuffer, IBuffer>> _unwrapMaker;
         /// <summary>
         /// These shared instances ignore their input buffer and always return an empty buffer of
         /// Empty or object.
         /// </summary>
         static readonly DynamicUnwrapImpl _emptyDynamicUnwrap = new DynamicUnwrapImpl(
            typeof(Empty),
            buffer => BufferPool.GetEmptyBuffer<Empty>());
         static readonly DynamicUnwrapImpl _mixedDynamicUnwrap = new DynamicUnwrapImpl(
            typeof(object),
            buffer => BufferPool.GetEmptyBuffer<object>());

         readonly Func<IBuffer, IBuffer> _unwrap;
         readonly ReadOnlyCollection<Type> _dimensionDataTypes;

         /// <summary>
         /// Returns null for Empty and for types that HasDescriptor accepts, leaving those to the
         /// descriptor-based helpers.
         /// </summary>
         public static DynamicUnwrapImpl Create(IBuffer buffer)
         {
            if (buffer.DataType == typeof(Empty) ||
               DescriptorHelper.HasDescriptor(buffer.DataType))
            {
               return null;
            }

            // Calls Create<TData> with TData set to the buffer's declared data type.
            return CreateMaker.Make(buffer.DataType).Invoke(buffer);
         }

         private static IGenericMaker<Func<IBuffer, DynamicUnwrapImpl>> CreateMaker
         {
            get
            {
               // The expression only identifies the generic Create<TData> method. Make then uses
               // it with the type argument it is given.
               return _createMaker = _createMaker ?? GenericMemberUtility.CreateMethodMaker<IBuffer, DynamicUnwrapImpl>(
                  () => Create<object>(null));
            }
         }

         private static IGenericMaker<Func<IBuffer, IBuffer>> UnwrapMaker
         {
            get
            {
               // Same pattern as CreateMaker: the expression identifies Unwrap<TData, TResult>,
               // and Make uses it with a source and a result type.
               return _unwrapMaker = _unwrapMaker ?? GenericMemberUtility.CreateMethodMaker<IBuffer, IBuffer>(
                  () => Unwrap<object, object>(null));
            }
         }

         private DynamicUnwrapImpl(Type dataType, Func<IBuffer, IBuffer> unwrap)
         {
            DataType = dataType;
            _unwrap = unwrap;
            // The single dimension always has the helper's own DataType.
            _dimensionDataTypes = new ReadOnlyCollection<Type>(new[] { DataType });
         }

         private static DynamicUnwrapImpl Create<TData>(Buffer<TData> buffer)
         {
            var containedTypes = new HashSet<Type>();
            // The scan stops once two distinct runtime types are seen, since only "none", "exactly
            // one" and "more than one" matter below.
            for (int i = 0; containedTypes.Count < 2 && i < buffer.Size; i++)
            {
               var value = buffer[i];
               if (value != null)
               {
                  containedTypes.Add(value.GetType());
               }
            }

            // We only want to create the dynamic unwrap to be used as a multi-sample helper if it represented an object
            // that could not be unwrapped before.  Dynamic unwraps are not used as a decomposable helper due to documentation
            // and behavior restrictions that NIDataInfrastructure puts on decomposables.
            var containedType = containedTypes.FirstOrDefault();
            DynamicUnwrapImpl dynamicUnwrap;
            // For example, an object buffer holding only strings yields a string helper with an
            // object-to-string unwrap. A buffer whose elements are all exactly TData, or all null
            // with Size above zero, returns null, and an empty buffer gets the shared empty
            // helper.
            if (containedTypes.Count == 1 && containedType != typeof(TData))
            {
               var unwrap = UnwrapMaker.Make(typeof(TData), containedType);
               dynamicUnwrap = new DynamicUnwrapImpl(containedType, unwrap);
            }
            else if (containedTypes.Count > 1)
            {
               dynamicUnwrap = _mixedDynamicUnwrap;
            }
            else if (buffer.Size == 0)
            {
               dynamicUnwrap = _emptyDynamicUnwrap;
            }
            else
            {
               dynamicUnwrap = null;
            }

            return dynamicUnwrap;
         }

         /// <summary>
         /// Converts each element to TResult and returns the transformed buffer.
         /// </summary>
         private static IBuffer Unwrap<TData, TResult>(Buffer<TData> buffer)
         {
            var containsCorrectType = true;

            // The local function updates containsCorrectType as elements are processed. Null
            // elements do not count as mismatches, but they still return false like any
            // non-matching value.
            bool TryOperation(TData value, out TResult result)
            {
               bool typesMatch = value is TResult;
               containsCorrectType &= typesMatch || value == null;
               result = typesMatch ? value.AssertType<TResult>() : default(TResult);
               return typesMatch;
            }

            // Passed to Transform as the value for points that TryOperation rejects.
            var invalidPoints = Default<TResult>.InvalidValue;
            var dynamicUnwrapBuffer = buffer.Transform(TryOperation, invalidPoints, buffer.Unit, buffer.Traits);

            // Any non-null element of another type marks the whole result with the InvalidData
            // trait, using TypeChangedIdentifier as its value.
            if (!containsCorrectType)
               dynamicUnwrapBuffer.Traits.Add(new NamedValueTrait(BufferExtensions.InvalidData, TypeChangedIdentifier));
            return dynamicUnwrapBuffer;
         }

         public Type DataType { get; }
         public bool IsMultiSample { get { return true; } }
         public bool IsObservable { get { return false; } }
         public bool IsDynamic { get { return true; } }
         public object Tag { get; set; }

         /// <summary>
         /// The same single-type list is returned whatever value is passed.
         /// </summary>
         public ReadOnlyCollection<Type> GetDimensionDataTypes(object value, Trait decomposeOption)
         {
            return _dimensionDataTypes;
         }

         public IList<IBuffer> DecomposeValues(IBuffer values, Trait decomposeOption, bool allowEmptyBuffers, bool allowMixedTypes = false)
         {
            // For the shared empty and mixed helpers, this returns an empty buffer whatever values
            // contains.
            var unwrap = _unwrap(values);
            return new[] { unwrap };
         }

         public IList<IBuffer> Decompose(object value, Trait decomposeOption)
         {
            // A single value is wrapped in a buffer as is, without the type conversion that
            // DecomposeValues applies.
            var buffer = value.GetBuffer();
            return new[] { buffer };
         }

         /// <summary>
         /// Dynamic helpers never observe values, so both overloads return false and leave observer
         /// unchanged.
         /// </summary>
         public bool RegisterValueChangedHandler(object value, Trait decomposeOption, EventHandler<ObservedValueChangedEventArgs> handler, ref object observer)
         {
            return false;
         }

         public bool RegisterValueChangedHandler(IBuffer values, Trait decomposeOption, EventHandler<ObservedValueChangedEventArgs> handler, ref object observer)
         {
            return false;
         }

         public void UnregisterValueChangedHandler(EventHandler<ObservedValueChangedEventArgs> handler, ref object observer)
         {
         }

         public object GetObservedDataSource(object sender)
         {
            return null;
         }
      }
   }
}
