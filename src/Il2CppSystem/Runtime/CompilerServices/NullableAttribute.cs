/*
 * Wraps the native NullableAttribute so its NullableFlags byte array can be read and written
 * directly in native memory. The static constructor resolves the class and caches handles for the
 * field and for two constructors. The property computes the field's address from the object
 * pointer plus the native field offset. The array constructor passes its argument to the native
 * constructor through a one-slot argument buffer.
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
    public sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// Native field handle whose offset locates NullableFlags inside each object.
        /// </summary>
        private static readonly nint NativeFieldInfoPtr_NullableFlags;
        private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_Byte_0;
        private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_Il2CppStructArray_1_Byte_0;

        static NullableAttribute()
        {
            Il2CppClassPointerStore<NullableAttribute>.NativeClassPtr = IL2CPP.GetIl2CppClass("MemoryPack.Core.dll", "System.Runtime.CompilerServices", "NullableAttribute");
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<NullableAttribute>.NativeClassPtr);
            NativeFieldInfoPtr_NullableFlags = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<NullableAttribute>.NativeClassPtr, "NullableFlags");
            NativeMethodInfoPtr__ctor_Public_Void_Byte_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NullableAttribute>.NativeClassPtr, 100663299);
            NativeMethodInfoPtr__ctor_Public_Void_Il2CppStructArray_1_Byte_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NullableAttribute>.NativeClassPtr, 100663300);
        }

        public unsafe Il2CppStructArray<byte> NullableFlags
        {
            get
            {
                // The address is the object base plus the field offset; with an object at A and an
                // offset of 16, the array pointer is read from A+16.
                nint fieldAddress = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_NullableFlags);
                nint fieldValue = *(nint*)fieldAddress;
                Il2CppStructArray<byte> result;
                // A zero slot means the native field holds no array, so the getter returns null
                // instead of building a wrapper.
                if (fieldValue == 0)
                {
                    result = null;
                }
                else
                {
                    // A non-zero pointer is turned into a managed wrapper of the byte array
                    // through the object pool.
                    result = Il2CppObjectPool.Get<Il2CppStructArray<byte>>(fieldValue);
                }
                return result;
            }
            set
            {
                nint obj = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                // Stores through the GC write barrier because the field holds a reference; the
                // nullable conversion lets a null value clear the field.
                IL2CPP.il2cpp_gc_wbarrier_set_field(obj, obj + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_NullableFlags), IL2CPP.Il2CppObjectBaseToPtr(value));
            }
        }

        [CallerCount(21)]
        [CachedScanResults(RefRangeStart = 2106, RefRangeEnd = 2127, XrefRangeStart = 2106, XrefRangeEnd = 2127, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
        public unsafe NullableAttribute(Il2CppStructArray<byte> b) : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<NullableAttribute>.NativeClassPtr))
        {
            nint exception = default;
            // One slot per native constructor parameter; the array's object pointer goes into it.
            nint* args = stackalloc nint[1];
            // Uses the null-accepting conversion, so a null array is passed to the native
            // constructor as a zero pointer.
            args[0] = IL2CPP.Il2CppObjectBaseToPtr(b);
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_Il2CppStructArray_1_Byte_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)args, ref exception);
            Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        public NullableAttribute(nint pointer) : base(pointer)
        {
        }
    }
}
