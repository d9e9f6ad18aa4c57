// Generator of the WPF run-time stand-ins for Mono (stubs/Wpf).
//
// Mono has no PresentationFramework / PresentationCore (nor the other WPF assemblies), so under Mono any method whose
// IL touches a WPF type fails. This program scans the program's built assemblies (every */bin/Debug/net48/*.dll under
// the repository root, the tests' output included) for the types, members, attribute properties and overrides they take
// from the WPF assemblies, resolves them in the net48 reference assemblies, takes the closure (base types, interfaces,
// signature types, whole enums, whole interfaces) and writes stubs/Wpf/<Assembly>/Generated.cs and its csproj.
// Members written by hand in stubs/Wpf/<Assembly>/*.cs are announced there by a line
//     // hand-written: <Type full name> <member name>
// and are kept but not generated. It also checks the program's WindowsBase / System.Xaml uses against Mono's
// assemblies and writes what Mono lacks to stubs/Wpf/MonoGaps.txt.
//
// Run (from the repository root, after building the program):  dotnet run --project stubs/Wpf/Generator
// Optional arguments: [repository root] [net48 reference assemblies folder] [Mono 4.5 folder] [--also=<folder of more assemblies to scan>]
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Text;
using System.Text.RegularExpressions;

namespace WpfStandInGenerator;

static class Program
{
    /// <summary>The WPF assemblies Mono lacks: each one the program uses gets a stand-in.</summary>
    static readonly string[] s_WpfAssemblies =
    {
        "PresentationCore", "PresentationFramework", "PresentationFramework.Aero", "PresentationFramework.Aero2",
        "PresentationFramework.AeroLite", "PresentationFramework.Classic", "PresentationFramework.Luna",
        "PresentationFramework.Royale", "PresentationUI", "ReachFramework", "System.Printing",
        "System.Windows.Controls.Ribbon", "System.Windows.Input.Manipulations", "System.Windows.Presentation",
        "UIAutomationClient", "UIAutomationClientsideProviders", "UIAutomationProvider", "UIAutomationTypes",
        "WindowsFormsIntegration",
        // Mono has a WindowsBase, but without members the program calls (Dispatcher.Invoke(Action), SetCurrentValue) and
        // with others that only throw NotImplementedException (Dispatcher.BeginInvoke(Delegate, object[]), Freeze); a
        // WindowsBase.dll beside the program is loaded before Mono's own, so it gets a stand-in too.
        "WindowsBase"
    };

    /// <summary>WPF assemblies Mono has: the program's uses are checked against Mono's copies.</summary>
    static readonly string[] s_CheckedAssemblies = { "WindowsBase", "System.Xaml" };

    static int Main(string[] args)
    {
        var also = args.Where(a => a.StartsWith("--also=")).Select(a => Path.GetFullPath(a.Substring("--also=".Length))).ToList();
        args = args.Where(a => !a.StartsWith("--also=")).ToArray();
        string root = args.Length > 0 ? Path.GetFullPath(args[0]) : FindRoot();
        string refDir = args.Length > 1 ? args[1] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
            ".nuget/packages/microsoft.netframework.referenceassemblies.net48/1.0.3/build/.NETFramework/v4.8");
        string monoDir = args.Length > 2 ? args[2] : "/usr/lib/mono/4.5";
        string wpfDir = Path.Combine(root, "stubs", "Wpf");
        var standIns = new HashSet<string>(s_WpfAssemblies);
        var interest = new HashSet<string>(s_WpfAssemblies.Concat(s_CheckedAssemblies));

        var files = Directory.EnumerateFiles(root, "*.*", SearchOption.AllDirectories)
            .Where(f => f.EndsWith(".dll", StringComparison.Ordinal) || f.EndsWith(".exe", StringComparison.Ordinal))
            .Where(f => f.Replace('\\', '/').Contains("/bin/Debug/net48/") && !f.Replace('\\', '/').StartsWith(wpfDir.Replace('\\', '/') + "/"))
            .Concat(also.SelectMany(d => Directory.GetFiles(d, "*.dll")))
            .OrderBy(f => f, StringComparer.Ordinal)
            .ToList();
        var uses = Scanner.Scan(files, standIns, interest);
        Console.WriteLine("Scanned " + uses.ScannedFiles.Count + " assemblies using WPF: " + string.Join(", ", uses.ScannedFiles.Select(Path.GetFileName).Distinct()));

