using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model for path literals
    /// </summary>
    public class PathLiteralViewModel : LiteralViewModel, ILiteralModelXamlGeneratorHelper
    {   
        private PathSelectorLiteralView _pathSelector;

        /// <summary>
        /// The prefix used in all of the unique ids
        /// </summary>
        private static readonly string UniqueIdPrefix = "NI.PathLiteralCommands:";

        /// <summary>
        /// Gets or sets the IPathParser that will handle parsing and syntax highlighting logic for the editor.
        /// </summary>
        internal IPathParser PathParser { get; private set; }

        /// <summary>
        /// Constructor for the PathLiteralViewModel.
        /// </summary>
        /// <param name="literal">The ILiteralModel that holds a target dependent Path.</param>
        public PathLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
            var pathBehaviorService = literal.QueryService<IPathBehavior>().FirstOrDefault();
            var recipient = pathBehaviorService as Element;

            // A recipient of null will happen if we had something drop-in a path value and translate it to a target that doesn't know paths
            // In this scenario the Path trait wasn't there to associate with the target dependent Path Literal
            if (recipient != null)
            {
                // The parser and the change observer are set only when a path behavior element
                // exists; otherwise PathParser stays null.
                PathParser = PathParserFactory.CreateOrGetPathParser(recipient.GetTargetDisplayFormatter());
                NotificationManager.AddObserver(recipient, this);
            }
        }
        
        /// <summary>
        /// Gets whether or not this viewmodel can be resized when in an array
        /// </summary>
        public override bool ResizableInsideArray => true;

        /// <summary>
        /// Gets whether or not this viewmodel can be resized when on the diagram
        /// </summary>
        public override bool Resizable => true;
        
        /// <inheritdoc/>
        protected override void OnParentViewModelChanged()
        {
            base.OnParentViewModelChanged();

            if (ParentViewModel != null)
            {
                // Inside a LiteralParentViewModel the nub is hidden; with no parent view model
                // ShowNub is left as it was.
                ShowNub = !(ParentViewModel is LiteralParentViewModel);
            }
        }
        /// <summary>
        /// Gets the resize direction
        /// </summary>
        public override ResizeDirections ResizeDirections => !Resizable ? ResizeDirections.None :  ResizeDirections.All;

        /// <inheritdoc />
        public override ResizeAdorner CreateResizeAdorner(bool softSelect)
        {
            var options = GetResizeAdornerOptions(softSelect);
            var resizeControl = new ResizeControl(options);
            resizeControl.DragStarted += ResizeControlDragStarted;

            // The drag handler lets a user resize turn off size to content before the new size is
            // applied.
            return new ResizeAdorner(View, EditControl, options, resizeControl);
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // This is a hack to work around the fact that the selection adorner constantly overwrites the literal back to fill autorsize
            if (propertyName == nameof(Width))
            {
                // Any width change turns off size to content in its own visuals transaction, so a
                // manual width sticks.
                using (var transaction = TransactionManager.BeginTransaction("disable size to content", TransactionPurpose.User))
                {
                    var sizeToContentModel = Model.QueryService<ISizeToContentModel>().FirstOrDefault();
                    if (sizeToContentModel != null)
                    {
                        sizeToContentModel.SizeToContent = false;
                    }

                    transaction.Commit();
                }
            }

            // The base handler runs after size to content is cleared, so it sees the updated
            // model.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // We also need to update ViewSizeMode when SizeToContent changes (ViewSizeMode needs to update the text displayed)
            if (propertyName == nameof(ISizeToContentModel.SizeToContent))
            {
                // ViewSizeMode is computed from SizeToContent and has no notification of its own.
                NotifyPropertyChanged(nameof(ViewSizeMode));
            }
        }

        /// <summary>
        /// Gets Content for diagram presentation.
        /// </summary>
        public override object Content
        {
            get
            {
                if (_pathSelector == null)
                {
                    // Created lazily once; PathParser is captured at creation and may be null when
                    // no path behavior was found.
                    _pathSelector = new PathSelectorLiteralView()
                    {
                        PathParser = PathParser,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                    };

                    // Two-way binding writes path edits straight back to the literal's Data.
                    _pathSelector.SetBinding(PathSelector.PathProperty, new Binding(nameof(LiteralViewModel.Data))
                    {
                        Source = this,
                        Mode = BindingMode.TwoWay,
                    });

                    _pathSelector.BrowseOption = BrowseOption.RootAndSubfolders;
                }

                return _pathSelector;
            }
        }


        /// <summary>
        /// The description image
        /// </summary>
        protected override ResourceUri IconResourceUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/PathConstant");

        #region BoundingBox

        /// <inheritdoc />
        public override IEnumerable<NineGridData> NineGridRenderData
        {
            get
            {
                // Background is yielded first, then the centered glyph, then the type definition
                // overlay, which sets the draw order.
                yield return LiteralViewModelHelpers.GetImageData(this, "Resources/Diagram/Nodes/PathConstantBackground", LiteralLayoutData.PathLiteralBackgroundSlicing);

                var backgroundImage = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/PathConstantGlyph"),
                    VerticalAlignment = VerticalAlignment.Center
                };
                yield return backgroundImage;

                if (this.Element.IsConnectedToTypeDefinition())
                {
                    yield return TypeDefinitionImageData;
                }
            }
        }

        /// <summary>
        /// Gets whether this element is using SizeToContent and thus has a dynamic default size
        /// </summary>
        public override ViewSizeMode ViewSizeMode
        {
            get
            {
                // A missing size to content model counts as sized to content.
                return SizeToContent() ? ViewSizeMode.Visible | ViewSizeMode.Content : ViewSizeMode.Invisible | ViewSizeMode.Literal;
            }
        }

        #endregion

        /// <inheritdoc />
        public override void Placed(PlacementReleaseEventArgs args)
        {
            base.Placed(args);

            // Only a finished placement that is not a paste starts editing, so pasted literals do
            // not grab focus.
            if (args.Status == PlacementStatus.Placed && args.IsPaste == false)
            {
                FocusEdit();
            }
        }

        /// <summary>
        /// Handle the double click to force edit mode.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        protected override void HandleDoubleClick(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            FocusEdit();
        }

        private void FocusEdit()
        {
            // The selector is fetched through a function because it is created lazily and may not
            // exist yet.
            BeginFocusEdit(
                getEditElementFunc: () => _pathSelector,
                focusFunc: () => _pathSelector.Focus());
        }

        private bool SizeToContent()
        {
            var sizeToContentModel = Model.QueryService<ISizeToContentModel>().FirstOrDefault();
            // Returns true when no size to content model exists.
            return sizeToContentModel == null || sizeToContentModel.SizeToContent;
        }

        private void ResizeControlDragStarted(object sender, DragStartedEventArgs e)
        {
            using (var transaction = TransactionManager.BeginTransaction("disable size to content", TransactionPurpose.User))
            {
                var sizeToContentModel = Model.QueryService<ISizeToContentModel>().FirstOrDefault();
                if (sizeToContentModel != null)
                {
                    sizeToContentModel.SizeToContent = false;
                }

                transaction.Commit();
            }
        }
        #region Pre-QG code generation

        /// <summary>
        /// Generates the xaml element for the literal value from the Data binding
        /// </summary>
        /// <param name="valueBinding">The binding generated, if any</param>
        /// <returns>The generated TypelessXamlElement</returns>
        public TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            TypelessXamlElement arrayElement = XamlGenerationHelper.CreateTypelessElementForType(
                typeof(ArrayLiteralElementStockNineGridBackgroundView));

            var comboBox = XamlGenerationHelper.CreateTypelessElementForType(typeof(PathSelectorLiteralView));
            // The selector binds to a BindableViewModel placeholder name rather than to this view
            // model directly.
            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(comboBox, new NameWithNamespace("BindableViewModel", string.Empty), string.Empty);

            // The styled literal xamlgenerator will replace most properties on the comboBox with a reference resource that is
            // packaged into a resource dictionary that it also generates. However, this is not a complete replacement of all properties on
            // the literal, just ones that have a custom style.
            comboBox.AttributePropertyValues.Add(new NameWithNamespace("BrowseOption"), BrowseOption.RootAndSubfolders);

            // An empty presentation resource dictionary is attached so the styled literal
            // generator has a place for its resources.
            var resourceName = new NameWithNamespace("Resources", comboBox.ParsedType.Namespace);
            var resourceDictionary = new TypelessXamlElement(new NameWithNamespace("ResourceDictionary", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"));
            arrayElement.ElementPropertyValues.Add(resourceName, resourceDictionary);

            // PathParser and Path are written only with a value binding, so a literal without one
            // gets neither.
            if (valueBinding != null)
            {
                var converter = new PathParserConverter();
                // The parser is serialized with the invariant culture so the generated markup does
                // not vary by locale.
                string pathParser = converter.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, PathParser);
                comboBox.AttributePropertyValues.Add(new NameWithNamespace("PathParser"), pathParser);
                comboBox.AttributePropertyValues.Add(new NameWithNamespace("Path"), valueBinding);
            }

            arrayElement.ContentObjects.Add(comboBox);

            return arrayElement;
        }
        #endregion
        /// <inheritdoc/>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // There are two scenarios in which the context menu is created.
            // 1 - The source is the ArrayLiteralElementView, because it means the literal is inside an array.
            // 2 - The source is the constant's original workspace, so use the _pathSelector. 
            var arrayElement = args.Source as ArrayLiteralElementView;
            // Inside an array the command targets that element's content; otherwise it targets
            // this literal's own selector, which may still be null.
            object pathSelector = arrayElement != null ? arrayElement.Content : _pathSelector;
            
            var errorPathCommand = new RelayCommandEx(_ => LabVIEWControlCommands.SetToNotAPathCommand.Execute(null, pathSelector as IInputElement),
                _ => LabVIEWControlCommands.SetToNotAPathCommand.CanExecute(null, pathSelector as IInputElement))
            {
                LabelTitle = Resources.LocalizedStrings.PathSelector_SetToNotAPath,
                UniqueId = UniqueIdPrefix + "SetToNotAPath",
            };
            args.Add(errorPathCommand);
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // Group the display only commands in a Layout add-on group
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(TextDisplayConstantCommands.SizeToContentCommand, CheckBoxFactory.ForConfigurationPane);
                }

                // Group the behavior commands in a Behavior add-on group
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(LiteralCommands.BrowseForPathCommand, ButtonFactory.ForConfigurationPane);
                }
            }
        }
    }
}
