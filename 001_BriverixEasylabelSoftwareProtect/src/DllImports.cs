/*
 * Declares the calls into the native key runtime as abstract members. Buffers, strings and control
 * blocks are passed as raw IntPtr values, and two static properties report the process pointer
 * size. The handle types fix the call order: Access2 returns an HWKBSYSTEM, and Open2 needs one
 * and returns an HWKBENTRY. Crypt2, QueryEntry2 and Close2 take that entry handle, and Release2
 * takes the system handle back.
 */
using System;
using System.Security.Permissions;
using Microsoft.Win32;


namespace Briverix.Easylabel.SoftwareProtection.WibuKey
{
    abstract class DllImports
    {
        internal abstract HWKBENTRY Open2(HWKBSYSTEM hwkbsys, uint flCtrl, IntPtr pszPort, int lFirmCode, int lUserCode, IntPtr pvCtrl);
        internal abstract int Close2(HWKBENTRY hwkbe);
        internal abstract int Crypt2(HWKBENTRY hwkbe, uint flCtrl, IntPtr pvDest, IntPtr pvCtrl, uint cbSrc, IntPtr pcbDest);
        /// <summary>
        /// Pointer and size pairs such as pvDest with cbDest describe unmanaged memory, which must
        /// stay valid and must not move for the whole call.
        /// </summary>
        internal abstract int QueryEntry2(HWKBENTRY hwkbe, uint flCtrl, IntPtr pvDest, uint cbDest);
        internal abstract int GetVersion3(HWKBSYSTEM hwkbsys);


        //Easylabel-Errorcodes
        internal abstract int GetLastError();
        /// <summary>
        /// These error members return or take plain int codes, so callers compare numbers rather
        /// than catch exceptions.
        /// </summary>
        internal abstract int SetLastError(int idError);
        internal abstract int ListPort2(HWKBSYSTEM hwkbsys, uint flCtrl, IntPtr pszPort, IntPtr wkbbxl, uint cbDest);
        internal abstract int EnumPorts2(HWKBSYSTEM hwkbsys, uint flCtrl, IntPtr abDest, uint cchDest);

        internal abstract HWKBSYSTEM Access2(uint flCtrl, IntPtr pvCtrl);
        internal abstract int Release2(HWKBSYSTEM hwkbsys);
        internal abstract int QuerySystem2(HWKBSYSTEM hwkbsys, uint flCtrl, IntPtr pvDest, uint cbDest);
        internal abstract int QueryPort2(HWKBSYSTEM hwkbsys, uint flCtrl, IntPtr pszPort, IntPtr pvDest, uint cbDest);
        internal abstract int ListBox2(HWKBSYSTEM hwkbsys, uint flCtrl, IntPtr pszPort, IntPtr pwkbsr, IntPtr pvDest, uint cbDest);
        internal abstract int QueryInfo2(HWKBSYSTEM hwkbsys, uint flCtrl, IntPtr pvDest, uint cbDest);
        internal abstract int EnumServers2(uint flCtrl, IntPtr pszDest, uint cchDest);
        internal abstract int Program2(HWKBSYSTEM hwkbsys, uint flCtrl, IntPtr pszPort, IntPtr pwkbsr, IntPtr pvPgmData);
        internal abstract int QueryNetUser(HWKBSYSTEM hwkbsys, uint flCtrl, uint idCluster, uint idUser, IntPtr pvDest, uint cbDest);
        internal abstract int QueryNetCluster(HWKBSYSTEM hwkbsys, uint flCtrl, uint idCluster, IntPtr pvDest, uint cbDest);
        internal abstract int QueryNetServer(HWKBSYSTEM hwkbsys, uint flCtrl, IntPtr pvDest, uint cbDest);
        internal abstract bool ShowControlPanel(uint flFlags, int iStart);

        internal abstract int GetRemoteContext2(IntPtr pwkxRtc, IntPtr pwkxStatus);
        internal abstract int SetRemoteUpdate2(IntPtr pwkxRtu, IntPtr pwkxStatus);

        internal abstract int GetLastErrorExtended();

        /// <summary>
        /// True only when IntPtr.Size is 4, which means a 32-bit process. A process can load only
        /// native libraries built for its own pointer size.
        /// </summary>
        public static bool Is32Bit
        {
            get
            {
                if (4 == IntPtr.Size)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Is32Bit and Is64Bit are never both true; for any pointer size other than 4 or 8 both
        /// return false.
        /// </summary>
        public static bool Is64Bit
        {
            get
            {
                if (8 == IntPtr.Size)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
