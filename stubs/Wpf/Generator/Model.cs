// Generator of the WPF run-time stand-ins for Mono: resolves what the program uses in the net48 reference
// assemblies (MetadataLoadContext) and takes the closure the stand-ins need to compile and load.
using System.Reflection;

namespace WpfStandInGenerator;

static class Canon
{
    public const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

    public static string Of(Type t)
    {
        if (t.IsByRef) return Of(t.GetElementType()) + "&";
        if (t.IsPointer) return Of(t.GetElementType()) + "*";
        if (t.IsArray) return Of(t.GetElementType()) + (t.IsSZArray ? "[]" : "[" + new string(',', t.GetArrayRank() - 1) + "]");
        if (t.IsGenericParameter) return (t.DeclaringMethod != null ? "!!" : "!") + t.GenericParameterPosition;
        if (t.IsConstructedGenericType) return Of(t.GetGenericTypeDefinition()) + "<" + string.Join(",", t.GenericTypeArguments.Select(Of)) + ">";
        if (t.IsNested) return Of(t.DeclaringType) + "+" + t.Name;
        return Scanner.Join(t.Namespace, t.Name);
    }

    public static string Key(MemberInfo m)
    {
        switch (m)
        {
            case MethodBase mb:
                int arity = mb.IsGenericMethod ? mb.GetGenericArguments().Length : 0;
                string ret = mb is MethodInfo mi ? Of(mi.ReturnType) : "System.Void";
                return mb.Name + "`" + arity + "(" + string.Join(",", mb.GetParameters().Select(p => Of(p.ParameterType))) + "):" + ret;
            case FieldInfo f:
                return f.Name + ":" + Of(f.FieldType);
            default:
                return m.Name;
        }
    }

    /// <summary>Name and parameters only (what an implementing member must match, besides the return type).</summary>
    public static string Shape(MethodBase mb)
        => mb.Name + "`" + (mb.IsGenericMethod ? mb.GetGenericArguments().Length : 0) + "(" + string.Join(",", mb.GetParameters().Select(p => Of(p.ParameterType))) + ")";
}

/// <summary>The kept types and members of the stand-in assemblies.</summary>
sealed class Model
{
    public readonly MetadataLoadContext Context;
    public readonly ISet<string> StandIns;
    public readonly HashSet<Type> Types = new();
    public readonly HashSet<MemberInfo> Members = new();
    /// <summary>Non stand-in types the stand-ins or the program use (checked against Mono).</summary>
    public readonly HashSet<Type> Outside = new();
    public readonly Dictionary<Type, string> Why = new();
    public readonly List<string> Unresolved = new();
    /// <summary>Members written by hand (type full name → member names): kept, but not generated.</summary>
    public readonly Dictionary<string, HashSet<string>> HandWritten;
    /// <summary>Types forwarded from a stand-in assembly: (stand-in assembly, target type).</summary>
    public readonly HashSet<(string, Type)> Forwards = new();

    private readonly Queue<Type> m_TypeQueue = new();
    private readonly Queue<MemberInfo> m_MemberQueue = new();

    public Model(MetadataLoadContext context, ISet<string> standIns, Dictionary<string, HashSet<string>> handWritten)
    {
        Context = context;
        StandIns = standIns;
        HandWritten = handWritten;
    }

    public bool IsStandIn(Type t) => StandIns.Contains(t.Assembly.GetName().Name);

    public Assembly Load(string name)
    {
        try { return Context.LoadFromAssemblyName(name); }
        catch (FileNotFoundException) { return null; }
    }

    public Type Resolve(string assembly, string fullName)
    {
        var asm = Load(assembly);
        if (asm == null) return null;
        Type t;
        try { t = asm.GetType(fullName, false); }
        catch (Exception) { t = null; }
        if (t != null && t.Assembly.GetName().Name != assembly && StandIns.Contains(assembly))
        {
            Forwards.Add((assembly, t));
        }
        return t;
    }

