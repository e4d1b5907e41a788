using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Storage;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// The .guidedhelp design itself.  This hosts the primary model (GuidedHelpModel) and all the batch rules necessary to build up the content.
    /// </summary>
    [ModelDefinitionType("NationalInstruments.GuidedHelpFramework.Model.GuidedHelp")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(Definition))]
    [Export(typeof(GuidedHelp))]
    public class GuidedHelp : Definition, IModel, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Composition host for other parts of the framework.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// The config tokens are for the plug-in or Editor and contain such metamodel classes as workspaces, application logic, and activity surfaces.
        /// </summary>
        [Import(typeof(IConfigTokens))]
        public IConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// Helper class used to read the media dictionary files into their proper *.laz format.
        /// </summary>
        [Import]
        public MediaDictionaryHelper MediaDictionaryHelper { get; set; }

        /// <summary>
        /// This interface is used for compiling the design together.
        /// </summary>
        [Import(AllowDefault = true)]       
        public ISigningTool SigningTool { get; set; }

        /// <summary>
        /// Returns the main GuidedHelpModel
        /// </summary>
        public GuidedHelpModel GuidedHelpModel 
        { 
            get 
            { 
               // This relies on OnImportsSatisfied having added the model as the first child.
               // Before that, Children is empty and indexing it throws.
               return Children[0] as GuidedHelpModel;                 
            } 
        }

        /// <summary>
        /// Creates a new GuidedHelp document
        /// </summary>
        public GuidedHelp()
        {
        }

        /// <summary>
        /// Creates the main model once the MEF imports are filled in and loads the media files into its media dictionary.
        /// </summary>        
        public void OnImportsSatisfied()
        {
            // The model is created here rather than in the constructor because Host is only set
            // once the imports are satisfied.
            GuidedHelpModel model = Host.CreateInstance<GuidedHelpModel>();

            Children.Add(model);

            if (SigningTool != null)
            {
                // When a signing tool is present, assets are read from its paths on disk. Errors
                // in this branch are not caught, unlike the package branch below.
                foreach (var relativeFilePath in SigningTool.AssetPaths)
                {
                    // Each asset is keyed by its bare file name, so two paths with the same name
                    // map to the same key.
                    model.MediaDictionary.AddFile(Path.GetFileName(relativeFilePath), System.IO.File.ReadAllBytes(relativeFilePath), true);
                }
            }
            else
            {
                try
                {
                    // Without a signing tool, the media comes from the bundled package instead.
                    List<KeyValuePair<string, byte[]>> mediaFiles = MediaDictionaryHelper.ReadDictionaryFromZip();
                    foreach (var fileDefinition in mediaFiles)
                    {
                        model.MediaDictionary.AddFile(fileDefinition.Key, fileDefinition.Value, true);
                    }
                }
                catch(Exception)
                {  
                    // The warning is posted to the UI dispatcher, so it is shown asynchronously
                    // and loading carries on with an empty or partial media dictionary.
                    DispatcherHelper.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        MessageBox.Show("ActivityAssets.laz failed to load because it is corrupt. All images and videos in your activity will be missing.");
                    }));
                }
            }
        }
        #region Model Configuration
        /// <summary>
        /// Returns the GuidedHelpGenerator for this GuidedHelp model
        /// </summary>
        /// <returns>GuidedHelpGenerator</returns>
        public IModelGenerator CreateGenerator()
        {
            return Host.CompositionContainer.CreateInstance<GuidedHelpGenerator>();
        }

        /// <summary>
        /// Gets the list of model batch rules used by this document during save time build-up and make changes to the active document.
        /// </summary>
        public IList<ModelBatchRule> ModelBatchRules
        {
            // A new empty list is returned on every call, so rules added to the returned list are
            // not kept.
            get { return new List<ModelBatchRule>(); }
        }

        #region Interface Implementations
        /// <inheritdoc/>
        public string ModelName
        {
            get { return "GuidedHelp"; }
        }

        /// <inheritdoc/>
        public IWiringBehavior DefaultWiringBehavior
        {
            // Any access to this property throws, so callers must not query it for this model.
            get { throw new NotSupportedException(); }
        }

        #endregion
        #endregion
    }
}
