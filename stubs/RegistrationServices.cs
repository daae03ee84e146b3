/*
 * Stand-in for System.Runtime.InteropServices.RegistrationServices, compiled into RegUtil off
 * Windows: there is no COM here and Mono's RegistrationServices is not implemented. It records
 * the types COM would see under HKEY_CLASSES_ROOT through Microsoft.Win32.Registry, which Mono
 * keeps in files (/etc/mono/registry as root, else ~/.mono/registry).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace RegUtil
{
    class RegistrationServices
    {
        public bool RegisterAssembly(Assembly assembly, AssemblyRegistrationFlags flags)
        {
            bool registered = false;
            foreach (Type type in ComTypes(assembly))
            {
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(Marshal.GenerateProgIdForType(type)))
                {
                    key.SetValue("Class", type.FullName);
                    key.SetValue("Assembly", assembly.FullName);
                    if ((flags & AssemblyRegistrationFlags.SetCodeBase) != 0)
                        key.SetValue("CodeBase", assembly.CodeBase);
                }
                registered = true;
            }
            return registered;
        }

        public bool UnregisterAssembly(Assembly assembly)
        {
            bool any = false;
            foreach (Type type in ComTypes(assembly))
            {
                Registry.ClassesRoot.DeleteSubKeyTree(Marshal.GenerateProgIdForType(type), false);
                any = true;
            }
            return any;
        }

        // Public classes that COM can create and public value types, unless marked ComVisible(false).
        static IEnumerable<Type> ComTypes(Assembly assembly)
        {
            return assembly.GetExportedTypes().Where(type =>
                (type.IsValueType || (type.IsClass && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null))
                && (type.GetCustomAttribute<ComVisibleAttribute>() ?? assembly.GetCustomAttribute<ComVisibleAttribute>())?.Value != false);
        }
    }
}
