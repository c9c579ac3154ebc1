using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

namespace DelegateBinding
{
    internal class DelegateBinder
    {
        internal static object TargetModule;

        internal static void BindDelegateFields(int typemdt)
        {
            Type type = DelegateBinder.ResolveModuleType(DelegateBinder.TargetModule, 33554432 + typemdt);
            System.Reflection.FieldInfo[] fields = type.GetFields();
            for (int i = 0; i < fields.Length; i++)
            {
                System.Reflection.FieldInfo fieldInfo = fields[i];
                System.Reflection.MethodInfo methodInfo = (System.Reflection.MethodInfo)DelegateBinder.ResolveModuleMethod(DelegateBinder.TargetModule, DelegateBinder.GetMetadataToken(fieldInfo) + 100663296);
                DelegateBinder.SetFieldValue(fieldInfo, null, (MulticastDelegate)DelegateBinder.CreateDelegate(type, methodInfo));
            }
        }

        internal static Type ResolveModuleType(object obj, int typemdt)
        {
            return ((System.Reflection.Module)obj).ResolveType(typemdt);
        }

        internal static int GetMetadataToken(object obj)
        {
            return ((System.Reflection.MemberInfo)obj).MetadataToken;
        }

        internal static object ResolveModuleMethod(object obj, int typemdt)
        {
            return ((System.Reflection.Module)obj).ResolveMethod(typemdt);
        }

        internal static object CreateDelegate(Type obj, object obj2)
        {
            return Delegate.CreateDelegate(obj, (System.Reflection.MethodInfo)obj2);
        }

        internal static void SetFieldValue(object obj, object obj2, object obj3)
        {
            ((System.Reflection.FieldInfo)obj).SetValue(obj2, obj3);
        }

        internal static object GetManifestModule(object obj)
        {
            return ((System.Reflection.Assembly)obj).ManifestModule;
        }

        static DelegateBinder()
        {
            DelegateBinder.TargetModule = DelegateBinder.GetManifestModule(typeof(DelegateBinder).Assembly);
        }

        internal delegate void ValueSetter(object obj);
    }
}
