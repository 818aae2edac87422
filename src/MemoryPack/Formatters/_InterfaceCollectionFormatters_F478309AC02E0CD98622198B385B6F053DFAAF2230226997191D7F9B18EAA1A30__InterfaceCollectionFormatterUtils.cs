/*
 * Wraps a native class from MemoryPack.Core.dll so that managed code can call its static generic
 * methods through the IL2CPP runtime. The static constructor finds the native class, runs its
 * initializer, and stores four open generic method handles, which it looks up by metadata token.
 * Each nested store class turns one of those handles into a concrete instantiation for its type
 * arguments and caches the resulting pointer. ReadList uses its store to call the native method
 * with a reader and wraps the returned native list as a managed proxy. The store initializers read
 * handles from the outer class, so its static constructor always runs before they do.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Il2CppInterop.Common;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;

namespace MemoryPack.Formatters;

[ObfuscatedName("MemoryPack.Formatters.<InterfaceCollectionFormatters>F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils")]
public abstract class _InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils : Il2CppSystem.Object
{
    /// <summary>
    /// The class pointer must be stored first, because class init and every token lookup below take
    /// it as input.
    /// </summary>
    static _InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils()
    {
        // The lookup is by assembly file, namespace and native class name, and the native name
        // contains angle brackets that the managed class name cannot.
        Il2CppClassPointerStore<_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils>.NativeClassPtr = IL2CPP.GetIl2CppClass("MemoryPack.Core.dll", "MemoryPack.Formatters", "<InterfaceCollectionFormatters>F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils");
        // Runs the native class's static initializer so that the methods resolved below find their
        // static state ready.
        IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils>.NativeClassPtr);
        // Token lookups return the generic method definitions, not callable instantiations; the
        // store classes below close them over concrete type arguments.
        _InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils.NativeMethodInfoPtr_TrySerializeOptimized_Public_Static_Boolean_byref_MemoryPackWriter_1_TBufferWriter_byref_TCollection_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils>.NativeClassPtr, 100663932);
        _InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils.NativeMethodInfoPtr_SerializeCollection_Public_Static_Void_byref_MemoryPackWriter_1_TBufferWriter_byref_TCollection_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils>.NativeClassPtr, 100663933);
        _InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils.NativeMethodInfoPtr_SerializeReadOnlyCollection_Public_Static_Void_byref_MemoryPackWriter_1_TBufferWriter_byref_TCollection_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils>.NativeClassPtr, 100663934);
        _InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils.NativeMethodInfoPtr_ReadList_Public_Static_List_1_T_byref_MemoryPackReader_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils>.NativeClassPtr, 100663935);
    }

    /// <summary>
    /// Calls the native ReadList for element type T and returns a managed proxy for the native list
    /// it builds, or null when the native call returns a null pointer.
    /// </summary>
    [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 1339292, XrefRangeEnd = 1339295, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
    [CallerCount(0)]
    public static unsafe Il2CppSystem.Collections.Generic.List<T> ReadList<T>(ref MemoryPackReader reader)
    {
        // Out slot for a native exception object; it stays zero unless the invoked method throws.
        IntPtr exception = default;
        // il2cpp_runtime_invoke takes an array of pointers to arguments, and the single slot holds
        // the reader.
        void** args = stackalloc void*[1];
        // Unboxing yields a pointer to the reader's data inside its native object, which is the
        // form a by-ref parameter expects, so changes the native method makes to the reader land
        // in that object.
        args[0] = (void*)IL2CPP.il2cpp_object_unbox(IL2CPP.Il2CppObjectBaseToPtrNotNull(reader));
        // The instance argument is zero because the method is static; the first access to the
        // store for a given T builds and caches that instantiation.
        IntPtr list = IL2CPP.il2cpp_runtime_invoke(MethodInfoStoreGeneric_ReadList_Public_Static_List_1_T_byref_MemoryPackReader_0<T>.Pointer, IntPtr.Zero, args, ref exception);
        // Raises a native exception as a managed one before the return value is used, since the
        // pointer is not meaningful after a throw.
        Il2CppException.RaiseExceptionIfNecessary(exception);
        Il2CppSystem.Collections.Generic.List<T> result;
        // A null native list stays null rather than being wrapped.
        if (list == IntPtr.Zero)
        {
            result = null;
        }
        else
        {
            // The object pool supplies the managed wrapper for this native pointer.
            result = Il2CppObjectPool.Get<Il2CppSystem.Collections.Generic.List<T>>(list);
        }
        return result;
    }

    /// <summary>
    /// Open generic method handle set by the static constructor; its store class reads it to build
    /// instantiations for concrete writer, collection and element types.
    /// </summary>
    private static readonly IntPtr NativeMethodInfoPtr_TrySerializeOptimized_Public_Static_Boolean_byref_MemoryPackWriter_1_TBufferWriter_byref_TCollection_0;

    private static readonly IntPtr NativeMethodInfoPtr_SerializeCollection_Public_Static_Void_byref_MemoryPackWriter_1_TBufferWriter_byref_TCollection_0;

    private static readonly IntPtr NativeMethodInfoPtr_SerializeReadOnlyCollection_Public_Static_Void_byref_MemoryPackWriter_1_TBufferWriter_byref_TCollection_0;

    /// <summary>
    /// Open generic handle for ReadList, closed over T by its store class on first use.
    /// </summary>
    private static readonly IntPtr NativeMethodInfoPtr_ReadList_Public_Static_List_1_T_byref_MemoryPackReader_0;

    /// <summary>
    /// Wraps an existing native object at the given pointer; the class is abstract, so only derived
    /// types call this.
    /// </summary>
    public _InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils(IntPtr pointer) : base(pointer)
    {
    }

    /// <summary>
    /// A static field initializer on a generic class runs once per distinct set of type arguments,
    /// so each instantiation is resolved once and then reused.
    /// </summary>
    private sealed class MethodInfoStoreGeneric_TrySerializeOptimized_Public_Static_Boolean_byref_MemoryPackWriter_1_TBufferWriter_byref_TCollection_0<TBufferWriter, TCollection, TElement>
    {
        /// <summary>
        /// Goes from the method handle to a reflection MethodInfo, closes it with
        /// MakeGenericMethod, then converts it back to a native method pointer; the type arguments
        /// must follow the native method's generic parameter order.
        /// </summary>
        internal static IntPtr Pointer = IL2CPP.il2cpp_method_get_from_reflection(IL2CPP.Il2CppObjectBaseToPtrNotNull(new Il2CppSystem.Reflection.MethodInfo(IL2CPP.il2cpp_method_get_object(_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils.NativeMethodInfoPtr_TrySerializeOptimized_Public_Static_Boolean_byref_MemoryPackWriter_1_TBufferWriter_byref_TCollection_0, Il2CppClassPointerStore<_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils>.NativeClassPtr)).MakeGenericMethod(new Il2CppReferenceArray<Il2CppSystem.Type>(new Il2CppSystem.Type[]
        {
            Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<TBufferWriter>.NativeClassPtr)),
            Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<TCollection>.NativeClassPtr)),
            Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<TElement>.NativeClassPtr))
        }))));
    }

    /// <summary>
    /// Same caching scheme as above, for the collection serializer with the same three type
    /// arguments in the same order.
    /// </summary>
    private sealed class MethodInfoStoreGeneric_SerializeCollection_Public_Static_Void_byref_MemoryPackWriter_1_TBufferWriter_byref_TCollection_0<TBufferWriter, TCollection, TElement>
    {
        internal static IntPtr Pointer = IL2CPP.il2cpp_method_get_from_reflection(IL2CPP.Il2CppObjectBaseToPtrNotNull(new Il2CppSystem.Reflection.MethodInfo(IL2CPP.il2cpp_method_get_object(_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils.NativeMethodInfoPtr_SerializeCollection_Public_Static_Void_byref_MemoryPackWriter_1_TBufferWriter_byref_TCollection_0, Il2CppClassPointerStore<_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils>.NativeClassPtr)).MakeGenericMethod(new Il2CppReferenceArray<Il2CppSystem.Type>(new Il2CppSystem.Type[]
        {
            Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<TBufferWriter>.NativeClassPtr)),
            Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<TCollection>.NativeClassPtr)),
            Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<TElement>.NativeClassPtr))
        }))));
    }

    /// <summary>
    /// Same caching scheme, for the read-only collection serializer.
    /// </summary>
    private sealed class MethodInfoStoreGeneric_SerializeReadOnlyCollection_Public_Static_Void_byref_MemoryPackWriter_1_TBufferWriter_byref_TCollection_0<TBufferWriter, TCollection, TElement>
    {
        internal static IntPtr Pointer = IL2CPP.il2cpp_method_get_from_reflection(IL2CPP.Il2CppObjectBaseToPtrNotNull(new Il2CppSystem.Reflection.MethodInfo(IL2CPP.il2cpp_method_get_object(_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils.NativeMethodInfoPtr_SerializeReadOnlyCollection_Public_Static_Void_byref_MemoryPackWriter_1_TBufferWriter_byref_TCollection_0, Il2CppClassPointerStore<_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils>.NativeClassPtr)).MakeGenericMethod(new Il2CppReferenceArray<Il2CppSystem.Type>(new Il2CppSystem.Type[]
        {
            Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<TBufferWriter>.NativeClassPtr)),
            Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<TCollection>.NativeClassPtr)),
            Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<TElement>.NativeClassPtr))
        }))));
    }

    /// <summary>
    /// Store for ReadList, which takes only the element type, so each distinct T is resolved once.
    /// </summary>
    private sealed class MethodInfoStoreGeneric_ReadList_Public_Static_List_1_T_byref_MemoryPackReader_0<T>
    {
        /// <summary>
        /// A type with no registered native class pointer cannot yield a valid type here, so T must
        /// be a type known to the IL2CPP runtime.
        /// </summary>
        internal static IntPtr Pointer = IL2CPP.il2cpp_method_get_from_reflection(IL2CPP.Il2CppObjectBaseToPtrNotNull(new Il2CppSystem.Reflection.MethodInfo(IL2CPP.il2cpp_method_get_object(_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils.NativeMethodInfoPtr_ReadList_Public_Static_List_1_T_byref_MemoryPackReader_0, Il2CppClassPointerStore<_InterfaceCollectionFormatters_F478309AC02E0CD98622198B385B6F053DFAAF2230226997191D7F9B18EAA1A30__InterfaceCollectionFormatterUtils>.NativeClassPtr)).MakeGenericMethod(new Il2CppReferenceArray<Il2CppSystem.Type>(new Il2CppSystem.Type[]
        {
            Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<T>.NativeClassPtr))
        }))));
    }
}
