using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator
{
    /// <summary>
    /// Provides the visuals changes for <see cref="TypeDefinitionMemberEditorViewModel"/>
    /// </summary>
    [Export(typeof(ICompareViewDecorator))]
    internal class TypeDefinitionMemberEditorDecorator : ICompareViewDecorator
    {
        /// <summary>
        /// Left margin for the TypeDefintion Member function tree view to show parameter type changes.
        /// </summary>
        private readonly Thickness _treeViewMargin = new Thickness(ChangeTypeOutlineControl.LeftMargin + ChangeTypeOutlineControl.RightMargin + ChangeTypeOutlineControl.ChangeTypeIconWidth, 0, 0, 0);

        /// <summary>
        /// Gets the offset for the change type adorner to be placed.
        /// </summary>
        private readonly SMPoint _adornerOffset = new SMPoint(-(ChangeTypeOutlineControl.LeftMargin + ChangeTypeOutlineControl.RightMargin + ChangeTypeOutlineControl.ChangeTypeIconWidth) - 4, 0);

        /// <summary>
        /// Gets the dependent decorators for this decorator
        /// </summary>
        public IEnumerable<Type> DependentDecoratorTypes => Enumerable.Empty<Type>();

        /// <summary>
        /// Initializes the decorator with the specified sub edit control
        /// </summary>
        /// <param name="compareDocument">The compare document containing the editor control to initialize with.</param>
        /// <param name="subEditControl">The VI snippet edit control that this decorator will modify. In this case the subEditControl is a <see cref="TypeDefinitionMemberEditControl"/></param>
        /// <param name="side">Which side of the comparison is being decorated.</param>
        public void Initialize(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            // Only type-definition member editors are decorated. Any other edit control returns
            // here unchanged, so this decorator can be offered every kind of editor.
            if (!IsTypeDefinitonMemberFunctionEditor(subEditControl))
            {
                return;
            }

            // Modify the tree view to show changes on both sides
            TreeView treeView = VisualTreeWalker.FindVisualChild<TreeView>(subEditControl);
            // The left margin is LeftMargin + RightMargin + ChangeTypeIconWidth, which frees a
            // strip for the change-type icon. The width shrinks by the same amount so the tree
            // keeps its outer size. If Width is unset (NaN), it stays NaN after the subtraction.
            treeView.Margin = _treeViewMargin;
            // Make space for the change type icon
            treeView.Width -= _treeViewMargin.Left;
            // Hide edit buttons
            if (subEditControl.DataContext is TypeDefinitionViewModel viewModel)
            {
                viewModel.ShowEditButtons = false;
            }

            // Refresh runs at the end of Initialize so the change-type adorners appear as soon as
            // the editor is set up.
            Refresh(compareDocument, subEditControl, side);
        }

        /// <summary>
        /// Performs a once over refresh of the VIs.
        /// </summary>
        /// For any updates specific to <see cref="TypeDefinitionMemberEditControl"/> or the <see cref="TypeDefinitionViewModel"/>
        /// <param name="compareDocument">The compare document containing the editor control to initialize with.</param>
        /// <param name="subEditControl">The VI snippet edit control that this decorator will modify. In this case the subEditControl is a <see cref="TypeDefinitionMemberEditControl"/></param>
        /// <param name="side">Which side of the comparison is being decorated.</param>
        public void Refresh(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            // Refresh uses the same guard as Initialize, so it may be called with any edit
            // control. Adorners are shifted left by _adornerOffset, which is the tree view margin
            // plus 4 more units. For example, a 20-unit margin gives an offset of (-24, 0), so the
            // icon sits in the freed strip rather than over the item.
            if (!IsTypeDefinitonMemberFunctionEditor(subEditControl))
            {
                return;
            }

            // Add change type adorners
            CompareViewDecorationUtilities.AddAdornersAndSetOpacity(compareDocument, side, _adornerOffset, CompareViewDecorationUtilities.CreateGrowableAdornerWithChangeTypeControl, CompareViewDecorationUtilities.CreateBorderToWhiteModifier);
        }

        /// <summary>
        /// Updates the bounds of the <see cref="OneSideObjectViewModel"/> produced by <see cref="CompareDocumentEditControl"/> for the given <see cref="IViewModel"/>.
        /// </summary>
        /// Additional bounds adjustments beyond what is supported by IModelCompareProvider should be made here.
        /// <param name="elementViewModel">The view model for the underlying <see cref="Element"/>.</param>
        /// <param name="oneSideObjectViewModel">The object view model to update bounds for.</param>
        /// <param name="editControl">The edit control used for determining which side to provide bounds for.</param>
        /// <param name="modelToViewModelMapping">The model to view model mapping.</param>
        /// <param name="rootElementOffset">The offset to the visible diagram region to be compared.</param>
        public void UpdateBounds(IViewModel elementViewModel, OneSideObjectViewModel oneSideObjectViewModel, DocumentEditControl editControl, Dictionary<Element, IViewModel> modelToViewModelMapping, SMPoint rootElementOffset)
        {
            // Only member-function view models get bounds here. Every other view model keeps the
            // bounds it already has.
            if (elementViewModel is TypeDefinitionMemberFunctionViewModel viewModel)
            {
                if (viewModel.View is PlatformVisual visual &&
                    visual != null!)
                {
                    // The bounds are the visual's top-left corner in edit-control coordinates,
                    // plus its rendered size. For example, a visual at (10, 30) that is 200 by 20
                    // gives SMRect(10, 30, 200, 20). ActualWidth and ActualHeight are 0 until WPF
                    // has laid the element out.
                    Point point = visual.AsUIElement.TransformToVisual(editControl).Transform(new Point(0, 0));
                    oneSideObjectViewModel.SetBounds(new SMRect(point.X, point.Y, visual.AsFrameworkElement.ActualWidth, visual.AsFrameworkElement.ActualHeight));
                }
            }
        }

        /// <summary>
        /// Determines whether the given element has a dotted border wrapper
        /// </summary>
        /// <param name="element">The visual element</param>
        /// <returns>True, if it could have a dotted border wrapper; otherwise false</returns>
        public bool HasDottedBorder(Element element)
        {
            // Only member functions get the dotted border in this editor.
            return element is TypeDefinitionMemberFunction;
        }

        /// <summary>
        /// Called every time before the user navigates to next/previous diff. This can be used to adjust the navigation behavior.
        /// </summary>
        /// <param name="compareEditControl"></param>
        public void OnNavigation(CompareDocumentEditControl compareEditControl) { }

        private bool IsTypeDefinitonMemberFunctionEditor(DocumentEditControl editControl)
        {
            return editControl is TypeDefinitionMemberEditControl;
        }
    }
}
