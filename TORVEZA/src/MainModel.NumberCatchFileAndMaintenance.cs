/*
 * Reads, creates and applies settings for MainModel: number-catch options kept in NumberCatch.xml
 * under the app data folder, the visibility of the maintenance-mode item in the initialize
 * settings view, and per-device maintenance-mode flags. GetOputinNumberCatchSettingDataDictionary
 * loads the XML file, first calling CreateNumberCatchSettingDefaultFile to write a default file
 * when none exists, and returns each item's Value text keyed by the item ID name.
 * MakeInitializeSettingModel calls SetMaintenanceMode before it builds an InitializeSettingModel,
 * so the model is given device settings that already carry the chosen mode. XML element names are
 * Define.ItemID enum names, so the reader and the default writer must use the same set of IDs.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Windows;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

using static Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {
        /// <summary>
        /// オプション：番号数取り設定viewのデータ取得
        /// </summary>
        public Dictionary<string, string> GetOputinNumberCatchSettingDataDictionary()
        {
            // The reader and CreateNumberCatchSettingDefaultFile each build this path on their
            // own, so the folder and file name must stay the same in both places or the reader
            // would load a different file from the one the writer creates.
            string filePath = Path.Combine(AcCommon.SharedInstance.AppDataPath, "NumberCatch.xml");
            //番号抽出設定ファイル
            if (!File.Exists(filePath))
            {
                // ファイルがなければ作る
                this.CreateNumberCatchSettingDefaultFile();
            }

            // XElement.Load returns the root element, so each doc.Element(name) below finds a
            // direct child of "root". Only a missing file is handled: if the file exists but lacks
            // one of the item elements, Element returns null and the following .Element("Value")
            // call throws a NullReferenceException.
            XElement doc = XElement.Load(filePath);

            // Keys are the enum names produced by ToString, and Dictionary.Add throws on a
            // duplicate key, so each ID can appear only once in the sequence below.
            Dictionary<string, string> retDic = new Dictionary<string, string>();

            Define.ItemID itemID;
            // Each pair of lines repeats one pattern: find the child element named after the ID
            // and take the text of its Value child. The Display child written by the default file
            // is not read here.
            itemID = Define.ItemID.OptionNumberCatch_PixelPositiveRateBest;
            // Worked example with a freshly created default file: key
            // "OptionNumberCatch_PixelPositiveRateBest" maps to "95", and the Better key two lines
            // down maps to "85".
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_PixelPositiveRateBetter;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_PlateTiltLimit;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_PlateTiltLimitBest;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_PlateTiltLimitBetter;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBest;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBetter;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_DetectionAreaRateBest;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_DetectionAreaRateBetter;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            // These two counts default to 9 and 3. Unlike the neighbouring Best/Better pairs they
            // are not 95 and 85, so they are not held on the same percentage-like scale.
            itemID = Define.ItemID.OptionNumberCatch_NumberOfRecognitionResultsBest;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_NumberOfRecognitionResultsBetter;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBest;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_PlateWidthJudgmentConditions;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_PlateTiltJudgmentConditions;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_LuminanceDifferenceJudgmentCondition;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_DetectionAreaRate;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_LineTheTedianOfTheDetectionAreaStates;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_DataDeDetectedDisplayedStates;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_SavedProjectName;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            // This item defaults to "300", and the DataLossRate item below defaults to "1"; both
            // are returned as text like every other entry.
            itemID = Define.ItemID.OptionNumberCatch_MaximumNumberatchDetectionTime;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            itemID = Define.ItemID.OptionNumberCatch_DataLossRate;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            // The R, G and B entries are stored and returned as separate strings. In the default
            // file the Accomplish triplet is 0, 0, 255, the Unaccomplish triplet is 255, 0, 0 and
            // the Background triplet is 255, 255, 255.
            itemID = Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishR;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);
            itemID = Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishG;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);
            itemID = Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishB;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);
            itemID = Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishR;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);
            itemID = Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishG;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);
            itemID = Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishB;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);
            itemID = Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundR;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);
            itemID = Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundG;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);
            itemID = Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundB;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);
            // Line thickness defaults to "2" and transmittance to "50"; no range is checked here,
            // so any text in the file is passed through unchanged.
            itemID = Define.ItemID.OptionNumberCatch_PlatePositionViewLineThickness;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);
            itemID = Define.ItemID.OptionNumberCatch_PlatePositionViewTransmittance;
            retDic.Add(itemID.ToString(), doc.Element(itemID.ToString()).Element("Value").Value);

            // Values are returned as unparsed strings, so callers must do all numeric conversion
            // and handle any text that does not parse.
            return retDic;
        }

        /// <summary>
        /// 番号抽出設定ファイルの初期化を行う
        /// </summary>
        public void CreateNumberCatchSettingDefaultFile()
        {
            // The file name must match the one the reader loads, otherwise the reader would call
            // this again on every load without ever finding the file.
            string filePath = Path.Combine(AcCommon.SharedInstance.AppDataPath, "NumberCatch.xml");
            //appdata文件夹，不存在则新建一个
            if (!Directory.Exists(Path.GetDirectoryName(filePath)))
            {
                // Directory.CreateDirectory also creates any missing parent folders; the later
                // Save would fail if the target folder did not exist.
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            }

            // Each item becomes an element named after its ID, holding a Value child and a Display
            // child whose content is "A" or "B". All values are written as strings, including
            // numbers.
            XDocument createdoc = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("root",
                    new XElement(Define.ItemID.OptionNumberCatch_PixelPositiveRateBest.ToString(),
                        new XElement("Value", "95"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_PixelPositiveRateBetter.ToString(),
                        new XElement("Value", "85"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlateTiltLimit.ToString(),
                        new XElement("Value", "11"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlateTiltLimitBest.ToString(),
                        new XElement("Value", "95"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlateTiltLimitBetter.ToString(),
                        new XElement("Value", "85"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBest.ToString(),
                        new XElement("Value", "95"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBetter.ToString(),
                        new XElement("Value", "85"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_DetectionAreaRateBest.ToString(),
                        new XElement("Value", "95"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_DetectionAreaRateBetter.ToString(),
                        new XElement("Value", "85"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_NumberOfRecognitionResultsBest.ToString(),
                        new XElement("Value", "9"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_NumberOfRecognitionResultsBetter.ToString(),
                        new XElement("Value", "3"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBest.ToString(),
                        new XElement("Value", "95"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter.ToString(),
                        new XElement("Value", "85"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlateWidthJudgmentConditions.ToString(),
                        new XElement("Value", "120"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlateTiltJudgmentConditions.ToString(),
                        new XElement("Value", "11"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_LuminanceDifferenceJudgmentCondition.ToString(),
                        new XElement("Value", "60"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_DetectionAreaRate.ToString(),
                        new XElement("Value", "120"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_LineTheTedianOfTheDetectionAreaStates.ToString(),
                        new XElement("Value", "1"),
                        new XElement("Display", "B")),
                    new XElement(Define.ItemID.OptionNumberCatch_DataDeDetectedDisplayedStates.ToString(),
                        new XElement("Value", "0"),
                        new XElement("Display", "B")),
                    new XElement(Define.ItemID.OptionNumberCatch_SavedProjectName.ToString(),
                        new XElement("Value", ""),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_MaximumNumberatchDetectionTime.ToString(),
                        new XElement("Value", "300"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_DataLossRate.ToString(),
                        new XElement("Value", "1"),
                        new XElement("Display", "A")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishR.ToString(),
                        new XElement("Value", "0"),
                        new XElement("Display", "B")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishG.ToString(),
                        new XElement("Value", "0"),
                        new XElement("Display", "B")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishB.ToString(),
                        new XElement("Value", "255"),
                        new XElement("Display", "B")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishR.ToString(),
                        new XElement("Value", "255"),
                        new XElement("Display", "B")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishG.ToString(),
                        new XElement("Value", "0"),
                        new XElement("Display", "B")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishB.ToString(),
                        new XElement("Value", "0"),
                        new XElement("Display", "B")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundR.ToString(),
                        new XElement("Value", "255"),
                        new XElement("Display", "B")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundG.ToString(),
                        new XElement("Value", "255"),
                        new XElement("Display", "B")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundB.ToString(),
                        new XElement("Value", "255"),
                        new XElement("Display", "B")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlatePositionViewLineThickness.ToString(),
                        new XElement("Value", "2"),
                        new XElement("Display", "B")),
                    new XElement(Define.ItemID.OptionNumberCatch_PlatePositionViewTransmittance.ToString(),
                        new XElement("Value", "50"),
                        new XElement("Display", "B"))
                )
            );
            // Save overwrites any existing file, so calling this method directly resets every
            // number-catch item to the defaults listed above.
            createdoc.Save(filePath);
        }

        /// <summary>
        /// 機器パネル下方情報表示設定ビューデータ
        /// </summary>
        /// <returns>ビュー制御番号</returns>
        public List<ViewItemData> GetItemData_InitializeSettingsView()
        {
            // The list returned here always holds exactly one entry, for the maintenance-mode
            // item.
            List<ViewItemData> retList = new List<ViewItemData>();

            // MT機能
            ViewItemData add = new ViewItemData();
            // The enum ID is cast to int because ViewItemData.ItemID holds an integer.
            add.ItemID = (int)Define.ItemID.InitializeSetting_MaintenanceMode;
            // Only ActionMode 0 hides the item; any other value, for example 2, makes it visible.
            if (this.OptionData.ActionMode == 0)
            {
                // Value holds a WPF Visibility value here, so the receiving view is expected to
                // treat it as a visibility setting.
                add.Value = Visibility.Collapsed;
            }
            else
            {
                add.Value = Visibility.Visible;
            }
            retList.Add(add);

            return retList;
        }

        /// <summary>
        /// The order matters: the maintenance mode is written into the DevDataDic entries before
        /// the model is built, because InitializeInitializeSettingModel receives that same
        /// dictionary.
        /// </summary>
        public InitializeSettingModel MakeInitializeSettingModel(List<TargetDeviceInfo> devList, System.Threading.CancellationTokenSource cancelTokenSrc, int maintMode)
        {
            // モードにより設定を変える
            this.SetMaintenanceMode(devList, maintMode);

            InitializeSettingModel retModel = new InitializeSettingModel();
            // Receives the device list, the parallel count from the option data, and the
            // cancellation source passed in by the caller.
            retModel.InitializeBasic(devList, _optionData.ParallelCnt, cancelTokenSrc);
            // Passes the ping-check option, the device settings dictionary already updated by
            // SetMaintenanceMode, and an empty string as the third argument.
            retModel.InitializeInitializeSettingModel(_optionData.PingCheck, this.DevDataDic, string.Empty);
            return retModel;
        }

        /// <summary>
        /// 初期化設定（メンテナンスモード）
        /// </summary>
        /// <param name="devList">対象機器リスト</param>
        /// <param name="maintMode">メンテナンスモード</param>
        public void SetMaintenanceMode(List<TargetDeviceInfo> devList, int maintMode)
        {
            // Each device in the list is handled on its own; an empty list changes nothing and
            // makes no CGI calls.
            foreach (TargetDeviceInfo tgtInfo in devList)
            {
                // The Id is read through a cast to DeviceInfoBasic, which throws
                // InvalidCastException for an element that is not one. Devices whose Id has no
                // entry in DevDataDic are skipped without any error.
                if (!this.DevDataDic.ContainsKey(((DeviceInfoBasic)tgtInfo).Id))
                {
                    continue;
                }

                DevSettingData devData = this.DevDataDic[((DeviceInfoBasic)tgtInfo).Id];

                // 切替のプロパティ判別
                _itemValue.InitSetMode = maintMode;

                // _itemValue.InitSetMode is given the same maintMode on every pass, so every
                // device takes the same branch. Mapping: 0 MNORIMEL, 1 MSELDIST, 2 MTEST, 3
                // MIMAGEHFMT, 4 SETTINGMODE, 5 MCOMPLETE, 6 MMULTIFORMAT.
                switch (_itemValue.InitSetMode)
                {
                    case 0:
                        // Each case sets just one mode property to 1 and clears none of the others
                        // here, so flags set by earlier calls stay as they were unless
                        // SetItemValue handles that itself.
                        devData.SetItemValue(DeviceProperty.InitSetMode_MNORIMEL, 1);
                        break;
                    case 1:
                        devData.SetItemValue(DeviceProperty.InitSetMode_MSELDIST, 1);
                        break;
                    case 2:
                        devData.SetItemValue(DeviceProperty.InitSetMode_MTEST, 1);
                        break;
                    case 3:
                        devData.SetItemValue(DeviceProperty.InitSetMode_MIMAGEHFMT, 1);
                        break;
                    case 4:
                        devData.SetItemValue(DeviceProperty.InitSetMode_SETTINGMODE, 1);
                        break;
                    case 5:
                        devData.SetItemValue(DeviceProperty.InitSetMode_MCOMPLETE, 1);
                        break;
                    case 6:
                        devData.SetItemValue(DeviceProperty.InitSetMode_MMULTIFORMAT, 1);
                        break;
                }
                // This runs for every device found in DevDataDic, even when maintMode is outside 0
                // to 6 and no mode property was set. devData is passed by ref, so the call may
                // reassign the local variable.
                _objCgiCreate.CgiCreateProc_Maintenance(ref devData);
            }
        }
    }
}
