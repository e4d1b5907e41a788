using NationalInstruments.PanelCommon.SourceModel;
using System.Windows;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Specifies the view model that contains the data for Bento.
    /// </summary>
    public class BentoViewModel : DependencyObject
    {
        /// <summary>
        /// Initializes a new instance of  BentoViewModel.
        /// </summary>
        /// <param name="bentoModel">The Bento containing the bound data.</param>
        public BentoViewModel(Bento bentoModel)
        {
            // The margins and name are copied once at construction, so later edits to the Bento
            // model are not reflected here unless a new view model is built.
            TopMargin = bentoModel.AutoFillMargin.Top;
            BottomMargin = bentoModel.AutoFillMargin.Bottom;
            RightMargin = bentoModel.AutoFillMargin.Right;
            LeftMargin = bentoModel.AutoFillMargin.Left;
            // The model must be non-null; every line here dereferences it and a null model throws
            // before any value is set.
            Name = bentoModel.Name;
        }

        /// <summary>
        /// Gets or sets the name of the bento.
        /// </summary>
        public string Name
        {
            // The cast relies on the registered type being string; the default is an empty string,
            // not null.
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        /// <summary>
        /// Gets or sets the top margin of the Autofill source model.
        /// </summary>
        public float TopMargin
        {
            // The cast to float requires the stored value to be a boxed float, which the 0.0f
            // default and the float setter keep true.
            get { return (float)GetValue(TopMarginProperty); }
            set { SetValue(TopMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the bottom margin of the Autofill source model.
        /// </summary>
        public float BottomMargin
        {
            get { return (float)GetValue(BottomMarginProperty); }
            set { SetValue(BottomMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the left margin of the Autofill source model.
        /// </summary>
        public float LeftMargin
        {
            get { return (float)GetValue(LeftMarginProperty); }
            set { SetValue(LeftMarginProperty, value); }
        }

        /// <summary>
        ///  Gets or sets the right margin of the Autofill source model.
        /// </summary>
        public float RightMargin
        {
            get { return (float)GetValue(RightMarginProperty); }
            set { SetValue(RightMarginProperty, value); }
        }

        /// <summary>
        /// Each property below is registered against BentoViewModel, so the names must match the
        /// CLR wrappers above for bindings to find them.
        /// </summary>
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register(
          "Name",
          typeof(string),
          typeof(BentoViewModel),
          new PropertyMetadata(string.Empty));

        /// <summary>
        /// The default must be written as 0.0f; a plain 0 is boxed as int and fails the float type
        /// check at registration.
        /// </summary>
        public static readonly DependencyProperty TopMarginProperty = DependencyProperty.Register(
          "TopMargin",
          typeof(float),
          typeof(BentoViewModel),
          new PropertyMetadata(0.0f));

        public static readonly DependencyProperty BottomMarginProperty = DependencyProperty.Register(
          "BottomMargin",
          typeof(float),
          typeof(BentoViewModel),
          new PropertyMetadata(0.0f));

        public static readonly DependencyProperty LeftMarginProperty = DependencyProperty.Register(
          "LeftMargin",
          typeof(float),
          typeof(BentoViewModel),
          new PropertyMetadata(0.0f));

        public static readonly DependencyProperty RightMarginProperty = DependencyProperty.Register(
          "RightMargin",
          typeof(float),
          typeof(BentoViewModel),
          new PropertyMetadata(0.0f));
    }
}
