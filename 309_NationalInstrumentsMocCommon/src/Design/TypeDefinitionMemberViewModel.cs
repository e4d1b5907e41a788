/*
 * Abstract view model for a type definition member. It provides name editing with trimming and
 * validation, an ItemSelected property backed by the editor's selection tool, and static helpers
 * used as command handlers. Renames go through SetMemberNameIfValid, which calls the abstract
 * SetMemberName only after the name passes validation against the owning type definition. Select
 * and Deselect raise the ItemSelected notification on hard selections, so bindings follow
 * selection changes made elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// ViewModel for TypeDefinitionMember
    /// </summary>
    public abstract class TypeDefinitionMemberViewModel : ElementViewModel
    {
        protected TypeDefinitionMemberViewModel(Element element) : base(element)
        { }

        /// <summary>
        /// Gets and sets MemberName
        /// </summary>
        public abstract string MemberName
        {
            get;
            set;
        }

        /// <summary>
        /// Set the Member Name
        /// </summary>
        /// <param name="name"></param>
        protected abstract void SetMemberName(string name);

        /// <summary>
        /// Sets the member name if it is valid, if not, it shows the proper error dialog
        /// </summary>
        /// <param name="name">New member name</param>
        protected void SetMemberNameIfValid(string name)
        {
            // The name is trimmed before it is compared, so "  Foo " while the current name is
            // "Foo" does nothing: no validation and no error. A null name throws on Trim.
            var trimmedName = name.Trim();
            if (MemberName != trimmedName)
            {
                var validationResult = TypeDefinitionMemberNameValidation.Validate(trimmedName, TypeDefinition);
                if (validationResult == MemberNameValidationResult.NoError)
                {
                    SetMemberName(trimmedName);
                }
                else
                {
                    // On failure the name stays as it is, and the error is shown with both the
                    // current name and the rejected one.
                    TypeDefinitionMemberNameValidation.ShowError(validationResult, MemberName, trimmedName);
                }
            }
        }

        /// <summary>
        /// Gets sub type definition member function models
        /// </summary>
        public abstract ObservableCollection<TypeDefinitionMemberFunctionViewModel> MemberChildViewModels
        {
            get;
        }

        public abstract bool IsMemberExpanded
        {
            get;
            set;
        }

        internal bool IsMemberNameFocusedOnCreated
        {
            get;
            set;
        }

        #region Selection

        public bool ItemSelected
        {
            get
            {
                // Returns false when there is no edit control or no selection tool.
                if (EditControl != null)
                {
                    var selectionTool = SelectionToolViewModel.GetSelectionTool(EditControl);
                    return selectionTool?.IsItemSelected(this) == true;
                }

                return false;
            }

            set
            {
                if (EditControl != null)
                {
                    var selectionTool = SelectionToolViewModel.GetSelectionTool(EditControl);
                    // Acts only when the value differs from the tool's current state, so setting
                    // the same value again neither reselects nor raises a notification.
                    if (selectionTool != null && value != selectionTool.IsItemSelected(this))
                    {
                        if (value)
                        {
                            // A hard selection. The OnItemSelected hook runs only when an item is
                            // selected, never when it is deselected.
                            selectionTool.SelectItem(this, true, DesignerSelectionMode.HardSelect);
                            OnItemSelected();
                        }
                        else
                        {
                            selectionTool.DeselectItem(this);
                        }
                        this.NotifyPropertyChanged(nameof(ItemSelected));
                    }
                }
            }
        }

        protected virtual void OnItemSelected()
        {
        }

        /// <summary>
        /// A member owned by a TypeDefinitionMemberProperty sits one level deeper, so the type
        /// definition is the owner's owner; otherwise it is the direct owner. The cast throws for
        /// any other owner.
        /// </summary>
        private GTypeDefinition TypeDefinition => (Element.Owner is TypeDefinitionMemberProperty)
            ? (GTypeDefinition)Element.Owner.Owner
            : (GTypeDefinition)Element.Owner;

        public override bool Select(DesignerSelectionMode mode, NationalInstruments.Core.PlatformVisual source, ElementSelection elementSelection, NationalInstruments.Core.UIPosition position)
        {
            // Raises ItemSelected only for hard selections, before the base selection runs.
            if (mode.IsHardSelect)
            {
                this.NotifyPropertyChanged(nameof(ItemSelected));
            }

            return base.Select(mode, source, elementSelection, position);
        }

        public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
            if (wasHardSelected)
            {
                this.NotifyPropertyChanged(nameof(ItemSelected));
            }
        }
        #endregion

        #region Commands

        protected static void ExecuteMemberNameChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Sets the name of the first member in the selection, so renaming goes through the
            // MemberName setter. The parameter cast throws if it is not a TextCommandParameter.
            var viewModel = selection.OfType<TypeDefinitionMemberViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                viewModel.MemberName = ((TextCommandParameter)parameter).Text;
            }
        }

        protected static bool CanExecuteMemberNameChange(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            var targetModels = selection.OfType<TypeDefinitionMemberViewModel>();
            // Enabled only when exactly one member is selected, and fills the parameter text with
            // that member's current name.
            if (targetModels.HasExactly(1))
            {
                TextCommandParameter.SetText(parameter, targetModels.First().MemberName);
                return true;
            }

            return false;
        }

        protected static bool CanExecuteMemberTypeName(ICommandParameter parameter, string name)
        {
            // Always enabled; it only puts the given name into the parameter.
            TextCommandParameter.SetText(parameter, name);
            return true;
        }

        protected static bool CanEditMemberIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, Action<TypeDefinitionMemberViewModel, NineGridData> setIconData)
        {
            // When the parameter is a nine-grid parameter and a member is selected, it builds a
            // stretch nine grid, lets the callback fill it for the first selected member, and
            // stores it in the parameter. It returns false in every case.
            if (parameter is NineGridCommandParameter nineGridCommandParameter)
            {
                var viewModel = selection.OfType<TypeDefinitionMemberViewModel>().FirstOrDefault();
                if (viewModel != null)
                {
                    var nineGridData = NineGridData.CreateStretchNineGrid();
                    setIconData(viewModel, nineGridData);
                    nineGridCommandParameter.Data = new RenderDataCollection(nineGridData);
                }
            }

            return false;
        }
        #endregion
    }
}
