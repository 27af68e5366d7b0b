/*
 * Detects the Windows CE platform type by calling SystemParametersInfoW in Coredll.dll with
 * SPI_GETPLATFORMTYPE and comparing the returned string. Each property read makes a new native
 * call. Any failure, including the DLL being absent, gives an empty string, and both properties
 * are then false.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace TPForms
{
    /// <summary>
    /// PInvoke Abstraction
    /// </summary>
    internal class PInvoke
    {

        /// <summary>
        /// Only the action code this class uses.
        /// </summary>
        public enum SystemParametersInfoActions : uint
        {
            SPI_GETPLATFORMTYPE = 257
        }

        /// <summary>
        /// Binds the wide-character entry point, so the StringBuilder receives a Unicode string.
        /// </summary>
        [DllImport("Coredll.dll", EntryPoint = "SystemParametersInfoW", CharSet = CharSet.Unicode)]
        private static extern int SystemParametersInfo4Strings(uint uiAction,
           uint uiParam, StringBuilder pvParam, uint fWinIni);

        /// <summary>
        /// Returns the platform type "SmartPhone" or "PocketPC"
        /// </summary>
        /// <returns></returns>
        public static string GetPlatformType()
        {

            string strPlatformType = string.Empty;

            try
            {
                // The buffer's capacity of 50 is passed as uiParam together with the buffer.
                StringBuilder sb = new StringBuilder(50);
                // A zero return means the call failed, and the result is an empty string.
                if (SystemParametersInfo4Strings(
                   (uint)PInvoke.SystemParametersInfoActions.SPI_GETPLATFORMTYPE,
                   (uint)sb.Capacity, sb, 0) == 0)
                {
                    strPlatformType = string.Empty;
                }
                else
                {
                    strPlatformType = sb.ToString();
                }
            }
            catch
            {
                strPlatformType = string.Empty;
            }

            return strPlatformType;
        }

    }

    /// <summary>
    /// Precompiled static methods for platform detection
    /// </summary>
    public class PlatformDetection
    {

        public static bool IsSmartphone
        {
            get
            {
                // Exact, case-sensitive comparison; any other platform string, or an empty one,
                // gives false.
                return PInvoke.GetPlatformType() == "SmartPhone";
            }
        }

        public static bool IsPocketPC
        {
            get
            {
                return PInvoke.GetPlatformType() == "PocketPC";
            }
        }

    }
}
