/*
 * Provides native method handles for MemoryPack's MemoryMarshalEx generic helpers so that they can
 * be called for a particular element type. The static constructor resolves the class and stores
 * the handles of the two open generic method definitions. For each element type T, a nested store
 * class turns a definition into a closed method handle the first time it is used. This is done by
 * getting the reflection object for the definition, calling MakeGenericMethod with T's runtime
 * type, and converting the result back to a native handle.
 */
using System;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;

namespace MemoryPack.Internal
{
    // Namespace: MemoryPack.Internal
    public abstract class MemoryMarshalEx : Il2CppSystem.Object
    {
        /// <summary>
        /// Handle of the open generic definition; it cannot be invoked until it is closed over a
        /// type in the matching store class.
        /// </summary>
        private static readonly IntPtr NativeMethodInfoPtr_GetArrayDataReference_Public_Static_byref_T_Il2CppArrayBase_1_T_0;
        private static readonly IntPtr NativeMethodInfoPtr_AllocateUninitializedArray_Public_Static_Il2CppArrayBase_1_T_Int32_Boolean_0;

        static MemoryMarshalEx()
        {
            Il2CppClassPointerStore<MemoryMarshalEx>.NativeClassPtr = IL2CPP.GetIl2CppClass("MemoryPack.Core.dll", "MemoryPack.Internal", "MemoryMarshalEx");
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<MemoryMarshalEx>.NativeClassPtr);
            NativeMethodInfoPtr_GetArrayDataReference_Public_Static_byref_T_Il2CppArrayBase_1_T_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<MemoryMarshalEx>.NativeClassPtr, 100663710);
            NativeMethodInfoPtr_AllocateUninitializedArray_Public_Static_Il2CppArrayBase_1_T_Int32_Boolean_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<MemoryMarshalEx>.NativeClassPtr, 100663711);
        }

        /// <summary>
        /// Holds the closed GetArrayDataReference handle for one T; the static initializer runs
        /// once per T, the first time Pointer is read, and needs T's native class pointer to be
        /// registered by then.
        /// </summary>
        private sealed class MethodInfoStoreGeneric_GetArrayDataReference_Public_Static_byref_T_Il2CppArrayBase_1_T_0<T>
        {
            /// <summary>
            /// The chain wraps the definition in a reflection MethodInfo, closes it over T's
            /// runtime type, and converts it back to a native handle for invoke calls.
            /// </summary>
            internal static IntPtr Pointer = IL2CPP.il2cpp_method_get_from_reflection(IL2CPP.Il2CppObjectBaseToPtrNotNull(new Il2CppSystem.Reflection.MethodInfo(IL2CPP.il2cpp_method_get_object(NativeMethodInfoPtr_GetArrayDataReference_Public_Static_byref_T_Il2CppArrayBase_1_T_0, Il2CppClassPointerStore<MemoryMarshalEx>.NativeClassPtr)).MakeGenericMethod(new Il2CppReferenceArray<Il2CppSystem.Type>(new Il2CppSystem.Type[]{Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<T>.NativeClassPtr))}))));
        }
        /// <summary>
        /// Same per-T caching as above, for AllocateUninitializedArray; each distinct T builds and
        /// keeps its own closed handle.
        /// </summary>
        private sealed class MethodInfoStoreGeneric_AllocateUninitializedArray_Public_Static_Il2CppArrayBase_1_T_Int32_Boolean_0<T>
        {
            internal static IntPtr Pointer = IL2CPP.il2cpp_method_get_from_reflection(IL2CPP.Il2CppObjectBaseToPtrNotNull(new Il2CppSystem.Reflection.MethodInfo(IL2CPP.il2cpp_method_get_object(NativeMethodInfoPtr_AllocateUninitializedArray_Public_Static_Il2CppArrayBase_1_T_Int32_Boolean_0, Il2CppClassPointerStore<MemoryMarshalEx>.NativeClassPtr)).MakeGenericMethod(new Il2CppReferenceArray<Il2CppSystem.Type>(new Il2CppSystem.Type[]{Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<T>.NativeClassPtr))}))));
        }
        /// <summary>
        /// The class is abstract, so wrappers exist only for native objects reached through this
        /// pointer constructor from derived types.
        /// </summary>
        public MemoryMarshalEx(IntPtr pointer) : base(pointer)
        {
        }
    }
}
