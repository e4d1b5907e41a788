/*
 * Builds a palette editor category holding one leaf for a control definition file, and rebuilds
 * that leaf when the file reports it is no longer dirty. AddPaletteEntryForControlDefinitionAsync
 * loads the file and checks that its panel kind matches the owner category's target palette. It
 * then creates and populates the category, attaching it to the owner only if it produced elements.
 * The constructor subscribes to dirty-state property changes. ReceiveWeakEvent forwards those
 * changes to HandlePropertyChangedAsync, which clears and repopulates the category once IsDirty
 * reads false.
 */
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;
using System.ComponentModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;
using System.Threading.Tasks;
using System.Windows;
using ControlDefinition = NationalInstruments.MocCommon.SourceModel.ControlDefinition;

namespace NationalInstruments.MocCommon.Components.Design
{
    public class PaletteEditorControlDefinitionCategory : PaletteEditorCachedComponentCategory, IWeakEventListener
    {
        /// <summary>
        /// The control definition file's envoy. It is the source of every leaf this category builds
        /// and the object whose dirty-state service is watched.
        /// </summary>
        private readonly Envoy _controlDefinitionEnvoy;

        /// <summary>
        /// Create an instance of <see cref="PaletteEditorControlDefinitionCategory"/>
        /// </summary>
        /// <param name="categoryEnvoy">The <see cref="Envoy"/> of the .gcomp file that contains the control definition.</param>
        /// <param name="paletteIdentifier">The palette id.</param>
        /// <param name="name">The palette element name.</param>
        /// <param name="targetPaletteIdentifier">The target design palette id.</param>
        public PaletteEditorControlDefinitionCategory(Envoy categoryEnvoy,
                                        string paletteIdentifier,
                                        string name,
                                        string targetPaletteIdentifier)
            : base(categoryEnvoy, paletteIdentifier, name, targetPaletteIdentifier)
        {
            _controlDefinitionEnvoy = categoryEnvoy;
            // Notifications for this subscription reach the category through ReceiveWeakEvent,
            // which it implements as an IWeakEventListener.
            _controlDefinitionEnvoy.AddServicePropertyChangedListener<IDirtyStateNotificationService>(this);
        }

        public static async Task AddPaletteEntryForControlDefinitionAsync(Envoy fileReferenceEnvoy, PaletteEditorComponentCategory ownerCategory)
        {
            // Only an EnvoyLoadException is swallowed: the file is skipped without an entry. Any
            // other exception propagates to the caller.
            try
            {
                // The loaded source file is disposed at the end of the using block, so everything
                // needed from the definition is read inside it. The cast relies on the envoy being
                // a control definition, which the panel items loader checks before calling.
                using (var fileReferenceSourceFile = await fileReferenceEnvoy.LoadAsync())
                {
                    var definition = (ControlDefinition)fileReferenceSourceFile.Envoy.ReferenceDefinition;
                    var paletteId = ownerCategory.TargetPaletteIdentifier;

                    // The "Panel" palette accepts only non-HTML panels, and "HtmlPanel" accepts
                    // only HTML panels. For example, a non-HTML panel with target "HtmlPanel"
                    // makes both flags false, so nothing is added. Any other target palette id
                    // also adds nothing.
                    var isFPPaletteEntry = paletteId == "Panel"
                        && definition.ControlPanel.IsHtmlPanel == false;

                    var isWebUIPaletteEntry = paletteId == "HtmlPanel"
                        && definition.ControlPanel.IsHtmlPanel;

                    if (isFPPaletteEntry || isWebUIPaletteEntry)
                    {
                        // The category is named after the last segment of the envoy's name, with
                        // the extension removed.
                        var controlDefinitionCategory = new PaletteEditorControlDefinitionCategory(
                            fileReferenceEnvoy,
                            ownerCategory.PaletteIdentifier,
                            fileReferenceEnvoy.Name.Last.GetFileNameWithoutExtension(),
                            ownerCategory.TargetPaletteIdentifier);

                        controlDefinitionCategory.PopulateControlDefinitionCategory();
                        // The category is populated before the check so that an empty category is
                        // never attached to the owner.
                        if (controlDefinitionCategory.Elements.Any())
                        {
                            ownerCategory.AddElement(controlDefinitionCategory);
                        }
                    }
                }
            }
            catch (EnvoyLoadException)
            {
            }
        }

        /// <summary>
        /// Only PropertyChangedEventManager deliveries are acted on. The handler's task is started
        /// without being awaited. Returning true marks every delivered event as handled, whatever
        /// its manager.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                AsyncHelpers.IgnoreAwait(HandlePropertyChangedAsync(sender, (PropertyChangedEventArgs)e));
            }
            return true;
        }

        /// <summary>
        /// Runs synchronously and returns a completed task. Other property names are ignored. A
        /// sender that is not an IDirtyStateNotificationService becomes null, and nothing is
        /// rebuilt.
        /// </summary>
        private Task HandlePropertyChangedAsync(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(IDirtyStateNotificationService.IsDirty))
            {
                var dirtyStateNotification = sender as IDirtyStateNotificationService;
                if (dirtyStateNotification?.IsDirty == false)
                {
                    // Clearing first makes the rebuild replace the existing leaf rather than add a
                    // second one next to it.
                    ClearElements();
                    PopulateControlDefinitionCategory();
                }
            }
            return AsyncHelpers.CompletedTask;
        }

        private void PopulateControlDefinitionCategory()
        {
            // The content leaf is built with the visual definition clipboard format. It is then
            // serialized into a merge script relative to the envoy's Host and wrapped as palette
            // editor clipboard data.
            var fileReferenceContent = ComponentItemHelpers.CreateControlDefinitionPaletteContentLeaf(_controlDefinitionEnvoy,
                VisualDefinitionDocumentEditControl.ClipboardDataFormat);

            var data = new MergeScriptData(MergeScriptBuilder.Create(new[] { fileReferenceContent }, _controlDefinitionEnvoy.Host).ToString(),
                                            PaletteEditor.ClipboardDataFormat, "PaletteEditor");

            // The leaf uses the generic control image and the merge text, and is identified by the
            // envoy's serialized absolute qualified name. Its display and short names both come
            // from the content leaf.
            var leaf = new PaletteElementLeaf(fileReferenceContent.Display,
                PaletteEditorTypeDefinitionPanelCategory.GenericControlImagePath,
                data.MergeText,
                _controlDefinitionEnvoy.MakeAbsoluteQualifiedName().ToSerializedString(),
                0.1)
            {
                Display = fileReferenceContent.Display,
                ShortName = fileReferenceContent.Display
            };

            AddElement(leaf);
        }
    }
}
