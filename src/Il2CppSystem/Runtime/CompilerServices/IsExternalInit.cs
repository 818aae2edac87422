/*
 * Wraps the native IsExternalInit type from MemoryPack.Core.dll, which derives from the plain
 * object base rather than Attribute. The static constructor looks up and initializes the class and
 * caches the parameterless constructor's handle. New instances are allocated natively and passed
 * to that constructor. The pointer constructor adopts an existing native object without running
 * any native code.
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
    public sealed class IsExternalInit : Il2CppSystem.Object
    {
        /// <summary>
        /// Handle of the native parameterless constructor, read by every managed construction.
        /// </summary>
        private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_0;

        static IsExternalInit()
        {
            Il2CppClassPointerStore<IsExternalInit>.NativeClassPtr = IL2CPP.GetIl2CppClass("MemoryPack.Core.dll", "System.Runtime.CompilerServices", "IsExternalInit");
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<IsExternalInit>.NativeClassPtr);
            NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<IsExternalInit>.NativeClassPtr, 100663304);
        }

        [CallerCount(5422)]
        [CachedScanResults(RefRangeStart = 2240, RefRangeEnd = 7662, XrefRangeStart = 2240, XrefRangeEnd = 7662, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
        public unsafe IsExternalInit() : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<IsExternalInit>.NativeClassPtr))
        {
            nint exception = default;
            // The object pointer comes from the NotNull conversion, which is valid because the
            // chained allocation has already bound this wrapper.
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, ref exception);
            // Turns a native exception reported by the call into a managed throw.
            Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        /// <summary>
        /// Binds the wrapper to an existing native object; the parameterless constructor reaches
        /// this through its chained call after allocating.
        /// </summary>
        public IsExternalInit(nint pointer) : base(pointer)
        {
        }
    }
}