    public static bool IsHandWritten(Dictionary<string, HashSet<string>> handWritten, MemberInfo m)
    {
        if (!handWritten.TryGetValue(Canon.Of(m.DeclaringType), out var names)) return false;
        string name = m.Name;
        if (m is MethodInfo mi && mi.IsSpecialName)
        {
            foreach (var prefix in new[] { "get_", "set_", "add_", "remove_" })
            {
                if (name.StartsWith(prefix)) { name = name.Substring(prefix.Length); break; }
            }
        }
        return names.Contains(name) || names.Contains(m.Name);
    }

    public bool IsHandWritten(MemberInfo m) => IsHandWritten(HandWritten, m);

    public void KeepType(Type t, string why)
    {
        while (t.HasElementType) t = t.GetElementType();
        if (t.IsGenericParameter)
        {
            foreach (var c in t.GetGenericParameterConstraints()) KeepType(c, why);
            return;
        }
        if (t.IsConstructedGenericType)
        {
            KeepType(t.GetGenericTypeDefinition(), why);
            foreach (var a in t.GenericTypeArguments) KeepType(a, why);
            return;
        }
        if (!IsStandIn(t))
        {
            Outside.Add(t);
            return;
        }
        if (Types.Add(t))
        {
            Why[t] = why;
            m_TypeQueue.Enqueue(t);
        }
    }

    public void KeepMember(MemberInfo m)
    {
        if (m == null || !IsStandIn(m.DeclaringType)) return;
        if (m is MethodBase mb0 && !(mb0.IsPublic || mb0.IsFamily || mb0.IsFamilyOrAssembly)) return;
        if (m is FieldInfo f0 && !(f0.IsPublic || f0.IsFamily || f0.IsFamilyOrAssembly)) return;
        if (Members.Add(m)) m_MemberQueue.Enqueue(m);
    }

    public void Close()
    {
        while (m_TypeQueue.Count > 0 || m_MemberQueue.Count > 0)
        {
            while (m_TypeQueue.Count > 0) ProcessType(m_TypeQueue.Dequeue());
            while (m_MemberQueue.Count > 0) ProcessMember(m_MemberQueue.Dequeue());
        }
    }

    private void ProcessType(Type t)
    {
        string why = "closure of " + Canon.Of(t);
        if (t.IsNested) KeepType(t.DeclaringType, why);
        if (t.BaseType != null) KeepType(t.BaseType, why);
        if (t.IsGenericTypeDefinition)
        {
            foreach (var gp in t.GetGenericArguments()) KeepType(gp, why);
        }
        if (t.IsEnum) return;
        if (IsDelegate(t))
        {
            var invoke = t.GetMethod("Invoke");
            KeepType(invoke.ReturnType, why);
            foreach (var p in invoke.GetParameters()) KeepType(p.ParameterType, why);
            return;
        }
        if (t.IsInterface)
        {
            foreach (var i in t.GetInterfaces()) KeepType(i, why);
            foreach (var m in t.GetMembers(Canon.All)) KeepMember(m);
            return;
        }
        // Classes and structs: the interfaces they list, the members those need, a parameterless constructor.
        foreach (var i in Interfaces(t))
        {
            KeepType(i, why);
            foreach (var j in new[] { i }.Concat(i.GetInterfaces()))
            {
                foreach (var m in j.GetMembers(Canon.All)) KeepSignatureTypes(m, why);
            }
        }
        if (!t.IsValueType && !(t.IsAbstract && t.IsSealed))
        {
            var ctor = t.GetConstructors(Canon.All).FirstOrDefault(c => c.GetParameters().Length == 0 && !c.IsStatic);
            if (ctor != null) KeepMember(ctor);
        }
        if (!t.IsAbstract && !t.IsValueType)
        {
            foreach (var m in AbstractFromOutside(t)) KeepSignatureTypes(m, why);
        }
        foreach (var name in HandWritten.TryGetValue(Canon.Of(t), out var names) ? names : new HashSet<string>())
        {
            foreach (var m in t.GetMember(name, Canon.All)) KeepMember(m);
        }
    }

