// Stand-in for Windows' COM registration, which Mono does not implement: compiled into the program
// only off Windows, in place of mscorlib's class. It writes the classes' keys into Mono's own registry.
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace System.Runtime.InteropServices
{
    internal class RegistrationServices
    {
        public bool RegisterAssembly(Assembly assembly, AssemblyRegistrationFlags flags)
        {
            var types = com_types(assembly);
            foreach (var type in types)
            {
                var clsid = type.GUID.ToString("B").ToUpperInvariant();
                using (var key = Registry.ClassesRoot.CreateSubKey(Marshal.GenerateProgIdForType(type) + @"\CLSID"))
                    key.SetValue("", clsid);
                // Unlike the framework's RegisterAssembly, this stub writes no default value
                // naming mscoree.dll and no ThreadingModel under InprocServer32. It writes only
                // the Class and Assembly values and an optional CodeBase.
                using (var key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + clsid + @"\InprocServer32"))
                {
                    key.SetValue("Class", type.FullName);
                    key.SetValue("Assembly", assembly.FullName);
                    if ((flags & AssemblyRegistrationFlags.SetCodeBase) != 0)
                        key.SetValue("CodeBase", assembly.CodeBase);
                }
            }
            return types.Length > 0;
        }


        public bool UnregisterAssembly(Assembly assembly)
        {
            var types = com_types(assembly);
            foreach (var type in types)
            {
                Registry.ClassesRoot.DeleteSubKeyTree(Marshal.GenerateProgIdForType(type), false);
                Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + type.GUID.ToString("B").ToUpperInvariant(), false);
            }
            return types.Length > 0;
        }


        static Type[] com_types(Assembly assembly)
        {
            var assembly_visible = assembly.GetCustomAttribute<ComVisibleAttribute>();
            return assembly.GetExportedTypes()
                .Where(t => t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Where(t => (t.GetCustomAttribute<ComVisibleAttribute>(false) ?? assembly_visible)?.Value != false)
                .ToArray();
        }
    }
}
