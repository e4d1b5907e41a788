/*
 * Adapts one Provider to the PropertyDescriptor model so a property grid can show it. The
 * provider's Name, Description and HelpKeyword are fixed into the descriptor when it is built. Its
 * read-only state, converter, editor and value are asked of the provider on every call. The
 * component argument is ignored throughout, so the same descriptor serves whatever object the grid
 * passes in.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace NationalInstruments.MeasurementStudio.ParameterAssistant
{
    /// <summary>
    /// The entry of one provider in the assistant: named after the provider, with its description and help
    /// keyword, its value read from and written to the provider whatever component it is asked for.
    /// </summary>
    internal sealed class ProviderDescriptor : PropertyDescriptor
    {
        private readonly Provider _provider;

        /// <summary>
        /// Name and attributes are read once here, so renaming the provider afterwards leaves this
        /// descriptor showing the old name until Init builds a new one.
        /// </summary>
        public ProviderDescriptor(Provider provider)
            : base(provider.Name, Attributes(provider))
        {
            _provider = provider;
        }

        /// <summary>
        /// An empty or null help keyword yields only the description attribute, so no blank
        /// HelpKeywordAttribute reaches the grid.
        /// </summary>
        private static Attribute[] Attributes(Provider provider)
        {
            if (string.IsNullOrEmpty(provider.HelpKeyword))
                return new Attribute[] { new DescriptionAttribute(provider.Description) };
            return new Attribute[] { new DescriptionAttribute(provider.Description), new HelpKeywordAttribute(provider.HelpKeyword) };
        }

        public override Type ComponentType
        {
            get { return typeof(object); }
        }

        public override Type PropertyType
        {
            get { return typeof(object); }
        }

        public override bool IsReadOnly
        {
            get { return _provider.DescriptorReadOnly; }
        }

        public override TypeConverter Converter
        {
            get { return _provider.DescriptorConverter; }
        }

        public override object GetEditor(Type editorBaseType)
        {
            if (editorBaseType == typeof(System.Drawing.Design.UITypeEditor) && _provider.Editor != null)
                return _provider.Editor;
            return base.GetEditor(editorBaseType);
        }

        public override object GetValue(object component)
        {
            return _provider.DescriptorValue;
        }

        /// <summary>
        /// For a read-only provider, such as any ExpandableProvider, the write is dropped and
        /// ValueChanged is not raised.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            if (IsReadOnly)
                return;
            _provider.DescriptorValue = value;
            OnValueChanged(component, EventArgs.Empty);
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
