using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.SourceModel.Shell;

using System.ComponentModel;
using System.ComponentModel.Composition;

using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(ISimpleControlType)), Export(typeof(ISimpleControlButtonSelectorsType))]
    [ExportMetadata("UniqueID", "Media")]
    public sealed class SimpleMediaControlType : SimpleControlType<SimpleMediaControl>, ISimpleControlButtonSelectorsType
    {
        public SimpleMediaControlType()
        {
            this.Name = Localization.ActivityEditor.SimpleControlNameMedia;
            this.ContextHelpKey = "ContentEditorSlideTypePickerDocument";
            this.SelectorImagePath = "Resources/simple-control-media.png";
            this.Weight = 5.0;
        }

        double ISimpleControlButtonSelectorsType.Weight
        {
            get { return Weight; }
        }
    }

    public partial class SimpleMediaControl : UserControl, ISimpleControl, INotifyPropertyChanged
    {
        private bool _editMode = false;

        [Import]
        public MEFAndSerializationHelper MEFAndSerializationHelper { get; set; }

        public SimpleMediaControl()
        {
            InitializeComponent();
            Loaded += SimpleMediaControl_FirstLoaded;
            LayoutUpdated += SimpleMediaControl_LayoutUpdated;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void SimpleMediaControl_FirstLoaded(object sender, RoutedEventArgs e)
        {
            // the Loaded event is called repeatedly.  we only want to handle it once
            Loaded -= SimpleMediaControl_FirstLoaded;

            if (DocumentEditSite.DoNotUseMe(this))
            {
                // do not access the model in the designer environment
                return;
            }

            // this control is created by ui framework; MEF dependency injection does not apply
            DocumentEditSite.GetEditSite(this).Host.CompositionContainer.SatisfyImportsOnce(this);
        }

        private void SimpleMediaControl_LayoutUpdated(object sender, EventArgs e)
        {
            // limit the wrap panel to the width of the parent so that its content wraps
            if (Parent != null)
            {
                _wrapPanel.MaxWidth = ((FrameworkElement)Parent).ActualWidth;
            }
        }

        /// <summary>
        /// Replaces this control with a rich text control.
        /// </summary>
        private void Text_Click(object sender, RoutedEventArgs e)
        {
            CreateMediaControl("RichText");
        }

        /// <summary>
        /// Replaces this control with an image control.
        /// </summary>
        private void Image_Click(object sender, RoutedEventArgs e)
        {
            CreateMediaControl("Image");
        }

        /// <summary>
        /// Replaces this control with a video control.
        /// </summary>
        private void Video_Click(object sender, RoutedEventArgs e)
        {
            CreateMediaControl("Video");
        }

        /// <summary>
        /// Replaces this control with a webcam control.
        /// </summary>
        private void Webcam_Click(object sender, RoutedEventArgs e)
        {
            CreateMediaControl("Webcam");
        }

        /// <summary>
        /// Replaces this control with a sound control.
        /// </summary>
        private void Sound_Click(object sender, RoutedEventArgs e)
        {
            CreateMediaControl("Sound");
        }

        private void CreateMediaControl(string controlName)
        {
            // create object
            AbstractSimpleData simpleData = MEFAndSerializationHelper.GetMEFObject<AbstractSimpleData>(controlName);
            // set data available to edit mode
            IMediaSimpleData imsd = (IMediaSimpleData)simpleData;
            imsd.SetToCreatedByMediaControl();

            // simple data is user editable only when this control is not in edit mode
            if (_editMode)
            {
                imsd.UserEditable = false;
            }
            else
            {
                imsd.UserEditable = true;
            }

            GuidedHelpViewModel.ReplaceSimpleControl(this, simpleData);
        }


        /// <summary>
        /// Sets the mode that is used
        /// </summary>
        /// <param name="editMode">bool to know if setting mode to edit mode or view mode</param>
        public void SetMode (bool editMode)
        {
            _editMode = editMode;
            if (editMode)
            {
                VisualStateManager.GoToState(this, "EditMode", false);
            }
            else
            {
                VisualStateManager.GoToState(this, "ViewMode", false);
            }
        }

        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
