/*
 * A project service that keeps a VirtualInstrument's front panel skin in step with the project's
 * FrontPanelSkin setting; SkinServiceInitialization registers it through its attributes alone.
 * Attach records the referenced source file, finds the FrontPanelSkin under the project's
 * ProjectSettings, and subscribes to changes on it and on the front panel; Detach unsubscribes
 * both. A skin change writes the skin name into the front panel's ControlSkin property and pushes
 * it to the bound document if that is an ISkinUpdater. When the front panel reports
 * FrontPanelCanvas, skins are set up for the loaded panel and the same update runs.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.LabVIEW.VI.Design
{
    [ProvidedInterface("NationalInstruments.LabVIEW.Design.ISkinService")]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [ImmediateBind(true)]
    [Export(typeof(IProjectServiceInitialization))]
    public class SkinServiceInitialization : ProjectServiceInitialization<SkinService>
    {
        //Everything is handled by the attributes
    }

    public class SkinService : ProjectService, ISkinService
    {
        [Import]
        public ICompositionHost Host { get; set; }

        public SkinService()
        {

        }

        public override void Attach(Envoy associatedItem)
        {
            base.Attach(associatedItem);

            // The cast throws InvalidCastException for any other envoy type. The file is captured
            // only if it is already loaded; otherwise _referencedFile stays null and
            // VirtualInstrument returns null.
            var r = (SourceFileReference)associatedItem;
            if (r.ReferencedFileLoaded)
            {
                _referencedFile = r.ReferencedFile;
            }
          
            var project = associatedItem.Project;
            // SingleOrDefault gives null when there is no ProjectSettings, and then no handlers
            // are attached; it throws when there is more than one.
            var projectSettings = project.Children.OfType<ProjectSettings>().SingleOrDefault();
            if (projectSettings != null)
            {
                _skin = projectSettings.Children.OfType<FrontPanelSkin>().SingleOrDefault();
                if (_skin != null)
                {
                    _skin.PropertyChanged += ControlSkinChanged;

                    // The front panel handler is attached only when a skin exists and the loaded
                    // file already has a front panel.
                    if(VirtualInstrument != null && VirtualInstrument.FrontPanel != null)
                    {
                        _frontPanel = VirtualInstrument.FrontPanel;
                        _frontPanel.PropertyChanged += OnFrontPanelPropertyChanged;
                    }
                }
            }
        }

        public override void Detach()
        {
            if(_skin != null)
            {
                _skin.PropertyChanged -= ControlSkinChanged;
            }
            if(_frontPanel != null)
            {
                _frontPanel.PropertyChanged -= OnFrontPanelPropertyChanged;                
            }
            base.Detach();
        }
        private void OnFrontPanelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only FrontPanelCanvas changes act; every other property name is ignored.
            if(sender != null && e.PropertyName == "FrontPanelCanvas") // The SourceModel model loads async, so we need to set the skins after the front panel has loaded.
            {
                var fp = (FrontPanel)sender;
                if(_referencedFile != null && _referencedFile.Envoy != null)
                {
                    // The document bound to the file's envoy may not be an ISkinUpdater;
                    // SetupSkins then still runs but skips the updater work.
                    var skinUpdater = Host.GetExportedValue<IDocumentManager>().GetAlreadyBoundDocument(_referencedFile.Envoy) as ISkinUpdater;
                    SkinHelpers.SetupSkins(skinUpdater, fp);
                }
                // Passing _skin as sender makes ControlSkinChanged read the project's skin name; e
                // is not used there.
                ControlSkinChanged(_skin, e);
            }
        }

        private void ControlSkinChanged(object sender, PropertyChangedEventArgs e)
        {
            var fpSkin = (FrontPanelSkin)sender;

            if (VirtualInstrument != null)
            {
                // The document is looked up for this service's associated envoy, and the skin is
                // applied only if it implements ISkinUpdater.
                var document = Host.GetExportedValue<IDocumentManager>().GetAlreadyBoundDocument(AssociatedItem);
                var skinDoc = document as ISkinUpdater;

                var panel = VirtualInstrument.FrontPanel;
                if (panel != null)
                {
                    // ControlSkin is written even when no updater exists, and SkinHelpers reads
                    // this same property when setting up skins.
                    panel.SetValueProperty(new PropertyIdentifier("ControlSkin"), fpSkin.SkinName, false);
                    if (skinDoc != null)
                    {
                        SkinHelpers.ApplyControlSkin(skinDoc, fpSkin.SkinName, Host.GetExportedValue<XamlElementFactory>());
                    }
                }
            }
        }

        private VirtualInstrument VirtualInstrument
        {
            get
            {
                if (_referencedFile != null)
                {
                    // MainDefinition is cast to VirtualInstrument, so a file whose main definition
                    // is another type throws here.
                    return (VirtualInstrument)_referencedFile.MainDefinition;
                }
                return null;
            }
        }

        /// <summary>
        /// Maintains a reference to the the target file.
        /// </summary>
        private SourceFile _referencedFile;
        /// <summary>
        /// These fields are kept so that Detach can remove the same handlers that Attach added.
        /// </summary>
        private FrontPanelSkin _skin;
        private FrontPanel _frontPanel;

        public void SomeMethod()
        {
            //Nothing
        }
    }
}
