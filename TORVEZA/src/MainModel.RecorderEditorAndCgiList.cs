/*
 * Holds the part of the main model behind the recorder screens: the property-editor launcher, the
 * binary-to-text converter, the reporting cover settings and sending a CGI list to devices.
 * LoadEditorRecInfo fills the model and version combo data and a table of editor arguments keyed
 * by a running sequence number. MakePropEditorParam reads that table through the chosen version ID
 * and builds an argument array, which LaunchPropEditorExe turns into a command line. The report
 * and CGI methods move item-ID/value pairs between the view and stored settings. They then build
 * worker models that share the device dictionary, parallel count and cancel token. Several of
 * these methods set _explorerOpenPath to the folder where their output lands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    using Target = AcCommon.TargetDeviceInfo;
    using ShareInstance = AcCommon.SharedInstance;

    public partial class MainModel
    {
        #region ﾚｺｰﾀﾞｰ操作関連
        /// <summary>
        /// レコーダエディタ表示に必要なデータを取得
        /// </summary>
        private void LoadEditorRecInfo()
        {
            // Version data for every model comes from the XML under the shared data path; it is
            // loaded first because the version loop below reads its DataList.
            EditRecInfoXmlDataClass setEditorRecData = new EditRecInfoXmlDataClass();
            setEditorRecData.Load(ShareInstance.DataPath);
            // Both combo lists are replaced, not appended to, so calling this again does not
            // duplicate entries; for a destination not handled by the switch they stay empty.
            _itemValue.RecModelCmbList = new List<ComboItemInfo>();
            _itemValue.RecConvertCmbList = new List<ComboItemInfo>();
            // Set only for JPP/JPD without the CH flag, where it later hides older BR20 versions.
            bool excludeRecDevice = false;
            switch (ShareInstance.CountryDestinationType)
            {
                case CountryDestinationTypes.JPP:
                case CountryDestinationTypes.JPD:
                    // The CH variant of JPP/JPD gets a short list: four models to edit and two
                    // convert targets.
                    if (_itemValue.CountryIsCh)
                    {
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BUS_CH_COM400G, WordCtrl.GetWord(13115010)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SERIES0102, WordCtrl.GetWord(13115005)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.LEGACY, WordCtrl.GetWord(13115002)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.OTHER, WordCtrl.GetWord(13115001)));

                        // The convert list never includes LEGACY or OTHER in any branch, since
                        // only the listed models have a code in ChangeBinConvertRecID.
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BUS_CH_COM400G, WordCtrl.GetWord(13115010)));
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SERIES0102, WordCtrl.GetWord(13115005)));
                    }
                    else
                    {
                        // Outside CH, fifteen models are offered for editing and thirteen for
                        // conversion, and no UX subset models appear.
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO_UWD, WordCtrl.GetWord(13115026)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO, WordCtrl.GetWord(13115025)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SAMU_KIDS_ENDO, WordCtrl.GetWord(13115024)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SAMU_KIDS_ENDO_UWD, WordCtrl.GetWord(13115023)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO_UWD_SUBSET, WordCtrl.GetWord(13115029)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO_SUBSET, WordCtrl.GetWord(13115028)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SAMU_KIDS_ENDO_SUBSET, WordCtrl.GetWord(13115027)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BUS_CH_COM400G, WordCtrl.GetWord(13115010)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.PDR_REC_COM600, WordCtrl.GetWord(13115012)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.PRJ_REC_COM400, WordCtrl.GetWord(13115011)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BR20_REC_COM620, WordCtrl.GetWord(13115013)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BUS_CH_COM300G, WordCtrl.GetWord(13115008)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SERIES0102, WordCtrl.GetWord(13115005)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.LEGACY, WordCtrl.GetWord(13115002)));
                        _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.OTHER, WordCtrl.GetWord(13115001)));

                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO_UWD, WordCtrl.GetWord(13115026)));
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO, WordCtrl.GetWord(13115025)));
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SAMU_KIDS_ENDO, WordCtrl.GetWord(13115024)));
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SAMU_KIDS_ENDO_UWD, WordCtrl.GetWord(13115023)));
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO_UWD_SUBSET, WordCtrl.GetWord(13115029)));
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO_SUBSET, WordCtrl.GetWord(13115028)));
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SAMU_KIDS_ENDO_SUBSET, WordCtrl.GetWord(13115027)));
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BUS_CH_COM400G, WordCtrl.GetWord(13115010)));
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.PDR_REC_COM600, WordCtrl.GetWord(13115012)));
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.PRJ_REC_COM400, WordCtrl.GetWord(13115011)));
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BR20_REC_COM620, WordCtrl.GetWord(13115013)));
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BUS_CH_COM300G, WordCtrl.GetWord(13115008)));
                        _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SERIES0102, WordCtrl.GetWord(13115005)));
                        excludeRecDevice = true;
                    }
                    break;

                // JPM is the only destination that offers the PRJ and BR20 UX subsets and the ALH
                // model: eighteen edit entries and sixteen convert entries.
                case CountryDestinationTypes.JPM:
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO_UWD, WordCtrl.GetWord(13115026)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO, WordCtrl.GetWord(13115025)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SAMU_KIDS_ENDO, WordCtrl.GetWord(13115024)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SAMU_KIDS_ENDO_UWD, WordCtrl.GetWord(13115023)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO_UWD_SUBSET, WordCtrl.GetWord(13115029)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO_SUBSET, WordCtrl.GetWord(13115028)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SAMU_KIDS_ENDO_SUBSET, WordCtrl.GetWord(13115027)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BUS_CH_COM400G, WordCtrl.GetWord(13115010)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.PDR_REC_COM600, WordCtrl.GetWord(13115012)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.PRJ_REC_COM400, WordCtrl.GetWord(13115011)));
                    // The UX subset reuses the base model's label with "UX" appended, so the two
                    // share one word entry.
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.PRJ_REC_COM400_SUBSET, WordCtrl.GetWord(13115011) + "UX"));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BR20_REC_COM620, WordCtrl.GetWord(13115013)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BR20_REC_COM620_SUBSET, WordCtrl.GetWord(13115013) + "UX"));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BUS_CH_COM300G, WordCtrl.GetWord(13115008)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.ALH_REC_COM800, WordCtrl.GetWord(13115007)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SERIES0102, WordCtrl.GetWord(13115005)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.LEGACY, WordCtrl.GetWord(13115002)));
                    _itemValue.RecModelCmbList.Add(new ComboItemInfo((int)Define.ModelCode.OTHER, WordCtrl.GetWord(13115001)));

                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO_UWD, WordCtrl.GetWord(13115026)));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO, WordCtrl.GetWord(13115025)));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SAMU_KIDS_ENDO, WordCtrl.GetWord(13115024)));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SAMU_KIDS_ENDO_UWD, WordCtrl.GetWord(13115023)));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO_UWD_SUBSET, WordCtrl.GetWord(13115029)));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.KIDS_ENDO_SUBSET, WordCtrl.GetWord(13115028)));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SAMU_KIDS_ENDO_SUBSET, WordCtrl.GetWord(13115027)));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BUS_CH_COM400G, WordCtrl.GetWord(13115010)));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.PDR_REC_COM600, WordCtrl.GetWord(13115012)));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.PRJ_REC_COM400, WordCtrl.GetWord(13115011)));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.PRJ_REC_COM400_SUBSET, WordCtrl.GetWord(13115011) + "UX"));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BR20_REC_COM620, WordCtrl.GetWord(13115013)));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BR20_REC_COM620_SUBSET, WordCtrl.GetWord(13115013) + "UX"));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.BUS_CH_COM300G, WordCtrl.GetWord(13115008)));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.ALH_REC_COM800, WordCtrl.GetWord(13115007)));
                    _itemValue.RecConvertCmbList.Add(new ComboItemInfo((int)Define.ModelCode.SERIES0102, WordCtrl.GetWord(13115005)));
                    break;

                default:
                    break;
            }

            //プロパティエディタのバージョン番号
            _itemValue.RecVerCmbDic = new Dictionary<int, List<ComboItemInfo>>();
            // Both dictionaries are rebuilt on each load; the version IDs stored in them are only
            // valid until the next load.
            _itemValue.PropEditerArgDic = new Dictionary<int, string[]>();
            // Every defined model code gets an empty list up front, so a model with no XML entries
            // still has a key and shows an empty version combo.
            foreach (int enumValue in Enum.GetValues(typeof(Define.ModelCode)))
            {
                List<ComboItemInfo> cmbInfo = new List<ComboItemInfo>();
                _itemValue.RecVerCmbDic.Add(enumValue, cmbInfo);
            }
            // One counter runs across all models, so a version ID is unique in the whole table,
            // not per model. For example, kept entries A(model X), B(model Y) and C(model X) get
            // 0, 1 and 2, and X's combo shows IDs 0 and 2.
            int seqVal = 0;
            foreach (EditRecInfoXmlOneData data in setEditorRecData.DataList)
            {
                //未定義の機種はスキップ
                if (_itemValue.RecVerCmbDic.ContainsKey(data.Model) == false) {
                    // Models in the XML that are not ModelCode values are dropped without using up
                    // a sequence number.
                    continue;
                }
                //バージョンの登録
                if (data.Model == (int)Define.ModelCode.BR20_REC_COM620)
                {
                    // Only the BR20 model is filtered, and only when excludeRecDevice was set
                    // above.
                    if (excludeRecDevice)
                    {
                        //CH以外で440未満を表示対象外
                        string buff = data.ArgVer.Substring(data.ArgVer.Length - 3);
                        int version = 0;
                        if (Int32.TryParse(buff, out version) == false || (version >= 440)==false)
                        {
                            continue;
                        }
                    }
                }

                // The combo item's ID is the sequence number, which MakePropEditorParam later uses
                // as the key into PropEditerArgDic.
                _itemValue.RecVerCmbDic[data.Model].Add(new ComboItemInfo(seqVal, data.DispVer));
                // Index 0 goes to the editor as its version argument, and index 1 is used to build
                // the table file name.
                string[] arg = { data.ArgVer, data.BinVer };
                _itemValue.PropEditerArgDic.Add(seqVal, arg);

                // The counter advances only after both dictionaries get the entry, which keeps the
                // combo ID and the argument key in step.
                seqVal++;
            }
        }

        /// <summary>
        /// プロパティエディタ起動に必要なパラメータ編集
        /// </summary>
        /// <returns></returns>
        public object[] MakePropEditorParam()
        {
            // The editor executable is looked for beside the running assembly, not in the data
            // path.
            string strPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "PropEditor.exe");
            // EditorVerId must be a sequence number from the last LoadEditorRecInfo; any other
            // value makes the dictionary lookup throw.
            string[] arg = _itemValue.PropEditerArgDic[_itemValue.EditorVerId];

            int iThemeColorKind = 0;
            // The theme setting is turned into the editor's own numbering: 1 becomes "2", and any
            // other value becomes "1".
            if (_optionData.ThemeColor == 1)
            {
                iThemeColorKind = 2;
            }
            else
            {
                iThemeColorKind = 1;
            }

            // The slot order is the contract with LaunchPropEditorExe: 0 is the exe path and slots
            // 1 to 8 become the command-line arguments in that order.
            object[] retVal = new object[9];

            //プロパティエディタ起動パラメータ
            retVal[0] = strPath;
            retVal[1] = ShareInstance.EnableLog.ToString();
            retVal[2] = GetLanguage();
            retVal[3] = GetCountryDestination();
            // LaunchPropEditorExe hides this slot with asterisks before the command line is
            // logged.
            retVal[4] = "<PROP_EDITOR_ACCESS_KEY>";
            retVal[5] = arg[0];
            // This argument comes back already wrapped in double quotes, so a data path with
            // spaces stays one argument.
            retVal[6] = GetLatestBinFilePath(arg[1]);
            retVal[8] = iThemeColorKind.ToString();

            //引数7はUX機種の場合のみ"True"にする。
            retVal[7] = "False";

            // The UX flag depends on the selected recorder model, not on the version, so
            // EditorRecId must match the model whose version was picked.
            if (_itemValue.EditorRecId == (int)Define.ModelCode.PRJ_REC_COM400_SUBSET
                || _itemValue.EditorRecId == (int)Define.ModelCode.BR20_REC_COM620_SUBSET)
            {
                retVal[7] = "True";
            }

            return retVal;
        }

        /// <summary>
        /// 言語設定の文字列
        /// </summary>
        /// <returns></returns>

        private string GetLanguage()
        {
            // Languages not listed fall back to "en", both through this initial value and through
            // the default case.
            string strLanguage = "en";
            switch (ShareInstance.Language)
            {
                case AcCommon.WordingCtrl.LanguageType.JAPANESE:
                    strLanguage = "ja";
                    break;

                case AcCommon.WordingCtrl.LanguageType.ENGLISH:
                    strLanguage = "en";
                    break;

                case AcCommon.WordingCtrl.LanguageType.FRENCH:
                    strLanguage = "fr";
                    break;

                case AcCommon.WordingCtrl.LanguageType.ITALY:
                    strLanguage = "it";
                    break;

                case AcCommon.WordingCtrl.LanguageType.GERMAN:
                    strLanguage = "de";
                    break;

                case AcCommon.WordingCtrl.LanguageType.SPANISH:
                    strLanguage = "es";
                    break;

                case AcCommon.WordingCtrl.LanguageType.RUSSIAN:
                    strLanguage = "ru";
                    break;

                case AcCommon.WordingCtrl.LanguageType.S_CHINESE:
                    strLanguage = "zh";
                    break;

                case AcCommon.WordingCtrl.LanguageType.THAI:
                    strLanguage = "th";
                    break;

                case AcCommon.WordingCtrl.LanguageType.VIETNAM:
                    strLanguage = "vi";
                    break;

                default:
                    strLanguage = "en";
                    break;
            }

            return strLanguage;
        }

        /// <summary>
        /// 仕向地設定の文字列
        /// </summary>
        /// <returns></returns>
        private string GetCountryDestination()
        {
            string strCountryDestination = ShareInstance.CountryDestinationType.ToString();
            // JPD with the CH flag is reported to the editor as "CH", which matches the CH file
            // prefix in GetLatestBinFilePath; every other case passes the enum name unchanged.
            if (ShareInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.JPD && _itemValue.CountryIsCh)
            {
                strCountryDestination = nameof(AcCommon.SystemAdmin.CountryDestinationTypes.CH);
            }
            return strCountryDestination;
        }

        /// <summary>
        /// 最新バイナリファイルのパスを取得
        /// </summary>
        /// <param name="binVer"></param>
        private string GetLatestBinFilePath(string binVer)
        {
            // The template takes a destination prefix and the binary version; for example JPM with
            // binVer "100" gives "J_100.ofd".
            string tableResource = "{0}_{1}.ofd";
            switch (ShareInstance.CountryDestinationType)
            {
                case AcCommon.SystemAdmin.CountryDestinationTypes.JPM:
                    tableResource = string.Format(tableResource, "J", binVer);
                    break;

                case AcCommon.SystemAdmin.CountryDestinationTypes.JPP:
                    tableResource = string.Format(tableResource, "P", binVer);
                    break;

                case AcCommon.SystemAdmin.CountryDestinationTypes.JPD:
                    tableResource = string.Format(tableResource, "G", binVer);
                    break;

                case AcCommon.SystemAdmin.CountryDestinationTypes.CH:
                    tableResource = string.Format(tableResource, "CH", binVer);
                    break;

                default:
                    break;
            }

            // The file name is joined to the shared data path and wrapped in quotes, so the result
            // is ready to place on a command line.
            return string.Format("\"{0}\"", System.IO.Path.Combine(ShareInstance.DataPath, tableResource));
        }

        /// <summary>
        /// プロパティエディタの起動
        /// </summary>
        public void LaunchPropEditorExe(object parm)
        {
            // parm must be the nine-slot array from MakePropEditorParam; it arrives as object so
            // the call can be handed to a thread or command as one parameter.
            object[] list = (object[])parm;
            string path = (string)list[0];

            var strBudil = new StringBuilder();
            // Slots 1 to 8 are joined with single spaces and no added quoting, so only slot 6,
            // quoted by GetLatestBinFilePath, may contain spaces.
            strBudil.Append((string)list[1]);
            strBudil.Append(" ");
            strBudil.Append((string)list[2]);
            strBudil.Append(" ");
            strBudil.Append((string)list[3]);
            strBudil.Append(" ");
            strBudil.Append((string)list[4]);
            strBudil.Append(" ");
            strBudil.Append((string)list[5]);
            strBudil.Append(" ");
            strBudil.Append((string)list[6]);
            strBudil.Append(" ");
            strBudil.Append((string)list[7]);
            strBudil.Append(" ");
            strBudil.Append((string)list[8]);

            string logArgs = strBudil.ToString();
            // Slot 4 is masked in the logged copy only; the process still gets the real command
            // line built above.
            if (!string.IsNullOrEmpty((string)list[4]))
            {
                logArgs = logArgs.Replace((string)list[4], "********");
            }

            ShareInstance.AppLog.Write(AppLogCtrl.LogLevel.INFO, "", "", "レコーダーの設定", MethodBase.GetCurrentMethod().Name, path, logArgs, "");

            // Process.Start is given the exe path and arguments directly, so no shell runs the
            // string.
            var process = System.Diagnostics.Process.Start(path, strBudil.ToString());
            // The call blocks until the editor exits, so it must run off the UI thread if the
            // console is to stay responsive.
            process.WaitForExit();
            process.Refresh();
            process.Close();
        }
        #endregion

        #region バイナリ変換関連
        /// <summary>
        /// バイナリ変換テキスト実行
        /// </summary>
        /// <param name="message"></param> 
        public int RunBinaryConvert(ref string message)
        {
            // The source file, the model name and the language are logged before the conversion
            // runs.
            ShareInstance.AppLog.Write(AppLogCtrl.LogLevel.INFO, "", "", "レコーダーの設定", MethodBase.GetCurrentMethod().Name, _itemValue.BinTxtSaveLocation, ((Define.ModelCode)_itemValue.ConvertRecId).ToString(), ((AcCommon.WordingCtrl.LanguageType)_itemValue.LanguageId).ToString());
            // 変換モジュール
            AcForms.BinaryConvert bc = new AcForms.BinaryConvert();

            // Output is written beside the source binary text file, and that folder is remembered
            // for the explorer button.
            string outputPath = System.IO.Path.GetDirectoryName(_itemValue.BinTxtSaveLocation);
            _explorerOpenPath = outputPath;// エクスプローラ起動時の表示フォルダ

            //変換コード取得
            bc.BinaryConvertText(_itemValue.BinTxtSaveLocation, // バイナリ
                                     outputPath,                                         // 出力場所
                                     ChangeBinConvertRecID(_itemValue.ConvertRecId),     // 機種
                                     _itemValue.LanguageId);                             // 言語
            //実行結果
            message = bc.BinaryConvertResult();

            // 結果値
            int result = bc.ResultMessage;
            // A nonzero result is a failure, so the explorer path is cleared and no folder is
            // offered to open.
            if (result != 0)
            {
                _explorerOpenPath = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// 機種の再設定
        /// </summary>
        /// <param name="recId">機種ID</param>
        /// <returns></returns>
        private int ChangeBinConvertRecID(int recId)
        {
            // Codes not handled below, including every model outside the convert lists, return -1.
            int convertRecId = -1;
            switch (recId)
            {
                case (int)Define.ModelCode.SERIES0102:
                    convertRecId = 1;
                    break;

                case (int)Define.ModelCode.OTHER:
                    convertRecId = 2;
                    break;

                case (int)Define.ModelCode.LEGACY:
                    convertRecId = 3;
                    break;

                case (int)Define.ModelCode.BUS_CH_COM300G:
                    convertRecId = 4;
                    break;

                case (int)Define.ModelCode.ALH_REC_COM800:
                    convertRecId = 5;
                    break;

                case (int)Define.ModelCode.BUS_CH_COM400G:
                    convertRecId = 6;
                    break;

                case (int)Define.ModelCode.PRJ_REC_COM400:
                    convertRecId = 7;
                    break;

                case (int)Define.ModelCode.PDR_REC_COM600:
                    convertRecId = 8;
                    break;

                case (int)Define.ModelCode.BR20_REC_COM620:
                    convertRecId = 9;
                    break;

                // The PRJ and BR20 UX subsets convert with the same code as their base models (7
                // and 9). The KIDS/ENDO subsets use their own codes, 17 to 19.
                case (int)Define.ModelCode.PRJ_REC_COM400_SUBSET:
                    convertRecId = 7;
                    break;

                case (int)Define.ModelCode.BR20_REC_COM620_SUBSET:
                    convertRecId = 9;
                    break;

                case (int)Define.ModelCode.SAMU_KIDS_ENDO_UWD:
                    convertRecId = 10;
                    break;

                case (int)Define.ModelCode.SAMU_KIDS_ENDO:
                    convertRecId = 11;
                    break;

                case (int)Define.ModelCode.KIDS_ENDO:
                    convertRecId = 12;
                    break;

                case (int)Define.ModelCode.KIDS_ENDO_UWD:
                    convertRecId = 13;
                    break;

                case (int)Define.ModelCode.SAMU_KIDS_ENDO_SUBSET:
                    convertRecId = 17;
                    break;

                case (int)Define.ModelCode.KIDS_ENDO_SUBSET:
                    convertRecId = 18;
                    break;

                case (int)Define.ModelCode.KIDS_ENDO_UWD_SUBSET:
                    convertRecId = 19;
                    break;
            }

            return convertRecId;
        }
        #endregion

        #region レポートティング項目設定関連
        /// <summary>
        /// レポートティング項目設定情報の保存
        /// </summary>
        /// <param name="itemDataList">レポジトリング項目設定表示に使用している情報群</param>
        public void SetSaveReportSetting(List<ViewItemData> itemDataList)
        {
            // Each view item is routed by its ID to one report field; unknown IDs are ignored, and
            // the casts expect int for 10180 and 10186 and string for the others.
            foreach (ViewItemData item in itemDataList)
            {
                switch (item.ItemID)
                {
                    case 10180:
                        _reportSettingData.DayDisp = (int)item.Value;
                        break;

                    case 10186:
                        _reportSettingData.StringLenLimit = (int)item.Value;
                        break;

                    case 10181:
                        _reportSettingData.Recipient = (string)item.Value;
                        break;

                    case 10182:
                        _reportSettingData.ReportTitle = (string)item.Value;
                        break;

                    case 10183:
                        _reportSettingData.SiteName = (string)item.Value;
                        break;

                    case 10184:
                        _reportSettingData.Installer = (string)item.Value;
                        break;

                    case 10185:
                        _reportSettingData.Approval = (string)item.Value;
                        break;

                    default:
                        break;
                }
            }
            // The file is saved once, after all items are applied, to the user's app-data folder,
            // which is where LoadReportSetting looks first.
            _reportSettingData.Save(AcCommon.SharedInstance.AppDataPath);
        }

        /// <summary>
        /// レポートティング項目設定の各項目
        /// </summary>
        /// <returns></returns>
        public List<ViewItemData> GetItemData_ReportCoverView()
        {
            // The seven IDs match those read by SetSaveReportSetting, so a list from here can be
            // edited in the view and passed straight back.
            List<ViewItemData> retVal = new List<ViewItemData>();
            ViewItemData data = new ViewItemData();
            data.ItemID = 10180;
            data.Value = _reportSettingData.DayDisp;
            retVal.Add(data);

            data = new ViewItemData();
            data.ItemID = 10186;
            data.Value = _reportSettingData.StringLenLimit;
            retVal.Add(data);

            data = new ViewItemData();
            data.ItemID = 10181;
            data.Value = _reportSettingData.Recipient;
            retVal.Add(data);

            data = new ViewItemData();
            data.ItemID = 10182;
            data.Value = _reportSettingData.ReportTitle;
            retVal.Add(data);

            data = new ViewItemData();
            data.ItemID = 10183;
            data.Value = _reportSettingData.SiteName;
            retVal.Add(data);

            data = new ViewItemData();
            data.ItemID = 10184;
            data.Value = _reportSettingData.Installer;
            retVal.Add(data);

            data = new ViewItemData();
            data.ItemID = 10185;
            data.Value = _reportSettingData.Approval;
            retVal.Add(data);
            return retVal;
        }   
        
        /// <summary>
        /// レポートティンモデルと作成
        /// </summary>
        /// <param name="devList">通信対象ｷｰﾊﾞｲﾝﾄﾞ群</param>
        /// <param name="cancelTokenSrc">通信停止時のｷｬﾝｾﾙトークン</param>
        /// <param name="context">汎用スレッドプール経由で、プロセス(元のスレッド)にイベント通知するもの</param>
        /// <returns></returns>
        public ReportingModel MakeReportingModel(List<Target> devList, CancellationTokenSource cancelTokenSrc, SynchronizationContext context)
        {
            // Each report run gets a new folder named by local time to the second, for example
            // Report\20240101_093000 under the output directory; this method only builds the path.
            string reportPath = System.IO.Path.Combine(OptionData.OutputDirPath, "Report", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            // The explorer path is set before the model runs, so it points at the new report
            // folder even if the run fails.
            _explorerOpenPath = reportPath;
            var retval = new ReportingModel();
            // InitializeBasic is called before InitializeReportingModel, setting the devices, the
            // parallel count and the cancel source first.
            retval.InitializeBasic(devList,
                                   _optionData.ParallelCnt,
                                   cancelTokenSrc);
            retval.InitializeReportingModel(_optionData.PingCheck,// is_pingcheck
                                            DevDataDic,
                                            reportPath,
                                            _reportSettingData,
                                            _objItemWordCtrl,
                                            context);
            return retval;
        }
        #endregion

        #region Reporting項目設定関連
        /// <summary>
        /// レポートティング項目設定の読込み
        /// </summary>
        /// <returns></returns>
        public bool LoadReportSetting()
        {
            // An existing user copy in app data wins; otherwise the default from the data path is
            // loaded and saved to app data, so the next load finds the copy.
            if (_reportSettingData.IsExistFile(AcCommon.SharedInstance.AppDataPath))
            {
                _reportSettingData.Load(AcCommon.SharedInstance.AppDataPath);
            }
            else
            {
                _reportSettingData.Load(AcCommon.SharedInstance.DataPath);
                _reportSettingData.Save(AcCommon.SharedInstance.AppDataPath);
            }
            // The method returns true on both paths; a load or save failure does not turn into
            // false here.
            return true;
        }
        #endregion

        #region CGIリスト送信
        /// <summary>
        /// CGIリスト送信機能表示で使う情報群を取得
        /// </summary>
        /// <returns>項目群</returns>
        public List<ViewItemData> GetItemData_SendCgiListView()
        {
            List<ViewItemData> retVal = new List<ViewItemData>();

            ViewItemData data;
            string path = string.Empty;
            // An empty list path falls back to the sample file in the data path's Manual folder,
            // so the view always shows a path.
            if (_itemValue.CGIListPath.Length <= 0)
            {
                path = System.IO.Path.Combine(ShareInstance.DataPath, "Manual\\sample.txt");
            }
            else
            {
                path = _itemValue.CGIListPath;
            }

            string dir = string.Empty;
            if (_itemValue.SaveRespDir.Length <= 0)
            {
                dir = GetDeskTopToolDir();
            }
            else
            {
                dir = _itemValue.SaveRespDir;
            }

            //送信リストファイルパスの設定
            data = new ViewItemData();
            // These IDs match the ones SetItemData_SendCgiListView reads back.
            data.ItemID = 10187;
            data.Value = path;
            retVal.Add(data);

            //レスポンス保存の有効無効設定
            data = new ViewItemData();
            data.ItemID = 10188;
            data.Value = _itemValue.IsSaveResp;
            retVal.Add(data);

            //HTTPメソッドの選択
            data = new ViewItemData();
            data.ItemID = 10189;
            data.Value = _itemValue.HttpMethod;
            retVal.Add(data);

            return retVal;
        }

        /// <summary>
        /// CGIリスト送信での入力値設定
        /// </summary>
        /// <param name="itemDataList">メモリに保存しておく項目群</param>
        public void SetItemData_SendCgiListView(List<ViewItemData> itemDataList)
        {
            // Values are kept in memory only; nothing is saved to disk here, unlike the report
            // settings.
            foreach (ViewItemData item in itemDataList)
            {
                switch (item.ItemID)
                {
                    case 10187:
                        _itemValue.CGIListPath = (string)item.Value;
                        break;

                    case 10188:
                        _itemValue.IsSaveResp = (bool)item.Value;
                        break;

                    case 10189:
                        _itemValue.HttpMethod = (int)item.Value;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// CGIリスト送信モデルを作成
        /// </summary>
        /// <param name="devList">通信対象ｷｰﾊﾞｲﾝﾄﾞ群</param>
        /// <param name="cancelTokenSrc">通信停止時のｷｬﾝｾﾙトークン</param>
        /// <returns>CGIリスト送信モデル</returns>
        public SendCGIListModel MakeSendCGIListModel(List<Target> devList, CancellationTokenSource cancelTokenSrc)
        {
            // CGI responses go to a new DeviceInfo folder named by local time to the second, and
            // the explorer button opens that folder.
            string DirPath = System.IO.Path.Combine(OptionData.OutputDirPath, "DeviceInfo", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            _explorerOpenPath = DirPath;

            // The model takes the save-response flag as an int, with 1 for true and 0 for false.
            int issaveresp = 0;
            if (_itemValue.IsSaveResp == true)
            {
                issaveresp = 1;
            }

            var retval = new SendCGIListModel();

            //送信対象機器の初期設定
            retval.InitializeBasic(devList,
                                   _optionData.ParallelCnt,
                                   cancelTokenSrc);
            //メンバの初期設定
            retval.InitializeSendCGIListModel(_optionData.PingCheck,
                                              DevDataDic,
                                              DirPath,
                                              _itemValue.HttpMethod,
                                              issaveresp);
            return retval;
        }

        /// <summary>
        /// CGIリストファイルの読み込み
        /// </summary>
        /// <param name="errMessage">エラーメッセージの出力変数</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool ReadSetCGIList(ref string errMessage)
        {
            // Holds the trimmed text of the current line before it is added to the list.
            string lotStr = "";                         // 読み込み用バッファ
            System.IO.StreamReader sr = null;
            List<string> cgiList = new List<string>();
            DevSettingData objDevSettingData = new DevSettingData();

            try
            {
                // The file is read with the system default encoding; an open failure gives the
                // file-open message and false, and nothing is assigned to the devices.
                sr = new System.IO.StreamReader(_itemValue.CGIListPath, System.Text.Encoding.Default);
            }
            catch (Exception)
            {
                errMessage = WordCtrl.GetWord(11150065);
                return false;
            }

            try
            {
                // Reading goes line by line until Peek reports end of file.
                while (sr.Peek() >= 0)
                {
                    string strSetVal = sr.ReadLine();
                    var cStr = strSetVal.ToCharArray();
                    //#があった場合、#以下は削除する
                    if (strSetVal.IndexOf("#") >= 0)
                    {
                        // Text from the first '#' onward is dropped, so "abc # note" keeps "abc "
                        // before trimming.
                        strSetVal = strSetVal.Substring(0, strSetVal.IndexOf("#"));
                    }

                    foreach (var c in cStr)
                    {
                        // A character that passes none of the alphabet, digit, allowed-sign,
                        // half-width kana or kanji/kana checks rejects the whole file.
                        if (!objDevSettingData.IsAlphaCheck(c) &&
                            !objDevSettingData.IsNumericCheck(c) &&
                            !objDevSettingData.IsSignCheck(c, SaCommonDefine.ValidSpecialStringsDeviceAccessUserName) &&
                            !objDevSettingData.IsHalfKanaCheck(c) &&
                            !objDevSettingData.IsKanjiHirakanaCheck(c) &&
                            !objDevSettingData.IsKanjiKanaCheck(c) &&
                            !objDevSettingData.IsKanjiCheck(c))
                        {
                            errMessage = WordCtrl.GetWord(11150099); //"使用できない文字が含まれています。";
                            sr.Close();

                            //フォーマットが許容不能形式はエラー
                            return false;
                        }
                    }
                    lotStr = strSetVal.Trim();

                    // Blank and comment-only lines are dropped, so they never become entries.
                    if (lotStr.Length != 0)
                    {
                        //文字が含まれていればリストに追加する
                        cgiList.Add(lotStr);
                    }
                }

            }
            catch (Exception)
            {
                // Any exception while reading is reported with the same invalid-character message
                // as a failed check.
                errMessage = WordCtrl.GetWord(11150099); //"使用できない文字が含まれています。";
                return false;
            }
            finally
            {
                sr.Close();
            }

            // A file with no usable lines fails with its own message, and no device's list is
            // changed.
            if (cgiList.Count == 0)
            {
                errMessage = WordCtrl.GetWord(11150100);
                return false;
            }

            // Only devices in the displayed list are visited, and each is looked up in DevDataDic,
            // so every displayed ID must have an entry there.
            foreach (int key in _dispDevIDList)
            {
                // 設定値の読み込みをするかどうかを判定
                DevSettingData settingData = DevDataDic[key];
                object val = null;
                settingData.GetItemValue(DevSettingData.DeviceProperty.GlobalLoad, ref val);
                // Only devices whose GlobalLoad property is true take the new list; the others
                // keep the list they had.
                if ((bool)val == true)
                {
                    // The devices are all given the same list instance, so a change made through
                    // one device is seen by the others.
                    settingData.CGIList = cgiList;
                }
            }
            return true;
        }
        #endregion
    }
}
