/*
 * Exposes one SMFont property on a set of UI models as four separately editable parts: family,
 * bold, italic and size. Each nested data model shares the parent's models and property symbol. It
 * reads the whole font and extracts its own part. To write, it reads the current font, gets an
 * updated font from SetFamily, SetStyle or SetSize, and stores that back through the same symbol.
 * Each nested model also filters change notifications and forwards one only when its own part of
 * the font differs. The four getters create their nested model on first call and return that same
 * instance afterwards.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.Design
{
    /// <summary>
    /// Split SMFont property into 4 property symbols for property editor
    /// Simplify the complexity of property editor
    /// </summary>
    public class SMFontPropertySymbolDataModel : UIModelPropertySymbolDataModel
    {
        #region Internal SMFont DataModels

        /// <summary>
        /// Edits only the Family part of the font.
        /// </summary>
        private class SMFontFamilyPropertySymbolDataModel : UIModelPropertySymbolDataModel
        {
            /// <summary>
            /// Used only to read the parent's Identifier name when filtering notifications.
            /// </summary>
            private SMFontPropertySymbolDataModel _parentModel;

            public SMFontFamilyPropertySymbolDataModel(SMFontPropertySymbolDataModel model)
                : base(model.Models, model.Identifier)
            {
                _parentModel = model;
            }

            /// <inheritdoc />
            protected override object GetValueOnOneElement(Element model)
            {
                // If the stored value is null or not an SMFont, the as cast yields null and
                // reading Family throws NullReferenceException.
                return (base.GetValueOnOneElement(model) as SMFont).Family;
            }

            /// <inheritdoc />
            protected override void SetValueOnOneElement(Element model, object value)
            {
                SMFont font = base.GetValueOnOneElement(model) as SMFont;
                // The font returned by SetFamily is what gets written back, through the base,
                // using the same property symbol as the read.
                font = font.SetFamily(value as string);
                base.SetValueOnOneElement(model, font);
            }

            /// <inheritdoc />
            public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
            {
                PropertyExpressionTransactionItem propertyExpression = transactionItem as PropertyExpressionTransactionItem;
                // Notifications for other properties, or items that are not property-expression
                // items, are dropped here and never reach the base.
                if (propertyName == _parentModel.Identifier.Name && propertyExpression != null)
                {
                    SMFont oldSMFont = propertyExpression.OldValue as SMFont;
                    SMFont newSMFont = propertyExpression.NewValue as SMFont;
                    // If either side is null the parts cannot be compared, so the notification is
                    // forwarded.
                    if (oldSMFont == null || newSMFont == null || oldSMFont.Family != newSMFont.Family)
                    {
                        base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
                    }
                }
            }
        }

        private class SMFontItalicPropertySymbolDataModel : UIModelPropertySymbolDataModel
        {
            private SMFontPropertySymbolDataModel _parentModel;

            public SMFontItalicPropertySymbolDataModel(SMFontPropertySymbolDataModel model)
                : base(model.Models, model.Identifier)
            {
                _parentModel = model;
            }

            /// <inheritdoc />
            protected override object GetValueOnOneElement(Element model)
            {
                // Italic is read as the Style bit with value 2; for example, Style 3 gives 3 & 2 =
                // 2, so the result is true.
                return ((int)(base.GetValueOnOneElement(model) as SMFont).Style & 2) == 2;
            }

            /// <inheritdoc />
            protected override void SetValueOnOneElement(Element model, object value)
            {
                SMFont font = base.GetValueOnOneElement(model) as SMFont;
                bool isItalic = (bool)value;
                // Clears bit 2 and then sets it only if italic is requested; for example, Style 3
                // with isItalic false gives 3 & ~2 = 1, then 1 | 0 = 1, so bit 1 is kept.
                font = font.SetStyle((SMFontStyles)((int)font.Style & ~2 | (isItalic ? 2 : 0)));
                base.SetValueOnOneElement(model, font);
            }

            /// <inheritdoc />
            public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
            {
                PropertyExpressionTransactionItem propertyExpression = transactionItem as PropertyExpressionTransactionItem;
                if (propertyName == _parentModel.Identifier.Name && propertyExpression != null)
                {
                    SMFont oldSMFont = propertyExpression.OldValue as SMFont;
                    SMFont newSMFont = propertyExpression.NewValue as SMFont;
                    // Only bit 2 is compared, so a change that touches only bit 1 does not notify
                    // this model.
                    if (oldSMFont == null || newSMFont == null || ((int)oldSMFont.Style & 2) != ((int)newSMFont.Style & 2))
                    {
                        base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
                    }
                }
            }
        }

        /// <summary>
        /// Edits only the Style bit with value 1 of the font.
        /// </summary>
        private class SMFontBoldPropertySymbolDataModel : UIModelPropertySymbolDataModel
        {
            private SMFontPropertySymbolDataModel _parentModel;

            public SMFontBoldPropertySymbolDataModel(SMFontPropertySymbolDataModel model)
                : base(model.Models, model.Identifier)
            {
                _parentModel = model;
            }

            /// <inheritdoc />
            protected override object GetValueOnOneElement(Element model)
            {
                // Bold is read as the Style bit with value 1; for example, Style 2 gives 2 & 1 =
                // 0, so the result is false.
                return ((int)(base.GetValueOnOneElement(model) as SMFont).Style & 1) == 1;
            }

            /// <inheritdoc />
            protected override void SetValueOnOneElement(Element model, object value)
            {
                SMFont font = base.GetValueOnOneElement(model) as SMFont;
                bool isBold = (bool)value;
                // Clears bit 1 and then sets it only if bold is requested; for example, Style 2
                // with isBold true gives 2 & ~1 = 2, then 2 | 1 = 3.
                font = font.SetStyle((SMFontStyles)((int)font.Style & ~1 | (isBold ? 1 : 0)));
                base.SetValueOnOneElement(model, font);
            }

            /// <inheritdoc />
            public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
            {
                PropertyExpressionTransactionItem propertyExpression = transactionItem as PropertyExpressionTransactionItem;
                if (propertyName == _parentModel.Identifier.Name && propertyExpression != null)
                {
                    SMFont oldSMFont = propertyExpression.OldValue as SMFont;
                    SMFont newSMFont = propertyExpression.NewValue as SMFont;
                    // Only bit 1 is compared, so a change that touches only bit 2 does not notify
                    // this model.
                    if (oldSMFont == null || newSMFont == null || ((int)oldSMFont.Style & 1) != ((int)newSMFont.Style & 1))
                    {
                        base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
                    }
                }
            }
        }

        /// <summary>
        /// Edits only the Size part of the font.
        /// </summary>
        private class SMFontSizePropertySymbolDataModel : UIModelPropertySymbolDataModel
        {
            private SMFontPropertySymbolDataModel _parentModel;

            public SMFontSizePropertySymbolDataModel(SMFontPropertySymbolDataModel model)
                : base(model.Models, model.Identifier)
            {
                _parentModel = model;
            }

            /// <inheritdoc />
            protected override object GetValueOnOneElement(Element model)
            {
                return (base.GetValueOnOneElement(model) as SMFont).Size;
            }

            /// <inheritdoc />
            protected override void SetValueOnOneElement(Element model, object value)
            {
                SMFont font = base.GetValueOnOneElement(model) as SMFont;
                // The value must be a boxed float; a boxed double or int throws
                // InvalidCastException on unboxing.
                font = font.SetSize((float)value);
                base.SetValueOnOneElement(model, font);
            }

            /// <inheritdoc />
            public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
            {
                PropertyExpressionTransactionItem propertyExpression = transactionItem as PropertyExpressionTransactionItem;
                if (propertyName == _parentModel.Identifier.Name && propertyExpression != null)
                {
                    SMFont oldSMFont = propertyExpression.OldValue as SMFont;
                    SMFont newSMFont = propertyExpression.NewValue as SMFont;
                    // Sizes are compared with exact float inequality, so any difference at all
                    // forwards the notification.
                    if (oldSMFont == null || newSMFont == null || oldSMFont.Size != newSMFont.Size)
                    {
                        base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Each field stays null until its getter is first called.
        /// </summary>
        private SMFontBoldPropertySymbolDataModel _boldModel;
        private SMFontFamilyPropertySymbolDataModel _familyModel;
        private SMFontItalicPropertySymbolDataModel _italicModel;
        private SMFontSizePropertySymbolDataModel _sizeModel;

        /// <summary>
        /// Constructs SMFontPropertySymbolDataModel
        /// </summary>
        /// <param name="elements">models getting updated with PropertySymbol</param>
        /// <param name="property">PropertySymbol getting updated</param>
        public SMFontPropertySymbolDataModel(IEnumerable<UIModel> elements, PropertySymbol property)
            : base(elements, property)
        { }

        /// <summary>
        /// Get PropertySymbolDataModel for SMFont's Family
        /// </summary>
        /// <returns>PropertySymbolDataModel</returns>
        public PropertySymbolDataModel GetDataModelForFamily()
        {
            // Created on first request and reused after that, so every caller of this getter
            // shares one instance and its notification filtering.
            if (_familyModel == null)
            {
                _familyModel = new SMFontFamilyPropertySymbolDataModel(this);
            }
            return _familyModel;
        }

        /// <summary>
        /// Get PropertySymbolDataModel for SMFont's Bold
        /// </summary>
        /// <returns>PropertySymbolDataModel</returns>
        public PropertySymbolDataModel GetDataModelForBold()
        {
            if (_boldModel == null)
            {
                _boldModel = new SMFontBoldPropertySymbolDataModel(this);
            }
            return _boldModel;
        }

        /// <summary>
        /// Get PropertySymbolDataModel for SMFont's Italic
        /// </summary>
        /// <returns>PropertySymbolDataModel</returns>
        public PropertySymbolDataModel GetDataModelForItalic()
        {
            if (_italicModel == null)
            {
                _italicModel = new SMFontItalicPropertySymbolDataModel(this);
            }
            return _italicModel;
        }

        /// <summary>
        /// Get PropertySymbolDataModel for SMFont's Size
        /// </summary>
        /// <returns>PropertySymbolDataModel</returns>
        public PropertySymbolDataModel GetDataModelForSize()
        {
            if (_sizeModel == null)
            {
                _sizeModel = new SMFontSizePropertySymbolDataModel(this);
            }
            return _sizeModel;
        }
    }
}
