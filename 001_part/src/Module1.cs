/*
 * Reads and writes native recognition objects, containers and strings by raw 32-bit fields at
 * fixed byte offsets, converts their fonts, styles, geometry and language codes into managed
 * values or numeric tag codes, and handles the module's load, unload and exit-callback
 * bookkeeping. Most layout helpers come in Construct, Destruct, At, Size and assign groups that
 * must be applied to the same memory in that order. A Construct or zeroing op_Assign treats its
 * target as raw storage. The vector and string destructors clear the fields they free, so
 * repeating them releases nothing. Managed objects ride inside native structs through GCHandles
 * that the *_Construct helpers allocate and that the transfer and message helpers fill or read.
 * The init-state fields, lockCount and the encoded exit-table pointers are shared by the lock,
 * atexit and unload handlers, so the matching _initatexit_* call must set up a table before
 * _atexit_helper appends to it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Threading;
using System.Runtime.ConstrainedExecution;
using System.Collections.Generic;
using EvroLia.CharacterSetTools;
using EvroLia.DocumentObjects;
using EvroLia.Geometry;
using EvroLia.PdfText;
using ModuleSupport;
using NetBridge;


    internal partial class Module1 {

    /// <summary>
    /// Set to 1 through Interlocked.Exchange in OnDomainUnload, so only the first unload event that
    /// finds the module initialised runs the exit callbacks; ResetUninitializeStarted puts it back
    /// to 0. FixedAddressValueType, used on every static field here, keeps the field at one address
    /// for the life of the domain.
    /// </summary>
    [FixedAddressValueType]
    internal static int uninitializeStarted;
    /// <summary>
    /// Progress marker for one initialisation stage; ResetVtableInitState returns it to the default
    /// Progress.State value, and the native, per-process and per-domain markers below each have
    /// their own reset helper.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State vtableInitState;
    /// <summary>
    /// Cleared by ResetDefaultDomainFlag; nothing in the helpers shown here sets it.
    /// </summary>
    [FixedAddressValueType]
    internal static bool defaultDomainFlag;
    /// <summary>
    /// Returned to its default value by ResetNativeInitState.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State nativeInitState;
    /// <summary>
    /// OnDomainUnload does nothing while this is 0; ResetIsInitialized writes 0 again.
    /// </summary>
    [FixedAddressValueType]
    internal static int isInitialized;
    /// <summary>
    /// Returned to its default value by ResetPerAppDomainInitState.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State perAppDomainInitState;
    /// <summary>
    /// Returned to its default value by ResetPerProcessInitState.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State perProcessInitState;
    /// <summary>
    /// Capacity, in 4-byte entries, of the per-domain exit table. _initatexit_app_domain sets it to
    /// 32 to match its 128-byte block, and _atexit_helper raises it whenever the table grows.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Start of the per-domain exit table, stored encoded with EncodePointer. Readers must pass it
    /// through DecodePointer before use, as _atexit_helper does, and re-encode any new value before
    /// storing it.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// One past the last stored exit entry, encoded the same way as the start pointer; equal to the
    /// start pointer when the table is empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Handle value read back by Addon_PerAppDomainSingleton; Addon_AcquireLock and
    /// assign_Addon_PerAppDomainSingleton set it to null before calling bfi.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* lockHandle;
    /// <summary>
    /// Nesting depth of Addon_AcquireLock calls. It restarts at 0 when the lock object is missing
    /// at acquire time, and bfk runs when matching releases bring it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int lockCount;

        /// <summary>
        /// Win32 pointer encoding pair: a value produced by EncodePointer has to be passed through
        /// DecodePointer before it can be dereferenced, which is how the exit-table pointers are
        /// kept between calls.
        /// </summary>
        [DllImport("KERNEL32.dll", EntryPoint="DecodePointer")]
        [System.Security.SecurityCritical]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static extern unsafe void* DecodePointer(void* Ptr);

    [DllImport("MSVCR100.dll", EntryPoint="_encoded_null", CallingConvention=CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [System.Security.SecurityCritical]
    public static extern unsafe void* _encoded_null();

    [DllImport("KERNEL32.dll", EntryPoint="EncodePointer")]
    [System.Security.SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* EncodePointer(void* Ptr);


    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void  bfw(std._Container_base0 * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bfx(std.locale.facet * p0);
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void ImgTrafoTransformPdfCharacter(ImgTrafo * p0, ImgPdfCharacter * p1, ImgPdfCharacter * p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void  bfy(void * p0);
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe CRoImage* bfz(CRoObjNoRef * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void bga(CRoObjNoRef * p0, CStdGeometry * p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void bgb(CRoObjNoRef * p0, CStdGeometry * p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void * p0, _s__ThrowInfo * p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe ImgFile* ImgFileUnlink(ImgFile * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe CRoChar* bgd(CRoChar * p0, CRoChar * p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe CRoChar* bgd(CRoChar * p0, int p1, CRoObjNoRef.EFont p2, CRoChar * p3, CRoChar * p4, [MarshalAs(UnmanagedType.U1)] bool p5, [MarshalAs(UnmanagedType.U1)] bool p6, int p7, ESegmentationRiskInfo p8);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe CRoChar* bge(CRoChar * p0, CRoChar * p1);
        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void bgf(CRoChar * p0, CRoObjNoRef.EFont p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe int bgg(CRoChar * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe int bgh(CRoChar * p0, [MarshalAs(UnmanagedType.U2)] char p1, int p2, int p3, int p4, int p5, int p6, int p7, SFontClass * p8);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [return:MarshalAs(UnmanagedType.U2)]
        internal static extern unsafe char bgi(CRoChar * p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe int bgj(CRoChar * p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe int bgk(CRoChar * p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe int bgl(CRoChar * p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe SFontClass* bgm(CRoChar * p0, SFontClass * p1, int p2, int p3);
        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void* bgn(uint p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void bgo(void * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void * p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe uint bgp(CRoCharSet * p0, [MarshalAs(UnmanagedType.U2)] char p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [return:MarshalAs(UnmanagedType.U2)]
        internal static extern unsafe char bgq(CRoCharSet * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [return:MarshalAs(UnmanagedType.U2)]
        internal static extern unsafe char bgr(CRoCharSet * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe ImgFile* ImgDataGetFileInfo(ImgData * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void * p0, void * p1, int p2, void * p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void ImgTrafoSetNeutral(ImgTrafo * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bgt(void * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void bgu(Native._CharArray8 * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void bgv(Native._CharArray16 * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void StdApiWriteProfile(stdapi.SProfilePoint * p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe CRoString* bgw(CRoWord * p0, CRoString * p1, int p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe int bgx(CRoPage * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe ey* bgy(CRoPage * p0, ey * p1, int p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe ek* bgz(CRoLine * p0, ek * p1, CRoWord * p2, int * p3, int * p4, bool * p5);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe int bha(CRoBlock * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe ez* bhb(CRoBlock * p0, ez * p1, int p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void bhc(sbyte * p0, int p1, int p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe int TiffGetEntry(ImgFile * p0, TiffEntry * p1);
    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void * p0, void * p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void bhd(CRoObj * p0);
        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void* bhe(uint p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void * p0, void * p1, uint p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void * p0, void * p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bhf(sbyte * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bhg(sbyte * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.exception* bhh(std.exception * p0, std.exception * p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.exception* bhh(std.exception * p0, sbyte * * p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bhi(std.exception * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void bhj(CRosiException * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe CRoString* bhk(CRoString * p0, CRoString * p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe CRoChar* bhl(CRoString * p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe OldStringBuilder.CStdXmlString* bhm(OldStringBuilder.CStdXmlString * p0, OldStringBuilder.CStdXmlString * p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return:MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool bhn(std.ios_base * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int bho(std.ios_base * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long bhp(std.ios_base * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long bhp(std.ios_base * p0, long p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void  bhq(std.fe * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void  bhr(std.fm * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void  bhs(std.fm * p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.fe* bht(std.fm * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.fo* bhu(std.fo * p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.fo* bhv(std.fo * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void  bhw(std.ft * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int bhx(std.fe * p0, sbyte p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte * bhy(std.fe * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte * bhz(std.fe * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte * bia(std.fe * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte * bib(std.fe * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte * bic(std.fe * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void  bid(std.fe * p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void  bie(std.fe * p0, sbyte * p1, sbyte * p2, sbyte * p3);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte * bif(std.fe * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void  big(std.fe * p0, int p1);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void  bih(std.fe * p0, sbyte * p1, sbyte * p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void  bih(std.fe * p0, sbyte * p1, sbyte * p2, sbyte * p3);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte * bii(std.fe * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte bij(std.fm * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.fm* bik(std.fm * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ft* bil(std.ft * p0, std.fe * p1, int p2);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.fe* bim(std.fe * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.fo* bin(std.fm * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void  bio(std.fo * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long bip(std.fe * p0, sbyte * p1, long p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe int ImgFileWrite(ImgFile * p0, ImgData * p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe double pix_image_dpi_i(PIX_IMAGE_S * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe short pix_image_height(PIX_IMAGE_S * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe TagBuffer* biq(TagBuffer * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void bir(TagBuffer * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void bis(TagBuffer * p0, int p1, int p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void bit(TagBuffer * p0, int p1, int p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void biu(TagBuffer * p0, int p1, int p2, void * p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void biv(TagBuffer * p0, int p1, int p2, char * p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void biw(TagBuffer * p0, int p1, int p2, char * p3, int p4);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void bix(TagBuffer * p0, int p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void biy(TagBuffer * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void biz(TagBuffer * p0, TagBuffer * p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe int ImgDataFromPixImage(ImgData * p0, PIX_IMAGE_S * p1, PIX_IRECT * p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe ushort* pix_get_line(PIX_IMAGE_S * p0, short p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe int ImgDataToPixImage(ImgData * p0, PIX_IMAGE_S * p1, PIX_IRECT * p2, PIX_IVEC * p3);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe short pix_image_width(PIX_IMAGE_S * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe ImgData* ImgDataUnlink(ImgData * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern sbyte UnicodeToAsciiChar([MarshalAs(UnmanagedType.U2)] char p0, EWinCodePage p1);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe ImgFile* ImgFileOpen(sbyte * p0, sbyte * p1, sbyte * p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe ImgData* ImgDataCreate();

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void ImgFileClose(ImgFile * p0);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* malloc(uint p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe double pix_image_dpi_k(PIX_IMAGE_S * p0);

    [DllImport("", EntryPoint="Sleep", SetLastError=true, CallingConvention=CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void  Sleep(uint p0);

    [DllImport("", EntryPoint="free", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void * p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe PIX_IMAGE_S* pix_alloc(sbyte * p0, short p1, short p2, int p3);

    [DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return:MarshalAs(UnmanagedType.U1)]
    internal static extern bool bja();

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void RsLogSkewedObjects(int p0, ushort p1, short * p2);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern unsafe void* _getFiberPtrId();

    [DllImport("", EntryPoint="_amsg_exit", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _amsg_exit(int p0);

        [System.Security.SuppressUnmanagedCodeSecurity]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        internal static extern void __security_init_cookie();

    [DllImport("", EntryPoint="_cexit", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("", EntryPoint="terminate", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [DllImport("", EntryPoint="__FrameUnwindFilter", SetLastError=true, CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS * p0);

    /// <summary>
    /// Counts in wide characters, so the byte length given to memmove is twice _N; memmove copies
    /// correctly even when the ranges overlap. Example: _N = 5 moves 10 bytes.
    /// </summary>
    internal static unsafe char* wmemmove(char* _S1, char* _S2, uint _N) {

        return (char*)memmove(_S1, _S2, _N * 2);
    }

    /// <summary>
    /// Fills _N characters starting at _S with _C and returns _S itself, not the end of the filled
    /// range.
    /// </summary>
    internal static unsafe char* wmemset(char* _S, [MarshalAs(UnmanagedType.U2)] char _C, uint _N) {

        char* _P;

        _P = _S;
        // The guard matters because the loop body runs before its test: with _N = 0 it would write
        // one character and --_N would wrap to uint.MaxValue, filling about four billion
        // characters.
        if (0 < _N)
        do
            *_P++ = _C;
        while (0 < --_N);
        return (_S);
    }

    /// <summary>
    /// Rounds half away from zero by moving 0.5 toward the value's sign before the truncating cast:
    /// 2.5 gives 3, 2.4 gives 2, -2.5 gives -3 and -2.4 gives -2.
    /// </summary>
    internal static int FLOATTOINT(double x) {

        return x < 0.0
            ? ((int)(x - 0.5))
            : ((int)(x + 0.5));
    }

    /// <summary>
    /// Clears both 4-byte fields and returns the same pointer, so construction can be used inside
    /// an expression.
    /// </summary>
    internal static unsafe CStdPosition* CStdPosition_Construct(CStdPosition* stdposition) {

        *(int*)stdposition = 0;
        *(int*)((nint)stdposition + 4) = 0;
        return (stdposition);
    }

    /// <summary>
    /// Hands the copy to __ExceptionPtrCopy and returns the target, so assignments can be chained
    /// as with a normal assignment operator.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std._Exception_ptr* op_Assign(std._Exception_ptr* a, std._Exception_ptr* _Rhs) {

        __ExceptionPtrCopy(a, _Rhs);
        return (a);
    }

    /// <summary>
    /// Placement form of new: nothing is allocated and _Where comes back unchanged, so the object
    /// is built in memory the caller already owns.
    /// </summary>
    internal static unsafe void* @new(uint unnamed0, void* _Where) {

        return _Where;
    }

    /// <summary>
    /// Matching release for the placement form; it does nothing, so the construct helpers that call
    /// it from their finally blocks never free the slot they were filling.
    /// </summary>
    internal static unsafe void delete(void* p0, void* p1) {}

    /// <summary>
    /// _Count is in characters; memmove receives twice that many bytes and the destination is
    /// returned.
    /// </summary>
    internal static unsafe char* _Copy_s(char* _First1, char* _First2, uint _Count) {

        return ((char*)memmove(_First1, _First2, (_Count) * 2));
    }

    /// <summary>
    /// Same fill as wmemset but counted with a separate copy of _Count.
    /// </summary>
    internal static unsafe char* _Assign_s(char* _First, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch) {

        uint _N;
        char* _P;

        _N = _Count;
        _P = _First;
        // The test keeps _Count = 0 from entering the do/while, which would otherwise write once
        // and then wrap the countdown.
        if (0 < _Count)
            do
                *_P++ = _Ch;
            while (0 < --_N);
        return (_First);
    }

    internal static unsafe void _Copy_s(char* _Left, char* _Right) {

        *_Left = *_Right;
    }

    /// <summary>
    /// Counts bytes up to the first zero byte, excluding it: "abc" gives 3 and an empty string 0.
    /// The pointer must not be null, since the first byte is read unconditionally.
    /// </summary>
    internal static unsafe uint _Traits_length(sbyte* _First) {

        sbyte* _Next;

        for (_Next = _First; *_Next != '\0'; ++_Next)
            ;
        return ((uint)(_Next - _First));
    }

    /// <summary>
    /// For 8-bit characters the count is already a byte count, so memmove receives _Count
    /// unchanged.
    /// </summary>
    internal static unsafe sbyte* _Copy_s(sbyte* _First1, sbyte* _First2, uint _Count) {

        return ((sbyte*)memmove(_First1, _First2, _Count));
    }

    internal static unsafe void _Copy_s(sbyte* _Left, sbyte* _Right) {

        *_Left = *_Right;
    }

    internal static unsafe void _Orphan_me_unlocked_v2(std._Iterator_base0* _Left, void* _Parent) {

        return;
    }

    /// <summary>
    /// With a non-null parent, the parent's first 4-byte field is copied into the iterator's first
    /// field; with a null parent the iterator keeps whatever it held.
    /// </summary>
    internal static unsafe void _Adopt(std._Iterator_base12* _Left, std._Container_base12* _Parent) {

        if (_Parent != null)
            *(int*)_Left = *(int*)_Parent;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.dw* op_Assign(std.dw* a, std.dw* VPTR_init) {

        return a;
    }

    /// <summary>
    /// Runs bhi on the object viewed as its std.exception base; the system_error and
    /// ios_base.failure overloads below do exactly the same.
    /// </summary>
    internal static unsafe void DtorRunner(std.runtime_error* p) {

        bhi((std.exception*)p);
    }

    /// <summary>
    /// Copies the 4-byte facet pointer from _Right into the target and then passes that same
    /// pointer to bfx before returning the target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.locale* op_Assign(std.locale* a, std.locale* _Right) {

        int _Ptr = *(int*)_Right;
        *(int*)a = _Ptr;
        bfx((std.locale.facet*)_Ptr);
        return (a);
    }

    internal static unsafe void DtorRunner(std.system_error* p) {

        bhi((std.exception*)p);
    }

    internal static unsafe void DtorRunner(std.ios_base.failure* p) {

        bhi((std.exception*)p);
    }

    /// <summary>
    /// Reads the 4-byte code at byte offset 32. Only the codes 1 and 209 count as errors; every
    /// other value, including 0, returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CRosiException_IsError(CRosiException* e) {

        int returnCode = *(int*)((nint)e + 32);
        switch (returnCode) {
            case 209:
            case 1:
                    return (true);

            default:
                    return (false);
        }
    }

    /// <summary>
    /// Reads an 8-byte double at the unaligned byte offset 9; the height getter below reads the
    /// following double at offset 17, so the two values lie back to back.
    /// </summary>
    internal static unsafe double CRoImage_GetWidthInDigitizerMotorUnits(CRoImage * a) {
        return *(double*)((nint)a + 9);
    }

    /// <summary>
    /// Second of the two adjacent doubles, starting eight bytes after the width.
    /// </summary>
    internal static unsafe double CRoImage_GetHeightInDigitizerMotorUnits(CRoImage * a) {
        return *(double*)((nint)a + 17);
    }

    /// <summary>
    /// A PObject is a single 4-byte pointer: construction sets it to 0, PObject_operator_deref
    /// returns it as an IObject pointer and PObject_isEqualTo compares it with a given pointer.
    /// </summary>
    internal static unsafe stdapi.PObject* PObject_Construct(stdapi.PObject* p) {

        *(int*)p = 0;
        return (p);
    }

    internal static unsafe stdapi.IObject* PObject_operator_deref(stdapi.PObject* a) {

        return (stdapi.IObject*)*(int*)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PObject_isEqualTo(stdapi.PObject* a, stdapi.IObject* p) {
        return *(int*)a == (int)p;
    }

    /// <summary>
    /// Lays out a profile point as a 4-byte field set to -1 followed by the address of szName. Only
    /// the address is stored, so the name's storage must outlive the point.
    /// </summary>
    internal static unsafe stdapiprofiler.CProfilePoint* CProfilePoint_Construct(stdapiprofiler.CProfilePoint* a, sbyte* szName) {

        *(int*)a = -1;
        *(int*)((nint)a + 4) = (int)szName;
        return (a);
    }

    /// <summary>
    /// Stores the point and immediately writes a profile record with code 1 for it.
    /// CProfileInterval_Destruct writes code 2 for the same point, so each construction needs
    /// exactly one destruction to keep the records paired.
    /// </summary>
    internal static unsafe stdapiprofiler.CProfileInterval* CProfileInterval_Construct(stdapiprofiler.CProfileInterval* a, stdapiprofiler.CProfilePoint* pProfilePoint) {

        *(int*)a = (int)pProfilePoint;
        StdApiWriteProfile((stdapi.SProfilePoint*)pProfilePoint, 1);
        return (a);
    }

    /// <summary>
    /// Reads the point back from the interval's first field and writes the closing record with code
    /// 2.
    /// </summary>
    internal static unsafe void CProfileInterval_Destruct(stdapiprofiler.CProfileInterval* a) {

        StdApiWriteProfile((stdapi.SProfilePoint*)*(int*)a, 2);
    }

    /// <summary>
    /// Returns the address of the block embedded at byte offset 12, not a value read from the
    /// object; it stays valid only as long as the object does.
    /// </summary>
    internal static unsafe ei* CRoObjNoRef_Basic(CRoObjNoRef* p) {

        return (ei*)((nint)p + 12);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Native.CodePage8* op_Assign(Native.CodePage8* a, Native.CodePage8* codePage) {

        *(int*)a = *((int*)codePage);
        return (a);
    }

    /// <summary>
    /// Releases the 8-bit character array through bgu only when the stored pointer is non-zero,
    /// then zeroes the field. A second call therefore finds 0 and does nothing.
    /// </summary>
    internal static unsafe void _CharArray8_En_Tor_CodePage8(Native.String8* a) {
        uint ps = (uint)*((int*)a);

        if (ps != 0) {
            bgu((Native._CharArray8*)ps);
            *((int*)a) = 0;
        }
    }

    /// <summary>
    /// Reads the int at the unaligned byte offset 83.
    /// </summary>
    internal static unsafe int CRoString_GetMinDistanceToBottom(CRoString* a) {
        return *(int*)((nint)a + 83);
    }

    /// <summary>
    /// Runs aex to tear the string down, then frees its memory only when bit 0 of b is set; with b
    /// = 0 the object is destroyed in place and its storage stays with whoever owns it. The pointer
    /// is returned either way. Every *_Destruct(a, b) method below follows the same rule with its
    /// own teardown call.
    /// </summary>
    internal static unsafe void* CRoString_Destruct(CRoString* a, uint b) {

        aex(a);
        if ((b & 1) != 0)
            delete(a);
        return (a);
    }

    internal static unsafe void* CRoSubField_Destruct(CRoSubField* a, uint b) {

        afb(a);
        if ((b & 1) != 0)
            delete(a);
        return (a);
    }

    /// <summary>
    /// The content type is the int at byte offset 283.
    /// </summary>
    internal static unsafe CRoWord.EContentType CRoWord_GetContentType(CRoWord* a) {
        return (CRoWord.EContentType)(*(int*)((nint)a + 283));
    }

    /// <summary>
    /// Returns the address of the string embedded at byte offset 91 of the word, not a copy, so it
    /// is only usable while the word exists.
    /// </summary>
    internal static unsafe CRoString* CRoWord_GetString(CRoWord* a) {
        return (CRoString*)((nint)a + 91);
    }

    internal static unsafe void* CRoWord_Destruct(CRoWord* a, uint b) {

        afh(a);
        if ((b & 1) != 0)
            delete(a);
        return a;
    }

    /// <summary>
    /// The proposal list sits at byte offset 4 of the result. Its third field is the buffer
    /// pointer, handed to bgt when non-zero, after which capacity, count and buffer are all cleared
    /// before the optional delete of the whole result.
    /// </summary>
    internal static unsafe void* CLanguageResult_Destruct(CLanguageResult* a, uint b) {

        CLanguageProposalList* list = (CLanguageProposalList*)((nint)a + 4);
        int ps = *((int*)list + 2);

        if (ps != 0)
            bgt((void*)ps);

        *((int*)list + 1) = 0;
        *((int*)list) = 0;
        *((int*)list + 2) = 0;

        if ((b & 1) != 0)
            delete(a);
        return a;
    }

    /// <summary>
    /// Same teardown for a list on its own: buffer to bgt, then capacity, count and buffer cleared,
    /// so a repeat call finds a zero buffer and frees nothing.
    /// </summary>
    internal static unsafe void CLanguageProposalList_Destruct(CLanguageProposalList* a) {
        int ps = *((int*)a + 2);

        if (ps != 0)
            bgt((void*)ps);

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    /// <summary>
    /// Tears down the embedded list exactly as CLanguageResult_Destruct does but never frees the
    /// result itself.
    /// </summary>
    internal static unsafe void CLanguageResult_En_Tor_tor_(CLanguageResult* a) {
        CLanguageProposalList* list = (CLanguageProposalList*)((nint)a + 4);
        int ps = *((int*)list + 2);

        if (ps != 0)
            bgt((void*)ps);

        *((int*)list + 1) = 0;
        *((int*)list) = 0;
        *((int*)list + 2) = 0;
    }

    /// <summary>
    /// The CRoParam getters read fixed byte offsets: the reader at 36, minimum and maximum
    /// character height at 40 and 44, single flag bytes at 151, 185 and 186, and the mode at 181.
    /// </summary>
    internal static unsafe CRoParam.EReader CRoParam_GetReader(CRoParam* a) {
        return *(CRoParam.EReader*)((int*)a + 9);
    }

    internal static unsafe int CRoParam_GetMinCharHeight(CRoParam* a) {
        return *((int*)a + 10);
    }

    internal static unsafe int CRoParam_GetMaxCharHeight(CRoParam* a) {
        return *((int*)a + 11);
    }

    /// <summary>
    /// Returns the address of the character set embedded at byte offset 56, not a pointer stored
    /// there.
    /// </summary>
    internal static unsafe CRoCharSet* CRoParam_GetCharSet(CRoParam* a) {
        return (CRoCharSet*)((int*)a + 14);
    }

    /// <summary>
    /// A flag byte counts as true whenever it is non-zero, not only when it is 1; the two flag
    /// getters below work the same way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CRoParam_GetBypassLearningAndReading(CRoParam* a) {
        return *((sbyte*)a + 151) != 0;
    }

    internal static unsafe CRoParam.EEvroLiaMode CRoParam_GetEvroLiaMode(CRoParam* a) {
        return (CRoParam.EEvroLiaMode)(*(int*)((nint)a + 181));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CRoParam_GetClipComponentsByShapeMatching(CRoParam* a) {
        return *((sbyte*)a + 185) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CRoParam_GetScanFor180DegreesInvertedText(CRoParam* a) {
        return *((sbyte*)a + 186) != 0;
    }

    internal static unsafe void* CRoSeprunResult_Destruct(CRoSeprunResult* a, uint b) {

        afx(a);
        if ((b & 1) != 0)
            delete(a);
        return (a);
    }

    internal static unsafe void* CRoSeprun_Destruct(CRoSeprun* a, uint b) {

        aga(a);
        if ((b & 1) != 0)
            delete(a);
        return a;
    }

    internal static unsafe void* CRoSeprunPath_Destruct(CRoSeprunPath* a, uint b) {

        agd(a);
        if ((b & 1) != 0)
            delete(a);
        return a;
    }

    internal static unsafe void* CRoIntermediateHomRegResult_Destruct(CRoIntermediateHomRegResult* a, uint b) {

        agg(a);
        if ((b & 1) != 0)
            delete(a);
        return a;
    }

    internal static unsafe void* CRoIntermediateLineResult_Destruct(CRoIntermediateLineResult* a, uint b) {

        agj(a);
        if ((b & 1) != 0)
            delete(a);
        return a;
    }

    internal static unsafe void* CDictionaryWordCandidate_Destruct(CDictionaryWordCandidate* a, uint b) {

        agm(a);
        if ((b & 1) != 0)
            delete(a);
        return (a);
    }

    /// <summary>
    /// The three HomReg getters read a double at byte 122, a double at byte 138 and an int status
    /// at byte 314.
    /// </summary>
    internal static unsafe double CRoHomReg_GetBestLineScore(CRoHomReg* a) {
        return *(double*)((nint)a + 122);
    }

    internal static unsafe double CRoHomReg_GetLackOfOrthogonalityPenalty(CRoHomReg* a) {
        return *(double*)((nint)a + 138);
    }

    internal static unsafe CLineSystem.ELineSystemStatus CRoHomReg_GetLineSystemStatus(CRoHomReg* a) {
        return (CLineSystem.ELineSystemStatus)(*(int*)((nint)a + 314));
    }

    internal static unsafe void* CRoHomReg_Destruct(CRoHomReg* a, uint b) {

        agy(a);
        if ((b & 1) != 0)
            delete(a);
        return (a);
    }

    /// <summary>
    /// Line getters read ints at byte offsets 119 and 143.
    /// </summary>
    internal static unsafe int CRoLine_GetMinSeparatorDistance(CRoLine* a) {
        return *(int*)((nint)a + 119);
    }

    internal static unsafe int CRoLine_GetMinNeighborGapWidth(CRoLine* a) {
        return *(int*)((nint)a + 143);
    }

    /// <summary>
    /// Int index 50 is byte offset 200.
    /// </summary>
    internal static unsafe CRoLine.EOrientation CRoLine_GetOrientation(CRoLine* a) {
        return *(CRoLine.EOrientation*)((int*)a + 50);
    }

    internal static unsafe void* CRoLine_Destruct(CRoLine* a, uint b) {

        ahh(a);
        if ((b & 1) != 0)
            delete(a);
        return a;
    }

    internal static unsafe void* CRoBlock_Destruct(CRoBlock* a, uint b) {

        ahl(a);
        if ((b & 1) != 0)
            delete(a);
        return a;
    }

    /// <summary>
    /// Clears the six 4-byte fields that ConvertEvroLiaParallelogramToIntParallelogram reads as an
    /// origin and two offset vectors, so a fresh geometry converts to a parallelogram collapsed at
    /// (0, 0).
    /// </summary>
    internal static unsafe CStdGeometry* CStdGeometry_Construct(CStdGeometry* a) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;

        *(int*)((nint)a + 8) = 0;
        *(int*)((nint)a + 12) = 0;

        *(int*)((nint)a + 16) = 0;
        *(int*)((nint)a + 20) = 0;

        return (a);
    }

    /// <summary>
    /// Both page getters return addresses of embedded er objects, at byte offsets 91 and 115.
    /// op_Assign for er copies six 4-byte fields, so each er spans 24 bytes and the two sit next to
    /// each other.
    /// </summary>
    internal static unsafe er* CRoPage_GetHeightDistribution(CRoPage* a) {
        return (er*)((nint)a + 91);
    }

    internal static unsafe er* CRoPage_GetSlantHistogram(CRoPage* a) {
        return (er*)((nint)a + 115);
    }

    internal static unsafe void* CRoPage_Destruct(CRoPage* a, uint b) {

        ahs(a);
        if ((b & 1) != 0)
            delete(a);
        return a;
    }

    /// <summary>
    /// Returns the target without copying anything from b.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CStdRunLine* op_Assign(CStdRunLine* a, CStdRunLine* b) {

        return a;
    }

    /// <summary>
    /// Clears nine 4-byte fields, 36 bytes in all. CImgPdfCharacterParser_Construct places this
    /// block at byte 24, which ends exactly where its transform starts at byte 60.
    /// </summary>
    internal static unsafe ImgPdfCharacter* ImgPdfCharacter_Construct(ImgPdfCharacter* a) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        *(int*)((nint)a + 12) = 0;
        *(int*)((nint)a + 24) = 0;
        *(int*)((nint)a + 16) = 0;
        *(int*)((nint)a + 20) = 0;
        *(int*)((nint)a + 28) = 0;
        *(int*)((nint)a + 32) = 0;

        return (a);
    }

    /// <summary>
    /// Two 4-byte fields, both cleared by construction and again by destruction;
    /// CTiffTagListParser_GetMaxNumEntries reports the first.
    /// </summary>
    internal static unsafe CTiffTagListParser* CTiffTagListParser_Construct(CTiffTagListParser* a) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;

        return (a);
    }

    internal static unsafe void CTiffTagListParser_Destruct(CTiffTagListParser* a) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
    }

    internal static unsafe int CTiffTagListParser_GetMaxNumEntries(CTiffTagListParser* a) {
        return (*((int*)a));
    }

    /// <summary>
    /// Four fields, as CTiffLongListParser_GetNext reads them: entry count, next index, entry
    /// stride in 4-byte words, and base address.
    /// </summary>
    internal static unsafe CTiffLongListParser* CTiffLongListParser_Construct(CTiffLongListParser* a) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        *(int*)((nint)a + 12) = 0;
        return (a);
    }

    /// <summary>
    /// Walks the entries one per call and returns a pointer into the list, not a copy.
    /// </summary>
    internal static unsafe uint* CTiffLongListParser_GetNext(CTiffLongListParser* a) {
        int i;
        uint* n;

        i = *((int*)a + 1);
        // At the end the index stays where it is, so every later call also returns null.
        if (i >= *((int*)a))
            return ((uint*)0);
        // Entry address is base + stride * index * 4. Example: base 0x1000, stride 3 and index 2
        // give 0x1000 + 24.
        n = (uint*)(*((int*)a + 2) * i * 4 + *((int*)a + 3));
        *((int*)a + 1) = (int)(i + 1);
        return (n);
    }

    internal static unsafe CTiffStringParser* CTiffStringParser_Construct(CTiffStringParser* a) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return (a);
    }

    internal static unsafe void CTiffStringParser_Destruct(CTiffStringParser* a) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    /// <summary>
    /// Sets the doubles at byte offsets 16 and 40 to 1.0 and the other four to 0.0.
    /// </summary>
    internal static unsafe CImgTrafo* CImgTrafo_Construct(CImgTrafo* a) {

        *(double*)a = 0.0;
        *(double*)((nint)a + 8) = 0.0;
        *(double*)((nint)a + 16) = 1.0;

        *(double*)((nint)a + 24) = 0.0;
        *(double*)((nint)a + 32) = 0.0;
        *(double*)((nint)a + 40) = 1.0;

        return a;
    }

    /// <summary>
    /// Same layout with factor written at offsets 16 and 40; factor 1.0 matches the parameterless
    /// overload.
    /// </summary>
    internal static unsafe void CImgTrafo_Construct(CImgTrafo* a, double factor) {

        *(double*)a = 0.0;
        *(double*)((nint)a + 8) = 0.0;
        *(double*)((nint)a + 16) = factor;

        *(double*)((nint)a + 24) = 0.0;
        *(double*)((nint)a + 32) = 0.0;
        *(double*)((nint)a + 40) = factor;

    }

    /// <summary>
    /// Builds the parser in layout order: list fields at bytes 0 to 12 read like
    /// CTiffLongListParser, two extra fields at 16 and 20, a scratch ImgPdfCharacter at 24, a
    /// CImgTrafo at 60 and a flag byte at 108 that starts at 0.
    /// </summary>
    internal static unsafe CImgPdfCharacterParser* CImgPdfCharacterParser_Construct(CImgPdfCharacterParser* a) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        *(int*)((nint)a + 12) = 0;

        ImgPdfCharacter_Construct((ImgPdfCharacter*)((nint)a + 24));

        CImgTrafo* imgTrafo = (CImgTrafo*)((nint)a + 60);
        CImgTrafo_Construct(imgTrafo);

        *(int*)((nint)a + 16) = 0;
        *(int*)((nint)a + 20) = 0;

        // ImgTrafoSetNeutral runs after CImgTrafo_Construct has filled the transform, so the
        // transform the parser keeps is whatever ImgTrafoSetNeutral leaves.
        ImgTrafoSetNeutral((ImgTrafo*)imgTrafo);

        *((sbyte*)a + 108) = 0;
        return (a);
    }

    /// <summary>
    /// Clears the transform flag first, so after any Init, successful or not, GetNext returns
    /// entries untransformed until the flag is set again. ain must succeed before aib reads the
    /// list with the arguments 33026 and 36; a false from either is returned as false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CImgPdfCharacterParser_Init(CImgPdfCharacterParser* a, ImgFile* pTiffTags) {

        *((sbyte*)a + 108) = 0;

        if (!ain(a, pTiffTags))
            return false;

        return (aib((CTiffLongListParser*)a, pTiffTags, 33026, 36));
    }

    /// <summary>
    /// Advances through the list the same way as CTiffLongListParser_GetNext: stride times index
    /// times 4 bytes past the base, with null once the index reaches the count.
    /// </summary>
    internal static unsafe ImgPdfCharacter* CImgPdfCharacterParser_GetNext(CImgPdfCharacterParser* a) {

        ImgPdfCharacter* pC;
        int index = *(int*)((nint)a + 4);

        if (index >= *(int*)a)
            pC = null;
        else {
            pC = (ImgPdfCharacter*)(*(int*)((nint)a + 8) * index * 4 + *(int*)((nint)a + 12));
            *(int*)((nint)a + 4) = index + 1;
        }

        // With the flag byte at 108 cleared, the raw entry goes straight back to the caller.
        if (*((byte*)a + 108) == 0)
            return pC;

        if (pC == null)
            return null;

        // In transform mode each entry is run through the transform at byte 60 into the scratch
        // character at byte 24, and that scratch is returned. It is overwritten on the next call,
        // so a caller has to copy a transformed result before asking for the next one.
        ImgPdfCharacter* tempChar = (ImgPdfCharacter*)((nint)a + 24);
        ImgTrafoTransformPdfCharacter((ImgTrafo*)((nint)a + 60), tempChar, pC);
        return tempChar;
    }

    /// <summary>
    /// Reads the field at byte offset 20, one of the two that CImgPdfCharacterParser_Construct
    /// clears, not the list count at offset 0.
    /// </summary>
    internal static unsafe int CNetBridgeCharacterParser_GetNumTiffPdfCharacters(CNetBridgeCharacterParser* a) {
        return ((int)*((int*)a + 5));
    }

    /// <summary>
    /// Runs the one-time assembly-resolve setup for this module.
    /// </summary>
    internal static void StaticThunkEstablishment() {

        if (false == xz)
        {
            // xz becomes true only when the executing assembly's directory name is non-empty;
            // otherwise the setup repeats on every call.
            if ((Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Length) > 0)
                xz = true;

            // Runs on every call that found xz false; its own ye flag keeps the event from being
            // subscribed twice.
            _CXX_7_Addon();
        }
    }

    /// <summary>
    /// Builds the object with the CImgPdfCharacterParser layout, so the parser helpers can be
    /// applied to it directly.
    /// </summary>
    internal static unsafe CNetBridgeCharacterParser* CNetBridgeCharacterParser_Construct(CNetBridgeCharacterParser* a) {

        CImgPdfCharacterParser_Construct((CImgPdfCharacterParser*)a);
        return (a);
    }

    internal static unsafe CImgPdfFontNameParser* CImgPdfFontNameParser_Construct(CImgPdfFontNameParser* a) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return (a);
    }

    /// <summary>
    /// The first field holds an UnManPdfText pointer; when non-zero, that object's GCHandle is
    /// freed before the object is deleted. The field keeps its old value afterwards, so this has to
    /// run only once per wrapper.
    /// </summary>
    internal static unsafe void EvroLiaPdfTextWrapper_Destruct(CEvroLiaPdfText* p) {
        uint handle = (uint)*((int*)p + 0);
        if (handle != 0) {
            UnManPdfText* pTmp = (UnManPdfText*)handle;
            wrappedSegmentationWorkItem_Destruct((hg*)pTmp);
            delete(pTmp);
        }
    }

    /// <summary>
    /// Frees the GCHandle in the object's first field, then deletes the object only when bit 0 of b
    /// is set; the single-argument overload below only frees the handle.
    /// </summary>
    internal static unsafe void* UnManPdfText_Destruct(UnManPdfText* p, uint b) {

        wrappedSegmentationWorkItem_Destruct((hg*)p);
        if ((b & 1) != 0)
            delete(p);

        return p;
    }

    internal static unsafe void UnManPdfText_Destruct(UnManPdfText* p) {

        wrappedSegmentationWorkItem_Destruct((hg*)p);
    }

    /// <summary>
    /// Codes 1 to 65 map to Language by their numeric value; 0, negatives and anything above 65
    /// fall back to default(Language), the zero value.
    /// </summary>
    internal static Language ELanguageCode_to_Language(ELanguageCode language) {

        int languageCode = (int)language;
        if (languageCode >= 1 && languageCode <= 65)
            return (Language)languageCode;

        return default(Language);
    }

    /// <summary>
    /// Copies all six 4-byte fields, 24 bytes, and returns the target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe er* op_Assign(er* a, er* b) {

        *(int*)a = *(int*)b;
        *(int*)((nint)a + 4) = *(int*)((nint)b + 4);
        *(int*)((nint)a + 8) = *(int*)((nint)b + 8);
        *(int*)((nint)a + 12) = *(int*)((nint)b + 12);
        *(int*)((nint)a + 16) = *(int*)((nint)b + 16);
        *(int*)((nint)a + 20) = *(int*)((nint)b + 20);
        return (a);
    }

    /// <summary>
    /// Keeps the characters whose centre lies in zone. Each character becomes a parallelogram at
    /// (X, Y) with its width, the font size as height and the text direction, and the zone test
    /// uses its centre truncated to integers. Kept characters keep their order, and a line break is
    /// added only after a source line that kept at least one character, so empty lines disappear
    /// from the result.
    /// </summary>
    internal static PdfText ExtractPdfTextWithinZone(PdfText pdfText, IntParallelogram zone) {

        int charWidth;
        int numberOfCharactersInThisLine;
        PdfText pdfTextInsideZone = new PdfText();
        DoubleVector2D charCenter;
        IntVector2D charCenterPoint;
        bool enclosedFlag;

        foreach (PdfTextLine line in pdfText.TextLines) {

            numberOfCharactersInThisLine = 0;

            foreach (PdfCharacter ch in line.Characters) {

                // Zero widths become 1 so the parallelogram has an extent; a negative width
                // becomes 1 only for a space, and other negative widths pass through unchanged.
                charWidth = ch.Width;
                if (0 == charWidth) {
                    charWidth = 1;
                }
                else if (charWidth < 0) {
                    if (ch.Code == ' ')
                        charWidth = 1;
                }

                charCenter = new IntParallelogram(ch.X, ch.Y, charWidth, ch.TextProperty.FontSize, ch.TextProperty.Direction).Center;
                // The int casts truncate toward zero: a centre at (10.9, -3.7) is tested as (10,
                // -3).
                charCenterPoint = new IntVector2D((int)charCenter.X, (int)charCenter.Y);

                if (zone.Encloses(charCenterPoint, out enclosedFlag)) {
                    pdfTextInsideZone.AddCharacter(ch);
                    ++numberOfCharactersInThisLine;
                }
            }

            // The break closes the line just filled, so lines inside the result match source lines
            // that kept characters.
            if (numberOfCharactersInThisLine > 0)
                pdfTextInsideZone.AddNewLine();
        }

        return pdfTextInsideZone;
    }

    /// <summary>
    /// Linear search for the first position holding inputGraphIndex, written through
    /// outputGraphIndex. When nothing matches the output is not touched, so callers must preset it
    /// to notice a miss. Example: list [7, 3, 7] and input 7 write 0.
    /// </summary>
    internal static unsafe void Extra_FindGraphIndex(int inputGraphIndex, int* outputGraphIndex, List<int> insertedInputGraphIndices) {

        int graphCtr;

        for (graphCtr = 0; graphCtr < insertedInputGraphIndices.Count; ++graphCtr) {

            if (insertedInputGraphIndices[graphCtr] == inputGraphIndex) {
                *outputGraphIndex = graphCtr;
                return;
            }
        }
    }

    /// <summary>
    /// Maps single-bit EFontName values from 2 up to 16384 onto legacy families. 1, 0, combined
    /// bits and every other value return (FontFamily)1, the value the variable starts with.
    /// </summary>
    internal static FontFamily ConvertEvroLiaFontFamilyToLegacyEvroLiaFontFamily(EFontName rFontFamily) {

        FontFamily legacyEvroLiaFontFamily = (FontFamily)1;

        switch ((int)rFontFamily) {

            case 2:
                    legacyEvroLiaFontFamily = FontFamily.OCR_B_MT_FONTFAMILY;
                    break;

            case 4:
                    legacyEvroLiaFontFamily = FontFamily.FRENCH_SCRIPT_MT_FONTFAMILY;
                    break;

            case 8:
                    legacyEvroLiaFontFamily = FontFamily.ARIAL_BOLD_FONTFAMILY;
                    break;

            case 16:
                    legacyEvroLiaFontFamily = FontFamily.AMERICAN_TYPEWRITER_FONTFAMILY;
                    break;

            case 32:
                    legacyEvroLiaFontFamily = FontFamily.MATANZA_FONTFAMILY;
                    break;

            case 64:
                    legacyEvroLiaFontFamily = FontFamily.AGARAMOND_FONTFAMILY;
                    break;

            case 128:
                    legacyEvroLiaFontFamily = FontFamily.AGARAMOND_SEMIBOLD_ITALIC_FONTFAMILY;
                    break;

            case 256:
                    legacyEvroLiaFontFamily = FontFamily.MADERA_ROUNDED_HEAVY_FONTFAMILY;
                    break;

            case 512:
                    legacyEvroLiaFontFamily = FontFamily.MT_EXTRA1_FONTFAMILY;
                    break;

            case 1024:
                    legacyEvroLiaFontFamily = FontFamily.LIBERATION_SANS_FONTFAMILY;
                    break;

            case 2048:
                    legacyEvroLiaFontFamily = FontFamily.CENTURY_OLD_FONTFAMILY;
                    break;

            case 4096:
                    legacyEvroLiaFontFamily = FontFamily.CATHEDRAL_FONTFAMILY;
                    break;

            case 8192:
                    legacyEvroLiaFontFamily = FontFamily.MRZ_FONTFAMILY;
                    break;

            case 16384:
                    legacyEvroLiaFontFamily = FontFamily.TREBUCHET_MS_FONTFAMILY;
                    break;
        }

        return legacyEvroLiaFontFamily;
    }

    /// <summary>
    /// Averages the bgl and bgj values for the character, scales bgk + 50 by that average, divides
    /// by 305 and truncates. Example: bgl 20, bgj 40 and bgk 100 give average 30 and 150 * 30 / 305
    /// = 14.75, returned as 14.
    /// </summary>
    internal static unsafe int ComputeMetric(CRoChar* pCurrentRosiChar, int currentCharCtr) {
        double averageHeight = (bgl(pCurrentRosiChar, currentCharCtr) + bgj(pCurrentRosiChar, currentCharCtr)) * 0.5;
        return ((int)((bgk(pCurrentRosiChar, currentCharCtr) + 50.0) * averageHeight / 305.0));
    }

    /// <summary>
    /// Reads six ints: an origin from fields 0 and 1 and two vectors from fields 2 and 3 and fields
    /// 4 and 5, each added to the origin to give the other two corners. Example: origin (10, 20)
    /// with vectors (5, 0) and (0, 8) gives corners (10, 20), (15, 20) and (10, 28).
    /// </summary>
    internal static unsafe IntParallelogram ConvertEvroLiaParallelogramToIntParallelogram(CStdGeometry* RosiParallelogram) {

        IntVector2D u;
        IntVector2D dParam3;
        IntVector2D dParam2 = new IntVector2D(*(int*)RosiParallelogram, *((int*)RosiParallelogram + 1));

        dParam3 = new IntVector2D(*((int*)RosiParallelogram + 2) + *(int*)RosiParallelogram, *((int*)RosiParallelogram + 3) + *((int*)RosiParallelogram + 1));
        u = new IntVector2D(*((int*)RosiParallelogram + 4) + *(int*)RosiParallelogram, *((int*)RosiParallelogram + 5) + *((int*)RosiParallelogram + 1));

        return new IntParallelogram(dParam2, dParam3, u);
    }

    /// <summary>
    /// Turns hundredths of a degree into degrees. The unsigned test is true only for alpha from
    /// -17999 to -1, and those get 360 added: -9000 gives 270, 9000 gives 90, while -18000 and
    /// below stay negative.
    /// </summary>
    internal static double Extra_DegreesCounterClockwise(int alpha) {

        double deg;

        if ((uint)(alpha + 17999) <= 17998U)
            deg = alpha * 0.01 + 360.0;
        else
            deg = alpha * 0.01;

        // Results within 0.01 of 360 collapse to 0, so alpha 36000 gives 0.0 rather than 360.0.
        if (deg >= 359.99 && deg <= 360.01)
            deg = 0.0;

        return deg;
    }

    /// <summary>
    /// The factor equals 1/72000, so the result is millipoints / 72000 * resolution rounded half
    /// away from zero. Example: 36000 millipoints at resolution 200 give 100.
    /// </summary>
    internal static int Extra_PointsToHundredthMillimeters(int millipoints, double resolution) {

        double doubleValue;

        doubleValue = ((double)(millipoints)) * 1.388888888888889e-05 * resolution;
        return ((doubleValue < 0.0) ? ((int)(doubleValue - 5.0e-01)) : ((int)(doubleValue + 5.0e-01)));
    }

    /// <summary>
    /// Same conversion, then raised to minValue when lower. Example: 100 millipoints at resolution
    /// 72 give 0.1, rounded to 0, and minValue 1 returns 1.
    /// </summary>
    internal static int Extra_PointsToHundredthMillimetersEx(int millipoints, double resolution, int minValue) {

        double doubleValue;
        int exactValue;

        doubleValue = ((double)(millipoints)) * 1.388888888888889e-05 * resolution;
        exactValue = ((doubleValue < 0.0) ? ((int)(doubleValue - 5.0e-01)) : ((int)(doubleValue + 5.0e-01)));

        return (exactValue < minValue) ? minValue : exactValue;
    }

    /// <summary>
    /// String layout used by all std.dx helpers: the first 16 bytes hold either the inline
    /// characters or a heap pointer, the int at byte 16 is the length and the int at byte 20 the
    /// capacity, with 15 marking the inline case. The target is set to empty without freeing
    /// anything, so it must not own a heap buffer yet; apa then copies all of _Right from offset 0
    /// with count uint.MaxValue.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.dx* op_Assign(std.dx* a, std.dx* _Right) {

        *(int*)((nint)a + 20) = 0xf;
        *(int*)((nint)a + 16) = 0;
        *(sbyte*)a = 0;
        apa(a, _Right, 0, uint.MaxValue);

        return (a);
    }

    /// <summary>
    /// Empty inline string: capacity 15, length 0 and a zero first byte.
    /// </summary>
    internal static unsafe std.dx* _std_string_Construct(std.dx* a) {

        *(int*)((nint)a + 20) = 0xf;
        *(int*)((nint)a + 16) = 0;
        *(sbyte*)a = 0;
        return (a);
    }

    /// <summary>
    /// Starts empty, then fills through assign, which takes over _Right's contents and leaves
    /// _Right with length and capacity 0.
    /// </summary>
    internal static unsafe std.dx* _std_string_Construct(std.dx* a, std.dx* _Right) {

        *(int*)((nint)a + 20) = 0xf;
        *(int*)((nint)a + 16) = 0;
        *(sbyte*)a = 0;
        assign(a, _Right);
        return (a);
    }

    /// <summary>
    /// A heap buffer exists only when capacity is 16 or more. After freeing it the string is back
    /// in the empty inline state, so a repeat call frees nothing.
    /// </summary>
    internal static unsafe void _std_string_Destruct(std.dx* a) {

        if (16 <= (uint)*(int*)((nint)a + 20))
            delete((void*)*(int*)a);
        *(int*)((nint)a + 20) = 0xf;
        *(int*)((nint)a + 16) = 0;
        *(sbyte*)a = 0;
    }

    /// <summary>
    /// The length comes from _Traits_length, so exactly the bytes before the first zero byte are
    /// passed to apa.
    /// </summary>
    internal static unsafe std.dx* _std_string_Construct(std.dx* a, sbyte* _Ptr) {

        *(int*)((nint)a + 20) = 0xf;
        *(int*)((nint)a + 16) = 0;
        *(sbyte*)a = 0;
        return (apa(a, _Ptr, _Traits_length(_Ptr)));
    }

    /// <summary>
    /// Returns the int at byte 16, which the other helpers use as the length; the capacity is the
    /// int at byte 20.
    /// </summary>
    internal static unsafe uint _std_String_Getres(std.dx* a) {
        return (uint)*(int*)((nint)a + 16);
    }

    /// <summary>
    /// Wide-string layout: up to 7 two-byte characters inline in the first 16 bytes, length at byte
    /// 16, capacity at byte 20, with capacity 7 marking the inline case. The target is reset to
    /// empty without freeing, then apj copies all of _Right.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.eh* op_Assign(std.eh* a, std.eh* _Right) {

        *(int*)((nint)a + 20) = 0x7;
        *(int*)((nint)a + 16) = 0;
        *(short*)a = 0;
        apj(a, _Right, 0, uint.MaxValue);

        return a;
    }

    internal static unsafe std.eh* _std_wstring_Construct(std.eh* a) {

        *(int*)((nint)a + 20) = 0x7;
        *(int*)((nint)a + 16) = 0;
        *(short*)a = 0;
        return (a);
    }

    /// <summary>
    /// A heap buffer is held only when the capacity is 8 or more; afterwards the string is empty
    /// and inline again.
    /// </summary>
    internal static unsafe void _std_wstring_Destruct(std.eh* a) {

        if (8 <= (uint)*(int*)((nint)a + 20))
            delete((void*)*(int*)a);
        *(int*)((nint)a + 20) = 0x7;
        *(int*)((nint)a + 16) = 0;
        *(short*)a = 0;
    }

    /// <summary>
    /// Resets to empty, then has api build a string of one _Ch.
    /// </summary>
    internal static unsafe std.eh* _std_wstring_Construct(std.eh* a, [MarshalAs(UnmanagedType.U2)] char _Ch) {

        *(int*)((nint)a + 20) = 0x7;
        *(int*)((nint)a + 16) = 0;
        *(short*)a = 0;
        return api(a, (uint)(1), _Ch);
    }

    internal static unsafe uint _std_wString_Getres(std.eh* a) {
        return (uint)*(int*)((nint)a + 16);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ei* op_Assign(ei* a, ei* Other) {

        *(int*)a = *(int*)Other;
        *(int*)((nint)a + 4) = *(int*)((nint)Other + 4);
        *(int*)((nint)a + 8) = *(int*)((nint)Other + 8);
        *(int*)((nint)a + 12) = *(int*)((nint)Other + 12);

        return (a);
    }

    /// <summary>
    /// Width is the second field minus the first: fields (10, 50) give 40.
    /// </summary>
    internal static unsafe int CRect_GetWidth(ei* a) {

        return *(int*)((nint)a + 4) - *(int*)a;
    }

    /// <summary>
    /// Same release-and-zero pattern for a 16-bit character array, through bgv; a zero field means
    /// nothing is left to free.
    /// </summary>
    internal static unsafe void _Std_Native_string_Close_WString(Native.fw* a) {
        uint ps = (uint)*((int*)a);

        if (ps != 0) {
            bgv((Native._CharArray16*)ps);
            *((int*)a) = 0;
        }
    }

    internal static unsafe void _Std_Native_string_Close_CharString(Native.fx* a) {
        uint ps = (uint)*((int*)a);

        if (ps != 0) {
            bgu((Native._CharArray8*)ps);
            *((int*)a) = 0;
        }
    }

    /// <summary>
    /// These pointer vectors share one layout: capacity at field 0, element count at field 1 and
    /// buffer pointer at field 2, all cleared here.
    /// </summary>
    internal static unsafe fb* std_vector_out_ptr_Construct(fb* a) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;

        return (a);
    }

    /// <summary>
    /// Clears the target without freeing first, so it must be raw or empty storage, then fills it
    /// through assign(fb*, fb*).
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe fb* op_Assign(fb* a, fb* Vector) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;

        assign(a, Vector);
        return (a);
    }

    internal static unsafe fb* std_vector_out_ptr_Assign(fb* a, fb* Vector) {
        // We need to guard against bizarre situations, such as constructs wherein the target object is also presented as the source.
        if (Vector == a)
            return (a);

        assign(a, Vector);

        return (a);
    }

    /// <summary>
    /// Hands the buffer to bgt when present and clears all three fields. The many *_Destruct,
    /// *_Free and *_Clear helpers below repeat this teardown for their own vector types, leaving an
    /// empty vector with capacity 0.
    /// </summary>
    internal static unsafe void std_vector_out_ptr_Destruct(fb* a) {
        uint ps = (uint)*((int*)a + 2);

        if (ps != 0)
            bgt((void*)ps);

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    internal static unsafe int std_vector_out_ptr_Size(fb* a) {
        return (*((int*)a + 1));
    }

    internal static unsafe fy* Extra_CStringPointerWrapper_Construct(fy* a) {

        *((int*)a) = 0;

        return (a);
    }

    /// <summary>
    /// The wrapper is one 4-byte pointer, returned as a CRoString pointer.
    /// </summary>
    internal static unsafe CRoString* Extra_CStringPointerWrapper_GetCString(fy* a) {
        return (CRoString*)(*((int*)a));
    }

    internal static unsafe void std_vector_CRoString_Ptr_Destruct(fz* a) {
        uint ps = (uint)(*((int*)a + 2));

        if (ps != 0)
            bgt((void*)ps);

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    internal static unsafe int std_vector_CRoString_Ptr_Size(fz* a) {
        return (*((int*)a + 1));
    }

    internal static unsafe void std_vector_CString_Destruct(fz* a) {
        uint ps = (uint)(*((int*)a + 2));

        if (ps != 0)
            bgt((void*)ps);

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    /// <summary>
    /// Address of entry Index in a buffer of 4-byte entries; Index must be below the count in field
    /// 1, which is not consulted.
    /// </summary>
    internal static unsafe int* std_vector_int_Ptr_At(fz* a, int Index) {

        return (int*)(Index * 4 + *((int*)a + 2));
    }

    /// <summary>
    /// Copy construction: clears the target, has asv make room when the source holds any elements,
    /// sets the count and lets asw copy that many CStdPosition entries from the source buffer.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ga* op_Assign(ga* a, ga* Vector) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;

        int VectorSize = *((int*)Vector + 1);
        if (0 < VectorSize) {
            asv(a, VectorSize);
        }

        *((int*)a + 1) = *((int*)Vector + 1);
        asw((CStdPosition*)(*((int*)a + 2)), (CStdPosition*)(*((int*)Vector + 2)), *((int*)Vector + 1));

        return (a);
    }

    /// <summary>
    /// The cast reference is one 4-byte pointer; both accessors below return it as a CRoHomReg
    /// pointer.
    /// </summary>
    internal static unsafe ek* EkCastReference_Construct(ek* a) {
        *(int*)a = 0;

        return (a);
    }

    internal static unsafe CRoHomReg* EkCastReference_DereferenceHomReg(ek* a) {

        return (CRoHomReg*)*((int*)a);
    }

    internal static unsafe CRoHomReg* EkCastReference_operator_deref(ek* a) {

        return (CRoHomReg*)*((int*)a);
    }

    internal static unsafe void std_vector_int_out_Destruct(gi* a) {
        uint ps = (uint)(*((int*)a + 2));

        if (ps != 0)
            bgt((void*)ps);

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    internal static unsafe void Extra_BoolPointerWrapper_Destruct(gi* a) {
        uint ps = (uint)(*((int*)a + 2));

        if (ps != 0)
            bgt((void*)ps);

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ew* op_Assign(ew* a, ew* Vector) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;

        assign(a, Vector);

        return (a);
    }

    /// <summary>
    /// Same teardown as the other pointer vectors: buffer to bgt, then all three fields cleared.
    /// </summary>
    internal static unsafe void LanguageProposalPtrList_Destruct(ew* a) {
        uint ps = (uint)(*((int*)a + 2));

        if (ps != 0) {
            bgt((void*)ps);
        }

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    internal static unsafe int LanguageProposalPtrList_Size(ew* a) {
        return (*((int*)a + 1));
    }

    /// <summary>
    /// Language codes are 4-byte entries, so entry Index lies Index * 4 bytes into the buffer.
    /// </summary>
    internal static unsafe ELanguageCode* LanguageProposalPtrList_At(ew* a, int Index) {

        return (ELanguageCode*)(Index * 4 + *((int*)a + 2));
    }

    /// <summary>
    /// Returns the fourth 4-byte field minus 2.
    /// </summary>
    internal static unsafe int std_vector_std_vector_int_ptr_Size(gm* a) {
        return (*((int*)a + 3) - 2);
    }

    internal static unsafe void std_vector_CFontResult_EFontResultProposal_ptr_Destruct(gp* a) {
        uint ps = (uint)(*((int*)a + 2));

        if (ps != 0)
            bgt((void*)ps);

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    internal static unsafe void std_vector_CFontReslt_EFontResultProposal_Ptr_Destruct(gp* a) {
        uint ps = (uint)(*((int*)a + 2));

        if (ps != 0)
            bgt((void*)ps);

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    /// <summary>
    /// Buffer to bgt, then all three fields cleared; std_vector_bool_ptr_Clear below does the same,
    /// so clearing also gives up the capacity.
    /// </summary>
    internal static unsafe void std_vector_bool_ptr_Destruct(gq* a) {
        uint ps = (uint)(*((int*)a + 2));

        if (ps != 0)
            bgt((void*)ps);

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    internal static unsafe void std_vector_bool_ptr_Clear(gq* a) {
        uint ps = (uint)(*((int*)a + 2));

        if (ps != 0)
            bgt((void*)ps);

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    internal static unsafe ep* CWordPointerWrapper_Construct(ep* a) {

        *(int*)a = 0;

        return (a);
    }

    internal static unsafe CRoWord* CWordPointerWrapper_DereferenceObject(ep* a) {

        return (CRoWord*)(*((int*)a));
    }

    internal static unsafe CRoWord* CWordPointerWrapper_operator_deref(ep* a) {

        return (CRoWord*)(*((int*)a));
    }

    /// <summary>
    /// Passes the stored value to afj when non-zero and then clears it, so a second call does
    /// nothing.
    /// </summary>
    internal static unsafe void std_vector_CWord_Ptr_out_Destruct(gu* a) {
        uint ps = (uint)(*((int*)a));

        if (ps != 0) {
            afj(ps);
            *((int*)a) = 0;
        }
    }

    internal static unsafe int std_vector_std_vector_int_Ptr_out_Size(gx* a) {
        return (*((int*)a + 1));
    }

    /// <summary>
    /// Entries are 4 bytes wide; the address of entry Index is returned.
    /// </summary>
    internal static unsafe gy* std_vector_std_vector_int_Ptr_out_At(gx* a, int Index) {

        return (gy*)(Index * 4 + *((int*)a + 2));
    }

    internal static unsafe int std_vector_CMatching_V2_Ptr_Size(gz* a) {
        return (*((int*)a + 1));
    }

    /// <summary>
    /// Same 4-byte indexing, returning the entry as an ek cast reference.
    /// </summary>
    internal static unsafe ek* std_vector_CMatching_V2_Ptr_At(gz* a, int Index) {

        return (ek*)(Index * 4 + *((int*)a + 2));
    }

    internal static unsafe int std_vector_CWord_Ptr_Size(ha* a) {
        return (*((int*)a + 1));
    }

    /// <summary>
    /// Entries are 4-byte word pointers.
    /// </summary>
    internal static unsafe ep* std_vector_CWord_Ptr_At(ha* a, int Index) {

        return (ep*)(Index * 4 + *((int*)a + 2));
    }

    /// <summary>
    /// Copy construction: clears the target, lets atn make room for a non-empty source, then ato
    /// copies count word pointers.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe eq* op_Assign(eq* a, eq* Vector) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;

        int VectorSize = *((int*)Vector + 1);
        if (0 < VectorSize) {
            atn(a, VectorSize);
        }

        *((int*)a + 1) = *((int*)Vector + 1);
        ato((CRoWord**)(*((int*)a + 2)), (CRoWord**)(*((int*)Vector + 2)), *((int*)Vector + 1));

        return (a);
    }

    /// <summary>
    /// Copies both ints of the pair.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ex* op_Assign(ex* a, ex* Other) {

        *((int*)a) = *((int*)Other);
        *((int*)a + 1) = *((int*)Other + 1);
        return (a);
    }

    internal static unsafe stdapi.et* Ptr_Construct(stdapi.et* a) {

        *(int*)a = 0;
        return (a);
    }

    /// <summary>
    /// Returns the stored pointer as an IImageWorkItem pointer; Ptr_Construct starts it at 0.
    /// </summary>
    internal static unsafe imgbin.IImageWorkItem* PtrOperatorStar(stdapi.et* a) {

        return (imgbin.IImageWorkItem*)(*((int*)a));
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its handle value in the first 4 bytes
    /// of the native object. transferPdfTextDataToWorkItemWrapper then sets the target and
    /// transferPdfTextDataFromWorkItemWrapper reads it. wrappedSegmentationWorkItem_Destruct must
    /// run once per construction to free the handle, or the handle and the PdfText it targets stay
    /// allocated.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe hg* wrappedSegmentationWorkItem_Construct(hg* WordProxySegmentationWorkItem) {
        IntPtr IntPtrHolder = (IntPtr)GCHandle.Alloc(null);
        *((int*)WordProxySegmentationWorkItem) = (int)IntPtrHolder.ToPointer();
        return (WordProxySegmentationWorkItem);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void wrappedSegmentationWorkItem_Destruct(hg* WordProxySegmentationWorkItem) {
        // The handle is rebuilt from the stored 4-byte value, freed, and the field zeroed.
        IntPtr IntPtrHolder = new IntPtr(*((int*)WordProxySegmentationWorkItem));

        GCHandle Handle = (GCHandle)IntPtrHolder;
        Handle.Free();
        *((int*)WordProxySegmentationWorkItem) = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe hg* transferPdfTextDataToWorkItemWrapper(hg* NativePdfDataWrapper, PdfText PdfDataAsManaged) {
        IntPtr IntPtrHolder = new IntPtr(*((int*)NativePdfDataWrapper));

        GCHandle Handle = (GCHandle)IntPtrHolder;

        // Setting the target drops the handle's reference to any earlier PdfText, which the
        // collector may then reclaim.
        Handle.Target = PdfDataAsManaged;
        return (NativePdfDataWrapper);
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe PdfText transferPdfTextDataFromWorkItemWrapper(hg* NativePdfDataWrapper) {
        IntPtr IntPtrHolder = new IntPtr(*((int*)NativePdfDataWrapper));

        GCHandle Handle = (GCHandle)IntPtrHolder;

        // Returns null when nothing has been transferred, since the handle starts with no target.
        return (PdfText)Handle.Target;
    }

    /// <summary>
    /// Three pointers: first element, end of used elements and end of storage, with allocator state
    /// at byte 12; elements are 28-byte strings.
    /// </summary>
    internal static unsafe std.hh* std_list_CCluster_Templ_Construct(std.hh* a) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;

        return (a);
    }

    internal static unsafe void std_list_CCluster_Templ_Destruct(std.hh* a) {

        std_list_CCluster_Templ__Tidy(a);
    }

    /// <summary>
    /// Address of element _Pos as first + 28 * _Pos; _Pos must be below the size.
    /// </summary>
    internal static unsafe std.dx* std_list_CCluster_Templ_at(std.hh* a, uint _Pos) {
        return (std.dx*)((int)(_Pos * 28) + *(int*)a);
    }

    /// <summary>
    /// Appends a copy of the string at _Val to the end of the used elements.
    /// </summary>
    internal static unsafe void std_list_CCluster_Templ_push_back(std.hh* a, std.dx* _Val) {

        uint last = (uint)*(int*)((nint)a + 4);
        // True when first <= _Val < used end, meaning _Val points at one of this vector's own
        // elements.
        bool isInside = !((nuint)_Val >= last) && !((uint)*(int*)a > (nuint)_Val);

        if (isInside) {
            // The element's index is taken before arl may regrow the storage, because the address
            // of that element may change with it.
            uint index = (uint)(((nint)_Val - *(int*)a) / 28);

            if ((int)last == *(int*)((nint)a + 8))
                arl(a, 1);

            // The source is rebuilt from the index and the current first pointer, then copied into
            // the slot at the old used end, which then moves forward by 28 bytes; arl is only
            // called when the used end has reached the storage end.
            _Construct_copy((std.hn*)((nint)a + 12), (std.dx*)*(int*)((nint)a + 4), (std.dx*)((int)(index * 28) + *(int*)a));
            *(int*)((nint)a + 4) += 28;
        }
        else {
            if ((int)last == *(int*)((nint)a + 8))
                arl(a, 1);

            _Construct_copy2((std.hn*)((nint)a + 12), (std.dx*)*(int*)((nint)a + 4), _Val);
            *(int*)((nint)a + 4) += 28;
        }
    }

    /// <summary>
    /// Each cast reference is one 4-byte pointer returned as the named type; both helpers of each
    /// pair below return the same value.
    /// </summary>
    internal static unsafe CRoPage* EuPageCastReference_operator_deref(eu* a) {

        return (CRoPage*)*((int*)a);
    }

    internal static unsafe CRoBlock* EyCastReference_DereferenceBlock(ey* a) {
        return (CRoBlock*)*((int*)a);
    }

    internal static unsafe CRoBlock* EyCastReference_operator_deref(ey* a) {

        return (CRoBlock*)*((int*)a);
    }

    internal static unsafe CRoLine* EzCastReference_DereferenceLine(ez* a) {

        return (CRoLine*)*((int*)a);
    }

    internal static unsafe CRoLine* EzCastReference_operator_deref(ez* a) {

        return (CRoLine*)*((int*)a);
    }

    internal static unsafe fa* std_vector_CRoChar_Construct(fa* a) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;

        return (a);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe fa* op_Assign(fa* a, fa* Vector) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;

        assign(a, Vector);

        return (a);
    }

    internal static unsafe int std_vector_CRoChar_Size(fa* a) {
        return (*((int*)a + 1));
    }

    /// <summary>
    /// CRoChar elements are 125 bytes apart, so element 2 starts 250 bytes into the buffer.
    /// </summary>
    internal static unsafe CRoChar* std_vector_CRoChar_At(fa* a, int Index) {

        return (CRoChar*)(Index * 125 + *((int*)a + 2));
    }

    internal static unsafe CDictionaryWordCandidate* CDictionaryWordCandidatePointerWrapper_DereferenceObject(gy* a) {

        return (CDictionaryWordCandidate*)(*((int*)a));
    }

    /// <summary>
    /// Move assignment. When the objects differ, the target's heap buffer is freed and the target
    /// reset to empty; a heap source hands over its pointer, while an inline source is copied. The
    /// length and capacity follow, and the source is left with length 0 and capacity 0.
    /// Self-assignment changes nothing.
    /// </summary>
    internal static unsafe std.dx* assign(std.dx* a, std.dx* _Right) {

        if ((nint)a != (nint)_Right) {
            if (16 <= (uint)*(int*)((nint)a + 20))
                delete((void*)*(int*)a);

            *(int*)((nint)a + 20) = 0xf;
            *(int*)((nint)a + 16) = 0;
            *(sbyte*)a = 0;

            // An inline source is copied as length + 1 bytes so the terminator comes along: "abc"
            // copies 4 bytes.
            if ((uint)*(int*)((nint)_Right + 20) < 16)
                memmove(a, _Right, (uint)(*(int*)((nint)_Right + 16) + 1));
            else {
                *(int*)a = *(int*)_Right;
                *(int*)_Right = 0;
            }

            *(int*)((nint)a + 16) = *(int*)((nint)_Right + 16);
            *(int*)((nint)a + 20) = *(int*)((nint)_Right + 20);

            *(int*)((nint)_Right + 16) = 0;
            *(int*)((nint)_Right + 20) = 0;
        }

        return (a);
    }

    /// <summary>
    /// Measures _Ptr up to its zero byte and passes the pointer and that length, which excludes the
    /// terminator, to apa; an empty string gives length 0.
    /// </summary>
    internal static unsafe std.dx* assign(std.dx* a, sbyte* _Ptr) {
        sbyte* srcPtr = _Ptr;

        if (*_Ptr != '\0') {
            do
                ++srcPtr;
            while (*srcPtr != '\0');
        }

        var ctr = (int)((nint)srcPtr - (nint)_Ptr);
        return (apa(a, _Ptr, (uint)(ctr)));
    }

    /// <summary>
    /// The allocator helpers in this stretch hold no state: construction returns the object as
    /// given, destruction does nothing and op_Assign returns its target.
    /// </summary>
    internal static unsafe std.hq* _Container_alloc_struct_Construct(std.hq* a, std.hi* _Al) {

        return (a);
    }

    internal static unsafe void _Container_alloc_struct_Destruct(std.hq* p) {
    }

    internal static unsafe std.hi* kernel_const_less_struct_Construct(std.hi* a) {

        return (a);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.hi* op_Assign(std.hi* a, std.hi* VPTR_init) {

        return a;
    }

    /// <summary>
    /// Frees _Ptr with delete; the size argument is not used.
    /// </summary>
    internal static unsafe void _Simple_alloc__Deallocate(std.hi* unnamed0, sbyte* _Ptr, uint unnamed1) {

        delete(_Ptr);
    }

    internal static unsafe std.ht* _Container_alloc_struct_Construct(std.ht* a, std.hk* _Al) {

        return a;
    }

    internal static unsafe void _Container_alloc_struct_Destruct(std.ht* p) {
    }

    internal static unsafe std.hk* kernel_const_less_struct_Construct(std.hk* a) {

        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.hk* op_Assign(std.hk* a, std.hk* VPTR_init) {

        return a;
    }

    internal static unsafe void _Std_Native_string_Free_WString(Native.fw* a) {
        uint ps = (uint)*((int*)a);

        if (ps != 0) {
            bgv((Native._CharArray16*)ps);
            *((int*)a) = 0;
        }
    }

    internal static unsafe void _Std_Native_string_Free_CharString(Native.fx* a) {
        uint ps = (uint)*((int*)a);

        if (ps != 0) {
            bgu((Native._CharArray8*)ps);
            *((int*)a) = 0;
        }
    }

    internal static unsafe void DtorRunner(fb* p) {
        uint ps = (uint)*((int*)p + 2);

        if (ps != 0)
            bgt((void*)ps);

        *((int*)p + 1) = 0;
        *((int*)p) = 0;
        *((int*)p + 2) = 0;
    }

    /// <summary>
    /// When the target's capacity is below the source count, the old buffer is released and the
    /// fields cleared before avf provides room for that count; otherwise the existing buffer is
    /// reused. The count is then set and the source's pointers copied in order. Example: capacity 4
    /// and source count 6 give a new buffer for 6.
    /// </summary>
    internal static unsafe void assign(fb* a, fb* VectorSrc) {

        int vectorSrcSize = *((int*)VectorSrc + 1);
        uint ps_;
        if (*((int*)a) < vectorSrcSize) {   // Need to increase the amount of capacity allocated.
            int x_ = vectorSrcSize;
            ps_ = (uint)*((int*)a + 2);
            if (ps_ != 0)
                bgt((void*)ps_);

            *((int*)a + 1) = 0;
            *((int*)a) = 0;
            *((int*)a + 2) = 0;
            avf(a, x_);
        }

        *((int*)a + 1) = *((int*)VectorSrc + 1);

        std_vector_out_ptr_Assign((CRoChar**)(*((int*)a + 2)), (CRoChar**)(*((int*)VectorSrc + 2)), *((int*)VectorSrc + 1));
    }

    /// <summary>
    /// New capacity is the old one plus half of it plus 8, with the half rounded down: 0 becomes 8,
    /// 8 becomes 20 and 20 becomes 38.
    /// </summary>
    internal static unsafe void CRoCharPtrList_SizeUp(fb* a) {
        int num = *((int*)a);

        CRoCharPtrList_Reserve(a, num + (num >> 1) + 8);
    }

    internal static unsafe void InstallPtrList(int* p) {
        bgt((void*)p);
    }

    /// <summary>
    /// Growth is left to asv with no release step before it; then the count is set and asw copies
    /// count CStdPosition entries.
    /// </summary>
    internal static unsafe void assign(ga* a, ga* VectorSrc) {
        int vectorSrcSize = *((int*)VectorSrc + 1);

        if (*((int*)a) < vectorSrcSize) {   // Need to increase the amount of capacity allocated.
            asv(a, vectorSrcSize);
        }

        *((int*)a + 1) = *((int*)VectorSrc + 1);
        asw((CStdPosition*)(*((int*)a + 2)), (CStdPosition*)(*((int*)VectorSrc + 2)), *((int*)VectorSrc + 1));
    }

    internal static unsafe void CLanguageProposalPtrList_Free(CLanguageProposal* p) {
        bgt((void*)p);
    }

    internal static unsafe void LanguageProposalPtrList_Free(ew* a) {
        uint ps = (uint)(*((int*)a + 2));

        if (ps != 0) {
            bgt((void*)ps);
        }

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    /// <summary>
    /// Same grow-then-copy sequence for language codes, with avj providing the buffer and an
    /// explicit copy loop.
    /// </summary>
    internal static unsafe void assign(ew* a, ew* VectorSrc) {

        int vectorSrcSize = *((int*)VectorSrc + 1);
        uint ps;
        if (*((int*)a) < vectorSrcSize) {   // Need to increase the amount of capacity allocated.
            int x = vectorSrcSize;
            ps = (uint)*((int*)a + 2);

            if (ps != 0)
                bgt((void*)ps);

            *((int*)a + 1) = 0;
            *((int*)a) = 0;
            *((int*)a + 2) = 0;
            avj(a, x);
        }

        *((int*)a + 1) = *((int*)VectorSrc + 1);

        int num1 = *((int*)VectorSrc + 1);
        ELanguageCode* p = (ELanguageCode*)*((int*)VectorSrc + 2);
        ELanguageCode* languageCode3 = (ELanguageCode*)*((int*)a + 2);

        if (0 < num1) {
            ELanguageCode* languageCode4 = languageCode3;
            // The loop reads each source entry at the fixed distance num2 from the destination
            // entry, so both buffers advance together; a count of 0 copies nothing.
            nint num2 = (nint)p - (nint)languageCode4;

            for (int num3 = num1; num3 > 0; --num3) {
                *((int*)languageCode4) = *(int*)(num2 + (nint)languageCode4);
                languageCode4 = (ELanguageCode*)((nint)languageCode4 + 4);
            }
        }
    }

    internal static unsafe int std_vector_hypothesis_list_aggregate_ptr_t_size(hy* a) {
        return (*((int*)a + 1));
    }

    internal static unsafe void DtorRunner(CFontResult.EFontResultProposal* p) {
        bgt((void*)p);
    }

    internal static unsafe void ReleaseIntArray(int* p) {
        bgt((void*)p);
    }

    /// <summary>
    /// Passes the stored value to afj when non-zero and then clears it, like
    /// std_vector_CWord_Ptr_out_Destruct.
    /// </summary>
    internal static unsafe void DtorRunner(gu* a) {
        uint num = (uint)*((int*)a);
        if (0 != num) {
            afj(num);
            *((int*)a) = 0;
        }
    }

    /// <summary>
    /// Same grow-then-copy sequence as the ga overload, using atn for room and ato for the word
    /// pointers.
    /// </summary>
    internal static unsafe void assign(eq* a, eq* VectorSrc) {
        int vectorSrcSize = *((int*)VectorSrc + 1);

        if (*((int*)a) < vectorSrcSize) {   // Need to increase the amount of capacity allocated.
            atn(a, vectorSrcSize);
        }

        *((int*)a + 1) = *((int*)VectorSrc + 1);
        ato((CRoWord**)(*((int*)a + 2)), (CRoWord**)(*((int*)VectorSrc + 2)), *((int*)VectorSrc + 1));
    }

    internal static unsafe ex* std_srcCoord_Construct(ex* a, int x0, int x1) {

        *((int*)a) = x0;
        *((int*)a + 1) = x1;

        return (a);
    }

    /// <summary>
    /// Writes a minus Other field by field into b and returns b: (7, 5) minus (2, 9) gives (5, -4).
    /// </summary>
    internal static unsafe ex* operator_ptr_minus_ptr(ex* a, ex* b, ex* Other) {

        *((int*)b) = *((int*)a) - *((int*)Other);
        *((int*)b + 1) = *((int*)a + 1) - *((int*)Other + 1);

        return (b);
    }

    /// <summary>
    /// begin and end copy the first and used-end pointers into the iterator.
    /// </summary>
    internal static unsafe std.ic* std_list_CCluster_Templ_begin(std.hh* a, std.ic* b) {
        *((int*)b) = *((int*)a);

        return b;
    }

    internal static unsafe std.ic* std_list_CCluster_Templ_end(std.hh* a, std.ic* b) {
        *((int*)b) = *((int*)a + 1);

        return b;
    }

    /// <summary>
    /// Returns true when _Ptr lies at or after the first element and before the used end.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_list_CCluster_Templ_cNotEqTo_cTemplIterator(std.hh* a, std.dx* _Ptr) {
        bool result = !((nuint)_Ptr >= (uint)*(int*)((nint)a + 4)) && !((uint)*(int*)a > (nuint)_Ptr);
        return result;
    }

    /// <summary>
    /// With storage present, calls bfw on the container, destroys each 28-byte string from first to
    /// used end and deletes the block; the three pointers are cleared whether or not storage
    /// existed.
    /// </summary>
    internal static unsafe void std_list_CCluster_Templ__Tidy(std.hh* a) {

        if (*(int*)a != 0) {
            bfw((std._Container_base0*)a);
            std.dx* _Pnext;
            std.dx* _Ptrm = (std.dx*)*(int*)((nint)a + 4);
            for (_Pnext = (std.dx*)*(int*)a; (nint)_Pnext != (nint)_Ptrm; _Pnext = (std.dx*)((nint)_Pnext + 28))
                std_namespace_CCluster_Templ_allocator_Destruct((std.hn*)((nint)a + 12), _Pnext);
            delete((void*)*(int*)a);
        }
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    internal static unsafe void Std_AssignDataStd_list_CCluster_Templ(std.hh* a, std.dx* _First, std.dx* _Last) {

    }

    internal static unsafe std.ie* std_vector_string_Construct(std.ie* a, std.hn* _Al) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe void std_vector_string_Destruct(std.ie* a) {
    }

    internal static unsafe std.hn* kernel_string_allocator_Construct(std.hn* a) {

        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.hn* op_Assign(std.hn* a, std.hn* b) {

        return a;
    }

    /// <summary>
    /// Same growth rule as CRoCharPtrList_SizeUp, applied through aub.
    /// </summary>
    internal static unsafe void std_vector_ev_SizeUp(ev* a) {
        int num = *(int*)a;

        aub(a, num + (num >> 1) + 8);
    }

    /// <summary>
    /// auc grows the storage only when capacity is short; then count 125-byte CRoChar elements are
    /// copied one by one through bge.
    /// </summary>
    internal static unsafe void assign(fa* a, fa* VectorSrc) {
        int vectorSrcSize = *(int*)((nint)VectorSrc + 4);

        if (*(int*)a < vectorSrcSize) {
            auc(a, vectorSrcSize);
        }

        *(int*)((nint)a + 4) = *(int*)((nint)VectorSrc + 4);
        assign((CRoChar*)*(int*)((nint)a + 8), (CRoChar*)*(int*)((nint)VectorSrc + 8), *(int*)((nint)VectorSrc + 4));
    }

    internal static unsafe void std_vector_CRoChar_SizeUp(fa* a) {
        int num = *(int*)a;

        aud(a, num + (num >> 1) + 8);
    }

    /// <summary>
    /// Clears the target as raw storage and lets aug fill it from Vector.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ih* op_Assign(ih* a, ih* Vector) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;

        aug(a, Vector);

        return (a);
    }

    internal static unsafe void std_vector_cy_Destruct(ih* a) {
        uint num = (uint)(*((int*)a + 2));
        if (num != 0)
            bgt((void*)num);
        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    internal static unsafe int std_vector_cy_Size(ih* a) {
        return (*((int*)a + 1));
    }

    /// <summary>
    /// cy entries are 12 bytes, the three ints written by
    /// std_CCluster_Templ_Index_Convert_Construct.
    /// </summary>
    internal static unsafe cy* std_vector_cy_At(ih* a, int Index) {

        return (cy*)(Index * 12 + *((int*)a + 2));
    }

    /// <summary>
    /// Copies all of _Right through apa from offset 0 with count uint.MaxValue; unlike assign,
    /// _Right keeps its contents.
    /// </summary>
    internal static unsafe std.dx* _std_string_Assign(std.dx* a, std.dx* _Right) {

        return (apa(a, _Right, 0, uint.MaxValue));
    }

    internal static unsafe std.hi* _std_string_Getal(std.dx* a, std.hi* b) {

        return b;
    }

    /// <summary>
    /// Writes _Count copies of _Ch from character index _Off in the active buffer: the heap block
    /// when capacity is 8 or more, the inline area otherwise. Neither the length nor the terminator
    /// changes, and a count of 0 writes nothing.
    /// </summary>
    internal static unsafe void _std_wstring_Chassign(std.eh* a, uint _Off, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch) {

        char* buffer;

        if (8 <= (uint)*(int*)((nint)a + 20))
            buffer = (char*)*(int*)a;
        else
            buffer = (char*)a;

        if (_Count == 1) {
            *(char*)((int)(_Off * 2) + (nint)buffer) = _Ch;
        }
        else {
            uint remaining = _Count;
            char* target = (char*)((int)(_Off * 2) + (nint)buffer);
            if (0 < _Count) {
                do {
                    *target = _Ch;
                    target = (char*)((nint)target + 2);
                } while (0 < --remaining);
            }
        }
    }

    /// <summary>
    /// Sets the length to _Newsize and writes a zero character at that index, so _Newsize must not
    /// exceed the capacity. Example: _Newsize 3 writes the terminator at byte 6 of the buffer.
    /// </summary>
    internal static unsafe void _std_wstring_Eos(std.eh* a, uint _Newsize) {

        *(int*)((nint)a + 16) = (int)_Newsize;
        char* buffer;

        if (8 <= (uint)*(int*)((nint)a + 20))
            buffer = (char*)*(int*)a;
        else
            buffer = (char*)a;

        *(short*)((int)(_Newsize * 2) + (nint)buffer) = 0;
    }

    internal static unsafe void _Simple_alloc__Deallocate(std.hk* unnamed0, char* _Ptr, uint unnamed1) {

        delete(_Ptr);
    }

    /// <summary>
    /// Discards the buffer and its contents, clears the fields, then has avf provide room for
    /// MaxCount.
    /// </summary>
    internal static unsafe void CRoCharPtrList_Reset(fb* a, int MaxCount) {
        uint ps = (uint)*((int*)a + 2);

        if (ps != 0)
            bgt((void*)ps);

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
        avf(a, MaxCount);
    }

    /// <summary>
    /// The old buffer pointer is saved before avf runs, because afterwards field 2 is read as the
    /// destination while the saved pointer is the source. The count is clipped to the new capacity,
    /// so shrinking drops trailing entries: count 10 reserved down to 6 keeps the first 6. The old
    /// buffer is freed only after the copy.
    /// </summary>
    internal static unsafe void CRoCharPtrList_Reserve(fb* a, int NewMaxCount) {
        CRoChar** oldData = (CRoChar**)*((int*)a + 2);

        avf(a, NewMaxCount);

        int maxCount = *(int*)a;
        if (*((int*)a + 1) > maxCount)
            *((int*)a + 1) = maxCount;

        int count = *((int*)a + 1);
        if (count > 0)
            std_vector_out_ptr_Assign((CRoChar**)*((int*)a + 2), oldData, count);

        if (oldData != null)
            bgt(oldData);
    }

    /// <summary>
    /// Copies Count 4-byte entries front to back at a fixed source-minus-destination distance;
    /// overlapping ranges come out right only when the destination starts at or before the source.
    /// A Count of 0 or less copies nothing.
    /// </summary>
    internal static unsafe void std_vector_out_ptr_Assign(CRoChar** pDestination, CRoChar** pSource, int Count) {
        if (0 < Count) {
            nint deltaPtr;
            CRoChar** pHead = pDestination;
            int num1 = (int)((nint)pSource - (nint)pDestination);
            var ps_ = Count;
            do {
                deltaPtr = num1 + (nint)pHead;
                *((int*)pHead) = *((int*)deltaPtr);  // a vector of pointers
                pHead = (CRoChar**)((nint)pHead + 4);
            } while (--ps_ > 0);
        }
    }

    internal static unsafe void CRoCharPtrList_Free(CRoChar** p) {
        bgt(p);
    }

    /// <summary>
    /// Same reset for the language list, with avj providing the new buffer.
    /// </summary>
    internal static unsafe void LanguageProposalPtrList_Reset(ew* a, int MaxCount) {
        uint ps = (uint)*((int*)a + 2);

        if (ps != 0)
            bgt((void*)ps);

        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
        avj(a, MaxCount);
    }

    /// <summary>
    /// Same front-to-back copy of 4-byte entries as std_vector_out_ptr_Assign, for language codes.
    /// </summary>
    internal static unsafe void Move_ELanguageCode_Ptr(ELanguageCode* pDestination, ELanguageCode* pSource, int Count) {
        if (0 < Count) {
            ELanguageCode* pHead = pDestination;
            int num1 = (int)((nint)pSource - (nint)pDestination);
            var ps_ = Count;
            do {
                *((int*)pHead) = *((int*)(num1 + (nint)pHead));
                pHead = (ELanguageCode*)((nint)pHead + 4);
            } while (--ps_ > 0);
        }
    }

    internal static unsafe void LanguageCodeList_Free(ELanguageCode* p) {
        bgt(p);
    }

    /// <summary>
    /// Elements are 32 bytes, so entry Index lies Index * 32 bytes into the buffer.
    /// </summary>
    internal static unsafe hm* std_vector_hypothesis_list_aggregate_ptr_t_at(hy* a, int Index) {
        return (hm*)(Index * 32 + *((int*)a + 2));
    }

    /// <summary>
    /// Capacity measures to the storage end and size to the used end, both divided by the 28-byte
    /// element size.
    /// </summary>
    internal static unsafe uint std_list_CCluster_Templ_capacity(std.hh* a) {
        return (uint)((*(int*)((nint)a + 8) - *(int*)a) / 28);
    }

    internal static unsafe uint std_list_CCluster_Templ_size(std.hh* a) {
        return (uint)((*(int*)((nint)a + 4) - *(int*)a) / 28);
    }

    /// <summary>
    /// 153391689 is the largest count whose 28-byte total, 4294967292, still fits in 32 bits.
    /// </summary>
    internal static unsafe uint std_list_CCluster_Templ_max_size(std.hh* a) {
        return 153391689U;
    }

    /// <summary>
    /// Destroys each 28-byte string in [_First, _Last); nothing happens when they are equal, and
    /// _Last must be reachable from _First in steps of 28.
    /// </summary>
    internal static unsafe void std_list_CCluster_Templ__Destroy(std.hh* a, std.dx* _First, std.dx* _Last) {
        std.dx* _Pnext = _First;

        if ((nint)_First != (nint)_Last) {
            do {
                std_namespace_CCluster_Templ_allocator_Destruct((std.hn*)((nint)a + 12), _Pnext);
                _Pnext = (std.dx*)((nint)_Pnext + 28);
            } while ((nint)_Pnext != (nint)_Last);
        }
    }

    /// <summary>
    /// Proposes the capacity plus half of it, measured to the storage end; when that would pass
    /// 153391689 the proposal is 0. The result is then raised to _Count when smaller. Example:
    /// capacity 10 with _Count 12 gives 15, with _Count 20 gives 20.
    /// </summary>
    internal static unsafe uint std_list_CCluster_Templ__Grow_to(std.hh* a, uint _Count) {
        uint _Capacity;
        uint size = (uint)((*(int*)((nint)a + 8) - *(int*)a) / 28);
        uint _Num = size >> 1;

        if (153391689U - _Num < size)
            _Capacity = 0;
        else
            _Capacity = _Num + size;
        if (_Capacity < _Count)
            _Capacity = _Count;

        return _Capacity;
    }

    internal static unsafe void _Simple_alloc__Deallocate(std.hn* unnamed0, std.dx* _Ptr, uint unnamed1) {
        delete(_Ptr);
    }

    /// <summary>
    /// Copies Count 125-byte characters one at a time with bge, walking the destination and reading
    /// the source at the same fixed distance.
    /// </summary>
    internal static unsafe void assign(CRoChar* pDestination, CRoChar* pSource, int Count) {
        if (0 < Count) {
            nint deltaPtr;
            CRoChar* pHead = pDestination;
            int num1 = (int)((nint)pSource - (nint)pDestination);
            var ps_ = Count;
            do {
                deltaPtr = num1 + (nint)pHead;
                bge(pHead, (CRoChar*)deltaPtr);
                pHead = (CRoChar*)((nint)pHead + 125);
            } while (--ps_ > 0);
        }
    }

    internal static unsafe void std_list_CCluster_Templ_Destruct(ih* a) {
        uint num = (uint)(*((int*)a + 2));
        if (num != 0)
            bgt((void*)num);
        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    /// <summary>
    /// Stores OtherNode, then Multiplicity, then Weight: the field order is not the parameter
    /// order, so Weight lands in the third int.
    /// </summary>
    internal static unsafe cy* std_CCluster_Templ_Index_Convert_Construct(cy* a, int OtherNode, int Weight, int Multiplicity) {

        *((int*)a) = OtherNode;
        *((int*)a + 1) = Multiplicity;
        *((int*)a + 2) = Weight;

        return (a);
    }

    /// <summary>
    /// Keeps only the element pointer; the container argument is not stored.
    /// </summary>
    internal static unsafe std.ic* kernel_list_iterator_construct(std.ic* a, std.dx* _Parg, std._Container_base0* _Pvector) {

        *((int*)a) = (int)_Parg;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_list_CCluster_Templ_template_list_const_iterator_operator_not_equal(std.cx* a, std.cx* _Right) {

        return (*((int*)a) != *((int*)_Right)) ? true : false;
    }

    /// <summary>
    /// Hands the pointer at byte 8 to bgt when non-zero and clears it together with the first two
    /// fields.
    /// </summary>
    internal static unsafe void std_OldToNew_Destruct(SOldToNew* a) {
        uint ps_;
        SOldToNew* _local = (SOldToNew*)((nint)a + 8);

        ps_ = (uint)*((int*)_local);
        if (ps_ != 0)
            bgt((void*)ps_);
        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)_local) = 0;
    }

    internal static unsafe std.dx* _std_string_AssignAll(std.dx* a, std.dx* _Right) {

        return (apa(a, _Right, 0, uint.MaxValue));
    }

    /// <summary>
    /// The max-size helpers return fixed limits: 4294967294 for narrow strings, 2147483646 for wide
    /// strings, 153391689 for 28-byte elements and 2147483647 for 2-byte elements.
    /// </summary>
    internal static unsafe uint _Simple_alloc__Max_size(std.dx* unnamed0) {

        return (4294967294U);
    }

    /// <summary>
    /// True only for a non-null _Ptr from the start of the active buffer up to, but not including,
    /// start + length, so the terminator position counts as outside. Example: a 5-character string
    /// at 0x1000 accepts 0x1000 through 0x1004.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool isInsideStringArray(std.dx* _This, sbyte* _Ptr) {

        if (_Ptr != null) {
            sbyte* pFirst;
            sbyte* handle;
            uint res;

            res = (uint)*((int*)_This + 5);
            if (16 <= res)
                handle = (sbyte*)*((int*)_This);
            else
                handle = (sbyte*)_This;
            if ((nuint)_Ptr >= (nuint)handle) {
                if (16 <= res)
                    pFirst = (sbyte*)*((int*)_This);
                else
                    pFirst = (sbyte*)_This;
                if ((nuint)(*((int*)_This + 4) + (nint)pFirst) > (nuint)_Ptr)
                    return true;
            }
        }

        return false;
    }

    internal static unsafe uint _Simple_alloc__Max_size(std.eh* _This) {
        return 2147483646U;
    }

    internal static unsafe void std_vector_out_ptr_Move(CRoChar** pDestination, CRoChar** pSource, int Count) {
        if (0 < Count) {
            nint deltaPtr;
            CRoChar** pHead = pDestination;
            int num1 = (int)((nint)pSource - (nint)pDestination);
            var ps_ = Count;
            do {
                deltaPtr = num1 + (nint)pHead;
                *((int*)pHead) = *((int*)deltaPtr);
                pHead = (CRoChar**)((nint)pHead + 4);
            } while (--ps_ > 0);
        }
    }

    internal static unsafe std.dx* _Simple_alloc__Allocate(std.hn* unnamed0, uint _Count) {

        return (std.dx*)axo(_Count, 0);
    }

    internal static unsafe uint _Simple_alloc__Max_size(std.hn* unnamed0) {

        return (153391689U);
    }

    /// <summary>
    /// Walks two arrays of 12-byte vector objects and assigns each source vector to its destination
    /// with assign(fb*, fb*).
    /// </summary>
    internal static unsafe void Move_std_vector_int_ptr(fb* pDestination, fb* pSource, int Count) {
        if (0 < Count) {
            fb* pHead = pDestination;
            nint deltaPtr;
            int num1 = (int)((nint)pSource - (nint)pDestination);
            var ps_ = Count;
            do {
                deltaPtr = num1 + (nint)pHead;
                // Pairs at the same address are skipped, so moving a range onto itself leaves it
                // as it was.
                if (deltaPtr != (nint)pHead)
                    assign(pHead, (fb*)deltaPtr);

                pHead = (fb*)((nint)pHead + 12);
            } while (--ps_ > 0);
        }
    }

    internal static unsafe void Move_CRoChar_Ptr(CRoChar* pDestination, CRoChar* pSource, int Count) {
        if (0 < Count) {
            nint deltaPtr;
            CRoChar* pHead = pDestination;
            int num1 = (int)((nint)pSource - (nint)pDestination);
            var ps_ = Count;
            do {
                deltaPtr = num1 + (nint)pHead;
                bge(pHead, (CRoChar*)deltaPtr);
                pHead = (CRoChar*)((nint)pHead + 125);
            } while (--ps_ > 0);
        }
    }

    internal static unsafe void Free_cy_Array(cy* p) {
        bgt((void*)p);
    }

    internal static unsafe std.cx* std_list_CCluster_Templ_const_iterator_kernel(std.cx* a, std.dx* _Parg, std._Container_base0* unnamed0) {

        *((int*)a) = (int)(_Parg);
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_list_CCluster_Templ_const_iterator_operator_equal(std.cx* a, std.cx* _Right) {
        bool result = *((int*)a) == *((int*)_Right) ? true : false;
        return result;
    }

    internal static unsafe void DtorRunner(iu* p) {
        uint num = (uint)*((int*)p);
        if (num != 0) {
            agb(num);
            *((int*)p) = 0;
        }
    }

    internal static unsafe uint _Simple_alloc__Max_size(std.hi* unnamed0) {

        return 0xffffffff;
    }

    internal static unsafe char* _Simple_alloc__Allocate(std.hk* _Al, uint _Count) {
        return (char*)axp(_Count, 0);
    }

    internal static unsafe uint _Simple_alloc__Max_size(std.hk* unnamed0) {

        return 2147483647U;
    }

    /// <summary>
    /// Counts up to 1073741823 are multiplied by 4. The int product can turn negative, as
    /// 0x20000000 * 4 does, but the uint cast restores 2147483648 bytes. Larger counts request
    /// 0xFFFFFFFF bytes from bhe.
    /// </summary>
    internal static unsafe CRoChar** _Allocate_Vector_Ptr(int Count) {
        int size;
        if ((uint)Count <= 1073741823U)
            size = Count * 4;
        else
            size = -1;
        return (CRoChar**)bhe((uint)(size));
    }

    /// <summary>
    /// Same size rule as _Allocate_Vector_Ptr for 4-byte language codes.
    /// </summary>
    internal static unsafe ELanguageCode* _Allocate_LanguageCode_Vector(int Count) {

        int size;
        if ((uint)Count <= 1073741823U)
            size = Count * 4;
        else
            size = -1;
        return (ELanguageCode*)bhe((uint)(size));
    }

    internal static unsafe void std_exception_ptr_Construct(std.cx* a, std.cx* b) {

        return;
    }

    internal static unsafe void PackedWordArray_Free(iu* p) {
        uint num = (uint)*((int*)p);
        if (num != 0) {
            agb(num);
            *((int*)p) = 0;
        }
    }

    /// <summary>
    /// Calls the nine-argument bgd overload on a with -1 for both int arguments, null pointers,
    /// false flags and default enum values.
    /// </summary>
    internal static unsafe void _FastImageToEvroLia_PdfText_Destruct(CRoChar* a) {

        bgd(a, -1, default(CRoObjNoRef.EFont), null, null, false, false, -1, default(ESegmentationRiskInfo));
    }

    /// <summary>
    /// 357913941 is the largest count whose 12-byte total fits in 32 bits; larger counts request
    /// 0xFFFFFFFF bytes. Each element starts as (-1, 0, -1), the values
    /// std_CCluster_Templ_Edge_Rec_Construct also writes, and a null block returns null.
    /// </summary>
    internal static unsafe cy* kernel_const_tree_Build_Headnode_ConstructAndInitialize(int Count) {
        int size;
        if ((uint)Count <= 357913941U)
            size = Count * 12;
        else
            size = -1;

        cy* pHead = (cy*)bhe((uint)(size));
        bool succeeded = false;
        cy* result;

        try {
            if (pHead != null) {
                cy* element = pHead;
                for (int idx = (Count - 1); idx >= 0; --idx) {
                    *(int*)element = -1;
                    *(int*)((nint)element + 4) = 0;
                    *(int*)((nint)element + 8) = -1;
                    element = (cy*)((nint)element + 12);
                }
                result = pHead;
            }
            else
                result = null;
            succeeded = true;
        }
        finally {
            // succeeded becomes true only after the fill, so the block is freed only if something
            // in the try throws.
            if (!succeeded)
                bgt(pHead);
        }

        return (result);
    }

    internal static unsafe jh* std_CCluster_Templ_Const_Iterator_Construct(jh* a) {

        *((int*)a) = 0;

        return (a);
    }

    internal static unsafe void std_CCluster_Templ_Edge_Rec_Construct(cy* a) {

        *((int*)a) = -1;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = -1;
    }

    /// <summary>
    /// Returns the pointer to the smaller value, and _Left when both values are equal.
    /// </summary>
    internal static unsafe int* std_utility_pair_of_less_than(int* _Left, int* _Right) {
        if (*_Right < *_Left)
            return _Right;

        return _Left;
    }

    internal static unsafe std.hi* std_namespace_const_less_struct_Construct(std.hi* _Arg) {
        return (_Arg);
    }

    internal static unsafe std.dx* std_namespace_kernel_allocator_Construct(std.dx* _Arg) {

        return (_Arg);
    }

    internal static unsafe std.dx* std_namespace_list_of_value_type_Construct(std.dx* _Val) {

        return (_Val);
    }

    /// <summary>
    /// Constructs a string in place at _Pdest: a null destination is skipped, otherwise the slot is
    /// set to empty inline and apa copies all of _Src. If apa throws, the finally calls the
    /// two-argument delete, which releases nothing. The allocate, allocate_copy and value_construct
    /// helpers below follow the same steps.
    /// </summary>
    internal static unsafe void _Construct_copy(std.hn* _Alval, std.dx* _Pdest, std.dx* _Src) {
        std.dx* _Ptr = (std.dx*)_Pdest;
        bool ownsMemory = false;

        try {
            if (_Pdest == null)
                ownsMemory = true;
            else {
                *((int*)_Pdest + 5) = 15;
                *((int*)_Pdest + 4) = 0;
                *((sbyte*)_Pdest) = 0;
                apa(_Pdest, _Src, 0, uint.MaxValue);
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr, _Pdest);
            }
        }
    }

    /// <summary>
    /// Same in-place copy as _Construct_copy.
    /// </summary>
    internal static unsafe void _Construct_copy2(std.hn* _Alval, std.dx* _Pdest, std.dx* _Src) {
        std.dx* _Ptr;
        void* _Voidptr = _Pdest;
        _Ptr = (std.dx*)_Pdest;
        bool ownsMemory = false;

        try {
            if (_Pdest == null)
                ownsMemory = true;
            else {
                *((int*)_Pdest + 5) = 15;
                *((int*)_Pdest + 4) = 0;
                *((sbyte*)_Pdest) = 0;
                apa(_Pdest, _Src, 0, uint.MaxValue);
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr, _Voidptr);
            }
        }
    }

    /// <summary>
    /// Always false; std_namespace_const_less_struct_operator_less_equal always returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_namespace_const_less_struct_operator_less(std.hi* _Left, std.hi* _Right) {
        return (false);
    }

    /// <summary>
    /// Assigns each 28-byte string from [_First, _Last) to the matching slot from _Dest with
    /// assign, which moves, so the sources end with length and capacity 0. Returns the slot after
    /// the last one written, or _Dest when the range is empty.
    /// </summary>
    internal static unsafe std.dx* arrayCopy(std.dx* _First, std.dx* _Last, std.dx* _Dest) {

        var pDest = _Dest;
        var ps = _First;
        if (_First != _Last) {
            do {
                assign(pDest, ps);
                pDest = (std.dx*)((nint)pDest + 28);
                ps = (std.dx*)((nint)ps + 28);
            } while ((nint)ps != (nint)_Last);
        }

        return pDest;
    }

    /// <summary>
    /// Passes the range and the allocator at byte 12 to aya with a non-scalar iterator tag and
    /// returns what aya returns.
    /// </summary>
    internal static unsafe std.dx* std_container_base_of_allocator_type_allocate(std.hh* a, std.dx* _First, std.dx* _Last, std.dx* _Ptr) {

        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        std.dx* pNext = aya(_First, _Last, _Ptr, (std.hn*)((nint)a + 12), null, tag);

        return (pNext);
    }

    internal static unsafe void std_kernel_of_allocator_type_deallocate(std.dx* _First, std.dx* _Last, std.hn* _Al) {

        std.dx* pFirst = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                std_namespace_CCluster_Templ_allocator_Destruct(_Al, pFirst);
                pFirst = (std.dx*)((nint)pFirst + 28);
            } while ((nint)pFirst != (nint)_Last);
        }
    }

    internal static unsafe void std_kernel_of_allocator_type_allocate_copy(std.hn* a, std.dx* _Ptr, std.dx* _Val) {
        std.dx* _Ptr1 = _Ptr;
        void* _Voidptr = (void*)_Ptr;
        bool ownsMemory = false;

        try {
            if (_Ptr == null)
                ownsMemory = true;
            else {
                *((int*)_Ptr + 5) = 15;
                *((int*)_Ptr + 4) = 0;
                *((sbyte*)_Ptr) = 0;
                apa(_Ptr, _Val, 0, uint.MaxValue);
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr1, _Voidptr);
            }
        }
    }

    internal static unsafe std.dx* std_kernel_pointer_nonconst_second_type_Construct(std.dx* _Arg) {

        return (_Arg);
    }

    internal static unsafe void std_kernel_of_allocator_type_allocate(std.hn* _Al, std.dx* _Ptr, std.dx* _Val) {
        std.dx* _Ptr1 = _Ptr;
        bool ownsMemory = false;

        try {
            if (_Ptr == null)
                ownsMemory = true;
            else {
                *((int*)_Ptr + 5) = 15;
                *((int*)_Ptr + 4) = 0;
                *((sbyte*)_Ptr) = 0;
                apa(_Ptr, _Val, 0, uint.MaxValue);
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr1, _Ptr);
            }
        }
    }

    internal static unsafe std.dx* std_kernel_pointer_nonconst_first_type_Construct(std.dx* _Arg) {

        return (_Arg);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_namespace_const_less_struct_operator_less_equal(std.hi* _Left, std.hi* _Right) {
        return (true);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag _Iter_cat(std.dx* unnamed0, std.dx* unnamed1) {

        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe std.dx* arrayCopy(std.dx* _First, std.dx* _Last, std.dx* _Dest, std._Nonscalar_ptr_iterator_tag unnamed0) {
        if (_First != _Last)
            do {
                assign(_Dest, _First);
                _Dest = (std.dx*)((nint)_Dest + 28);
                _First = (std.dx*)((nint)_First + 28);
            } while (_First != _Last);

        return (_Dest);
    }

    internal static unsafe std.dx* std_CCluster_Templ_Allocator_Construct(std.dx* _First, std.dx* _Last, std.dx* _Dest, std.hn* _Al) {

        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);

        return (aya(_First, _Last, _Dest, _Al, null, tag));
    }

    internal static unsafe void std_kernel_of_allocator_type_deallocate_nonTrivialTypes(std.dx* _First, std.dx* _Last, std.hn* _Al, std._Nonscalar_ptr_iterator_tag unnamed0) {

        if (_First != _Last) {
            do {
                std_namespace_CCluster_Templ_allocator_Destruct(_Al, _First);
                _First = (std.dx*)((nint)_First + 28);
            } while (_First != _Last);
        }
    }

    internal static unsafe void std_simple_alloc_of_value_construct(std.dx* _Ptr, std.dx* _Val) {
        std.dx* _Ptr1 = _Ptr;
        void* _Voidptr = (void*)_Ptr;
        bool ownsMemory = false;

        try {
            if (_Ptr == null)
                ownsMemory = true;
            else {
                *((int*)_Ptr + 5) = 15;
                *((int*)_Ptr + 4) = 0;
                *((sbyte*)_Ptr) = 0;
                apa(_Ptr, _Val, 0, uint.MaxValue);
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr1, _Voidptr);
            }
        }
    }

    /// <summary>
    /// Moves rather than copies: assign leaves _Right with length and capacity 0.
    /// </summary>
    internal static unsafe std.dx* _std_string_Move(std.dx* a, std.dx* _Right) {

        return (assign(a, _Right));
    }

    internal static unsafe std.dx* std_exception_reference_Construct(std.dx* _Arg) {

        return (_Arg);
    }

    /// <summary>
    /// Returns null whatever a is.
    /// </summary>
    internal static unsafe std.dx* std_kernel_allocator_Construct(std.dx* a) {

        return (null);
    }

    /// <summary>
    /// Frees a heap buffer when capacity is 16 or more and resets the slot to empty inline, so a
    /// second call finds capacity 15 and frees nothing. The allocator argument is not read;
    /// std_possess_CCluster_Templ_Destruct and std_kernel_of_allocator_type_deallocate below do the
    /// same.
    /// </summary>
    internal static unsafe void std_namespace_CCluster_Templ_allocator_Destruct(std.hn* _Alval, std.dx* _Pdest) {
        if (16 <= (uint)*((int*)_Pdest + 5))
            delete((void*)*((int*)_Pdest));

        *((int*)_Pdest + 5) = 15;
        *((int*)_Pdest + 4) = 0;
        *((sbyte*)_Pdest) = 0;
    }

    internal static unsafe void std_possess_CCluster_Templ_Destruct(std.hn* a, std.dx* _Pdest) {
        if (16 <= (uint)*((int*)_Pdest + 5))
            delete((void*)*((int*)_Pdest));

        *((int*)_Pdest + 5) = 15;
        *((int*)_Pdest + 4) = 0;
        *((sbyte*)_Pdest) = 0;
    }

    /// <summary>
    /// Like _Construct_copy, but fills the slot with assign, which takes the contents away from
    /// _Src; std_kernel_of_allocator_type_allocate_move works the same way.
    /// </summary>
    internal static unsafe void std_element_CCluster_Templ_Construct_Destruct(std.hn* _Alval, std.dx* _Pdest, std.dx* _Src) {
        std.dx* _Ptr = (std.dx*)_Pdest;
        bool ownsMemory = false;

        try {
            if (_Pdest == null)
                ownsMemory = true;
            else {
                *((int*)_Pdest + 5) = 15;
                *((int*)_Pdest + 4) = 0;
                *((sbyte*)_Pdest) = 0;
                assign(_Pdest, _Src);
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr, _Pdest);
            }
        }
    }

    internal static unsafe void std_kernel_of_allocator_type_deallocate(std.dx* _Ptr) {
        if (16 <= (uint)*((int*)_Ptr + 5))
            delete((void*)*((int*)_Ptr));

        *((int*)_Ptr + 5) = 15;
        *((int*)_Ptr + 4) = 0;
        *((sbyte*)_Ptr) = 0;
    }

    /// <summary>
    /// Destroys the string and, when bit 0 of b is set, also deletes its memory.
    /// </summary>
    internal static unsafe void* std_kernel_of_allocator_type_Construct_Destruct(std.dx* a, uint b) {
        if (16 <= (uint)*((int*)a + 5))
            delete((void*)*((int*)a));

        *((int*)a + 5) = 15;
        *((int*)a + 4) = 0;
        *((sbyte*)a) = 0;
        if ((b & 1) != 0)
            delete(a);

        return (a);
    }

    internal static unsafe void std_kernel_of_allocator_type_allocate_move(std.hn* a, std.dx* _Ptr, std.dx* _Val) {
        std.dx* _Ptr1 = _Ptr;
        bool ownsMemory = false;

        try {
            if (_Ptr == null)
                ownsMemory = true;
            else {
                *((int*)_Ptr + 5) = 15;
                *((int*)_Ptr + 4) = 0;
                *((sbyte*)_Ptr) = 0;
                assign(_Ptr, _Val);
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr1, _Ptr);
            }
        }
    }

    /// <summary>
    /// Clears three fields as raw storage, then lets bhm fill the target from Source.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe OldStringBuilder.CStdXmlString* operator_copy(OldStringBuilder.CStdXmlString* a, OldStringBuilder.CStdXmlString* Source) {

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;

        bhm(a, Source);
        return (a);
    }

    /// <summary>
    /// The ye flag makes the AssemblyResolve subscription happen once; later calls do nothing.
    /// </summary>
    internal static void _CXX_7_Addon() {

        if (false == ye) {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CXX_7_assemblyResolve);
            ye = true;
        }
    }

    /// <summary>
    /// Each failed assembly lookup in the current domain is handed to ayj by name and its result
    /// returned to the runtime; a null result lets the lookup fail as usual.
    /// </summary>
    internal static Assembly CXX_7_assemblyResolve(object sender, ResolveEventArgs args) {

        return ayj(args.Name);
    }

    internal static unsafe void _Container_alloc_struct_Construct(std._Bool_struct* a) {

        return;
    }

    /// <summary>
    /// Returns true when the two values are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool comparison_CCluster_Templ_structure_less(int* _Left, int* _Right) {
        return (*_Left == *_Right) ? true : false;
    }

    internal static int semError() {

        return -1;
    }

    internal static unsafe SegmentProperties* SegmentProperties_Construct(SegmentProperties* a) {

        return (a);
    }

    /// <summary>
    /// Copies BlankWidth into the first field and Pitch into the second, turning -1 into 0; other
    /// negative values are kept as they are.
    /// </summary>
    internal static unsafe SegmentProperties* SegmentProperties_Construct(SegmentProperties* a, TextLineSegment segment) {

        int num = segment.BlankWidth;
        *((int*)a) = num;

        if (num == -1) {
            *((int*)a) = 0;
        }

        num = segment.Pitch;

        *((int*)a + 1) = num;

        if (num == -1) {
            *((int*)a + 1) = 0;
        }

        return (a);
    }

    /// <summary>
    /// Runs baa and then bhr on the sub-object at byte offset 96.
    /// </summary>
    internal static unsafe void std_c_string_container_of_allocator_type_destruct(std.mt* a) {
        std.mt* _Mybase = (std.mt*)((nint)a + 96);
        baa(_Mybase);
        bhr((std.fm*)_Mybase);
    }

    /// <summary>
    /// Writes the tag values shared by a segment through bis and bit.
    /// </summary>
    internal static unsafe void SetCommonTiffPdfProperties(Word blankWordForWordRefinementOperationOrNull, SegmentProperties* segmentProps, double verticalResolution, TagBuffer* Tag) {
        bis(Tag, 1024, 0);

        if (blankWordForWordRefinementOperationOrNull != null) {
            short scaledBlankWidth;
            int actualPitch;

            // Blank width is the word's geometry width divided by verticalResolution and
            // multiplied by 2540, truncated to short: width 30 at 300 gives 254, written as tag
            // 1029.
            scaledBlankWidth = (short)(int)((int)blankWordForWordRefinementOperationOrNull.Geometry.GetWidth() / verticalResolution * 2540.0);
            bit(Tag, 1029, scaledBlankWidth);

            // The divisor is the first SegmentProperties field, which SegmentProperties_Construct
            // fills from BlankWidth. When positive it is written as tag 1040, and the blank width
            // divided by it, with integer division, goes to tag 1028 with 0 replaced by 1: 254 and
            // 127 give 2. A value of 0 or below writes 1 to tag 1028.
            actualPitch = *((int*)segmentProps);
            if (actualPitch > 0) {
                short tiffCol;

                bit(Tag, 1040, actualPitch);
                tiffCol = (short)(int)(scaledBlankWidth / *((int*)segmentProps) + 0.5);
                if (0 == tiffCol)
                    bit(Tag, 1028, 1);
                else
                    bit(Tag, 1028, tiffCol);
            }
            else
                bit(Tag, 1028, 1);
        }

        // The second field, filled from Pitch, is written as tag 1041 only when positive, whether
        // or not a word was given.
        if ((*((int*)segmentProps + 1)) > 0)
            bit(Tag, 1041, *((int*)segmentProps + 1));
    }

    /// <summary>
    /// Takes every word's geometry, has IntParallelogram build one surrounding parallelogram from
    /// them, writes it as tag 1026 through azd and then writes tag 1025 with 0.
    /// </summary>
    internal static unsafe void SetWordPdfRect(List<Word> wordList, TagBuffer* Tag) {
        List<IntParallelogram> geometries = new List<IntParallelogram>();
        IntParallelogram wordPdfRectGeometry;

        foreach (Word word in wordList) {
            geometries.Add(word.Geometry);
        }

        wordPdfRectGeometry = IntParallelogram.GetSurroundingParallelogramOfNearlyParallelRectangularInputObjects(geometries);

        azd(1026, wordPdfRectGeometry, Tag);
        bis(Tag, 1025, 0);
    }

    /// <summary>
    /// Writes a numeric font code through bdFont. When segmentFont is null nothing is written, so
    /// the caller's preset value survives.
    /// </summary>
    internal static unsafe void ConvertManagedFontFamilyToPdfName(IFontProperty segmentFont, short* bdFont) {
        if (null != segmentFont) {

            FontFamily bdFontFamily = segmentFont.FontFamily;

            // Indexed machine fonts and handwriting give 0 before the table is consulted; listed
            // families get their fixed code and any other family 0.
            if (FontFamilyHelper.IsIndexedMachineFont(bdFontFamily))
                *bdFont = (short)0;
            else if (FontFamilyHelper.IsHandwriting(bdFontFamily))
                *bdFont = (short)0;
            else
                switch (bdFontFamily) {
                    case (FontFamily.MONOSPACED_FONTFAMILY):
                            *bdFont = (short)(101);
                            break;

                    case (FontFamily.COURIER_NEW_FONTFAMILY):
                            *bdFont = (short)(1);
                            break;

                    case (FontFamily.ARIAL_NARROW_FONTFAMILY):
                            *bdFont = (short)(2);
                            break;

                    case (FontFamily.BERNHARD_MODERN_BOLD_FONTFAMILY):
                            *bdFont = (short)(3);
                            break;

                    case (FontFamily.COMMERCIAL_PI_FONTFAMILY):
                            *bdFont = (short)(4);
                            break;

                    case (FontFamily.TIMES_NEW_ROMAN_FONTFAMILY):
                            *bdFont = (short)(157);
                            break;

                    case (FontFamily.ARIAL_UNICODE_MS_FONTFAMILY):
                            *bdFont = (short)(156);
                            break;

                    case (FontFamily.OCR_B_MT_FONTFAMILY):
                            *bdFont = (short)(102);
                            break;

                    case (FontFamily.BRADLEY_HAND_ITC_FONTFAMILY):
                            *bdFont = (short)(103);
                            break;

                    case (FontFamily.GILL_SANS_MT_FONTFAMILY):
                            *bdFont = (short)(104);
                            break;

                    case (FontFamily.GILL_SANS_MT_CONDENSED_FONTFAMILY):
                            *bdFont = (short)(105);
                            break;

                    case (FontFamily.STENCIL_FONTFAMILY):
                            *bdFont = (short)(106);
                            break;

                    case (FontFamily.ENGRAVERS_MT_FONTFAMILY):
                            *bdFont = (short)(107);
                            break;

                    case (FontFamily.FRENCH_SCRIPT_MT_FONTFAMILY):
                            *bdFont = (short)(108);
                            break;

                    case (FontFamily.LUCIDA_CALLIGRAPHY_ITALIC_FONTFAMILY):
                            *bdFont = (short)(158);
                            break;

                    case (FontFamily.ARIAL_BOLD_FONTFAMILY):
                            *bdFont = (short)(109);
                            break;

                    case (FontFamily.CENTURY_NOVA_FONTFAMILY):
                            *bdFont = (short)(110);
                            break;

                    case (FontFamily.MINITEL1_FONTFAMILY):
                            *bdFont = (short)(111);
                            break;

                    case (FontFamily.AMERICAN_TYPEWRITER_FONTFAMILY):
                            *bdFont = (short)(112);
                            break;

                    case (FontFamily.FMP_G_3_9_FONTFAMILY):
                            *bdFont = (short)(113);
                            break;

                    case (FontFamily.MATANZA_FONTFAMILY):
                            *bdFont = (short)(114);
                            break;

                    case (FontFamily.MINITEL1B_CYRILLIC_FONTFAMILY):
                            *bdFont = (short)(115);
                            break;

                    case (FontFamily.IDAUTOMATION_USCONGRESS_FONTFAMILY):
                            *bdFont = (short)(116);
                            break;

                    case (FontFamily.AGARAMOND_FONTFAMILY):
                            *bdFont = (short)(117);
                            break;

                    case (FontFamily.AGARAMOND_ITALIC_FONTFAMILY):
                            *bdFont = (short)(118);
                            break;

                    case (FontFamily.MADERA_FONTFAMILY):
                            *bdFont = (short)(119);
                            break;

                    case (FontFamily.AGARAMOND_SEMIBOLD_FONTFAMILY):
                            *bdFont = (short)(159);
                            break;

                    case (FontFamily.AGARAMOND_SEMIBOLD_ITALIC_FONTFAMILY):
                            *bdFont = (short)(120);
                            break;

                    case (FontFamily.MADERA_ROUNDED_LIGHT_FONTFAMILY):
                            *bdFont = (short)(160);
                            break;

                    case (FontFamily.MADERA_HEAVY_FONTFAMILY):
                            *bdFont = (short)(121);
                            break;

                    case (FontFamily.MADERA_ROUNDED_BOLD_FONTFAMILY):
                            *bdFont = (short)(122);
                            break;

                    case (FontFamily.MADERA_BOLD_FONTFAMILY):
                            *bdFont = (short)(161);
                            break;

                    case (FontFamily.AGARAMOND_BOLD_FONTFAMILY):
                            *bdFont = (short)(123);
                            break;

                    case (FontFamily.MADERA_LIGHT_FONTFAMILY):
                            *bdFont = (short)(124);
                            break;

                    case (FontFamily.MADERA_ROUNDED_HEAVY_FONTFAMILY):
                            *bdFont = (short)(125);
                            break;

                    case (FontFamily.AGARAMOND_BOLD_ITALIC_FONTFAMILY):
                            *bdFont = (short)(126);
                            break;

                    case (FontFamily.AGARAMOND_SEMIBOLD_ITALIC2_FONTFAMILY):
                            *bdFont = (short)(162);
                            break;

                    case (FontFamily.VERDANA_FONTFAMILY):
                            *bdFont = (short)(127);
                            break;

                    case (FontFamily.MADERA_ROUNDED_FONTFAMILY):
                            *bdFont = (short)(128);
                            break;

                    case (FontFamily.MT_EXTRA1_FONTFAMILY):
                            *bdFont = (short)(129);
                            break;

                    case (FontFamily.LIBERATION_SANS_FONTFAMILY):
                            *bdFont = (short)(130);
                            break;

                    case (FontFamily.MADERA_REGULAR_FONTFAMILY):
                            *bdFont = (short)(131);
                            break;

                    case (FontFamily.AGARAMOND_ITALIC2_FONTFAMILY):
                            *bdFont = (short)(132);
                            break;

                    case (FontFamily.AGARAMOND_SEMIBOLD2_FONTFAMILY):
                            *bdFont = (short)(133);
                            break;

                    case (FontFamily.CENTURY_GOTHIC_FONTFAMILY):
                            *bdFont = (short)(134);
                            break;

                    case (FontFamily.ARIAL_NARROW_BOLD_FONTFAMILY):
                            *bdFont = (short)(163);
                            break;

                    case (FontFamily.ARIAL_NARROW_ITALIC_FONTFAMILY):
                            *bdFont = (short)(164);
                            break;

                    case (FontFamily.ARIAL_NARROW_BOLD_ITALIC_FONTFAMILY):
                            *bdFont = (short)(165);
                            break;

                    case (FontFamily.AGARAMOND_LIGHT_FONTFAMILY):
                            *bdFont = (short)(135);
                            break;

                    case (FontFamily.AGARAMOND_SEMIBOLD_CONDENSED_FONTFAMILY):
                            *bdFont = (short)(136);
                            break;

                    case (FontFamily.AGARAMOND_SMALL_CAPS_FONTFAMILY):
                            *bdFont = (short)(137);
                            break;

                    case (FontFamily.AGARAMOND_SMALL_CAPS2_FONTFAMILY):
                            *bdFont = (short)(138);
                            break;

                    case (FontFamily.AGARAMOND_SUBSCRIPT_FONTFAMILY):
                            *bdFont = (short)(139);
                            break;

                    case (FontFamily.AGARAMOND_SUPERSCRIPT_FONTFAMILY):
                            *bdFont = (short)(140);
                            break;

                    case (FontFamily.CALIBRI_FONTFAMILY):
                            *bdFont = (short)(141);
                            break;

                    case (FontFamily.CAMBRIA_FONTFAMILY):
                            *bdFont = (short)(142);
                            break;

                    case (FontFamily.SPORTS_CLUB_FONTFAMILY):
                            *bdFont = (short)(143);
                            break;

                    case (FontFamily.LIBERATION_SERIF_FONTFAMILY):
                            *bdFont = (short)(144);
                            break;

                    case (FontFamily.CENTURY_OLD_FONTFAMILY):
                            *bdFont = (short)(145);
                            break;

                    case (FontFamily.CATHEDRAL_FONTFAMILY):
                            *bdFont = (short)(146);
                            break;

                    case (FontFamily.FIDELITYPLAIN_FONTFAMILY):
                            *bdFont = (short)(147);
                            break;

                    case (FontFamily.COURIER_NEW_BOLD_FONTFAMILY):
                            *bdFont = (short)(148);
                            break;

                    case (FontFamily.COURIER_NEW_ITALIC_FONTFAMILY):
                            *bdFont = (short)(149);
                            break;

                    case (FontFamily.COURIER_NEW_BOLD_ITALIC_FONTFAMILY):
                            *bdFont = (short)(150);
                            break;

                    case (FontFamily.MRZ_FONTFAMILY):
                            *bdFont = (short)(152);
                            break;

                    case (FontFamily.TREBUCHET_MS_FONTFAMILY):
                            *bdFont = (short)(153);
                            break;

                    case (FontFamily.VIVALDI_FONTFAMILY):
                            *bdFont = (short)(166);
                            break;

                    case (FontFamily.TIMES_NEW_ROMAN_BOLD_FONTFAMILY):
                            *bdFont = (short)(167);
                            break;

                    case (FontFamily.WILLOW_FONTFAMILY):
                            *bdFont = (short)(154);
                            break;

                    case (FontFamily.WINGDINGS_FONTFAMILY):
                            *bdFont = (short)(155);
                            break;

                    default:
                            *bdFont = (short)0;
                            break;
                }
        }
    }

    /// <summary>
    /// Builds a bit set from the style; null or unknown styles give 0. Example: a bold slanted
    /// style gives 6.
    /// </summary>
    internal static short EvroLiaFontStyleToPdfFormatFontStyle(IFontProperty font) {

        short fontStyle = 0;

        if (null != font) {

            FontStyle evroLiaFontStyle = font.FontStyle;

            if (FontStyleHelper.IsUnknown(evroLiaFontStyle) == false) {

                // The inhomogeneous test assigns 8 rather than ORing it, which only works because
                // it runs before the other bits are added: 2 for slanted, 4 for bold and 1 for
                // membership of style value 1.
                if (FontStyleHelper.IsInhomogeneous(evroLiaFontStyle))
                    fontStyle = 8;

                if (FontStyleHelper.IsSlanted(evroLiaFontStyle))
                    fontStyle |= 2;

                if (FontStyleHelper.IsBold(evroLiaFontStyle))
                    fontStyle |= 4;

                if (FontStyleHelper.IsMember(evroLiaFontStyle, (FontStyle)1))
                    fontStyle |= 1;
            }
        }

        return fontStyle;
    }

    /// <summary>
    /// Maps source values 1 to 5 onto 0, 1, 2, 2 and 3; 3 and 4 share 2, and anything else gives 0,
    /// the same as 1.
    /// </summary>
    internal static short SourceEvroLiaFontSourceToPdfFormatFontSource(FontSource fontSource) {

        switch ((int)fontSource) {

            case 1:
                    return 0;

            case 2:
                    return 1;

            case 3:
                    return 2;

            case 4:
                    return 2;

            case 5:
                    return 3;

            default:
                    return 0;
        }
    }

    /// <summary>
    /// Works only when bhz is non-null and above bhy, otherwise -1. A real character that differs
    /// from the byte just before bhz fails with -1 while bit 2 of the int at index 16 is set.
    /// Otherwise bid steps back by one and the character, if not -1, is written at the new
    /// position. Putting back -1 succeeds with 0; a character succeeds with its own value.
    /// </summary>
    internal static unsafe int std_stringbuf_pbackfail(std.gd* a, int _Meta) {
        if (bhz((std.fe*)a) != null && (nuint)bhz((std.fe*)a) > (nuint)bhy((std.fe*)a)) {
            if (-1 != _Meta) {
                sbyte* lastCharInReadArea = bhz((std.fe*)a) - 1;

                if ((sbyte)_Meta != *lastCharInReadArea && (*((int*)a + 16) & 2) != 0)
                    return -1;
            }

            bid((std.fe*)a, -1);

            if (-1 != _Meta) {
                *bhz((std.fe*)a) = (sbyte)_Meta;
            }

            return _Meta == -1 ? 0 : _Meta;
        }

        return -1;
    }

    /// <summary>
    /// Returns the byte at bhz as an unsigned value from 0 to 255, so a 0xFF byte gives 255 rather
    /// than being confused with -1. Anything that cannot supply a byte gives -1.
    /// </summary>
    internal static unsafe int std_stringbuf_underflow(std.gd* a) {
        if (bhz((std.fe*)a) == null)
            return -1;

        if ((nuint)bhz((std.fe*)a) < (nuint)bic((std.fe*)a))
            return (byte)*bhz((std.fe*)a);

        // With bit 4 of the int at index 16 clear and bib non-null, the read area may be extended
        // when bib or the int at index 15 lies past bhz: that int is raised to at least bib, bie
        // resets the area with it as the end, and the byte at bhz is returned.
        if ((*((int*)a + 16) & 4) == 0 && bib((std.fe*)a) != null) {
            if ((nuint)bib((std.fe*)a) > (nuint)bhz((std.fe*)a) || !((uint)*((int*)a + 15) <= (nuint)bhz((std.fe*)a))) {
                if (!((uint)*((int*)a + 15) >= (nuint)bib((std.fe*)a)))
                    *((int*)a + 15) = (int)bib((std.fe*)a);

                bie((std.fe*)a, bhy((std.fe*)a), bhz((std.fe*)a), (sbyte*)*((int*)a + 15));
                return (byte)*bhz((std.fe*)a);
            }
        }

        return -1;
    }

    /// <summary>
    /// Three pointers: first element, used end and storage end, with allocator state at byte 12;
    /// elements are 2-byte characters.
    /// </summary>
    internal static unsafe std.mr* std_vector_char_Construct(std.mr* a) {

        *((int*)a) = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;

        return a;
    }

    /// <summary>
    /// Same self-reference handling as the 28-byte push_back: when _Val points into this vector,
    /// its index is taken before bam may regrow the storage and the address is rebuilt afterwards;
    /// the used end then moves by 2 bytes.
    /// </summary>
    internal static unsafe void std_vector_char_push_back(std.mr* a, char* _Val) {
        uint last = (uint)*((int*)a + 1);
        bool isInside = !((nuint)_Val >= last) && !((uint)*(int*)a > (nuint)_Val);

        if (isInside) {
            uint index = (uint)(((nint)_Val - *(int*)a) >> 1);
            if ((int)last == *((int*)a + 2))
                bam(a, 1);
            _Cons_val_char((std.hk*)((nint)a + 12), (char*)*((int*)a + 1), (char*)((int)(index * 2) + *(int*)a));
            *((int*)a + 1) += 2;
        }
        else {
            if ((int)last == *((int*)a + 2))
                bam(a, 1);
            _Cons_val_char((std.hk*)((nint)a + 12), (char*)*((int*)a + 1), _Val);
            *((int*)a + 1) += 2;
        }
    }

    /// <summary>
    /// With storage present, calls bfw on the container and deletes the block; the three pointers
    /// are cleared in every case.
    /// </summary>
    internal static unsafe void std_vector_char_Tidy(std.mr* a) {
        if (*((int*)a) != 0) {
            bfw((std._Container_base0*)a);
            delete((void*)*((int*)a));
        }

        *((int*)a) = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;
    }

    /// <summary>
    /// Used bytes divided by 2 give the character count.
    /// </summary>
    internal static unsafe uint std_vector_char_size(std.mr* a) {
        return (uint)((*((int*)a + 1) - *(int*)a) >> 1);
    }

    internal static unsafe char* std_vector_char_at(std.mr* a, uint _Pos) {
        return (char*)((int)(_Pos * 2) + *(int*)a);
    }

    internal static unsafe char* std_vector_char_front(std.mr* a) {
        return (char*)*(int*)a;
    }

    /// <summary>
    /// Same steps as std_vector_char_push_back, copying through the move and void construct
    /// helpers.
    /// </summary>
    internal static unsafe void std_vector_char_push_back_move(std.mr* a, char* _Val) {
        uint last = (uint)*((int*)a + 1);
        bool isInside = !((nuint)_Val >= last) && !((uint)*(int*)a > (nuint)_Val);

        if (isInside) {
            uint index = (uint)(((nint)_Val - *(int*)a) >> 1);
            if ((int)last == *((int*)a + 2))
                bam(a, 1);
            _Cons_val_char_move((std.hk*)((nint)a + 12), (char*)*((int*)a + 1), (char*)((int)(index * 2) + *(int*)a));
            *((int*)a + 1) += 2;
        }
        else {
            if ((int)last == *((int*)a + 2))
                bam(a, 1);
            _Cons_val_char_void((std.hk*)((nint)a + 12), (char*)*((int*)a + 1), _Val);
            *((int*)a + 1) += 2;
        }
    }

    /// <summary>
    /// Same three-pointer layout for 2-byte shorts; push_back, Tidy, size and the rest mirror the
    /// char versions.
    /// </summary>
    internal static unsafe std.ms* std_vector_short_Construct(std.ms* a) {

        *((int*)a) = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;

        return a;
    }

    /// <summary>
    /// Self-reference handling as for characters, with bas growing the storage.
    /// </summary>
    internal static unsafe void std_vector_short_push_back(std.ms* a, short* _Val) {
        uint last = (uint)*((int*)a + 1);
        bool isInside = !((nuint)_Val >= last) && !((uint)*(int*)a > (nuint)_Val);

        if (isInside) {
            uint index = (uint)(((nint)_Val - *(int*)a) >> 1);
            if ((int)last == *((int*)a + 2))
                bas(a, 1);
            _Cons_val_short((std.mv*)((nint)a + 12), (short*)*((int*)a + 1), (short*)((int)(index * 2) + *(int*)a));
            *((int*)a + 1) += 2;
        }
        else {
            if ((int)last == *((int*)a + 2))
                bas(a, 1);
            _Cons_val_short((std.mv*)((nint)a + 12), (short*)*((int*)a + 1), _Val);
            *((int*)a + 1) += 2;
        }
    }

    internal static unsafe void std_vector_short_Tidy(std.ms* a) {
        if (*((int*)a) != 0) {
            bfw((std._Container_base0*)a);
            delete((void*)*((int*)a));
        }

        *((int*)a) = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;
    }

    internal static unsafe uint std_vector_short_size(std.ms* a) {
        return (uint)((*((int*)a + 1) - *(int*)a) >> 1);
    }

    internal static unsafe short* std_vector_short_at(std.ms* a, uint _Pos) {
        return (short*)((int)(_Pos * 2) + *(int*)a);
    }

    internal static unsafe short* std_vector_short_front(std.ms* a) {
        return (short*)*(int*)a;
    }

    internal static unsafe void std_vector_short_push_back_move(std.ms* a, short* _Val) {
        uint last = (uint)*((int*)a + 1);
        bool isInside = !((nuint)_Val >= last) && !((uint)*(int*)a > (nuint)_Val);

        if (isInside) {
            uint index = (uint)(((nint)_Val - *(int*)a) >> 1);
            if ((int)last == *((int*)a + 2))
                bas(a, 1);
            _Cons_val_short_move((std.mv*)((nint)a + 12), (short*)*((int*)a + 1), (short*)((int)(index * 2) + *(int*)a));
            *((int*)a + 1) += 2;
        }
        else {
            if ((int)last == *((int*)a + 2))
                bas(a, 1);
            _Cons_val_short_void((std.mv*)((nint)a + 12), (short*)*((int*)a + 1), _Val);
            *((int*)a + 1) += 2;
        }
    }

    /// <summary>
    /// Clears the three fields and nothing more.
    /// </summary>
    internal static unsafe mu* operator_copy(mu* a) {
        *((int*)a) = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;
        return a;
    }

    internal static unsafe void std_vector_vector_int_ptr_destruct(mu* a) {
        uint num = (uint)(*((int*)a + 2));
        if (num != 0)
            bgt((void*)num);
        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    /// <summary>
    /// Entries are 8 bytes, the two ints of a SegmentProperties.
    /// </summary>
    internal static unsafe SegmentProperties* std_vector_vector_int_ptr_at(mu* a, int Index) {
        return (SegmentProperties*)(Index * 8 + *((int*)a + 2));
    }

    /// <summary>
    /// When bit 1 of the int at index 16 is set, the buffer from bhy is deleted. All pointers are
    /// then reset to null through bie and bih, the int at index 15 is cleared and bit 1 dropped, so
    /// a second call deletes nothing.
    /// </summary>
    internal static unsafe void InitStore(std.gd* a) {

        if ((*((int*)a + 16) & 1) != 0) {
            if (bib((std.fe*)a) != null)
                bif((std.fe*)a);
            else
                bic((std.fe*)a);

            bhy((std.fe*)a);
            delete(bhy((std.fe*)a));

        }
        bie((std.fe*)a, null, null, null);
        bih((std.fe*)a, null, null);
        *((int*)a + 15) = 0;
        *((int*)a + 16) = *((int*)a + 16) & -2;
    }

    /// <summary>
    /// True when first &lt;= _Ptr &lt; used end.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_vector_char_Inside(std.mr* a, char* _Ptr) {
        bool isInside = !((nuint)_Ptr >= (uint)(*((int*)a + 1))) && !((uint)(*((int*)a)) > (nuint)_Ptr);
        return isInside;
    }

    internal static unsafe void std_vector_char_ptr_Destruct(std.mr* a) {
        if (*((int*)a) != 0) {
            bfw((std._Container_base0*)a);
            delete((void*)*((int*)a));
        }

        *((int*)a) = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;
    }

    internal static unsafe void uninitialized_copy(std.mr* a, char* b, char *c) {

    }

    internal static unsafe std.mx* std_vector_char_ptr_out_construct(std.mx* a, std.hk* _Al) {

        *((int*)a) = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;

        return a;
    }


    internal static unsafe void std_vector_char_ptr_out_destruct(std.mx* _this) {

    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_vector_short_Inside(std.ms* a, short* _Ptr) {

        bool isInside = !((nuint)_Ptr >= (uint)(*((int*)a + 1))) && !((uint)(*((int*)a)) > (nuint)_Ptr);
        return isInside;
    }

    internal static unsafe void std_vector_short_ptr_Destruct(std.ms* a) {
        if (*((int*)a) != 0) {
            bfw((std._Container_base0*)a);
            delete((void*)*((int*)a));
        }

        *((int*)a) = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;
    }

    internal static unsafe void uninitialized_copy(std.ms* a, short* b, short *c) {

    }

    internal static unsafe std.my* std_vector_short_ptr_out_construct(std.my* a, std.mv* _Al) {

        *((int*)a) = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;

        return a;
    }

    internal static unsafe void std_vector_short_ptr_out_destruct(std.my* _this) {

    }

    internal static unsafe std.mv* std_msize_type_const_int_64B_Construct(std.mv* a) {

        return (a);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.mv* op_Assign(std.mv* a, std.mv* OtherA) {

        return (a);
    }

    internal static unsafe void std_vector_SegmentProperties_ptr_Destruct(mu* a) {
        uint num = (uint)(*((int*)a + 2));
        if (num != 0)
            bgt((void*)num);
        *((int*)a + 1) = 0;
        *((int*)a) = 0;
        *((int*)a + 2) = 0;
    }

    /// <summary>
    /// Same half-plus-8 growth rule, applied through bbs.
    /// </summary>
    internal static unsafe void std_vector_SegmentProperties_ptr_SizeUp(mu* a) {
        int num = *((int*)a);
        bbs(a, num + (num >> 1) + 8);
    }

    /// <summary>
    /// Copies exactly _Count bytes from _Ptr through apa, so the length comes from the caller
    /// rather than from a terminator.
    /// </summary>
    internal static unsafe std.dx* _std_string_Construct(std.dx* a, sbyte* _Ptr, uint _Count) {

        *(int*)((nint)a + 20) = 0xf;
        *(int*)((nint)a + 16) = 0;
        *(sbyte*)a = 0;
        apa(a, _Ptr, _Count);
        return (a);
    }

    /// <summary>
    /// Translates mode bits into state bits: bit 1 clear adds 4, bit 2 clear adds 2, bit 8 adds 8
    /// and bit 4 adds 16. Examples: mode 3 gives 0, mode 1 gives 2, mode 9 gives 10 and mode 4
    /// gives 22.
    /// </summary>
    internal static unsafe int std_stringbuf_Getstate(std.gd* a, int _Mode) {
        int state = 0;

        if ((_Mode & 1) == 0)
            state = 4;
        if ((_Mode & 2) == 0)
            state |= 2;
        if ((_Mode & 8) != 0)
            state |= 8;
        if ((_Mode & 4) != 0)
            state |= 16;

        return state;
    }

    /// <summary>
    /// Storage bytes divided by 2 give the capacity in characters.
    /// </summary>
    internal static unsafe uint std_vector_char_capacity(std.mr* a) {
        return (uint)((*((int*)a + 2) - *(int*)a) >> 1);
    }

    internal static unsafe uint std_vector_char_max_size(std.mr* a) {
        return 2147483647U;
    }

    internal static unsafe void std_vector_char_Orphan_range(std.mr* a, char* _First, char* _Last) {
    }

    /// <summary>
    /// Same growth proposal as the 28-byte version with a 2147483647 limit: half the capacity is
    /// added, 0 is proposed on overflow, and the result is raised to _Count.
    /// </summary>
    internal static unsafe uint std_vector_char_Grow_to(std.mr* a, uint _Count) {
        uint _Capacity;
        uint size = (uint)((*((int*)a + 2) - *(int*)a) >> 1);
        uint _Num = size >> 1;

        if (2147483647U - _Num < size)
            _Capacity = 0;
        else
            _Capacity = _Num + size;
        if (_Capacity < _Count)
            _Capacity = _Count;

        return _Capacity;
    }

    internal static unsafe uint std_vector_short_capacity(std.ms* a) {
        return (uint)((*((int*)a + 2) - *(int*)a) >> 1);
    }

    internal static unsafe uint std_vector_short_max_size(std.ms* a) {
        return 2147483647U;
    }

    internal static unsafe void std_vector_short_Orphan_range(std.ms* a, short* _First, short* _Last) {
    }

    internal static unsafe uint std_vector_short_Grow_to(std.ms* a, uint _Count) {
        uint _Capacity;
        uint size = (uint)((*((int*)a + 2) - *(int*)a) >> 1);
        uint _Num = size >> 1;

        if (2147483647U - _Num < size)
            _Capacity = 0;
        else
            _Capacity = _Num + size;
        if (_Capacity < _Count)
            _Capacity = _Count;

        return _Capacity;
    }

    internal static unsafe void _Simple_alloc__Deallocate(std.mv* unnamed0, short* _Ptr, uint unnamed1) {
        delete(_Ptr);
    }

    internal static unsafe void SegmentProperties_Free(SegmentProperties* p) {
        bgt(p);
    }

    internal static unsafe short* _Simple_alloc__Allocate(std.mv* _Al, uint _Count) {
        return (short*)bcv(_Count, 0);
    }

    internal static unsafe uint _Simple_alloc__Max_size(std.mv* unnamed0) {
        return 2147483647U;
    }

    /// <summary>
    /// 536870911 is the largest count whose 8-byte total fits in 32 bits; larger counts request
    /// 0xFFFFFFFF bytes.
    /// </summary>
    internal static unsafe SegmentProperties* _Allocate_SegmentProperties(int Count) {
        int size;
        if ((uint)Count <= 536870911U)
            size = Count * 8;
        else
            size = -1;

        SegmentProperties* pHead = (SegmentProperties*)bhe((uint)size);
        bool succeeded = false;
        SegmentProperties* result;

        try {
            result = pHead;
            succeeded = true;
        }
        finally {
            if (!succeeded)
                bgt(pHead);
        }

        return result;
    }

    /// <summary>
    /// Returns _Right only when it is strictly larger, so ties give _Left.
    /// </summary>
    internal static unsafe int* std_utility_max(int* _Left, int* _Right) {
        if (*_Left < *_Right)
            return _Right;

        return _Left;
    }

    /// <summary>
    /// The _Move_* and _Forward_* helpers return their argument unchanged.
    /// </summary>
    internal static unsafe char* _Move_char(char* _Val) {
        return _Val;
    }

    internal static unsafe char* _Forward_char(char* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Copies one 2-byte character into _Pdest unless it is null; the finally's delete is the
    /// placement form and frees nothing. The move, void, construct_* and _Construct_* variants
    /// below perform the same copy.
    /// </summary>
    internal static unsafe void _Cons_val_char(std.hk* _Alval, char* _Pdest, char* _Src) {
        char* _Ptr = _Pdest;
        bool ownsMemory = false;

        try {
            if (_Pdest == null)
                ownsMemory = true;
            else {
                *((ushort*)_Pdest) = *(ushort*)_Src;
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr, _Pdest);
            }
        }
    }

    internal static unsafe char* _Move_char_ref(char* _Val) {
        return _Val;
    }

    internal static unsafe void _Cons_val_char_move(std.hk* _Alval, char* _Pdest, char* _Src) {
        char* _Ptr = _Pdest;
        bool ownsMemory = false;

        try {
            if (_Pdest == null)
                ownsMemory = true;
            else {
                *((ushort*)_Pdest) = *(ushort*)_Src;
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr, _Pdest);
            }
        }
    }

    internal static unsafe void _Cons_val_char_void(std.hk* _Alval, char* _Pdest, char* _Src) {
        char* _Ptr;
        void* _Voidptr = _Pdest;
        _Ptr = _Pdest;
        bool ownsMemory = false;

        try {
            if (_Pdest == null)
                ownsMemory = true;
            else {
                *((ushort*)_Pdest) = *(ushort*)_Src;
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr, _Voidptr);
            }
        }
    }

    internal static unsafe short* _Move_short(short* _Val) {
        return _Val;
    }

    internal static unsafe short* _Forward_short(short* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Same single-element copy for shorts, with fExists playing the role of ownsMemory.
    /// </summary>
    internal static unsafe void _Cons_val_short(std.mv* _Alval, short* _Pdest, short* _Src) {
        short* local_Ptr = _Pdest;
        bool fExists = false;

        try {
            if (_Pdest == null)
                fExists = true;
            else {
                *_Pdest = *_Src;
                fExists = true;
            }
        }
        finally {
            if (!fExists) {
                delete(local_Ptr, _Pdest);
            }
        }
    }

    internal static unsafe short* _Move_short_ref(short* _Val) {
        return _Val;
    }

    internal static unsafe void _Cons_val_short_move(std.mv* _Alval, short* _Pdest, short* _Src) {
        short* local_Ptr = _Pdest;
        bool fExists = false;

        try {
            if (_Pdest == null)
                fExists = true;
            else {
                *_Pdest = *_Src;
                fExists = true;
            }
        }
        finally {
            if (!fExists) {
                delete(local_Ptr, _Pdest);
            }
        }
    }

    internal static unsafe void _Cons_val_short_void(std.mv* _Alval, short* _Pdest, short* _Src) {
        short* local_Ptr;
        void* _Voidptr = _Pdest;
        local_Ptr = _Pdest;
        bool fExists = false;

        try {
            if (_Pdest == null)
                fExists = true;
            else {
                *_Pdest = *_Src;
                fExists = true;
            }
        }
        finally {
            if (!fExists) {
                delete(local_Ptr, _Voidptr);
            }
        }
    }

    /// <summary>
    /// Moves the characters in [_First, _Last) to _Ptr and returns the address just past the last
    /// one moved: three characters are 6 bytes, so _Ptr + 6 comes back. The _Uninit_move_* helpers
    /// below compute the same way.
    /// </summary>
    internal static unsafe char* _Umove_char(std.mr* a, char* _First, char* _Last, char* _Ptr) {
        uint num = (uint)(int)((((nint)_Last - (nint)_First) >> 1) * 2);
        return (char*)((nint)memmove((void*)_Ptr, (void*)_First, num) + (int)num);
    }

    /// <summary>
    /// Characters and shorts need no teardown, so the range destroyers do nothing.
    /// </summary>
    internal static unsafe void _Destroy_range_char(char* _First, char* _Last, std.hk* _Al) {

    }

    internal static unsafe short* _Umove_short(std.ms* a, short* _First, short* _Last, short* _Ptr) {
        uint num = (uint)(int)((((nint)_Last - (nint)_First) >> 1) * 2);
        return (short*)((nint)memmove((void*)_Ptr, (void*)_First, num) + (int)num);
    }

    internal static unsafe void _Destroy_range_short(short* _First, short* _Last, std.mv* _Al) {

    }

    internal static unsafe void construct_char(std.hk* a, char* _Ptr, char* _Val) {
        char* _Ptr1;
        void* _Voidptr1 = (void*)_Ptr;
        _Ptr1 = _Ptr;
        bool ownsMemory = false;

        try {
            if (_Ptr == null)
                ownsMemory = true;
            else {
                *((ushort*)_Ptr) = *(ushort*)_Val;
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr1, _Voidptr1);
            }
        }
    }

    internal static unsafe void construct_char_move(std.hk* a, char* _Ptr, char* _Val) {
        char* _Ptr2 = _Ptr;
        bool ownsMemory = false;

        try {
            if (_Ptr == null)
                ownsMemory = true;
            else {
                *((ushort*)_Ptr) = *(ushort*)_Val;
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr2, (void*)_Ptr);
            }
        }
    }

    internal static unsafe void construct_short(std.mv* _Alval, short* _Ptr, short* _Val) {
        short* _Ptr1;
        void* _Voidptr1 = (void*)_Ptr;
        _Ptr1 = (short*)_Ptr;
        bool ownsMemory = false;

        try {
            if (_Ptr == null)
                ownsMemory = true;
            else {
                *_Ptr = *_Val;
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr1, _Voidptr1);
            }
        }
    }

    internal static unsafe void construct_short_move(std.mv* a, short* _Ptr, short* _Val) {
        short* _Ptr2 = (short*)_Ptr;
        bool ownsMemory = false;

        try {
            if (_Ptr == null)
                ownsMemory = true;
            else {
                *_Ptr = *_Val;
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr2, (void*)_Ptr);
            }
        }
    }

    internal static unsafe char* _Forward_char_ref(char* _Arg) {
        return (_Arg);
    }

    internal static unsafe void construct_char_forward(std.hk* a, char* _Ptr, char* _Val) {
        char* _Ptr2 = _Ptr;
        bool ownsMemory = false;

        try {
            if (_Ptr == null)
                ownsMemory = true;
            else {
                *((ushort*)_Ptr) = *(ushort*)_Val;
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr2, (void*)_Ptr);
            }
        }
    }

    internal static unsafe char* _Forward_char_const(char* _Arg) {
        return (_Arg);
    }

    internal static unsafe short* _Forward_short_ref(short* _Arg) {
        return (_Arg);
    }

    internal static unsafe void construct_short_forward(std.mv* a, short* _Ptr, short* _Val) {
        short* _Ptr2 = (short*)_Ptr;
        bool ownsMemory = false;

        try {
            if (_Ptr == null)
                ownsMemory = true;
            else {
                *_Ptr = *_Val;
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr2, (void*)_Ptr);
            }
        }
    }

    internal static unsafe short* _Forward_short_const(short* _Arg) {
        return (_Arg);
    }

    internal static unsafe char* _Uninit_move_char(char* _First, char* _Last, char* _Dest, std.hk* _Al) {
        uint num = (uint)(int)((((nint)_Last - (nint)_First) >> 1) * 2);
        return (char*)((nint)memmove((void*)_Dest, (void*)_First, num) + (int)num);
    }

    internal static unsafe std._Scalar_ptr_iterator_tag _Ptr_cat_char(char* unnamed0, char* unnamed1) {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe void _Destroy_range_char(char* _First, char* _Last, std.hk* _Al, std._Scalar_ptr_iterator_tag unnamed0) {

    }

    internal static unsafe short* _Uninit_move_short(short* _First, short* _Last, short* _Dest, std.mv* _Al) {
        uint num = (uint)(int)((((nint)_Last - (nint)_First) >> 1) * 2);
        return (short*)((nint)memmove((void*)_Dest, (void*)_First, num) + (int)num);
    }

    internal static unsafe std._Scalar_ptr_iterator_tag _Ptr_cat_short(short* unnamed0, short* unnamed1) {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe void _Destroy_range_short(short* _First, short* _Last, std.mv* _Al, std._Scalar_ptr_iterator_tag unnamed0) {

    }

    internal static unsafe void _Construct_char(char* _Ptr, char* _Val) {
        char* _Ptr1;
        void* _Voidptr1 = (void*)_Ptr;
        _Ptr1 = _Ptr;
        bool ownsMemory = false;

        try {
            if (_Ptr == null)
                ownsMemory = true;
            else {
                *((ushort*)_Ptr) = *(ushort*)_Val;
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr1, _Voidptr1);
            }
        }
    }

    internal static unsafe void _Construct_short(short* _Ptr, short* _Val) {
        short* _Ptr1;
        void* _Voidptr1 = (void*)_Ptr;
        _Ptr1 = _Ptr;
        bool ownsMemory = false;

        try {
            if (_Ptr == null)
                ownsMemory = true;
            else {
                *_Ptr = *_Val;
                ownsMemory = true;
            }
        }
        finally {
            if (!ownsMemory) {
                delete(_Ptr1, _Voidptr1);
            }
        }
    }

    /// <summary>
    /// Returns null whatever the argument.
    /// </summary>
    internal static unsafe char* _Val_type_char(char* _Arg) {

        return null;
    }

    internal static unsafe char* _Uninit_move_char(char* _First, char* _Last, char* _Dest, std.hk* _Al, char* unnamed0, std._Scalar_ptr_iterator_tag unnamed1) {
        uint num = (uint)(int)((((nint)_Last - (nint)_First) >> 1) * 2);
        return (char*)((nint)memmove((void*)_Dest, (void*)_First, num) + (int)num);
    }

    internal static unsafe short* _Val_type_short(short* _Arg) {

        return null;
    }

    internal static unsafe short* _Uninit_move_short(short* _First, short* _Last, short* _Dest, std.mv* _Al, short* unnamed0, std._Scalar_ptr_iterator_tag unnamed1) {
        uint num = (uint)(int)((((nint)_Last - (nint)_First) >> 1) * 2);
        return (short*)((nint)memmove((void*)_Dest, (void*)_First, num) + (int)num);
    }

    /// <summary>
    /// uint.MaxValue in __native_dllmain_reason means no loader callback is running; 1 is process
    /// attach and 0 process detach.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInDllMain() {

        return __native_dllmain_reason != uint.MaxValue;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInProcessAttach() {

        return __native_dllmain_reason == 1U;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInProcessDetach() {

        return __native_dllmain_reason == 0U;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInVcclrit() {

        return __native_vcclrit_reason != uint.MaxValue;
    }

    /// <summary>
    /// Outside a loader callback, or inside one flagged through __native_vcclrit_reason, the answer
    /// is true; otherwise it is true only for reasons other than attach and detach.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSafeForManagedCode() {

        if (!IsInDllMain())
            return true;

        if (IsInVcclrit())
            return true;

        return !IsInProcessAttach() && !IsInProcessDetach();
    }

    /// <summary>
    /// Always throws, carrying both the exception that stopped loading and the one raised while
    /// handling it.
    /// </summary>
    internal static void _causeNestedExceptionError(Exception innerException, Exception nestedException) {

        string errorMessage = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
        throw (new ModuleLoadExceptionHandlerException(errorMessage, innerException, nestedException));
    }

    internal static void Throw(string errorMessage) {

        throw (new ModuleLoadException(errorMessage));
    }

    internal static void Throw(string errorMessage, Exception innerException) {

        throw (new ModuleLoadException(errorMessage, innerException));
    }

    /// <summary>
    /// Registers handler with ModuleUninitializer.
    /// </summary>
    internal static void beginInit(EventHandler handler) {

        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Reads the standard 16-byte GUID layout: a 4-byte value, two 2-byte values and eight single
    /// bytes, in that order.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Guid ConvertToGuid(_GUID* guid) {

        Guid guid2 = new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4),
            *(ushort*)((nint)guid + 6),
            *(byte*)((nint)guid + 8),
            *(byte*)((nint)guid + 9),
            *(byte*)((nint)guid + 10),
            *(byte*)((nint)guid + 11),
            *(byte*)((nint)guid + 12),
            *(byte*)((nint)guid + 13),
            *(byte*)((nint)guid + 14),
            *(byte*)((nint)guid + 15));

        return guid2;
    }

    /// <summary>
    /// Ignores cookie, keeps a boxed value alive and returns 0.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int destructorHelper(void *cookie) {

        GC.KeepAlive((object)int.MaxValue);

        return (Int32)0;
    }

    /// <summary>
    /// Reports failure when bea is true while abr is false, or when beb is true while abt is false
    /// and __native_startup_state still has its zero value.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool MCppHasFailedInInitialization() {

        return ((bea() && !abr) || (beb() && !abt && __native_startup_state == 0));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool hasMasterModuleInitializationFailed() {

        return abs;
    }

    /// <summary>
    /// Each reset helper here returns exactly one shared field to its zero value.
    /// </summary>
    internal static void ResetIsInitialized() {

        isInitialized = 0;
    }

    internal static void ResetUninitializeStarted() {

        uninitializeStarted = 0;
    }

    internal static void ResetDefaultDomainFlag() {

        defaultDomainFlag = false;
    }

    internal static void ResetPerAppDomainInitState() {

        perAppDomainInitState = default(Progress.State);
    }

    internal static void ResetNativeInitState() {

        nativeInitState = default(Progress.State);
    }

    internal static void ResetPerProcessInitState() {

        perProcessInitState = default(Progress.State);
    }

    internal static void ResetVtableInitState() {

        vtableInitState = default(Progress.State);
    }

    /// <summary>
    /// Sets the failure text held in the handle and then calls bee; any failure reported afterwards
    /// through getCurrentMessage carries this text.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe void RaiseExceptionInNewInternalHandle(LanguageSupport* a) {

        managedExceptionDescription_Construct((nj*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        bee();
    }

    /// <summary>
    /// Sets the failure text for this stage, then registers OnDomainUnload with
    /// ModuleUninitializer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void RaiseExceptionInUnloadRegistration(LanguageSupport* a) {

        managedExceptionDescription_Construct((nj*)a, "The C++ module failed to load during registration for the unload events.\n");
        EventHandler handler = new EventHandler(OnDomainUnload);
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Runs _app_exit_callback; CancelHandler uses it to run the exit callbacks when loading fails.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static void WorkProduct() {

        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and clears abr. _cexit runs and the startup state returns to its default
    /// only when acc is set, and acc is then cleared so that part cannot repeat. abt is cleared
    /// last and 0 returned.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int DetachProcessHandler(void *cookie) {
        _exit_callback();
        abr = false;

        if (acc) {
            _cexit();
            __native_startup_state = default(__enative_startup_state);
            acc = false;
        }

        abt = false;
        return (Int32)0;
    }

    /// <summary>
    /// Does its work at most once: the module must be initialised, and Interlocked.Exchange lets
    /// only the caller that finds uninitializeStarted at 0 go on.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    [System.Security.SecurityCritical]
    internal static void OnDomainUnload(object source, EventArgs arguments) {

        if (0 != isInitialized && Interlocked.Exchange(ref uninitializeStarted, (Int32)1) == (int)0) {
            // The decrement result is captured before the callbacks run, and bev follows them only
            // when this dropped the last reference in abu.
            bool newInternalRef = (bool)((Interlocked.Decrement(ref abu) == 0));

            _app_exit_callback();
            if (true == newInternalRef)
                bev();
        }
    }

    /// <summary>
    /// Undoes the reference LanguageSupport_Initialize added: abu is decremented, the exit
    /// callbacks run through WorkProduct and bev runs when the count reached 0. Any exception here
    /// is combined with innerException through _causeNestedExceptionError, which throws instead of
    /// returning.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void CancelHandler(LanguageSupport *a, Exception innerException) {
        bool newInternalRef;

        try {
            newInternalRef = (bool)(Interlocked.Decrement(ref abu) == 0);
            WorkProduct();
            if (true == newInternalRef)
                bev();
        }
        catch (Exception toHandleError) {
            _causeNestedExceptionError(innerException, toHandleError);
        }
    }

    /// <summary>
    /// Allocates the message handle; Dispose frees it, so the two must be paired.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe LanguageSupport* LanguageSupport_Construct(LanguageSupport* a) {

        MessageHandle_Construct((nj*)a);
        return (a);
    }

    [System.Security.SecurityCritical]
    internal static unsafe void Dispose(LanguageSupport* a) {

        MessageHandle_Destruct((nj*)a);
    }

    /// <summary>
    /// Sets the default failure text, counts a reference, runs bes and turns any failure into a
    /// ModuleLoadException.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void LanguageSupport_Initialize(LanguageSupport* a) {

        bool referenceAdded = false;
        // The increment sits in the finally of an empty try; the runtime does not interrupt a
        // finally block with a thread abort, so abu and referenceAdded always change together.
        RuntimeHelpers.PrepareConstrainedRegions();
        try {
            managedExceptionDescription_Construct((nj*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
            }
            finally {
                Interlocked.Increment(ref abu);
                referenceAdded = true;
            }
            // bes runs only after the reference is counted, so a failure inside it is undone by
            // CancelHandler.
            bes(a);
        }
        catch (Exception innerException) {
            // The thrown message is whatever the handle holds at that moment, including any text
            // set later by managedExceptionDescription_Construct.
            if (referenceAdded)
                CancelHandler(a, innerException);
            throw new ModuleLoadException(getCurrentMessage((nj*)a), innerException);
        }
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its value in the first 4 bytes;
    /// MessageHandle_Destruct frees it and zeroes the field.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe nj* MessageHandle_Construct(nj* a) {

        IntPtr IntPtrHolder = (IntPtr)GCHandle.Alloc(null);
        *((int*)a) = (int)IntPtrHolder.ToPointer();
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void MessageHandle_Destruct(nj *a) {
        IntPtr IntPtrHolder;
        IntPtrHolder = new IntPtr(*((int*)a));
        GCHandle Handle = (GCHandle)IntPtrHolder;
        Handle.Free();

        *((int*)a) = 0;
    }

    /// <summary>
    /// Replaces the handle's target with t; the handle must come from MessageHandle_Construct.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe nj* managedExceptionDescription_Construct(nj* a, string t) {

        IntPtr IntPtrHolder;
        IntPtrHolder = new IntPtr(*((int*)a));
        GCHandle Handle = (GCHandle)IntPtrHolder;

        Handle.Target = t;
        return a;
    }

    /// <summary>
    /// Returns the current text, or null when none was ever set.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe string getCurrentMessage(nj* a) {
        IntPtr IntPtrHolder;
        IntPtrHolder = new IntPtr(*((int*)a));
        GCHandle Handle = (GCHandle)IntPtrHolder;

        return (string)Handle.Target;
    }

    /// <summary>
    /// Returns the GCHandle rebuilt from lockHandle, boxed, or null while lockHandle is null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ValueType Addon_PerAppDomainSingleton() {
        if (lockHandle != null) {
            IntPtr p = new IntPtr(lockHandle);
            return ((ValueType)GCHandle.FromIntPtr(p));
        }
        return null;
    }

    /// <summary>
    /// Clears lockHandle before handing value to bfi.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void assign_Addon_PerAppDomainSingleton(object value) {
        lockHandle = null;
        bfi(value);
    }

    /// <summary>
    /// True once bfj returns a non-null object; the lock helpers use that object as their monitor.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NetLibIsInitialized() {

        return bfj() != null;
    }

    /// <summary>
    /// On first use, when bfj still yields null, a fresh object is installed through bfi and
    /// lockCount restarts at 0; every call then adds one. Only nesting is counted here, no monitor
    /// is entered.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void Addon_AcquireLock() {

        if (NetLibIsInitialized() == false) {
            lockHandle = null;
            bfi(new object());
            lockCount = 0;
        }
        ++lockCount;
    }

    /// <summary>
    /// Each release matches one Addon_AcquireLock; the release that brings lockCount to 0 calls
    /// bfk. Addon_ReleaseInitLock below does the same.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void Addon_ReleaseLock() {

        --lockCount;

        if (lockCount == 0)
            bfk();
    }

    /// <summary>
    /// Enters the monitor of bfj's object unconditionally, so the lock object must already exist;
    /// Addon_Release exits it.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void Addon_Acquire() {

        System.Threading.Monitor.Enter(bfj());
    }

    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void Addon_Release() {

        System.Threading.Monitor.Exit(bfj());
    }

    /// <summary>
    /// Enters the monitor only when the lock object exists and reports whether it did; a true
    /// result must be followed by Addon_TryRelease.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool Addon_TryAcquire() {

        bool ownsMemory = false;
        if (NetLibIsInitialized()) {
            System.Threading.Monitor.Enter(bfj());
            ownsMemory = true;
        }

        return ownsMemory;
    }

    /// <summary>
    /// Must follow a successful Addon_TryAcquire on the same thread, since Monitor.Exit by a thread
    /// that does not own the monitor throws.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool Addon_TryRelease() {

        bool ownsMemory = false;
        if (NetLibIsInitialized()) {
            System.Threading.Monitor.Exit(bfj());
            ownsMemory = true;
        }

        return ownsMemory;
    }

    /// <summary>
    /// Always counts one nesting level through Addon_AcquireLock, then reports whether the lock
    /// object now exists.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool Addon_AcquireInitLock() {

        Addon_AcquireLock();
        return ((bool)NetLibIsInitialized());
    }

    /// <summary>
    /// Same release step as Addon_ReleaseLock.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static void Addon_ReleaseInitLock() {
        --lockCount;

        if (lockCount == 0)
            bfk();
    }

    /// <summary>
    /// Appends func to an exit table given by an encoded begin pointer, an encoded end pointer and
    /// a capacity in entries. Returns 0 only when func was stored; a null func, a missing lock
    /// object or a failed reallocation give -1 and leave the table as it was.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int _atexit_helper(delegate*<void> func, uint *__pexit_list_size, delegate*<void> **__ponexitend_e, delegate*<void> **__ponexitbegin_e) {
        bool q = true;
        delegate*<void> *e;
        delegate*<void> *b;
        delegate*<void> f = null;
        // A null callback is refused before any lock is taken.
        if (func == null)
            return -1;

        // When the lock object does not exist yet, nothing is appended and -1 is returned.
        if (Addon_TryAcquire() == q) {
            try {
                try {
                    b = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
                    e = (delegate*<void>*)DecodePointer(*__ponexitend_e);
                    // off1 is the used part in bytes, and shifting by 2 gives the entry count
                    // because entries are 4 bytes. The table is full when that count reaches the
                    // capacity: capacity 32 with 32 entries grows.
                    int off1 = (int)((nint)e - (nint)b);
                    if (*__pexit_list_size - 1U < ((uint)off1 >> 2)) {
                        try {
                            // Grows by the current byte size, but at most 0x800 bytes: capacity 32
                            // gives 128 + 128 = 256 bytes and capacity 64, while capacity 1024
                            // gives 4096 + 2048 bytes and capacity 1536. The end pointer is
                            // rebuilt from off1 because the block may move.
                            uint ul_Exit_List_Size = *__pexit_list_size * 4;
                            uint ul_grow_size = ul_Exit_List_Size < 0x800 ? ul_Exit_List_Size : 0x800;

                            IntPtr ptrAsIntPtr = Marshal.ReAllocHGlobal(new IntPtr((void*)b), new IntPtr((int)(ul_Exit_List_Size + ul_grow_size)));
                            e = (delegate*<void>*)((nint)ptrAsIntPtr.ToPointer() + off1);
                            b = (delegate*<void>*)ptrAsIntPtr.ToPointer();

                            uint old_exit_list_size = *__pexit_list_size;
                            uint ul_grow_count = 0x200 < old_exit_list_size ? 0x200 : old_exit_list_size;
                            *__pexit_list_size = old_exit_list_size + ul_grow_count;
                        }
                        catch (OutOfMemoryException) {
                            // If the large reallocation fails, a smaller reallocation by four
                            // entries (16 bytes) is tried. The end pointer is then rebased onto
                            // the new block by the same offset it had in the old block.
                            IntPtr ptrAsIntPtr = Marshal.ReAllocHGlobal(new IntPtr((void*)b), new IntPtr((int)(*__pexit_list_size * 4 + 16)));
                            e = (delegate*<void>*)((nint)ptrAsIntPtr.ToPointer() - (nint)b + (nint)e);
                            b = (delegate*<void>*)ptrAsIntPtr.ToPointer();
                            *__pexit_list_size += 4;
                        }
                    }
                    *e = func;
                    // Advances by one 4-byte entry; both pointers are encoded again only after the
                    // new entry is in place.
                    e = (delegate*<void>*)((nint)e + 4);
                    f = func;
                    *__ponexitbegin_e = (delegate*<void>*)EncodePointer(b);
                    *__ponexitend_e = (delegate*<void>*)EncodePointer(e);
                }
                catch (OutOfMemoryException) {}
            }
            finally {
                // The release sits in finally so the monitor is exited even when the append path
                // throws.
                Addon_TryRelease();
            }

            // f is set only after the store and re-encoding, so it tells whether the append
            // happened even when an exception was swallowed.
            if (null != f)
                return 0;
        }

        return -1;
    }

    /// <summary>
    /// Allocates a 128-byte table of 32 four-byte entries and stores its encoded address as both
    /// begin and end, marking it empty. This happens only when the lock object exists, and the
    /// result, 1 or 0, says whether it did.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe int _initatexit_m() {
        bool one = true;
        int ret = 0;

        if (Addon_AcquireInitLock() == one) {
            System.IntPtr iptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            ach = (delegate*<void>*)EncodePointer(iptr.ToPointer());
            aci = ach;
            acg = 32;
            ret = 1;
        }

        return (ret);
    }

    /// <summary>
    /// Same setup for the per-domain exit fields, but 1 is returned even when the lock object is
    /// missing and nothing was allocated.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe int _initatexit_app_domain() {
        bool one = true;
        if (Addon_AcquireInitLock() == one) {
            System.IntPtr iptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(iptr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }

        return (int)1;
    }

    /// <summary>
    /// Handle of the module that defines ThisModule, used by ResolveFunction.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle getCurrentModuleHandle() {
        return (typeof(ThisModule).Module.ModuleHandle);
    }

    /// <summary>
    /// Treats the pointer value itself as a metadata token of this module, resolves it to a method
    /// and returns that method's native entry point; a token that names no method in this module
    /// makes ResolveMethodHandle throw.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe delegate*<void *> ResolveFunction(delegate*<void *> methodToken) {
        IntPtr funcPtr;
        ModuleHandle moduleHandle = getCurrentModuleHandle();
        RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);

        funcPtr = methodHandle.GetFunctionPointer();
        return ((delegate*<void *>)(funcPtr.ToPointer()));
    }
}
