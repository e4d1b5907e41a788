/*
 * Pairs a load channel name with a localized label for its channel type, for display with property
 * change notification. The extension method maps each enum value to a localized string, and the
 * class stores that string at construction, so equality and hashing later compare the stored text
 * rather than the enum value.
 */
using NationalInstruments.Core;
using System;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
#nullable enable
    public static class LoadChannelTypeExtensions
    {
        public static string ToLocalizedString(this LoadChannelType type)
        {
            // Any value other than Source or Routing, including an undefined value cast to the
            // enum, yields "-".
            return type switch
            {
                LoadChannelType.Source => Restricted.Switch.SystemDesign.Resources.LocalizedStrings.LoadChannelType_Source,
                LoadChannelType.Routing => Restricted.Switch.SystemDesign.Resources.LocalizedStrings.LoadChannelType_Routing,
                _ => "-"
            };
        }
    }
    
    public class LoadChannelTypeWithName : NotifyPropertyChangedBase,
        IEquatable<LoadChannelTypeWithName>
    {
        private string _name;
        private string _type;

        public LoadChannelTypeWithName(string name, LoadChannelType type)
        {
            _name = name;
            // The type is kept only as localized text, and the Type setter accepts any string, so
            // it need not match an enum label afterwards.
            _type = type.ToLocalizedString();
        }

        public string Name
        {
            get => _name;
            set => SetPropertyValue(ref _name, value);
        }

        public string Type
        {
            get => _type;
            set => SetPropertyValue(ref _type, value);
        }

        /// <summary>
        /// Two nulls compare equal and a null left side is unequal to anything else; a non-null
        /// left side delegates to Equals, which rejects a null right side.
        /// </summary>
        public static bool operator ==(LoadChannelTypeWithName leftHandSide, LoadChannelTypeWithName rightHandSide)
        {
            if (leftHandSide is null)
            {
                return rightHandSide is null;
            }

            return leftHandSide.Equals(rightHandSide);
        }

        public static bool operator !=(LoadChannelTypeWithName leftHandSide, LoadChannelTypeWithName rightHandSide)
            => !(leftHandSide == rightHandSide);

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return obj is LoadChannelTypeWithName other && this.Equals(other);
        }

        /// <inheritdoc/>
        public bool Equals(LoadChannelTypeWithName other)
        {
            return other is not null && this.Name == other.Name && this.Type == other.Type;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Hashes the same two properties Equals compares, so equal items hash alike; both must
            // be non-null, and because both are settable the hash changes if an item is modified
            // while stored in a hash-based collection.
            return HashCodeHelper.CombineHashCodes(this.Name.GetHashCode(), this.Type.GetHashCode());
        }
    }
#nullable disable
}
