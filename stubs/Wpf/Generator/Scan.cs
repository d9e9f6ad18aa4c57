// Generator of the WPF run-time stand-ins for Mono: reads the program's built assemblies (System.Reflection.Metadata)
// and lists every type, member, attribute property and override they take from the WPF assemblies.
using System.Collections.Immutable;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;

namespace WpfStandInGenerator;

/// <summary>A type or member the program uses from another assembly; Key is the member's canonical key.</summary>
sealed record Use(string Assembly, string Type, string Key, bool IsField, string UsedBy);

/// <summary>Everything the program's assemblies take from the assemblies of interest.</summary>
sealed class ProgramUses
{
    public readonly HashSet<(string Assembly, string Type)> Types = new();
    public readonly HashSet<Use> Members = new();
    public readonly HashSet<(string Assembly, string Type, string Name)> AttributeNamedArguments = new();
    /// <summary>Methods a program type overrides, with the first stand-in ancestor where the search starts.</summary>
    public readonly HashSet<Use> Overrides = new();
    public readonly List<string> ScannedFiles = new();
    public readonly Dictionary<(string Assembly, string Type), string> TypeUsedBy = new();
}

/// <summary>Writes a signature type as the canonical text both sides (MemberRef blobs, reflection) agree on.</summary>
sealed class SignatureText : ISignatureTypeProvider<string, object>, ICustomAttributeTypeProvider<string>
{
    private readonly string m_SelfAssembly;
    private readonly bool m_WithAssembly;

    public SignatureText(string selfAssembly, bool withAssembly)
    {
        m_SelfAssembly = selfAssembly;
        m_WithAssembly = withAssembly;
    }

    public string GetPrimitiveType(PrimitiveTypeCode typeCode) => Prefix("mscorlib") + "System." + (typeCode switch
    {
        PrimitiveTypeCode.Boolean => "Boolean", PrimitiveTypeCode.Byte => "Byte", PrimitiveTypeCode.Char => "Char",
        PrimitiveTypeCode.Double => "Double", PrimitiveTypeCode.Int16 => "Int16", PrimitiveTypeCode.Int32 => "Int32",
        PrimitiveTypeCode.Int64 => "Int64", PrimitiveTypeCode.IntPtr => "IntPtr", PrimitiveTypeCode.Object => "Object",
        PrimitiveTypeCode.SByte => "SByte", PrimitiveTypeCode.Single => "Single", PrimitiveTypeCode.String => "String",
        PrimitiveTypeCode.TypedReference => "TypedReference", PrimitiveTypeCode.UInt16 => "UInt16",
        PrimitiveTypeCode.UInt32 => "UInt32", PrimitiveTypeCode.UInt64 => "UInt64", PrimitiveTypeCode.UIntPtr => "UIntPtr",
        PrimitiveTypeCode.Void => "Void", _ => typeCode.ToString()
    });

    private string Prefix(string assembly) => m_WithAssembly ? "[" + assembly + "]" : "";

    public string GetTypeFromDefinition(MetadataReader reader, TypeDefinitionHandle handle, byte rawTypeKind)
    {
        var (asm, name) = Scanner.TypeDefName(reader, handle, m_SelfAssembly);
        return Prefix(asm) + name;
    }

    public string GetTypeFromReference(MetadataReader reader, TypeReferenceHandle handle, byte rawTypeKind)
    {
        var (asm, name) = Scanner.TypeRefName(reader, handle, m_SelfAssembly);
        return Prefix(asm) + name;
    }

    public string GetTypeFromSpecification(MetadataReader reader, object genericContext, TypeSpecificationHandle handle, byte rawTypeKind)
        => reader.GetTypeSpecification(handle).DecodeSignature(this, genericContext);

    public string GetSZArrayType(string elementType) => elementType + "[]";
    public string GetArrayType(string elementType, ArrayShape shape) => elementType + "[" + new string(',', shape.Rank - 1) + "]";
    public string GetByReferenceType(string elementType) => elementType + "&";
    public string GetPointerType(string elementType) => elementType + "*";
    public string GetGenericInstantiation(string genericType, ImmutableArray<string> typeArguments)
        => genericType + "<" + string.Join(",", typeArguments) + ">";
    public string GetGenericTypeParameter(object genericContext, int index) => "!" + index;
    public string GetGenericMethodParameter(object genericContext, int index) => "!!" + index;
    public string GetModifiedType(string modifier, string unmodifiedType, bool isRequired) => unmodifiedType;
    public string GetPinnedType(string elementType) => elementType;
    public string GetFunctionPointerType(MethodSignature<string> signature) => "fnptr";