    private void KeepSignatureTypes(MemberInfo m, string why)
    {
        switch (m)
        {
            case MethodBase mb:
                if (mb is MethodInfo mi) KeepType(mi.ReturnType, why);
                foreach (var p in mb.GetParameters()) KeepType(p.ParameterType, why);
                break;
            case PropertyInfo p:
                KeepType(p.PropertyType, why);
                break;
            case EventInfo e:
                KeepType(e.EventHandlerType, why);
                break;
            case FieldInfo f:
                KeepType(f.FieldType, why);
                break;
        }
    }

    private void ProcessMember(MemberInfo m)
    {
        string why = "signature of " + Canon.Of(m.DeclaringType) + "." + m.Name;
        KeepType(m.DeclaringType, why);
        KeepSignatureTypes(m, why);
        switch (m)
        {
            case MethodBase mb:
                if (mb.IsGenericMethodDefinition)
                {
                    foreach (var gp in mb.GetGenericArguments()) KeepType(gp, why);
                }
                if (mb is MethodInfo mi)
                {
                    if (mi.IsSpecialName)
                    {
                        foreach (var p in m.DeclaringType.GetProperties(Canon.All))
                        {
                            if (p.GetMethod == mi || p.SetMethod == mi) KeepMember(p);
                        }
                        foreach (var e in m.DeclaringType.GetEvents(Canon.All))
                        {
                            if (e.AddMethod == mi || e.RemoveMethod == mi) KeepMember(e);
                        }
                        string partner = mi.Name switch
                        {
                            "op_Equality" => "op_Inequality", "op_Inequality" => "op_Equality",
                            "op_LessThan" => "op_GreaterThan", "op_GreaterThan" => "op_LessThan",
                            "op_LessThanOrEqual" => "op_GreaterThanOrEqual", "op_GreaterThanOrEqual" => "op_LessThanOrEqual",
                            _ => null
                        };
                        if (partner != null)
                        {
                            foreach (var o in m.DeclaringType.GetMethods(Canon.All).Where(x => x.Name == partner)) KeepMember(o);
                        }
                    }
                    if (AttachedField(mi) is FieldInfo attached) KeepMember(attached);
                    KeepMember(OverrideRoot(mi));
                }
                else if (mb is ConstructorInfo ci)
                {
                    // Constructor arguments are stored in the properties of the same name.
                    foreach (var p in ci.GetParameters())
                    {
                        var prop = FindProperty(ci.DeclaringType, p.Name);
                        if (prop != null && prop.PropertyType == p.ParameterType) KeepMember(prop);
                    }
                }
                break;
            case PropertyInfo p:
                foreach (var acc in new[] { p.GetMethod, p.SetMethod })
                {
                    if (acc == null) continue;
                    KeepMember(acc);
                    foreach (var ip in p.GetIndexParameters()) KeepType(ip.ParameterType, why);
                }
                var dp = DependencyField(p.DeclaringType, p.Name);
                if (dp != null) KeepMember(dp);
                break;
            case EventInfo e:
                KeepMember(e.AddMethod);
                KeepMember(e.RemoveMethod);
                break;
            case FieldInfo f:
                if (f.IsStatic && f.FieldType.FullName == "System.Windows.DependencyPropertyKey")
                {
                    // A read-only dependency property: its public field reads the key's property.
                    var pub = m.DeclaringType.GetField(f.Name.Substring(0, f.Name.Length - 3), Canon.All);
                    if (pub != null) KeepMember(pub);
                }
                break;
        }
    }

    public MethodInfo OverrideRoot(MethodInfo mi)
    {
        if (!mi.IsVirtual || (mi.Attributes & MethodAttributes.NewSlot) != 0 || mi.DeclaringType.IsInterface) return null;
        MethodInfo root;
        try { root = mi.GetBaseDefinition(); }
        catch (Exception) { return null; }
        return root == null || root.Equals(mi) ? null : root;
    }

