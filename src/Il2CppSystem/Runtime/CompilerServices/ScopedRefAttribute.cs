/*
 * Wraps two native attribute classes from MemoryPack.Core.dll. ScopedRefAttribute can be created
 * new: its parameterless constructor allocates a native object and runs the cached native
 * constructor on it, then rethrows any reported exception. RefSafetyRulesAttribute can only wrap
 * an existing native object, and its Version property reads and writes the object's int field in
 * place at the native field offset. Each class resolves its own native class and handles in its
 * static constructor.
 */
using System;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;

namespace Il2CppSystem.Runtime.CompilerServices
{
    // Namespace: System.Runtime.CompilerServices
    public sealed class ScopedRefAttribute : Attribute
    {
        /// <summary>
        /// Handle of the native parameterless constructor, cached once per process.
        /// </summary>
        private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_0;

        static ScopedRefAttribute()
        {
            Il2CppClassPointerStore<ScopedRefAttribute>.NativeClassPtr = IL2CPP.GetIl2CppClass("MemoryPack.Core.dll", "System.Runtime.CompilerServices", "ScopedRefAttribute");
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<ScopedRefAttribute>.NativeClassPtr);
            NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ScopedRefAttribute>.NativeClassPtr, 100663302);
        }

        [CallerCount(687)]
        [CachedScanResults(RefRangeStart = 1410, RefRangeEnd = 2097, XrefRangeStart = 1410, XrefRangeEnd = 2097, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
        public unsafe ScopedRefAttribute() : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<ScopedRefAttribute>.NativeClassPtr))
        {
            nint exception = default;
            // Runs the native constructor on the object just allocated by the chained pointer
            // constructor.
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, ref exception);
            Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        public ScopedRefAttribute(nint pointer) : base(pointer)
        {
        }
    }
    /// <summary>
    /// Wraps the native RefSafetyRulesAttribute; it caches handles for its Version field and an int
    /// constructor, but instances come only from the pointer constructor, and Version is read and
    /// written directly at the field's native offset.
    /// </summary>
    public sealed class RefSafetyRulesAttribute : Attribute
    {
        /// <summary>
        /// Field handle used to find Version's byte offset within each native object.
        /// </summary>
        private static readonly nint NativeFieldInfoPtr_Version;
        private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_Int32_0;

        static RefSafetyRulesAttribute()
        {
            Il2CppClassPointerStore<RefSafetyRulesAttribute>.NativeClassPtr = IL2CPP.GetIl2CppClass("MemoryPack.Core.dll", "System.Runtime.CompilerServices", "RefSafetyRulesAttribute");
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<RefSafetyRulesAttribute>.NativeClassPtr);
            NativeFieldInfoPtr_Version = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<RefSafetyRulesAttribute>.NativeClassPtr, "Version");
            NativeMethodInfoPtr__ctor_Public_Void_Int32_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<RefSafetyRulesAttribute>.NativeClassPtr, 100663303);
        }

        public RefSafetyRulesAttribute(nint pointer) : base(pointer)
        {
        }
        public unsafe int Version
        {
            get
            {
                nint fieldAddress = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_Version);
                // Reads four bytes from the field address as an int; the value is fetched anew on
                // every get.
                return *(int*)fieldAddress;
            }
            // Writes the int in place with no write barrier, since the field holds no object
            // reference.
            set
            {
                *(int*)(IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_Version)) = value;
            }
        }
    }
}
