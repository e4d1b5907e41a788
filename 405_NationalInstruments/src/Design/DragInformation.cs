using System.Collections.Generic;
using System.Linq;
using System.Windows;

// Written new: no part of this generation declares it (094's DragInformation is the older designer's). Its members are
// those the drops of 309's class member editor, 259/390's component editor and 351's VI clipboard converter read.
namespace NationalInstruments.Design
{
    /// <summary>What a drag between designers does with the elements it carries.</summary>
    public enum DragAction
    {
        /// <summary>No action is known.</summary>
        None,

        /// <summary>The elements are moved.</summary>
        Move,

        /// <summary>The elements are copied.</summary>
        Copy,

        /// <summary>The elements are linked to (referenced where they are dropped).</summary>
        Link,

        /// <summary>The elements are dropped as they are.</summary>
        Drop,

        /// <summary>The elements are copied and pasted.</summary>
        CopyAndPaste
    }

    /// <summary>
    /// The elements a drag between designers carries (as merge script text in a clipboard format), what the drag does
    /// with them and the designer it started from.
    /// </summary>
    public class DragInformation
    {
        /// <summary>Initializes a new instance of the <see cref="DragInformation"/> class.</summary>
        /// <param name="xmlElements">The elements, as merge script text.</param>
        /// <param name="clipboardDataFormat">The clipboard format of the elements.</param>
        /// <param name="originatingDesignerIdentifier">The identifier of the designer the drag started from.</param>
        /// <param name="dragAction">What the drag does.</param>
        /// <param name="onlyAllowDroppingOnOriginatingDesigner">Whether the elements may be dropped only on the designer
        /// the drag started from.</param>
        public DragInformation(IEnumerable<string> xmlElements, string clipboardDataFormat, string originatingDesignerIdentifier, DragAction dragAction, bool onlyAllowDroppingOnOriginatingDesigner)
        {
            XmlElements = xmlElements?.ToList() ?? new List<string>();
            ClipboardDataFormat = clipboardDataFormat;
            OriginatingDesignerIdentifier = originatingDesignerIdentifier ?? string.Empty;
            DragAction = dragAction;
            OnlyAllowDroppingOnOriginatingDesigner = onlyAllowDroppingOnOriginatingDesigner;
        }

        /// <summary>Gets the elements, as merge script text.</summary>
        public IEnumerable<string> XmlElements { get; }

        /// <summary>Gets the clipboard format of the elements.</summary>
        public string ClipboardDataFormat { get; }

        /// <summary>Gets the identifier of the designer the drag started from (empty when not known).</summary>
        public string OriginatingDesignerIdentifier { get; }

        /// <summary>Gets what the drag does.</summary>
        public DragAction DragAction { get; }

        /// <summary>Gets whether the elements may be dropped only on the designer the drag started from.</summary>
        public bool OnlyAllowDroppingOnOriginatingDesigner { get; }

        /// <summary>
        /// Gets the drag information a data object carries in a clipboard format: the information itself when it was put
        /// there, or the merge script text put there (as by a copy: a copy from no known designer).
        /// </summary>
        /// <param name="clipboardDataFormat">The clipboard format of the designer the data is dropped on.</param>
        /// <param name="dataObject">The data object.</param>
        /// <returns>The information, or null when the data object holds nothing in that format.</returns>
        public static DragInformation ExtractDragInformation(string clipboardDataFormat, IDataObject dataObject)
        {
            if (string.IsNullOrEmpty(clipboardDataFormat) || dataObject == null || !dataObject.GetDataPresent(clipboardDataFormat))
            {
                return null;
            }
            var data = dataObject.GetData(clipboardDataFormat);
            var text = data as string;
            return data as DragInformation
                ?? (string.IsNullOrEmpty(text) ? null : new DragInformation(new[] { text }, clipboardDataFormat, null, DragAction.Copy, false));
        }
    }
}
