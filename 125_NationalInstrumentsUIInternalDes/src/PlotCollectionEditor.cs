using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// The base class for PlotCollection editor.
    /// </summary>
    internal abstract class PlotCollectionEditor : CollectionEditorBase
    {
        /// <summary>
        /// Set on every EditValue call so the subclass overrides can read the collection under
        /// edit.
        /// </summary>
        internal object _plotCollection;
        /// <summary>
        /// Set when the form is built; ApplyColors reads its items, so it must not run before
        /// CreateCollectionForm.
        /// </summary>
        internal ListBox _plotFilterListBox;

        /// <summary>
        /// Returns the related ColorGenerator.
        /// </summary>
        /// <returns>The related ColorGenerator.</returns>
        protected abstract ColorGenerator GetColorGenerator();

        /// <summary>
        /// Returns if the ColorGenerator is used.
        /// </summary>
        /// <returns>True if ColorGenerator is used.</returns>
        protected abstract bool GetUseColorGenerator();

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotCollectionEditor"/> class.
        /// </summary>
        /// <param name="type">A component type that provides the context for this editor.</param>
        public PlotCollectionEditor(Type type)
            : base(type)
        { }

        /// <summary>
        /// Edits the value of the specified object using the editor style indicated 
        /// by the UITypeEditor.GetEditStyle method.
        /// </summary>
        /// <param name="context">
        /// An ITypeDescriptorContext that can be used to gain
        /// additional context information.
        /// </param>
        /// <param name="provider">
        /// An IServiceProvider from which services can be obtained.
        /// </param>
        /// <param name="value">The current object.</param>
        /// <returns>
        /// The value returned from the base class EditValue method.
        /// </returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Stored before base.EditValue because the form and its button handlers query the
            // collection through the subclass overrides during the edit.
            _plotCollection = value;
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// Create the CollectionForm used by this Editor.
        /// </summary>
        /// <returns>A CollectionForm instance.</returns>
        protected override CollectionForm CreateCollectionForm()
        {
            CollectionForm collectionForm = base.CreateCollectionForm();
            // Handlers are attached once per created form; they recolor plots after remove and
            // reorder.
            HookOnToButtonEvents(collectionForm);
            // Must run before any ApplyColors call, since that reads _plotFilterListBox.
            HookOnTolistBox(collectionForm);
            return collectionForm;
        }

        /// <summary>
        /// Hooks the events of the buttons.
        /// </summary>
        /// <param name="form">the Collection Form of the editor.</param>
        private void HookOnToButtonEvents(CollectionForm form)
        {
            // hooking on to the remove button's click event
            Button removeButton = ((TableLayoutPanel)form.Controls[0]).Controls[1].Controls[1] as Button;
            // The button is located by fixed child indexes in the form layout, so a different
            // CollectionForm layout makes these casts null and the subscription throws.
            removeButton.Click += new EventHandler(OnRemoveButtonClick);

            // hooking on to the up button's click event
            Button upButton = form.Controls[0].Controls[7] as Button;
            // Up and down share one handler because both only change item order, and colors follow
            // the position.
            upButton.Click += new EventHandler(OnItemMovedUpDown);

            // hooking on to the down button's click event
            Button downButton = form.Controls[0].Controls[0] as Button;
            downButton.Click += new EventHandler(OnItemMovedUpDown);
        }

        /// <summary>
        /// Hooks the event of the listBox. 
        /// </summary>
        /// <param name="form">The Collection Form of the editor.</param>
        private void HookOnTolistBox(CollectionForm form)
        {
            // Hooking on to listbox's key down event.
            _plotFilterListBox = form.Controls[0].Controls[4] as ListBox;
            // The list box is found by fixed index, like the buttons above.
            _plotFilterListBox.KeyDown += new KeyEventHandler(OnPlotFilterListBoxKeyDown);
        }

        /// <summary>
        /// Delete in the list removes items without the remove button, so colors are reapplied here
        /// too.
        /// </summary>
        private void OnPlotFilterListBoxKeyDown(object sender, KeyEventArgs e)
        {
            // Checks where delete key is pressed to refresh only when items are removed.
            if (e.KeyCode == Keys.Delete)
            {
                // To give the plot a corresponding color in the xyPlot's plotareaplotline.
                ApplyColors();
            }
        }

        /// <summary>
        /// Reassigns generated colors so the remaining plots keep consecutive colors.
        /// </summary>
        private void OnRemoveButtonClick(object sender, EventArgs e)
        {
            ApplyColors();
        }

        /// <summary>
        /// Colors follow list position, so moving an item changes which color it gets.
        /// </summary>
        private void OnItemMovedUpDown(object sender, EventArgs e)
        {
            ApplyColors();
        }

        /// <summary>
        /// Sets the color of the plot in the plot area if the ColorGenerator is used.
        /// </summary>
        protected virtual void ApplyColors()
        {
            // GetColorGenerator can return null; it is only used when useColorGenerator is true.
            ColorGenerator generator = GetColorGenerator();
            bool useColorGenerator = GetUseColorGenerator();

            // Index i is the item's list position, so plot order decides the generated color; for
            // example the third plot gets GetColor(2).
            for (int i = 0; i < _plotFilterListBox.Items.Count; i++)
            {
                object item = _plotFilterListBox.Items[i];
                Type type = item.GetType();
                // Each list item wraps the plot in a Value property read by reflection; an item
                // without it makes GetProperty return null and throws.
                Plot plot = (Plot)type.GetProperty("Value").GetValue(item, null);

                PlotElement plotElement = (PlotElement)plot.Element;

                if (useColorGenerator)
                {
                    plotElement.LineColorAutoGenerated = generator.GetColor(i);
                }
            }
        }
    }
}
