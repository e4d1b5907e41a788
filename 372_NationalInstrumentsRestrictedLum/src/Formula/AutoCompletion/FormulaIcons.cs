using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using System;
using System.Windows.Media;
using NationalInstruments;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula.AutoCompletion
{
    /// <summary>
    /// Contains the image sources used as formula editor icons.
    /// </summary>
    internal static class FormulaIcons
    {
        /// <summary>
        /// The function icon is loaded from the assembly that defines IFormulaLexer, while the
        /// other icons come from this assembly.
        /// </summary>
        private static readonly Lazy<ImageSource> _function = new Lazy<ImageSource>(
            () => ResourceHelpers.LoadImage(typeof(IFormulaLexer), ("Resources/AutoComplete_Function_16x16.png")));


        /// <summary>
        /// Lazy defers loading each image until it is first used and then reuses it.
        /// </summary>
        private static readonly Lazy<ImageSource> _channel = new Lazy<ImageSource>(
            () => ResourceHelpers.LoadImage(typeof(FormulaCompletionItemService), ("Resources/AutoComplete_Channel_16x16.png")));


        private static readonly Lazy<ImageSource> _digitalChannel = new Lazy<ImageSource>(
            () => ResourceHelpers.LoadImage(typeof(FormulaCompletionItemService), ("Resources/AutoComplete_DigitalChannel_16x16.png")));


        private static readonly Lazy<ImageSource> _constant = new Lazy<ImageSource>(
            () => ResourceHelpers.LoadImage(typeof(FormulaCompletionItemService), ("Resources/AutoComplete_Constant_16x16.png")));

        /// <summary>
        /// Gets the image source for functions.
        /// </summary>
        public static ImageSource Function
        {
            get { return _function.Value; }
        }

        /// <summary>
        /// Gets the image source for channels.
        /// </summary>
        public static ImageSource Channel
        {
            get { return _channel.Value; }
        }

        /// <summary>
        /// Gets the image source for digital channels.
        /// </summary>
        public static ImageSource DigitalChannel
        {
            get { return _digitalChannel.Value; }
        }

        /// <summary>
        /// Gets the image source for constants.
        /// </summary>
        public static ImageSource Constant
        {
            get { return _constant.Value; }
        }
    }
}
