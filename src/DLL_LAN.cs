/*
 * Declares the P/Invoke entry points of the LAN transport library: opening and closing the
 * connection, SDO reads and writes (plain, segmented and domain), node reset, client channel setup
 * and emergency polling. Every function uses the cdecl convention and is internal, so callers in
 * this assembly call the native code directly. The pointer-taking functions need an unsafe context
 * and buffers that stay pinned. Program closes this link at shutdown when the configured
 * connection type is LAN.
 */
using System;
using System.Runtime.InteropServices;
using TorsaVo.CanOpen;

namespace TorsaVo
{
    class DLL_LAN
    {
        /// <summary>
        /// The path is relative, and DllImport binds it only when one of these functions is first
        /// called, so a missing library shows up then as a DllNotFoundException.
        /// </summary>
        private const string dll_path = (@".\GalvoVel_LAN.dll");

        /* ////////////////////////////    GalvoVel_LAN.dll functions  /////////////////////////////////////////// */
        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static Int32 main();

        /// <summary>
        /// Unlike the USB binding, this takes no port argument.
        /// </summary>
        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static Byte open_connection();

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static void close_connection();

        /// <summary>
        /// pObj must point to at least size writable bytes that stay fixed for the whole call.
        /// </summary>
        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern unsafe static Int32 CppreadSdoReq(byte sdoNr, UInt16 index, byte subIndex, byte* pObj, UInt32 size, UInt32 timeOut);

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern unsafe static Int32 CppreadSdoSegReq(byte sdoNr, UInt16 index, byte subIndex, byte* pObj, UInt32 size, UInt32 timeOut);

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern unsafe static Int32 CppWriteSdoReq(byte sdoNum, UInt16 index, byte subIndex, byte* pObj, UInt32 lenght, UInt32 timeOut);

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static Int32 CppResetNodeReq(byte nodeId);

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern unsafe static Int32 CppWriteSdoReqDomain(byte sdoNum, UInt16 index, byte subIndex, byte* pObj, UInt32 lenght, UInt32 timeOut, UInt32* transfared);

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static Int32 CppsetupClientCommunication(byte rNodeId, UInt32 csID, UInt32 scID, byte client);

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern unsafe static bool CppemcyInd(byte* emcyNum, EMERGENCY_T* pEmcy);

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static byte Cppopen_can_check();
        
    }
}
