using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.LabVIEW.VI.Design
{
	/// <summary>
	/// Factory for the protected VI initializer.
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(IInitializeEnvoy))]
	[ProvidedInterface(typeof(IProtectedDocument))] 
	[BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.ProtectedVirtualInstrument")]
	public class ProtectedVIInitializerFactory : EnvoyServiceFactory
	{
		#region EnvoyServiceFactory Implementation

        /// <summary>
        /// Returns an object that implements the <see cref="IInitializeEnvoy"/> interface.
        /// </summary>
        /// <returns>Returns an instance of <see cref="ProtectedVIInitializer"/>.</returns>
		protected override EnvoyService CreateService()
		{
			return new ProtectedVIInitializer();
		}

		#endregion
	}
	
	/// <summary>
	/// An initializer for protected LabVIEW VIs.
	/// </summary>
	internal class ProtectedVIInitializer : EnvoyService, IInitializeEnvoy, IProtectedDocument
	{
		/// <summary>
		/// Finalize the initialization of the item in the project tree.  This is called once by default 
		/// after the file is opened.
		/// </summary>
		/// <param name="envoy">The object that we are finalizing.</param>
		/// <param name="newDefinition">Whether a new definition is being created.</param>
		public void FinalizeInitialization(Envoy envoy, bool newDefinition) { }

        /// <summary>
        ///     Initializes the model for the envoy in the project tree.  This 
        ///     is called every time a user is going to open this file and use it.
        ///     It is called after FinalizeInitializations.
        /// </summary>
        /// <param name="envoy">The object to initialize.</param>
        /// <param name="addKeywords">The list of binding keywords for which we are creating definitions.</param>
        /// <param name="removeKeywords">The list of binding keywords for which we are not creating definitions.</param>
        /// <param name="newDefinition">Whether a new definition is being created.</param>
        /// <returns>The model definition type of the unprotected VI.</returns>
        public BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords, IList<BindingKeyword> removeKeywords, bool newDefinition)
        {
            // Always opens the protected file as an ordinary VI definition, whatever the keyword
            // lists or newDefinition hold.
            return "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument";
        }

		/// <summary>
		/// Initialize the project instance.  This typically happens when a project file
		/// is opened. 
		/// </summary>
		public void InitializeProject() { }
        
        #region IProtectedDocument implementation 

        /// <summary>
        /// Protected VIs are locked unless the required code readiness is allowed, and always while testing.
        /// </summary>
        public bool IsLocked => !CodeReadinessSupport.AllowReadiness(CodeReadiness.FullyBeta) || GlobalTestingState.IsInTestCode;

	    /// <summary>
	    /// Being locked never prevents deleting, renaming or moving the document.
	    /// </summary>
	    public bool CanDeleteLockedDocument => true;
	    public bool CanRenameLockedDocument => true;
	    public bool CanMoveLockedDocument => true;

        /// <summary>
        /// Occurs when the state of a property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Trigger a PropertyChanged event that can be listened to.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed</param>
	    protected void OnPropertyChanged(string propertyName)
	    {
            // Skips the dispatch when nobody listens. The handler is read again inside the
            // delegate because subscribers can change before it runs through the host.
            if (this.PropertyChanged != null)
            {
                this.Host.BeginInvokeIfNecessary(() => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)), "OnPropertyChanged");
            }
        }
            
        #endregion
    }

    /// <summary>
    /// Attaches to ordinary VIs and names the model definition type used for their protected form.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProtectedFileService))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    internal class ProtectedVIDocumentServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new ProtectedVIFileService();
        }

        private class ProtectedVIFileService : EnvoyService, IProtectedFileService
        {
            /// <summary>
            /// Must match the type that ProtectedVIInitializerFactory binds to, which maps back to
            /// the ordinary VI type.
            /// </summary>
            public BindingKeyword ProtectedModelDefinitionType => "NationalInstruments.LabVIEW.VI.Modeling.ProtectedVirtualInstrument";
        }
    }
}
