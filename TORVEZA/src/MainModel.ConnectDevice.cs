/*
 * Reconciles a device that has reached the running state with the settings record held for it, in
 * either the temporary dictionary or DevDataDic depending on _isTemp. It compares the stored model
 * name with the detected one, with and without the device suffix. If the model number or the HTTPS
 * type no longer matches, it rebuilds the record from the TargetDeviceInfo and carries the old
 * record's state across. Otherwise it updates the existing record in place. It then runs
 * normalization and diff bookkeeping, may enroll the record for anonymous data sending and may
 * raise the PTZ position refresh flag. Finally it hands the record to SetDevDataState.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Security.Cryptography;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {
        #region Data
        /// <summary>
        /// The four enums hold the same three byte values, so a change to one color set does not
        /// carry over to the others.
        /// </summary>
        private enum PROGRESS_ARROW_FILLA_LIGHT : byte
        {
            r = 79, g = 195, b = 247
        }

        private enum PROGRESS_ARROW_STROKE_LIGHT : byte
        {
            r = 79, g = 195, b = 247
        }

        private enum PROGRESS_ARROW_FILLA_DARK : byte
        {
            r = 79, g = 195, b = 247
        }

        private enum PROGRESS_ARROW_STROKE_DARK : byte
        {
            r = 79, g = 195, b = 247
        }
        #endregion Data

        #region Method

        /// <summary>
        /// Ends early for the result detail code, for any state other than running, or when no
        /// record exists under the device Id. When _isTemp is false and DevDataDic has no entry,
        /// devSetData stays null, so isTemp's starting value of true is never used.
        /// </summary>
        private async void ConnectDeviceProc(TargetDeviceInfo devInfo)
        {
            if (Utility.GetDllErrDetail(devInfo.Result) == 28049)
            {
                return;                     // HTTPS 適用過渡状態
            }
            if (devInfo.DeviceState != SystemAdmin.eProgressDeviceStates.running)
            {
                return;
            }

            bool isTemp = true;
            DevSettingData devSetData = null;
            if (_isTemp)
            {
                if (_tmpDevDataDic.ContainsKey(devInfo.Id))
                {
                    devSetData = _tmpDevDataDic[devInfo.Id];
                    isTemp = true;
                }
            }
            else
            {
                if (DevDataDic.ContainsKey(devInfo.Id))
                {
                    devSetData = DevDataDic[devInfo.Id];
                    isTemp = false;
                }
            }

            if (devSetData == null)
            {
                return;
            }

            DevSettingData completeDevSetData = null;

            // APIモデル名称変更対応
            object modelName = null;
            devSetData.GetItemValue(DevSettingData.DeviceProperty.ModelName, ref modelName);

            // Both names go through the same ChangeModelName conversion before they are compared,
            // so the stored and detected names share one form.
            string befModel = _objDeviceModel.ChangeModelName(modelName.ToString());
            string detModel = _objDeviceModel.ChangeModelName(devInfo.AltName);

            // These start at -1 and are filled by reference from the stored and detected model
            // names without the suffix; befIsHttps is later compared with devInfo.DevType.
            int befIsHttps = -1;
            int befModelNo = -1;
            TargetDeviceInfo.ChangeModelNo(befModel, detModel, ref befIsHttps, ref befModelNo);

            // A second lookup uses the names with devInfo.Suffix appended, giving a model number
            // that may differ from the one found without the suffix.
            string befModelAndSuffix = befModel + devInfo.Suffix;
            string detModelAndSuffix = detModel + devInfo.Suffix;

            int aftIsHttps = -1;
            int aftModelNo = -1;
            TargetDeviceInfo.ChangeModelNo(befModelAndSuffix, detModelAndSuffix, ref aftIsHttps, ref aftModelNo);

            bool isH265 = TargetDeviceInfo.IsModelH265((SystemAdmin.ModelCamera)devInfo.ModelNo);

            bool isModelNoChange = false;
            // H.265 models need devInfo.ModelNo to match both looked-up numbers, while other
            // models need to match only one. For example, with ModelNo 10, befModelNo 10 and
            // aftModelNo 12, an H.265 device counts as changed and any other device does not.
            if (isH265)
            {
                if (devInfo.ModelNo != befModelNo || devInfo.ModelNo != aftModelNo)
                {
                    isModelNoChange = true;
                }
            }
            else
            {
                if (devInfo.ModelNo != befModelNo && devInfo.ModelNo != aftModelNo)
                {
                    isModelNoChange = true;
                }
            }

            // The record is also rebuilt when the device type differs from the HTTPS value found
            // for the stored model name, even if the model number matches.
            if (isModelNoChange || devInfo.DevType != befIsHttps)
            {
                // 型式が変わった、もしくはHTTPS対応機種かどうかが変わった場合にはdevSetDataを廃棄しdevInfoから作成しなおす
                completeDevSetData = this.DevSettingDataInstanceCreate(devInfo.DevType, devInfo.ModelNo, "");
                completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.Id, devInfo.Id);
                completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.DeviceIpAddress, ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
                completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.MacAddress, ConvertMAC.ToString(devInfo.MacAddr, "-"));
                completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.ModelName, devInfo.ModelName);
                completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.HttpPort, devInfo.HttpPort.ToString());
                completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.UserName, devInfo.UserName);
                completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.Password, devInfo.Password);
                completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.Firmware, devInfo.Version);
                completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.FunctionBits, devInfo.FunctionBits);

                if (!string.IsNullOrEmpty(devInfo.SerialNo))
                {
                    completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.SerialNo, devInfo.SerialNo);
                }

                completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.DeviceAvailable, true);
                // Before/after set data, auth and HTTPS state, AltName, Firmware, the DB
                // registration flag and the device group are copied from the discarded record so
                // the rebuild does not lose them.
                completeDevSetData.SetDataBefore = devSetData.SetDataBefore;
                completeDevSetData.SetDataAfter = devSetData.SetDataAfter;
                completeDevSetData.UserAuthState = devSetData.UserAuthState;
                completeDevSetData.HttpsState = devSetData.HttpsState;
                completeDevSetData.m_SingleGetdataDevice = devSetData.m_SingleGetdataDevice;
                completeDevSetData.AltName = devSetData.AltName;
                completeDevSetData.Firmware = devSetData.Firmware;
                completeDevSetData.IsDbRegCamera = devSetData.IsDbRegCamera;
                object devGroup = null;
                devSetData.GetItemValue(DevSettingData.DeviceProperty.DeviceGroup, ref devGroup);
                completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.DeviceGroup, devGroup);
                // For DevType 0, each default is written as both current and before value and its
                // change flag is cleared, so the default does not show up as a pending edit.
                if (devInfo.DevType == 0)
                {
                    // null対策に初期値を登録する
                    completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.RecSingleMode, 0);
                    completeDevSetData.SetItemBeforeValue(DevSettingData.DeviceProperty.RecSingleMode, (object)0);
                    completeDevSetData.ClearValueChangeFlag(DevSettingData.DeviceProperty.RecSingleMode);

                    //追加対象機種時は初期値を設定
                    if (TargetDeviceInfo.IsModelRecorderNx((SystemAdmin.ModelRecorder)devInfo.ModelNo) ||
                        TargetDeviceInfo.IsModelDecoder((SystemAdmin.ModelRecorder)devInfo.ModelNo))
                    {
                        completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.MainIpAddress, "0.0.0.0");
                        completeDevSetData.SetItemBeforeValue(DevSettingData.DeviceProperty.MainIpAddress, "0.0.0.0");
                        completeDevSetData.ClearValueChangeFlag(DevSettingData.DeviceProperty.MainIpAddress);

                        completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.SubIpAddress, "0.0.0.0");
                        completeDevSetData.SetItemBeforeValue(DevSettingData.DeviceProperty.SubIpAddress, "0.0.0.0");
                        completeDevSetData.ClearValueChangeFlag(DevSettingData.DeviceProperty.SubIpAddress);

                        completeDevSetData.SetItemValue(DevSettingData.DeviceProperty.NumberOfWaysRecording, 1);
                        completeDevSetData.SetItemBeforeValue(DevSettingData.DeviceProperty.NumberOfWaysRecording, (object)1);
                        completeDevSetData.ClearValueChangeFlag(DevSettingData.DeviceProperty.NumberOfWaysRecording);
                    }
                    
                }
                // Remove followed by Add replaces the entry under the same Id, in the dictionary
                // the old record came from.
                if (isTemp)
                {
                    _tmpDevDataDic.Remove(devInfo.Id);
                    _tmpDevDataDic.Add(devInfo.Id, completeDevSetData);
                }
                else
                {
                    DevDataDic.Remove(devInfo.Id);
                    DevDataDic.Add(devInfo.Id, completeDevSetData);
                }
            }
            else
            {
                // 仕様変更のためDeviceInfoの値を擬似DevSetDataに反映させる
                DeviceInfoToDevSettingData(devInfo);
                // This branch keeps the existing object, so later changes act on the record
                // already stored in the dictionary.
                completeDevSetData = devSetData;
            }

            // Set in both branches, so a rebuilt record still takes the current failover state.
            completeDevSetData.FailOverState = devInfo.FailOverState;

            // 最低限の仕様を元に差分検出対象か判定
            if ( new SetDataRequestModel().IsSetDataTargetModel( devInfo ) == true )
            {
                // 正規化処理
                if ( _objSetdataConversion.Clone().SetdataConversionProc( ref completeDevSetData ) == false )
                {
                    // 正規化処理不成功（正規化IFファイル不存在、記載ﾙｰﾙ誤り、検出対象機器不正）
                }
                else
                {
                    // ---正規化処理成功時のみ---
                    // 値変更フラグ全クリア
                    completeDevSetData.ValueChangeFlagClear();
                    // 差分検出エラー属性が正規化取得失敗以外のとき差分検出エラー属性情報全クリア
                    completeDevSetData.DiffErrorDevicePropertyClear();
                    // 差分情報保存が可能な場合、差分情報ファイルダウンロード（SetData前情報）
                    new DiffControl().SaveCGIFile( completeDevSetData.SetDataBefore, completeDevSetData.SaveFilePath, completeDevSetData.SetDataFileName );
                }
            }

            // エラーの属性が更新エラーで正規化情報が取得されていない機種の場合
            if (completeDevSetData.DeviceError == 4 && completeDevSetData.DiffErrorDeviceProperty.Count <= 0)
            {
                // 差分検出エラー属性情報なし = 更新エラー検出時、取得確定していない項目の比較を禁止しているためエラーが1項目として登録されない = 正規化情報未取得
                // 更新画面のDevErrorTextに「取得エラー(N/A)」が表示され続けるのを防止するためDeviceErrorを0に変更する
                completeDevSetData.DeviceError = 0;
            }

            // Enrollment needs all three conditions: the display check passes, the country flag is
            // not set, and the option is enabled.
            if (DispSendAnonData() && !_itemValue.CountryIsCh && OptionData.SendAnonData)
            {
                // アノニマスデータ送信リスト登録
                EnrollSendList(completeDevSetData);
            }

            object serianNumber = null;
            completeDevSetData.GetItemValue(DevSettingData.DeviceProperty.SerialNo, ref serianNumber);
            // カメラのPtz情報を取得してプリセットポジションの再取得が必要なときは連携の有無に関わらず出力する
            // リソースの初期化前はポジション調整メッセージは表示しない
            if (!App.Controller.NeedShowAddPositionRefreshMsgBox)
            {
                // The device is queried only while the flag is still false. Once this method sets
                // it, later calls skip the query.
                bool isNeedPtzPositionRefresh = DeviceCtrl.IsPtzPositionRefreshRequired(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https);
                // UV2スケジュール設定後のリスタート中にポジションの再取得が必要な場合は、スケジュール設定後の再起動で再取得する
                bool isScheduleRestart = completeDevSetData != null ? completeDevSetData.SchefuncRestartExistFlag : false;
                // The flag is raised only when a refresh is needed and the record has no
                // scheduled-function restart pending. In that case the refresh is left to the
                // restart.
                if (isNeedPtzPositionRefresh && !isScheduleRestart)
                {
                    App.Controller.NeedShowAddPositionRefreshMsgBox = true;
                }
            }

            // Runs for every record that reaches this point, whether it was rebuilt or reused.
            SetDevDataState(completeDevSetData);
        }
        
        #endregion Method
    }
}
