/*
 * Gathers machine and environment information for the setup program and formats exceptions for
 * display. GetSystemInfo calls the native function with a layout-correct struct and narrows the
 * result into the 32-bit SYSTEM_INFO copy. GetOSBit reports the pointer size of the running
 * process. GetOS prefers text already shown on an open selriLor form over a WMI query. On a WMI
 * failure, GetOS logs through Program.swr and then either assumes vista or shows GetExcMessage's
 * text, depending on Program.dsInit.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Runtime.InteropServices;

namespace selriLor
{
    /// <summary>
    /// This holds the Win32 SYSTEM_INFO fields, all as 32-bit values. mySystem.GetSystemInfo()
    /// fills it from a native-layout copy, so pointer-sized fields are truncated to 32 bits.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct SYSTEM_INFO
    {
        /// <summary>
        /// The native field is a union that also holds the processor architecture as two 16-bit
        /// words. Here it is copied as one 32-bit number.
        /// </summary>
        public uint   dwOemId;
        public uint   dwPageSize; 
        /// <summary>
        /// In a 64-bit process only the low 32 bits are kept. For example, a maximum address of
        /// 0x7FFFFFFEFFFF would be stored as 0xFFFEFFFF.
        /// </summary>
        public uint   lpMinimumApplicationAddress; 
        public uint   lpMaximumApplicationAddress; 
        public uint   dwActiveProcessorMask; 
        public uint   dwNumberOfProcessors; 
        public uint   dwProcessorType; 
        public uint   dwAllocationGranularity; 
        public uint   dwProcessorLevel; 
        public uint   dwProcessorRevision; 
    }
   
    class mySystem
    {
        /// <summary>
        /// Values that can appear in dwProcessorType.
        /// </summary>
        public const int PROCESSOR_INTEL_386 = 386;
        public const int PROCESSOR_INTEL_486 = 486;
        public const int PROCESSOR_INTEL_PENTIUM = 586;
        public const int PROCESSOR_INTEL_IA64 = 2200;
        public const int PROCESSOR_AMD_X8664 = 8664;

        /// <summary>
        /// Overload of the public GetSystemInfo that takes the all-32-bit struct directly. The
        /// public method calls GetSystemInfoRaw instead.
        /// </summary>
        [DllImport("kernel32")]
        private static extern void GetSystemInfo(
                            ref SYSTEM_INFO pSI);

        /// <summary>
        /// Matches the native layout in both bitnesses. The three pointer-sized fields are UIntPtr,
        /// so the struct is 36 bytes in a 32-bit process and 48 in a 64-bit one, and the processor
        /// level and revision are 16-bit as they are natively.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct NATIVE_SYSTEM_INFO
        {
            public uint    dwOemId;
            public uint    dwPageSize;
            public UIntPtr lpMinimumApplicationAddress;
            public UIntPtr lpMaximumApplicationAddress;
            public UIntPtr dwActiveProcessorMask;
            public uint    dwNumberOfProcessors;
            public uint    dwProcessorType;
            public uint    dwAllocationGranularity;
            public ushort  wProcessorLevel;
            public ushort  wProcessorRevision;
        }

        /// <summary>
        /// EntryPoint binds this differently named method to the same native GetSystemInfo export.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
        private static extern void GetSystemInfoRaw(
                            ref NATIVE_SYSTEM_INFO pSI);

        /// <summary>
        /// Fills the native-layout struct, then copies it field by field into SYSTEM_INFO. The
        /// three pointer-sized values are narrowed to uint, and the two 16-bit values are widened
        /// without loss.
        /// </summary>
        public static SYSTEM_INFO GetSystemInfo()
        {
            SYSTEM_INFO oSI = new SYSTEM_INFO();
            NATIVE_SYSTEM_INFO oNSI = new NATIVE_SYSTEM_INFO();
            GetSystemInfoRaw(ref oNSI);
            oSI.dwOemId = oNSI.dwOemId;
            oSI.dwPageSize = oNSI.dwPageSize;
            oSI.lpMinimumApplicationAddress = (uint)oNSI.lpMinimumApplicationAddress.ToUInt64();
            oSI.lpMaximumApplicationAddress = (uint)oNSI.lpMaximumApplicationAddress.ToUInt64();
            oSI.dwActiveProcessorMask = (uint)oNSI.dwActiveProcessorMask.ToUInt64();
            oSI.dwNumberOfProcessors = oNSI.dwNumberOfProcessors;
            oSI.dwProcessorType = oNSI.dwProcessorType;
            oSI.dwAllocationGranularity = oNSI.dwAllocationGranularity;
            oSI.dwProcessorLevel = oNSI.wProcessorLevel;
            oSI.dwProcessorRevision = oNSI.wProcessorRevision;
           
            return oSI;
        }


        /// <summary>
        /// Builds one display string from the outer message, each inner exception's message in
        /// turn, and the outer stack trace only. For example, outer A with inner B gives "Error:
        /// A", "\n\r", "B", then "\n\rStack Trace:...\n\r" and the trace.
        /// </summary>
        public static string GetExcMessage(Exception exc)
        {
            string strErrMsg = "Error: " + exc.Message;

            for (Exception err = exc.InnerException; err != null; err = err.InnerException)
                strErrMsg = strErrMsg + "\n\r" + err.Message;

            strErrMsg = strErrMsg + "\n\rStack Trace:...\n\r" + exc.StackTrace;

            return strErrMsg;
        }

        /// <summary>
        /// Reports the bitness of the running process, not of Windows, so a 32-bit process on
        /// 64-bit Windows returns "32 bit".
        /// </summary>
        public static string GetOSBit()
        {
            switch (IntPtr.Size)
            {
                case 4:
                    return "32 bit";
                case 8:
                    return "64 bit";
                default:
                    return "Unknown";
            }
        }
        /// <summary>
        /// A non-empty etbxOS text on an open selriLor form takes priority over WMI, so a value the
        /// user entered or one already detected is reused.
        /// </summary>
        public static string GetOS()
        {
            int C;
            string m_strOS;

            // The first open selriLor form whose etbxOS is non-empty supplies the answer. Forms
            // with an empty box are passed over.
            for (C = 0; C < Application.OpenForms.Count; C++)
            {
                Form objForm = Application.OpenForms[C];
                if (objForm is selriLor)
                {
                    selriLor objIst = objForm as selriLor;

                    if (objIst.etbxOS.Text != "")
                        return objIst.etbxOS.Text;
                }
            }

            try
            {
                string Query = string.Format(@"SELECT Caption FROM Win32_OperatingSystem");

                ManagementObjectSearcher searcher = new ManagementObjectSearcher();
                searcher.Query = new ObjectQuery(Query);

                ManagementObjectCollection Results = searcher.Get();

                // Returns the Caption of the first result only. An empty result set falls through
                // to string.Empty.
                foreach (ManagementObject WmiObject in Results)
                {
                    m_strOS = WmiObject["Caption"].ToString();
                    return m_strOS;
                }
                return string.Empty;
            }
            catch (Exception exp)
            {
                // Program.swr must already be open here, because the catch block writes to it
                // before anything else.
                Program.swr.WriteLine("Error: Message: " + exp.Message);
                Program.swr.Flush();
                Program.swr.WriteLine("Error: StackTrace: " + exp.StackTrace);
                Program.swr.Flush();

                // When Program.dsInit is set, no dialog is shown and "vista" is returned.
                // Otherwise the error is shown in a message box and null is returned, so callers
                // can receive a caption, an empty string, "vista" or null.
                if (Program.dsInit != null)
                {
                    Program.swr.WriteLine("Error: Warning: Assuming OS as vista");
                    Program.swr.Flush();
                    return "vista";
                }

                MessageBox.Show(mySystem.GetExcMessage(exp), "nordetra Components Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
    }
}
