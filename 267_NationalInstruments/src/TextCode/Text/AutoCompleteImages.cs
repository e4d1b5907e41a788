/*
 * Supplies the 16x16 icons shown beside auto-completion entries, one per kind of entry. Each
 * public getter loads its image from a resource path the first time it is called and keeps it in
 * the matching private static field. Later calls return that same ImageSource without loading
 * again. No getter depends on another, and they can be called in any order.
 */
using System.Windows.Media;
using NationalInstruments.TextCode.Text.AutoCompletion;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// This class exposes the images that correspond to all of the supported auto complete types.
    /// </summary>
    public static class AutoCompleteImages
    {
        /// <summary>
        /// Each field starts null and is set only by its own getter, on the first call that gets a
        /// non-null image back.
        /// </summary>
        private static ImageSource _enum;
        private static ImageSource _enumField;
        private static ImageSource _function;
        private static ImageSource _macro;
        private static ImageSource _other;
        private static ImageSource _struct;
        private static ImageSource _structUnionField;
        private static ImageSource _typedefType;
        private static ImageSource _union;
        private static ImageSource _variable;

        /// <summary>
        /// The enum image.
        /// </summary>
        public static ImageSource Enum
        {
            // The ?? returns the cached image when the field is set. Otherwise the assignment
            // stores the loaded image and returns it. If the load yields null, the field stays
            // null and the next call tries the load again.
            get { return _enum ?? (_enum = ResourceHelpers.LoadBitmapImage(typeof(AutoCompleteImages), "Images/AutoComplete_Enum_16x16.png")); }
        }

        /// <summary>
        /// The enum field image.
        /// </summary>
        public static ImageSource EnumField
        {
            // Same lazy pattern as Enum, but this getter and all the ones below pass
            // ITextCodeAutoCompletionProvider as the type argument instead of AutoCompleteImages.
            get { return _enumField ?? (_enumField = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_EnumField_16x16.png")); }
        }

        /// <summary>
        /// The function image.
        /// </summary>
        public static ImageSource Function
        {
            get { return _function ?? (_function = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_Function_16x16.png")); }
        }

        /// <summary>
        /// The macro image.
        /// </summary>
        public static ImageSource Macro
        {
            get { return _macro ?? (_macro = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_Macro_16x16.png")); }
        }

        /// <summary>
        /// The other image.
        /// </summary>
        public static ImageSource Other
        {
            get { return _other ?? (_other = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_Other_16x16.png")); }
        }

        /// <summary>
        /// The struct image.
        /// </summary>
        public static ImageSource Struct
        {
            get { return _struct ?? (_struct = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_Struct_16x16.png")); }
        }

        /// <summary>
        /// The struct/union field image.
        /// </summary>
        public static ImageSource StructUnionField
        {
            get { return _structUnionField ?? (_structUnionField = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_StructUnionField_16x16.png")); }
        }

        /// <summary>
        /// The typedef image.
        /// </summary>
        public static ImageSource TypedefType
        {
            get { return _typedefType ?? (_typedefType = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_TypedefType_16x16.png")); }
        }

        /// <summary>
        /// The union image.
        /// </summary>
        public static ImageSource Union
        {
            get { return _union ?? (_union = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_Union_16x16.png")); }
        }

        /// <summary>
        /// The variable image.
        /// </summary>
        public static ImageSource Variable
        {
            // This is the last of the ten cached images. Adding a new kind of entry needs its own
            // static field and a getter that follows this same pattern.
            get { return _variable ?? (_variable = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_Variable_16x16.png")); }
        }
    }
}
