/*
 * Provides a guided-help content control that embeds a sound, together with its MEF-exported type
 * descriptor. SimpleSoundControlType is exported non-shared under the UniqueID "Sound" with a
 * name, help key, selector image and weight. The control gets its Client and ConfigTokens imports
 * on its first Loaded event, from the edit site's composition container. Its data context is a
 * SoundSimpleData whose SoundFileName is a key into the MediaDictionary of the enclosing
 * GuidedHelpViewModel. Both pickers add the chosen sound to that dictionary, store the returned
 * key and call ResetSoundSource, which feeds the stream to _videoControl.
 */
using System;
using System.IO;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.PluginInterfaces.View;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>Exports SimpleSoundControlType as a simple control type.
    /// Do not use this class directly (the compiler will say that this class is never used),
    /// it is used behind the scenes in the Guided Help editor to create controls.</summary>
    [Export(typeof(ISimpleControlType))]
    [Export(typeof(ISimpleControlButtonSelectorsType))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("UniqueID", "Sound")]
    public sealed class SimpleSoundControlType : SimpleControlType<SimpleSoundControl>, ISimpleControlButtonSelectorsType
    {
        /// <summary>
        /// Sets up the sound control.
        /// </summary>
        public SimpleSoundControlType()
        {
            Name = Localization.ActivityEditor.SimpleControlNameSound;
            ContextHelpKey = "ContentEditorSlideTypePickerSound";
            SelectorImagePath = "Resources/simple-control-sound.png";
            Weight = 4.0;
        }

        /// <summary>
        /// The explicit interface property returns the base Weight, so selector consumers read the
        /// same 4.0 set in the constructor.
        /// </summary>
        double ISimpleControlButtonSelectorsType.Weight
        {
            get
            {
                return Weight;
            }
        }
    }

    /// <summary>
    /// The visual control for embedding sound.
    /// </summary>
    public partial class SimpleSoundControl : UserControl, ISimpleControl, IPartImportsSatisfiedNotification
    {
        [Import]
        public IClient Client { get; set; }

        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// Initializes a newly created instance of the SimpleSoundControl class.
        /// </summary>
        public SimpleSoundControl()
        {
            InitializeComponent();
            // With no SoundSimpleData context yet, this clears the player.
            ResetSoundSource();
            DataContextChanged += SimpleVideoControl_DataContextChanged;
            Loaded += SimpleSoundControl_FirstLoaded;
        }

        /// <inheritdoc />
        public void OnImportsSatisfied()
        {
            // Without the DiskImagesAndVideos token, the browse buttons keep their visibility from
            // the markup.
            if(ConfigTokens.DiskImagesAndVideos)
            {
                DiskBrowseButton.Visibility = Visibility.Visible;
                BrowseButton.Visibility = Visibility.Collapsed;
            }
        }

        private void SimpleSoundControl_FirstLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing first limits composition to the first load. When DoNotUseMe returns
            // true, the imports stay unset and OnImportsSatisfied is not called.
            Loaded -= SimpleSoundControl_FirstLoaded;
            if (DocumentEditSite.DoNotUseMe(this)) return;
            AttributedModelServices.SatisfyImportsOnce(
                DocumentEditSite.GetEditSite(this).Host.CompositionContainer, this);
        }

        /// <summary>
        /// A null new context returns early, so the last source stays in the player. Any other
        /// context reloads the player from its SoundFileName.
        /// </summary>
        private void SimpleVideoControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //Reset the source content
            if (e.NewValue == null) return;
            ResetSoundSource();
        }

        /// <summary>
        /// Sets the control to edit mode.
        /// </summary>
        /// <param name="editMode">True to set designing mode, false for displaying mode.</param>
        public void SetMode(bool editMode)
        {
            if (editMode)
                VisualStateManager.GoToState(this, EditMode.Name, false);
            else
                VisualStateManager.GoToState(this, ViewMode.Name, false);
        }

        /// <summary>
        /// A null context or a null file name clears the player. Otherwise the stream from
        /// GetSoundStream is set, and that stream is null for an empty name or for a key the
        /// dictionary lacks.
        /// </summary>
        private void ResetSoundSource()
        {
            var data = DataContext as SoundSimpleData;
            if (data == null || data.SoundFileName == null)
            {
                _videoControl.ClearOverlayImageAndVideoSource();
            }
            else
            {
                _videoControl.SetVideoSource(GetSoundStream(data.SoundFileName));
            }
        }

        private Stream GetSoundStream(string soundFileName)
        {
            var mediaDictionary = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
            if (!string.IsNullOrEmpty(soundFileName) && mediaDictionary.FileKeyDictionary.ContainsKey(soundFileName))
            {
                return mediaDictionary.GetFileStream(soundFileName);
            }
            return null;
        }

        /// <summary>
        /// Opens a single-file sound dialog. On confirmation, the file's bytes are read and added
        /// to the media dictionary, and the returned key replaces SoundFileName. Cancelling returns
        /// from the callback and leaves the data unchanged. Any read or add failure is logged and
        /// reported in a message dialog.
        /// </summary>
        private void SelectSound_Click(object sender, RoutedEventArgs e)
        {
            var ofd = new X3OpenFileDialog(Client);
            ofd.Multiselect = false;
            ofd.Filter = FileFilters.Sound;
            ofd.ShowDialog(result =>
                {
                    // Stays null until the picked file has been added to the media dictionary.
                    string fileCode = null;
                    try
                    {
                        if (!result) return;
                        using (var fs = ofd.File.OpenRead())
                        {
                            byte[] fileData;
                            using (BinaryReader br = new BinaryReader(fs))
                                fileData = br.ReadBytes((int)fs.Length);
                            fs.Close();

                            var mediaDictionary = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
                            fileCode = mediaDictionary.AddFile(ofd.File.Name, fileData);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine("Error Loading Sound File in the Activity Editor > SimpleSoundControl" + ex);
                        MessageDialog.ShowError(MessagesWarningsErrors.BadSoundFileError);
                        return;
                    }

                    // A failed load returns above, so the stored sound is kept in that case.
                    SoundSimpleData control = (SoundSimpleData)(DataContext);
                    // The stored value is the dictionary key returned by AddFile, not the picked
                    // file's name.
                    control.SoundFileName = fileCode;
                    ResetSoundSource();
                });
        }

        /// <summary>
        /// The data context is captured when the button is clicked, so the callback updates that
        /// object even if the context changes while the window is open. Only the first chosen path
        /// is used, and an empty selection changes nothing. AddPath registers the path under its
        /// file name and returns the key stored in SoundFileName.
        /// </summary>
        private void SelectDiskSound_Click(object sender, RoutedEventArgs e)
        {
            var data = (SoundSimpleData)DataContext;
            var diskFileWindow = new DiskFileChildWindow(false,
                DiskFileChildWindow.DiskFileType.Sound,
                array =>
                {
                    if(array.Length > 0)
                    {
                        string path = array[0];
                        var mediaDictionary = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
                        string guid = mediaDictionary.AddPath(Path.GetFileName(path), path);
                        data.SoundFileName = guid;
                        ResetSoundSource();
                    }
                });
            diskFileWindow.Show();
        }
    }
}
