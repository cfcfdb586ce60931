/*
 * Supports the number-monitoring confirmation screens of MainModel. It turns LPR result records
 * into grid rows and draws an annotated copy of the result still image, with area masks, dashed
 * area rectangles and plate mark lines. It also picks the device IDs that take part in number
 * monitoring. The plate-position methods read the shared fields _currentLprResultInfo and
 * _currentLprResultPath, so both must be set before they are called. The grid builders depend on
 * _objItemWordCtrl, and the parameterless GetNumCatchTargetId depends on _dispDevIDList.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows;
using System;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {
        #region field

        /// <summary>
        /// Passed to DGDataManager.MakeDgDataUnit by both grid builders below; it must be assigned
        /// before either of them runs.
        /// </summary>
        private ItemWordCtrl _objItemWordCtrl;
        /// <summary>
        /// Read only by the parameterless GetNumCatchTargetId, which keeps its order; it starts as
        /// null, so that method needs it assigned first.
        /// </summary>
        private List<int> _dispDevIDList = null; // 現在の列並び順に従った表示順のデバイスIDリスト

        // 標準出力-数字監視モード関連開始
        public List<LprResultInfo> _currentLprResultInfo;
        /// <summary>
        /// Folder that holds Still_ImageWithFrame.jpeg and its annotated copies; file paths are
        /// built by appending a backslash and a file name to it.
        /// </summary>
        public string _currentLprResultPath;

        // 標準出力-数字監視モード関連終了

        #endregion field
        #region 標準出力-数字監視モード関連  

        /// <summary>
        /// 処理結果(LPR結果ファイル)読み込み
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public List<ViewItemData> GetResultCsvData_NumberCatchConfirmView(List<LprResultInfo> data)
        {
            // fileResInfo is the caller's list, so every field rewrite below changes the caller's
            // LprResultInfo objects in place, not copies.
            var fileResInfo = data;
            for (int i = 0; i < fileResInfo.Count; i++)
            {
                if (fileResInfo[i].RecogTime != string.Empty)
                {
                    // Keeps only the text between the first "T" and the first "Z", e.g.
                    // "...T10:15:30Z" becomes "10:15:30"; values lacking either letter are left
                    // unchanged.
                    if (fileResInfo[i].RecogTime.Contains("T") && fileResInfo[i].RecogTime.Contains("Z"))
                    {
                        fileResInfo[i].RecogTime = fileResInfo[i].RecogTime.Substring(fileResInfo[i].RecogTime.IndexOf("T") + 1, fileResInfo[i].RecogTime.IndexOf("Z") - fileResInfo[i].RecogTime.IndexOf("T") - 1);
                    }
                }
                // Area codes "A" and "B" are replaced by localized wording; any other value is
                // left as it is.
                if (fileResInfo[i].AreaIn == "A")
                {
                    fileResInfo[i].AreaIn = SharedInstance.Wording.GetWord(50139);/*A領域内*/
                }
                else if (fileResInfo[i].AreaIn == "B")
                {
                    fileResInfo[i].AreaIn = SharedInstance.Wording.GetWord(50140);/*B領域内*/
                }
            }

            // Setting item 10082 with value 1 means undetected rows are kept but blanked; any
            // other value, or a missing item, means they are dropped.
            bool isNoDetectConditionChecked = false;
            foreach (var item in GetItemData_OputinNumberCatchSettingData())
            {
                if (item.ItemID == 10082)
                {
                    if (Convert.ToInt32(item.Value) == 1)
                    {
                        isNoDetectConditionChecked = true;
                    }
                    break;
                }
            }

            // 未検出条件適用の場合
            if (isNoDetectConditionChecked == true)
            {
                // 未検出行は各項目空白にして表示
                for (int i = 0; i < fileResInfo.Count; i++)
                {
                    // Undetected rows keep RecogTime and any field not listed here; every result
                    // column below is shown as "-".
                    if (!fileResInfo[i].Detected) // 未検出の時
                    {
                        fileResInfo[i].AreaIn = "-";
                        fileResInfo[i].AreaTimeDiff = "-";
                        fileResInfo[i].BrightDiff = "-";
                        fileResInfo[i].FourNumber = "-";
                        fileResInfo[i].Level_Hi = "-";
                        fileResInfo[i].Level_Lo = "-";
                        fileResInfo[i].Plate_Lpoint = "-";
                        fileResInfo[i].Plate_Rpoint = "-";
                        fileResInfo[i].Plate_Width = "-";
                        fileResInfo[i].PlateCountID = "-";
                        fileResInfo[i].PlateType = "-";
                        fileResInfo[i].Ppm = "-";
                        fileResInfo[i].Pref = "-";
                        fileResInfo[i].Score = "-";
                        fileResInfo[i].ThreeNumber = "-";
                        fileResInfo[i].TypeHiragana = "-";
                    }
                }
            }
            else
            {
                // A new list is built here, so the caller's list keeps its undetected records even
                // though only detected ones reach the grid.
                List<LprResultInfo> strResInfo = new List<LprResultInfo>();
                for (int i = 0; i < fileResInfo.Count; i++)
                {
                    if (fileResInfo[i].Detected) // 検出の時
                    {
                        strResInfo.Add(fileResInfo[i]);
                    }
                }
                fileResInfo = strResInfo;
            }

            // The records are wrapped in a DevSettingData because MakeDgDataUnit reads them
            // through ListLprResultInfo.
            DevSettingData objDevData = new DevSettingData();
            objDevData.ListLprResultInfo = fileResInfo;
            List<ViewItemData> srcData = new List<ViewItemData>();
            // These 18 item IDs appear in the same order in GetNullData_NumberCatchConfirmView;
            // keep the two lists identical when changing either.
            List<int> targetIdList = new List<int>();
            targetIdList.Add(403);
            targetIdList.Add(479);
            targetIdList.Add(502);
            targetIdList.Add(503);
            targetIdList.Add(504);
            targetIdList.Add(505);
            targetIdList.Add(493);
            targetIdList.Add(483);
            targetIdList.Add(484);
            targetIdList.Add(490);
            targetIdList.Add(506);
            targetIdList.Add(492);
            targetIdList.Add(507);
            targetIdList.Add(486);
            targetIdList.Add(487);
            targetIdList.Add(488);
            targetIdList.Add(489);
            targetIdList.Add(482);

            DGDataManager objDGDataManager = new DGDataManager(false);
            // srcData is filled through the ref parameter and returned as is.
            objDGDataManager.MakeDgDataUnit(_objItemWordCtrl, targetIdList, objDevData, ref srcData, false);

            return srcData;
        }

        /// <summary>
        /// 処理結果(LPR結果ファイル)読み込み(空行表示)
        /// </summary>
        /// <returns></returns>
        public List<ViewItemData> GetNullData_NumberCatchConfirmView()
        {
            // No ListLprResultInfo is set on this DevSettingData, so the grid is built from the
            // same item IDs but with no result records.
            DevSettingData objDevData = new DevSettingData();
            List<ViewItemData> srcData = new List<ViewItemData>();
            List<int> targetIdList = new List<int>();
            targetIdList.Add(403);
            targetIdList.Add(479);
            targetIdList.Add(502);
            targetIdList.Add(503);
            targetIdList.Add(504);
            targetIdList.Add(505);
            targetIdList.Add(493);
            targetIdList.Add(483);
            targetIdList.Add(484);
            targetIdList.Add(490);
            targetIdList.Add(506);
            targetIdList.Add(492);
            targetIdList.Add(507);
            targetIdList.Add(486);
            targetIdList.Add(487);
            targetIdList.Add(488);
            targetIdList.Add(489);
            targetIdList.Add(482);

            DGDataManager objDGDataManager = new DGDataManager(false);
            objDGDataManager.MakeDgDataUnit(_objItemWordCtrl, targetIdList, objDevData, ref srcData, false);

            return srcData;
        }

        /// <summary>
        /// ナンバーキャッチ確認タブ-ナンバー位置確認-通行情報画像ファイルパスを返します
        /// </summary>
        /// <returns></returns>
        public List<ViewItemData> GetFrameImagePath_PlatePositionConfirmation()
        {
            var data = new List<ViewItemData>();
            ViewItemData objData;

            // The path is returned without checking that the file exists; ItemID 10215 is the same
            // ID later used for the annotated copy.
            objData = new ViewItemData() { ItemID = 10215, Value = this._currentLprResultPath + "\\Still_ImageWithFrame.jpeg" };
            data.Add(objData);

            return data;
        }

        /// <summary>
        /// ナンバーキャッチ確認タブ-ナンバー位置確認-検出エリアのマーク線の座標情報と領域情報を返します
        /// </summary>
        /// <returns></returns>
        public List<ViewItemData> GetAreaMarkLinePoints_PlatePositionConfirmation(string area1SequenceNumber, string area2SequenceNumber, bool isPlateWidthChecked, bool isPlateTiltChecked, bool isPoorBrightnessChecked, bool isDetectionAreaChecked, bool isExtractionExpressEnabled, ref bool area1State, ref bool area2State)
        {
            // Both early returns give an empty list and leave area1State and area2State as the
            // caller passed them.
            if (this._currentLprResultInfo == null)
            {
                return new List<ViewItemData>();
            }

            if (!this.CheckWhetherCurrentProjectDataFileIsComplete())
            {
                return new List<ViewItemData>();
            }

            var data = new List<ViewItemData>();
            ViewItemData objData;

            // Setting values are looked up by item ID string; a missing key throws
            // KeyNotFoundException from the indexer.
            var destDic = GetOputinNumberCatchSettingDataDictionary();
            // 表示エリア１のデータ
            var effectArea1Data = GetEffectAreaData(area1SequenceNumber, 1, destDic);
            // 表示エリア２のデータ
            var effectArea2Data = GetEffectAreaData(area2SequenceNumber, 2, destDic);

            string thickness = destDic[Define.ItemID.OptionNumberCatch_PlatePositionViewLineThickness.ToString()];
            string judgeAreaRate = destDic[Define.ItemID.OptionNumberCatch_DetectionAreaRate.ToString()];
            string detectAreaRate = destDic[Define.ItemID.OptionNumberCatch_DetectionAreaRate.ToString()];
            int screenMode = 0;
            string selectDir = string.Empty;
            string lprMode = string.Empty;
            int resolution = 0;
            // Fills screenMode and the other values by ref from the result folder; screenMode is
            // later passed to GetAreaRecogareaPoint and DrawMarkLine.
            DeviceCtrl.LoadLprResultFileBaseInfo(this._currentLprResultPath, ref screenMode, ref selectDir, ref lprMode, ref resolution);

            // The mask alpha comes from the transmittance setting; Color.FromArgb throws
            // ArgumentException if any component falls outside 0 to 255.
            SolidBrush maskColor = new SolidBrush(Color.FromArgb(Convert.ToInt32(int.Parse(destDic[Define.ItemID.OptionNumberCatch_PlatePositionViewTransmittance.ToString()])), Convert.ToInt32(destDic[Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundR.ToString()]), Convert.ToInt32(destDic[Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundG.ToString()]), Convert.ToInt32(destDic[Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundB.ToString()])));
            // The three-argument FromArgb gives fully opaque colors, so the passed and failed mark
            // colors are never see-through.
            SolidBrush thumbColor = new SolidBrush(Color.FromArgb(Convert.ToInt32(destDic[Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishR.ToString()]), Convert.ToInt32(destDic[Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishG.ToString()]), Convert.ToInt32(destDic[Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishB.ToString()])));
            SolidBrush thumbUnaccomplishColor = new SolidBrush(Color.FromArgb(Convert.ToInt32(destDic[Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishR.ToString()]), Convert.ToInt32(destDic[Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishG.ToString()]), Convert.ToInt32(destDic[Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishB.ToString()])));

            // A value of 1 makes DrawMarkLine draw the line between the plate points; the cross
            // markers are drawn whatever this value is.
            int isShowThumb = Convert.ToInt32(destDic[Define.ItemID.OptionNumberCatch_LineTheTedianOfTheDetectionAreaStates.ToString()]);

            System.Windows.Point lTopPoint = default(System.Windows.Point), lBtmPoint = default(System.Windows.Point), rTopPoint = default(System.Windows.Point), rBtmPoint = default(System.Windows.Point), maskLefTopPoint = default(System.Windows.Point), maskLefBtmPoint = default(System.Windows.Point), maskRightTopPoint = default(System.Windows.Point), maskRightBtmPoint = default(System.Windows.Point);
            // Fills the area flags and all corner points by ref; because area1State and area2State
            // are ref parameters, the caller also receives them.
            GetAreaRecogareaPoint(this._currentLprResultPath, screenMode, double.Parse(detectAreaRate), ref area1State, ref lTopPoint, ref lBtmPoint, ref area2State, ref rTopPoint, ref rBtmPoint, ref maskLefTopPoint, ref maskLefBtmPoint, ref maskRightTopPoint, ref maskRightBtmPoint);

            var imagePath = this._currentLprResultPath + "\\" + "Still_ImageWithFrame.jpeg";
            var newImagePath = string.Empty;
            // The result is saved under a different name because Image.FromFile keeps the source
            // file locked until the image is disposed. Temp1 is used only while it does not exist;
            // once it exists, every later call writes Temp2.
            if (!File.Exists(this._currentLprResultPath + "\\" + "Still_ImageWithFrameTemp1.jpeg"))
            {
                newImagePath = this._currentLprResultPath + "\\" + "Still_ImageWithFrameTemp1.jpeg";
            }
            else
            {
                newImagePath = this._currentLprResultPath + "\\" + "Still_ImageWithFrameTemp2.jpeg";
            }
            // All drawing happens on this in-memory bitmap; the source JPEG itself is never
            // overwritten.
            using (var bmp0 = (Bitmap)Image.FromFile(imagePath, false))
            {
                Graphics g = Graphics.FromImage(bmp0);
                // Masks are painted first so that the rectangles and marks drawn afterwards stay
                // on top of them.
                if (area1State)
                {
                    // Width and height are bottom-right minus top-left, e.g. (100,50) and
                    // (300,150) give a 200 by 100 fill.
                    g.FillRectangle(maskColor, (int)maskLefTopPoint.X, (int)maskLefTopPoint.Y, (int)(maskLefBtmPoint.X - maskLefTopPoint.X), (int)(maskLefBtmPoint.Y - maskLefTopPoint.Y));
                }
                if (area2State)
                {
                    g.FillRectangle(maskColor, (int)maskRightTopPoint.X, (int)maskRightTopPoint.Y, (int)(maskRightBtmPoint.X - maskRightTopPoint.X), (int)(maskRightBtmPoint.Y - maskRightTopPoint.Y));
                }

                // 検出領域の矩形を描く
                if (area1State)
                {
                    // Area 1 is outlined in white and area 2 in blue, both dashed, at the
                    // configured thickness.
                    Pen pen = new Pen(Color.White, (float)Convert.ToDouble(thickness));
                    pen.DashStyle = DashStyle.Dash;
                    g.DrawRectangle(pen, (int)lTopPoint.X, (int)lTopPoint.Y, (int)(lBtmPoint.X - lTopPoint.X), (int)(lBtmPoint.Y - lTopPoint.Y));
                }
                if (area2State)
                {
                    Pen pen = new Pen(Color.Blue, (float)Convert.ToDouble(thickness));
                    pen.DashStyle = DashStyle.Dash;
                    g.DrawRectangle(pen, (int)rTopPoint.X, (int)rTopPoint.Y, (int)(rBtmPoint.X - rTopPoint.X), (int)(rBtmPoint.Y - rTopPoint.Y));
                }

                // Area 2 records are appended to the area 1 list so that one loop marks both
                // areas.
                effectArea1Data.AddRange(effectArea2Data);

                // The initial value is only a placeholder; ChangeJudgmentConditions overwrites it
                // through its out parameter for each record.
                var isPlateWidthResult = true;

                foreach (var item in effectArea1Data)
                {
                    SolidBrush lineLeftThumbColor;
                    SolidBrush lineRightThumbColor;
                    SolidBrush lineColor;
                    System.Drawing.Drawing2D.DashStyle lineStyle;
                    var leftPointResult = true;
                    var rightPointResult = true;
                    ChangeJudgmentConditions(isPlateWidthChecked, isPlateTiltChecked, isPoorBrightnessChecked, isDetectionAreaChecked, thumbColor, thumbUnaccomplishColor, item, out lineLeftThumbColor, out lineRightThumbColor, out lineColor, out lineStyle, out isPlateWidthResult, out leftPointResult, out rightPointResult);
                    // With extraction display enabled every record is marked; otherwise only
                    // records failing at least one enabled check are drawn, e.g. a record passing
                    // all checks is skipped.
                    if (isExtractionExpressEnabled || !(isPlateWidthResult && leftPointResult && rightPointResult))
                    {
                        DrawMarkLine(g, lineColor, item, lineLeftThumbColor, lineRightThumbColor, (float)(Convert.ToDouble(thickness)), isShowThumb, lineStyle, screenMode);
                    }
                }

                // The Graphics object is disposed before Save so that all drawing is complete when
                // the bitmap is written.
                g.Dispose();

                bmp0.Save(newImagePath);
            }

            // Returns the annotated image path under 10215 and the two area flags as a Tuple under
            // 10219.
            data = new List<ViewItemData>();
            objData = new ViewItemData() { ItemID = 10215, Value = newImagePath };
            data.Add(objData);
            objData = new ViewItemData() { ItemID = 10219, Value = new Tuple<bool, bool>(area1State, area2State) };
            data.Add(objData);
            return data;
        }

        /// <summary>
        /// Each enabled check can clear result: a plate width outside 120 to 480 (inclusive bounds
        /// pass), a Ppm of 11 or more, or a BrightDiff below 60. The area check sets both point
        /// results to whether AreaIn contains "A". Any failure gives the unaccomplished color with
        /// a dashed line, e.g. width 500. Only a record passing everything gets thumbColor with a
        /// solid line. Convert.ToInt32 throws FormatException on a non-numeric field, so only
        /// numeric records must reach the enabled checks.
        /// </summary>
        private static void ChangeJudgmentConditions(bool isPlateWidthChecked, bool isPlateTiltChecked, bool isPoorBrightnessChecked, bool isDetectionAreaChecked, SolidBrush thumbColor, SolidBrush thumbUnaccomplishColor, LprResultInfo item, out SolidBrush lineLeftThumbColor, out SolidBrush lineRightThumbColor, out SolidBrush lineColor, out DashStyle lineStyle, out bool result, out bool leftPointResult, out bool rightPointResult)
        {
            result = true;
            leftPointResult = rightPointResult = true;
            if (isPlateWidthChecked)
            {
                int plateWidth = Convert.ToInt32(item.Plate_Width);/*ナンバー幅*/
                if (plateWidth < 120 || plateWidth > 480)
                {
                    result = false;
                }
            }
            if (isPlateTiltChecked)
            {
                int plateTilt = Convert.ToInt32(item.Ppm);/*ナンバー傾き*/
                if (plateTilt >= 11)
                {
                    result = false;
                }
            }
            if (isPoorBrightnessChecked)
            {
                int brightDiff = Convert.ToInt32(item.BrightDiff);/*輝度差*/
                if (brightDiff < 60)
                {
                    result = false;
                }
            }
            if (isDetectionAreaChecked)
            {
                leftPointResult = rightPointResult = item.AreaIn.Contains("A");/*ナンバー位置*/
            }

            // Both failing paths end with the same color and dash style; the split only matters
            // for which check caused it.
            if (!result)
            {
                lineLeftThumbColor = lineRightThumbColor = lineColor = thumbUnaccomplishColor;/*線の濃いめ色*/
                lineStyle = DashStyle.Dash;/*線(線種は破線)*/
            }
            else
            {
                lineLeftThumbColor = lineRightThumbColor = lineColor = thumbColor;/*線の淡い色*/
                lineStyle = DashStyle.Solid;/*線(線種は実線)*/
                if (!leftPointResult || !rightPointResult)
                {
                    lineLeftThumbColor = lineRightThumbColor = lineColor = thumbUnaccomplishColor;/*線の濃い色*/
                    lineStyle = DashStyle.Dash;/*線(線種は破線)*/
                }
            }
        }

        /// <summary>
        /// マーク線表示
        /// </summary>
        /// <param name="g"></param>
        /// <param name="item"></param>
        /// <param name="leftThumbColor"></param>
        /// <param name="rightThumbColor"></param>
        /// <param name="thinkness"></param>
        /// <param name="mode"></param>
        private void DrawMarkLine(Graphics g, Brush lineBrush, LprResultInfo item, Brush leftThumbColor, Brush rightThumbColor, float thinkness, int isShowThumb, DashStyle dashStyle, int mode)
        {
            System.Windows.Point lPoint, rPoint;

            // 座標の変換
            lPoint = calculated1280x720Point(mode, new System.Windows.Point(double.Parse(item.Plate_Lpoint.Split(',')[0]), double.Parse(item.Plate_Lpoint.Split(',')[1])));
            // Plate points are stored as "x,y" text, e.g. "640,360", and are passed through
            // calculated1280x720Point with the screen mode before drawing.
            rPoint = calculated1280x720Point(mode, new System.Windows.Point(double.Parse(item.Plate_Rpoint.Split(',')[0]), double.Parse(item.Plate_Rpoint.Split(',')[1])));

            Pen pen = new Pen(lineBrush, thinkness);
            pen.DashStyle = dashStyle;
            // Only the connecting line depends on isShowThumb; the two cross markers below are
            // always drawn.
            if (isShowThumb == 1)
            {
                // マーク線の描画
                g.DrawLine(pen, new System.Drawing.Point((int)lPoint.X, (int)lPoint.Y), new System.Drawing.Point((int)rPoint.X, (int)rPoint.Y));
            }
            // クロスマーカーの描画
            System.Drawing.Point markLLeftTopPoint = new System.Drawing.Point((int)(lPoint.X - 8), (int)(lPoint.Y - 8));
            System.Drawing.Point markLRightBtmPoint = new System.Drawing.Point((int)(lPoint.X + 8), (int)(lPoint.Y + 8));
            System.Drawing.Point markLRightTopPoint = new System.Drawing.Point((int)(lPoint.X + 8), (int)(lPoint.Y - 8));
            System.Drawing.Point markLLeftBtmPoint = new System.Drawing.Point((int)(lPoint.X - 8), (int)(lPoint.Y + 8));
            // Each cross is the two diagonals of a 16 by 16 box centred on the point, e.g.
            // (640,360) gives (632,352)-(648,368) and (648,352)-(632,368).
            Pen lpen = new Pen(leftThumbColor, thinkness);
            g.DrawLine(lpen, markLLeftTopPoint, markLRightBtmPoint);
            g.DrawLine(lpen, markLRightTopPoint, markLLeftBtmPoint);

            System.Drawing.Point markRLeftTopPoint = new System.Drawing.Point((int)(rPoint.X - 8), (int)(rPoint.Y - 8));
            System.Drawing.Point markRRightBtmPoint = new System.Drawing.Point((int)(rPoint.X + 8), (int)(rPoint.Y + 8));
            System.Drawing.Point markRRightTopPoint = new System.Drawing.Point((int)(rPoint.X + 8), (int)(rPoint.Y - 8));
            System.Drawing.Point markRLeftBtmPoint = new System.Drawing.Point((int)(rPoint.X - 8), (int)(rPoint.Y + 8));
            // The right cross uses its own brush, but ChangeJudgmentConditions gives both crosses
            // the same color.
            Pen rpen = new Pen(rightThumbColor, thinkness);
            g.DrawLine(rpen, markRLeftTopPoint, markRRightBtmPoint);
            g.DrawLine(rpen, markRRightTopPoint, markRLeftBtmPoint);
        }

        /// <summary>
        /// マーク線の表示が必要なロジック
        /// </summary>
        /// <returns></returns>
        public bool CheckWhetherCurrentProjectDataFileIsComplete()
        {
            // Both conditions are checked without short-circuiting; either a null record list or a
            // missing still image gives false.
            bool result = true;
            if (this._currentLprResultInfo == null)
            {
                result = false;
            }
            if (!File.Exists(this._currentLprResultPath + "\\Still_ImageWithFrame.jpeg"))
            {
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Selects the detected records of one area (1 or 2) that match the chosen list entry. The
        /// entry built from wordings 50096 and 50125 selects all of them. Otherwise the entry reads
        /// "&lt;PlateCountID&gt; (&lt;number&gt;)". If it contains 'x', only the first three
        /// characters of the number are compared, e.g. "1 (123x)" matches plate type "1" with any
        /// FourNumber starting "123". Without an 'x', FourNumber must match the number exactly.
        /// </summary>
        private List<LprResultInfo> GetEffectAreaData(string areaSequenceNumber, int area, Dictionary<string, string> optionData)
        {
            List<LprResultInfo> targetData = this._currentLprResultInfo.Where(i => i.Detected && i.Area == area).ToList();
            List<LprResultInfo> result = new List<LprResultInfo>();
            if (areaSequenceNumber == SharedInstance.Wording.GetWord(50096) + " (" + SharedInstance.Wording.GetWord(50125) + ")")
            {
                result = targetData.ToList();
            }
            else
            {
                if (areaSequenceNumber.Contains('x'))
                {
                    var selectedPlateType = areaSequenceNumber.Substring(0, areaSequenceNumber.IndexOf(" ("));
                    // For "1 (123x)" the start is 3 and the length is 7 - 2 - 1 = 4, which yields
                    // "123x".
                    var selectedAdviceNumber = areaSequenceNumber.Substring(areaSequenceNumber.IndexOf(" (") + 2, areaSequenceNumber.IndexOf(")") - areaSequenceNumber.IndexOf("(") - 1);

                    result = targetData.Where(i => i.FourNumber.Substring(0, 3) == selectedAdviceNumber.Substring(0, 3) && i.PlateCountID == selectedPlateType).ToList();
                }
                else
                {
                    var selectedPlateType = areaSequenceNumber.Substring(0, areaSequenceNumber.IndexOf(" ("));
                    var selectedAdviceNumber = areaSequenceNumber.Substring(areaSequenceNumber.IndexOf(" (") + 2, areaSequenceNumber.IndexOf(")") - areaSequenceNumber.IndexOf("(") - 1);

                    result = targetData.Where(i => i.FourNumber == selectedAdviceNumber && i.PlateCountID == selectedPlateType).ToList();
                }
            }

            return result;
        }



        #endregion

        /// <summary>
        /// 数字監視 対象デバイスリスト取得
        /// </summary>
        /// <returns></returns>
        public List<int> GetNumCatchTargetId(DataTable dt, string filterStr, List<int> filterIDList)
        {
            // Row order in dt decides the result order. A row is taken only if its ID is in
            // DevDataDic and its Check column is true. When filterStr is non-empty, the ID must
            // also be in filterIDList; an empty filterStr ignores filterIDList.
            var targetIDList = new List<int>();

            foreach (DataRow tagetID in dt.Rows)
            {
                // The unboxing cast needs the Index column to hold an int; other numeric types
                // throw InvalidCastException.
                int id = (int)tagetID[Define.DataGridColumnName.Index];//非表示IDも入っているからまずFlgで判別する

                if (DevDataDic.ContainsKey(id))
                {
                    if ((bool)tagetID[Define.DataGridColumnName.Check]) //数字監視対象OnのデバイスのみIDを返す
                    {
                        if (filterStr.Length > 0)
                        {
                            if (filterIDList.IndexOf(id) >= 0) //文字列絞込み合致のデバイスのみIDを返す
                            {
                                targetIDList.Add(id);
                            }
                        }
                        else
                        {
                            targetIDList.Add(id);
                        }
                    }
                }
            }
            return targetIDList;
        }

        /// <summary>
        /// 数字監視 対象デバイスリスト取得
        /// </summary>
        public List<int> GetNumCatchTargetId()
        {
            // Follows the current display order in _dispDevIDList and keeps the devices whose
            // LprInfo_OnOff value is true. Unlike the DataTable overload, DevDataDic[id] is not
            // guarded, so an ID missing from DevDataDic throws KeyNotFoundException.
            var targetIDList = new List<int>();

            foreach (int id in this._dispDevIDList)
            {
                var devData = DevDataDic[id];
                object onOffFlg = false;
                // onOffFlg starts as false, so it only becomes true if GetItemValue writes true
                // into it.
                devData.GetItemValue(DevSettingData.DeviceProperty.LprInfo_OnOff, ref onOffFlg);

                if ((bool)onOffFlg == true) //数字監視対象OnのデバイスのみIDを返す
                {
                    targetIDList.Add(id);
                }
            }
            return targetIDList;
        }
    }
}
