// Stand-in for SQL Server Compact 4.0: the provider manifest of its Entity Framework provider. The
// store types come from ProviderManifest.xml; this class maps them to and from the EDM types.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Metadata.Edm;
using System.Xml;

namespace System.Data.SqlServerCe
{
    internal sealed class SqlCeProviderManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>LIKE escape character of the SQL the provider writes.</summary>
        private const char LikeEscapeChar = '~';

        private const int NvarcharMaxLength = 4000;
        private const int VarbinaryMaxLength = 8000;

        private readonly Dictionary<string, PrimitiveType> m_StoreTypes = new Dictionary<string, PrimitiveType>(StringComparer.OrdinalIgnoreCase);

        internal SqlCeProviderManifest()
            : base(LoadManifest())
        {
            foreach (var type in GetStoreTypes())
            {
                m_StoreTypes[type.Name] = type;
            }
        }

        private static XmlReader LoadManifest()
        {
            var stream = typeof(SqlCeProviderManifest).Assembly.GetManifestResourceStream("System.Data.SqlServerCe.ProviderManifest.xml");
            return XmlReader.Create(stream);
        }

        /// <summary>
        /// This stub throws for every information type, so no store schema definition or mapping is
        /// ever given; the SQL Server Compact provider returns both, which the entity designer
        /// tools need to build a model from an existing database.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            // Only the schema tools ask for the store schema definition and mapping.
            throw new ProviderIncompatibleException("The provider does not offer '" + informationType + "'.");
        }

        public override bool SupportsEscapingLikeArgument(out char escapeCharacter)
        {
            escapeCharacter = LikeEscapeChar;
            return true;
        }

        public override string EscapeLikeArgument(string argument)
        {
            var escape = LikeEscapeChar.ToString();
            return argument.Replace(escape, escape + escape).Replace("%", escape + "%").Replace("_", escape + "_");
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            if (storeType == null)
            {
                throw new ArgumentNullException("storeType");
            }
            var storePrimitive = storeType.EdmType as PrimitiveType;
            if (storePrimitive == null)
            {
                throw new ArgumentException("The store type " + storeType + " is not a primitive type.");
            }
            var edmPrimitive = PrimitiveType.GetEdmPrimitiveType(storePrimitive.PrimitiveTypeKind);
            string name = storePrimitive.Name.ToLowerInvariant();
            int maxLength;
            bool unbounded;
            switch (name)
            {
                case "nvarchar":
                case "nchar":
                    ReadMaxLength(storeType, out maxLength, out unbounded);
                    return unbounded
                        ? TypeUsage.CreateStringTypeUsage(edmPrimitive, true, name == "nchar")
                        : TypeUsage.CreateStringTypeUsage(edmPrimitive, true, name == "nchar", maxLength);
                case "ntext":
                    return TypeUsage.CreateStringTypeUsage(edmPrimitive, true, false);
                case "varbinary":
                case "binary":
                    ReadMaxLength(storeType, out maxLength, out unbounded);
                    return unbounded
                        ? TypeUsage.CreateBinaryTypeUsage(edmPrimitive, name == "binary")
                        : TypeUsage.CreateBinaryTypeUsage(edmPrimitive, name == "binary", maxLength);
                case "image":
                    return TypeUsage.CreateBinaryTypeUsage(edmPrimitive, false);
                case "numeric":
                case "decimal":
                    byte precision, scale;
                    ReadPrecisionScale(storeType, out precision, out scale);
                    return TypeUsage.CreateDecimalTypeUsage(edmPrimitive, precision, scale);
                case "money":
                    return TypeUsage.CreateDecimalTypeUsage(edmPrimitive, 19, 4);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edmPrimitive);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            if (edmType == null)
            {
                throw new ArgumentNullException("edmType");
            }
            var edmPrimitive = edmType.EdmType as PrimitiveType;
            if (edmPrimitive == null)
            {
                throw new ArgumentException("The EDM type " + edmType + " is not a primitive type.");
            }
            int maxLength;
            bool unbounded;
            Facet facet;
            bool fixedLength = edmType.Facets.TryGetValue("FixedLength", false, out facet) && facet.Value is bool && (bool)facet.Value;
            switch (edmPrimitive.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return Default("bit");
                case PrimitiveTypeKind.Byte: return Default("tinyint");
                case PrimitiveTypeKind.Int16: return Default("smallint");
                case PrimitiveTypeKind.Int32: return Default("int");
                case PrimitiveTypeKind.Int64: return Default("bigint");
                case PrimitiveTypeKind.Double: return Default("float");
                case PrimitiveTypeKind.Single: return Default("real");
                case PrimitiveTypeKind.Guid: return Default("uniqueidentifier");
                case PrimitiveTypeKind.DateTime: return Default("datetime");
                case PrimitiveTypeKind.Decimal:
                    byte precision, scale;
                    ReadPrecisionScale(edmType, out precision, out scale);
                    return TypeUsage.CreateDecimalTypeUsage(m_StoreTypes["numeric"], precision, scale);
                case PrimitiveTypeKind.String:
                    ReadMaxLength(edmType, out maxLength, out unbounded);
                    if (fixedLength)
                    {
                        return TypeUsage.CreateStringTypeUsage(m_StoreTypes["nchar"], true, true, unbounded ? NvarcharMaxLength : Math.Min(maxLength, NvarcharMaxLength));
                    }
                    if (unbounded || maxLength > NvarcharMaxLength)
                    {
                        return TypeUsage.CreateStringTypeUsage(m_StoreTypes["ntext"], true, false);
                    }
                    return TypeUsage.CreateStringTypeUsage(m_StoreTypes["nvarchar"], true, false, maxLength);
                case PrimitiveTypeKind.Binary:
                    ReadMaxLength(edmType, out maxLength, out unbounded);
                    if (fixedLength)
                    {
                        return TypeUsage.CreateBinaryTypeUsage(m_StoreTypes["binary"], true, unbounded ? VarbinaryMaxLength : Math.Min(maxLength, VarbinaryMaxLength));
                    }
                    if (unbounded || maxLength > VarbinaryMaxLength)
                    {
                        return TypeUsage.CreateBinaryTypeUsage(m_StoreTypes["image"], false);
                    }
                    return TypeUsage.CreateBinaryTypeUsage(m_StoreTypes["varbinary"], false, maxLength);
                default:
                    throw new NotSupportedException("SQL Server Compact has no store type for the EDM type " + edmPrimitive.Name + ".");
            }
        }

        private TypeUsage Default(string storeTypeName)
        {
            return TypeUsage.CreateDefaultTypeUsage(m_StoreTypes[storeTypeName]);
        }

        private static void ReadMaxLength(TypeUsage type, out int maxLength, out bool unbounded)
        {
            Facet facet;
            maxLength = 0;
            unbounded = true;
            if (type.Facets.TryGetValue("MaxLength", false, out facet) && facet.Value != null && !facet.IsUnbounded)
            {
                maxLength = Convert.ToInt32(facet.Value);
                unbounded = false;
            }
        }

        private static void ReadPrecisionScale(TypeUsage type, out byte precision, out byte scale)
        {
            Facet facet;
            precision = 18;
            scale = 0;
            if (type.Facets.TryGetValue("Precision", false, out facet) && facet.Value != null && !facet.IsUnbounded)
            {
                precision = Convert.ToByte(facet.Value);
            }
            if (type.Facets.TryGetValue("Scale", false, out facet) && facet.Value != null && !facet.IsUnbounded)
            {
                scale = Convert.ToByte(facet.Value);
            }
        }
    }
}
