/*
 * Reads per-memory-area settings declared as attributes on TypeMemoryArea fields, using the same
 * name-based reflection lookup as the device helpers. Each getter has a fixed fallback when the
 * member or the attribute is missing: false for IsOptional, 1000 for the pending-request interval,
 * 120 for the pending-request count, 120 for the session time-out and 0 for the writing delay. The
 * nullable overloads return those same fallbacks for null. IsOptional differs from the others
 * because it takes a TypeDevice and scans several attribute instances for the one bound to that
 * device.
 */
using System.Linq;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
    public static class EnumHelperTypeMemoryArea
    {
        //
        // 1 Juillet 2014 : Pour savoir si une zone de m√©moire est optionnelle, ou bien sp√©cifique √† un type d'appareils
        //
        public static bool IsOptional(this TypeMemoryArea typeMemoryArea, TypeDevice typeDevice)
        {
            //
            // Je r√©cup√®re le name de l'enum √† tester (indispensable car il s'agit d'une extension)
            //
            global::System.Reflection.MemberInfo[] memberInfo = typeMemoryArea.GetType().GetMember(typeMemoryArea.ToString());

            // An undefined numeric value, whose ToString is digits, finds no member here and ends
            // at the false below.
            if (memberInfo != null && memberInfo.Length > 0)
            {
                //
                // Dans cette enum, il peut y avoir plusieurs attributs
                //
                object[] customAttributes = memberInfo[0].GetCustomAttributes(typeof(IsOptionalAttribute), false);

                // When no attribute is found, the code skips the loop and the method returns
                // false.
                if (customAttributes != null && customAttributes.Length > 0)
                {
                    foreach (object customAttribute in customAttributes)
                    {
                        // The is test cannot fail for objects requested by this type, but it keeps
                        // the as cast below from producing null.
                        if (customAttribute is IsOptionalAttribute)
                        {
                            IsOptionalAttribute attribute = customAttribute as IsOptionalAttribute;

                            // Only an exact TypeDevice match counts, and an attribute built with
                            // Unknown is no wildcard. For example, [IsOptional(true)] plus
                            // [IsOptional(false, X)] gives true for Unknown, false for X, and
                            // false for any other device.
                            if (attribute.TypeDevice == typeDevice)
                            {
                                // The first matching instance wins, so if two attributes name the
                                // same device, the result depends on the order reflection yields
                                // them.
                                return attribute.IsOptional;
                            }
                        }
                    }
                }
            }

            // Je retourne la valeur par d√©faut
            return false;
        }

        /// <summary>
        /// Asks about TypeDevice.Unknown, which the one-argument IsOptionalAttribute constructor
        /// binds to; attributes tied to a specific device are ignored here.
        /// </summary>
        public static bool IsOptional(this TypeMemoryArea typeMemoryArea)
        {
            return typeMemoryArea.IsOptional(TypeDevice.Unknown);
        }

        public static bool IsOptional(this TypeMemoryArea? typeMemoryArea)
        {
            // Null gives false without reflection because HasValue short-circuits.
            return typeMemoryArea.HasValue && typeMemoryArea.Value.IsOptional();
        }

        /// <summary>
        /// A field declared with IntervalPendingRequest(500) yields 500, and one without it yields
        /// 1000.
        /// </summary>
        public static ushort GetIntervalPendingRequest(this TypeMemoryArea typeMemoryArea)
        {
            global::System.Reflection.MemberInfo[] memberInfo = typeMemoryArea.GetType().GetMember(typeMemoryArea.ToString());

            if (memberInfo != null && memberInfo.Length > 0)
            {
                IntervalPendingRequestAttribute attribute = memberInfo[0].GetCustomAttributes(typeof(IntervalPendingRequestAttribute), false).OfType<IntervalPendingRequestAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    return attribute.IntervalPendingRequest;
                }
            }

            return 1000;
        }

        public static ushort GetIntervalPendingRequest(this TypeMemoryArea? typeMemoryArea)
        {
            // The cast keeps both branches of the conditional typed as ushort; the literal 1000 on
            // its own would be an int.
            return typeMemoryArea.HasValue ? typeMemoryArea.Value.GetIntervalPendingRequest() : (ushort)1000;
        }

        /// <summary>
        /// Falls back to 120 when the member or the attribute is missing; the nullable overload
        /// repeats that figure for null.
        /// </summary>
        public static ushort GetNumberPendingRequest(this TypeMemoryArea typeMemoryArea)
        {
            global::System.Reflection.MemberInfo[] memberInfo = typeMemoryArea.GetType().GetMember(typeMemoryArea.ToString());

            if (memberInfo != null && memberInfo.Length > 0)
            {
                NumberPendingRequestAttribute attribute = memberInfo[0].GetCustomAttributes(typeof(NumberPendingRequestAttribute), false).OfType<NumberPendingRequestAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    return attribute.NumberPendingRequest;
                }
            }

            return 120;
        }

        public static ushort GetNumberPendingRequest(this TypeMemoryArea? typeMemoryArea)
        {
            return typeMemoryArea.HasValue ? typeMemoryArea.Value.GetNumberPendingRequest() : (ushort)120;
        }

        /// <summary>
        /// Falls back to 120, the same figure as the pending-request count but typed as uint.
        /// </summary>
        public static uint GetTimeOutSession(this TypeMemoryArea typeMemoryArea)
        {
            global::System.Reflection.MemberInfo[] memberInfo = typeMemoryArea.GetType().GetMember(typeMemoryArea.ToString());

            if (memberInfo != null && memberInfo.Length > 0)
            {
                TimeOutSessionAttribute attribute = memberInfo[0].GetCustomAttributes(typeof(TimeOutSessionAttribute), false).OfType<TimeOutSessionAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    return attribute.TimeOutSession;
                }
            }

            return 120;
        }

        public static uint GetTimeOutSession(this TypeMemoryArea? typeMemoryArea)
        {
            // No cast is needed here because the int constant 120 converts implicitly to uint in
            // the conditional.
            return typeMemoryArea.HasValue ? typeMemoryArea.Value.GetTimeOutSession() : 120;
        }

        /// <summary>
        /// Falls back to 0 when the member or the attribute is missing, and the nullable overload
        /// below does the same for null.
        /// </summary>
        public static uint GetWritingDelay(this TypeMemoryArea typeMemoryArea)
        {
            global::System.Reflection.MemberInfo[] memberInfo = typeMemoryArea.GetType().GetMember(typeMemoryArea.ToString());

            if (memberInfo != null && memberInfo.Length > 0)
            {
                WritingDelayAttribute attribute = memberInfo[0].GetCustomAttributes(typeof(WritingDelayAttribute), false).OfType<WritingDelayAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    return attribute.WritingDelay;
                }
            }

            return 0;
        }

        public static uint GetWritingDelay(this TypeMemoryArea? typeMemoryArea)
        {
            return typeMemoryArea.HasValue ? typeMemoryArea.Value.GetWritingDelay() : (uint)0;
        }
    }
}
