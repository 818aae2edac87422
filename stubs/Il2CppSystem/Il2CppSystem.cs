// Replaces the generated Il2CppSystem wrappers of the game's mscorlib (no registry serves them)
// that the first commit's wrappers use, with the members they call.
using System;
using System.Runtime.CompilerServices;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;

namespace Il2CppSystem
{
    // Namespace: System
    public class Object : Il2CppObjectBase
    {
        public Object(IntPtr pointer) : base(pointer)
        {
        }
    }

    // Namespace: System
    public class Attribute : Object
    {
        public Attribute(IntPtr pointer) : base(pointer)
        {
        }
    }

    // Namespace: System
    public class ValueType : Object
    {
        public ValueType(IntPtr pointer) : base(pointer)
        {
        }
    }

    // Namespace: System
    public class Type : Object
    {
        private static readonly IntPtr NativeMethodInfoPtr_internal_from_handle_Internal_Static_Type_IntPtr_0;

        static Type()
        {
            Il2CppClassPointerStore<Type>.NativeClassPtr = IL2CPP.GetIl2CppClass("mscorlib.dll", "System", "Type");
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<Type>.NativeClassPtr);
            NativeMethodInfoPtr_internal_from_handle_Internal_Static_Type_IntPtr_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<Type>.NativeClassPtr, 100663297);
        }

        public Type(IntPtr pointer) : base(pointer)
        {
        }

        public static unsafe Type internal_from_handle(IntPtr handle)
        {
            IntPtr exception = default;
            void** args = stackalloc void*[1];
            args[0] = &handle;
            IntPtr result = IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_internal_from_handle_Internal_Static_Type_IntPtr_0, IntPtr.Zero, args, ref exception);
            Il2CppException.RaiseExceptionIfNecessary(exception);
            return result == IntPtr.Zero ? null : Il2CppObjectPool.Get<Type>(result);
        }
    }
}

namespace Il2CppSystem.Reflection
{
    // Namespace: System.Reflection
    public class MethodInfo : Object
    {
        private static readonly IntPtr NativeMethodInfoPtr_MakeGenericMethod_Public_Virtual_New_MethodInfo_Il2CppReferenceArray_1_Type_0;

        static MethodInfo()
        {
            Il2CppClassPointerStore<MethodInfo>.NativeClassPtr = IL2CPP.GetIl2CppClass("mscorlib.dll", "System.Reflection", "MethodInfo");
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<MethodInfo>.NativeClassPtr);
            NativeMethodInfoPtr_MakeGenericMethod_Public_Virtual_New_MethodInfo_Il2CppReferenceArray_1_Type_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<MethodInfo>.NativeClassPtr, 100663298);
        }

        public MethodInfo(IntPtr pointer) : base(pointer)
        {
        }

        /// <summary>
        /// Closes this generic method definition over the given native types.
        /// </summary>
        public unsafe MethodInfo MakeGenericMethod(Il2CppReferenceArray<Type> typeArguments)
        {
            IntPtr exception = default;
            void** args = stackalloc void*[1];
            args[0] = (void*)IL2CPP.Il2CppObjectBaseToPtr(typeArguments);
            IntPtr result = IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_MakeGenericMethod_Public_Virtual_New_MethodInfo_Il2CppReferenceArray_1_Type_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), args, ref exception);
            Il2CppException.RaiseExceptionIfNecessary(exception);
            return result == IntPtr.Zero ? null : Il2CppObjectPool.Get<MethodInfo>(result);
        }
    }
}

namespace Il2CppSystem.Collections.Generic
{
    // Namespace: System.Collections.Generic
    public class List<T> : Object
    {
        public List(IntPtr pointer) : base(pointer)
        {
        }

        /// <summary>
        /// Reads the native _size field straight from the object's memory, whereas the generated
        /// Il2CppInterop wrapper calls the native get_Count; likewise the indexer below reads
        /// _items directly and throws a managed ArgumentOutOfRangeException, whereas the generated
        /// wrapper calls the native get_Item and surfaces its failure as an Il2CppException.
        /// </summary>
        public unsafe int Count => *(int*)FieldAddress("_size");

        /// <summary>
        /// Reads element index of the native backing array, for a value-type T.
        /// </summary>
        public unsafe T this[int index] => (uint)index < (uint)Count
            ? Unsafe.Read<T>((void*)IL2CPP.il2cpp_array_addr_with_size(*(IntPtr*)FieldAddress("_items"), Unsafe.SizeOf<T>(), (ulong)index))
            : throw new ArgumentOutOfRangeException(nameof(index));

        private IntPtr FieldAddress(string name) => Pointer + (int)IL2CPP.il2cpp_field_get_offset(IL2CPP.GetIl2CppField(IL2CPP.il2cpp_object_get_class(Pointer), name));
    }
}
