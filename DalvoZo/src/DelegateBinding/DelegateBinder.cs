using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace DelegateBinding
{
    
    internal class DelegateBinder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BindDelegates(int typemdt)
        {
            // The resolved type is both the delegate type and the field holder, so its public
            // fields must be static and of that type.
            Type type = ManifestModule.ResolveType(33554432 + typemdt);
            FieldInfo[] fields = type.GetFields();
            foreach (FieldInfo fieldInfo in fields)
            {
                // Each method token is derived from the field's own token, so metadata layout
                // fixes each binding.
                MethodInfo method = (MethodInfo)ManifestModule.ResolveMethod(fieldInfo.MetadataToken + 100663296);
                fieldInfo.SetValue(null, (MulticastDelegate)Delegate.CreateDelegate(type, method));
            }
        }
        internal static Module ManifestModule;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateBinder()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateBinder()
        {
            ManifestModule = typeof(DelegateBinder).Assembly.ManifestModule;
        }

        internal delegate void ValueCallback(object o);
    }

    
}
