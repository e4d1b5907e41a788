/*
 * Serves as the base for envoy services that observe the DAQmx processing element model. When the
 * envoy's model loads, it starts an asynchronous initialization, either handed to the project load
 * status or started without awaiting. That initialization waits for project initialization,
 * fetches the model, registers this service as observer and as a weak TransactionStateChanged
 * handler, and then calls the subclass's Initialize. On project close, the same registrations are
 * undone and CleanUp runs, but only if a model was obtained.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Logging;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Services
{
	/// <summary>
	/// Handles initialization and registration of ProcessingElementModel observer for DAQmx-based EnvoyServices.
	/// </summary>
	public abstract class ProcessingElementModelObserverService : EnvoyService, IModelObserver
	{
		/// <summary>
		/// Null until initialization finds a model; FinalizeService checks it to decide whether
		/// there is anything to undo.
		/// </summary>
		protected DAQmxProcessingElementModel ProcessingElementModel { get; private set; }

		protected override void OnModelLoaded(Envoy associatedEnvoy)
		{
			base.OnModelLoaded(associatedEnvoy);

			// By default the task is passed to RegisterInitializeTask; a subclass that overrides
			// ServiceShouldRegisterInitializeTask to false gets the task started without it.
			if (ServiceShouldRegisterInitializeTask)
			{
				Host.GetSharedExportedValue<LumberjackProjectLoadStatus>().RegisterInitializeTask(InitializeServiceAsync());
			}
			else
			{
				InitializeServiceAsync().IgnoreAwait();
			}
		}

		protected abstract void Initialize();

		protected abstract void CleanUp();

		private async Task InitializeServiceAsync()
		{
			var status = Host.GetSharedExportedValue<LumberjackProjectLoadStatus>();
			var isProjectInitialized = await status.ProjectInitialized; // don't need to give the cancellation token: EnvoyServices don't start until the project is opened
			// If the project did not initialize or the host is gone, nothing is registered and
			// Initialize is never called.
			if (isProjectInitialized && Host != null)
			{
				ProcessingElementModel = await Host.GetProcessingElementModelAsync();
				if (ProcessingElementModel != null)
				{
					ProcessingElementModel.AddObserver(this);
					// Subscribing through WeakEventManager keeps the transaction manager from
					// holding this service alive through the handler.
					WeakEventManager<ITransactionManager, TransactionEventArgs>.AddHandler(ProcessingElementModel.TransactionManager, "TransactionStateChanged", TransactionStateChanged);
					Initialize();
				}
			}
		}

		protected override Task OnProjectCloseAsync(Envoy associatedEnvoy)
		{
			FinalizeService();
			return base.OnProjectCloseAsync(associatedEnvoy);
		}

		private void FinalizeService()
		{
			if (ProcessingElementModel == null)
			{
				return;
			}
			ProcessingElementModel.RemoveObserver(this);
			WeakEventManager<ITransactionManager, TransactionEventArgs>.RemoveHandler(ProcessingElementModel.TransactionManager, "TransactionStateChanged", TransactionStateChanged);
			CleanUp();
		}

		public abstract void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem);

		public abstract void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem);

		public abstract void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem);

		protected abstract void TransactionStateChanged(object sender, TransactionEventArgs e);

		public virtual bool ModelDetached(Element modelElement)
		{
			return true;
		}

		protected virtual bool ServiceShouldRegisterInitializeTask { get { return true; } }
	}
}
