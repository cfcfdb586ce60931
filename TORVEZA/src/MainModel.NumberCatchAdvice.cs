/*
 * Builds the number-catch confirmation data for one detection area. It turns per-metric advice
 * entries into a tab-separated report file and hands the same list to the view, and it summarises
 * recognised plate numbers into labelled strings. GetAreaData_NumberCatchConfirmView passes a list
 * through DeviceCtrl.LoadLprAdvice and then SaveAdviceInfoFile, which writes one row per metric
 * and stores the chosen advice text back into the entries, and finally wraps the list in a
 * ViewItemData. The GetFullVehicleIDData_NumberCatchConfirmView overloads take LPR results either
 * from DevDataDic or from _currentLprResultInfo and group them by output plate number. Both paths
 * read the current result path and the number-catch setting dictionary held by MainModel, and all
 * visible text comes from SharedInstance.Wording.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    using Lorvolin.Bus.AdminConsole.AcCommon;
    using Lorvolin.Bus.AdminConsole.AcProtocol;
    using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
    using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
    using Lorvolin.Bus.AdminConsole.AcWpfControl;
    using System;
    using System.Collections.Generic;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;

    public partial class MainModel
    {
        /// <summary>
        /// Writes an eleven-row advice report for one area and fills in the Advice text of rows 0
        /// through 8. Each row's meaning comes only from its position in areaList. Rows 0-3 and 4-7
        /// pick a threshold message by Color and substitute a setting value, row 8 uses fixed
        /// messages, and rows 9 and 10 get a message only when Color is "3". Returns true only when
        /// all eleven rows reached the writer without an exception; a failure partway yields false
        /// and may leave a partially written file.
        /// </summary>
        public bool SaveAdviceInfoFile(ref List<LprAdviceInfo> areaList, string plateType, string number, int area)
        {
            bool flag = false;
            // A null list, or one without exactly 11 entries, returns false and creates no file,
            // because every row below is read by fixed index.
            if ((areaList != null) && (areaList.Count == 11))
            {
                FileStream stream = null;
                StreamWriter writer = null;
                // The settings lookup runs outside the try block, so an exception from it reaches
                // the caller instead of becoming a false result.
                Dictionary<string, string> dictionary = this.GetOputinNumberCatchSettingDataDictionary();
                try
                {
                    // Example: area 2, plateType "all" and number "5" give
                    // "Advice_info_Area2_all(5).csv". FileMode.Create replaces an existing file of
                    // that name. The Advice_Info folder must already exist under
                    // _currentLprResultPath, or the FileStream constructor throws and the method
                    // returns false.
                    string str = "Advice_info_Area" + area.ToString() + "_" + plateType + "(" + number + ").csv";
                    stream = new FileStream(Path.Combine(this._currentLprResultPath, "Advice_Info", str), FileMode.Create, FileAccess.Write);
                    // Encoding.Unicode writes UTF-16 little-endian with a byte order mark; the
                    // columns are tab-separated even though the extension is .csv.
                    writer = new StreamWriter(stream, Encoding.Unicode);
                    // The header names the four columns that each row below fills: metric label,
                    // measured Value, colour label from ColorCodeToString, and advice text.
                    string str2 = SharedInstance.Wording.GetWord(50133) + "\t" + SharedInstance.Wording.GetWord(50134) + "\t" + SharedInstance.Wording.GetWord(50135) + "\t" + SharedInstance.Wording.GetWord(50136);
                    writer.WriteLine(str2);
                    string str3 = string.Empty;
                    string str4 = string.Empty;
                    string str5 = string.Empty;
                    str5 = string.Empty;
                    // Rows 0 to 3 share one pattern: Color "1" uses the Best setting, while "2"
                    // and "3" use the Better setting, and that setting value plus "%" replaces the
                    // "S%" marker in the chosen message. Example: a Best value of "80" turns "S%"
                    // into "80%". Any other Color leaves the advice empty, and a setting key
                    // missing from the dictionary throws and ends in a false result.
                    str4 = this.ColorCodeToString(areaList[0].Color);
                    if (areaList[0].Color == "1")
                    {
                        str5 = SharedInstance.Wording.GetWord(50100).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_PixelPositiveRateBest.ToString()] + "%");
                    }
                    else if (areaList[0].Color == "2")
                    {
                        str5 = SharedInstance.Wording.GetWord(50101).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_PixelPositiveRateBetter.ToString()] + "%");
                    }
                    else if (areaList[0].Color == "3")
                    {
                        str5 = SharedInstance.Wording.GetWord(50102).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_PixelPositiveRateBetter.ToString()] + "%");
                    }
                    str3 = string.Format("{0}\t{1}\t{2}\t{3}", new object[] { SharedInstance.Wording.GetWord(50085), areaList[0].Value, str4, str5 });
                    // The advice is stored on the entry itself, so the caller's list carries the
                    // same text the file does.
                    areaList[0].Advice = str5;
                    writer.WriteLine(str3);
                    // str5 is reset before each row so advice from the previous row never carries
                    // over into a row whose Color matches none of the branches.
                    str5 = string.Empty;
                    str4 = this.ColorCodeToString(areaList[1].Color);
                    if (areaList[1].Color == "1")
                    {
                        str5 = SharedInstance.Wording.GetWord(50103).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_PlateTiltLimitBest.ToString()] + "%");
                    }
                    else if (areaList[1].Color == "2")
                    {
                        str5 = SharedInstance.Wording.GetWord(50104).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_PlateTiltLimitBetter.ToString()] + "%");
                    }
                    else if (areaList[1].Color == "3")
                    {
                        str5 = SharedInstance.Wording.GetWord(50105).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_PlateTiltLimitBetter.ToString()] + "%");
                    }
                    str3 = string.Format("{0}\t{1}\t{2}\t{3}", new object[] { SharedInstance.Wording.GetWord(50086), areaList[1].Value, str4, str5 });
                    areaList[1].Advice = str5;
                    writer.WriteLine(str3);
                    str5 = string.Empty;
                    str4 = this.ColorCodeToString(areaList[2].Color);
                    if (areaList[2].Color == "1")
                    {
                        str5 = SharedInstance.Wording.GetWord(50106).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBest.ToString()] + "%");
                    }
                    else if (areaList[2].Color == "2")
                    {
                        str5 = SharedInstance.Wording.GetWord(50107).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBetter.ToString()] + "%");
                    }
                    else if (areaList[2].Color == "3")
                    {
                        str5 = SharedInstance.Wording.GetWord(50108).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBetter.ToString()] + "%");
                    }
                    str3 = string.Format("{0}\t{1}\t{2}\t{3}", new object[] { SharedInstance.Wording.GetWord(50087), areaList[2].Value, str4, str5 });
                    areaList[2].Advice = str5;
                    writer.WriteLine(str3);
                    str5 = string.Empty;
                    str4 = this.ColorCodeToString(areaList[3].Color);
                    if (areaList[3].Color == "1")
                    {
                        str5 = SharedInstance.Wording.GetWord(50109).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_DetectionAreaRateBest.ToString()] + "%");
                    }
                    else if (areaList[3].Color == "2")
                    {
                        str5 = SharedInstance.Wording.GetWord(50110).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_DetectionAreaRateBetter.ToString()] + "%");
                    }
                    else if (areaList[3].Color == "3")
                    {
                        str5 = SharedInstance.Wording.GetWord(50111).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_DetectionAreaRateBetter.ToString()] + "%");
                    }
                    str3 = string.Format("{0}\t{1}\t{2}\t{3}", new object[] { SharedInstance.Wording.GetWord(50088), areaList[3].Value, str4, str5 });
                    areaList[3].Advice = str5;
                    writer.WriteLine(str3);
                    str5 = string.Empty;
                    str4 = this.ColorCodeToString(areaList[4].Color);
                    // Rows 4 to 7 follow the same Best/Better choice but also replace "A%". When a
                    // specific plate type is given, it becomes word 50195 followed by the entry's
                    // ProjectName; when plateType is exactly "all", it becomes word 50195 followed
                    // by word 50196. The comparison is case-sensitive and uses plateType as it was
                    // passed in.
                    if (areaList[4].Color == "1")
                    {
                        str5 = SharedInstance.Wording.GetWord(50163).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBest.ToString()] + "%");
                        if (plateType != "all")
                        {
                            // Row 4 trims ProjectName before substituting it; rows 5 to 7 insert
                            // it as stored.
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[4].ProjectName.Trim());
                        }
                        else
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + SharedInstance.Wording.GetWord(50196));
                        }
                    }
                    else if (areaList[4].Color == "2")
                    {
                        str5 = SharedInstance.Wording.GetWord(50164).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter.ToString()] + "%");
                        if (plateType != "all")
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[4].ProjectName.Trim());
                        }
                        else
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + SharedInstance.Wording.GetWord(50196));
                        }
                    }
                    else if (areaList[4].Color == "3")
                    {
                        str5 = SharedInstance.Wording.GetWord(50165).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter.ToString()] + "%");
                        if (plateType != "all")
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[4].ProjectName.Trim());
                        }
                        else
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + SharedInstance.Wording.GetWord(50196));
                        }
                    }
                    // The label column also has "A%" replaced with the project name whatever
                    // plateType is, so each of rows 4 to 7 is labelled with its own project.
                    str3 = string.Format("{0}\t{1}\t{2}\t{3}", new object[] { SharedInstance.Wording.GetWord(50175).Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[4].ProjectName), areaList[4].Value, str4, str5 });
                    areaList[4].Advice = str5;
                    writer.WriteLine(str3);
                    str5 = string.Empty;
                    str4 = this.ColorCodeToString(areaList[5].Color);
                    if (areaList[5].Color == "1")
                    {
                        str5 = SharedInstance.Wording.GetWord(50166).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBest.ToString()] + "%");
                        if (plateType != "all")
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[5].ProjectName);
                        }
                        else
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + SharedInstance.Wording.GetWord(50196));
                        }
                    }
                    else if (areaList[5].Color == "2")
                    {
                        str5 = SharedInstance.Wording.GetWord(50167).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter.ToString()] + "%");
                        if (plateType != "all")
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[5].ProjectName);
                        }
                        else
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + SharedInstance.Wording.GetWord(50196));
                        }
                    }
                    else if (areaList[5].Color == "3")
                    {
                        str5 = SharedInstance.Wording.GetWord(50168).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter.ToString()] + "%");
                        if (plateType != "all")
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[5].ProjectName);
                        }
                        else
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + SharedInstance.Wording.GetWord(50196));
                        }
                    }
                    str3 = string.Format("{0}\t{1}\t{2}\t{3}", new object[] { SharedInstance.Wording.GetWord(50176).Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[5].ProjectName), areaList[5].Value, str4, str5 });
                    areaList[5].Advice = str5;
                    writer.WriteLine(str3);
                    str5 = string.Empty;
                    str4 = this.ColorCodeToString(areaList[6].Color);
                    if (areaList[6].Color == "1")
                    {
                        str5 = SharedInstance.Wording.GetWord(50169).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBest.ToString()] + "%");
                        if (plateType != "all")
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[6].ProjectName);
                        }
                        else
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + SharedInstance.Wording.GetWord(50196));
                        }
                    }
                    else if (areaList[6].Color == "2")
                    {
                        str5 = SharedInstance.Wording.GetWord(50170).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter.ToString()] + "%");
                        if (plateType != "all")
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[6].ProjectName);
                        }
                        else
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + SharedInstance.Wording.GetWord(50196));
                        }
                    }
                    else if (areaList[6].Color == "3")
                    {
                        str5 = SharedInstance.Wording.GetWord(50171).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter.ToString()] + "%");
                        if (plateType != "all")
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[6].ProjectName);
                        }
                        else
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + SharedInstance.Wording.GetWord(50196));
                        }
                    }
                    str3 = string.Format("{0}\t{1}\t{2}\t{3}", new object[] { SharedInstance.Wording.GetWord(50177).Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[6].ProjectName), areaList[6].Value, str4, str5 });
                    areaList[6].Advice = str5;
                    writer.WriteLine(str3);
                    str5 = string.Empty;
                    str4 = this.ColorCodeToString(areaList[7].Color);
                    if (areaList[7].Color == "1")
                    {
                        str5 = SharedInstance.Wording.GetWord(50172).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBest.ToString()] + "%");
                        if (plateType != "all")
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[7].ProjectName);
                        }
                        else
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + SharedInstance.Wording.GetWord(50196));
                        }
                    }
                    else if (areaList[7].Color == "2")
                    {
                        str5 = SharedInstance.Wording.GetWord(50173).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter.ToString()] + "%");
                        if (plateType != "all")
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[7].ProjectName);
                        }
                        else
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + SharedInstance.Wording.GetWord(50196));
                        }
                    }
                    else if (areaList[7].Color == "3")
                    {
                        str5 = SharedInstance.Wording.GetWord(50174).Replace("S%", dictionary[Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter.ToString()] + "%");
                        if (plateType != "all")
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[7].ProjectName);
                        }
                        else
                        {
                            str5 = str5.Replace("A%", SharedInstance.Wording.GetWord(50195) + SharedInstance.Wording.GetWord(50196));
                        }
                    }
                    str3 = string.Format("{0}\t{1}\t{2}\t{3}", new object[] { SharedInstance.Wording.GetWord(50178).Replace("A%", SharedInstance.Wording.GetWord(50195) + areaList[7].ProjectName), areaList[7].Value, str4, str5 });
                    areaList[7].Advice = str5;
                    writer.WriteLine(str3);
                    str5 = string.Empty;
                    str4 = this.ColorCodeToString(areaList[8].Color);
                    // Row 8 uses fixed messages with no setting substitution. For Color "3" the
                    // Value must be a non-empty integer string: "0" selects word 50114 and any
                    // other number selects word 50194. A non-numeric value makes Convert.ToInt32
                    // throw, and the method returns false. Color "3" with an empty Value leaves
                    // the advice empty.
                    if (areaList[8].Color == "1")
                    {
                        str5 = SharedInstance.Wording.GetWord(50112);
                    }
                    else if (areaList[8].Color == "2")
                    {
                        str5 = SharedInstance.Wording.GetWord(50113);
                    }
                    else if ((areaList[8].Color == "3") && !string.IsNullOrEmpty(areaList[8].Value))
                    {
                        if (Convert.ToInt32(areaList[8].Value) == 0)
                        {
                            str5 = SharedInstance.Wording.GetWord(50114);
                        }
                        else
                        {
                            str5 = SharedInstance.Wording.GetWord(50194);
                        }
                    }
                    str3 = string.Format("{0}\t{1}\t{2}\t{3}", new object[] { SharedInstance.Wording.GetWord(50089), areaList[8].Value, str4, str5 });
                    areaList[8].Advice = str5;
                    writer.WriteLine(str3);
                    str5 = string.Empty;
                    str4 = this.ColorCodeToString(areaList[9].Color);
                    // Rows 9 and 10 carry a message only for Color "3". Unlike rows 0 to 8, their
                    // advice is written to the file but not stored in Advice.
                    if (areaList[9].Color == "3")
                    {
                        str5 = SharedInstance.Wording.GetWord(50131);
                    }
                    str3 = string.Format("{0}\t{1}\t{2}\t{3}", new object[] { SharedInstance.Wording.GetWord(50130), areaList[9].Value, str4, str5 });
                    writer.WriteLine(str3);
                    str5 = string.Empty;
                    str4 = this.ColorCodeToString(areaList[10].Color);
                    if (areaList[10].Color == "3")
                    {
                        str5 = SharedInstance.Wording.GetWord(50132);
                    }
                    str3 = string.Format("{0}\t{1}\t{2}\t{3}", new object[] { SharedInstance.Wording.GetWord(50092), areaList[10].Value, str4, str5 });
                    writer.WriteLine(str3);
                    // Set only after the last row has been written, so true means the whole report
                    // reached the writer.
                    flag = true;
                }
                catch (Exception)
                {
                    // Any failure inside the try, such as an I/O error, a missing dictionary key
                    // or a bad row 8 value, is reported only through the false return.
                    flag = false;
                }
                finally
                {
                    // Closing the writer flushes its buffered text. The stream is closed
                    // afterwards as well, which does no harm if the writer has already closed it.
                    if (writer != null)
                    {
                        writer.Close();
                        writer.Dispose();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Maps the colour codes "1", "2" and "3" to their display words. Any other value,
        /// including null, gives an empty string, which is what the report's colour column then
        /// shows.
        /// </summary>
        public string ColorCodeToString(string code)
        {
            if (code == "1")
            {
                return SharedInstance.Wording.GetWord(50080);
            }
            if (code == "2")
            {
                return SharedInstance.Wording.GetWord(50129);
            }
            if (code == "3")
            {
                return SharedInstance.Wording.GetWord(50081);
            }
            return string.Empty;
        }

        /// <summary>
        /// Produces the advice list for one area and wraps it for the confirmation view. The list
        /// starts empty and is passed by reference first to DeviceCtrl.LoadLprAdvice and then to
        /// SaveAdviceInfoFile. The report file and Advice texts therefore reflect whatever
        /// LoadLprAdvice placed in the list; if it does not hold exactly 11 entries, the file step
        /// does nothing. The boolean result of the save is not checked, so the view data is
        /// returned even when writing fails.
        /// </summary>
        public List<ViewItemData> GetAreaData_NumberCatchConfirmView(List<LprResultInfo> data, string plateType, string number, int area)
        {
            List<LprAdviceInfo> areaList = new List<LprAdviceInfo>();
            Dictionary<string, string> dictionary = this.GetOputinNumberCatchSettingDataDictionary();
            // plateType is trimmed for the load step but passed unchanged to SaveAdviceInfoFile,
            // where it is compared with "all".
            DeviceCtrl.LoadLprAdvice(this._currentLprResultPath, data, ref areaList, plateType.Trim(), number, area, dictionary);
            this.SaveAdviceInfoFile(ref areaList, plateType, number, area);
            List<ViewItemData> list = new List<ViewItemData>();
            // Area 1 and area 2 each yield one item whose Value is the list itself, told apart
            // only by ItemID; any other area returns an empty list.
            if (area == 1)
            {
                ViewItemData item = new ViewItemData
                {
                    ItemID = 0x27e5,
                    Value = areaList
                };
                list.Add(item);
                return list;
            }
            if (area == 2)
            {
                ViewItemData data3 = new ViewItemData
                {
                    ItemID = 0x27e6,
                    Value = areaList
                };
                list.Add(data3);
            }
            return list;
        }

        /// <summary>
        /// Uses the stored settings of the given device. targetDevId must be present in DevDataDic,
        /// because the indexer is used directly.
        /// </summary>
        public List<ViewItemData> GetFullVehicleIDData_NumberCatchConfirmView(int targetDevId, int area)
        {
            DevSettingData devData = this.DevDataDic[targetDevId];
            return this.GetFullVehicleIDData_NumberCatchConfirmView(devData, area);
        }

        /// <summary>
        /// Wraps the currently loaded results in a new DevSettingData that carries only
        /// ListLprResultInfo, so the shared private overload can run on them.
        /// </summary>
        public List<ViewItemData> GetFullVehicleIDData_NumberCatchConfirmView(int area)
        {
            DevSettingData devData = new DevSettingData {
                ListLprResultInfo = this._currentLprResultInfo
            };
            return this.GetFullVehicleIDData_NumberCatchConfirmView(devData, area);
        }

        /// <summary>
        /// Builds one list of display strings for the area: a header entry followed by one "plate
        /// (FourNumber)" entry per output plate number. When a plate has several differing
        /// readings, the most frequent FourNumber is shown. If several tie, their common leading
        /// characters are kept and the rest are replaced with 'x'. The result is a single
        /// ViewItemData whose ItemID depends on area.
        /// </summary>
        private List<ViewItemData> GetFullVehicleIDData_NumberCatchConfirmView(DevSettingData devData, int area)
        {
            List<string> values = new List<string>();
            // The header is built from two wording items and always sits at index 0 of the final
            // list.
            values.Add(SharedInstance.Wording.GetWord(50096) + " (" + SharedInstance.Wording.GetWord(50125) + ")");
            // Only results of this area are kept, excluding ColorCode 0 and ColorCode equal to 1 |
            // 0x10 | 0x20. Duplicates are dropped by the default equality of LprResultInfo, and
            // the remaining results are grouped by OutPutPlateNumber.
            List<IGrouping<string, LprResultInfo>> groups = (from LprResultInfo r in devData.ListLprResultInfo
                where (r.Area == area) && (r.ColorCode != (1 | 0x10 | 0x20)) && (r.ColorCode != 0)
                select r).Distinct<LprResultInfo>().GroupBy<LprResultInfo, string>(cx => cx.OutPutPlateNumber).ToList<IGrouping<string, LprResultInfo>>();
            foreach (IGrouping<string, LprResultInfo> current in groups)
            {
                // A group needs the vote below only when it has more than one entry and
                // LprResultInfoCompare still finds more than one distinct entry. Otherwise the
                // first entry's FourNumber stands for the whole group.
                if ((current.Count<LprResultInfo>() > 1) && (current.ToList<LprResultInfo>().Distinct<LprResultInfo>(new LprResultInfoCompare()).ToList<LprResultInfo>().Count > 1))
                {
                    // Counts how often each FourNumber occurs in the group, then finds the highest
                    // count and every FourNumber that reaches it. Example: counts {1234: 3, 1256:
                    // 3, 9999: 1} give num 3 and the tie list [1234, 1256].
                    Dictionary<string, int> dictionary = new Dictionary<string, int>();
                    foreach (LprResultInfo cxInfo in current)
                    {
                        if (dictionary.ContainsKey(cxInfo.FourNumber))
                        {
                            dictionary[cxInfo.FourNumber]++;
                        }
                        else
                        {
                            dictionary.Add(cxInfo.FourNumber, 1);
                        }
                    }
                    int num = 0;
                    foreach (KeyValuePair<string, int> pair in dictionary)
                    {
                        if (pair.Value > num)
                        {
                            num = pair.Value;
                        }
                    }
                    List<string> list2 = new List<string>();
                    foreach (KeyValuePair<string, int> pair2 in dictionary)
                    {
                        if (pair2.Value == num)
                        {
                            list2.Add(pair2.Key);
                        }
                    }
                    // With a tie, characters are compared position by position across all tied
                    // values, and the first position where they differ plus all later positions
                    // become 'x'. Example: 1234 and 1256 agree on '1' and '2' and differ at
                    // position 2, so str becomes "12" + "xx" = "12xx". Each tied FourNumber needs
                    // at least four characters, or ToCharArray throws.
                    if (list2.Count > 1)
                    {
                        string str = string.Empty;
                        for (int i = 0; i < 4; i++)
                        {
                            // ch starts as 'x' and is set back to 'x' on a mismatch, so 'x' marks
                            // a position where the tied values disagree.
                            char ch = 'x';
                            for (int j = 0; j < list2.Count; j++)
                            {
                                if (j == 0)
                                {
                                    ch = list2[j].ToCharArray(0, 4)[i];
                                }
                                else if (ch != list2[j].ToCharArray(0, 4)[i])
                                {
                                    ch = 'x';
                                    break;
                                }
                            }
                            if (ch != 'x')
                            {
                                str = str + ch.ToString();
                                continue;
                            }
                            // The padding length equals 4 - i, so the masked result always has
                            // four characters.
                            if (i == 0)
                            {
                                str = "xxxx";
                                break;
                            }
                            if (i == 1)
                            {
                                str = str + "xxx";
                                break;
                            }
                            if (i == 2)
                            {
                                str = str + "xx";
                                break;
                            }
                            if (i == 3)
                            {
                                str = str + "x";
                                break;
                            }
                            break;
                        }
                        values.Add(current.Key + " (" + str + ")");
                    }
                    else
                    {
                        // A single most frequent value is shown as it is.
                        values.Add(current.Key + " (" + list2[0] + ")");
                    }
                }
                else
                {
                    values.Add(current.Key + " (" + current.ToArray<LprResultInfo>()[0].FourNumber + ")");
                }
            }
            List<ViewItemData> datas = new List<ViewItemData>();
            ViewItemData item = new ViewItemData();
            // For any area other than 1 or 2, the item keeps its default ItemID and is still
            // returned.
            if (area == 1)
            {
                item.ItemID = 0x27e3;
            }
            else if (area == 2)
            {
                item.ItemID = 0x27e4;
            }
            // Distinct removes repeated display strings before they reach the view. The header
            // stays first because Distinct keeps first occurrences in their original order.
            item.Value = values.Distinct<string>().ToList<string>();
            datas.Add(item);
            return datas;
        }
    }
}
