/*
 * Declares the P/Invoke entry points of the USB transport library. They cover the same SDO, reset,
 * client-setup and emergency calls as the LAN set, plus a segmented SDO write, CAN initialisation
 * on a port, a time query and a communication reset per SDO channel. Program opens this link on
 * port 81 at startup and closes it at shutdown for both USB and LAN configurations, so it is in
 * use even when LAN is chosen.
 */
using System;
using System.Runtime.InteropServices;
using TorsaVo.CanOpen;

namespace TorsaVo
{
    class DLL_USB
    {
        /// <summary>
        /// This is a separate library from the LAN binding, and Program uses both in the same
        /// process.
        /// </summary>
        private const string dll_path = (@".\GalvoVel.dll");

        /* ////////////////////////////    GalvoVel.dll functions  /////////////////////////////////////////// */
        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static Int32 main();

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static Byte open_connection(UInt16 selectedPort);

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static void close_connection();

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern unsafe static Int32 CppreadSdoReq(byte sdoNr, UInt16 index, byte subIndex, byte* pObj, UInt32 size, UInt32 timeOut);

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern unsafe static Int32 CppWriteSdoReq(byte sdoNum, UInt16 index, byte subIndex, byte* pObj, UInt32 lenght, UInt32 timeOut);

        /// <summary>
        /// This is the write-side counterpart to the LAN binding's segmented read; this library
        /// declares no segmented read.
        /// </summary>
        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern unsafe static Int32 CppWriteSdoReq_seg(byte sdoNum, UInt16 index, byte subIndex, byte* pObj, UInt32 lenght, UInt32 timeOut);

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static Int32 CppResetNodeReq(byte nodeId);

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern unsafe static Int32 CppWriteSdoReqDomain(byte sdoNum, UInt16 index, byte subIndex, byte* pObj, UInt32 lenght, UInt32 timeOut, UInt32* transfared);

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static Int32 CppsetupClientCommunication(byte rNodeId, UInt32 csID, UInt32 scID, byte client);

        /// <summary>
        /// With no MarshalAs attribute, the bool return is marshaled as a 4-byte Win32 BOOL, and
        /// EMERGENCY_T must be an unmanaged type to be used as a pointer target.
        /// </summary>
        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern unsafe static bool CppemcyInd(byte* emcyNum, EMERGENCY_T* pEmcy);

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static byte Cppopen_can_check();

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static Byte CAN_Initialize_dll(UInt16 selectedPort);
 
        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static UInt32 CppTimeInd();

        [DllImport(dll_path, CallingConvention = CallingConvention.Cdecl)]
        internal extern static void resetCommReq_dll(byte sdoNr);

    }
}
