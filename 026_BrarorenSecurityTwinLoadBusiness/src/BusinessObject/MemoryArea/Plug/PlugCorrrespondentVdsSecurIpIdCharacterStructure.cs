/*
 * Holds three integers, ByteGap, StructGap and StructLength, with no validation, and compares
 * instances by value. The hash code combines the same three numbers.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug
{
    public class PlugCorrrespondentVdsSecurIpIdCharacterStructure
    {
        public int ByteGap { get; set; }

        public int StructGap { get; set; }

        public int StructLength { get; set; }

        /// <summary>
        /// Any int values are stored, including zero and negatives.
        /// </summary>
        public PlugCorrrespondentVdsSecurIpIdCharacterStructure(int byteGap, int structGap, int structLength)
        {
            ByteGap = byteGap;
            StructGap = structGap;
            StructLength = structLength;
        }

        public override bool Equals(Object obj)
        {
            PlugCorrrespondentVdsSecurIpIdCharacterStructure association = obj as PlugCorrrespondentVdsSecurIpIdCharacterStructure;
            return Equals(association);
        }

        /// <summary>
        /// The three integers are compared in declaration order, and all must match for true.
        /// </summary>
        public bool Equals(PlugCorrrespondentVdsSecurIpIdCharacterStructure association)
        {
            if (association == null)
            {
                return false;
            }

            if (ByteGap.Equals(association.ByteGap))
            {
                if (StructGap.Equals(association.StructGap))
                {
                    if (StructLength.Equals(association.StructLength))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Unchecked lets the 397 multiplication wrap on overflow. Example: gaps 1 and 2 with
        /// length 3 give 1 times 397 = 397, XOR 2 = 399, XOR 3 = 396.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = ByteGap.GetHashCode();
                result = (result * 397) ^ StructGap.GetHashCode();
                result = result ^ StructLength.GetHashCode();

                return result;
            }
        }
    }
}
