/*
 * Supplies the screen data for the file-upload dialog and the firmware confirm and list views, and
 * turns the user's choices into upload and firmware-update models. The GetItemData methods return
 * lists of ViewItemData keyed by ItemID for a view to show, and SetItemData_UploadFileView writes
 * the user's edits back into the shared _itemValue state. Upload choices flow from the view into
 * _itemValue, then through IsUpdateUsableFile, which checks the chosen file and stores the
 * detected model number, and then into MakeFileUploadModel. Firmware devices are grouped, sorted
 * or filtered here before the firmware models take them. A marker file named GroupFileUpload under
 * the app data folder switches the upload category list to its group-recording variants.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Runtime.Serialization.Json;
using System.Threading;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {
        //----------------------------------------------------------------------
        // 5.ファイルアップロードダイログ用
        //----------------------------------------------------------------------
        //（1）[画面情報登録]処理
        public List<ViewItemData> GetItemData_UploadFileView()
        {
            // Each entry pairs a control's ItemID with the value to show, and the view matches on
            // ItemID, so the order of entries does not matter to it.
            List<ViewItemData> itemData = new List<ViewItemData>();
            ViewItemData setData;
            //アップロードカテゴリ
            setData = new ViewItemData();
            setData.ItemID = (int)ItemName.ucfUploadFile_cb_UploadCategory;
            // The combo list and the initial selection below are separate entries, so the selected
            // value must be one of the values that GetComboList_UploadFileView produces, including
            // the offset extension-app values.
            setData.Value = GetComboList_UploadFileView();
            itemData.Add(setData);
            //アップロードカテゴリ初期値
            setData = new ViewItemData();
            setData.ItemID = (int)ItemName.ucfUploadFile_cb_UploadCategory_SelectedValue;
            setData.Value = this._itemValue.UploadCategory;
            itemData.Add(setData);

            //アップロードファイルパス
            setData = new ViewItemData();
            setData.ItemID = (int)ItemName.ucfUploadFile_txt_UploadFilePath;
            setData.Value = this._itemValue.UploadFilePath;
            itemData.Add(setData);

            //CAM名称ファイル
            setData = new ViewItemData();
            setData.ItemID = (int)ItemName.ucfUploadFile_chk_IsCamTitle;
            setData.Value = this._itemValue.IsCamTitle;
            itemData.Add(setData);

            //H264.MLADD.segファイル
            setData = new ViewItemData();
            setData.ItemID = (int)ItemName.ucfUploadFile_chk_IsH264MLADD;
            setData.Value = this._itemValue.IsH264MLADD;
            itemData.Add(setData);

            //EF011_ネットワークスイッチ
            setData = new ViewItemData();
            setData.ItemID = (int)ItemName.chkIsRecNetwork;
            // Shows whether the GroupFileUpload marker file exists; it does not read the stored
            // IsRecNetwork value.
            setData.Value = IsExsistGroupFileUpload();
            itemData.Add(setData);


            //ファイル更新カテゴリ
            setData = new ViewItemData();
            setData.ItemID = (int)ItemName.FileUpdateCategory;
            setData.Value = this._optionData.FileUpdateCategory;
            itemData.Add(setData);


            //カメラ1
            setData = new ViewItemData();
            setData.ItemID = (int)ItemName.ucfUploadFile_chk_Camera1;
            // The four camera checkboxes always open checked, whatever ChkCamera1 to ChkCamera4
            // held from an earlier run.
            setData.Value = true;
            itemData.Add(setData);

            //カメラ2
            setData = new ViewItemData();
            setData.ItemID = (int)ItemName.ucfUploadFile_chk_Camera2;
            setData.Value = true;
            itemData.Add(setData);

            //カメラ3
            setData = new ViewItemData();
            setData.ItemID = (int)ItemName.ucfUploadFile_chk_Camera3;
            setData.Value = true;
            itemData.Add(setData);

            //カメラ4
            setData = new ViewItemData();
            setData.ItemID = (int)ItemName.ucfUploadFile_chk_Camera4;
            setData.Value = true;
            itemData.Add(setData);

            //拡張アプリ
            setData = new ViewItemData();
            setData.ItemID = (int)ItemName.ucfUploadFile_cmbTimezone;
            // Gets the extension-app dictionary for the Timezone kind, the same kind that
            // GetComboList_UploadFileView uses to build its extension entries.
            setData.Value = GetExtAppDic((int)ExtAppSupportDataClass.ExtAppKind.Timezone);
            itemData.Add(setData);

            return itemData;
        }

        //（2）[入力値コンボBOX正規化+画面情報取得（UploadFileView→処理）]処理
        public void SetItemData_UploadFileView(List<ViewItemData> itemDataList)
        {

            // Only the IDs listed in the switch are copied into _itemValue, and any other ItemID
            // falls to default and is ignored. Each cast unboxes item.Value, so the view must
            // supply a boxed int for the category, a string for the path and a bool for each
            // checkbox, or the cast throws.
            foreach (ViewItemData item in itemDataList)
            {
                switch (item.ItemID)
                {
                    //アップロードカテゴリコード
                    case (int)ItemName.ucfUploadFile_cb_UploadCategory_SelectedValue:
                        // This is the raw combo value, so an extension-app choice is still offset
                        // by Define.UPCategory_ExtApp here; MakeFileUploadModel and
                        // IsUpdateUsableFile remove the offset later.
                        this._itemValue.UploadCategory = (int)item.Value;
                        break;

                    //アップロードファイルパス
                    case (int)ItemName.ucfUploadFile_txt_UploadFilePath:
                        this._itemValue.UploadFilePath = (string)item.Value;
                        break;

                    //CAM名称ファイル
                    case (int)ItemName.ucfUploadFile_chk_IsCamTitle:
                        this._itemValue.IsCamTitle = (bool)item.Value;
                        break;

                    //H264.MLADD.segファイル
                    case (int)ItemName.ucfUploadFile_chk_IsH264MLADD:
                        this._itemValue.IsH264MLADD = (bool)item.Value;
                        break;

                    //EF011_グループ録画シーケンス返答
                    case (int)ItemName.ucfUploadFile_chk_IsRecNetwork:
                        this._itemValue.IsRecNetwork = (bool)item.Value;
                        break;

                    //カメラ1
                    case (int)ItemName.ucfUploadFile_chk_Camera1:
                        this._itemValue.ChkCamera1 = (bool)item.Value;
                        break;

                    //カメラ2
                    case (int)ItemName.ucfUploadFile_chk_Camera2:
                        this._itemValue.ChkCamera2 = (bool)item.Value;
                        break;

                    //カメラ3
                    case (int)ItemName.ucfUploadFile_chk_Camera3:
                        this._itemValue.ChkCamera3 = (bool)item.Value;
                        break;

                    //カメラ4
                    case (int)ItemName.ucfUploadFile_chk_Camera4:
                        this._itemValue.ChkCamera4 = (bool)item.Value;
                        break;
                    default:
                        break;
                }
            }
            return;
        }

        //（3）[コンボアイテム取得]処理
        public List<ComboItemInfo> GetComboList_UploadFileView()
        {
            // Picks one of four category lists: the marker file chooses the plain or
            // group-recording set, and FileUpdateCategory equal to VersionUpTool chooses the _v011
            // variant of that set.
            List<ComboItemInfo> comboItem = new List<ComboItemInfo>();

            // アップデートカテゴリによって、表示内容を変更する
            if (!IsExsistGroupFileUpload())
            {
                if (_optionData.FileUpdateCategory == (int)SystemAdmin.VersionUpMode.VersionUpTool)
                {
                    comboItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.UploadCategory_v011);
                }
                else
                {
                    comboItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.UploadCategory);
                }
            }
            else
            {
                if (_optionData.FileUpdateCategory == (int)SystemAdmin.VersionUpMode.VersionUpTool)
                {
                    comboItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.UploadCategory_RecGrp_v011);
                }
                else
                {
                    comboItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.UploadCategory_RecGrp);
                }
            }
            // 2020.12 add サブカテゴリ対応
            int extmode = (int)SharedInstance.CountryDestinationType;
            // A Japan destination with CountryIsCh set is treated as the CNS destination, but only
            // for choosing which extension apps to list; SharedInstance.CountryDestinationType
            // itself is left as it is.
            if ((extmode == (int)SharedInstance.CountryDestinationTypeEnum.JPN)
                && (this._itemValue.CountryIsCh))
            {
                // CH(similary)
                extmode = (int)SharedInstance.CountryDestinationTypeEnum.CNS;
            }
            foreach (ComboItemInfo item in _extAppData.MakeExtAppComboList(
                (int)ExtAppSupportDataClass.ExtAppKind.Timezone, extmode, OptionData.Language))
            {
                // Adds Define.UPCategory_ExtApp to each extension app's value so that it cannot
                // clash with a normal category value. For example, the third app in the list
                // (index 2) gets UPCategory_ExtApp + 2, and IsUpdateUsableFile turns that back
                // into extIndex 2.
                item.Value += Define.UPCategory_ExtApp;
                comboItem.Add(item);
            }
            return comboItem;
        }

        //（4）[ターゲット機器情報取得]処理（C#仕様で必要な処理）
        public bool SetDevInfoFromUpdata(ref List<TargetDeviceInfo> devInfos)
        {
            // Sets TargetCh on each device in place; the list reference itself is never replaced,
            // even though it is passed by ref.
            bool isTarget = false;
            foreach (TargetDeviceInfo dev in devInfos)
            {
                //カメラ情報は、該当するカメラを更新対象とする
                dev.TargetCh = new Dictionary<int, bool>();
                // A multi-channel model gets all four keys, 1 to 4, each set from its checkbox.
                // For example, with only Camera2 and Camera4 checked the map is {1:false, 2:true,
                // 3:false, 4:true} and the method returns true.
                if (DeviceInfoBasic.IsModelMultiChannel((ModelCamera)dev.ModelNo))
                {
                    if (this._itemValue.ChkCamera1)
                    {
                        dev.TargetCh.Add(1, true);
                        isTarget = true;
                    }
                    else
                    {
                        dev.TargetCh.Add(1, false);
                    }

                    if (this._itemValue.ChkCamera2)
                    {
                        dev.TargetCh.Add(2, true);
                        isTarget = true;
                    }
                    else
                    {
                        dev.TargetCh.Add(2, false);
                    }

                    if (this._itemValue.ChkCamera3)
                    {
                        dev.TargetCh.Add(3, true);
                        isTarget = true;
                    }
                    else
                    {
                        dev.TargetCh.Add(3, false);
                    }
                    if (this._itemValue.ChkCamera4)
                    {
                        dev.TargetCh.Add(4, true);
                        isTarget = true;
                    }
                    else
                    {
                        dev.TargetCh.Add(4, false);
                    }
                }
                else
                {
                    // A single-channel model always targets channel 1, so any such device in the
                    // list makes the result true whatever the checkboxes say.
                    dev.TargetCh.Add(1, true);
                    isTarget = true;
                }
            }
            // Returns true if at least one channel on any device is targeted, and false for an
            // empty list or when every multi-channel device has all four boxes cleared.
            return isTarget;
        }

        //（5）ファイルアップロード[念のためにもう一度入力項目チェック](FileUploadModelへ情報設定)[対象機器情報取得] 
        public FileUploadModel MakeFileUploadModel(List<TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc)
        {
            // The log folder is OutputDirPath\WorkLog\ followed by today's date as eight digits
            // (year, month, day), so runs on the same day share one folder.
            string logpath = Path.Combine(OptionData.OutputDirPath, "WorkLog", DateTime.Now.ToString("yyyyMMdd"));
            int fileCategory = this._itemValue.UploadCategory;
            // Removes the combo offset: any value at or above UPCategory_ExtApp is sent as the
            // single ExtApplication category, and the index of the chosen app is not passed on.
            if (fileCategory >= Define.UPCategory_ExtApp)
            {
                fileCategory = (int)SystemAdmin.UpFileCategory.ExtApplication;
            }
            FileUploadModel mdl = new FileUploadModel();
            // InitializeBasic sets up the device list, the parallel count and the cancel token
            // before the upload-specific settings are applied.
            mdl.InitializeBasic(devList, OptionData.ParallelCnt, cancelTokenSrc);
            mdl.InitializeFileUploadModel(
                this._itemValue.UploadFilePath,
                this._optionData.PingCheck,
                fileCategory,
                this._itemValue.UploadModelNo,
                this._itemValue.IsCamTitle,
                this._itemValue.IsH264MLADD,
                this._itemValue.IsRecNetwork,
                logpath,
                ConvertIp.ToString(this._itemValue.MyIPAddr),
                this.DevDataDic);

            return mdl;
        }


        //（6） アップロードカテゴリ（グループ録画ネットかどうか）
        public bool IsGrpFileCategory()
        {
            bool ret = false;
            // Compares the raw stored category, without removing any extension-app offset.
            if (this._itemValue.UploadCategory == (int)SystemAdmin.UpFileCategory.Group)
            {
                ret = true;
            }
            return ret;
        }

        //（7）アップロードファイルチェック
        public bool IsUpdateUsableFile(ref string errMes)
        {

            //アップデートファイル
            string filePath = this._itemValue.UploadFilePath;
            //アップデートカテゴリ
            int category = this._itemValue.UploadCategory;

            // modelNo stays -1 unless a model lookup below succeeds; for the Lang category no
            // lookup runs and UploadModelNo is left unchanged.
            int modelNo = -1;
            int extIndex = 0;
            // A combo value of UPCategory_ExtApp + n gives extIndex n, which picks the extension
            // kind, and category becomes ExtApplication for every check that follows.
            if (category >= Define.UPCategory_ExtApp)
            {
                extIndex = category - Define.UPCategory_ExtApp;
                category = (int)SystemAdmin.UpFileCategory.ExtApplication;
            }
            // For server007 the path is a folder. It must contain at least one .conf file
            // somewhere in its subtree. A missing folder is rejected with the same message.
            if (category == (int)SystemAdmin.UpFileCategory.server007)
            {
                // A folder that has no .conf file anywhere beneath it fails here. The server007
                // path skips every other check below and goes straight to returning true.
                if (!Directory.Exists(filePath)
                    || Directory.GetFiles(filePath, "*.conf", SearchOption.AllDirectories).Length == 0)
                {
                    errMes = WordCtrl.GetWord(900118152);
                    return false;
                }
            }
            else
            {
                // SetUpFileNames stays null and fileNameCnt stays 0 for Lang, because neither
                // name-format check runs for that category.
                string[] SetUpFileNames = null;
                string sFileModelName = string.Empty;
                int fileNameCnt = 0;
                if (category == (int)UpFileCategory.ExtApplication)
                {
                    // S2-2拡張アプリ更新
                    string extkind = _extAppData.GetExtKind(extIndex);
                    // The extension kind is upper-cased with the current culture before it is
                    // passed to the AIVMD name-format check.
                    extkind = extkind.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                    // On success the check fills sFileModelName and SetUpFileNames, and the
                    // ExtApplication model lookup later uses sFileModelName instead of
                    // SetUpFileNames[0].
                    if ((int)CheckParam.CheckResult.AIVMD_FORMAT_OK !=
                        CheckParam.IsAIVMDSetupNameFormat(filePath, extkind, ref sFileModelName, ref SetUpFileNames))
                    {
                        errMes = WordCtrl.GetWord(11150061);
                        return false;
                    }
                    fileNameCnt = SetUpFileNames.Length;
                }
                else if (category != (int)SystemAdmin.UpFileCategory.Lang)
                {
                    // 他アップデートの場合、フォルダを判定する
                    // S2-2拡張アプリ更新
                    if ((int)CheckParam.CheckResult.SETUP_FORMAT_OK != CheckParam.IsSetupNameFormat(filePath, ref SetUpFileNames))
                    {
                        // The format check first runs on the chosen path itself. If that fails it
                        // runs on the parent folder, so picking a file inside a setup folder is
                        // accepted just like picking the folder; the third setup name is then the
                        // chosen file, the one the upload sends.
                        string parentDir = Path.GetDirectoryName(filePath);
                        if ((int)CheckParam.CheckResult.SETUP_FORMAT_OK != CheckParam.IsSetupNameFormat(parentDir, ref SetUpFileNames))
                        {
                            errMes = WordCtrl.GetWord(11150061);
                            return false;
                        }
                        // Needs the parent-folder check to return at least three names; the chosen
                        // file then replaces the name at index 2.
                        SetUpFileNames[2] = Path.GetFileName(filePath);
                    }
                    fileNameCnt = SetUpFileNames.Length;
                }

                //ファイル名、フォルダ名が規定値以下
                if (category == (int)SystemAdmin.UpFileCategory.server003)
                {
                    // server003 needs at least four names, and the fourth must be face with a .BIN
                    // extension in any letter case, such as face.bin.
                    if (fileNameCnt < 4)
                    {
                        errMes = WordCtrl.GetWord(11150061);
                        return false;
                    }

                    string fileName = string.Empty;
                    fileName = Path.GetFileNameWithoutExtension(SetUpFileNames[3]);
                    if (fileName != "face")
                    {
                        errMes = WordCtrl.GetWord(11150061);
                        return false;
                    }

                    // Upper-casing the extension makes .bin, .Bin and .BIN all pass the .BIN
                    // check.
                    string extension = Path.GetExtension(SetUpFileNames[3]);
                    extension = extension.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                    if (extension != ".BIN")
                    {
                        errMes = WordCtrl.GetWord(11150061);
                        return false;
                    }

                }
                //20131023 EF010向け対応（nsbファイルおよびグループ録画ファイルの.grpファイルはアップロードできない）
                else if (category == (int)SystemAdmin.UpFileCategory.Camera)
                {

                    //拡張子
                    string extension = string.Empty;
                    // Reads the third setup name, which is the chosen file when only the
                    // parent-folder check passed. A .NSB or .GRP extension fails, each with its
                    // own message ID.
                    extension = Path.GetExtension(SetUpFileNames[2]);
                    extension = extension.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                    if (extension == ".NSB")
                    {
                        errMes = WordCtrl.GetWord(900306102);
                        return false;
                    }
                    else if (extension == ".GRP")
                    {
                        errMes = WordCtrl.GetWord(900306104);
                        return false;
                    }

                }
                //グループ録画のグループ.grpファイルのみアップロード可
                else if (category == (int)SystemAdmin.UpFileCategory.Group)
                {

                    //拡張子
                    string extension = string.Empty;
                    // The Group category accepts only a third name with a .GRP extension, the
                    // opposite of the Camera rule above.
                    extension = Path.GetExtension(SetUpFileNames[2]);
                    extension = extension.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                    if (extension != ".GRP")
                    {
                        errMes = WordCtrl.GetWord(11150061);
                        return false;
                    }
                }

                //20131023 EF010向け対応
                //アップデートカテゴリ
                if (category == (int)SystemAdmin.UpFileCategory.ExtApplication)
                {
                    // An extension-app package needs more than three setup names before its model
                    // is looked up, and otherwise fails with the model message ID.
                    if (fileNameCnt > 3)
                    {
                        //機器アルタネート
                        int destModel = -1;
                        // Tries the model name from the file first. If that fails, it looks for
                        // device settings registered under that file model name and retries with
                        // their AltName, but only when the entry exists and IsDbRegCamera is
                        // false.
                        if (!DeviceInfoBasic.ChangeModelNo(sFileModelName, ref destModel, ref modelNo))
                        {
                            //特注型番
                            DevSettingData data = GetDevSettingDataByFileModelName(sFileModelName);
                            if (data != null && !data.IsDbRegCamera)
                            {
                                if (!DeviceInfoBasic.ChangeModelNo(data.AltName, ref destModel, ref modelNo))
                                {
                                    errMes = WordCtrl.GetWord(11150007);
                                    return false;
                                }
                            }
                            else
                            {
                                errMes = WordCtrl.GetWord(11150007);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        errMes = WordCtrl.GetWord(11150007);
                        return false;
                    }

                    // Saves the looked-up model number for MakeFileUploadModel to pass on.
                    this._itemValue.UploadModelNo = modelNo;
                }
                else if (category != (int)SystemAdmin.UpFileCategory.Lang)
                {
                    // Other categories, apart from Lang, look up the model from the first setup
                    // name, with the same AltName fallback as the extension-app branch.
                    if (fileNameCnt > 0)
                    {
                        //機器アルタネート
                        int destModel = -1;
                        bool success = false;
                        if (!DeviceInfoBasic.ChangeModelNo(SetUpFileNames[0], ref destModel, ref modelNo))
                        {
                            //特注型番
                            DevSettingData data = GetDevSettingDataByFileModelName(SetUpFileNames[0]);
                            if (data != null && !data.IsDbRegCamera)
                            {
                                if (DeviceInfoBasic.ChangeModelNo(data.AltName, ref destModel, ref modelNo))
                                {
                                    success = true;
                                }
                            }
                        }
                        else
                        {
                            success = true;
                        }

                        // Fails when no lookup succeeded, or when the lookup gives destModel 0
                        // together with a modelNo from 4 to 9. The && binds tighter than ||, so
                        // that range test applies only when destModel is 0.
                        if (!success
                            || 0 == destModel &&
                            (4 == modelNo ||
                             5 == modelNo ||
                             6 == modelNo ||
                             7 == modelNo ||
                             8 == modelNo ||
                             9 == modelNo))
                        {
                            errMes = WordCtrl.GetWord(11150007);
                            return false;
                        }
                    }
                    else
                    {
                        errMes = WordCtrl.GetWord(11150007);
                        return false;
                    }
                    this._itemValue.UploadModelNo = modelNo;
                }

                //ZPZAM
                string checkLine = null;
                // The Lang file must hold a lang_format line or a layout_format line, or both. If
                // a header appears on more than one line, the last one read is kept.
                string lang_line = null;
                string layout_line = null;
                string lang_head = "lang_format";
                string layout_head = "layout_format";

                if (category == (int)SystemAdmin.UpFileCategory.Lang)
                {
                    try
                    {
                        // The file is read as UTF-8, one line at a time, until the end of the
                        // file.
                        using (StreamReader dr = new StreamReader(filePath, Encoding.UTF8))
                        {
                            while ((checkLine = dr.ReadLine()) != null)
                            {
                                // Contains matches the header anywhere in the line. A line holding
                                // both headers counts only as the lang line, because the else if
                                // is then skipped.
                                if (checkLine.Contains(lang_head))
                                {
                                    lang_line = checkLine;
                                }
                                else if (checkLine.Contains(layout_head))
                                {
                                    layout_line = checkLine;
                                }
                            }
                            if (lang_line == null && layout_line == null)
                            {
                                errMes = WordCtrl.GetWord(11150061);
                                return false;
                            }
                            // When both lines are found, their tails must match. Remove drops as
                            // many leading characters as the header is long, so lang_format=3 and
                            // layout_format=3 both leave =3 and pass.
                            if (lang_line != null && layout_line != null)
                            {
                                lang_line = lang_line.Remove(0, lang_head.Length);
                                layout_line = layout_line.Remove(0, layout_head.Length);
                                if (lang_line != layout_line)
                                {
                                    errMes = WordCtrl.GetWord(11150061);
                                    return false;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception while reading, such as a missing file, is reported with
                        // the same format message ID and the method returns false.
                        errMes = WordCtrl.GetWord(11150061);
                        return false;
                    }
                }
            }

            // Reaching here means every check for the category passed; errMes is assigned only on
            // the failure paths above.
            return true;
        }

        /// <summary>
        /// Reports whether the upload source exists. Only plain file paths are checked, because
        /// capture and server007 are let through without a check.
        /// </summary>
        public bool ExistsUploadFile()
        {
            bool ret = true;
            // Compares the raw stored category, so an offset extension-app value also takes the
            // File.Exists path.
            if (this._itemValue.UploadCategory != (int)SystemAdmin.UpFileCategory.capture
                && this._itemValue.UploadCategory != (int)SystemAdmin.UpFileCategory.server007)
            {
                // File.Exists returns false for a folder, so a category whose path is a folder
                // would fail here.
                ret = File.Exists(this._itemValue.UploadFilePath);
            }
            return ret;
        }

        /// <summary>
        /// The marker file only needs to exist; its content is never read.
        /// </summary>
        public bool IsExsistGroupFileUpload()
        {
            string fileName = Path.Combine(SharedInstance.AppDataPath, "GroupFileUpload");
            if (File.Exists(fileName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the marker file. Any exception from the delete is caught and discarded, so the
        /// method never reports a failure to its caller.
        /// </summary>
        public void DeleteGroupFileUpload()
        {
            string fileName = Path.Combine(SharedInstance.AppDataPath, "GroupFileUpload");
            try
            {
                File.Delete(fileName);
            }
            catch (Exception)
            {

            }
        }

        #region FirmVer up モード切替UI

        /// <summary>
        /// Returns a single item that carries a Visibility value for the view.
        /// </summary>
        public List<ViewItemData> GetItemData_FirmVersionUpView()
        {
            List<ViewItemData> itemData = new List<ViewItemData>();
            ViewItemData chgData;

            // The control stays Collapsed unless the CU980 version-up option equals VersionUp.
            Visibility vible = Visibility.Collapsed;

            if (this._optionData.CU980VerUp == AcRecCamCtrl.DefineEx.VersionUpModeCU980.VersionUp)
            {
                vible = Visibility.Visible;
            }

            //ポートチェック
            chgData = new ViewItemData();
            chgData.ItemID = 10158;
            chgData.Value = vible;
            itemData.Add(chgData);
            return itemData;
        }

        #endregion

        #region RecCamFirmConfirmView

        //（9）[画面情報登録]処理
        public List<ViewItemData> GetItemData_FirmConfirmView(List<TargetDeviceInfo> devInfos)
        {
            // Builds the confirm grid with one row for each model and version group, not one row
            // for each device, followed by the title, icon, warning text and theme entries.
            List<ViewItemData> itemData = new List<ViewItemData>();
            ViewItemData chgData;

            //詳細情報 非表示ようカラム
            List<int> WFMCorumnID = new List<int>();
            WFMCorumnID.Add((int)Define.DataGridColumnID.Camera);
            WFMCorumnID.Add((int)Define.DataGridColumnID.Terminal);
            WFMCorumnID.Add((int)Define.DataGridColumnID.VersionAfter);
            WFMCorumnID.Add((int)Define.DataGridColumnID.Mac);
            WFMCorumnID.Add((int)Define.DataGridColumnID.Process);
            WFMCorumnID.Add((int)Define.DataGridColumnID.Result);
            WFMCorumnID.Add((int)Define.DataGridColumnID.Detail);
            WFMCorumnID.Add((int)Define.DataGridColumnID.DecodeLog);

            //バージョンごとに集約
            Dictionary<string, TargetDeviceInfo> wfmData = new Dictionary<string, TargetDeviceInfo>();

            // id numbers the groups in the order they are first met, starting at 0.
            int id = 0;
            foreach (TargetDeviceInfo info in devInfos)
            {
                // The device's Result code is split into an error class and an error detail; the
                // class decides whether the device was found at all.
                int errClass = Utility.GetDllErrClass(info.Result);
                int errDetail = Utility.GetDllErrDetail(info.Result);

                // Settings are refreshed for every device except those whose error class is NODEV,
                // and this happens for each device, not just the first one in its group.
                if (errClass != (int)DefineEx.DllErrClassType.ERR_CLASS_NODEV)
                {
                    this.DeviceInfoToDevSettingData(info);
                }

                // The grouping key joins the model name, the text UX for UX devices, and the
                // version. For example, model ABC, UX, version 1.00 gives the key ABCUX1.00, while
                // the same model and version without UX gives the key ABC1.00.
                string modelVer = info.ModelName;
                if (info.IsUxFlg)
                {
                    modelVer += "UX";
                }
                modelVer += info.Version;
                if (!wfmData.ContainsKey(modelVer))
                {
                    // The group's row copies the first device's fields and takes its state and
                    // message from that first device alone; later devices in the group only raise
                    // Quantity.
                    TargetDeviceInfo devInfo = new TargetDeviceInfo();
                    devInfo.CheckBox = info.CheckBox;
                    devInfo.ModelName = info.ModelName;
                    devInfo.Version = info.Version;
                    devInfo.AfterVersion = info.AfterVersion;
                    devInfo.FirmwarePath1 = info.FirmwarePath1;
                    devInfo.Quantity = 1;
                    devInfo.Id = id;

                    // A NODEV class comes first, before the detail is looked at. TYPE_OK and
                    // NeedsUpdate both count as Connected, and any other detail becomes Err.
                    if (errClass == (int)DefineEx.DllErrClassType.ERR_CLASS_NODEV)
                    {
                        devInfo.State = (int)NetworkDevice.NetworkDeviceConnectionState.Err;
                        devInfo.Message = WordCtrl.GetWord(13160014);
                    }
                    else if (errDetail == (int)DefineEx.DllErrDetailType.TYPE_OK)
                    {
                        devInfo.State = (int)NetworkDevice.NetworkDeviceConnectionState.Connected;
                        devInfo.Message = string.Empty;
                    }
                    else if (errDetail == (int)DefineEx.DllErrDetailType.ERR_PORT_CLOSE)
                    {
                        devInfo.State = (int)NetworkDevice.NetworkDeviceConnectionState.Err;
                        devInfo.Message = WordCtrl.GetWord(13150009);
                    }
                    else if (errDetail == (int)DefineEx.DllErrDetailType.NeedsUpdate)
                    {
                        devInfo.State = (int)NetworkDevice.NetworkDeviceConnectionState.Connected;
                        devInfo.Message = WordCtrl.GetWord(13160021);
                    }
                    else
                    {
                        devInfo.State = (int)NetworkDevice.NetworkDeviceConnectionState.Err;
                        devInfo.Message = WordCtrl.GetWord(11150022);
                    }
                    wfmData.Add(modelVer, devInfo);
                    id++;
                }
                else
                {
                    wfmData[modelVer].Quantity++;
                }
            }
            // ファームアップ対象ソート
            List<TargetDeviceInfo> orderdWfmData = new List<TargetDeviceInfo>();
            // Sorts the groups into three bands: checked groups first, then unchecked Connected
            // groups, then all the rest. Each band keeps the order in which wfmData.Values gives
            // the groups.
            int targetIndex = 0;
            int nonTargetIndex = 0;
            foreach (TargetDeviceInfo devInfo in wfmData.Values)
            {
                if (devInfo.CheckBox)
                {
                    // Inserting at targetIndex puts a checked group after the checked ones before
                    // it. For example, A checked, B connected, C error and D checked give [A],
                    // then [A,B], then [A,B,C], and D is inserted at index 1 to give [A,D,B,C].
                    if (targetIndex == orderdWfmData.Count)
                    {
                        orderdWfmData.Add(devInfo);
                    }
                    else
                    {
                        orderdWfmData.Insert(targetIndex, devInfo);
                    }
                    targetIndex++;
                }
                else if (devInfo.State == (int)NetworkDevice.NetworkDeviceConnectionState.Connected)
                {
                    // The connected band starts after all the checked groups, so its next slot is
                    // targetIndex + nonTargetIndex.
                    int checkConnectedPos = targetIndex + nonTargetIndex;
                    if (checkConnectedPos == orderdWfmData.Count)
                    {
                        orderdWfmData.Add(devInfo);
                    }
                    else
                    {
                        orderdWfmData.Insert(checkConnectedPos, devInfo);
                    }
                    nonTargetIndex++;
                }
                else
                {
                    orderdWfmData.Add(devInfo);
                }
            }
            DGDataManager dgManager = new DGDataManager(false);
            // MakeDgData turns the ordered groups into grid items and adds them to itemData before
            // the title entries are appended.
            dgManager.MakeDgData(WFMCorumnID, orderdWfmData, ref itemData);

            //処理結果一覧タイトル
            chgData = new ViewItemData();
            chgData.ItemID = (int)ItemName.OUCFirmConfirm_tb_DGTitle;
            // The title is passed as a word ID, not as text.
            chgData.Value = 13160004; //ファームアップ対象
            itemData.Add(chgData);

            //圧縮Icon
            IconItemData modeIcon = new IconItemData("FirmExsists", null);
            // The icon is taken from an IconItemData built for the FirmExsists key.
            chgData = new ViewItemData();
            chgData.ItemID = (int)ItemName.OUCFirmConfirm_Img_DGTitleSrc;
            chgData.Value = modeIcon.Icon;
            itemData.Add(chgData);

            //アラート情報
            chgData = new ViewItemData();
            chgData.ItemID = (int)ItemName.OUCFirmConfirm_tb_WarnInfo;
            chgData.Value = 13160019;
            itemData.Add(chgData);

            //テーマ
            chgData = new ViewItemData();
            chgData.ItemID = (int)ItemName.OUCFirmConfirm_chkThemeLorD;
            chgData.Value = ThemeLorD;
            itemData.Add(chgData);

            return itemData;
        }

        //（10）[画面情報登録] ダウンロードビュー用に修正
        public List<ViewItemData> GetItemData_FirmConfirmViewForDownload(List<TargetDeviceInfo> devInfos)
        {
            // Unlike the confirm view, the devices are passed to the grid one row each, with no
            // grouping or sorting.
            List<ViewItemData> itemData = new List<ViewItemData>();
            ViewItemData chgData;

            //詳細情報 非表示ようカラム
            List<int> WFMCorumnID = new List<int>();
            WFMCorumnID.Add((int)Define.DataGridColumnID.VersionAfter);
            WFMCorumnID.Add((int)Define.DataGridColumnID.Mac);
            WFMCorumnID.Add((int)Define.DataGridColumnID.Process);
            WFMCorumnID.Add((int)Define.DataGridColumnID.Result);
            WFMCorumnID.Add((int)Define.DataGridColumnID.Detail);
            WFMCorumnID.Add((int)Define.DataGridColumnID.DecodeLog);

            DGDataManager dgManager = new DGDataManager(false);
            dgManager.MakeDgData(WFMCorumnID, devInfos, ref itemData);

            //処理結果一覧タイトル
            chgData = new ViewItemData();
            chgData.ItemID = (int)ItemName.OUCFirmConfirm_tb_DGTitle;
            chgData.Value = 13160009; //ダウンロードファーム一覧
            itemData.Add(chgData);

            //圧縮Icon
            IconItemData modeIcon = new IconItemData("FirmDownload", null);
            chgData = new ViewItemData();
            chgData.ItemID = (int)ItemName.OUCFirmConfirm_Img_DGTitleSrc;
            chgData.Value = modeIcon.Icon;
            itemData.Add(chgData);

            //アラート情報
            chgData = new ViewItemData();
            chgData.ItemID = (int)ItemName.OUCFirmConfirm_tb_WarnInfo;
            chgData.Value = 13160018; // ファームアップ対象外のカメラに対してもダウンロードを行う場合は選択してください
            itemData.Add(chgData);

            // 2016.01
            bool nonFirm = false;
            // Stops at the first device whose state is NonFirmClass; the flag is then sent to the
            // view as canDownloadForFirmUp.
            foreach (TargetDeviceInfo devInfo in devInfos)
            {
                if (devInfo.State == (int)NetworkDevice.NetworkDeviceConnectionState.NonFirmClass)
                {
                    nonFirm = true;
                    break;
                }
            }

            chgData = new ViewItemData();
            chgData.ItemID = (int)ItemName.canDownloadForFirmUp;
            chgData.Value = nonFirm;
            itemData.Add(chgData);

            return itemData;
        }

        //（11）[一覧情報設定] ファームアップ確認
        public List<ViewItemData> GetDeviceListDataFirmVersionUp(List<TargetDeviceInfo> devInfos)
        {

            //詳細情報 非表示ようカラム
            List<int> disableCorumnID = new List<int>();
            // This list is the set of column IDs passed to MakeDgData, built in the order shown.
            disableCorumnID.Add((int)Define.DataGridColumnID.BeforeVersion);
            disableCorumnID.Add((int)Define.DataGridColumnID.Camera);
            disableCorumnID.Add((int)Define.DataGridColumnID.Version);
            // The Port column ID is added only when IsPortCheck is true.
            if (IsPortCheck)
            {
                disableCorumnID.Add((int)Define.DataGridColumnID.Port);
            }

            disableCorumnID.Add((int)Define.DataGridColumnID.VersionAfter);
            disableCorumnID.Add((int)Define.DataGridColumnID.SerialNo);

            //------------------------------
            //2016.12 EZファーム対応
            disableCorumnID.Add((int)Define.DataGridColumnID.FileName);

            disableCorumnID.Add((int)Define.DataGridColumnID.Process);
            disableCorumnID.Add((int)Define.DataGridColumnID.Result);

            disableCorumnID.Add((int)Define.DataGridColumnID.EZUpResult);
            disableCorumnID.Add((int)Define.DataGridColumnID.ShippingConfirmResult);
            disableCorumnID.Add((int)Define.DataGridColumnID.VersionRegistrationResult);

            //------------------------------

            disableCorumnID.Add((int)Define.DataGridColumnID.Message);


            List<ViewItemData> itemData = new List<ViewItemData>();
            DGDataManager dgManager = new DGDataManager(false);

            dgManager.MakeDgData(disableCorumnID, devInfos, ref itemData);

            // The selected item is sent as null after the grid data, so the view starts with no
            // row selected.
            ViewItemData chgData = new ViewItemData();
            chgData.ItemID = (int)ItemName.OUCProcess_DG_SelectedItem;
            chgData.Value = null;
            itemData.Add(chgData);
            return itemData;
        }
        //（12）[一覧情報設定] ファームダウンロード
        public List<ViewItemData> GetDeviceListFirmDownload(List<TargetDeviceInfo> devInfos)
        {
            // After the grid data is built, the method adjusts column widths and resets every row
            // to a stopped state before the download view shows it.
            List<ViewItemData> itemData = new List<ViewItemData>();

            //詳細情報 非表示ようカラム
            List<int> disableCorumnID = new List<int>();
            disableCorumnID.Add((int)Define.DataGridColumnID.BeforeVersion);
            disableCorumnID.Add((int)Define.DataGridColumnID.Camera);
            disableCorumnID.Add((int)Define.DataGridColumnID.Quantity);
            disableCorumnID.Add((int)Define.DataGridColumnID.VersionRegistrationResult);
            disableCorumnID.Add((int)Define.DataGridColumnID.Message);

            DGDataManager dgManager = new DGDataManager(false);
            dgManager.MakeDgData(disableCorumnID, devInfos, ref itemData);

            // Relies on MakeDgData storing a List of DataGridCustomColumnData under the detail ID
            // and a DataTable under the process ID, because the casts below take those types for
            // granted.
            foreach (ViewItemData item in itemData)
            {
                switch (item.ItemID)
                {
                    //DetailViewの設定
                    case (int)ItemName.OUCProcess_DG_Detail:
                        foreach (DataGridCustomColumnData data in (List<DataGridCustomColumnData>)item.Value)
                        {
                            if (data.ColumnName == Define.DataGridColumnName.FileName)
                            {
                                // Base widths are multiplied by the screen scaling ratio; for
                                // example, with a ratio of 1.5 the FileName column becomes 330 and
                                // the ProgressBar column becomes 525.
                                data.ColWidth = 220 * AcWpfUtility.CalculationWidthScalingRatio();
                            }
                            else if (data.ColumnName == Define.DataGridColumnName.ProgressBar)
                            {
                                data.ColWidth = 350 * AcWpfUtility.CalculationWidthScalingRatio();
                            }
                            else if (data.ColumnName == Define.DataGridColumnName.Message)
                            {
                                data.ColWidth = 220 * AcWpfUtility.CalculationWidthScalingRatio();
                            }
                        }
                        break;
                    //DataGridViewの設定
                    case (int)ItemName.OUCProcess_DG_Process:
                        foreach (DataRow row in ((DataTable)item.Value).Rows)
                        {
                            // Every row starts with the Stop process status and the same message
                            // word, whatever state the grid data held before.
                            row[Define.DataGridColumnName.Process] = (int)NetworkDevice.ProcessStatus.Stop;
                            row[Define.DataGridColumnName.Message] = WordCtrl.GetWord(11150032);
                        }
                        break;

                }
            }
            return itemData;
        }

        #endregion

        #region FirmVerUpExecuteView

        //（5）作成 ファームアップ[念のためにもう一度入力項目チェック](FileUploadModelへ情報設定)[対象機器情報取得] 
        public FirmVerupModel MakeFirmVerupModel(List<TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc, int parallelCntLimit = 0)
        {
            // Writes its log to the same dated WorkLog folder that MakeFileUploadModel uses.
            string logpath = Path.Combine(OptionData.OutputDirPath, "WorkLog", DateTime.Now.ToString("yyyyMMdd"));
            FirmVerupModel mdl = new FirmVerupModel();

            // A limit of zero or less, including the default of 0, means the ParallelCnt option is
            // used instead.
            if (parallelCntLimit <= 0)
            {
                parallelCntLimit = this._optionData.ParallelCnt;
            }

            mdl.InitializeBasic(devList, parallelCntLimit, cancelTokenSrc);
            mdl.InitializeFirmVerup(logpath, this._optionData.PingCheck, this._optionData.FirmUpWithLog, ConvertIp.ToString(this._itemValue.MyIPAddr));

            // The timeouts are set on DeviceCtrl from the item values, after the model is
            // initialized and before it is returned.
            DeviceCtrl.TimeoutSendVersionUpFile = this._itemValue.TimeoutSendVersionUpFile;
            DeviceCtrl.TimeoutGetSetdata = this._itemValue.TimeoutGetSetdata;
            DeviceCtrl.TimeoutSetup_verup = this._itemValue.TimeoutSetup_verup;

            return mdl;
        }

        /// <summary>ファームアップ対象選定
        /// 2016.12 EConZAirの場合はExeFw.binがいる場合と、いない場合がある。
        /// このいる場合を、メッセージなどが出すのでファームアップ対象から除く。
        /// </summary> 
        public List<TargetDeviceInfo> FilterTargetFirmUpDevList(List<TargetDeviceInfo> devInfos)
        {
            // Only devices that pass every check below are kept; the input list itself is not
            // changed.
            List<TargetDeviceInfo> selDevList = new List<TargetDeviceInfo>();

            foreach (TargetDeviceInfo devInfo in devInfos)
            {
                // カメラの場合 
                if (devInfo.DevType == (int)NetworkDevice.DeviceTypeCode.Camera)
                {
                    // A camera is skipped if its model is a BB camera, if IsModelUniphierS returns
                    // 0 for it, or if it is a ValueCam.
                    if (DeviceInfoBasic.IsModelCameraBB((ModelCamera)devInfo.ModelNo) ||
                        0 == DeviceInfoBasic.IsModelUniphierS((ModelCamera)devInfo.ModelNo))
                    {
                        continue;
                    }
                    if (DeviceInfoBasic.IsModelCameraValueCam(
                        (SystemAdmin.ModelCamera)devInfo.ModelNo))
                    {
                        continue;
                    }
                }
                else if (devInfo.DevType == (int)NetworkDevice.DeviceTypeCode.Recorder)
                {
                    // 2020.12.23 現状レコーダーでは更新チェックボックスは操作不可であることから、更新失敗が発生しない。
                    continue;
                }

                // Cameras that pass the checks are kept, and so is any device that is neither a
                // camera nor a recorder.
                selDevList.Add(devInfo);
            }
            return selDevList;
        }

        #endregion
    }
}
