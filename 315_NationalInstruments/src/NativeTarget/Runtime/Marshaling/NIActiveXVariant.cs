using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.NativeTarget.Runtime.Resources;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// The data for multiple ActiveX variant types. This is marshalled as a Handle.
    /// </summary>
    public struct NIActiveXVariant : IEquatable<NIActiveXVariant>, IDeepCopyData, IDataValueDisplayProvider
    {
        /// <summary>
        /// Gets the corresponding <see cref="VarEnum"/> type of this instance.
        /// </summary>
        public VarEnum ActiveXVariantType { get; }

        /// <summary>
        /// Gets a value indicating whether the type is array or not.
        /// </summary>
        public bool HasArray => ActiveXVariantHelpers.HasArray(ActiveXVariantType);

        /// <summary>
        /// Gets a value indicating whether the type is reference or not.
        /// </summary>
        public bool HasReference => ActiveXVariantHelpers.HasReference(ActiveXVariantType);

        /// <summary>
        /// Initializes a default <see cref="NIActiveXVariant"/>, which has <see cref="VarEnum.VT_EMPTY"/> as its type and with null data.
        /// </summary>
        public static NIActiveXVariant EmptyNIActiveXVariant => new NIActiveXVariant(null, VarEnum.VT_EMPTY);

        /// <summary>
        /// Initializes a new instance of the <see cref="NIActiveXVariant"/> structure to the specified type and value.
        /// </summary>
        /// <param name="data">Data associated with the variant type.</param>
        /// <param name="activeXVariantType"><see cref="ActiveXVariantType"/>.</param>
        public NIActiveXVariant(
            object data,
            VarEnum activeXVariantType)
            : this()
        {
            // Data is stored as given, with no copy and no check that it matches the variant type;
            // callers must keep the pair consistent.
            Data = data;
            ActiveXVariantType = activeXVariantType;
            // InnerType is derived once from the variant type here, so it always follows
            // ActiveXVariantType and never depends on Data.
            InnerType = ActiveXVariantHelpers.GetValriTorForActiveXVariantType(ActiveXVariantType);
        }

        /// <summary>
        /// Gets data associated with the <see cref="ActiveXVariantType"/>.
        /// </summary>
        public object Data { get; }

        /// <summary>
        /// Gets the corresponding data type of this instance.
        /// </summary>
        public ValriTor InnerType { get; }

        /// <summary>
        /// Indicates whether the current instance of the <see cref="NIActiveXVariant"/> structure has the same variant type and value as another.
        /// </summary>
        /// <param name="other">The NIActiveXVariant to compare with the current instance.</param>
        /// <returns><c>True</c> if both are equal.</returns>
        public bool Equals(NIActiveXVariant other)
        {
            // Equality uses object.Equals on Data, so two variants holding distinct array or
            // reference instances with equal contents compare unequal unless the data type
            // overrides Equals.
            return ActiveXVariantType == other.ActiveXVariantType && Equals(Data, other.Data);
        }

        /// <inheritdoc />
        public object DeepCopy()
        {
            // The copy keeps the same variant type and recomputes InnerType through the
            // constructor, so only Data needs deep copying.
            return new NIActiveXVariant(DataCopyHelper.DeepCopy(Data), ActiveXVariantType);
        }

        /// <summary>
        /// Get the display string for the ActiveX variant type containing type and value.
        /// </summary>
        /// <param name="valriTor">ValriTor associated with this instance.</param>
        /// <param name="maxLength">The maximum length of the display string that can be returned.</param>
        /// <param name="condensed">Returns true if source is longer than maxLength and is condensed.</param>
        /// <returns>The display string.</returns>
        public string GetDisplayString(ValriTor valriTor, int maxLength, out bool condensed)
        {
            var builder = new StringBuilder();
            // The type line comes first and the value label second; the label is left open so the
            // appended value follows it directly.
            builder.AppendFormat(
                CultureInfo.CurrentCulture,
                "\n{0} : {1} ",
                LocalizedStrings.NIActiveXVariant_TypeLabel,
                ActiveXVariantHelpers.GetActiveXVariantTypeToDisplay(ActiveXVariantType));
            builder.AppendFormat(
                CultureInfo.CurrentCulture,
                "\n{0} : ",
                LocalizedStrings.NIActiveXVariant_ValueLabel);
            // Only the value part is length-limited and reported as condensed; the type and value
            // labels are always written in full.
            AppendDataDisplayValue(builder, maxLength, out condensed);
            return builder.ToString();
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">The object to be compared to the current instance.</param>
        /// <returns><c>True</c> if the specified object is equal to the current instance.</returns>
        public override bool Equals(object obj)
        {
            return obj is NIActiveXVariant other && Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        public override int GetHashCode()
        {
            // A null Data contributes zero, which keeps the hash consistent with Equals treating
            // two null Data values as equal.
            return HashCodeHelper.CombineHashCodes(
                ActiveXVariantType.GetHashCode(),
                Data != null ? Data.GetHashCode() : 0);
        }

        /// <summary>
        /// Indicates whether two NIActiveXVariant structures have the same variant type and value.
        /// </summary>
        /// <param name="left">An NIActiveXVariant to compare with right.</param>
        /// <param name="right">An NIActiveXVariant to compare with left.</param>
        /// <returns><c>True</c> if a and b were the same value and type.</returns>
        public static bool operator ==(NIActiveXVariant left, NIActiveXVariant right)
        {
            // This goes through the static object.Equals, which boxes both structs and ends in the
            // typed Equals through the override.
            return Equals(left, right);
        }

        /// <summary>
        /// Indicates whether two NIActiveXVariant structures do not have the same variant type and value.
        /// </summary>
        /// <param name="left">An NIActiveXVariant to compare with right.</param>
        /// <param name="right">An NIActiveXVariant to compare with left.</param>
        /// <returns><c>True</c> if a and b were not the same value and type.</returns>
        public static bool operator !=(NIActiveXVariant left, NIActiveXVariant right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Get the string which contains the type and data information for the NIActiveXVariant.
        /// </summary>
        /// <returns>The string contains the type and data information.</returns>
        public override string ToString()
        {
            var builder = new StringBuilder();
            // Unlike GetDisplayString, this uses fixed English labels and the current culture is
            // not applied, so it is meant for diagnostics, not display.
            builder.Append("\nType : " + ActiveXVariantHelpers.GetActiveXVariantTypeToDisplay(ActiveXVariantType));
            builder.Append($"\nValue : {Data}");
            return builder.ToString();
        }

        /// <summary>
        /// Appends a string representation of the NIActiveXVariant data value to the <paramref name="builder"/>, up to <paramref name="maxLength"/> characters.
        /// </summary>
        /// <param name="builder">The StringBuilder to append the data representation to.</param>
        /// <param name="maxLength">The maximum length of the display string.</param>
        /// <param name="condensed">True if the string was truncated to fit in the max length, false otherwise.</param>
        /// <remarks>
        /// Multiple values inside of variant cannot share the same builder. Use GetDisplayString() for multiple values.
        /// </remarks>
        private void AppendDataDisplayValue(StringBuilder builder, int maxLength, out bool condensed)
        {
            // Arrays, VT_VARIANT and VT_VOID get a fixed placeholder text instead of their data;
            // every other type yields an empty string here.
            var displayValue = GetDisplayValueForNonDisplayableData();
            if (string.IsNullOrEmpty(displayValue))
            {
                // An empty placeholder means the data itself is displayable, so the raw Data is
                // formatted against InnerType.
                condensed = DataDisplayHelper.AppendElementString(builder, Data, maxLength, InnerType);
            }
            else
            {
                condensed = DataDisplayHelper.AppendElementString(builder, displayValue, maxLength, InnerType);
            }
        }

        /// <summary>
        /// Get the display value for non-displayable data.
        /// </summary>
        /// <remarks>
        /// The abstracted type <see cref="VarEnum.VT_VARIANT"/> and void type <see cref="VarEnum.VT_VOID"/> are currently not supported.
        /// </remarks>
        private string GetDisplayValueForNonDisplayableData()
        {
            // The array check runs before the type switch so an array of variants or of void still
            // shows the array placeholder.
            if (HasArray)
            {
                return LocalizedStrings.NIActiveXVariant_DisplayValueForArray;
            }

            switch (ActiveXVariantType)
            {
                case VarEnum.VT_VARIANT:
                    return LocalizedStrings.NIActiveXVariant_DisplayValueForVariant;
                case VarEnum.VT_VOID:
                    return LocalizedStrings.NIActiveXVariant_DisplayValueForVoid;
            }

            return string.Empty;
        }
    }
}
