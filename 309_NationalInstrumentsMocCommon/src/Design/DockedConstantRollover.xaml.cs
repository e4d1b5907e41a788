/*
 * Rollover content for a docked constant that shows its label, optional custom text and a live
 * copy of the constant's value editor. The constructor and OnApplyTemplate both read the element's
 * IModelFacade stack. The first entry is expected to be the DockedConstantBehavior, and the second
 * is the literal whose facade the edit control turns into a view model. The constructor uses such
 * a view model only to read custom text. OnApplyTemplate builds another one, creates its view,
 * stops its size behaviors from transacting and places the view in the template's ValueContainer
 * grid. The control is its own DataContext, so its template binds to its own dependency
 * properties.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    [TemplatePart(Name = "ValueContainer", Type = typeof(Grid))]
    public partial class DockedConstantRollover : Control
    {
        public const int StartingPointerOffset = 5;

        public static readonly DependencyProperty ConstantValueProperty = DependencyProperty.Register("ConstantValue", typeof(object), typeof(DockedConstantControl));

        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(DockedConstantControl));

        public static readonly DependencyProperty AdditionalBoldCustomTextProperty =
            DependencyProperty.Register("CustomDockedConstantBoldText", typeof(string), typeof(DockedConstantControl));

        public static readonly DependencyProperty AdditionalCustomTextProperty =
            DependencyProperty.Register("AdditionalustomText", typeof(string), typeof(DockedConstantControl));

        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }

        public string AdditionalBoldCustomText
        {
            get => (string)GetValue(AdditionalBoldCustomTextProperty);
            set => SetValue(AdditionalBoldCustomTextProperty, value);
        }

        public string AdditionalCustomText
        {
            get => (string)GetValue(AdditionalCustomTextProperty);
            set => SetValue(AdditionalCustomTextProperty, value);
        }

        public object ConstantValue { get => GetValue(ConstantValueProperty); set => SetValue(ConstantValueProperty, value); }

        private readonly DockedConstantViewModel _viewModel;
        private readonly object _value;
        private Grid _valueContainer;

        public DockedConstantRollover(DockedConstantViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = this;
            // The constant's value is read once, at construction; later changes to it are not
            // picked up in _value.
            _value = _viewModel.Constant.Value;
            // Label falls back to an empty string when the view model has no model.
            Label = _viewModel.Model is { } model ? model.Name : string.Empty;

            // Custom text comes only from a view model that implements ICustomizeDockedConstant;
            // with fewer than two facades, or another view model type, both texts become empty
            // strings.
            ICustomizeDockedConstant bucket = CreateViewModelForLiteralModel(GetLiteralModelFacadeStack()) as ICustomizeDockedConstant;

            AdditionalBoldCustomText = bucket is not null ? bucket.CustomDockedConstantBoldText : string.Empty;
            AdditionalCustomText = bucket is not null ? bucket.CustomDockedConstantText : string.Empty;
        } 

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            IModelFacade[] literalModelFacadeStack = GetLiteralModelFacadeStack();
            // With fewer than two facades there is no literal to show, and the value container
            // stays empty.
            if (literalModelFacadeStack.Length >= 2)
            {
                IViewElementViewModel viewModel = CreateViewModelForLiteralModel(literalModelFacadeStack);
                if (viewModel != null)
                {
                    // The editor view is created with the null visual as its parent and is only
                    // attached to the visual tree when added to the container below.
                    FrameworkElement valueEditControl = ((IVirtualChild)viewModel).CreateView(PlatformVisual.NullVisual).AsFrameworkElement;
                    IgnoreTransactViewChanges(viewModel);
                    // Even though the SizeBehavior.TransactViewChanges in the control's view model may be false, the View instantiated from the
                    // edit control's DataTemplate _will_ transact if it is bound to, for example, InteractiveSize2dBehavior.SizeBehavior.  We must always set the size in code here.
                    if (viewModel.ViewSizeMode == ViewSizeMode.UseSizeBehavior)
                    {
                        // The first facade must be the DockedConstantBehavior, or this cast
                        // throws; its undocked size gives the editor its width and height.
                        var dockedConstantBehavior = (DockedConstantBehavior)literalModelFacadeStack[0];
                        valueEditControl.Width = dockedConstantBehavior.UndockedSize.Width;
                        valueEditControl.Height = dockedConstantBehavior.UndockedSize.Height;
                    }
                    // _valueContainer was found by the CreateViewModelForLiteralModel call just
                    // above, from the applied template.
                    _valueContainer.Children.Add(valueEditControl);
                }
            }
        }

        private IViewElementViewModel CreateViewModelForLiteralModel(IModelFacade[] modelFacadeStack)
        {
            if (modelFacadeStack.Length >= 2)
            {
                Element model = _viewModel.Element;
                // Finding ValueContainer here is a side effect that OnApplyTemplate depends on
                // before it adds the value editor.
                _valueContainer = (Grid)Template.FindName("ValueContainer", this);

                IModelFacade literalModel = modelFacadeStack[1];
                // The edit control builds the view model from the element and the second entry's
                // facade; a result that is not an IViewElementViewModel turns into null.
                return _viewModel.EditControl.CreateViewModelForModel(model, literalModel.Facade) as IViewElementViewModel;
            }

            return null;
        }

        private IModelFacade[] GetLiteralModelFacadeStack()
        {
            // Each call queries the element again, so the constructor and OnApplyTemplate each get
            // their own array.
            return _viewModel.Element.QueryService<IModelFacade>().ToArray();
        }

        // Make sure we don't connect TypedValueView.SizeBehavior2d.SizeBehavior to undocked size
        // by setting the TransactViewChanges property to false on any IInteractiveSize2dBehavior.SizeBehavior.
        private void IgnoreTransactViewChanges(IViewElementViewModel viewModel)
        {
            // Only the first ISizeBehavior service of each view model is changed.
            ISizeBehavior viewModelSizeBehavior = viewModel.QueryService<ISizeBehavior>().FirstOrDefault();
            if (viewModelSizeBehavior != null)
            {
                viewModelSizeBehavior.SizeBehavior.TransactViewChanges = false;
            }

            // Recursion goes down through ViewElementParentViewModel children depth-first, so
            // every nested child view model stops transacting too.
            var parentViewModel = viewModel as ViewElementParentViewModel;
            if (parentViewModel != null)
            {
                foreach (IViewElementViewModel childViewModel in parentViewModel.ChildViewModels)
                {
                    IgnoreTransactViewChanges(childViewModel);
                }
            }
        }
    }
}
