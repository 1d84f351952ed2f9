using System.Text;

namespace UtilityClass
{
    public class Utility
    {
        /// <summary>
        /// The bytes the native calls take for a name: the text in the ANSI code page, then a zero.
        /// </summary>
        public static byte[] ConvertToByteArray(string text)
        {
            return Encoding.Default.GetBytes((text ?? "") + "\0");
        }
    }
}
