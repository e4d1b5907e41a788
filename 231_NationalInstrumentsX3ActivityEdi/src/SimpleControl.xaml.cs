using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary> SimpleControl code behind
    /// 
    /// </summary>
    public partial class SimpleControl : UserControl
    {
        /// <summary>
        /// A default of null means the template is first built when a real ID is set.
        /// </summary>
        public static readonly DependencyProperty SimpleControlUniqueIDProperty = DependencyProperty.Register("SimpleControlUniqueID", typeof(String), typeof(SimpleControl), new PropertyMetadata(null, OnUpdateTemplate));
        public static readonly DependencyProperty GuidedHelpSizeProperty = DependencyProperty.Register("GuidedHelpSize", typeof(GuidedHelpSize), typeof(SimpleControl), new PropertyMetadata(GuidedHelpSize.Large, OnGuidedHelpSizeChanged));

        private Boolean _editMode;
        private String _uniqueID;
        private GuidedHelpSize _guidedHelpSize;

        /// <summary> The size of the template to build
        /// 
        /// </summary>
        public Double LargeTemplateWidth { get; set; }

        /// <summary> The size of the template to build
        /// 
        /// </summary>
        public Double LargeTemplateHeight { get; set; }

        /// <summary> Which index in the TemplateData.TemplateParts ObservableCollection to bind to
        /// 
        /// </summary>
        public Int32 TemplateDataIndex { get; set; }

        /// <summary> The object that will allow us to create Templates from MEF for the given unique ID
        /// 
        /// </summary>
        [Import]
        public MEFAndSerializationHelper MEFAndSerializationHelper { get; set; }

        /// <summary> SimpleControlUniqueID Property
        /// 
        /// </summary>
        public String SimpleControlUniqueID
        {
            get { return (String)GetValue(SimpleControlUniqueIDProperty); }
            set { SetValue(SimpleControlUniqueIDProperty, value); }
        }

        /// <summary> OnUpdateTemplate
        /// 
        /// </summary>
        public static void OnUpdateTemplate(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            SimpleControl simpleControl = (SimpleControl)dependencyObject;
            simpleControl.UpdateTemplate(dependencyObject, e);
        }

        /// <summary> UpdateTemplate
        /// 
        /// </summary>
        public void UpdateTemplate(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // Without a DataContext there is no slide to read TemplateParts from, so nothing is
            // built yet.
            if (DataContext == null)
            {
                return;
            }

            // Edit mode is true inside a thumbnail or an ActivityEditorSlideView, and false in
            // every other place.
            _editMode = false;

            // If it's in the thumbnail, we want to edit it
            if (this.FindAncestorOrSelfDataContextOfType<FakeViewModelForThumbnail>() != null)
            {
                _editMode = true;
            }
            else
            {
                ActivityEditorSlideView activityEditorSlideView = this.FindAncestorOfType<ActivityEditorSlideView>();
                if (activityEditorSlideView != null)
                {
                    _editMode = true;
                }
            }

            if (e.OldValue != e.NewValue)
            {
                // Any previously shown content control is removed before the new one is created.
                ControlGrid.Children.Clear();

                if (e.NewValue is String)
                {
                    _uniqueID = (String)e.NewValue;

                    // If we don't have MEF, we can't get the control that we need to show in the UI, need to re-add the editsite here.
                    if (MEFAndSerializationHelper == null)
                    {
                        if (DocumentEditSite.DoNotUseMe(this))
                        {
                            return;
                        }

                        // MEF imports are pulled on demand when this callback fires before the
                        // helper has been imported.
                        DocumentEditSite.GetEditSite(this).Host.CompositionContainer.SatisfyImportsOnce(this);
                    }

                    // The unique ID is the MEF key used to look up the matching content control.
                    FrameworkElement control = (FrameworkElement)MEFAndSerializationHelper.GetMEFObject<ISimpleControl>(_uniqueID);
                    if (control != null)
                    {
                        // If this is user editable, and not the empty type, then we need to create a revert button
                        if (_uniqueID != "Empty" && _uniqueID != "RichTextTitle" && ControlGrid.Children.Count == 0 && ((UserControl)control).Content is Grid)
                        {
                            // TemplateDataIndex must be within range of TemplateParts, or this
                            // throws.
                            IMediaSimpleData mediaSimpleData = ((Slide)DataContext).TemplateData.TemplateParts[TemplateDataIndex] as IMediaSimpleData;

                            // For the slide view, only show the control when in edit mode (or if we come from a media control)
                            if (_editMode || (mediaSimpleData != null && mediaSimpleData.CreatedByMediaControl && mediaSimpleData.UserEditable))
                            {
                                RevertToEmptyOrMediaControlButton revertButton = new RevertToEmptyOrMediaControlButton();
                                // The button sits at the opposite end of the application flow
                                // direction.
                                revertButton.HorizontalAlignment = (HorizontalAlignment)Application.Current.Resources["ApplicationFlowAlignmentInverse"];
                                revertButton.VerticalAlignment = VerticalAlignment.Top;
                                ((Grid)((UserControl)control).Content).Children.Add(revertButton);
                            }
                        }

                        // The control's DataContext is bound by path to one template part, so it
                        // keeps following whatever slide is the DataContext.
                        control.SetBinding(FrameworkElement.DataContextProperty, new Binding("TemplateData.TemplateParts[" + TemplateDataIndex + "]"));
                        ControlGrid.Children.Add(control);

                        ((ISimpleControl)control).SetMode(_editMode);

                        // The viewbox wrapping depends on the new ID and the edit mode, so it is
                        // re-evaluated after every swap.
                        RefreshViewbox();
                    }
                }
            }
        }

        /// <summary> UpdateGuidedHelpSizeProperty
        /// 
        /// </summary>
        public GuidedHelpSize GuidedHelpSize
        {
            get { return (GuidedHelpSize)GetValue(GuidedHelpSizeProperty); }
            set { SetValue(GuidedHelpSizeProperty, value); }
        }

        /// <summary> OnGuidedHelpSizeChanged
        /// 
        /// </summary>
        public static void OnGuidedHelpSizeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            SimpleControl simpleControl = (SimpleControl)dependencyObject;
            // The size is cached so that RefreshViewbox can also use it when called from
            // UpdateTemplate.
            simpleControl._guidedHelpSize = (GuidedHelpSize)(e.NewValue);
            simpleControl.RefreshViewbox();
        }


        /// <summary> RefreshViewbox
        /// 
        /// </summary>
        private void RefreshViewbox()
        {

            // RichText is a bit odd, because all the other controls just stretch to fill, whereas RichText by default will word wrap to fill its width.
            // This creates 2 cases in the large preview:
            // Empty text - this stretches to the full size of the preview (much larger than we want)
            // Text - this wraps filling the preview, which may be much higher than we want.
            //
            // Solution - we want to wrap this element in a ViewBox, and set the size to the 'maximum' size for the templates.
            // This is done so that when the smaller preview standard controls are transformed down, the Viewbox will also scale accordingly.

            // Only do the above on the standard preview, and not the TemplatePickerWindow thumbnails.
            if (!_editMode && _guidedHelpSize == GuidedHelpSize.Full && (_uniqueID == "RichText" || _uniqueID == "RichTextTitle"))      // The RichTextTitle exists as the chromeless text is data bound to the Title filed of the Slide.
            {
                // The wrap is done only once; a later call finds the Viewbox already in place and
                // skips it.
                if (!(LayoutRoot.Children[0] is Viewbox))
                {
                    // Restore the Width/Height/Alignment, put the Control in a viewbox and change the width/height/alignment on the viewbox
                    Grid content = (Grid)LayoutRoot.Children[0];
                    // Fixing the content at the large template size lets the Viewbox scale it like
                    // the other previews.
                    content.Width = LargeTemplateWidth;
                    content.Height = LargeTemplateHeight;
                    content.HorizontalAlignment = HorizontalAlignment.Left;
                    content.VerticalAlignment = VerticalAlignment.Top;

                    LayoutRoot.Children.Clear();

                    Viewbox viewBox = new Viewbox();
                    viewBox.Child = content;

                    LayoutRoot.Children.Add(viewBox);
                }

                X3Log.DebugLog.Assert(LayoutRoot.Children[0] is Viewbox && LayoutRoot.Children.Count == 1, "Warning: ! LayoutRoot.Children[0] is Viewbox && LayoutRoot.Children.Count == 1");
            }
            else     // In these cases, the viewbox must be removed
            {
                if (LayoutRoot.Children[0] is Viewbox)
                {
                    Viewbox viewBox = (Viewbox)LayoutRoot.Children[0];
                    Grid content = (Grid)viewBox.Child;
                    // NaN restores automatic sizing, undoing the fixed size set while the content
                    // was wrapped.
                    content.Width = Double.NaN;
                    content.Height = Double.NaN;
                    content.HorizontalAlignment = HorizontalAlignment.Stretch;
                    content.VerticalAlignment = VerticalAlignment.Stretch;
                    
                    // The content must be detached from the Viewbox before it can be added to
                    // LayoutRoot, because an element can have only one parent.
                    viewBox.Child = null;

                    LayoutRoot.Children.Clear();
                    LayoutRoot.Children.Add(content);
                }
            }
        }

        /// <summary> Initializes a new instance of the SimpleControl class
        /// 
        /// </summary>
        public SimpleControl()
        {
            InitializeComponent();
        }
    }
}
