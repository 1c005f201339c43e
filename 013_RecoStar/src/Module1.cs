/*
 * Provides the static helpers that link managed code with native engine, imaging and runtime code.
 * These are extern entry points, small accessors that read, zero or copy the pointer-sized first
 * field of native structs, and GCHandle slots that let native memory refer to managed objects.
 * Module start-up runs Construct, then Initialize, which raises the shared counter bub before
 * calling cxk. DomainUnload and Cleanup each lower bub, run UninitializeAppDomain and call cxn
 * only when the count reaches zero. Shared state lives in the fixed-address statics, a
 * reference-counted lock object and per-thread storage reached through a TLS index. Native
 * progress callbacks are passed on to every managed handler in
 * RecoStar.ProgressHandler.g_ProgressMessageHandlers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

using RecoStar;
using RecoStar.Parameter;

partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these statics at one address for the life of the app
    /// domain, so native code can hold pointers to them. DomainUnload sets domainUnloaded to 1 with
    /// Interlocked.Exchange, so only the first unload event does the work, and ResetDomainUnloaded
    /// sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int domainUnloaded;
    /// <summary>
    /// ResetInitializedVtables sets this back to f.Progress.NotStarted. initializedNative,
    /// initializedPerProcess and initializedPerAppDomain each have a matching Reset method below.
    /// </summary>
    [FixedAddressValueType]
    internal static f.Progress initializedVtables;
    [FixedAddressValueType]
    internal static f.Progress initializedNative;
    /// <summary>
    /// DomainUnload does nothing while this is 0, and it does not touch domainUnloaded in that case
    /// either. ResetInitialized zeroes it.
    /// </summary>
    [FixedAddressValueType]
    internal static int initialized;
    /// <summary>
    /// ResetIsDefaultDomain sets this back to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool isDefaultDomain;
    [FixedAddressValueType]
    internal static f.Progress initializedPerProcess;
    [FixedAddressValueType]
    internal static f.Progress initializedPerAppDomain;
    /// <summary>
    /// _initatexit_app_domain sets this to the same encoded pointer as __onexitbegin_app_domain, so
    /// begin and end start out equal.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// A non-null value is read by GetLockHandle as the IntPtr form of a GCHandle. SetLockObject
    /// sets it to null before handing the new lock object to cxz.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* lockHandle;
    /// <summary>
    /// Counts InitializeLock calls minus ReleaseLock calls. It is reset to 0 when AddLockReference
    /// finds no lock object, and cyb is called when it drops back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int lockCount;
    /// <summary>
    /// _initatexit_app_domain sets this to 32, matching its 256-byte block: 256 bytes divided by
    /// 8-byte function pointers gives 32 entries.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    /// <summary>
    /// Holds the EncodePointer form of the block allocated by _initatexit_app_domain. It must pass
    /// through DecodePointer before it can be dereferenced.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Reverses EncodePointer. The at-exit list pointers stored by _initatexit_m and
    /// _initatexit_app_domain are kept in encoded form.
    /// </summary>
    [DllImport("KERNEL32.dll")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static unsafe extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// The value this returns is not a usable address until DecodePointer turns it back.
    /// </summary>
    [DllImport("KERNEL32.dll")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static unsafe extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Assign(ATL.CHandle*) calls this to close the handle being replaced. Per Win32, it returns
    /// nonzero on success.
    /// </summary>
    [DllImport("KERNEL32.dll")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    public static unsafe extern int CloseHandle(void* hObject);

    /// <summary>
    /// The 8-bit overload. Release(Native.di*) and Assign(Native.String8*) store whatever pointer
    /// this returns back into the string slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* AssignString(sbyte* p0, sbyte* p1);

    /// <summary>
    /// The UTF-16 overload, used the same way by Release(Native.dk*) and Assign(Native.String*).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* AssignString(char* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StdApiMethodBegin(sbyte* p0, stdapi.IObject* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiSaveToStream(stdapi.IFolder* p0, stdapi.IStream* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiCreateCopy(stdapi.IObject* p0, stdapi.PObject* p1);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateMemory(ulong p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiGetImage(stdapi.IObject* p0, imgbin.PImageWorkItem* p1);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiGetClassFactoryByName(sbyte* p0, stdapi.PObject* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StdApiRaiseError(stdapi.IErrorInfo* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiMakeRelative(stdapi.IObject* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiCreateErrorInfo(stdapi.IErrorInfo.ECategory p0, stdapi.IObject* p1, int p2, sbyte* p3, stdapi.db* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiMakeAbsolute(stdapi.IObject* p0, sbyte* p1);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiListClassFactories(sbyte* p0, stdapi.PInfo* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeMemory(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StdApiMethodEnd(sbyte* p0, stdapi.IObject* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeAnsiString(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe stdtk0.ILibraryPath* GetLibraryPath();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* IntToString(int p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, ulong p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitializeNative();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void UninitializeNative();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetModulePath();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Native.IO.TextWriter* ConstructTextWriter(Native.IO.TextWriter* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestructStreamWriter(Native.IO.StreamWriter* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiUnregisterLibrary(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeMemory(void* p0, ulong p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetParallelogramPosition(Native.Parallelogram* p0, Native.Position* p1);

    /// <summary>
    /// The two Init overloads call this and differ only in the constant they pass first. The work
    /// item slot always comes last.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ImageWorkItemInit(int p0, void* p1, imgbin.PImageWorkItem* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ImgDataGetInfo(ImgData* p0, ImgDataInfo* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ImgData* ImgDataFromGdiPlus(void* p0, int p1, int p2, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ImgRam* ImgRamUnlink(ImgRam* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ImgPalGetSize(ImgPal* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ImgPal* ImgPalUnlink(ImgPal* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ImgData* ImgDataUnlink(ImgData* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ImgPal* ImgDataGetImgPal(ImgData* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ImgRam* ImgDataGetRam(ImgData* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ImgPalGetCells(ImgPal* p0, int p1, int p2, int* p3);

    /// <summary>
    /// Assign(PImgData*) pairs one ImgDataLink for the newly held image with one ImgDataUnlink for
    /// the image it drops.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ImgData* ImgDataLink(ImgData* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiLoadLibrary(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiLoadFromMemory(sbyte* p0, int p1, stdapi.PObject* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiGetFormGeometry(stdapi.IObject* p0, stdapi.CStdGeometry* p1);

    /// <summary>
    /// Load calls this with its arguments reordered, so the work item slot goes last here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ImageWorkItemLoad16(char* p0, sbyte* p1, imgbin.PImageWorkItem* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiGetFormCorners(stdapi.IObject* p0, stdapi.CStdPosition* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(ulong p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiSetParameter(sbyte* p0, sbyte* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void StdApiEnableLowFragmentationHeap();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiLoadParameters(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* StdApiGetParameter(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiLoadFromFile(sbyte* p0, stdapi.PObject* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiSaveToFile(stdapi.IFolder* p0, sbyte* p1);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _ui64toa_s(ulong p0, sbyte* p1, ulong p2, int p3);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _itoa_s(int p0, sbyte* p1, ulong p2, int p3);

    /// <summary>
    /// Per Win32, this returns 0 on failure. Init(ATL.CComCriticalSection*) then reads GetLastError
    /// to build its HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CAtlComModule* ConstructAtlComModule(ATL.CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestructAtlComModule(ATL.CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TermAtlComModule(ATL.CAtlComModule* p0);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* IntToAnsiString(int p0, sbyte* p1, Native.Text.Encoding* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* FindAnsiString(sbyte* p0, sbyte* p1);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* strchr(sbyte* p0, int p1);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int isspace(int p0);

    /// <summary>
    /// Term(ATL.CComCriticalSection*) calls this and always reports 0 afterwards.
    /// </summary>
    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* p0);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _stricmp(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe RsCrypt2.CRsMessageEncrypt* ConstructMessageEncrypt(RsCrypt2.CRsMessageEncrypt* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool AppendMessage(RsCrypt2.CRsMessageEncrypt* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool GetEncryptedMessage(RsCrypt2.CRsMessageEncrypt* p0, sbyte** p1, uint* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestructMessageEncrypt(RsCrypt2.CRsMessageEncrypt* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AddMessageField(RsCrypt2.CRsMessageEncrypt* p0, ushort p1, sbyte* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool CheckBlock(sbyte* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool CheckMessage(sbyte* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetCryptInfoText(RsCrypt2.CRsCryptInfo* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool CheckStrongName(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ReadStrongNameKeys(char* p0, byte** p1, uint* p2, byte** p3, uint* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool CheckPublicKey(byte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe RsCrypt2.StrongNameTester* ConstructStrongNameTester(RsCrypt2.StrongNameTester* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestructStrongNameTester(RsCrypt2.StrongNameTester* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe RsCrypt2.CRsDecrypt* ConstructDecrypt(RsCrypt2.CRsDecrypt* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestructDecrypt(RsCrypt2.CRsDecrypt* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetDecryptKey(RsCrypt2.CRsDecrypt* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool DecryptMessage(RsCrypt2.CRsDecrypt* p0, sbyte* p1, uint p2, sbyte** p3, uint* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ResetDecrypt(RsCrypt2.CRsDecrypt* p0);

    /// <summary>
    /// The two-argument RaiseException overload below forwards here with no exception arguments and
    /// a null array.
    /// </summary>
    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RaiseException(uint p0, uint p1, uint p2, ulong* p3);

    /// <summary>
    /// Copy(ATL.CComBSTR*) uses this byte length, not a character count, so the copy also keeps
    /// embedded zero characters.
    /// </summary>
    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SysStringByteLen(char* p0);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _strnicmp(sbyte* p0, sbyte* p1, ulong p2);

    /// <summary>
    /// Must be read straight after the failing call, because any later Win32 call may overwrite the
    /// thread's last-error value.
    /// </summary>
    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

    /// <summary>
    /// Copy(ATL.CComVariant*) forwards here, treating the CComVariant itself as the destination
    /// VARIANT.
    /// </summary>
    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AssignAnsi(Native.String* p0, sbyte* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Native.Exception* ConstructException(Native.Exception* p0, sbyte* p1, int p2, Native.E_ErrorCode p3);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* GetModuleHandleA(sbyte* p0);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RaiseLengthError(sbyte* p0);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int strncpy_s(sbyte* p0, ulong p1, sbyte* p2, ulong p3);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UnregisterClassA(sbyte* p0, HINSTANCE__* p1);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* calloc(ulong p0, ulong p1);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* strtok_s(sbyte* p0, sbyte* p1, sbyte** p2);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiRegisterMessageHandler(stdapi.IMessageHandler* p0);

    /// <summary>
    /// EnsureDefaultMessageHandler calls this on every call and discards the returned pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* StdApiGetErrorDescription();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiCreateAnsiString(stdapi.dc* p0);

    /// <summary>
    /// EnsureDefaultMessageHandler calls this at most once per thread, guarded by the first byte of
    /// that thread's storage.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int StdApiRegisterDefaultMessageHandler();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StdApiUnregisterMessageHandler(stdapi.IMessageHandler* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StdApiUnregisterProgressHandler(stdapi.IProgressHandler* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StdApiRegisterProgressHandler(stdapi.IProgressHandler* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void StdApiAbort();

    /// <summary>
    /// GetUtf8Bytes passes -1 as the length together with a zero-terminated UTF-16 copy of the
    /// managed string.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EncodeString(Native.Text.Encoding* p0, char* p1, int p2, Native.ez* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Native.Text.Encoding* GetUtf8Encoding();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetAnsiString(Native.String* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe imgbin.ImgData* ImgDataCreate();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe imgbin.ImgRam* ImgRamUnlink(imgbin.ImgRam* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe imgbin.ImgRam* ImgDataGetRamDirect(imgbin.ImgData* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe imgbin.ImgData* ImgDataUnlink(imgbin.ImgData* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ImgDataSetInfo(imgbin.ImgData* p0, imgbin.ImgDataInfo* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Native.BidirectionalText.BidiTextBuilder* ConstructBidiTextBuilder(Native.BidirectionalText.BidiTextBuilder* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppendCharacter(Native.BidirectionalText.BidiTextBuilder* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetTextDirection(Native.BidirectionalText.GeometricalTextSorter* p0, Native.BidirectionalText.BidiTextDirection p1);

    /// <summary>
    /// ResetSorter calls this with false on a GeometricalTextSorter treated as a BidiTextSorter at
    /// the same address.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetSorterFlag(Native.BidirectionalText.BidiTextSorter* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Native.BidirectionalText.BidiTextInfo* ConstructBidiTextInfo(Native.BidirectionalText.BidiTextInfo* p0);

    /// <summary>
    /// Per Win32, this returns null for a thread that has not stored a value yet.
    /// GetThreadLocalStorage treats null as a request to initialize.
    /// </summary>
    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* TlsGetValue(uint p0);

    /// <summary>
    /// Per Win32, TlsAlloc returns 0xFFFFFFFF when no index is free. InitializeThreadLocalStorage
    /// checks for exactly that value.
    /// </summary>
    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint TlsAlloc();

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TlsSetValue(uint p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// UninitializeDefaultDomain calls this only while bud is set, and then clears bud so a second
    /// call skips it.
    /// </summary>
    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception_context();

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [DllImport("", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception();

    /// <summary>
    /// Copies the 8-byte value at codePage over a and returns a, so assignments can be chained.
    /// </summary>
    [SpecialName]
    internal static unsafe Native.CodePage8* Assign(Native.CodePage8* a, Native.CodePage8* codePage)
    {
        *(long*)a = *(long*)codePage;
        return a;
    }

    /// <summary>
    /// Treats the first field of the string as a UTF-16 pointer and runs Release(Native.dk*). Null
    /// and empty strings are therefore left untouched.
    /// </summary>
    internal static unsafe void Destruct(Native.String* a)
    {
        Release((Native.dk*)a);
    }

    /// <summary>
    /// Goes through Free, so the pointer must come from Marshal's HGlobal allocator. Free zeroes
    /// the slot, so destructing twice does nothing the second time.
    /// </summary>
    internal static unsafe void Destruct(WcharPointer* a)
    {
        Free(a);
    }

    /// <summary>
    /// new string(char*) reads up to the first zero character and returns an empty string for a
    /// null pointer.
    /// </summary>
    internal static unsafe string __GetString(char* szText)
    {
        return new string(szText);
    }

    /// <summary>
    /// Reads 8-bit characters up to the first zero byte. A null pointer yields an empty string.
    /// </summary>
    internal static unsafe string __GetString(sbyte* szText)
    {
        return new string(szText);
    }

    /// <summary>
    /// Every InitPointer overload writes 0 to the first 8 bytes of a and returns a. GetPointer on
    /// the same slot then yields null until a pointer is stored.
    /// </summary>
    internal static unsafe stdapi.PObject* InitPointer(stdapi.PObject* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Forwards to byg and changes nothing else here.
    /// </summary>
    internal static unsafe void Assign(stdapi.PObject* a, stdapi.IObject* p)
    {
        byg(a, p);
    }

    /// <summary>
    /// GetPointer and GetInterface read the same slot and return the raw pointer. Neither clears or
    /// alters the slot.
    /// </summary>
    internal static unsafe stdapi.IObject* GetPointer(stdapi.PObject* a)
    {
        return *(stdapi.IObject**)a;
    }

    internal static unsafe stdapi.IObject* GetInterface(stdapi.PObject* a)
    {
        return *(stdapi.IObject**)a;
    }

    internal static unsafe stdapi.PInfo* InitPointer(stdapi.PInfo* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe stdapi.IInfo* GetPointer(stdapi.PInfo* a)
    {
        return *(stdapi.IInfo**)a;
    }

    internal static unsafe imgbin.PImageWorkItem* InitPointer(imgbin.PImageWorkItem* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Every call throws, so callers must not ask this stream for an 8-bit value. GetStreamType
    /// below reports the fixed type 1.
    /// </summary>
    internal static unsafe sbyte* GetAnsiValue(RecoStar.CStreamUtf16* a)
    {
        throw new Exception("CStreamUtf16::GetAnsiValue");
    }

    internal static unsafe int GetStreamType(RecoStar.CStreamUtf16* a)
    {
        return 1;
    }

    /// <summary>
    /// Each RegisterStaticCleanup method passes the address of one static function to _atexit_m and
    /// does nothing else. The numbered methods differ only in which function they hand over.
    /// </summary>
    internal static unsafe void RegisterStaticCleanup01()
    {
        _atexit_m(&bzc);
    }

    /// <summary>
    /// Reads the first field of the reader as a pointer to 16-bit values, without advancing or
    /// checking it.
    /// </summary>
    internal static unsafe short* GetPointer(RecoStar.Result.Parser.TagReader* a)
    {
        return *(short**)a;
    }

    internal static unsafe stdapi.IFileListItem* GetPointer(stdapi.cs* a)
    {
        return *(stdapi.IFileListItem**)a;
    }

    internal static unsafe stdapi.cs* InitPointer(stdapi.cs* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe stdapi.cr* InitPointer(stdapi.cr* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe stdapi.IInt* GetPointer(stdapi.df* a)
    {
        return *(stdapi.IInt**)a;
    }

    internal static unsafe stdapi.df* InitPointer(stdapi.df* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe stdapi.IDir* GetPointer(stdapi.de* a)
    {
        return *(stdapi.IDir**)a;
    }

    internal static unsafe stdapi.de* InitPointer(stdapi.de* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe stdapi.IFile* GetPointer(stdapi.dd* a)
    {
        return *(stdapi.IFile**)a;
    }

    internal static unsafe stdapi.dd* InitPointer(stdapi.dd* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe stdapi.dc* InitPointer(stdapi.dc* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe stdapi.IErrorInfo* GetPointer(stdapi.db* a)
    {
        return *(stdapi.IErrorInfo**)a;
    }

    internal static unsafe stdapi.db* InitPointer(stdapi.db* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Passes 0 to cax. The Text.es and Text.StringBuilder overloads cast to the same dg type and
    /// make the identical call.
    /// </summary>
    internal static unsafe void ReleaseBuffer(Native.Collections.dg* a)
    {
        cax(a, 0);
    }

    internal static unsafe stdapi.da* InitPointer(stdapi.da* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe imgbin.IImageWorkItem* GetPointer(stdapi.cz* a)
    {
        return *(imgbin.IImageWorkItem**)a;
    }

    internal static unsafe stdapi.cz* InitPointer(stdapi.cz* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Trace: a null slot or a slot pointing at a zero byte sets b to 1 and leaves a unchanged. A
    /// slot pointing at "abc" sets b to 0, and the slot then receives AssignString(c, null).
    /// </summary>
    internal static unsafe void Release(Native.di* a)
    {
        int b;
        sbyte* c = *(sbyte**)a;
        if (c != null && *c != 0)
        {
            b = 0;
        }
        else
        {
            b = 1;
        }
        if (b == 0)
        {
            *(sbyte**)a = AssignString(c, null);
        }
    }

    /// <summary>
    /// Destructing is exactly Release, so an empty or null string needs no work.
    /// </summary>
    internal static unsafe void Destruct(Native.di* a)
    {
        Release(a);
    }

    internal static unsafe Native.di* InitPointer(Native.di* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Same rule as the 8-bit Release, but emptiness is tested on the first 16-bit unit instead of
    /// the first byte.
    /// </summary>
    internal static unsafe void Release(Native.dk* a)
    {
        int b;
        char* c = *(char**)a;
        if (c != null && *(ushort*)c != 0)
        {
            b = 0;
        }
        else
        {
            b = 1;
        }
        if (b == 0)
        {
            *(char**)a = AssignString(c, null);
        }
    }

    internal static unsafe void Destruct(Native.dk* a)
    {
        Release(a);
    }

    internal static unsafe Native.dk* InitPointer(Native.dk* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Returns true both for a null pointer and for a pointer to a zero byte. The (byte) cast maps
    /// b of 1 to true and 0 to false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(Native.di* a)
    {
        int b;
        sbyte* c = *(sbyte**)a;
        if (c != null && *c != 0)
        {
            b = 0;
        }
        else
        {
            b = 1;
        }
        return (byte)b != 0;
    }

    /// <summary>
    /// UTF-16 version: true for null or when the first 16-bit unit is 0, for example for a pointer
    /// to "" but not for "x".
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(Native.dk* a)
    {
        int b;
        char* c = *(char**)a;
        if (c != null && *(ushort*)c != 0)
        {
            b = 0;
        }
        else
        {
            b = 1;
        }
        return (byte)b != 0;
    }

    /// <summary>
    /// Same null-or-empty test as IsEmpty(Native.di*), but applied to a bare pointer instead of a
    /// slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullOrEmpty(sbyte* p)
    {
        int a;
        if (p != null && *p != 0)
        {
            a = 0;
        }
        else
        {
            a = 1;
        }
        return (byte)a != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullOrEmpty(char* p)
    {
        int a;
        if (p != null && *(ushort*)p != 0)
        {
            a = 0;
        }
        else
        {
            a = 1;
        }
        return (byte)a != 0;
    }

    internal static unsafe void RegisterStaticCleanup02()
    {
        _atexit_m(&cbe);
    }

    internal static unsafe stdapi.ej* InitPointer(stdapi.ej* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Placement form: nothing is allocated and the size is ignored. The object is built in the
    /// caller's memory at _Where, and the matching delete below does nothing.
    /// </summary>
    internal static unsafe void* @new(ulong __unnamed000, void* _Where, ay.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void delete(void* A_0, void* A_1, ay.__clr_placement_new_t A_2)
    {
    }

    internal static unsafe Native.String* InitPointer(Native.String* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// The new pointer comes from AssignString given the current and source pointers. When a and s
    /// are the same string, both arguments are the same pointer.
    /// </summary>
    internal static unsafe Native.String* Assign(Native.String* a, Native.String* s)
    {
        *(char**)a = AssignString(*(char**)a, *(char**)s);
        return a;
    }

    internal static unsafe void ReleaseBuffer(Native.Text.es* a)
    {
        cax((Native.Collections.dg*)a, 0);
    }

    internal static unsafe void ReleaseBuffer(Native.Text.StringBuilder* a)
    {
        cax((Native.Collections.dg*)a, 0);
    }

    internal static unsafe Native.IO.Stream* InitPointer(Native.IO.Stream* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Intentionally empty. The writer owns nothing that this destruct step releases.
    /// </summary>
    internal static unsafe void Destruct(Native.IO.TextWriter* a)
    {
    }

    internal static unsafe void RegisterStaticCleanup03()
    {
        _atexit_m(&cbz);
    }

    internal static unsafe Native.IO.IFileStream* GetPointer(Native.ew* a)
    {
        return *(Native.IO.IFileStream**)a;
    }

    internal static unsafe Native.ew* InitPointer(Native.ew* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe Native.IO.IStream* GetPointer(Native.ey* a)
    {
        return *(Native.IO.IStream**)a;
    }

    internal static unsafe Native.ey* InitPointer(Native.ey* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe void RegisterStaticCleanup04()
    {
        _atexit_m(&ccu);
    }

    internal static unsafe void RegisterStaticCleanup05()
    {
        _atexit_m(&ccw);
    }

    internal static unsafe void RegisterStaticCleanup06()
    {
        _atexit_m(&ccy);
    }

    internal static unsafe void RegisterStaticCleanup07()
    {
        _atexit_m(&cda);
    }

    internal static unsafe stdapi.IErrorInfo* GetInterface(stdapi.db* a)
    {
        return *(stdapi.IErrorInfo**)a;
    }

    /// <summary>
    /// Forwards to cdf and does nothing else.
    /// </summary>
    internal static unsafe void Destruct(imgbin.CFileInMemory* a)
    {
        cdf(a);
    }

    internal static unsafe void RegisterStaticCleanup08()
    {
        _atexit_m(&cdh);
    }

    internal static unsafe void RegisterStaticCleanup09()
    {
        _atexit_m(&cdp);
    }

    internal static unsafe stdapi.IBlob* GetPointer(stdapi.ej* a)
    {
        return *(stdapi.IBlob**)a;
    }

    internal static unsafe void RegisterStaticCleanup10()
    {
        _atexit_m(&cds);
    }

    /// <summary>
    /// Both copies refer to the same image afterwards, so the reference count is raised; the
    /// previous value in a is released after the new one is linked.
    /// </summary>
    [SpecialName]
    internal static unsafe PImgData* Assign(PImgData* a, PImgData* Image)
    {
        // Both pointers are read before a is written, so calling this with a and Image as the same
        // slot still sees the image that was already held.
        ImgData* b = *(ImgData**)Image;
        ImgData* old = *(ImgData**)a;
        *(ImgData**)a = b;
        // When a already held b, old equals b. Linking first keeps that image's count from passing
        // through a lower value before the Unlink runs.
        ImgDataLink(b);
        // A slot that was zeroed by an init step holds null, so there is no previous image to
        // unlink.
        if (old != null)
        {
            ImgDataUnlink(old);
        }
        return a;
    }

    /// <summary>
    /// The native struct is not touched. The managed bitmap must have been locked with LockBits,
    /// and managedBitmapData must be the object that call returned.
    /// </summary>
    internal static unsafe void UnlockBits(CNativeBitmapData* a, System.Drawing.Bitmap managedBitmap, System.Drawing.Imaging.BitmapData managedBitmapData)
    {
        managedBitmap.UnlockBits(managedBitmapData);
    }

    /// <summary>
    /// Byte 0 is the lowest byte of color. For 0x00AABBCC, GetColorByte0 gives 0xCC, GetColorByte1
    /// gives 0xBB and GetColorByte2 gives 0xAA. The writer pointer is not used.
    /// </summary>
    internal static unsafe byte GetColorByte0(CBitmapWriterWithPalette* a, int color)
    {
        return (byte)color;
    }

    internal static unsafe byte GetColorByte1(CBitmapWriterWithPalette* a, int color)
    {
        return (byte)(color >> 8);
    }

    internal static unsafe byte GetColorByte2(CBitmapWriterWithPalette* a, int color)
    {
        return (byte)(color >> 16);
    }

    internal static unsafe void RegisterStaticCleanup11()
    {
        _atexit_m(&cel);
    }

    internal static unsafe void RegisterStaticCleanup12()
    {
        _atexit_m(&cen);
    }

    internal static unsafe stdapi.IString* GetPointer(stdapi.gp* a)
    {
        return *(stdapi.IString**)a;
    }

    internal static unsafe stdapi.gp* InitPointer(stdapi.gp* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe recognition.IRecoStarEngine* GetPointer(stdapi.go* a)
    {
        return *(recognition.IRecoStarEngine**)a;
    }

    internal static unsafe stdapi.go* InitPointer(stdapi.go* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe stdapi.IOperator* GetPointer(stdapi.gn* a)
    {
        return *(stdapi.IOperator**)a;
    }

    internal static unsafe stdapi.gn* InitPointer(stdapi.gn* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe void RegisterStaticCleanup13()
    {
        _atexit_m(&cey);
    }

    internal static unsafe void RegisterStaticCleanup14()
    {
        _atexit_m(&cfb);
    }

    internal static unsafe void RegisterStaticCleanup15()
    {
        _atexit_m(&cfl);
    }

    internal static CBoot.State GetBootState()
    {
        return aav;
    }

    internal static unsafe void RegisterStaticCleanup16()
    {
        _atexit_m(&cfo);
    }

    internal static unsafe void RegisterStaticCleanup17()
    {
        _atexit_m(&cfq);
    }

    internal static unsafe void RegisterStaticCleanup18()
    {
        _atexit_m(&cfs);
    }

    internal static unsafe void RegisterStaticCleanup19()
    {
        _atexit_m(&cfu);
    }

    internal static unsafe void RegisterStaticCleanup20()
    {
        _atexit_m(&cfw);
    }

    /// <summary>
    /// Reorders the arguments for ImageWorkItemLoad16, which takes the file name, then the format,
    /// then the work item slot.
    /// </summary>
    internal static unsafe int Load(imgbin.PImageWorkItem* a, char* szFileName, sbyte* szFileFormat)
    {
        return ImageWorkItemLoad16(szFileName, szFileFormat, a);
    }

    /// <summary>
    /// The ImgData and DIB overloads differ only in the constant passed first, 4 or 7. Both hand
    /// the source pointer through as void*.
    /// </summary>
    internal static unsafe int Init(imgbin.PImageWorkItem* a, imgbin.ImgData* p)
    {
        return ImageWorkItemInit(4, (void*)p, a);
    }

    internal static unsafe int Init(imgbin.PImageWorkItem* a, int* pDIB)
    {
        return ImageWorkItemInit(7, (void*)pDIB, a);
    }

    internal static unsafe void RegisterStaticCleanup21()
    {
        _atexit_m(&cgd);
    }

    internal static unsafe imgbin.IImageWorkItem* GetInterface(stdapi.cz* a)
    {
        return *(imgbin.IImageWorkItem**)a;
    }

    /// <summary>
    /// Copies nothing and returns a unchanged, so the helper keeps its own state after assignment.
    /// </summary>
    [SpecialName]
    internal static unsafe stdapi.CFactoryOutletHelper* Assign(stdapi.CFactoryOutletHelper* a, stdapi.CFactoryOutletHelper* other)
    {
        return a;
    }

    /// <summary>
    /// The CImgStreamWrapper members here are fixed replies that never touch the wrapper: queries
    /// fail with this negative code, lookups return null, and reads, writes and skips report false.
    /// </summary>
    internal static unsafe int ImgStreamQueryInterface(CImgStreamWrapper* a, void* pInterfaceId, void** ppInterface)
    {
        return -2147467259;
    }

    internal static unsafe stdapi.IClassInfo* ImgStreamGetClassInfo(CImgStreamWrapper* a)
    {
        return null;
    }

    internal static unsafe bool ImgStreamIsKindOf(CImgStreamWrapper* a, sbyte* szClassName)
    {
        return false;
    }

    internal static unsafe bool ImgStreamIsModified(CImgStreamWrapper* a)
    {
        return false;
    }

    internal static unsafe sbyte* ImgStreamGetClassName(CImgStreamWrapper* a)
    {
        return null;
    }

    internal static unsafe bool ImgStreamSetParent(CImgStreamWrapper* a, stdapi.PObject* pParent)
    {
        return false;
    }

    internal static unsafe stdapi.IObjectEx* ImgStreamGetObjectEx(CImgStreamWrapper* a)
    {
        return null;
    }

    internal static unsafe bool ImgStreamIsReadOnly(CImgStreamWrapper* a)
    {
        return false;
    }

    /// <summary>
    /// No-op, like ImgStreamClose below: neither changes anything.
    /// </summary>
    internal static unsafe void ImgStreamSetLateReading(CImgStreamWrapper* a, bool LateReading)
    {
    }

    internal static unsafe void ImgStreamClose(CImgStreamWrapper* a)
    {
    }

    internal static unsafe bool ImgStreamRead(CImgStreamWrapper* a, void* pBuffer, int ByteCount)
    {
        return false;
    }

    internal static unsafe bool ImgStreamSkip(CImgStreamWrapper* a, int ByteCount)
    {
        return false;
    }

    internal static unsafe bool ImgStreamIsEndOfStream(CImgStreamWrapper* a)
    {
        return false;
    }

    internal static unsafe void* ImgStreamGetMemory(CImgStreamWrapper* a)
    {
        return null;
    }

    internal static unsafe bool ImgStreamWrite(CImgStreamWrapper* a, void* pMemory, int ByteCount)
    {
        return false;
    }

    internal static unsafe char* ImgStreamGetFileName(CImgStreamWrapper* a)
    {
        return null;
    }

    /// <summary>
    /// Offsets up to 2147483647 come back unchanged. 2147483648 or more returns -1, for example
    /// 3000000000 gives -1.
    /// </summary>
    internal static unsafe int ImgStreamToInt32Offset(CImgStreamWrapper* a, long offset)
    {
        if (offset > 2147483647L)
        {
            return -1;
        }
        return (int)offset;
    }

    /// <summary>
    /// The first 8 bytes of a hold the IntPtr form of a GCHandle made by AllocHandle. SetTarget
    /// swaps the object it refers to, and the slot keeps the same handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe gz* SetTarget(gz* a, Exception t)
    {
        // GCHandle.FromIntPtr throws InvalidOperationException for a zero value, so SetTarget must
        // not be called after FreeHandle or before AllocHandle.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Target = t;
        return a;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, so a stale handle value cannot be reused.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeHandle(gz* a)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Free();
        *(long*)a = 0L;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target, which keeps whatever target is set later
    /// alive until FreeHandle runs.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe gz* AllocHandle(gz* a)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(void**)a = handle.ToPointer();
        return a;
    }

    /// <summary>
    /// Casts the target to byte[]. A null target gives null, and a target of another type throws
    /// InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe byte[] GetTarget(ha* a)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        return (byte[])handle.Target;
    }

    /// <summary>
    /// Same pattern as the other SetTarget overloads: only the target changes, never the handle
    /// value stored in the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ha* SetTarget(ha* a, byte[] t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeHandle(ha* a)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ha* AllocHandle(ha* a)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(void**)a = handle.ToPointer();
        return a;
    }

    /// <summary>
    /// Returns the stored System.IO.Stream. Like the other GetTarget overloads, it needs a live
    /// handle in the slot.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe System.IO.Stream GetTarget(hb* a)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        return (System.IO.Stream)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe hb* SetTarget(hb* a, System.IO.Stream t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeHandle(hb* a)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Free();
        *(long*)a = 0L;
    }

    /// <summary>
    /// Same allocation as the other AllocHandle overloads. The slot must later be passed to
    /// FreeHandle, or the handle and its target stay alive.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe hb* AllocHandle(hb* a)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(void**)a = handle.ToPointer();
        return a;
    }

    internal static unsafe void RegisterStaticCleanup22()
    {
        _atexit_m(&cif);
    }

    internal static unsafe stdapi.IFolder* GetPointer(stdapi.hg* a)
    {
        return *(stdapi.IFolder**)a;
    }

    internal static unsafe void* @new(ulong __unnamed000, void* _Where, aa.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void delete(void* A_0, void* A_1, aa.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Passes 0 to ciz. The StringBuilder8 and Native.Collections.fc overloads make the same call
    /// on the same address.
    /// </summary>
    internal static unsafe void ReleaseBuffer(Native.Text.et* a)
    {
        ciz((Native.Collections.fc*)a, 0);
    }

    internal static unsafe void ReleaseBuffer(Native.Text.StringBuilder8* a)
    {
        ciz((Native.Collections.fc*)a, 0);
    }

    /// <summary>
    /// The fixed default of 50.
    /// </summary>
    internal static int GetDefaultCapacity()
    {
        return 50;
    }

    /// <summary>
    /// The length is the first int of the struct.
    /// </summary>
    internal static unsafe int GetLength(Native.Text.et* a)
    {
        return *(int*)a;
    }

    internal static unsafe void ReleaseBuffer(Native.Collections.fc* a)
    {
        ciz(a, 0);
    }

    /// <summary>
    /// Passes one and a half times the request plus 7. For example, 100 gives 50 + 100 + 7 = 157,
    /// and 0 gives 7. Above 1431655760 the unchecked int sum wraps negative.
    /// </summary>
    internal static unsafe void EnsureCapacity(Native.Collections.fc* a, int minCapacity)
    {
        ciz(a, (minCapacity >> 1) + minCapacity + 7);
    }

    internal static unsafe void RegisterStaticCleanup23()
    {
        _atexit_m(&cjd);
    }

    internal static unsafe void RegisterStaticCleanup24()
    {
        _atexit_m(&cjf);
    }

    internal static unsafe void RegisterStaticCleanup25()
    {
        _atexit_m(&cjh);
    }

    internal static unsafe void* @new(ulong __unnamed000, void* _Where, n.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void delete(void* A_0, void* A_1, n.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Reports long.MaxValue, not ulong.MaxValue as GetMaxSize(std.lc*) does.
    /// </summary>
    internal static long GetMaxSize()
    {
        return long.MaxValue;
    }

    /// <summary>
    /// Placement form without a tag: returns _Where and ignores _Size, so no memory is allocated.
    /// </summary>
    internal static unsafe void* @new(ulong _Size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Passes the exception_ptr storage itself to __ExceptionPtrDestroy.
    /// </summary>
    internal static unsafe void Destruct(std.exception_ptr* a)
    {
        __ExceptionPtrDestroy((void*)a);
    }

    /// <summary>
    /// Copies through __ExceptionPtrCopy and returns a for chaining.
    /// </summary>
    [SpecialName]
    internal static unsafe std.exception_ptr* Assign(std.exception_ptr* a, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy((void*)a, (void*)_Rhs);
        return a;
    }

    internal static unsafe void* Allocate(ulong _Bytes)
    {
        return @new(_Bytes);
    }

    internal static unsafe void Destruct(std._Container_base0* a)
    {
    }

    internal static unsafe void AllocProxy(std._Container_base0* a, std._Fake_allocator* allocator)
    {
    }

    /// <summary>
    /// Copies the first 8 bytes of _Right over a and returns a.
    /// </summary>
    internal static unsafe std._Iterator_base12* Assign(std._Iterator_base12* a, std._Iterator_base12* _Right)
    {
        *(long*)a = *(long*)_Right;
        return a;
    }

    internal static unsafe Native.String8* InitPointer(Native.String8* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// 8-bit counterpart of Assign(Native.String*): the slot receives whatever AssignString returns
    /// for the current and source pointers.
    /// </summary>
    internal static unsafe Native.String8* Assign(Native.String8* a, Native.String8* s)
    {
        *(sbyte**)a = AssignString(*(sbyte**)a, *(sbyte**)s);
        return a;
    }

    /// <summary>
    /// Runs the 8-bit Release, so a null or empty String8 is left as it is.
    /// </summary>
    internal static unsafe void Destruct(Native.String8* a)
    {
        Release((Native.di*)a);
    }

    /// <summary>
    /// Passes 0 as the third argument to the three-argument AssignAnsi.
    /// </summary>
    internal static unsafe void AssignAnsi(Native.String* a, sbyte* p)
    {
        AssignAnsi(a, p, 0);
    }

    /// <summary>
    /// Values that are 0 or negative as an int pass through unchanged. Otherwise the low 16 bits
    /// are OR-ed with 2147942400. Example: 5 gives 2147942405, which read as an int is -2147024891.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint result;
        if ((int)x <= 0)
        {
            result = x;
        }
        else
        {
            result = x & 65535u | 2147942400u;
        }
        return (int)result;
    }

    /// <summary>
    /// Copies nothing and returns a unchanged.
    /// </summary>
    [SpecialName]
    internal static unsafe std.jb* Assign(std.jb* a, std.jb* other)
    {
        return a;
    }

    /// <summary>
    /// Raises with zero arguments and a null argument array.
    /// </summary>
    internal static unsafe void RaiseException(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
    }

    /// <summary>
    /// Stores hr in the first int of the exception and returns a.
    /// </summary>
    internal static unsafe ATL.CAtlException* Construct(ATL.CAtlException* a, int hr)
    {
        *(int*)a = hr;
        return a;
    }

    internal static unsafe void Construct(ATL.CComCriticalSection* a)
    {
    }

    /// <summary>
    /// Returns 0 on success. On failure, it converts the last Win32 error with the same rule as
    /// HRESULT_FROM_WIN32.
    /// </summary>
    internal static unsafe int Init(ATL.CComCriticalSection* a)
    {
        int hr = 0;
        if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)a, 0u, 0u) == 0)
        {
            uint error = GetLastError();
            uint result;
            if ((int)error <= 0)
            {
                result = error;
            }
            else
            {
                result = error & 65535u | 2147942400u;
            }
            hr = (int)result;
        }
        return hr;
    }

    /// <summary>
    /// Deletes the critical section and always returns 0. Init must have succeeded on the same
    /// object first.
    /// </summary>
    internal static unsafe int Term(ATL.CComCriticalSection* a)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)a);
        return 0;
    }

    /// <summary>
    /// A null BSTR gives null. Otherwise, a new BSTR is allocated from the existing bytes with
    /// their byte length, so the copy has the same size and contents.
    /// </summary>
    internal static unsafe char* Copy(ATL.CComBSTR* a)
    {
        char* value = *(char**)a;
        if (value == null)
        {
            return null;
        }
        if (value != null)
        {
            return SysAllocStringByteLen(*(sbyte**)a, SysStringByteLen(value));
        }
        return SysAllocStringByteLen(null, 0u);
    }

    /// <summary>
    /// Only a null pointer counts as empty. A non-null BSTR of length 0 returns false.
    /// </summary>
    internal static unsafe bool IsEmpty(ATL.CComBSTR* a)
    {
        return *(long*)a == 0L;
    }

    /// <summary>
    /// Returns the VariantCopy result unchanged. A is treated as the destination VARIANT.
    /// </summary>
    internal static unsafe int Copy(ATL.CComVariant* a, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)a, pSrc);
    }

    /// <summary>
    /// Ownership moves from h to a: the source is cleared so only one holder closes the handle. The
    /// handle already in a is closed first, unless it is the one that moves.
    /// </summary>
    [SpecialName]
    internal static unsafe ATL.CHandle* Assign(ATL.CHandle* a, ATL.CHandle* h)
    {
        // The handle is read and h is cleared before a is checked. For self-assignment, clearing h
        // also zeroes a, so the close is skipped and a gets its handle back.
        void* handle = *(void**)h;
        *(long*)h = 0L;
        if (*(void**)a != null && *(void**)a != handle)
        {
            CloseHandle(*(void**)a);
        }
        *(void**)a = handle;
        return a;
    }

    /// <summary>
    /// Overwrites the stored handle without closing the previous one, so the caller must already
    /// have detached or closed it.
    /// </summary>
    internal static unsafe void Attach(ATL.CHandle* a, void* h)
    {
        *(void**)a = h;
    }

    /// <summary>
    /// Returns the handle and zeroes the slot, so this holder no longer closes it and the caller
    /// takes ownership.
    /// </summary>
    internal static unsafe void* Detach(ATL.CHandle* a)
    {
        void* handle = *(void**)a;
        *(long*)a = 0L;
        return handle;
    }

    internal static unsafe ATL.CAtlReleaseManagedClassFactories* Construct(ATL.CAtlReleaseManagedClassFactories* a)
    {
        return a;
    }

    internal static unsafe void RegisterStaticCleanup26()
    {
        _atexit_m(&cmw);
    }

    internal static unsafe stdapi.IBlob* GetInterface(stdapi.ej* a)
    {
        return *(stdapi.IBlob**)a;
    }

    /// <summary>
    /// Returns the buffer start plus _Pos, for example buffer start + 5 for _Pos 5. There is no
    /// bounds check, so _Pos must be within the buffer.
    /// </summary>
    internal static unsafe byte* ElementAt(std.kr* a, ulong _Pos)
    {
        return *(byte**)a + (long)_Pos;
    }

    internal static unsafe void PushBack(std.kr* a, byte* _Val)
    {
        coj(a, _Val);
    }

    /// <summary>
    /// Forwards to cov.
    /// </summary>
    internal static unsafe void Destruct(std.kr* a)
    {
        cov(a);
    }

    /// <summary>
    /// Unlike EnsureCapacity, which grows the request by half plus 7, this passes capacity to ciz
    /// unchanged.
    /// </summary>
    internal static unsafe void SetCapacity(Native.Text.et* a, int capacity)
    {
        ciz((Native.Collections.fc*)a, capacity);
    }

    /// <summary>
    /// The allocator is the same address as the vector, reinterpreted. The other GetAllocator and
    /// GetAllocatorReference overloads use the same cast.
    /// </summary>
    internal static unsafe std.lc* GetAllocator(std.kr* a)
    {
        return (std.lc*)a;
    }

    /// <summary>
    /// No-op, like DestroyRange: byte elements need no per-element work.
    /// </summary>
    internal static unsafe void OrphanRange(std.kr* a, byte* first, byte* last)
    {
    }

    internal static unsafe std.lc* GetAllocator(std.lf* a)
    {
        return (std.lc*)a;
    }

    internal static unsafe void DestroyRange(std.kr* a, byte* _First, byte* _Last)
    {
    }

    /// <summary>
    /// Returns a unchanged and ignores the category name. Every InitTraceCategory overload below
    /// does the same.
    /// </summary>
    internal static unsafe ATL.ls* InitTraceCategory(ATL.ls* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.lu* InitTraceCategory(ATL.lu* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.lw* InitTraceCategory(ATL.lw* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.ly* InitTraceCategory(ATL.ly* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.ma* InitTraceCategory(ATL.ma* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.mc* InitTraceCategory(ATL.mc* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.me* InitTraceCategory(ATL.me* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.mg* InitTraceCategory(ATL.mg* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.mi* InitTraceCategory(ATL.mi* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.mk* InitTraceCategory(ATL.mk* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.mm* InitTraceCategory(ATL.mm* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.mo* InitTraceCategory(ATL.mo* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.mq* InitTraceCategory(ATL.mq* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.ms* InitTraceCategory(ATL.ms* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.mu* InitTraceCategory(ATL.mu* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.mw* InitTraceCategory(ATL.mw* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.my* InitTraceCategory(ATL.my* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.na* InitTraceCategory(ATL.na* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.nc* InitTraceCategory(ATL.nc* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.ne* InitTraceCategory(ATL.ne* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.ng* InitTraceCategory(ATL.ng* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.ni* InitTraceCategory(ATL.ni* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.nk* InitTraceCategory(ATL.nk* a, sbyte* pszCategoryName)
    {
        return a;
    }

    /// <summary>
    /// Forwards to cnz.
    /// </summary>
    internal static unsafe void Destruct(ATL.ki* a)
    {
        cnz(a);
    }

    internal static unsafe byte* ToAddress(byte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe byte* Move(byte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe byte* Unfancy(byte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies one byte. The allocator argument is not used.
    /// </summary>
    internal static unsafe void ConstructElement(std.lc* allocator, byte* _Ptr, byte* _Val)
    {
        *_Ptr = *_Val;
    }

    internal static unsafe void DestroyRange(byte* _First, byte* _Last, std.lc* _Al)
    {
    }

    /// <summary>
    /// Forwards to UninitializedMove with the vector as allocator and discards the returned end
    /// pointer.
    /// </summary>
    internal static unsafe void MoveElements(std.kr* a, byte* _First, byte* _Last, byte* _Dest)
    {
        UninitializedMove(_First, _Last, _Dest, (std.lc*)a);
    }

    internal static unsafe byte* UninitializedMove(std.kr* a, byte* _First, byte* _Last, byte* _Dest)
    {
        return UninitializedMove(_First, _Last, _Dest, (std.lc*)a);
    }

    internal static unsafe ulong GetMaxSize(std.kr* a)
    {
        return 9223372036854775807ul;
    }

    internal static unsafe byte* Allocate(std.lc* a, ulong _Count)
    {
        void* memory;
        if (_Count >= 4096ul)
        {
            memory = crd(_Count);
        }
        else if (_Count != 0ul)
        {
            memory = @new(_Count);
        }
        else
        {
            memory = null;
        }
        return (byte*)memory;
    }

    internal static unsafe std.lc* SelectOnCopy(std.lc* a)
    {
        return a;
    }

    internal static unsafe std.lc* GetAllocatorReference(std.kr* a)
    {
        return (std.lc*)a;
    }

    internal static unsafe void MoveElements(std.kr* a, byte* _First, byte* _Last, byte* _Dest, std.ia tag)
    {
        UninitializedMove(_First, _Last, _Dest, (std.lc*)a);
    }

    /// <summary>
    /// Reports ulong.MaxValue, unlike GetMaxSize(std.kr*).
    /// </summary>
    internal static unsafe ulong GetMaxSize(std.lc* allocator)
    {
        return ulong.MaxValue;
    }

    internal static unsafe std.lc* GetAllocatorReference(std.lf* a)
    {
        return (std.lc*)a;
    }

    internal static unsafe void* ToVoidPointer(byte* _It)
    {
        return (void*)_It;
    }

    /// <summary>
    /// cra does the copy. The result is the end of the destination range, for example a 10-byte
    /// range moved to Dest returns Dest + 10, and an empty range returns Dest.
    /// </summary>
    internal static unsafe byte* UninitializedMove(byte* _First, byte* _Last, byte* _Dest, std.lc* _Al)
    {
        cra(_First, _Last, _Dest);
        return (byte*)((nint)_Last - (nint)_First + (nint)_Dest);
    }

    internal static unsafe byte* Dereference(byte** _It)
    {
        return *_It;
    }

    /// <summary>
    /// On equal values, _Left is returned: with *_Left = 3 and *_Right = 3, the test *_Right &gt;=
    /// *_Left holds.
    /// </summary>
    internal static unsafe ulong* MinPointer(ulong* _Left, ulong* _Right)
    {
        ulong* result;
        if (*_Right >= *_Left)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }

    internal static ulong ConvertCount(ulong _Count)
    {
        return _Count;
    }

    internal static unsafe void* AllocateAligned(ulong _Bytes)
    {
        if (_Bytes >= 4096ul)
        {
            return crd(_Bytes);
        }
        if (_Bytes != 0ul)
        {
            return @new(_Bytes);
        }
        return null;
    }

    internal static unsafe void Destruct(std.nt* a)
    {
    }

    internal static unsafe byte* Forward(byte** _Val)
    {
        return *_Val;
    }

    /// <summary>
    /// Fixed replies: severity 2 and always active. Attach and Detach do nothing.
    /// </summary>
    internal static unsafe int GetSeverity(RecoStar.CInternalErrorHandler* a)
    {
        return 2;
    }

    internal static unsafe bool IsActive(RecoStar.CInternalErrorHandler* a)
    {
        return true;
    }

    internal static unsafe void Attach(RecoStar.CInternalErrorHandler* a)
    {
    }

    internal static unsafe void Detach(RecoStar.CInternalErrorHandler* a)
    {
    }

    /// <summary>
    /// The first byte of this thread's storage acts as a flag, so the default handler is registered
    /// at most once per thread. The method returns true in every case.
    /// </summary>
    internal static unsafe bool EnsureDefaultMessageHandler()
    {
        CThreadLocalStorage* storage = GetThreadLocalStorage();
        if (*(byte*)storage == 0)
        {
            StdApiRegisterDefaultMessageHandler();
            *(sbyte*)storage = 1;
        }
        StdApiGetErrorDescription();
        return true;
    }

    internal static unsafe stdapi.IAnsiString* GetPointer(stdapi.dc* a)
    {
        return *(stdapi.IAnsiString**)a;
    }

    /// <summary>
    /// Reads the stored RecoStar.MessageHandler. It needs a live handle in the slot, as the other
    /// GetTarget overloads do.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe RecoStar.MessageHandler GetTarget(sf* a)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        return (RecoStar.MessageHandler)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe sf* SetTarget(sf* a, RecoStar.MessageHandler t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Target = t;
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeHandle(sf* a)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe sf* AllocHandle(sf* a)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(void**)a = handle.ToPointer();
        return a;
    }

    /// <summary>
    /// On a tie, returns b. Min of four pairs them: Min(3, 9, 1, 5) is Min(3, 1), which is 1.
    /// </summary>
    internal static int Min(int a, int b)
    {
        return a >= b ? b : a;
    }

    internal static int Min(int a, int b, int c, int d)
    {
        return Min(Min(a, b), Min(c, d));
    }

    /// <summary>
    /// On a tie, returns b. Max(3, 9, 1, 5) is Max(9, 5), which is 9.
    /// </summary>
    internal static int Max(int a, int b)
    {
        return a <= b ? b : a;
    }

    internal static int Max(int a, int b, int c, int d)
    {
        return Max(Max(a, b), Max(c, d));
    }

    internal static unsafe void RegisterStaticCleanup27()
    {
        _atexit_m(&crx);
    }

    internal static unsafe void RegisterStaticCleanup28()
    {
        _atexit_m(&crz);
    }

    internal static unsafe void RegisterStaticCleanup29()
    {
        _atexit_m(&csb);
    }

    /// <summary>
    /// Rounds halves away from zero: 2.5 gives 3, 2.4 gives 2, -2.5 gives -3 and -2.4 gives -2,
    /// because the cast to int truncates toward zero.
    /// </summary>
    internal static int Round(double x)
    {
        if (x < 0d)
        {
            return (int)(x - 0.5);
        }
        return (int)(x + 0.5);
    }

    /// <summary>
    /// The int is already whole, so Round leaves it unchanged before the division. 50 gives 0.5 and
    /// 150 gives 1.5.
    /// </summary>
    internal static double PercentageToFactor(int Percentage)
    {
        return Round(Percentage) / 100d;
    }

    /// <summary>
    /// bmb guards against subscribing twice. OnDomainUnload clears it, so a later call can
    /// subscribe again.
    /// </summary>
    internal static void RegisterDomainUnloadHandler()
    {
        if (!bmb)
        {
            System.AppDomain.CurrentDomain.DomainUnload += new System.EventHandler(OnDomainUnload);
            bmb = true;
        }
    }

    /// <summary>
    /// Unregisters the private progress handler for this domain and clears bmb, so
    /// RegisterDomainUnloadHandler can subscribe again.
    /// </summary>
    internal static void OnDomainUnload(object sender, System.EventArgs args)
    {
        RecoStar.ProgressHandler.UnregisterPrivateProgressHandlerFromAppDomain();
        bmb = false;
    }

    /// <summary>
    /// Builds one ProgressInfo from the UTF-16 string at the start of pInfo and passes the same
    /// object to every handler in list order. A null list skips all work.
    /// </summary>
    internal static unsafe void OnAttachThread(RecoStar.ProgressWrapper* a, stdapi.CProgressInfo* pInfo)
    {
        if (RecoStar.ProgressHandler.g_ProgressMessageHandlers != null)
        {
            RecoStar.ProgressInfo info = new RecoStar.ProgressInfo(new string(*(char**)pInfo));
            // Count is re-read on each pass, so a handler added to the list during the loop is
            // also called.
            for (int index = 0; index < RecoStar.ProgressHandler.g_ProgressMessageHandlers.Count; index++)
            {
                RecoStar.ProgressHandler.g_ProgressMessageHandlers[index].OnAttachThread(info);
            }
        }
    }

    /// <summary>
    /// Same fan-out as OnAttachThread, but calls OnDetachThread on each handler.
    /// </summary>
    internal static unsafe void OnDetachThread(RecoStar.ProgressWrapper* a, stdapi.CProgressInfo* pInfo)
    {
        if (RecoStar.ProgressHandler.g_ProgressMessageHandlers != null)
        {
            RecoStar.ProgressInfo info = new RecoStar.ProgressInfo(new string(*(char**)pInfo));
            for (int index = 0; index < RecoStar.ProgressHandler.g_ProgressMessageHandlers.Count; index++)
            {
                RecoStar.ProgressHandler.g_ProgressMessageHandlers[index].OnDetachThread(info);
            }
        }
    }

    /// <summary>
    /// Same fan-out, but calls OnProgress on each handler.
    /// </summary>
    internal static unsafe void OnProgress(RecoStar.ProgressWrapper* a, stdapi.CProgressInfo* pInfo)
    {
        if (RecoStar.ProgressHandler.g_ProgressMessageHandlers != null)
        {
            RecoStar.ProgressInfo info = new RecoStar.ProgressInfo(new string(*(char**)pInfo));
            for (int index = 0; index < RecoStar.ProgressHandler.g_ProgressMessageHandlers.Count; index++)
            {
                RecoStar.ProgressHandler.g_ProgressMessageHandlers[index].OnProgress(info);
            }
        }
    }

    internal static unsafe void RegisterStaticCleanup30()
    {
        _atexit_m(&csm);
    }

    internal static unsafe void RegisterStaticCleanup31()
    {
        _atexit_m(&csp);
    }

    internal static unsafe void* @new(ulong __unnamed000, void* _Where, aj.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void delete(void* A_0, void* A_1, aj.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// True only when the stored pointer is zero. A pointer to an empty string counts as not null
    /// here.
    /// </summary>
    internal static unsafe bool IsNull(WcharPointer* a)
    {
        return *(nint*)a == IntPtr.Zero;
    }

    internal static unsafe void RegisterStaticCleanup32()
    {
        _atexit_m(&css);
    }

    /// <summary>
    /// "encoding=" must end within the first 30 characters, then "UTF8" or "UTF-8" is searched
    /// case-insensitively in the next 20 characters. For &lt;?xml version="1.0"
    /// encoding="utf-8"?&gt;, it is found at index 20, and "utf-8" at 30 lies inside the 18
    /// characters left.
    /// </summary>
    internal static bool IsUtf8Encoded(string xmlText)
    {
        int encodingIndex = xmlText.IndexOf("encoding=", 0, Math.Min(30, xmlText.Length));
        if (encodingIndex < 0)
        {
            return false;
        }
        int searchLength = Math.Min(20, xmlText.Length - encodingIndex);
        if (xmlText.IndexOf("UTF8", encodingIndex, searchLength, StringComparison.CurrentCultureIgnoreCase) >= 0)
        {
            return true;
        }
        return xmlText.IndexOf("UTF-8", encodingIndex, searchLength, StringComparison.CurrentCultureIgnoreCase) >= 0;
    }

    /// <summary>
    /// StringToHGlobalUni makes a zero-terminated UTF-16 copy. It is freed right after EncodeString
    /// returns, so the encoder must not keep the pointer.
    /// </summary>
    internal static unsafe void GetUtf8Bytes(string xmlText, Native.ez* pUtf8Bytes)
    {
        Native.Text.Encoding* encoding = GetUtf8Encoding();
        IntPtr text = Marshal.StringToHGlobalUni(xmlText);
        char* chars = (char*)text.ToPointer();
        EncodeString(encoding, chars, -1, pUtf8Bytes);
        Marshal.FreeHGlobal(text);
    }

    /// <summary>
    /// Tests the pointer before calling csy, so csy is never given a null slot. A non-null pointer
    /// to a zero first character also counts as empty.
    /// </summary>
    internal static unsafe bool IsEmpty(WcharPointer* a)
    {
        if (*(nint*)a == IntPtr.Zero)
        {
            return true;
        }
        return *(ushort*)csy(a) == 0;
    }

    /// <summary>
    /// Builds the string from csy(a), read up to its first zero character.
    /// </summary>
    internal static unsafe string ToManagedString(WcharPointer* a)
    {
        return new string(csy(a));
    }

    /// <summary>
    /// Frees through Marshal.FreeHGlobal and zeroes the slot. A second call sees zero and does
    /// nothing.
    /// </summary>
    internal static unsafe void Free(WcharPointer* a)
    {
        if (*(nint*)a != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(*(nint*)a);
            *(nint*)a = IntPtr.Zero;
        }
    }

    /// <summary>
    /// The count is the first int of the struct.
    /// </summary>
    internal static unsafe int GetCount(Native.ez* a)
    {
        return *(int*)a;
    }

    internal static unsafe stdapi.IFolder* GetInterface(stdapi.hg* a)
    {
        return *(stdapi.IFolder**)a;
    }

    internal static unsafe stdapi.hg* InitPointer(stdapi.hg* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe void RegisterStaticCleanup33()
    {
        _atexit_m(&ctn);
    }

    /// <summary>
    /// The using block disposes the reader whether Open or GetImageCount returns or throws.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    internal static int GetImageFilePageCount(string fileName)
    {
        using (RecoStar.Parameter.Imaging.ImageFileReader fileReader = new RecoStar.Parameter.Imaging.ImageFileReader())
        {
            fileReader.Open(fileName);
            int c = fileReader.GetImageCount();
            return c;
        }
    }

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    internal static string GetResultFileDirectory(RecoStar.PFileList fileList)
    {
        // A null or empty Directory falls back to the process's current directory. A null fileList
        // throws NullReferenceException here.
        if (string.IsNullOrEmpty(fileList.Directory))
        {
            return System.Environment.CurrentDirectory;
        }
        else
        {
            return fileList.Directory;
        }
    }

    internal static unsafe stdapi.ICollection* GetPointer(stdapi.si* a)
    {
        return *(stdapi.ICollection**)a;
    }

    internal static unsafe stdapi.si* InitPointer(stdapi.si* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe void RegisterStaticCleanup34()
    {
        _atexit_m(&ctu);
    }

    /// <summary>
    /// Divides hundredths of a millimetre by 100 in float arithmetic: 2540 gives 25.4.
    /// </summary>
    internal static float GetResolution(int hundredthOfMillimeter)
    {
        float resolutionX = ((float)hundredthOfMillimeter / 100);
        return resolutionX;
    }

    internal static unsafe stdapi.IGeometry* GetPointer(stdapi.sj* a)
    {
        return *(stdapi.IGeometry**)a;
    }

    internal static unsafe stdapi.sj* InitPointer(stdapi.sj* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe void RegisterStaticCleanup35()
    {
        _atexit_m(&cua);
    }

    internal static unsafe void* @new(ulong __unnamed000, void* _Where, j.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void delete(void* A_0, void* A_1, j.__clr_placement_new_t A_2)
    {
    }

    internal static unsafe void RegisterStaticCleanup36()
    {
        _atexit_m(&cuc);
    }

    /// <summary>
    /// bpy keeps the handler from being attached more than once. Unlike bmb, nothing here clears it
    /// again.
    /// </summary>
    internal static void AddAssemblyResolveHandler()
    {
        if (!bpy)
        {
            System.AppDomain.CurrentDomain.AssemblyResolve += new
            System.ResolveEventHandler(ReplacedByResolvePath);
            bpy = true;
        }
    }

    /// <summary>
    /// Returns an empty string instead of reading Location, because an assembly built in memory has
    /// no file path.
    /// </summary>
    internal static string GetPath(System.Reflection.Assembly assembly)
    {
        if (assembly.IsDynamic)
        {
            return string.Empty;
        }
        else
        {
            return assembly.Location;
        }
    }

    [SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.IO.File.Exists(System.String)")]
    [SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.IO.Path.GetDirectoryName(System.String)")]
    internal static System.Reflection.Assembly LoadAssemblyFromAppDir(string assemblyName)
    {
        // Cuts a display name at its first comma and adds ".dll": "Foo, Culture=neutral,
        // PublicKeyToken=null" becomes "Foo.dll". A name with no comma, or with a comma at index
        // 0, is used unchanged, so "Foo" is looked up without an extension.
        int indexOfComma = assemblyName.IndexOf(',');
        if (indexOfComma > 0)
        {
            assemblyName = assemblyName.Substring(0, indexOfComma);
            assemblyName = assemblyName + ".dll";
        }

        // Path to search for the assembly.
        string new_path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(GetPath(System.Reflection.Assembly.GetExecutingAssembly())), assemblyName);

        // Verify whether our new path exists.
        if (!System.IO.File.Exists(new_path))
            return null;

        // Return the loaded assembly
        return System.Reflection.Assembly.LoadFile(new_path);
    }

    /// <summary>
    /// Returns null when no matching file exists next to the executing assembly, so other resolve
    /// handlers or the usual load failure take over.
    /// </summary>
    internal static System.Reflection.Assembly ReplacedByResolvePath(object sender, System.ResolveEventArgs args)
    {
        return LoadAssemblyFromAppDir(args.Name);
    }

    internal static unsafe void RegisterStaticCleanup37()
    {
        _atexit_m(&cui);
    }

    internal static unsafe void RegisterStaticCleanup38()
    {
        _atexit_m(&cun);
    }

    internal static unsafe void RegisterStaticCleanup39()
    {
        _atexit_m(&cup);
    }

    internal static unsafe void* @new(ulong __unnamed000, void* _Where, av.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void delete(void* A_0, void* A_1, av.__clr_placement_new_t A_2)
    {
    }

    internal static unsafe void RegisterStaticCleanup40()
    {
        _atexit_m(&cur);
    }

    /// <summary>
    /// Same growth rule as EnsureCapacity(Native.Collections.fc*): 100 gives 157, and the request
    /// goes to cax.
    /// </summary>
    internal static unsafe void EnsureCapacity(Native.Collections.dg* a, int minCapacity)
    {
        cax(a, (minCapacity >> 1) + minCapacity + 7);
    }

    internal static unsafe void RegisterStaticCleanup41()
    {
        _atexit_m(&cvb);
    }

    internal static unsafe void RegisterStaticCleanup42()
    {
        _atexit_m(&cvd);
    }

    internal static unsafe void RegisterStaticCleanup43()
    {
        _atexit_m(&cvf);
    }

    internal static unsafe void* @new(ulong __unnamed000, void* _Where, bi.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void delete(void* A_0, void* A_1, bi.__clr_placement_new_t A_2)
    {
    }

    internal static unsafe void RegisterStaticCleanup44()
    {
        _atexit_m(&cvh);
    }

    /// <summary>
    /// The geometrical sorter is used as a BidiTextSorter at the same address, and its flag is set
    /// to false.
    /// </summary>
    internal static unsafe void ResetSorter(Native.BidirectionalText.GeometricalTextSorter* a)
    {
        SetSorterFlag((Native.BidirectionalText.BidiTextSorter*)a, false);
    }

    /// <summary>
    /// Forwards to cvv on the same address, cast to BidiTextSorter.
    /// </summary>
    internal static unsafe void DestructSorter(Native.BidirectionalText.GeometricalTextSorter* a)
    {
        cvv((Native.BidirectionalText.BidiTextSorter*)a);
    }

    /// <summary>
    /// Passes 0 to cwe. The so and sq overloads make the same call through cwf and cwg.
    /// </summary>
    internal static unsafe void ReleaseBuffer(Native.Collections.sn* a)
    {
        cwe(a, 0);
    }

    internal static unsafe void ReleaseBuffer(Native.Collections.so* a)
    {
        cwf(a, 0);
    }

    internal static unsafe void ReleaseBuffer(Native.Collections.sq* a)
    {
        cwg(a, 0);
    }

    internal static unsafe void RegisterStaticCleanup45()
    {
        _atexit_m(&cwi);
    }

    [SuppressMessage("Microsoft.Maintainability","CA1502:AvoidExcessiveComplexity")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool InitializeThreadLocalStorage()
    {
        // 0xFFFFFFFF doubles as "no index yet" and as TlsAlloc's failure value. If allocation
        // fails, btp stays at that value and false is returned.
        if (btp == 0xFFFFFFFF)
        {
            btp = TlsAlloc();

            if (btp == 0xFFFFFFFF)
            {
                return false;
            }
        }

        // Allocates 16 bytes for this thread's storage. EnsureDefaultMessageHandler uses its first
        // byte as a flag.
        CThreadLocalStorage *pVoidThreadLocalStorage = (CThreadLocalStorage*)@new(16ul);
        CThreadLocalStorage *pTypedThreadLocalStorage;
        bool bDone = false;

        // bDone is set only after cwj returns. If cwj throws, the finally block deletes the raw
        // 16-byte block before the exception propagates.
        try
        {
            if (pVoidThreadLocalStorage != null)
            {
                pTypedThreadLocalStorage = cwj(pVoidThreadLocalStorage);
                bDone = true;
            }
            else
            {
                pTypedThreadLocalStorage = null;
                bDone = true;
            }
        }
        finally
        {
            if (!bDone)
            {
                delete((void *)pVoidThreadLocalStorage);
            }
        }

        // Stores the new block for the calling thread only. Other threads get their own block on
        // first use.
        return TlsSetValue(btp, (void *)pTypedThreadLocalStorage) != 0;
    }

    /// <summary>
    /// Lazily creates the TLS index and this thread's block. If the slot is still null after the
    /// first read, it initializes and calls itself again.
    /// </summary>
    internal static unsafe CThreadLocalStorage* GetThreadLocalStorage()
    {
        if (btp == 0xFFFFFFFF)
        {
            InitializeThreadLocalStorage();
        }

        CThreadLocalStorage *pTypedThreadLocalStorage =
            (CThreadLocalStorage*)TlsGetValue(btp);

        if (pTypedThreadLocalStorage == null)
        {
            InitializeThreadLocalStorage();
            return GetThreadLocalStorage();
        }
        else
        {
            return pTypedThreadLocalStorage;
        }
    }

    /// <summary>
    /// The throw helpers below never return. The nested form carries both the exception that
    /// stopped loading and the one raised while undoing it.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
    {
        throw new f.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new f.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
    {
        throw new f.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds the handler to f.ModuleUninitializer._ModuleUninitializer. InitializeUninitializer uses
    /// this to hook DomainUnload.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler)
    {
        f.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Returns false while __scrt_native_dllmain_reason is 0 or 1, and true for any other value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        switch (__scrt_native_dllmain_reason)
        {
            case 0:
            case 1:
                return false;

            default:
                return true;
        }
    }

    [SuppressMessage("Microsoft.Design", "CA1801:ReviewUnusedParameters", MessageId = "cookie")]
    [SecuritySafeCritical]
    internal static unsafe int DoNothing(void* cookie)
    {
        // Changes no shared state. The cookie is ignored and the result is always 0.
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        // True when cws() holds and bua is clear, or when cwt() holds, bug is clear and native
        // start-up is uninitialized. UninitializeDefaultDomain clears bua and bug, so this can
        // report true again afterwards.
        if ((cws() && !bua) ||
            (cwt() && !bug && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized))
            return true;
        return false;
    }

    /// <summary>
    /// Reports bty as it stands.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsUninitialization()
    {
        return bty;
    }

    /// <summary>
    /// The Reset methods put each start-up field back to its starting value, 0, false or
    /// NotStarted, one field per method.
    /// </summary>
    internal static void ResetInitialized()
    {
        initialized = 0;
    }

    internal static void ResetDomainUnloaded()
    {
        domainUnloaded = 0;
    }

    internal static void ResetIsDefaultDomain()
    {
        isDefaultDomain = false;
    }

    internal static void ResetInitializedPerProcess()
    {
        initializedPerProcess = f.Progress.NotStarted;
    }

    internal static void ResetInitializedVtables()
    {
        initializedVtables = f.Progress.NotStarted;
    }

    internal static void ResetInitializedPerAppDomain()
    {
        initializedPerAppDomain = f.Progress.NotStarted;
    }

    internal static void ResetInitializedNative()
    {
        initializedNative = f.Progress.NotStarted;
    }

    /// <summary>
    /// Stores the failure message naming this stage first, so if cww throws, Initialize's
    /// ModuleLoadException reports this stage.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(f.LanguageSupport* a)
    {
        SetTarget((td*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        cww();
    }

    /// <summary>
    /// Same message-first pattern, then subscribes DomainUnload through
    /// RegisterModuleUninitializer.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void InitializeUninitializer(f.LanguageSupport* a)
    {
        SetTarget((td*)a, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new EventHandler(DomainUnload));
    }

    /// <summary>
    /// Runs _app_exit_callback. Both DomainUnload and Cleanup call it after lowering bub.
    /// </summary>
    [SecurityCritical]
    internal static void UninitializeAppDomain()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback, then calls _cexit and marks native start-up uninitialized only if bud
    /// was set. bua, bud and bug all end up false, and the result is always 0.
    /// </summary>
    [SuppressMessage("Microsoft.Design","CA1801:ReviewUnusedParameters",MessageId="cookie")]
    [SecurityCritical]
    internal static unsafe int UninitializeDefaultDomain(void* cookie)
    {
        _exit_callback();
        bua = false;

        if (bud)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            bud = false;
        }

        bug = false;

        return 0;
    }

    /// <summary>
    /// Works only once per load: initialized must be nonzero and this call must be the one that
    /// flips domainUnloaded from 0 to 1. The decrement is taken before UninitializeAppDomain, and
    /// cxn runs only for the last domain.
    /// </summary>
    [PrePrepareMethod]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void DomainUnload(object A_0, EventArgs A_1)
    {
        if (initialized != 0 && Interlocked.Exchange(ref domainUnloaded, 1) == 0)
        {
            bool flag = Interlocked.Decrement(ref bub) == 0;

            UninitializeAppDomain();

            if (flag)
            {
                cxn();
            }
        }
    }

    /// <summary>
    /// Undoes the increment made in Initialize. If undoing fails, the nested exception thrown here
    /// replaces the ModuleLoadException that Initialize would otherwise throw.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void Cleanup(f.LanguageSupport* a, Exception innerException)
    {
        try
        {
            bool bLastDomain = Interlocked.Decrement(ref bub) == 0;

            UninitializeAppDomain();

            if (bLastDomain)
            {
                cxn();
            }
        }
        catch (Exception e)
        {
            ThrowNestedModuleLoadException(innerException, e);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// Allocates the GCHandle that holds the failure message. This must happen before Initialize,
    /// because SetTarget needs a live handle.
    /// </summary>
    [SecurityCritical]
    internal static unsafe f.LanguageSupport* Construct(f.LanguageSupport* a)
    {
        AllocHandle((td*)a);
        return a;
    }

    /// <summary>
    /// Frees the message handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    internal static unsafe void Destruct(f.LanguageSupport* a)
    {
        FreeHandle((td*)a);
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void Initialize(f.LanguageSupport* a)
    {
        bool flag = false;

        // The empty try with work in finally lets the increment and the flag update run without
        // being split by a thread abort. flag is then true exactly when bub has been raised.
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetTarget((td*)a, "The C++ module failed to load.\n");

            RuntimeHelpers.PrepareConstrainedRegions();
            try { }
            finally
            {
                Interlocked.Increment(ref bub);
                flag = true;
            }
            // If cxk throws, the message thrown is whatever SetTarget stored last, the generic
            // text or a stage message from InitializeDefaultAppDomain or InitializeUninitializer.
            cxk(a);
        }
        catch (Exception ex1)
        {
            // Cleanup runs only when bub was raised, so a failure before the increment does not
            // lower the counter.
            if (flag)
                Cleanup(a, ex1);
            ThrowModuleLoadException(GetTarget((td*)a), ex1);
        }
        catch
        {
            if (flag)
                Cleanup(a, null);
            ThrowModuleLoadException(GetTarget((td*)a), null);
        }
    }

    /// <summary>
    /// Uses the explicit GCHandle cast, which has the same effect as GCHandle.FromIntPtr in the
    /// other GetTarget overloads.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe string GetTarget(td* a)
    {
        IntPtr handlePtr = new IntPtr(*(long*)a);
        GCHandle handleObj = ((GCHandle)handlePtr);
        return (string)(handleObj.Target);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe td* SetTarget(td* a, string t)
    {
        IntPtr handlePtr = new IntPtr(*(long*)a);
        GCHandle handleObj = ((GCHandle)handlePtr);
        handleObj.Target = t;
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeHandle(td* a)
    {
        IntPtr handlePtr = new IntPtr(*(long*)a);
        GCHandle handleObj = ((GCHandle)handlePtr);
        handleObj.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe td* AllocHandle(td* a)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(void**)a = handle.ToPointer();
        return a;
    }

    /// <summary>
    /// Returns the GCHandle boxed as a ValueType, or null when lockHandle is null.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ValueType GetLockHandle()
    {
        if (lockHandle != null)
        {
            IntPtr handle = new IntPtr(lockHandle);
            return (ValueType)GCHandle.FromIntPtr(handle);
        }
        return null;
    }

    /// <summary>
    /// Clears lockHandle first, then hands the new object to cxz.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void SetLockObject(object value)
    {
        lockHandle = null;
        cxz(value);
    }

    /// <summary>
    /// True exactly when cya returns a non-null lock object.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockAvailable()
    {
        if (cya() == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Creates a lock object and restarts the count at 0 when none exists, then counts this
    /// reference. The first call leaves lockCount at 1 and a second at 2.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void AddLockReference()
    {
        if (!IsLockAvailable())
        {
            SetLockObject(new object());
            lockCount = 0;
        }
        lockCount += 1;
    }

    /// <summary>
    /// Calls cyb when the count reaches 0. Each call must match an earlier InitializeLock.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void RemoveLockReference()
    {
        lockCount = lockCount - 1;

        if (lockCount == 0)
        {
            cyb();
        }
    }

    /// <summary>
    /// Monitor.Enter throws ArgumentNullException when cya returns null. TryEnterLock checks for
    /// that case first.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterLock()
    {
        Monitor.Enter(cya());
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitLock()
    {
        Monitor.Exit(cya());
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        // Returns whether the lock was entered. Without a lock object, nothing is entered and
        // false is returned.
        bool result = false;

        if (IsLockAvailable())
        {
            EnterLock();
            result = true;
        }

        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        // Exits only when a lock object exists. Monitor.Exit still requires the calling thread to
        // own the lock.
        bool result = false;

        if (IsLockAvailable())
        {
            ExitLock();
            result = true;
        }

        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        // Adds a reference first, so the result reports whether a lock object exists after that
        // step.
        AddLockReference();
        return IsLockAvailable();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLock()
    {
        RemoveLockReference();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        // Allocates 256 bytes, room for 32 eight-byte entries. bwd and bwh both receive the
        // encoded start pointer and bwe gets 32. The result is 1 on success, or 0 when no lock is
        // available.
        int result = 0;

        if (InitializeLock() == true)
        {
            IntPtr memory = Marshal.AllocHGlobal(256);
            bwd = (delegate*<void>*)EncodePointer(memory.ToPointer());
            bwh = bwd;
            bwe = 32ul;
            result = 1;
        }

        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        // Same 256-byte, 32-entry setup as _initatexit_m, stored in the app-domain begin, end and
        // size fields.
        if (InitializeLock() == true)
        {
            IntPtr memory = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(memory.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }

        return 1;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        // The count is widened to ulong, so it must not be negative: -1 would become
        // 18446744073709551615.
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        // The handle of the module that defines f.ThisModule, so resolution happens in that
        // module.
        return typeof(f.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = GetThisModuleHandle();
        // The value passed in is really a metadata method token. It is cast to int and resolved in
        // this module before its native entry address is read.
        RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
        IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
