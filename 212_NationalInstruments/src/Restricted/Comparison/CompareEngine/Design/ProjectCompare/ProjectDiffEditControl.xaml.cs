/*
 * Binds the project diff view model to the designer panel and keeps the zoom fixed at 1.0. To find
 * a view model for an element, it first does a lookup with all option flags false, scrolls the
 * match into view if asked, and then does the base lookup with the caller's options. For each file
 * TextBlock, it binds the ProjectDiffFileViewModel, renders the name from FileNameDiff, and
 * subscribes to PropertyChanged so that FileNameDiff changes render again. That subscription is
 * dropped on unload or when the DataContext is replaced.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.ThirdParty;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Grid = System.Windows.Controls.Grid;
using TextBlock = System.Windows.Controls.TextBlock;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    /// <summary>
    /// Edit control for ProjectDiff.
    /// </summary>
    public partial class ProjectDiffEditControl
    {
        /// <summary>
        /// The unique ID for ProjectDiffEditControl
        /// </summary>
        public const string UniqueId = "NI.ProjectExplorer.ProjectEditor";

        /// <summary>
        /// Constructs a new instance of the <see cref="ProjectDiffEditControl"/> class.
        /// </summary>
        public ProjectDiffEditControl()
        {
            InitializeComponent();
        }

        /// <inheritdoc />
        internal new ProjectDiffEditControlViewModel EditControlViewModel => (ProjectDiffEditControlViewModel)DataContext;
        
        /// <inheritdoc />
        protected override void Initialize()
        {
            // Base initialization and view binding are skipped entirely unless the edit site
            // already has an edit control.
            if (EditSite.EditControl != null)
            {
                base.Initialize();
                EditControlViewModel.BindToView((DependencyObject)Designer.EditPanel);
            }
        }

        /// <inheritdoc />
        public override DesignerEditControl Designer => _designer;

        /// <inheritdoc />
        public override double AutoZoomScale => 1.0d;

        /// <inheritdoc />
        public override void ZoomToFit(ICommandParameter parameter)
        {
            // AutoZoomScale is always 1.0, so fitting always sets 100% zoom.
            WindowZoom = AutoZoomScale;
        }

        /// <inheritdoc />
        public override void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options,
            Action<IViewModel> findComplete)
        {
            // This first pass uses all three option flags set to false. Its callback scrolls and
            // then runs the real lookup.
            base.FindViewModelForModelElement(modelElement, new FindViewModelOptions(false, false, false),
                viewModel => ShowProjectDiffFileAndCallBase(modelElement, options, findComplete, viewModel));
        }

        private void ShowProjectDiffFileAndCallBase(Element modelElement, FindViewModelOptions options,
            Action<IViewModel> findComplete, IViewModel projectDiffFileViewModel)
        {
            // Scrolling happens only when the caller asked to show the element and the first pass
            // found a view model.
            if (options.Show && projectDiffFileViewModel != null)
            {
                var rectangle = new UIRectangle(projectDiffFileViewModel.View);
                _designer.BringIntoView(rectangle);
            }
            // This runs even if nothing was found, so findComplete always gets the base lookup's
            // result with the original options.
            base.FindViewModelForModelElement(modelElement, options, findComplete);
        }

        private void TextBlock_Unloaded(object sender, EventArgs e)
        {
            // If the sender is not a TextBlock bound to a file view model, there is no
            // subscription to remove.
            if (!((sender as TextBlock)?.DataContext is ProjectDiffFileViewModel viewModel))
            {
                return;
            }

            // Unhooking here means the view model no longer re-renders into this control after its
            // TextBlock unloads.
            viewModel.PropertyChanged -= OnFileNameDiffChanged;
        }

        private void TextBlock_Initialized(object sender, EventArgs e)
        {
            var textBlock = sender as TextBlock;
            var viewModel = textBlock?.DataContext as ProjectDiffFileViewModel;
            if (viewModel != null)
            {
                // This must come before rendering, because SetTextAndHighlightSubstring finds the
                // TextBlock through viewModel.View and returns early if it is not a TextBlock.
                viewModel.BindToView(textBlock);
                SetTextAndHighlightSubstring(viewModel);
                viewModel.PropertyChanged += OnFileNameDiffChanged;
            }
        }

        private void OnFileNameDiffChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ProjectDiffFileViewModel.FileNameDiff))
            {
                // The cast holds because this handler is attached only to ProjectDiffFileViewModel
                // instances.
                SetTextAndHighlightSubstring((ProjectDiffFileViewModel) sender);
            }
        }

        private static void SetTextAndHighlightSubstring(ProjectDiffFileViewModel viewModel)
        {
            // Renders into the view the model is bound to, not into a TextBlock passed by the
            // caller.
            var textBlock = viewModel.View.AsFrameworkElement as TextBlock;
            if (textBlock == null)
            {
                return;
            }
            // Clearing the old runs keeps repeated FileNameDiff changes from stacking text.
            textBlock.Inlines.Clear();

            // With no diff, the plain name is shown without highlighting.
            if (viewModel.FileNameDiff == null)
            {
                textBlock.Text = viewModel.Name;
                return;
            }
            textBlock.Text = string.Empty;
            foreach (var diff in viewModel.FileNameDiff)
            {
                // Each side highlights only its own changed text. For the diffs Equal "Proj",
                // Delete "A", Insert "B", the source shows "Proj" then a highlighted "A", and the
                // other side shows "Proj" then a highlighted "B".
                if ((viewModel.IsSource && diff.Operation == Operation.Delete) ||
                    (!viewModel.IsSource && diff.Operation == Operation.Insert))
                {
                    textBlock.Inlines.Add(new Run
                    {
                        Text = diff.Text,
                        Background = (Brush)ChangeTypeToProjectBackgroundBrushConverter.ProjectItemRenamedHighlightColorBrush,
                        Foreground = ChangeTypeToProjectBackgroundBrushConverter.ProjectItemRenamedHighlightedTextColorBrush
                    });
                }
                else if (diff.Operation == Operation.Equal)
                {
                    // Text common to both names is shown without highlighting.
                    textBlock.Inlines.Add(new Run
                    {
                        Text = diff.Text
                    });
                }
            }
        }

        private void TextBlock_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The old view model must stop notifying this control, or it would re-render into a
            // TextBlock that now shows a different item.
            if (e.OldValue is ProjectDiffFileViewModel viewModelOld)
            {
                viewModelOld.PropertyChanged -= OnFileNameDiffChanged;
            }

            // Applies the same bind, render and subscribe steps as TextBlock_Initialized to the
            // new view model.
            if(e.NewValue is ProjectDiffFileViewModel viewModelNew)
            {
                var textBlock = sender as TextBlock;
                viewModelNew.BindToView(textBlock);
                SetTextAndHighlightSubstring(viewModelNew);
                viewModelNew.PropertyChanged += OnFileNameDiffChanged;
            }
        }
    }
}
