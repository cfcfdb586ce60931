using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 作業ログ（タブ区切り UTF-16）：the result log a process model writes after its run. Each
    /// device line starts with its IP address, model and MAC address; the model adds its own columns.
    /// </summary>
    internal static class WorkLogFile
    {
        #region Methods

        /// <summary>
        /// Writes the log into <paramref name="folder"/>: the first line (none when null), the header
        /// (IP address, model, MAC address, then the words of <paramref name="wordIds"/>, 0 = blank)
        /// and one line per device.
        /// </summary>
        /// <param name="process">処理名（エラー時のアプリログ用）</param>
        /// <returns>保存結果(TRUE=成功,FALSE=失敗)。フォルダが無いときは書かずに FALSE</returns>
        public static bool Save(string folder, string fileName, string firstLine, int[] wordIds,
            IEnumerable<TargetDeviceInfo> devices, Func<TargetDeviceInfo, string[]> columns, string process)
        {
            if (string.IsNullOrEmpty(folder))
            {
                return false;
            }
            try
            {
                Directory.CreateDirectory(folder);
                using (StreamWriter sw = new StreamWriter(Path.Combine(folder, fileName), false, Encoding.Unicode))
                {
                    if (firstLine != null)
                    {
                        sw.WriteLine(firstLine);
                    }
                    sw.WriteLine(string.Join("\t", new[] { 11130031, 11140025, 11140026 }.Concat(wordIds)
                        .Select(id => id == 0 ? string.Empty : SharedInstance.Wording.GetWord(id))));
                    foreach (TargetDeviceInfo devInfo in devices)
                    {
                        string ip = devInfo.IpAddress != null ? ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()) : string.Empty;
                        sw.WriteLine(string.Join("\t", new[] { ip, devInfo.ModelName, ConvertMAC.ToString(devInfo.MacAddr, "-") }.Concat(columns(devInfo))));
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.Error, string.Empty, string.Empty, process,
                    "SaveResultLogFile", "作業ログ保存エラー", ex.Message, string.Empty);
                return false;
            }
        }

        /// <summary>The first line: start and end time of the run, then <paramref name="more"/> (PC address ...).</summary>
        public static string Times(DateTime start, DateTime end, params string[] more)
        {
            return string.Join("\t", new[] { start.ToString("yyyy/MM/dd HH:mm:ss"), end.ToString("yyyy/MM/dd HH:mm:ss") }.Concat(more));
        }

        /// <summary>結果コード（クラス/詳細）</summary>
        public static string ResultCode(TargetDeviceInfo devInfo)
        {
            return string.Format("{0}/{1}", DeviceCtrl.GetDllErrClass(devInfo.Result), DeviceCtrl.GetDllErrDetail(devInfo.Result));
        }

        #endregion
    }
}