    public static PropertyInfo FindProperty(Type t, string name)
    {
        for (var c = t; c != null; c = c.BaseType)
        {
            var p = c.GetProperties(Canon.All).FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase) && x.GetIndexParameters().Length == 0);
            if (p != null) return p;
        }
        return null;
    }

    /// <summary>The DependencyProperty field behind a static GetX(d) / SetX(d, value) pair (an attached property).</summary>
    public static FieldInfo AttachedField(MethodInfo m)
    {
        if (!m.IsStatic || m.Name.Length <= 3) return null;
        int count = m.GetParameters().Length;
        if (!(m.Name.StartsWith("Get") && count == 1 && m.ReturnType.FullName != "System.Void" || m.Name.StartsWith("Set") && count == 2)) return null;
        var f = m.DeclaringType.GetField(m.Name.Substring(3) + "Property", Canon.All);
        return f != null && f.IsStatic && f.FieldType.FullName == "System.Windows.DependencyProperty" ? f : null;
    }

    public static bool IsDelegate(Type t) => t.BaseType != null && t.BaseType.FullName == "System.MulticastDelegate";

    public static bool DerivesFrom(Type t, string fullName)
    {
        for (var c = t; c != null; c = c.BaseType)
        {
            if (c.FullName == fullName) return true;
        }
        return false;
    }

    /// <summary>The static DependencyProperty field that backs a CLR property of a DependencyObject type.</summary>
    public static FieldInfo DependencyField(Type t, string propertyName)
    {
        if (!DerivesFrom(t, "System.Windows.DependencyObject")) return null;
        var f = t.GetField(propertyName + "Property", Canon.All);
        return f != null && f.IsStatic && f.FieldType.FullName == "System.Windows.DependencyProperty" ? f : null;
    }

    /// <summary>The interfaces a stand-in class or struct lists: its own (not its base's), if kept or from the BCL.</summary>
    public IEnumerable<Type> Interfaces(Type t)
    {
        var inherited = t.BaseType != null ? new HashSet<Type>(t.BaseType.GetInterfaces()) : new HashSet<Type>();
        foreach (var i in t.GetInterfaces())
        {
            if (inherited.Contains(i)) continue;
            if (!(i.IsPublic || i.IsNestedPublic)) continue;
            var def = i.IsConstructedGenericType ? i.GetGenericTypeDefinition() : i;
            string asm = def.Assembly.GetName().Name;
            if (IsStandIn(def) ? Types.Contains(def) : asm is "mscorlib" or "System" or "System.Core")
            {
                yield return i;
            }
        }
    }

    /// <summary>Abstract methods of non stand-in ancestors that no class of the chain up to <paramref name="t"/> overrides.</summary>
    public IEnumerable<MethodInfo> AbstractFromOutside(Type t)
    {
        var overridden = new HashSet<string>();
        var result = new List<MethodInfo>();
        for (var c = t; c != null; c = c.BaseType)
        {
            foreach (var m in c.GetMethods(Canon.All))
            {
                if (m.IsAbstract)
                {
                    if (!IsStandIn(c) && !overridden.Contains(Canon.Key(m)) && (m.IsPublic || m.IsFamily || m.IsFamilyOrAssembly)) result.Add(m);
                }
                else if (m.IsVirtual)
                {
                    overridden.Add(Canon.Key(m));
                }
            }
        }
        return result;
    }

    public MemberInfo FindMember(Type t, string key, bool isField)
    {
        var visited = new HashSet<Type>();
        var todo = new Queue<Type>();
        todo.Enqueue(t);
        while (todo.Count > 0)
        {
            var c = todo.Dequeue();
            if (c == null || !visited.Add(c)) continue;
            foreach (var m in c.GetMembers(Canon.All))
            {
                if (isField ? m is FieldInfo : m is MethodBase)
                {
                    if (Canon.Key(m) == key) return m;
                }
            }
            todo.Enqueue(c.BaseType);
            if (c.IsInterface) foreach (var i in c.GetInterfaces()) todo.Enqueue(i);
        }
        return null;
    }
}
