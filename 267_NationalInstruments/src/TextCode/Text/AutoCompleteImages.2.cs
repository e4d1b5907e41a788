using System;
using System.Windows.Media;
using NationalInstruments.TextCode.Text.AutoCompletion;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Defines all the standard LabVIEW/Common node image sources used in AutoCompletion
    /// </summary>
    public static class AutoCompleteImages
    {
        /// <summary>
        /// Each image is loaded on the first read of its property and stored in the matching field,
        /// so later reads return the same ImageSource instance instead of loading again.
        /// </summary>
        static ImageSource _enum;
        static ImageSource _enumField;
        static ImageSource _function;
        static ImageSource _macro;
        static ImageSource _other;
        static ImageSource _struct;
        static ImageSource _structUnionField;
        static ImageSource _typedefType;
        static ImageSource _union;
        static ImageSource _variable;

        /// <summary>
        /// Image source of Enum AutoCompleteImages
        /// </summary>
        public static ImageSource Enum
        {
            get
            {
                // The null-coalescing assignment caches the result of the load. If the load yields
                // null, the field stays null and the next read tries the load again.
                return _enum ?? (_enum = ResourceHelpers.LoadBitmapImage(typeof(AutoCompleteImages), "Images/AutoComplete_Enum_16x16.png"));
            }
        }

        /// <summary>
        /// Image source of Enum Field AutoCompleteImages
        /// </summary>
        public static ImageSource EnumField
        {
            get
            {
                // This follows the same load-once pattern as Enum. A new image needs its own
                // backing field and property in this form.
                return _enumField ?? (_enumField = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_EnumField_16x16.png"));
            }
        }

        /// <summary>
        /// Image source of Function AutoCompleteImages
        /// </summary>
        public static ImageSource Function
        {
            get
            {
                return _function ?? (_function = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_Function_16x16.png"));
            }
        }

        /// <summary>
        /// Image source of Macro AutoCompleteImages
        /// </summary>
        public static ImageSource Macro
        {
            get
            {
                return _macro ?? (_macro = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_Macro_16x16.png"));
            }
        }

        /// <summary>
        /// Image source of Other AutoCompleteImages
        /// </summary>
        public static ImageSource Other
        {
            get
            {
                return _other ?? (_other = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_Other_16x16.png"));
            }
        }

        /// <summary>
        /// Image source of Struct AutoCompleteImages
        /// </summary>
        public static ImageSource Struct
        {
            get
            {
                return _struct ?? (_struct = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_Struct_16x16.png"));
            }
        }

        /// <summary>
        /// Image source of Struct or Union Field AutoCompleteImages
        /// </summary>
        public static ImageSource StructUnionField
        {
            get
            {
                return _structUnionField ?? (_structUnionField = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_StructUnionField_16x16.png"));
            }
        }

        /// <summary>
        /// Image source of Typedef Type AutoCompleteImages
        /// </summary>
        public static ImageSource TypedefType
        {
            get
            {
                return _typedefType ?? (_typedefType = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_TypedefType_16x16.png"));
            }
        }

        /// <summary>
        /// Image source of Union AutoCompleteImages
        /// </summary>
        public static ImageSource Union
        {
            get
            {
                return _union ?? (_union = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_Union_16x16.png"));
            }
        }

        /// <summary>
        /// Image source of Variable AutoCompleteImages
        /// </summary>
        public static ImageSource Variable
        {
            get
            {
                return _variable ?? (_variable = ResourceHelpers.LoadBitmapImage(typeof(ITextCodeAutoCompletionProvider), "Images/AutoComplete_Variable_16x16.png"));
            }
        }
    }
}
