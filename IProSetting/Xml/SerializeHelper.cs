/*
 * Turns an object into a BinaryFormatter byte array held in memory.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Xml
{
    /// <summary>
    /// オブジェクトのシリアライズ
    /// </summary>
    public static class SerializeHelper
    {
        #region Method
        /// <summary>
        /// オブジェクトをバイナリ形式(BinaryFormatter)にシリアライズする
        /// 起動するツールへ渡す起動情報に使う。型は [Serializable] であること。
        /// </summary>
        /// <param name="data">シリアライズするオブジェクト</param>
        /// <returns>シリアライズしたバイト列</returns>
        public static byte[] SerializeToBinary(object data)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                // Serialize throws SerializationException when the object graph holds a type not
                // marked [Serializable].
                formatter.Serialize(stream, data);
                // ToArray copies only the bytes written, not the stream's whole buffer.
                return stream.ToArray();
            }
        }
        #endregion
    }
}
