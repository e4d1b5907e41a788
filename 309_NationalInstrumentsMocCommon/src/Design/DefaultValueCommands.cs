namespace NationalInstruments.MocCommon.Design
{
    using PanelCommon.SourceModel;
    using Controls.Shell;
    using NationalInstruments.Core;
    using MocCommon.Resources;
    using SourceModel;
    using NationalInstruments.SourceModel;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Composition;
    using DataTypes;
    using Shell;
    using System.Windows.Media;

    /// <summary>
    /// Commands for reseting all selected controls to their default values.
    /// </summary>
    public static class DefaultValueCommands
    {
        /// <summary>
        /// The context-menu's "Data" module
        /// </summary>
        public static readonly ICommandEx DefaultValueSubmenu = new ShellSelectionRelayCommand(
            ShellDocumentCommandHelpers.HandleNoop,
            CanSelectionModifyData)
        {
            UniqueId = "NI.DefaultValueCommands:DefaultValue",
            LabelTitle = LocalizedStrings.DefaultValueCommands_DefaultValue_LabelTitle,
            Weight = 0.19
        };

        /// <summary>
        /// This command save the all selected controls current values as defaults.
        /// </summary>
        public static readonly ICommandEx SaveAsDefaultCommand = new ShellSelectionRelayCommand(
            OnSaveAsDefault,
            CanSelectionModifyData)
        {
            UniqueId = "NI.VICommands:SetCurrentValueAsDefault",
            LabelTitle = LocalizedStrings.DefaultValueCommands_SaveAsDefaultCommand_LabelTitle,
            LargeImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/SetCurrentValuesAsDefault_32x32.png"),
            SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/SetSelected_16x16.png")
        };

        /// <summary>
        /// This command reset the all selected controls to their default value.
        /// </summary>
        public static readonly ICommandEx RevertToDefaultCommand = new ShellSelectionRelayCommand(
            OnRevertToDefault,
            CanSelectionModifyData)
        {
            UniqueId = "NI.VICommands:ResetControlValue",
            LabelTitle = LocalizedStrings.DefaultValueCommands_RevertToDefaultCommand_LabelTitle,
            LargeImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/ResetControls_32x32.png"),
            SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/ResetSelected_16x16.png")
        };

        /// <summary>
        /// Performs the work of setting as defult all selected controls.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The document editing site.</param>
        private static void OnSaveAsDefault(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Selected items whose model is not an Element become null here and are filtered out
            // later by OfType.
            var elements = selection.Select(e => e.Model as Element);
            var models = GetModelsWithDefaultData(elements);
            // The definition is taken from the whole selection, not only from the filtered models;
            // if none is found, SaveAsDefaults throws on the null check.
            SaveAsDefaults(GetOwningDefinition(elements), models);
        }

        /// <summary>
        /// Sets the current values of the specified models as the defaults.
        /// </summary>
        /// <param name="definition">The definition containing the models.</param>
        /// <param name="models">The models.</param>
        private static void SaveAsDefaults(Definition definition, IEnumerable<UIModel> models)
        {
            Verifier.VerifyArgumentIsNotNull(definition, nameof(definition));

            // All defaults are changed in one user transaction, so a single undo restores every
            // control.
            using (var transaction = definition.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.User))
            {
                foreach (var element in models.ToSafeEnumerable())
                {
                    var provider = element.GetDefaultValueProvider();

                    // Providers that cannot reset to a default are skipped, so the default values
                    // of the save and reset commands stay in step.
                    if (provider != null && provider.CanResetToDefault)
                    {
                        provider.DefaultValue = provider.CurrentValue;
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Performs the work of reverting to defult all selected controls.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The document editing site.</param>
        private static void OnRevertToDefault(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var elements = selection.Select(e => e.Model as Element);
            var models = GetModelsWithDefaultData(elements);
            RevertToDefaults(GetOwningDefinition(elements), models);
        }

        /// <summary>
        /// Reverts the specified models to their default values.
        /// </summary>
        /// <param name="definition">The definition containing the models.</param>
        /// <param name="models">The models.</param>
        private static void RevertToDefaults(Definition definition, IEnumerable<UIModel> models)
        {
            Verifier.VerifyArgumentIsNotNull(definition, nameof(definition));

            // The reset runs as a NonUser transaction, unlike saving defaults, which is a User
            // transaction.
            using (var transaction = definition.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.NonUser))
            {
                foreach (var element in models.ToSafeEnumerable())
                {
                    var bindable = element.GetDefaultValueProvider();

                    if (bindable != null && bindable.CanResetToDefault)
                    {
                        bindable.ResetToDefault();
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Can the command be applied to the current selection?
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The selected elements.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document editing site.</param>
        /// <returns>
        /// True, if the selected elements contain at least one element with a default value; otherwise false.
        /// </returns>
        private static bool CanSelectionModifyData(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Read-only editors disable both commands and the submenu.
            if (site.EditControl != null && site.EditControl.IsReadOnly)
            {
                return false;
            }

            // Enabled only if at least one model qualifies and none of them lies inside an array
            // model; an empty selection is disabled.
            return GetModelsWithDefaultData(selection.Select(e => e.Model as Element)).AllAndNotEmpty(
                element => element.GetFirstAncestorOfType<IArrayModel>(StopAtAncestor.SameOrDifferentOrder) == null);
        }

        /// <summary>
        /// Returns the FunctionDefinition of the active document editor (if its document is a definition document), null otherwise.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>The FunctionDefinition of the active document editor (if its document is a definition document), null otherwise.</returns>
        internal static FunctionDefinition GetActiveFunctionDefinition(ICompositionHost host)
        {
            // Each step can be missing, for example when no editor is active or the document is
            // not a definition, and any gap yields null.
            var site = DocumentEditSite.GuessEditSite(host);
            if (site == null)
            {
                return null;
            }

            var control = site.ActiveDocumentEditor;
            if (control == null)
            {
                return null;
            }

            var editInfo = control.EditorInfo;
            if (editInfo == null)
            {
                return null;
            }

            var document = editInfo.Document as DefinitionDocument;
            if (document == null)
            {
                return null;
            }

            return document.Definition as FunctionDefinition;
        }

        /// <summary>
        /// Gets the models with default data within the enumerable.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <returns>The models with default data within the enumerable.</returns>
        private static IEnumerable<UIModel> GetModelsWithDefaultData(IEnumerable<Element> elements)
        {
            if (elements == null)
            {
                return Enumerable.Empty<UIModel>();
            }

            var toReturn = new List<UIModel>();
            foreach (var element in elements.OfType<UIModel>())
            {
                var bindableProvider = element.ToBindable();
                if (bindableProvider != null && bindableProvider.DefaultBindableProperty != null)
                {
                    var dataItem = bindableProvider.GetDefaultPropertyDataItem();
                    // Models with no data item are kept; refnum types and buffered data items are
                    // excluded because they have no editable default.
                    if (dataItem == null || !(dataItem.DataType.IsRefnum() || dataItem.IsBuffered))
                    {
                        toReturn.Add(element);
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Given an enumearble of elements, get the definition that is one of the models' ancestor.
        /// </summary>
        /// <param name="elements">the elements to look through</param>
        /// <returns>a definition if found, null otherwise</returns>
        private static Definition GetOwningDefinition(IEnumerable<Element> elements)
        {
            foreach (var element in elements)
            {
                // The first element with a Definition at or above itself decides; later elements
                // are not checked against it.
                var definition = element.GetFirstSelfAndAncestorOfType<Definition>(StopAtAncestor.SameOrDifferentOrder);
                if (definition != null)
                {
                    return definition;
                }
            }

            return null;
        }
    }
}
