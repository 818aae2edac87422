/*
 * Wraps the native EmbeddedAttribute class from MemoryPack.Core.dll so managed code can create and
 * hold its instances. The static constructor resolves the native class, initializes it and caches
 * the parameterless constructor's method handle. The public constructor allocates a native object
 * and then runs that cached constructor on it. The pointer constructor wraps a native object that
 * already exists.
 */
using System;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;

namespace Il2CppMicrosoft.CodeAnalysis
{
    // Namespace: Microsoft.CodeAnalysis
    public sealed class EmbeddedAttribute : Il2CppSystem.Attribute
    {
        /// <summary>
        /// Set once in the static constructor; every parameterless construction invokes the native
        /// method through it.
        /// </summary>
        private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;

        static EmbeddedAttribute()
        {
            Il2CppClassPointerStore<EmbeddedAttribute>.NativeClassPtr = IL2CPP.GetIl2CppClass("MemoryPack.Core.dll", "Microsoft.CodeAnalysis", "EmbeddedAttribute");
            // Runs the native class initializer right after the class pointer is stored, before
            // any instance is allocated from it.
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<EmbeddedAttribute>.NativeClassPtr);
            NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<EmbeddedAttribute>.NativeClassPtr, 100663297);
        }

        [CallerCount(687)]
        [CachedScanResults(RefRangeStart = 1410, RefRangeEnd = 2097, XrefRangeStart = 1410, XrefRangeEnd = 2097, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
        public unsafe EmbeddedAttribute() : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<EmbeddedAttribute>.NativeClassPtr))
        {
            IntPtr exception = default;
            // Passes no arguments; a thrown native exception is reported through the exception
            // slot instead of unwinding.
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, ref exception);
            // A non-zero exception pointer becomes a managed exception here, so a failed native
            // constructor reaches the caller.
            Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        public EmbeddedAttribute(IntPtr pointer) : base(pointer)
        {
        }
    }
}
