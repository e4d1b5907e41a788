using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Base class for design-time element view models of non-visual UI components.
    /// </summary>
    public abstract class UIComponentViewModel : NonVisualUIViewModel, IProvideIconData
    {
        /// <summary>
        /// Notifies all the contents of control about the label font changed.
        /// </summary>
        public abstract void SetLabelFontToView();

        /// <summary>
        /// Notifies all the contents of control about the content font changed.
        /// </summary>
        public abstract void SetContentFontToView();


        /// <summary>
        /// Construct UIComponentViewModel
        /// </summary>
        /// <param name="model"></param>
        protected UIComponentViewModel(Element model) : base(model)
        {
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Font changes are pushed to the view before the base handler runs, so the base sees a
            // view that already shows the new font.
            if (propertyName == "ContentFont")
            {
                SetContentFontToView();
            }
            else if (propertyName == "LabelFont")
            {
                SetLabelFontToView();
            }

            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <summary>
        /// Sets an <see cref="SMFont"/> to a <see cref="ValueFormatter"/>
        /// </summary>
        /// <param name="valueFormatter"></param>
        /// <param name="font"></param>
        protected static void SetFontToValueFormatter(ValueFormatter valueFormatter, SMFont font)
        {
            // A null formatter is skipped silently; the font itself must not be null, since its
            // members are read without a check.
            if (valueFormatter != null)
            {
                valueFormatter.FontFamily = font.AsWpfFontFamily;
                valueFormatter.FontSize = font.AsWpfFontSize;
                valueFormatter.FontStyle = font.AsWpfFontStyle;
                valueFormatter.FontWeight = font.AsWpfFontWeight;
            }
        }

        /// <summary>
        /// Creates the label data template for view.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <param name="labelDataTemplateFormat">The label data template format.</param>
        protected DataTemplate GetLabelTemplateForView(SMFont font, string labelDataTemplateFormat)
        {
            return GetLabelTemplateForView(font, null, labelDataTemplateFormat);
        }

        /// <summary>
        /// Creates a data template for label.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <param name="textColor">The color of the text.</param>
        /// <param name="labelDataTemplateFormat">The label data template format.</param>
        protected DataTemplate GetLabelTemplateForView(SMFont font, SMSolidColorBrush textColor, string labelDataTemplateFormat)
        {
            // Stays empty when the font has no decorations, so the template gets an empty
            // decorations value rather than a missing one.
            var textDecoration = string.Empty;
            if (font.AsWpfTextDecorations != null)
            {
                // Decorations are written as a comma-separated list of their locations, such as
                // "Underline,Strikethrough", which the XAML attribute parser accepts.
                textDecoration = string.Join(",", font.AsWpfTextDecorations.Select(item => item.Location.ToString()));
            }

            // With no color given, the label binds to the host Foreground; a non-solid brush
            // yields null here, and the color placeholder then formats as empty.
            string wpfTextColor = textColor == null ? "{Binding Foreground}" : (textColor.AsBrush as SolidColorBrush)?.Color.ToString();

            // The format string takes placeholders {0} to {5} in this order: family, size, style,
            // weight, decorations, color. Invariant culture keeps a size such as 12.5 from
            // becoming "12,5".
            var xamlCode = string.Format(CultureInfo.InvariantCulture, labelDataTemplateFormat, font.AsWpfFontFamily, font.AsWpfFontSize, font.AsWpfFontStyle, font.AsWpfFontWeight, textDecoration, wpfTextColor);
            using (var ms = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(xamlCode)))
            {
                // Returns null when the parsed XAML root is not a DataTemplate; malformed XAML
                // throws from the reader instead.
                return System.Windows.Markup.XamlReader.Load(ms) as DataTemplate;
            }
        }

        /// <summary>
        /// Gets icon
        /// </summary>
        protected virtual IEnumerable<RenderData> RenderData
        {
            get
            {
                // Default is an empty icon; derived view models override this to supply their own
                // drawing.
                return new List<RenderData>();
            }
        }

        private RenderDataCollection _iconDataSource;

        /// <summary>
        /// Gets icon datasource
        /// </summary>
        public RenderDataCollection IconDataSource
        {
            get
            {
                // Built once on first read, so later changes to RenderData are not reflected in
                // the cached collection.
                if (_iconDataSource == null)
                {
                    _iconDataSource = new RenderDataCollection(RenderData);
                }

                return _iconDataSource;
            }
        }
    }
}
