using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Data class for a BufferSize property symbol property.
    /// </summary>
    public class BufferSizePropertySymbolDataModel : UIModelPropertySymbolDataModel
    {
        /// <summary>
        /// One shared creator instance serves every request, so it must hold no per-selection
        /// state.
        /// </summary>
        private static readonly BufferSizePropertySymbolDataModelCreator _creator = new BufferSizePropertySymbolDataModelCreator();

        /// <summary>
        /// Gets the creator.
        /// </summary>
        /// <returns>PropertySymbolDataModelCreator.</returns>
        public static NationalInstruments.Shell.PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BufferSizePropertySymbolDataModel" /> class.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <param name="property">The property.</param>
        public BufferSizePropertySymbolDataModel(IEnumerable<UIModel> models, PropertySymbol property)
            : base(models, property)
        {
            // Register for buffer size changes, if our model supports them.
            foreach (var model in models.Select((m) => { return m.ToBindable().GetBufferSizeProvider(); }))
            {
                // Models whose bindable form exposes no buffer size provider are skipped rather
                // than failing the whole selection.
                if (model != null)
                {
                    // Registration happens once per provider at construction; nothing in this
                    // class unregisters, so the provider keeps a reference to this data model.
                    model.RegisterForBufferSizeChanges(this);
                }
            }
        }

        /// <summary>
        /// Gets the value on one element.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>value.</returns>
        protected override object GetValueOnOneElement(NationalInstruments.SourceModel.Element model)
        {
            // The cast yields null for a non-UIModel element, so callers must pass UIModels only.
            var prov = (model as UIModel).ToBindable().GetBufferSizeProvider();
            // Elements without a provider report 0 rather than null, so a mixed selection shows 0
            // for those members.
            if (prov != null)
                return prov.BufferSize;
            else
                return 0;
        }

        /// <summary>
        /// Sets the value on one element.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="value">The value.</param>
        protected override void SetValueOnOneElement(NationalInstruments.SourceModel.Element model, object value)
        {
            // The value must unbox as an int; a boxed long or double throws here.
            var prov = (model as UIModel).ToBindable().GetBufferSizeProvider();
            // Elements without a provider ignore the write instead of throwing.
            if (prov != null)
                prov.BufferSize = (int)value;
        }
    }
}
