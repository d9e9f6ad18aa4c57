/*
 * Reads per-device settings declared as attributes on TypeDevice fields. Each lookup finds the
 * enum member by name through GetType().GetMember(ToString()) and inspects only the first match's
 * own attributes, without inheritance. When the member or the attribute is missing it falls back
 * to a default: false for the flags, TypeMemoryArea.Unknown for the descriptor area and null for
 * the area list. Each method has a nullable overload that returns that same default for null and
 * otherwise delegates to the non-nullable one. No state is shared, so calls can come in any order.
 */
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
    public static class EnumHelperTypeDevice
    {
        /// <summary>
        /// A value that is not a declared member, such as (TypeDevice)999 cast from an int, has
        /// "999" as its ToString. GetMember then finds nothing and the result is false.
        /// </summary>
        public static bool ReverseAddressInova(this TypeDevice typeDevice)
        {
            // The search is by name, so when two enum names share a value, only the name that
            // ToString returns is consulted, and attributes on the other name are missed.
            global::System.Reflection.MemberInfo[] memberInfo = typeDevice.GetType().GetMember(typeDevice.ToString());

            if (memberInfo != null && memberInfo.Length > 0)
            {
                // Passing inherit false keeps only attributes declared directly on this field;
                // OfType filters them and FirstOrDefault yields null when there are none.
                ReverseAddressInovaAttribute attribute = memberInfo[0].GetCustomAttributes(typeof(ReverseAddressInovaAttribute), false).OfType<ReverseAddressInovaAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    return attribute.ReverseAddressInova;
                }
            }

            return false;
        }

        /// <summary>
        /// HasValue short-circuits, so null gives false without reading Value or touching
        /// reflection.
        /// </summary>
        public static bool ReverseAddressInova(this TypeDevice? type)
        {
            return type.HasValue && type.Value.ReverseAddressInova();
        }

        /// <summary>
        /// Returns null when the value names no enum member, but an empty list when the member
        /// exists without any TypeMemoryAreaForAllAttribute, so callers must handle both cases.
        /// </summary>
        public static IList<TypeMemoryArea> GetTypeMemoryAreaForAll(this TypeDevice typeDevice)
        {
            IList<TypeMemoryArea> typeMemoryAreaForAll = null;

            global::System.Reflection.MemberInfo[] memberInfo = typeDevice.GetType().GetMember(typeDevice.ToString());

            if (memberInfo != null && memberInfo.Length > 0)
            {
                object[] customAttributes = memberInfo[0].GetCustomAttributes(typeof(TypeMemoryAreaForAllAttribute), false);
                
                // GetCustomAttributes hands back an empty array rather than null when nothing
                // matches, so once a member is found a list is always created.
                if (customAttributes != null)
                {
                    typeMemoryAreaForAll = new List<TypeMemoryArea>();

                    foreach (object customAttribute in customAttributes)
                    {
                        // The cast holds because only this attribute type was requested. Each
                        // instance adds one area, so a field with three such attributes yields a
                        // three-item list.
                        typeMemoryAreaForAll.Add(((TypeMemoryAreaForAllAttribute) customAttribute).TypeMemoryAreaForAll);
                    }
                }
            }

            return typeMemoryAreaForAll;
        }

        /// <summary>
        /// Null yields null, the same result as the no-member case of the other overload.
        /// </summary>
        public static IList<TypeMemoryArea> GetTypeMemoryAreaForAll(this TypeDevice? type)
        {
            return type.HasValue ? type.Value.GetTypeMemoryAreaForAll() : null;
        }

        /// <summary>
        /// Unknown is returned both for a field without the attribute and for a value that is not a
        /// declared member, so the two cases cannot be told apart.
        /// </summary>
        public static TypeMemoryArea GetTypeMemoryAreaForDescriptor(this TypeDevice typeDevice)
        {
            global::System.Reflection.MemberInfo[] memberInfo = typeDevice.GetType().GetMember(typeDevice.ToString());

            if (memberInfo != null && memberInfo.Length > 0)
            {
                TypeMemoryAreaForDescriptorAttribute attribute = memberInfo[0].GetCustomAttributes(typeof(TypeMemoryAreaForDescriptorAttribute), false).OfType<TypeMemoryAreaForDescriptorAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    return attribute.TypeMemoryAreaForDescriptor;
                }
            }

            return TypeMemoryArea.Unknown;
        }

        public static TypeMemoryArea GetTypeMemoryAreaForDescriptor(this TypeDevice? type)
        {
            return type.HasValue ? type.Value.GetTypeMemoryAreaForDescriptor() : TypeMemoryArea.Unknown;
        }

        /// <summary>
        /// Uses the same lookup as ReverseAddressInova and returns false when either the attribute
        /// or the member is missing.
        /// </summary>
        public static bool UseAddressInovaAlarmSystem(this TypeDevice typeDevice)
        {
            global::System.Reflection.MemberInfo[] memberInfo = typeDevice.GetType().GetMember(typeDevice.ToString());

            if (memberInfo != null && memberInfo.Length > 0)
            {
                UseAddressInovaAlarmSystemAttribute attribute = memberInfo[0].GetCustomAttributes(typeof(UseAddressInovaAlarmSystemAttribute), false).OfType<UseAddressInovaAlarmSystemAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    return attribute.UseAddressInovaAlarmSystem;
                }
            }

            return false;
        }

        public static bool UseAddressInovaAlarmSystem(this TypeDevice? type)
        {
            return type.HasValue && type.Value.UseAddressInovaAlarmSystem();
        }

        /// <summary>
        /// Uses the same lookup again; a device field without IsEmettorOnlyAttribute counts as
        /// false.
        /// </summary>
        public static bool IsEmettorOnly(this TypeDevice typeDevice)
        {
            global::System.Reflection.MemberInfo[] memberInfo = typeDevice.GetType().GetMember(typeDevice.ToString());

            if (memberInfo != null && memberInfo.Length > 0)
            {
                IsEmettorOnlyAttribute attribute = memberInfo[0].GetCustomAttributes(typeof(IsEmettorOnlyAttribute), false).OfType<IsEmettorOnlyAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    return attribute.IsEmettorOnly;
                }
            }

            return false;
        }

        /// <summary>
        /// Null counts as false, like a member without the attribute.
        /// </summary>
        public static bool IsEmettorOnly(this TypeDevice? type)
        {
            return type.HasValue && type.Value.IsEmettorOnly();
        }
    }
}
