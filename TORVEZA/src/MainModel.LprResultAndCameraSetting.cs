/*
 * Provides the MainModel operations for number-catch results, camera setting, log download and
 * Kazool hand-off, mostly turning option and device data into worker models or ViewItemData lists.
 * Number-catch results sit on disk as NumberCatch/<project>/<ip>_<model>/<yyyyMMdd_HHmmss>.
 * MakeLprResultModel builds such a path from _projectName, GetTheLastResultPath and
 * GetTheAddrModeLastResultPath find the newest one by parsing folder names, and
 * GetAreaRecogareaPoint reads recognition-area points from a .dat file there, rescaled to a
 * 1280x720 frame. The camera-setting flow needs a set order: GetItemData_CameraSettingMainView
 * rebuilds _tmpDevDataDic with clones of eligible devices, and the send, CGI-creation, diff-check
 * and Kazool methods then work on that dictionary. Download options go back and forth between
 * _itemValue, _reportSettingData and the view as ID/value pairs.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Modelクラス
    /// </summary>
    public partial class MainModel
    {
        /// <summary>
        /// カメラ単位CGI一覧応答データ結果出力（カメラ管理オプションで収集したデータ）
        /// </summary>
        public void SaveCGIListResponseData()
        {
            // 選択中のカメラを対象にする
            foreach (var id in DevDataDic.Keys)
            {
                DevSettingData devSettingData = DevDataDic[id];

                // 非選択中を対象から外す
                object objIsChecked = null;
                devSettingData.GetItemValue(DevSettingData.DeviceProperty.IS_CHECKED, ref objIsChecked);
                // IS_CHECKED is unboxed straight to bool, so every entry in DevDataDic must hold a
                // bool there. Only checked devices reach ResponseDataSave.
                if (true != (bool)objIsChecked)
                {
                    continue;
                }

                devSettingData.ResponseDataSave();
            }
        }
        /// <summary>
        /// Searches one project folder for its newest timestamped result folder. Each subfolder
        /// adds its newest yyyyMMdd_HHmmss child: all subfolders when ip_mode is null, otherwise
        /// only the one named exactly ip_mode. The newest of those wins and is returned as
        /// projectPath/subfolder/timestamp. The result is an empty string when the folder is
        /// missing, nothing matches, or any child name fails to parse.
        /// </summary>
        public string GetTheAddrModeLastResultPath(string projectPath, string ip_mode)
        {
            string fullPath = string.Empty;
            if (false == Directory.Exists(projectPath))
            {
                return fullPath;
            }

            DirectoryInfo projDirInfo = new DirectoryInfo(projectPath);
            // GetDirectories does not promise any order, so the code compares parsed times instead
            // of taking the first or last entry.
            DirectoryInfo[] subDirInfo = projDirInfo.GetDirectories();
            Dictionary<string, string> fileList = new Dictionary<string, string>();
            try
            {
                for (int i = 0; i < subDirInfo.Length; i++)
                {
                    if (ip_mode == null || ip_mode.Equals(subDirInfo[i].Name))
                    {
                        DirectoryInfo[] subSubDirInfo = subDirInfo[i].GetDirectories();
                        // A matching subfolder with no children ends the scan of all remaining
                        // subfolders. Entries gathered before it are still compared below.
                        if (0 == subSubDirInfo.Length)
                        {
                            break;
                        }
                        string subSubName = subSubDirInfo[0].Name;
                        // The running maximum starts at the first child. The reverse loop replaces
                        // it only on a strictly later time, so equal times keep the name already
                        // chosen.
                        DateTime fullSubSubName = DateTime.ParseExact(subSubDirInfo[0].Name, "yyyyMMdd_HHmmss", System.Globalization.CultureInfo.CurrentCulture);
                        for (int j = subSubDirInfo.Length - 1; j >= 0; j--)
                        {
                            DateTime diDatetime = DateTime.ParseExact(subSubDirInfo[j].Name, "yyyyMMdd_HHmmss", System.Globalization.CultureInfo.CurrentCulture);
                            if (DateTime.Compare(diDatetime, fullSubSubName) > 0)
                            {
                                fullSubSubName = diDatetime;
                                subSubName = subSubDirInfo[j].Name;
                            }
                        }
                        // Key is the subfolder name and value the newest child folder name.
                        // Subfolder names are unique, so Add cannot collide.
                        fileList.Add(subDirInfo[i].Name, subSubName);
                    }
                }
            }
            catch
            {
                // Any exception discards everything gathered and yields an empty string. This
                // includes a FormatException from a child name not in yyyyMMdd_HHmmss form.
                return fullPath;
            }

            DateTime fileListTime = DateTime.Now;
            if (0 == fileList.Count)
            {
                return fullPath;
            }
            // The first pass takes the first entry as the starting candidate, and the second pass
            // keeps only a strictly later one. With a single entry, that entry's path is returned.
            foreach (var pair in fileList)
            {
                // These values were already parsed inside the try, so parsing them again here does
                // not throw.
                fileListTime = DateTime.ParseExact(pair.Value, "yyyyMMdd_HHmmss", System.Globalization.CultureInfo.CurrentCulture);
                fullPath = Path.Combine(projectPath, pair.Key, pair.Value);
                break;
            }
            foreach (var pair in fileList)
            {
                DateTime listTime = DateTime.ParseExact(pair.Value, "yyyyMMdd_HHmmss", System.Globalization.CultureInfo.CurrentCulture);
                if (DateTime.Compare(listTime, fileListTime) > 0)
                {
                    fileListTime = listTime;
                    fullPath = Path.Combine(projectPath, pair.Key, pair.Value);
                }
            }

            return fullPath;
        }

        /// <summary>
        /// Finds the newest result folder across all projects under OutputDirPath/NumberCatch,
        /// optionally limited to subfolders named ip_mode. It asks GetTheAddrModeLastResultPath for
        /// each project, then compares the timestamp at the end of each returned path. It returns
        /// an empty string when NumberCatch is absent or no project has a result.
        /// </summary>
        public string GetTheLastResultPath(string ip_mode)
        {
            string fullPath = string.Empty;
            string catchPath = Path.Combine(_optionData.OutputDirPath, "NumberCatch");
            if (false == Directory.Exists(catchPath))
            {
                return fullPath;
            }

            var dirInfo = new DirectoryInfo(catchPath);
            var projectDirInfo = dirInfo.GetDirectories();
            Dictionary<string, string> targetList = new Dictionary<string, string>();
            for (int i = 0; i < projectDirInfo.Length; i++)
            {
                string subPath = Path.Combine(catchPath, projectDirInfo[i].Name);
                // The per-project search runs twice for every project that has a result: once for
                // the test and once for the stored value.
                if (string.Empty != GetTheAddrModeLastResultPath(subPath, ip_mode))
                {
                    targetList.Add(projectDirInfo[i].Name, GetTheAddrModeLastResultPath(subPath, ip_mode));
                }
            }

            DateTime objTime = DateTime.Now;
            if (0 == targetList.Count)
            {
                return fullPath;
            }
            foreach (KeyValuePair<string, string> pair in targetList)
            {
                // The timestamp is the text after the last backslash, which is the yyyyMMdd_HHmmss
                // folder name at the end of the path returned for that project.
                objTime = DateTime.ParseExact(pair.Value.Substring(pair.Value.LastIndexOf("\\") + 1), "yyyyMMdd_HHmmss", System.Globalization.CultureInfo.CurrentCulture);
                fullPath = Path.Combine(catchPath, pair.Key, pair.Value);
                break;
            }
            foreach (KeyValuePair<string, string> pair in targetList)
            {
                DateTime listTime = DateTime.ParseExact(pair.Value.Substring(pair.Value.LastIndexOf("\\") + 1), "yyyyMMdd_HHmmss", System.Globalization.CultureInfo.CurrentCulture);
                if (DateTime.Compare(listTime, objTime) > 0)
                {
                    objTime = listTime;
                    fullPath = Path.Combine(catchPath, pair.Key, pair.Value);
                }
            }

            return fullPath;
        }

        /// <summary>
        /// Scales a point from the camera's native frame into 1280x720. Mode 0 treats the source as
        /// 1920x1080, mode 1 as 3840x2160, and any other mode yields (0,0).
        /// </summary>
        public Point calculated1280x720Point(int camreaMode, Point point)
        {
            Point ret_point = new Point();

            if (0 == camreaMode)
            {
                // Point coordinates are doubles, so nothing is truncated: (960,540) in mode 0
                // becomes (640,360), and (1000,500) in mode 1 becomes (333.33,166.67).
                ret_point.X = point.X * 1280 / 1920;
                ret_point.Y = point.Y * 720 / 1080;
            }
            else if (1 == camreaMode)
            {
                ret_point.X = point.X * 1280 / 3840;
                ret_point.Y = point.Y * 720 / 2160;
            }
            else
            {
                ret_point.X = 0;
                ret_point.Y = 0;
            }

            return ret_point;
        }

        /// <summary>
        /// Moves a left and a right point inward horizontally by rateX, after scaling rateX into
        /// the 1280-wide frame. Mode 1 scales by 1280/3840 and every other mode by 1280/1920;
        /// unknown modes still scale here, while calculated1280x720Point zeroes them. Y is copied
        /// unchanged. For example, mode 1 with rateX 90 gives an inset of 30, so left X 100 becomes
        /// 130 and right X 500 becomes 470.
        /// </summary>
        public void calculatedRatePoint(int cameraMode, Point pointL, Point pointR, double rateX, ref Point pointCL, ref Point pointCR)
        {
            // 倍率
            double calculated_rateX = rateX;
            if (1 == cameraMode)
            {
                calculated_rateX = rateX * 1280 / 3840;
            }
            else
            {
                calculated_rateX = rateX * 1280 / 1920;
            }
            // 左
            pointCL.X = pointL.X + calculated_rateX;
            pointCL.Y = pointL.Y;
            // 右
            pointCR.X = pointR.X - calculated_rateX;
            pointCR.Y = pointR.Y;
        }

        /// <summary>
        /// 認識エリア設定の取得
        /// </summary>
        /// <param name="path">結果フォルダパス</param>
        /// <returns>成否</returns>
        public bool GetAreaRecogareaPoint(string path, int camreaMode, double rateX, ref bool area1_area_status, ref Point area1_recogarea_lpoint, ref Point area1_recogarea_rpoint, ref bool area2_area_status, ref Point area2_recogarea_lpoint, ref Point area2_recogarea_rpoint, ref Point area1_recogarea_lpoint_1280x720, ref Point area1_recogarea_rpoint_1280x720, ref Point area2_recogarea_lpoint_1280x720, ref Point area2_recogarea_rpoint_1280x720)
        {
            // Returns true once the first .dat file has been read, and also when no .dat file
            // exists at all. Returns false when the folder is missing, holds no files, or reading
            // or parsing throws. Output refs are assigned only for keys found in the file.
            bool ret = false;

            // Each key includes its '=' sign, so its value is the text from just after the key up
            // to the next CRLF. A key with no CRLF after it makes Substring get a negative length
            // and throw, and the catch turns that into false.
            string area1_area_status_key = "Area1.area_status=";
            string area1_recogarea_lpoint_key = "Area1.recogarea_lpoint=";
            string area1_recogarea_rpoint_key = "Area1.recogarea_rpoint=";
            string area2_area_status_key = "Area2.area_status=";
            string area2_recogarea_lpoint_key = "Area2.recogarea_lpoint=";
            string area2_recogarea_rpoint_key = "Area2.recogarea_rpoint=";

            // rateX1 and rateX2 start at rateX and are only reduced when their area is narrower
            // than 960 native pixels.
            double rateX1 = rateX;
            double rateX2 = rateX;

            if (false == Directory.Exists(path))
            {
                return ret;
            }

            try
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                FileInfo[] fi = dir.GetFiles();
                if (fi.Length == 0)
                {
                    return ret;
                }

                int i;
                int j;
                for (i = 0; i < fi.Length; i++)
                {
                    // Matches any name containing ".dat" anywhere, not only as an extension. Only
                    // the first match in GetFiles order is processed, because both paths below end
                    // in break.
                    if (fi[i].Name.IndexOf(".dat") >= 0)
                    {
                        // The whole file is read with a single Read call and decoded as UTF-8.
                        FileStream stream = fi[i].OpenRead();
                        byte[] vs = new byte[stream.Length];
                        stream.Read(vs, 0, vs.Length);
                        stream.Close();
                        string valueString = Encoding.UTF8.GetString(vs);

                        // Area1.area_status=
                        j = valueString.IndexOf(area1_area_status_key);
                        if (j >= 0)
                        {
                            string valueString1 = valueString.Substring(j);
                            string value = valueString1.Substring(area1_area_status_key.Length, valueString1.IndexOf("\r\n") - area1_area_status_key.Length);
                            // Any value other than exactly "1", such as "0" or "1 " with a
                            // trailing space, sets the status to false.
                            if (value == "1")
                            {
                                area1_area_status = true;
                            }
                            else
                            {
                                area1_area_status = false;
                            }
                        }

                        // Area1.recogarea_lpoint=
                        int recogarea_lpoint = valueString.IndexOf(area1_recogarea_lpoint_key);
                        string val_str_1 = string.Empty;
                        if (recogarea_lpoint >= 0)
                        {
                            string valueString1 = valueString.Substring(recogarea_lpoint);
                            val_str_1 = valueString1.Substring(area1_recogarea_lpoint_key.Length, valueString1.IndexOf("\r\n") - area1_recogarea_lpoint_key.Length);
                            // Point.Parse takes "x,y" text. The raw text stays in val_str_1 for
                            // the width check, while the ref receives the 1280x720 version.
                            area1_recogarea_lpoint_1280x720 = calculated1280x720Point(camreaMode, Point.Parse(val_str_1));
                        }

                        // Area1.recogarea_rpoint=
                        int recogarea_rpoint = valueString.IndexOf(area1_recogarea_rpoint_key);
                        string val_str_2 = string.Empty;
                        if (recogarea_rpoint >= 0)
                        {
                            string valueString1 = valueString.Substring(recogarea_rpoint);
                            val_str_2 = valueString1.Substring(area1_recogarea_rpoint_key.Length, valueString1.IndexOf("\r\n") - area1_recogarea_rpoint_key.Length);
                            area1_recogarea_rpoint_1280x720 = calculated1280x720Point(camreaMode, Point.Parse(val_str_2));
                        }

                        // Width is measured on raw coordinates, so the 960 threshold is in native
                        // pixels. Example in mode 0 with left "400,300", right "1000,500" and
                        // rateX 100: the scaled points are (266.67,200) and (666.67,333.33). Width
                        // 600 gives rateX1 62.5, which calculatedRatePoint scales to 41.67, so the
                        // results are (308.33,200) and (625,333.33).
                        if ((recogarea_lpoint >= 0) && (recogarea_rpoint >= 0))
                        {
                            double RectWidth = Point.Parse(val_str_2).X - Point.Parse(val_str_1).X;
                            if (RectWidth < 960)
                            {
                                rateX1 = (rateX * RectWidth) / 960;
                            }

                            calculatedRatePoint(camreaMode, area1_recogarea_lpoint_1280x720, area1_recogarea_rpoint_1280x720, rateX1, ref area1_recogarea_lpoint, ref area1_recogarea_rpoint);
                        }
                        else
                        {
                            // When either end is missing, no inset is applied and the outputs take
                            // the 1280x720 refs as they stand. For a key that was absent, that is
                            // whatever the caller passed in.
                            area1_recogarea_lpoint = area1_recogarea_lpoint_1280x720;
                            area1_recogarea_rpoint = area1_recogarea_rpoint_1280x720;
                        }

                        // Area2.area_status=
                        j = valueString.IndexOf(area2_area_status_key);
                        // Area2 repeats the Area1 steps with its own keys and rateX2.
                        // recogarea_lpoint, recogarea_rpoint, val_str_1 and val_str_2 are
                        // reassigned first, so Area1 text cannot enter the Area2 width check.
                        if (j >= 0)
                        {
                            string valueString1 = valueString.Substring(j);
                            string value = valueString1.Substring(area2_area_status_key.Length, valueString1.IndexOf("\r\n") - area2_area_status_key.Length);
                            if (value == "1")
                            {
                                area2_area_status = true;
                            }
                            else
                            {
                                area2_area_status = false;
                            }
                        }

                        // Area2.recogarea_lpoint
                        recogarea_lpoint = valueString.IndexOf(area2_recogarea_lpoint_key);
                        val_str_1 = string.Empty;
                        if (recogarea_lpoint >= 0)
                        {
                            string valueString1 = valueString.Substring(recogarea_lpoint);
                            val_str_1 = valueString1.Substring(area2_recogarea_lpoint_key.Length, valueString1.IndexOf("\r\n") - area2_recogarea_lpoint_key.Length);
                            area2_recogarea_lpoint_1280x720 = calculated1280x720Point(camreaMode, Point.Parse(val_str_1));
                        }

                        // Area2.recogarea_rpoint
                        recogarea_rpoint = valueString.IndexOf(area2_recogarea_rpoint_key);
                        val_str_2 = string.Empty;
                        if (recogarea_rpoint >= 0)
                        {
                            string valueString1 = valueString.Substring(recogarea_rpoint);
                            val_str_2 = valueString1.Substring(area2_recogarea_rpoint_key.Length, valueString1.IndexOf("\r\n") - area2_recogarea_rpoint_key.Length);
                            area2_recogarea_rpoint_1280x720 = calculated1280x720Point(camreaMode, Point.Parse(val_str_2));
                        }

                        if ((recogarea_lpoint >= 0) && (recogarea_rpoint >= 0))
                        {
                            double RectWidth = Point.Parse(val_str_2).X - Point.Parse(val_str_1).X;
                            if (RectWidth < 960)
                            {
                                rateX2 = (rateX * RectWidth) / 960;
                            }
                            calculatedRatePoint(camreaMode, area2_recogarea_lpoint_1280x720, area2_recogarea_rpoint_1280x720, rateX2, ref area2_recogarea_lpoint, ref area2_recogarea_rpoint);

                            // This break and the one after the else both stop the file loop after
                            // the first .dat file.
                            break;
                        }
                        else
                        {
                            area2_recogarea_lpoint = area2_recogarea_lpoint_1280x720;
                            area2_recogarea_rpoint = area2_recogarea_rpoint_1280x720;
                        }
                        break;
                    }
                }
                // Also reached when no file name contains ".dat", so true does not mean any ref
                // was set.
                ret = true;
            }
            catch (System.Exception)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 結果画面の参照プロジェクト名
        /// </summary>
        /// <param name="name"></param>
        public void SetResultModelProjectName(string name)
        {
            // _projectName becomes the project folder under NumberCatch in MakeLprResultModel, so
            // set it before making a result model.
            _projectName = name;
        }

        /// <summary>
        /// 結果画面の参照プロジェクト名
        /// </summary>
        /// <returns></returns>
        public string GetResultModelProjectName()
        {
            return _projectName;
        }

        /// <summary>
        /// ナンバーキャッチ可能なカメラかどうか（認識エリアを取得できたとか、解像度がおけるとか）
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <param name="isIotMode"></param>
        /// <param name="installId"></param>
        /// <returns></returns>
        public bool IsAvailableCamera(TargetDeviceInfo deviceInfo, bool isIotMode, string installId)
        {
            return DeviceCtrl.IsAvailableCamera(deviceInfo, isIotMode, installId);
        }

        /// <summary>
        /// 認識エリア取得したデバイスに表示しているイメージを送る
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <param name="isIotMode"></param>
        /// <param name="installId"></param>
        /// <returns></returns>
        public List<ViewItemData> GetAreaImage(TargetDeviceInfo deviceInfo, bool isIotMode, string installId)
        {
            // Returns an empty list when DeviceCtrl leaves img null. Otherwise it returns two
            // items: the camera-type flag under ID 10218, then the image under ID 10217.
            var viewData = new List<ViewItemData>();
            System.Drawing.Image img = null;
            // 認識エリアの静止画像を取得するコマンド実行
            DeviceCtrl.GetAreaImage(deviceInfo, isIotMode, installId, ref img);

            // 4K対応カメラかどうか
            bool isCamera4k = DeviceCtrl.GetCameraType(deviceInfo) != 0;

            if (img != null)
            {
                // The image is copied one pixel at a time through GetPixel and SetPixel, which
                // costs one call pair per pixel.
                System.Drawing.Bitmap base_img = new System.Drawing.Bitmap(img);
                System.Drawing.Bitmap draw_img = new System.Drawing.Bitmap(base_img.Width, base_img.Height);
                // ビットマップイメージの各ピクセルを取得
                for (int x = 0; x < base_img.Width; x++)
                {
                    for (int y = 0; y < base_img.Height; y++)
                    {
                        // ピクセルの色を取得
                        System.Drawing.Color color = base_img.GetPixel(x, y);
                        // The colour is rebuilt from R, G and B only, so the copy is fully opaque
                        // (alpha 255) whatever alpha the source had.
                        System.Drawing.Color col = System.Drawing.Color.FromArgb(color.R, color.G, color.B);
                        draw_img.SetPixel(x, y, col);
                    }
                }

                // 取得したBitmapImageの情報でMemoryStrteamを初期化
                var memstream = new MemoryStream();
                // The bitmap is encoded as BMP into memory so WPF can decode it as a BitmapImage.
                draw_img.Save(memstream, System.Drawing.Imaging.ImageFormat.Bmp);

                // MemoryStreamからBitmapSourceを生成
                var bmpSrc = new BitmapImage();
                bmpSrc.BeginInit();
                // After Save, memstream is positioned at its end. A new stream over its bytes
                // starts at position 0 and is given to the BitmapImage.
                bmpSrc.StreamSource = new MemoryStream(memstream.ToArray());
                bmpSrc.EndInit();

                ViewItemData viewItem = new ViewItemData();
                viewItem.ItemID = 10218; //isCamera4k
                // true whenever DeviceCtrl.GetCameraType returns any value other than 0.
                viewItem.Value = isCamera4k;
                viewData.Add(viewItem);

                viewItem = new ViewItemData();
                viewItem.ItemID = 10217;
                viewItem.Value = bmpSrc;
                viewData.Add(viewItem);

            }
            return viewData;
        }

        /// <summary>
        /// ナンバーキャッチ結果.dat削除します
        /// </summary>
        public void DelteResultDataFile()
        {
            // Recursively deletes the folder last set by MakeLprResultModel, including its
            // contents. Before that path is set, Directory.Exists returns false for null and
            // nothing happens.
            if (Directory.Exists(_currentLprResultPath))
            {
                var di = new DirectoryInfo(_currentLprResultPath);
                di.Delete(true);
            }
        }

        /// <summary>
        /// ナンバーキャッチ結果クラスの生成
        /// </summary>
        /// <param name="cancelTokenSrc"></param>
        public LprResultModel MakeLprResultModel(List<TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc)
        {
            // Only the first device names the folder, and the first three characters of its model
            // name are dropped. devList must be non-empty and the name at least three characters
            // long, or this throws.
            string modelname = devList[0].ModelName.Substring(3);
            string ipaddress = devList[0].IpAddress.ToString();
            // Builds OutputDirPath/NumberCatch/<project>/<ip>_<model>/<yyyyMMdd_HHmmss>, the
            // layout GetTheLastResultPath scans, and keeps it for DelteResultDataFile.
            _currentLprResultPath = Path.Combine(new string[] { _optionData.OutputDirPath, "NumberCatch", _projectName, ipaddress + "_" + modelname, DateTime.Now.ToString("yyyyMMdd_HHmmss") });

            // This is a reference to DevDataDic itself, not to the cloned _tmpDevDataDic the
            // camera-setting models use.
            Dictionary<int, DevSettingData> newDevSetDataDic = this.DevDataDic;

            LprResultModel lprResultModel = new LprResultModel();
            lprResultModel.InitializeBasic(devList, _optionData.ParallelCnt, cancelTokenSrc);

            lprResultModel.InitializeLprResultModel(_optionData.PingCheck, newDevSetDataDic, _currentLprResultPath, GetOputinNumberCatchSettingDataDictionary());
            // Copies the current cycle time and result count from _itemValue to DeviceCtrl each
            // time a result model is made.
            DeviceCtrl.LprResultCgiCycTime = _itemValue.LprResultCgiCycTime;
            DeviceCtrl.LprResultNum = _itemValue.LprResultNum;

            return lprResultModel;
        }

        /// <summary>
        /// ナンバーキャッチ結果テンポラリ削除
        /// </summary>
        public void DeleteLprResultTmpDir()
        {
            try
            {
                // Any failure is swallowed, including a missing folder.
                Directory.Delete(_lprResultTmpPath, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// カメラ設定のviewモデルを取得
        /// </summary>
        /// <param name="existsDev"></param>
        /// <param name="onlyONVIF">trueの場合はONVIF法を行うカメラを探す。</param>
        /// <param name="targetIDList">対象を指定する場合はnullではなくする</param>
        /// <returns></returns>
        public List<ViewItemData> GetItemData_CameraSettingMainView(ref bool existsDev, bool onlyONVIF, List<int> targetIDList = null)
        {
            // _tmpDevDataDic is replaced by a new dictionary on every call. The send,
            // CGI-creation, diff-check and Kazool methods therefore see only the devices picked by
            // the latest call.
            existsDev = false;
            List<ViewItemData> itemDataList = new List<ViewItemData>();
            _tmpDevDataDic = new Dictionary<int, DevSettingData>();
            List<int> targetIdList = null;
            // Without an explicit list, the IDs in _dispDevIDList are used. Every ID must exist in
            // DevDataDic, or the indexer throws.
            if (targetIDList == null)
            {
                targetIdList = _dispDevIDList;
            }
            else
            {
                targetIdList = targetIDList;
            }
            foreach (int key in targetIdList)
            {
                var devData = this.DevDataDic[key];
                // With onlyONVIF only ONVIF-type devices are kept; otherwise only CAM-type
                // devices. Devices of other types are skipped.
                if (onlyONVIF)
                {
                    if (devData.ModelType != (int)DeviceInfoBasic.ModelType.TypeONVIF)
                    {
                        continue;
                    }
                }
                else
                {
                    if (devData.ModelType != (int)DeviceInfoBasic.ModelType.TypeCAM)
                    {
                        continue;
                    }
                }
                {
                    // A device is kept only when all of these hold: its error is neither the
                    // other-error nor the not-found value; its user authentication is not in
                    // error; IsModelUniphierS returns a module type other than NONE; it is neither
                    // a BB nor a ValueCam model; and it is not one of the two excluded model
                    // numbers.
                    if (devData.DeviceError != (int)DevSettingData.DeviceErrorValue.ERROR_TYPE_ANOTHER &&
                        devData.DeviceError != (int)DevSettingData.DeviceErrorValue.ERROR_TYPE_NOT_FOUND &&
                        devData.UserAuthState != (int)DevSettingData.UserAuthStateValue.STATE_ERROR &&
                        !DeviceInfoBasic.IsModelCameraBB((SystemAdmin.ModelCamera)devData.ModelNo) &&
                        (DeviceInfoBasic.IsModelUniphierS((SystemAdmin.ModelCamera)devData.ModelNo) != DeviceInfoBasic.ModuleType.NONE) &&
                        !DeviceInfoBasic.IsModelCameraValueCam((SystemAdmin.ModelCamera)devData.ModelNo) &&
                        devData.ModelNo != (int)SystemAdmin.ModelCamera.KXC200P &&
                        devData.ModelNo != (int)SystemAdmin.ModelCamera.WJNX202P)
                    {
                        // These values are set on the DevDataDic entry before Clone is called.
                        devData.ChannelNumSave = devData.ChannelNum;

                        // Only multi-channel models get ImageModeChannelNumSave adjusted.
                        if ((DeviceInfoBasic.IsModelMultiChannel((SystemAdmin.ModelCamera)devData.ModelNo)))
                        {
                            object objCameraMode = null;
                            devData.GetItemValue(DevSettingData.DeviceProperty.CAMERA, ref objCameraMode);
                            // 映像モードが、複数チャンネルなら、カメラリソース処理にチャンネル数を１にする
                            if (objCameraMode != null)
                            {
                                // For the listed image modes, ImageModeChannelNumSave is forced to
                                // 1. Any other mode keeps ChannelNum, and a null CAMERA value
                                // leaves the field untouched.
                                if (objCameraMode.Equals((int)DevSettingData.CameraValue.D_4K16_9) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.D_4K4_3) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.D_8M16_9) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.D_8M4_3) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.FU_16_9) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.FU_4_3) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.O_16_9) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.O_4_3) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.WUXGA) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.WXGA) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.UXGA) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.SXGA) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.HD) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.XGA) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.D_5M16_9) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.D_5M4_3) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.D_4K16_9_E) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.O_16_9_E) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.WUXGA_E) ||
                                    objCameraMode.Equals((int)DevSettingData.CameraValue.HD_E))
                                {
                                    devData.ImageModeChannelNumSave = 1;
                                }
                                else
                                {
                                    devData.ImageModeChannelNumSave = devData.ChannelNum;
                                }
                            }
                        }

                        // The clone goes into _tmpDevDataDic under the same key. existsDev becomes
                        // true as soon as one device passes.
                        var dataClone = DevDataDic[key].Clone();

                        _tmpDevDataDic.Add(key, dataClone);
                        existsDev = true;
                    }
                }
            }
            // Items are added in a fixed order: device dictionary, word control, next-draw option,
            // theme.
            ViewItemData viewItem = new ViewItemData();
            viewItem.ItemID = (int)ConstantValueDefine.CAMERASERCH_MODEL;
            viewItem.Value = _tmpDevDataDic;
            itemDataList.Add(viewItem);
            viewItem = new ViewItemData();
            viewItem.ItemID = (int)ConstantValueDefine.SETTING_MODEL;
            viewItem.Value = _objItemWordCtrl;
            // The cast passes the shared _objItemWordCtrl object itself. Any change
            // ModifyItemwordCtrl makes to it stays there for later calls as well.
            if (onlyONVIF)
            {
                // ONVIFカメラの場合は標準規格を使用するのでこの場合のみは特殊処理を実施する
                OnvifDeviceDictionary.ModifyItemwordCtrl((ItemWordCtrl)viewItem.Value);
            }
            itemDataList.Add(viewItem);
            viewItem = new ViewItemData();
            viewItem.ItemID = (int)ConstantValueDefine.SETTING_MODE;
            viewItem.Value = _optionData.CamSetNextDraw;
            itemDataList.Add(viewItem);
            viewItem = new ViewItemData();
            viewItem.ItemID = (int)ConstantValueDefine.SETTING_SET_THEMELIGHTORDARK;
            viewItem.Value = ThemeLorD;
            itemDataList.Add(viewItem);
            return itemDataList;
        }

        /// <summary>
        /// カメラ設定CGI送信クラスの生成
        /// </summary>
        /// <param name="cancelTokenSrc"></param>
        public SendCameraCGIModel MakeSendCameraCGIModel(List<TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc)
        {
            // The work-log folder is per day, so models made on the same day share it. Device data
            // comes from _tmpDevDataDic, so GetItemData_CameraSettingMainView must have run first.
            string pathWorkingLog = Path.Combine(OptionData.OutputDirPath, "WorkLog", DateTime.Now.ToString("yyyyMMdd"));

            SendCameraCGIModel sendCameraCGIModel = new SendCameraCGIModel();
            sendCameraCGIModel.InitializeBasic(devList, _optionData.ParallelCnt, cancelTokenSrc);

            sendCameraCGIModel.InitializeSendCameraCGIModel(_optionData.PingCheck, _tmpDevDataDic, pathWorkingLog);

            return sendCameraCGIModel;
        }

        /// <summary>
        /// カメラ設定ONVIF送信クラスの生成
        /// </summary>
        /// <param name="cancelTokenSrc"></param>
        public SendCameraOnvifModel MakeSendCameraOnvifModel(List<TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc)
        {
            // Same as the CGI variant, but builds the ONVIF sender over the same cloned dictionary
            // and daily log folder.
            string pathWorkingLog = Path.Combine(OptionData.OutputDirPath, "WorkLog", DateTime.Now.ToString("yyyyMMdd"));

            SendCameraOnvifModel sendCameraOnvifModel = new SendCameraOnvifModel();
            sendCameraOnvifModel.InitializeBasic(devList, _optionData.ParallelCnt, cancelTokenSrc);

            sendCameraOnvifModel.InitializeSendCameraOnvifModel(_optionData.PingCheck, _tmpDevDataDic, pathWorkingLog);

            return sendCameraOnvifModel;
        }

        /// <summary>
        /// カメラ設定値設定CGI作成
        /// </summary>
        /// <param name="idList"></param>
        public void MakeCameraSettingCGI(List<int> idList)
        {
            // Each ID must be a key of _tmpDevDataDic. CgiCreateProc receives the local variable
            // by ref, so any new object it assigns to it is not written back into the dictionary.
            foreach (int key in idList)
            {
                DevSettingData TmpClone = _tmpDevDataDic[key];

                _objCgiCreate.CgiCreateProc(ref TmpClone);
            }
        }

        /// <summary>
        /// カメラ設定値設定CGIのDiffCheck
        /// </summary>
        public void SendCameraCGIDiffCheck()
        {
            // Collects before/after text for the included devices and updates each device's
            // DeviceError from the diff result. It then writes all collected pairs in one
            // SaveCGIAndDiffFile call, which runs even when nothing was collected.
            string bulkSaveFilePath = string.Empty;
            Dictionary<int, string> itemWord = new Dictionary<int, string>();
            Dictionary<int, string> devName = new Dictionary<int, string>();
            Dictionary<int, string> diffBefore = new Dictionary<int, string>();
            Dictionary<int, string> diffAfter = new Dictionary<int, string>();

            foreach (int key in _tmpDevDataDic.Keys)
            {
                DevSettingData devData = _tmpDevDataDic[key];
                object isChecked = null;
                devData.GetItemValue(DevSettingData.DeviceProperty.IS_CHECKED, ref isChecked);
                // A missing IS_CHECKED value counts as checked; only an explicit false skips the
                // device.
                if ((null != isChecked) && (true != (bool)isChecked))
                {
                    continue;
                }

                object isSendDevWrite = null;
                devData.GetItemValue(DevSettingData.DeviceProperty.EXISTS_WARNING_DIFFERENCES_SETTINGS, ref isSendDevWrite);
                // A device is skipped when its warning value is non-null and nonzero, unless it is
                // 11150025 or 11150026. Null and 0 go through.
                if ((null != isSendDevWrite) && (0 != (int)isSendDevWrite) && (int)isSendDevWrite != 11150025 && (int)isSendDevWrite != 11150026)
                {
                    continue;
                }

                object objModelName = string.Empty;
                devData.GetItemValue(DevSettingData.DeviceProperty.MODEL_NAME, ref objModelName);
                // Only devices with both before and after text are written out. itemWord and
                // devName both receive the model name, and the last non-empty SaveFilePath seen
                // becomes the one bulk path.
                if ((!string.IsNullOrEmpty(devData.SetDataBefore)) && (!string.IsNullOrEmpty(devData.SetDataAfter)))
                {
                    itemWord.Add(key, (string)objModelName);
                    devName.Add(key, (string)objModelName);
                    diffBefore.Add(key, devData.SetDataBefore);
                    diffAfter.Add(key, devData.SetDataAfter);
                    if (!string.IsNullOrEmpty(devData.SaveFilePath))
                    {
                        bulkSaveFilePath = devData.SaveFilePath;
                    }

                }
                // The diff check and flag update run for every device not skipped above, including
                // those without before/after text.
                _objSetdataConversion.SetdataDiffCheck(ref devData);

                devData.ValueChangeFlagCtrl();
                // DeviceError is set to NONE when no device-level diff error remains. The
                // per-channel check below can raise it again.
                if (0 < devData.DiffErrorDeviceProperty.Count)
                {
                    devData.DeviceError = (int)DevSettingData.DeviceErrorValue.ERROR_TYPE_SET_VALUE;
                }
                else
                {
                    devData.DeviceError = (int)DevSettingData.DeviceErrorValue.ERROR_TYPE_NONE;
                }
                // The first ChannelNum - 1 per-channel lists are checked, provided at least that
                // many exist. With ChannelNum 3, indices 0 and 1 are checked. With ChannelNum 1
                // the test always passes and the loop does nothing. SetDevDataState runs only
                // inside this branch.
                if (devData.DiffErrorDevicePropertyCh.Count >= devData.ChannelNum - 1)
                {
                    for (int i = 0; i < devData.ChannelNum - 1; i++)
                    {
                        if (0 < devData.DiffErrorDevicePropertyCh[i].Count)
                        {
                            devData.DeviceError = (int)DevSettingData.DeviceErrorValue.ERROR_TYPE_SET_VALUE;
                            break;
                        }
                    }

                    //グリッドビューの画像を表示更新
                    SetDevDataState(devData);
                }
            }
            var diffClass = new DiffControl();
            diffClass.SaveCGIAndDiffFile(itemWord, diffBefore, devName, diffAfter, bulkSaveFilePath);
        }

        /// <summary>
        /// カメラログダウンロードの設定値をviewModelで保存
        /// </summary>
        /// <param name="itemDataList"></param>
        public void SetItemData_DownloadConfigView(List<ViewItemData> itemDataList)
        {
            // Each value must be a boxed bool for its ID, and unknown IDs are ignored. Report
            // options go to _reportSettingData; the rest go to _itemValue.
            foreach (var itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    case (int)ConstantValueDefine.DNLOADCONFIG_DEVICEFILTER:
                        _itemValue.DownLoadDownLoad = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_CAMERASET:
                        _itemValue.DownLoadConfigFile = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_LOGFILE:
                        _itemValue.DownLoadLogFile = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_SCENELOG:
                        _itemValue.DownLoadSenceFile = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_SNAPSHOTS:
                        _itemValue.DownLoadSnapShot = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_REPORT:
                        _itemValue.DownLoadReporting = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_REPORT_XPS:
                        _reportSettingData.OutputXPS = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_REPORT_XLS:
                        _reportSettingData.OutputExcel = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_REPORT_COVER:
                        _reportSettingData.MakeCover = (bool)itemData.Value;
                        break;
                    default:
                        break;
                }
            }
            // Report settings are saved to AppDataPath on every call, even when the list held no
            // report item. The _itemValue flags are only kept in memory here.
            _reportSettingData.Save(AcCommon.SharedInstance.AppDataPath);
        }

        /// <summary>
        /// カメラログダウンロードの設定値をviewModel用に取得
        /// </summary>
        /// <returns></returns>
        public List<ViewItemData> GetItemData_DownloadFileView()
        {
            // Mirrors the IDs read by SetItemData_DownloadConfigView, plus two display-only items:
            // the capture-info group visibility and IsExistsExcel.
            List<ViewItemData> viewItemDataList = new List<ViewItemData>();
            ViewItemData viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ConstantValueDefine.DNLOADCONFIG_DEVICEFILTER;
            viewItemData.Value = _itemValue.DownLoadDownLoad;
            viewItemDataList.Add(viewItemData);
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ConstantValueDefine.DNLOADCONFIG_CAMERASET;
            viewItemData.Value = _itemValue.DownLoadConfigFile;
            viewItemDataList.Add(viewItemData);
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ConstantValueDefine.DNLOADCONFIG_LOGFILE;
            viewItemData.Value = _itemValue.DownLoadLogFile;
            viewItemDataList.Add(viewItemData);
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ConstantValueDefine.DNLOADCONFIG_SCENELOG;
            viewItemData.Value = _itemValue.DownLoadSenceFile;
            viewItemDataList.Add(viewItemData);
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ConstantValueDefine.DNLOADCONFIG_SNAPSHOTS;
            viewItemData.Value = _itemValue.DownLoadSnapShot;
            viewItemDataList.Add(viewItemData);
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ConstantValueDefine.DNLOADCONFIG_GROUP_CAPTUREINFO;
            // The capture-info group is Visible for either ActionMode.
            if (OptionData.ActionMode == (int)OptionMainWindow.ACTION_MODE.EMBEDED_RECODER)
            {
                viewItemData.Value = Visibility.Visible;

            }
            else
            {
                viewItemData.Value = Visibility.Visible;
            }
            viewItemDataList.Add(viewItemData);
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ConstantValueDefine.DNLOADCONFIG_REPORT;
            viewItemData.Value = _itemValue.DownLoadReporting;
            viewItemDataList.Add(viewItemData);
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ConstantValueDefine.DNLOADCONFIG_REPORT_XPS;
            viewItemData.Value = _reportSettingData.OutputXPS;
            viewItemDataList.Add(viewItemData);
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ConstantValueDefine.DNLOADCONFIG_REPORT_XLS;
            viewItemData.Value = _reportSettingData.OutputExcel;
            viewItemDataList.Add(viewItemData);
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ConstantValueDefine.DNLOADCONFIG_EXISTSEXCEL;
            viewItemData.Value = _itemValue.IsExistsExcel;
            viewItemDataList.Add(viewItemData);
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ConstantValueDefine.DNLOADCONFIG_REPORT_COVER;
            viewItemData.Value = _reportSettingData.MakeCover;
            viewItemDataList.Add(viewItemData);
            return viewItemDataList;
        }

        /// <summary>
        /// ログダウンロードクラスの生成
        /// </summary>
        /// <param name="cancelTokenSrc"></param>
        public LogDownloadModel MakeLogDownloadModel(List<TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc)
        {
            // Each call builds a new timestamped DeviceInfo folder path and stores it in
            // _explorerOpenPath, so the folder opened later belongs to the latest download. The
            // work-log folder is shared for the day.
            string pathDeviceInfo = Path.Combine(OptionData.OutputDirPath, "DeviceInfo", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            string pathWorkingLog = Path.Combine(OptionData.OutputDirPath, "WorkLog", DateTime.Now.ToString("yyyyMMdd"));
            _explorerOpenPath = pathDeviceInfo; // エクスプローラで開くパス

            LogDownloadModel logDownloadModel = new LogDownloadModel();
            logDownloadModel.InitializeBasic(devList, _optionData.ParallelCnt, cancelTokenSrc);

            // Uses DevDataDic directly, not _tmpDevDataDic, together with the download flags
            // stored by SetItemData_DownloadConfigView.
            logDownloadModel.InitializeLogDownload(pathDeviceInfo, _optionData.PingCheck, _itemValue.DownLoadLogFile, _itemValue.DownLoadConfigFile, _itemValue.DownLoadSnapShot, _itemValue.DownLoadSenceFile, pathWorkingLog, ConvertIp.ToString(_itemValue.MyIPAddr), this.DevDataDic, OptionData.JPEGDownload640Fixed);

            return logDownloadModel;
        }

        /// <summary>
        /// Kazoolコマンドクラスの生成
        /// </summary>
        /// <param name="devList">カズール連携対象カメラリスト</param>
        /// <param name="cancelTokenSrc">キャンセルトークン</param>
        /// <returns>Kazoolコマンドモデルクラスのインスタンス</returns>
        public KazoolModel MakeKazoolModel(List<TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc)
        {
            string pathWorkingLog = Path.Combine(OptionData.OutputDirPath, "WorkLog", DateTime.Now.ToString("yyyyMMdd"));

            // If the top folder is missing, all four folders are created. Otherwise the storage
            // and temporary folders are created if absent. Directory.CreateDirectory does nothing
            // for a folder that already exists.
            if (Directory.Exists(_kazoolTopPath) != true)
            {
                Directory.CreateDirectory(_kazoolTopPath);
                Directory.CreateDirectory(_kazoolReportPath);
                Directory.CreateDirectory(_kazoolStoragePath);
                Directory.CreateDirectory(_kazoolTmpPath);
            }
            else
            {
                if (Directory.Exists(_kazoolTopPath) != true)
                {
                    Directory.CreateDirectory(_kazoolTopPath);
                }
                if (Directory.Exists(_kazoolStoragePath) != true)
                {
                    Directory.CreateDirectory(_kazoolStoragePath);
                }
                if (Directory.Exists(_kazoolTmpPath) != true)
                {
                    Directory.CreateDirectory(_kazoolTmpPath);
                }
            }

            KazoolModel kazoolModel = new KazoolModel();
            kazoolModel.InitializeBasic(devList, _optionData.ParallelCnt, cancelTokenSrc);
            // KazoolConfigData is assigned before InitializeKazoolModel. Device data comes from
            // _tmpDevDataDic, so GetItemData_CameraSettingMainView must have filled it.
            kazoolModel.KazoolConfigData = _kazoolConfigData;
            kazoolModel.InitializeKazoolModel(_optionData.PingCheck, _tmpDevDataDic, _itemValue.ExtSoftServerURL, pathWorkingLog, _kazoolTopPath, _kazoolReportPath, _kazoolStoragePath, _kazoolTmpPath, _kazoolSystemPath, _itemValue, _optionData.Language);
            return kazoolModel;
        }
    }
}