    public string GetSystemType() => Prefix("mscorlib") + "System.Type";
    public bool IsSystemType(string type) => type.EndsWith("System.Type", StringComparison.Ordinal);
    public string GetTypeFromSerializedName(string name) => name;
    public PrimitiveTypeCode GetUnderlyingEnumType(string type) => Scanner.EnumUnderlying?.Invoke(type) ?? PrimitiveTypeCode.Int32;
}

static class Scanner
{
    /// <summary>Set by the caller: the underlying type of an enum named in an attribute blob.</summary>
    public static Func<string, PrimitiveTypeCode?> EnumUnderlying;

    public static string Join(string ns, string name) => string.IsNullOrEmpty(ns) ? name : ns + "." + name;

    public static (string Assembly, string Name) TypeRefName(MetadataReader md, TypeReferenceHandle h, string self)
    {
        var tr = md.GetTypeReference(h);
        string name = md.GetString(tr.Name);
        var scope = tr.ResolutionScope;
        switch (scope.Kind)
        {
            case HandleKind.TypeReference:
                var parent = TypeRefName(md, (TypeReferenceHandle)scope, self);
                return (parent.Assembly, parent.Name + "+" + name);
            case HandleKind.AssemblyReference:
                return (md.GetString(md.GetAssemblyReference((AssemblyReferenceHandle)scope).Name), Join(md.GetString(tr.Namespace), name));
            default:
                return (self, Join(md.GetString(tr.Namespace), name));
        }
    }

    public static (string Assembly, string Name) TypeDefName(MetadataReader md, TypeDefinitionHandle h, string self)
    {
        var td = md.GetTypeDefinition(h);
        string name = md.GetString(td.Name);
        var decl = td.GetDeclaringType();
        if (!decl.IsNil)
        {
            return (self, TypeDefName(md, decl, self).Name + "+" + name);
        }
        return (self, Join(md.GetString(td.Namespace), name));
    }

    public static string MethodKey(string name, MethodSignature<string> sig)
        => name + "`" + sig.GenericParameterCount + "(" + string.Join(",", sig.ParameterTypes) + "):" + sig.ReturnType;

    /// <summary>"[asm]Name&lt;args&gt;" → (asm, Name) of the generic definition or plain type.</summary>
    public static (string Assembly, string Name)? SplitQualified(string text)
    {
        if (!text.StartsWith("[")) return null;
        int close = text.IndexOf(']');
        string asm = text.Substring(1, close - 1);
        string rest = text.Substring(close + 1);
        int lt = rest.IndexOf('<');
        if (lt >= 0) rest = rest.Substring(0, lt);
        if (rest.EndsWith("[]") || rest.EndsWith("&") || rest.EndsWith("*")) return null;
        return (asm, rest);
    }

    sealed class LoadedAssembly
    {
        public string Name;
        public string Path;
        public MetadataReader Reader;
        public PEReader PE;
    }

