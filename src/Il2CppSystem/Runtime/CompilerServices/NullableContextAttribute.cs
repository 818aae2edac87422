/*
 * Wraps the native NullableContextAttribute so that its single byte Flag field can be read and
 * written in place. The static constructor resolves and initializes the class and caches handles
 * for the field and a constructor. Wrappers are built only from an existing native pointer. The
 * Flag accessors locate the byte from the object address plus the native field offset on each
 * access.
 */
using System;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;

namespace Il2CppSystem.Runtime.CompilerServices
{
    // Namespace: System.Runtime.CompilerServices
    public sealed class NullableContextAttribute : Attribute
    {
        /// <summary>
        /// Field handle used on every Flag access to look up the byte's offset inside the object.
        /// </summary>
        private static readonly nint NativeFieldInfoPtr_Flag;
        private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_Byte_0;

        static NullableContextAttribute()
        {
            Il2CppClassPointerStore<NullableContextAttribute>.NativeClassPtr = IL2CPP.GetIl2CppClass("MemoryPack.Core.dll", "System.Runtime.CompilerServices", "NullableContextAttribute");
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<NullableContextAttribute>.NativeClassPtr);
            NativeFieldInfoPtr_Flag = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<NullableContextAttribute>.NativeClassPtr, "Flag");
            NativeMethodInfoPtr__ctor_Public_Void_Byte_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<NullableContextAttribute>.NativeClassPtr, 100663301);
        }

        /// <summary>
        /// The only way to obtain a wrapper here is to bind it to a native object that already
        /// exists.
        /// </summary>
        public NullableContextAttribute(nint pointer) : base(pointer)
        {
        }
        public unsafe byte Flag
        {
            get
            {
                nint fieldAddress = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_Flag);
                // Reads the byte straight from native memory on each get, so changes made natively
                // are always seen.
                return *(byte*)fieldAddress;
            }
            // Writes the byte in place; no write barrier is needed because the field holds a
            // value, not a reference.
            set
            {
                *(byte*)(IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_Flag)) = value;
            }
        }
    }
}
