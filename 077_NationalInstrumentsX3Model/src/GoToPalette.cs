using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows.Input;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Javascript command to go to a palette item.
    /// </summary>
    [Export(typeof(IRichTextButton))]
    public class GoToPalette : JavaScriptCommand, IRichTextButton, IArgumentChoices
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public GoToPalette()
            : base(Localization.Model.ActionShowPaletteItem,
                Localization.Model.ActionShowPaletteItemDefaultButton,
                "ShowPaletteItem",
                new List<string> { Localization.Model.ActionShowPaletteItemArgument1 },
                "ContentEditorActionPickerGoToPaletteBlock",
                null)
        {
        }

        /// <summary>
        /// Gets or sets the palette model.
        /// </summary>
        /// <value>The palette model.</value>
        [Import]
        public PaletteModel PaletteModel { get; set; }
        
        /// <summary>
        /// Gets the argument choices or null if there are none.
        /// </summary>
        public ReadOnlyCollection<ArgumentChoice> ArgumentChoices
        {
            // The summary mentions null, but this getter always returns a collection, empty when
            // no leaf is found.
            get
            {
                Collection<ArgumentChoice> choices = new Collection<ArgumentChoice>();

                // Only the direct elements of each root category are scanned; nested categories
                // are not searched.
                foreach(PaletteElementCategory paletteElementCategory in PaletteModel.RootCategories)
                {
                    foreach (PaletteElement paletteElement in paletteElementCategory.Elements)
                    {
                        // Only X3PaletteElementLeaf elements carry a block definition; all other
                        // elements are skipped.
                        X3PaletteElementLeaf paletteElementLeaf = paletteElement as X3PaletteElementLeaf;
                        if (paletteElementLeaf != null)
                        {
                            // The key is the PolyGroup name sent as the ShowPaletteItem argument;
                            // the display name is only for the picker. Leaves that share a
                            // PolyGroup give duplicate entries.
                            ArgumentChoice choice = new ArgumentChoice 
                            {
                                Key = paletteElementLeaf.BlockDefinition.PolyGroup.Name,
                                DisplayValue = paletteElementLeaf.BlockDefinition.PolyGroup.DisplayName
                            };

                            choices.Add(choice);
                        }
                    }   
                }

                return new ReadOnlyCollection<ArgumentChoice>(choices);
            }
        }

        #region IRichTextButton members

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        string IRichTextButton.Text
        {
            // Exported only as IRichTextButton, so this command is offered as a button and has no
            // IOnSlideChange members.
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// Gets or sets the context help key.
        /// </summary>
        /// <value>The context help key.</value>
        string IRichTextButton.ContextHelpKey
        {
            get { return ContextHelpKey; }
            set { ContextHelpKey = value; }
        }

        /// <summary>
        /// Gets or sets the default text.
        /// </summary>
        /// <value>The default text.</value>
        string IRichTextButton.DefaultText
        {
            get { return DefaultText; }
            set { DefaultText = value; }
        }

        /// <summary>
        /// Gets or sets the base tag.
        /// </summary>
        /// <value>The base tag.</value>
        string IRichTextButton.BaseTag
        {
            get { return BaseTag; }
            set { BaseTag = value; }
        }

        /// <summary>
        /// Gets the argument names.
        /// </summary>
        /// <value>The argument names.</value>
        ReadOnlyCollection<string> IRichTextButton.ArgumentNames
        {
            get { return ArgumentNames; }
        }

        /// <summary>
        /// Gets the watermarks.
        /// </summary>
        /// <value>The watermarks.</value>
        ReadOnlyCollection<string> IRichTextButton.Watermarks
        {
            get { return Watermarks; }
        }

        #endregion IRichTextButton members
    }
}