    public static ProgramUses Scan(IEnumerable<string> files, ISet<string> standIns, ISet<string> interest)
    {
        var uses = new ProgramUses();
        var loaded = new List<LoadedAssembly>();
        var seen = new HashSet<Guid>();
        foreach (string file in files)
        {
            PEReader pe;
            try
            {
                pe = new PEReader(ImmutableArray.Create(File.ReadAllBytes(file)));
                if (!pe.HasMetadata) continue;
            }
            catch (BadImageFormatException)
            {
                continue;
            }
            var md = pe.GetMetadataReader();
            if (!md.IsAssembly) continue;
            string name = md.GetString(md.GetAssemblyDefinition().Name);
            if (standIns.Contains(name)) continue;
            if (!seen.Add(md.GetGuid(md.GetModuleDefinition().Mvid))) continue;
            loaded.Add(new LoadedAssembly { Name = name, Path = file, Reader = md, PE = pe });
        }

        // Program types by name, to follow base chains across the program's own assemblies.
        var programTypes = new Dictionary<(string, string), (LoadedAssembly, TypeDefinitionHandle)>();
        foreach (var la in loaded)
        {
            foreach (var h in la.Reader.TypeDefinitions)
            {
                programTypes.TryAdd(TypeDefName(la.Reader, h, la.Name), (la, h));
            }
        }

        foreach (var la in loaded)
        {
            var md = la.Reader;
            var plain = new SignatureText(la.Name, false);
            var qualified = new SignatureText(la.Name, true);
            bool any = false;
            foreach (var h in md.TypeReferences)
            {
                var t = TypeRefName(md, h, la.Name);
                if (interest.Contains(t.Assembly))
                {
                    uses.Types.Add(t);
                    uses.TypeUsedBy.TryAdd(t, la.Name);
                    any = true;
                }
            }
            if (!any) continue;
            uses.ScannedFiles.Add(la.Path);

            foreach (var h in md.MemberReferences)
            {
                var mr = md.GetMemberReference(h);
                var parent = ParentType(md, mr.Parent, la.Name, qualified);
                if (parent == null || !interest.Contains(parent.Value.Assembly)) continue;
                string name = md.GetString(mr.Name);
                if (mr.GetKind() == MemberReferenceKind.Method)
                {
                    var sig = mr.DecodeMethodSignature(plain, null);
                    uses.Members.Add(new Use(parent.Value.Assembly, parent.Value.Name, MethodKey(name, sig), false, la.Name));
                }
                else
                {
                    uses.Members.Add(new Use(parent.Value.Assembly, parent.Value.Name, name + ":" + mr.DecodeFieldSignature(plain, null), true, la.Name));
                }
            }

            foreach (var h in md.CustomAttributes)
            {
                var ca = md.GetCustomAttribute(h);
                if (ca.Constructor.Kind != HandleKind.MemberReference) continue;
                var parent = ParentType(md, md.GetMemberReference((MemberReferenceHandle)ca.Constructor).Parent, la.Name, qualified);
                if (parent == null || !interest.Contains(parent.Value.Assembly)) continue;
                try
                {
                    var value = ca.DecodeValue(plain);
                    foreach (var na in value.NamedArguments)
                    {
                        uses.AttributeNamedArguments.Add((parent.Value.Assembly, parent.Value.Name, na.Name));
                    }
                }
                catch (Exception)
                {
                    // An enum the decoder cannot size: the attribute's type is kept all the same.
                }
            }
        }

        // Overrides: a program type whose base chain reaches a stand-in type overrides that type's virtual methods.
        foreach (var la in loaded)
        {
            var md = la.Reader;
            var plain = new SignatureText(la.Name, false);
            var qualified = new SignatureText(la.Name, true);
            foreach (var h in md.TypeDefinitions)
            {
                var ancestor = FirstStandInAncestor(la, h, programTypes, standIns, qualified);
                if (ancestor == null) continue;
                foreach (var mh in md.GetTypeDefinition(h).GetMethods())
                {
                    var m = md.GetMethodDefinition(mh);
                    if ((m.Attributes & MethodAttributes.Virtual) == 0 || (m.Attributes & MethodAttributes.NewSlot) != 0) continue;
                    var sig = m.DecodeSignature(plain, null);
                    uses.Overrides.Add(new Use(ancestor.Value.Assembly, ancestor.Value.Name, MethodKey(md.GetString(m.Name), sig), false, la.Name));
                }
            }
        }
        return uses;

        static (string Assembly, string Name)? FirstStandInAncestor(LoadedAssembly la, TypeDefinitionHandle h,
            Dictionary<(string, string), (LoadedAssembly, TypeDefinitionHandle)> programTypes, ISet<string> standIns, SignatureText qualified)
        {
            for (int depth = 0; depth < 64; depth++)
            {
                var md = la.Reader;
                var baseHandle = md.GetTypeDefinition(h).BaseType;
                if (baseHandle.IsNil) return null;
                var q = new SignatureText(la.Name, true);
                var b = ParentType(md, baseHandle, la.Name, q);
                if (b == null) return null;
                if (standIns.Contains(b.Value.Assembly)) return b;
                if (!programTypes.TryGetValue(b.Value, out var next)) return null;
                (la, h) = next;
            }
            return null;
        }
    }

    static (string Assembly, string Name)? ParentType(MetadataReader md, EntityHandle parent, string self, SignatureText qualified)
    {
        switch (parent.Kind)
        {
            case HandleKind.TypeReference:
                return TypeRefName(md, (TypeReferenceHandle)parent, self);
            case HandleKind.TypeDefinition:
                return TypeDefName(md, (TypeDefinitionHandle)parent, self);
            case HandleKind.TypeSpecification:
                return SplitQualified(md.GetTypeSpecification((TypeSpecificationHandle)parent).DecodeSignature(qualified, null));
            default:
                return null;
        }
    }
}
