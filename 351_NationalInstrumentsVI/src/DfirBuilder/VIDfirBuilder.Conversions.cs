/*
 * Each visitor override turns one source-model diagram node into its matching DFIR primitive. It
 * creates the primitive on the diagram currently being built, then hands the source node and the
 * new primitive to MapNodeAndTerminals, so the two end up paired. The nested helpers do three
 * jobs. FrontPanelProvider builds the runtime front panel once and then returns the cached result.
 * PluginNodeDfirBuilderHelper looks up the DFIR element mapped to a source-model element, choosing
 * the lookup by element kind. CompilerDependencies collects regular and reserve dependencies in
 * lists that are only allocated on first use.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Windows;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.VI.DfirBuilder
{
	/// <summary>
	/// The DFIR builder for converting VI's source model into DFIR.
	/// </summary>
	public partial class VIDfirBuilder : VirtualInstrumentVisitor, IMapPluginNodeTerminalAssociators
	{
		/// <summary>
		/// Every Visit method in this file uses the same two steps: create first, then map. The
		/// mapping call needs the primitive to exist already, so the order cannot be swapped.
		/// </summary>
		public override void VisitSwapBytes(SwapBytes swapBytes)
		{
			// The primitive is created on _currentDiagram. The visitor must already have set that
			// field to the diagram that holds swapBytes, or the primitive lands on the wrong
			// diagram.
			var swapBytesPrimitive = SwapBytesPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(swapBytes, swapBytesPrimitive);
		}

		public override void VisitSwapWords(SwapWords swapWords)
		{
			var swapWordsPrimitive = SwapWordsPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(swapWords, swapWordsPrimitive);
		}

		public override void VisitTangent(Tangent tangent)
		{
			var tangentPrimitive = TangentPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(tangent, tangentPrimitive);
		}

		public override void VisitThreshold1DArray(Threshold1DArray threshold1DArray)
		{
			var threshold1DArrayPrimitive = Threshold1DArrayPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(threshold1DArray, threshold1DArrayPrimitive);
		}

		public override void VisitTimestampToDateAndTime(TimestampToDateAndTime timestampToDateAndTime)
		{
			var timestampToDateAndTimePrimitive = TimestampToDateAndTimePrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(timestampToDateAndTime, timestampToDateAndTimePrimitive);
		}

		public override void VisitToDoublePrecisionComplex(ToDoublePrecisionComplex toDoublePrecisionComplex)
		{
			var toDoublePrecisionComplexPrimitive = ToDoublePrecisionComplexPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toDoublePrecisionComplex, toDoublePrecisionComplexPrimitive);
		}

		public override void VisitToDoublePrecisionFloat(ToDoublePrecisionFloat toDoublePrecisionFloat)
		{
			var toDoublePrecisionFloatPrimitive = ToDoublePrecisionFloatPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toDoublePrecisionFloat, toDoublePrecisionFloatPrimitive);
		}

		public override void VisitToLowerCase(ToLowerCase toLowerCase)
		{
			var toLowerCasePrimitive = ToLowerCasePrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toLowerCase, toLowerCasePrimitive);
		}

		public override void VisitToMoreGenericClass(ToMoreGenericClass toMoreGenericClass)
		{
			var toMoreGenericClassPrimitive = ToMoreGenericClassPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toMoreGenericClass, toMoreGenericClassPrimitive);
		}

		public override void VisitToMoreSpecificClass(ToMoreSpecificClass toMoreSpecificClass)
		{
			var toMoreSpecificClassPrimitive = ToMoreSpecificClassPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toMoreSpecificClass, toMoreSpecificClassPrimitive);
		}

		public override void VisitToSigned16BitInteger(ToSigned16BitInteger toSigned16BitInteger)
		{
			var toSigned16BitIntegerPrimitive = ToSigned16BitIntegerPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toSigned16BitInteger, toSigned16BitIntegerPrimitive);
		}

		public override void VisitToSigned32BitInteger(ToSigned32BitInteger toSigned32BitInteger)
		{
			var toSigned32BitIntegerPrimitive = ToSigned32BitIntegerPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toSigned32BitInteger, toSigned32BitIntegerPrimitive);
		}

		public override void VisitToSigned64BitInteger(ToSigned64BitInteger toSigned64BitInteger)
		{
			var toSigned64BitIntegerPrimitive = ToSigned64BitIntegerPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toSigned64BitInteger, toSigned64BitIntegerPrimitive);
		}

		public override void VisitToSigned8BitInteger(ToSigned8BitInteger toSigned8BitInteger)
		{
			var toSigned8BitIntegerPrimitive = ToSigned8BitIntegerPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toSigned8BitInteger, toSigned8BitIntegerPrimitive);
		}

		public override void VisitToSinglePrecisionComplex(ToSinglePrecisionComplex toSinglePrecisionComplex)
		{
			var toSinglePrecisionComplexPrimitive = ToSinglePrecisionComplexPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toSinglePrecisionComplex, toSinglePrecisionComplexPrimitive);
		}

		public override void VisitToSinglePrecisionFloat(ToSinglePrecisionFloat toSinglePrecisionFloat)
		{
			var toSinglePrecisionFloatPrimitive = ToSinglePrecisionFloatPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toSinglePrecisionFloat, toSinglePrecisionFloatPrimitive);
		}

		public override void VisitToTimestamp(ToTimestamp toTimestamp)
		{
			var toTimestampPrimitive = ToTimestampPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toTimestamp, toTimestampPrimitive);
		}

		public override void VisitToUnsigned16BitInteger(ToUnsigned16BitInteger toUnsigned16BitInteger)
		{
			var toUnsigned16BitIntegerPrimitive = ToUnsigned16BitIntegerPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toUnsigned16BitInteger, toUnsigned16BitIntegerPrimitive);
		}

		public override void VisitToUnsigned32BitInteger(ToUnsigned32BitInteger toUnsigned32BitInteger)
		{
			var toUnsigned32BitIntegerPrimitive = ToUnsigned32BitIntegerPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toUnsigned32BitInteger, toUnsigned32BitIntegerPrimitive);
		}

		public override void VisitToUnsigned64BitInteger(ToUnsigned64BitInteger toUnsigned64BitInteger)
		{
			var toUnsigned64BitIntegerPrimitive = ToUnsigned64BitIntegerPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toUnsigned64BitInteger, toUnsigned64BitIntegerPrimitive);
		}

		public override void VisitToUnsigned8BitInteger(ToUnsigned8BitInteger toUnsigned8BitInteger)
		{
			var toUnsigned8BitIntegerPrimitive = ToUnsigned8BitIntegerPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toUnsigned8BitInteger, toUnsigned8BitIntegerPrimitive);
		}

		public override void VisitToUpperCase(ToUpperCase toUpperCase)
		{
			var toUpperCasePrimitive = ToUpperCasePrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(toUpperCase, toUpperCasePrimitive);
		}

		public override void VisitTranspose2DArray(Transpose2DArray transpose2DArray)
		{
			var transpose2DArrayPrimitive = Transpose2DArrayPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(transpose2DArray, transpose2DArrayPrimitive);
		}

		/// <summary>
		/// This follows the same create-then-map pattern; it differs from the other methods only in
		/// the primitive type it creates.
		/// </summary>
		public override void VisitTypeCast(TypeCast typeCast)
		{
			var typeCastPrimitive = TypeCastPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(typeCast, typeCastPrimitive);
		}

		public override void VisitUnflattenFromByteArray(UnflattenFromByteArray unflattenFromByteArray)
		{
			var unflattenFromByteArrayPrimitive = UnflattenFromByteArrayPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(unflattenFromByteArray, unflattenFromByteArrayPrimitive);
		}

		/// <summary>
		/// This is the last create-then-map override here; a new primitive kind would follow it
		/// with its own Create call and a MapNodeAndTerminals call.
		/// </summary>
		public override void VisitYthRootOfX(YthRootOfX ythRootOfX)
		{
			var ythRootOfXPrimitive = YthRootOfXPrimitive.Create(_currentDiagram);

			MapNodeAndTerminals(ythRootOfX, ythRootOfXPrimitive);
		}

		/// <summary>
		/// This is a factory signature that builds a frame of type T from a source-model sequence
		/// structure and its DFIR structure. The out variance lets a factory that returns a more
		/// derived type fit where a less derived T is expected.
		/// </summary>
		private delegate T CreateDfirFrameDelegate<out T>(SequenceStructure sourceModelStructure, NationalInstruments.Dfir.Structure structure);

		/// <summary>
		/// This is a callback signature for handling one dependency together with its signature
		/// dependency, with the CompilerDependencies collector passed in so the handler can add to
		/// it.
		/// </summary>
		private delegate void SignatureDependencyHandler(Dependency dependency, DfirDependency signatureDependency, CompilerDependencies dependencies);

		/// <summary>
		/// This struct carries signature dependencies and the errors found while gathering them.
		/// Both properties are get-only and set once in the constructor; a default instance has
		/// both set to null.
		/// </summary>
		private struct SignatureDependenciesAndErrors
		{
			public IEnumerable<DfirDependency> SignatureDependencies { get; }

			public IEnumerable<DfirMessage> Errors { get; }

			public SignatureDependenciesAndErrors(IEnumerable<DfirDependency> signatureDependencies, IEnumerable<DfirMessage> errors)
			{
				SignatureDependencies = signatureDependencies;
				Errors = errors;
			}
		}

		#region FrontPanelProvider

		/// <summary>
		/// This class hands out one compiled front panel per instance. The panel is built on the
		/// first successful TryCreateRuntimeFrontPanel call and reused afterwards.
		/// </summary>
		private sealed class FrontPanelProvider : IProvideRuntimeFrontPanel
		{
			/// <summary>
			/// This field is not readonly because it is cleared once the panel exists.
			/// </summary>
			private VirtualInstrument _vi;
			private readonly PanelIdGeneratorForRuntime _idGeneratorForRuntime;
			private readonly ISemanticAnalysisTargetInfo _semanticTargetInfo;
			/// <summary>
			/// This field holds the cached panel; while it is null, the panel has not been created
			/// yet.
			/// </summary>
			private ICompiledPanel _panel;

			public FrontPanelProvider(VirtualInstrument vi, PanelIdGeneratorForRuntime idGeneratorForRuntime,
				ISemanticAnalysisTargetInfo semanticTargetInfo)
			{
				_vi = vi;
				_idGeneratorForRuntime = idGeneratorForRuntime;
				_semanticTargetInfo = semanticTargetInfo;
			}

			/// <summary>
			/// Once a panel is cached, this method returns it no matter what dfirHasErrors or the
			/// token say on later calls.
			/// </summary>
			public ICompiledPanel TryCreateRuntimeFrontPanel(bool dfirHasErrors, CompileCancellationToken compileCancellationToken)
			{
				if (_panel != null)
				{
					return _panel;
				}

				// The branch taken depends on the target. A target with no type serializer gets an
				// empty CompiledFrontPanel. A target that has one builds the panel from the VI's
				// front panel, but only while the VI's envoy exists and is not detached.
				if (_semanticTargetInfo.TargetTypeSerializer == null)
				{
					//no front panel deserializer on rental. we dont need to create the front panel (CAR 407381)
					_panel = new CompiledFrontPanel();
				}
				else
				{
					//don't try to create the FP if VI is detached.
					if (_vi.Envoy != null && !_vi.Envoy.IsDetached())
					{
						// The target info, the error flag, the runtime id generator and the
						// cancellation token are all passed through, so how the panel is built
						// depends on the target and on whether DFIR had errors.
						_panel = _vi.FrontPanel.CreateCompiledPanel(_semanticTargetInfo, dfirHasErrors,
							_idGeneratorForRuntime, compileCancellationToken);
					}
					else
					{
						//no io in vi. no need to deploy FP, since we do not deploy UI to runtime for these targets
						//this only post build done for the sake of collecting built element information.
						CompileCanceledException.ThrowIt();
					}
				}

				// The VI reference is dropped once a panel is cached; later calls return early at
				// the cache check and never read _vi. When the detached branch throws instead,
				// this line is skipped, so _vi and a null _panel remain and a later call can try
				// again.
				_vi = null;
				
				return _panel;
			}

			/// <summary>
			/// Reading this property before any successful TryCreateRuntimeFrontPanel call throws
			/// InvalidStateException rather than returning null.
			/// </summary>
			public ICompiledPanel RuntimeFrontPanel
			{
				get
				{
					if (_panel == null)
					{
						throw new InvalidStateException("We should have created the panel first");
					}

					return _panel;
				}
			}
		}

		#endregion

		#region PluginNodeOperations

		/// <summary>
		/// This helper gives plugin node builders access to the build spec and to the DFIR elements
		/// already mapped from source-model elements.
		/// </summary>
		private class PluginNodeDfirBuilderHelper : NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper
		{
			/// <summary>
			/// Only BuildSpec is read from _root here.
			/// </summary>
			private DfirRoot _root;
			private readonly DfirVIModelMap _map;

			public PluginNodeDfirBuilderHelper(DfirRoot root, DfirVIModelMap map)
			{
				_root = root;
				_map = map;
			}

			public BuildSpec BuildSpec => _root.BuildSpec;

			/// <summary>
			/// Data items and terminals are tested first and use their own lookups; every other
			/// element, including null (which matches no type pattern), falls to the node lookup.
			/// The method returns whatever the map's TryGet method returns for that kind.
			/// </summary>
			public DfirElement TryGetMappedDfirElement(Element sourceModelElement)
			{
				switch (sourceModelElement)
				{
					case DataItem dataItem:
					{
						return _map.TryGetDfirDataItem(dataItem);
					}
					case Terminal terminal:
					{
						return _map.TryGetDfirTerminal(terminal);
					}
					default:
					{
						return _map.TryGetDfirNode(sourceModelElement);
					}
				}
			}
		}

		#endregion //PluginNodeOperations

		#region Compiler Dependencies
		/// <summary>
		/// Both lists stay null until their first add goes through the lazy-allocation helpers.
		/// Because of this, reads go through ToSafeEnumerable and Clear uses null-conditional
		/// calls, so every member works before anything has been added.
		/// </summary>
		private class CompilerDependencies
		{
			private List<DfirDependency> _dependencies;
			private List<ReserveDependency> _reserveDependencies;

			/// <summary>
			/// This property exposes only the regular dependencies. Reserve dependencies are kept
			/// separately and leave only through AddReserveDependenciesToRoot.
			/// </summary>
			public IEnumerable<DfirDependency> Dependencies => _dependencies.ToSafeEnumerable();

			public void AddDependency(DfirDependency dependency)
			{
				AddToLazilyAllocatedList(ref _dependencies, dependency);
			}

			/// <summary>
			/// A whole sequence is appended through the same lazy-allocation path, so the list is
			/// allocated on this call if it does not exist yet.
			/// </summary>
			public void AddDependencies(IEnumerable<DfirDependency> dependencies)
			{
				AddRangeToLazilyAllocatedList(ref _dependencies, dependencies);
			}

			public void AddReserveDependency(ReserveDependency reserveDependency)
			{
				AddToLazilyAllocatedList(ref _reserveDependencies, reserveDependency);
			}

			/// <summary>
			/// Clear empties the lists but keeps any that were allocated, so reusing the instance
			/// does not reallocate them; lists that were never allocated stay null.
			/// </summary>
			public void Clear()
			{
				_dependencies?.Clear();
				_reserveDependencies?.Clear();
			}

			/// <summary>
			/// Only the reserve dependencies go to ReserveDependency.AddToDfirRoot for graphRoot.
			/// The regular dependencies are not touched here and stay available through
			/// Dependencies.
			/// </summary>
			public void AddReserveDependenciesToRoot(DfirRoot graphRoot, DfirElement dfirElement)
			{
				ReserveDependency.AddToDfirRoot(graphRoot, _reserveDependencies.ToSafeEnumerable());
			}
		}

		#endregion
	}
}
