using System;
using System.Net;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// IPv4アドレスの変換。
    /// The int form keeps the address bytes in network order in memory (the first octet is the
    /// lowest byte), the same layout as <see cref="BitConverter.ToInt32(byte[], int)"/> of the
    /// address bytes on this platform. Text that is not a dotted IPv4 address converts to 0.
    /// </summary>
    public static class ConvertIp
    {
        #region 公開メソッド

        /// <summary>
        /// int形式のアドレスをドット表記にする
        /// </summary>
        public static string ToString(int ip)
        {
            return ToString(ToByteArray(ip));
        }

        /// <summary>
        /// アドレスのバイト列（4バイト）をドット表記にする
        /// </summary>
        public static string ToString(byte[] addr)
        {
            if (addr == null || addr.Length != 4)
            {
                return string.Empty;
            }
            return string.Format("{0}.{1}.{2}.{3}", addr[0], addr[1], addr[2], addr[3]);
        }

        /// <summary>
        /// ドット表記のアドレスをint形式にする（不正な文字列・空文字列は0）
        /// </summary>
        public static int ToInt(string ip)
        {
            byte[] bytes = ToByteArray(ip);
            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// IPAddress（IPv4）をint形式にする（null・IPv4以外は0）
        /// </summary>
        public static int ToInt(IPAddress ip)
        {
            if (ip == null)
            {
                return 0;
            }
            byte[] bytes = ip.GetAddressBytes();
            return bytes.Length == 4 ? BitConverter.ToInt32(bytes, 0) : 0;
        }


        /// <summary>
        /// アドレスのバイト列（4バイト）をint形式にする（null・4バイト以外は0）
        /// </summary>
        public static int ToInt(byte[] addr)
        {
            return addr != null && addr.Length == 4 ? BitConverter.ToInt32(addr, 0) : 0;
        }
        /// <summary>
        /// ドット表記のアドレスをバイト列（4バイト）にする（不正な文字列は 0.0.0.0）
        /// </summary>
        public static byte[] ToByteArray(string ip)
        {
            byte[] bytes = new byte[4];
            if (string.IsNullOrEmpty(ip))
            {
                return bytes;
            }
            string[] parts = ip.Trim().Split('.');
            if (parts.Length != 4)
            {
                return bytes;
            }
            byte[] parsed = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                string part = parts[i];
                if (part.Length == 0 || part.Length > 3)
                {
                    return bytes;
                }
                foreach (char c in part)
                {
                    if (c < '0' || c > '9')
                    {
                        return bytes;
                    }
                }
                int value = int.Parse(part);
                if (value > 255)
                {
                    return bytes;
                }
                parsed[i] = (byte)value;
            }
            return parsed;
        }

        /// <summary>
        /// int形式のアドレスをバイト列（4バイト）にする
        /// </summary>
        public static byte[] ToByteArray(int ip)
        {
            return BitConverter.GetBytes(ip);
        }

        #endregion
    }
}
