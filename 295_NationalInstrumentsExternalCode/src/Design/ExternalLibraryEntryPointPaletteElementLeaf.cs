using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;

namespace NationalInstruments.ExternalCode.Design
{
	/// <summary>
	/// The palette element for a library entry point.
	/// </summary>
	public class ExternalLibraryEntryPointPaletteElementLeaf : PaletteElementLeaf, IDependencyTargetExportChanged, IModelObserver
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ExternalLibraryEntryPointPaletteElementLeaf"/> class.
		/// </summary>
		/// <param name="uniqueId">The unique id of this palette element.</param>
		/// <param name="envoy">The envoy referencing the entry point.</param>
		/// <param name="paletteIdentifier">The palette identifier of the palette this palette element belongs to.</param>
		public ExternalLibraryEntryPointPaletteElementLeaf(string uniqueId, Envoy envoy, string paletteIdentifier) : base(string.Empty, string.Empty, string.Empty, uniqueId, 0.5)
		{
			// Held weakly so the palette entry does not keep the entry point envoy alive; every
			// use must handle a collected target.
			_envoyWeakReference = new WeakReference(envoy);
			_paletteIdentifier = paletteIdentifier;

			// Observes the envoy so a rename can rebuild the merge text and display name.
			envoy.AddObserver(this);
			AddObserverToMethodCallTarget(envoy);
		}
		#endregion

		#region Protected methods

		private void AddObserverToMethodCallTarget(Envoy envoy)
		{
			// A detached envoy cannot answer service queries, so no icon observer is added then.
			if (envoy != null && !envoy.IsDetachedOrDetaching())
			{
				var methodCallTarget = GetMethodCallTargetForEntryPoint(envoy);
				if(methodCallTarget != null)
				{
					// Only the "Icon" property is observed, which keeps the palette image in step
					// with the target's icon.
					methodCallTarget.AddObserver(this, EnumerableHelper.ToEnumerable("Icon"));
				}
			}
		}

		/// <summary>
		/// Creates the image for the palette element, or optionally uses the method target's icon
		/// if it has one.
		/// </summary>
		/// <param name="destination">View model for which to create the item.</param>
		/// <param name="renderSize">The size needed to render the image.</param>
		public override PlatformImage CreatePaletteImage(IViewModel destination, ICompositionHost host, SMSize renderSize)
		{
			var methodCallTarget = GetMethodCallTargetForEntryPoint();
			// An uninitialized target has no usable icon yet, so the base image is used until
			// then.
			if (methodCallTarget != null && methodCallTarget.Initialized)
			{
				return methodCallTarget.GetIcon(ViewElementTemplate.TighterClipped);
			}

			return base.CreatePaletteImage(destination, host, renderSize);
		}

		/// <summary>
		/// Handles exports changed by updating the icon.
		/// </summary>
		/// <param name="envoy">The envoy that owns the given exports.</param>
		/// <param name="data">The export changed data.</param>
		public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
		{
			// Exports of an envoy that is not rooted are ignored.
			if (envoy.Rooted)
			{
				RefreshImage();
			}
			return AsyncHelpers.CompletedTask;
		}

		/// <summary>
		/// This reference type element has changed.
		/// </summary>
		/// <param name="modelElement">The element in the model where the change occurred.</param>
		/// <param name="propertyName">The name of the changed property.</param>
		/// <param name="transactionItem">The associated transaction item.</param>
		public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			if (propertyName.Equals(Envoy.NamePropertySymbol.Name))
			{
				// Renames of other elements are ignored, as is any rename after the envoy has been
				// collected.
				if (_envoyWeakReference.Target is Envoy envoy && ReferenceEquals(modelElement, envoy))
				{
					var orchestrator = envoy.QueryService<IProvideMergeScriptData>().FirstOrDefault(
						provider => ProvidesMergeScriptForPaletteIdentifier(provider));
					if (orchestrator != null)
					{
						// First throws if this provider no longer has data for the palette
						// identifier; the FirstOrDefault above only picked a provider that had it.
						var data = orchestrator.MergeScriptData.First(data1 => data1.PaletteIdentifier == _paletteIdentifier);
						// The merge text embeds the envoy's relative name, so it has to be rebuilt
						// after a rename, not just the label.
						Target = data.MergeText;
						Display = envoy.Name.Last;
					}
				}
			}
		}

		private bool ProvidesMergeScriptForPaletteIdentifier(IProvideMergeScriptData mergeScriptProvider)
		{
			return mergeScriptProvider.MergeScriptData.Any(data => data.PaletteIdentifier == _paletteIdentifier);
		}

		/// <inheritdoc/>
		public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{}

		/// <inheritdoc/>
		public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{}

		/// <summary>
		/// Invoked when an element has been detached.
		/// </summary>
		public bool ModelDetached(Element modelElement)
		{
			// Returning true for every detached element.
			return true;
		}
		#endregion

		#region Private methods

		IMethodCallTarget GetMethodCallTargetForEntryPoint()
		{
			var entryPointEnvoy = _envoyWeakReference.Target as Envoy;
			return GetMethodCallTargetForEntryPoint(entryPointEnvoy);
		}

		IMethodCallTarget GetMethodCallTargetForEntryPoint(Envoy entryPointEnvoy)
		{
			return entryPointEnvoy?.QueryService<IMethodCallTarget>().FirstOrDefault(); 
		}
		#endregion

		#region Fields
		private readonly WeakReference _envoyWeakReference;
		private readonly string _paletteIdentifier;
		#endregion
	}
}