        var refPaths = Directory.GetFiles(refDir, "*.dll").Concat(Directory.GetFiles(Path.Combine(refDir, "Facades"), "*.dll")).ToList();
        using var context = new MetadataLoadContext(new PathAssemblyResolver(refPaths), "mscorlib");
        var handWritten = ReadHandWritten(wpfDir);
        var model = new Model(context, standIns, handWritten);
        Scanner.EnumUnderlying = name => EnumUnderlying(model, interest, name);

        foreach (var (asm, name) in uses.Types.Where(u => standIns.Contains(u.Assembly)).OrderBy(u => u.Type, StringComparer.Ordinal))
        {
            var t = model.Resolve(asm, name);
            if (t == null) model.Unresolved.Add("type " + asm + " " + name);
            else model.KeepType(t, "used by " + uses.TypeUsedBy[(asm, name)]);
        }
        foreach (var use in uses.Members.Where(u => standIns.Contains(u.Assembly)).OrderBy(u => u.Type + " " + u.Key, StringComparer.Ordinal))
        {
            var t = model.Resolve(use.Assembly, use.Type);
            var m = t == null ? null : model.FindMember(t, use.Key, use.IsField);
            if (m == null) model.Unresolved.Add("member " + use.Assembly + " " + use.Type + " " + use.Key);
            else model.KeepMember(m);
        }
        foreach (var (asm, name, member) in uses.AttributeNamedArguments.Where(u => standIns.Contains(u.Assembly)))
        {
            var t = model.Resolve(asm, name);
            if (t == null) continue;
            model.KeepMember((MemberInfo)Model.FindProperty(t, member) ?? t.GetField(member));
        }
        foreach (var use in uses.Overrides.Where(u => standIns.Contains(u.Assembly)))
        {
            var t = model.Resolve(use.Assembly, use.Type);
            if (t != null && model.FindMember(t, use.Key, false) is MethodInfo m && m.IsVirtual) model.KeepMember(m);
        }
        foreach (var (typeName, _) in handWritten)
        {
            var t = standIns.Select(a => model.Resolve(a, typeName)).FirstOrDefault(x => x != null);
            if (t == null) model.Unresolved.Add("hand-written type " + typeName);
            else model.KeepType(t, "hand-written");
        }
        model.Close();

        var emitter = new Emitter(model);
        var produced = model.Types.Select(t => t.Assembly.GetName().Name).Distinct().OrderBy(a => a, StringComparer.Ordinal).ToList();
        foreach (string asm in produced)
        {
            string dir = Path.Combine(wpfDir, asm);
            Directory.CreateDirectory(dir);
            string header = "// Run-time stand-in for WPF's " + asm + " under Mono (no rendering): generated by stubs/Wpf/Generator from the members the program references.\n"
                + "// Do not edit: run `dotnet run --project stubs/Wpf/Generator` after building the program; hand-written members go in the other files here.\n";
            File.WriteAllText(Path.Combine(dir, "Generated.cs"), emitter.Write(asm, header, produced.Where(a => a != asm)));
            // Only the stand-ins whose types this one's code names (the real ReachFramework and System.Printing
            // reference each other, which projects can't).
            string code = File.ReadAllText(Path.Combine(dir, "Generated.cs"))
                + string.Concat(Directory.GetFiles(dir, "*.cs").Where(f => !f.EndsWith("Generated.cs", StringComparison.Ordinal)).Select(File.ReadAllText));
            var deps = context.LoadFromAssemblyName(asm).GetReferencedAssemblies().Select(r => r.Name).Where(n => produced.Contains(n) && n != asm)
                .Where(n => n == "WindowsBase" || model.Types.Any(t => t.Assembly.GetName().Name == n && code.Contains(t.FullName.Split('`')[0])))
                .OrderBy(n => n, StringComparer.Ordinal).ToList();
            File.WriteAllText(Path.Combine(dir, asm + ".csproj"), Project(asm, deps));
            Console.WriteLine(asm + ": " + model.Types.Count(t => t.Assembly.GetName().Name == asm) + " types, " + model.Members.Count(m => m.DeclaringType.Assembly.GetName().Name == asm) + " members");
        }

