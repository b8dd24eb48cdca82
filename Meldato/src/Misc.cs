/*
 * Static helpers with no shared state. Most turn text or XML attribute values into numbers and
 * dates, returning a fixed default when parsing throws FormatException or OverflowException. The
 * rest hash text to MD5 hex, check e-mail shape, turn line breaks into RTF paragraph marks, open
 * files through the shell or xdg-open, and copy streams.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Meldato
{
    public class Misc
    {
        /// <summary>
        /// Convert.ToInt32 returns 0 for null by itself, and both "abc" and "99999999999" fall to
        /// the final 0, so a result of 0 cannot be told apart from a real "0".
        /// </summary>
        public static int ToInt32Safe(string s)
        {
            try
            {
                return Convert.ToInt32(s);
            }
            catch (FormatException) {}
            catch (OverflowException) {}

            return 0;
        }

        public static int ToInt32Safe(System.Xml.XmlAttribute attr)
        {
            if (attr == null) return 0;
            
            try
            {
                return Convert.ToInt32(attr.Value);
            }
            catch (FormatException) {}
            catch (OverflowException) {}

            return 0;
        }

        public static double ToDoubleSafe(string s)
        {
            try
            {
                return Convert.ToDouble(s);
            }
            catch (FormatException) { }
            catch (OverflowException) { }

            return 0.0;
        }

        public static double ToDoubleSafe(System.Xml.XmlAttribute attr)
        {
            if (attr == null) return 0.0;

            try
            {
                return Convert.ToDouble(attr.Value);
            }
            catch (FormatException) { }
            catch (OverflowException) { }

            return 0.0;
        }

        public static DateTime ToDateTimeSafe(string s)
        {
            try
            {
                return Convert.ToDateTime(s);
            }
            catch (FormatException) { }
            catch (OverflowException) { }

            return DateTime.MinValue;
        }

        public static DateTime ToDateTimeSafe(System.Xml.XmlAttribute attr)
        {
            // new DateTime() equals DateTime.MinValue, so a missing attribute and unparsable text
            // give the same result.
            if (attr == null) return new DateTime();

            try
            {
                return Convert.ToDateTime(attr.Value);
            }
            catch (FormatException) { }
            catch (OverflowException) { }

            return DateTime.MinValue;
        }

        public static string ToStringSafe(System.Xml.XmlAttribute attr)
        {
            if (attr == null) return "";

            return attr.Value;
        }

        public static long ToLongSafe(string s)
        {
            try
            {
                return Convert.ToInt64(s);
            }
            catch (FormatException) { }
            catch (OverflowException) { }

            return 0;
        }

        /// <summary>
        /// Negative text such as "-1" overflows an unsigned value and so returns 0.
        /// </summary>
        public static uint ToUInt32Safe(string s)
        {
            try
            {
                return Convert.ToUInt32(s);
            }
            catch (FormatException) { }
            catch (OverflowException) { }

            return 0;
        }

        /// <summary>
        /// Hex MD5 of the text's UTF-8 bytes, in lower case.
        /// </summary>
        public static string GetMD5(string s)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Null is hashed as the empty string. The 16 hash bytes become 32 characters, and
                // "x2" pads each byte to two digits, so 0x0a gives "0a".
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(s ?? ""));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        public static bool IsValidEmail(string s)
        {
            if (s == null) return false;

            return Regex.IsMatch(s, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>
        /// Each line break (CR LF, LF or CR) becomes an RTF paragraph mark.
        /// </summary>
        public static string RtfReplaceEnterToPar(string s)
        {
            if (s == null) return "";

            // CR LF is folded to LF first so it yields one mark instead of two, so "a\r\nb"
            // becomes "a\par b".
            return s.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\\par ");
        }

        /// <summary>
        /// Opens a file or a web address the way the shell does. Mono's shell execute on Linux
        /// does not hand them on to the desktop, so there xdg-open is asked to open them, with the
        /// Windows separators of a path turned into '/'.
        /// </summary>
        public static void ShellExecute(ProcessStartInfo info)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                Process.Start(info);
                return;
            }
            // The path is quoted so that spaces keep it a single argument. Only FileName is passed
            // on, so other settings in info are not used here.
            ProcessStartInfo xdg = new ProcessStartInfo("xdg-open", "\"" + info.FileName.Replace('\\', '/') + "\"");
            xdg.UseShellExecute = false;
            Process.Start(xdg);
        }

        public static void CopyStream(Stream source, Stream target)
        {
            byte[] buffer = new byte[4096];
            int bytesRead = 0;
            // Copying starts at each stream's current position and ends when Read returns 0.
            // Neither stream is rewound, flushed or closed here.
            while ((bytesRead = source.Read(buffer, 0, 4096)) > 0)
            {
                target.Write(buffer, 0, bytesRead);
            }
        }
    }
}
