/*
 * Exposes two static int fields of a native class in MemoryPack.Core.dll as read-only properties.
 * The static constructor finds the class, runs its initializer and looks up both fields by name,
 * and each getter then copies the field's current native value out through its handle.
 */
using Il2CppInterop.Common;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;
using System;
using System.Runtime.CompilerServices;

[ObfuscatedName("<PrivateImplementationDetails>")]
public sealed class _PrivateImplementationDetails_ : Il2CppSystem.Object
{
    /// <summary>
    /// The class pointer must be set before the field lookups, which take it as input.
    /// </summary>
    static _PrivateImplementationDetails_()
    {
        Il2CppClassPointerStore<_PrivateImplementationDetails_>.NativeClassPtr = IL2CPP.GetIl2CppClass("MemoryPack.Core.dll", "", "<PrivateImplementationDetails>");
        // Initializing the class first makes the static fields hold their initialized values when
        // the getters read them.
        IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<_PrivateImplementationDetails_>.NativeClassPtr);
        // Fields are found by their exact native name, so the strings must match the native field
        // names character for character.
        _PrivateImplementationDetails_.NativeFieldInfoPtr_AD95131BC0B799C0B1AF477FB14FCF26A6A9F76079E48BF090ACB7E8367BFD0E = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<_PrivateImplementationDetails_>.NativeClassPtr, "AD95131BC0B799C0B1AF477FB14FCF26A6A9F76079E48BF090ACB7E8367BFD0E");
        _PrivateImplementationDetails_.NativeFieldInfoPtr_DF3F619804A92FDB4057192DC43DD748EA778ADC52BC498CE80524C014B81119 = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<_PrivateImplementationDetails_>.NativeClassPtr, "DF3F619804A92FDB4057192DC43DD748EA778ADC52BC498CE80524C014B81119");
    }

    public _PrivateImplementationDetails_(IntPtr pointer) : base(pointer)
    {
    }

    /// <summary>
    /// Each read copies the native value afresh; nothing is cached on the managed side.
    /// </summary>
    public unsafe static int AD95131BC0B799C0B1AF477FB14FCF26A6A9F76079E48BF090ACB7E8367BFD0E
    {
        get
        {
            int result;
            // Writes the 4-byte field value straight into the local through its address.
            IL2CPP.il2cpp_field_static_get_value(_PrivateImplementationDetails_.NativeFieldInfoPtr_AD95131BC0B799C0B1AF477FB14FCF26A6A9F76079E48BF090ACB7E8367BFD0E, &result);
            return result;
        }
    }

    public unsafe static int DF3F619804A92FDB4057192DC43DD748EA778ADC52BC498CE80524C014B81119
    {
        get
        {
            int result;
            IL2CPP.il2cpp_field_static_get_value(_PrivateImplementationDetails_.NativeFieldInfoPtr_DF3F619804A92FDB4057192DC43DD748EA778ADC52BC498CE80524C014B81119, &result);
            return result;
        }
    }

    /// <summary>
    /// Field handle set by the static constructor and used only by the matching getter.
    /// </summary>
    private static readonly IntPtr NativeFieldInfoPtr_AD95131BC0B799C0B1AF477FB14FCF26A6A9F76079E48BF090ACB7E8367BFD0E;

    private static readonly IntPtr NativeFieldInfoPtr_DF3F619804A92FDB4057192DC43DD748EA778ADC52BC498CE80524C014B81119;
}