        var report = new StringBuilder();
        report.Append("# What the program (and the stand-ins) use of WindowsBase / System.Xaml that Mono's copies lack.\n");
        report.Append("# WindowsBase has a stand-in (stubs/Wpf/WindowsBase) that Mono loads instead of its own when it lies beside the\n");
        report.Append("# program; the WindowsBase lines below are what that stand-in covers. System.Xaml lines would need another way.\n");
        report.Append("# Generated by stubs/Wpf/Generator against " + monoDir + ".\n");
        MonoCheck(model, uses, monoDir, s_CheckedAssemblies, report);
        if (model.Unresolved.Count > 0)
        {
            report.Append("\n# Not found in the net48 reference assemblies\n");
            foreach (var u in model.Unresolved.Distinct()) report.Append(u).Append('\n');
        }
        File.WriteAllText(Path.Combine(wpfDir, "MonoGaps.txt"), report.ToString());
        Console.Write(report.ToString());
        return 0;
    }

    static string FindRoot()
    {
        foreach (var start in new[] { Environment.CurrentDirectory, AppContext.BaseDirectory })
        {
            for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "Directory.Build.props")) && Directory.Exists(Path.Combine(d.FullName, "stubs", "Wpf"))) return d.FullName;
            }
        }
        throw new InvalidOperationException("Repository root not found: pass it as the first argument.");
    }

    static Dictionary<string, HashSet<string>> ReadHandWritten(string wpfDir)
    {
        var result = new Dictionary<string, HashSet<string>>();
        var pattern = new Regex(@"//\s*hand-written:\s*(\S+)\s+(\S+)");
        foreach (var dir in Directory.GetDirectories(wpfDir))
        {
            if (Path.GetFileName(dir) == "Generator") continue;
            foreach (var file in Directory.GetFiles(dir, "*.cs").Where(f => Path.GetFileName(f) != "Generated.cs"))
            {
                foreach (Match match in pattern.Matches(File.ReadAllText(file)))
                {
                    if (!result.TryGetValue(match.Groups[1].Value, out var names)) result[match.Groups[1].Value] = names = new HashSet<string>();
                    names.Add(match.Groups[2].Value);
                }
            }
        }
        return result;
    }

    static PrimitiveTypeCode? EnumUnderlying(Model model, IEnumerable<string> assemblies, string name)
    {
        foreach (var asm in assemblies.Concat(new[] { "mscorlib", "System" }))
        {
            Type t = null;
            try { t = model.Load(asm)?.GetType(name, false); }
            catch (Exception) { }
            if (t != null && t.IsEnum)
            {
                return Type.GetTypeCode(Type.GetType(Enum.GetUnderlyingType(t).FullName)) switch
                {
                    TypeCode.Byte => PrimitiveTypeCode.Byte, TypeCode.SByte => PrimitiveTypeCode.SByte,
                    TypeCode.Int16 => PrimitiveTypeCode.Int16, TypeCode.UInt16 => PrimitiveTypeCode.UInt16,
                    TypeCode.UInt32 => PrimitiveTypeCode.UInt32, TypeCode.Int64 => PrimitiveTypeCode.Int64,
                    TypeCode.UInt64 => PrimitiveTypeCode.UInt64, _ => PrimitiveTypeCode.Int32
                };
            }
        }
        return null;
    }

    static string Project(string asm, List<string> deps)
    {
        var sb = new StringBuilder();
        sb.Append("<!-- Run-time stand-in for WPF's " + asm + " under Mono (no rendering): written by stubs/Wpf/Generator. Compiled against\n");
        sb.Append("     the other stand-ins, System.Xaml and System, not against the WPF reference assemblies; unsigned, version 4.0.0.0, so that\n");
        sb.Append("     Mono binds the program's references to it when it lies beside the program. -->\n");
        sb.Append("<Project Sdk=\"Microsoft.NET.Sdk\">\n");
        sb.Append("  <PropertyGroup>\n");
        sb.Append("    <AssemblyName>" + asm + "</AssemblyName>\n");
        sb.Append("    <RootNamespace>System.Windows</RootNamespace>\n");
        sb.Append("    <UseWPF>false</UseWPF>\n");
        sb.Append("    <DisableImplicitFrameworkReferences>true</DisableImplicitFrameworkReferences>\n");
        sb.Append("    <AssemblyVersion>4.0.0.0</AssemblyVersion>\n");
        sb.Append("    <FileVersion>4.0.0.0</FileVersion>\n");
        sb.Append("    <SignAssembly>false</SignAssembly>\n");
        sb.Append("    <IsPackable>false</IsPackable>\n");
        sb.Append("  </PropertyGroup>\n");
        sb.Append("  <ItemGroup>\n");
        foreach (var r in new[] { "mscorlib", "System", "System.Core", "WindowsBase", "System.Xaml" }.Where(r => r != asm && !deps.Contains(r))) sb.Append("    <Reference Include=\"" + r + "\" />\n");
        sb.Append("  </ItemGroup>\n");
        if (deps.Count > 0)
        {
            sb.Append("  <ItemGroup>\n");
            foreach (var d in deps) sb.Append("    <ProjectReference Include=\"../" + d + "/" + d + ".csproj\" />\n");
            sb.Append("  </ItemGroup>\n");
        }
        sb.Append("</Project>\n");
        return sb.ToString();
    }

    // ---------------------------------------------------------------- Mono check

    static void MonoCheck(Model model, ProgramUses uses, string monoDir, string[] checkedAssemblies, StringBuilder report)
    {
        var monoPaths = Directory.GetFiles(monoDir, "*.dll").Concat(Directory.Exists(Path.Combine(monoDir, "Facades")) ? Directory.GetFiles(Path.Combine(monoDir, "Facades"), "*.dll") : Array.Empty<string>()).ToList();
        using var mono = new MetadataLoadContext(new PathAssemblyResolver(monoPaths), "mscorlib");
        var missingTypes = new SortedSet<string>(StringComparer.Ordinal);
        var missingMembers = new SortedSet<string>(StringComparer.Ordinal);
        var throwing = new SortedSet<string>(StringComparer.Ordinal);
        var readers = new Dictionary<string, (PEReader, MetadataReader)>();

        Type MonoType(string asm, string name)
        {
            try { return mono.LoadFromAssemblyName(asm).GetType(name, false); }
            catch (Exception) { return null; }
        }

        var typeUses = uses.Types.Where(u => checkedAssemblies.Contains(u.Assembly)).Select(u => (u.Assembly, u.Type, "program (" + uses.TypeUsedBy[u] + ")")).ToList();
        typeUses.AddRange(model.Outside.Where(t => checkedAssemblies.Contains(t.Assembly.GetName().Name)).Select(t => (t.Assembly.GetName().Name, Canon.Of(t), "stand-ins")));
        foreach (var (asm, name, by) in typeUses)
        {
            if (MonoType(asm, name) == null) missingTypes.Add(asm + " " + name + "    [used by " + by + "]");
        }

        var memberUses = uses.Members.Where(u => checkedAssemblies.Contains(u.Assembly)).ToList();
        // What the generated code itself calls.
        memberUses.Add(new Use("WindowsBase", "System.Windows.DependencyProperty", "Register`0(System.String,System.Type,System.Type,System.Windows.PropertyMetadata):System.Windows.DependencyProperty", false, "stand-ins"));
        memberUses.Add(new Use("WindowsBase", "System.Windows.DependencyProperty", "RegisterAttached`0(System.String,System.Type,System.Type,System.Windows.PropertyMetadata):System.Windows.DependencyProperty", false, "stand-ins"));
        memberUses.Add(new Use("WindowsBase", "System.Windows.PropertyMetadata", ".ctor`0(System.Object):System.Void", false, "stand-ins"));
        memberUses.Add(new Use("WindowsBase", "System.Windows.DependencyObject", "GetValue`0(System.Windows.DependencyProperty):System.Object", false, "stand-ins"));
        memberUses.Add(new Use("WindowsBase", "System.Windows.DependencyObject", "SetValue`0(System.Windows.DependencyProperty,System.Object):System.Void", false, "stand-ins"));
        foreach (var use in memberUses)
        {
            var t = MonoType(use.Assembly, use.Type);
            if (t == null) continue;
            var found = FindIn(t, use.Key, use.IsField);
            if (found == null)
            {
                missingMembers.Add(use.Assembly + " " + use.Type + " :: " + use.Key + "    [used by " + use.UsedBy + "]");
            }
            else if (found is MethodBase mb && ThrowsNotImplemented(mb, monoDir, readers))
            {
                throwing.Add(use.Assembly + " " + use.Type + " :: " + use.Key + "    [used by " + use.UsedBy + "]");
            }
        }
        report.Append("\n# Types missing in Mono\n");
        foreach (var s in missingTypes) report.Append(s).Append('\n');
        report.Append("\n# Members missing in Mono\n");
        foreach (var s in missingMembers) report.Append(s).Append('\n');
        report.Append("\n# Members Mono has but whose body only throws NotImplementedException\n");
        foreach (var s in throwing) report.Append(s).Append('\n');
        foreach (var (pe, _) in readers.Values) pe.Dispose();
    }

    static MemberInfo FindIn(Type t, string key, bool isField)
    {
        for (var c = t; c != null; c = c.BaseType)
        {
            foreach (var m in c.GetMembers(Canon.All))
            {
                if ((isField ? m is FieldInfo : m is MethodBase) && Canon.Key(m) == key) return m;
            }
        }
        if (t.IsInterface)
        {
            foreach (var i in t.GetInterfaces())
            {
                var m = FindIn(i, key, isField);
                if (m != null) return m;
            }
        }
        return null;
    }

    /// <summary>Whether Mono's body of the method is just "throw new NotImplementedException()".</summary>
    static bool ThrowsNotImplemented(MethodBase m, string monoDir, Dictionary<string, (PEReader, MetadataReader)> readers)
    {
        string path = m.Module.FullyQualifiedName;
        if (!readers.TryGetValue(path, out var pr))
        {
            var pe = new PEReader(File.OpenRead(path));
            readers[path] = pr = (pe, pe.GetMetadataReader());
        }
        var (peReader, md) = pr;
        var handle = (MethodDefinitionHandle)System.Reflection.Metadata.Ecma335.MetadataTokens.EntityHandle(m.MetadataToken);
        var def = md.GetMethodDefinition(handle);
        if (def.RelativeVirtualAddress == 0) return false;
        var il = peReader.GetMethodBody(def.RelativeVirtualAddress).GetILBytes();
        if (il.Length < 6 || il[0] != 0x73 || il[5] != 0x7A) return false;
        var token = System.Reflection.Metadata.Ecma335.MetadataTokens.EntityHandle(BitConverter.ToInt32(il, 1));
        string typeName = null;
        if (token.Kind == HandleKind.MemberReference)
        {
            var parent = md.GetMemberReference((MemberReferenceHandle)token).Parent;
            if (parent.Kind == HandleKind.TypeReference) typeName = md.GetString(md.GetTypeReference((TypeReferenceHandle)parent).Name);
        }
        else if (token.Kind == HandleKind.MethodDefinition)
        {
            typeName = md.GetString(md.GetTypeDefinition(md.GetMethodDefinition((MethodDefinitionHandle)token).GetDeclaringType()).Name);
        }
        return typeName == "NotImplementedException";
    }
}
