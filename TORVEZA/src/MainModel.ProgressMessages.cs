/*
 * Turns a device's packed result code into the progress text shown for that device and, once the
 * device is COMPLETED, writes the outcome back into its setting data. GetProgressMessage splits
 * devInfo.Result into a class code and a detail code and picks wording IDs from WordCtrl. For
 * step-numbered classes it first calls GetReworkProgressMessage, so that method's "[ n / 8 ]"
 * prefix comes before any detail text. The int passed by ref reports the outcome, and the text is
 * also stored in devInfo.Message. The other methods open folders through Process.Start, refresh
 * the PC's NIC addresses and allowed IP range into the saved option data, and check whether the
 * Excel.Application COM class reports version 14.0 or later.
 */
using System;
using System.Linq;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Model
    /// </summary>
    public partial class MainModel
    {
		#region メソッド

		/// <summary>
		/// 進捗状況を表すWordingを取得する
		/// </summary>
		/// <param name="devInfo">チェック終了した端末</param>
		/// <param name="isStateOk">正常かどうか 0:異常 1:正常 2:後続処理を行う（後続処理終了時に正常かを判別する）</param>
		/// <returns>進捗状況を表すメッセージ</returns>
		public string GetProgressMessage(AcCommon.TargetDeviceInfo devInfo, ref int isStateOk)
		{
			// Every fragment below is appended here; only the success path and the certificate
			// expiry warning clear it, and the warning replaces everything built before it.
			var retStr = new StringBuilder();
			// Starts at 2. Only the success branch, two detail cases that count as normal
			// completion, GetReworkProgressMessage and the expiry check change it, so error
			// details leave it at 2 and take the "not 1" branches of the state update at the end.
			isStateOk = 2;
			// These flags are set by single detail cases and read only after the switches:
			// useCertificateMode leads to ERROR_COMM, certExpire to ERROR_TIME, certExpire2700007
			// to ERROR_EXPIRATION, certError403 to the UNSET status instead of NG, and callSetting
			// triggers DeviceInfoToDevSettingData.
			bool useCertificateMode = false;
			bool certError403 = false;
			bool callSetting = false;
			bool certExpire = false;
			bool certExpire2700007 = false;
			// Stored as DETAIL_ERROR_ID when a completed device fails, so cases that append
			// wording without setting it record no detail ID.
			int retID = 0;
			// Stored as DETAIL_ERROR_MESSAGE on failure; only the hex "[code:…]" suffixes fill it,
			// so named detail cases store an empty message.
			string retStrTmp = string.Empty;

			// Every later switch keys on one of these two values: the class picks the broad
			// outcome and the detail the specific reason.
			int ret = Utility.GetDllErrClass(devInfo.Result);
			int detail = Utility.GetDllErrDetail(devInfo.Result);

			// On the error path this is also forced true when GetReworkProgressMessage handled the
			// class, and the generic fallback message is only built while it is false.
			bool isClass = false;
			switch (ret)
			{
			case AcCommon.SystemAdmin.RESPONSE_CLASS_OK:
			case AcCommon.SystemAdmin.RESPONSE_CLASS_REJECT_WARNING:
			case AcCommon.SystemAdmin.RESPONSE_CLASS_REJECT_ERROR:
			case AcCommon.SystemAdmin.RESPONSE_CLASS_NOTHING_HOST:
			case AcCommon.SystemAdmin.RESPONSE_CLASS_NO_RESPONSE:
			case AcCommon.SystemAdmin.RESPONSE_CLASS_TOO_MANY_CLIENT:
			case AcCommon.SystemAdmin.RESPONSE_CLASS_OS:
			case AcCommon.SystemAdmin.RESPONSE_CLASS_SEND_ERROR:
				isClass = true;
				break;
			default:
				break;
			}

			// Uses the same eight success and warning details that both later detail switches
			// treat as success, so all three lists must change together when a code is added.
			bool isDetail = false;
			switch (detail)
			{
			case AcCommon.RetValErr.RESPONSE_OK:
			case AcCommon.RetValErr.RESPONSE_DETAIL_OK_NO_CHANGE:
			case AcCommon.RetValErr.RESPONSE_OK_REBOOT_READY:
			case AcCommon.RetValErr.RESPONSE_WARNING_NO_RECORD:
			case AcCommon.RetValErr.RESPONSE_WARNING_SCHEDULE:
			case AcCommon.RetValErr.RESPONSE_WARNING_PREV_NO_REG:
			case AcCommon.RetValErr.RESPONSE_WARNING_INITIALIZING:
			case AcCommon.RetValErr.RESPONSE_WARNING_RECORDER_FACTOR:
				isDetail = true;
				break;
			default:
				break;
			}

			// 2017.01.13 ログ出力本対応 正しいワーディングを表示できるよう修正（処理を分ける）
			// 因果関係の正しいExtのみ、response.detail以外のresultを利用し、
			// その他はresult全ての情報を持たずに文言種別のみ表示させるようにする
			if (isClass && isDetail)
			{
				// Ext、detailのいずれかが成功時は進捗完了とする
				isStateOk = 1;
				// Only a COMPLETED device gets the completion wording; otherwise the method
				// returns an empty string while isStateOk is already 1.
				if (devInfo.DeviceState == AcCommon.SystemAdmin.eProgressDeviceStates.COMPLETED)
				{
					retStr.Append(this.WordCtrl.GetWord(11150001));	// "接続完了"
				}
				else
				{
					retStr.Clear();
				}
			}
			else
			{
				//二次対応
				if (GetReworkProgressMessage(devInfo, ref retStr, ref isStateOk)) 
				{
					// GetReworkProgressMessage has already written its step prefix, plus the
					// completion wording for success details; setting isClass stops the generic
					// fallback from adding a second message.
					isClass = true;
				}

				// Set only by the default case, when the detail matched no case; only then is the
				// class code checked for timeout wording.
				bool isOtherDetail = false;
				switch (detail)
				{
				// 処理正常完了時
				// 以下エラー文言が先にあっても重畳させる
				case AcCommon.RetValErr.RESPONSE_OK:
				case AcCommon.RetValErr.RESPONSE_DETAIL_OK_NO_CHANGE:
				case AcCommon.RetValErr.RESPONSE_OK_REBOOT_READY:
				case AcCommon.RetValErr.RESPONSE_WARNING_NO_RECORD:
				case AcCommon.RetValErr.RESPONSE_WARNING_SCHEDULE:
				case AcCommon.RetValErr.RESPONSE_WARNING_PREV_NO_REG:
				case AcCommon.RetValErr.RESPONSE_WARNING_INITIALIZING:
				case AcCommon.RetValErr.RESPONSE_WARNING_RECORDER_FACTOR:
					// Nothing is appended for these here, so on this path the message is only what
					// GetReworkProgressMessage wrote, or empty.
					break;

				// ユーザ認証失敗
				case AcCommon.RetValErr.RESPONSE_ERROR_USER_AUTHENTICATION_FAIL:
					retID = 11150037;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				// 他のアカウントで既にログイン済み
				case AcCommon.RetValErr.RESPONSE_ERROR_ALREADY_LOGIN:
				case AcCommon.RetValErr.RESPONSE_ERROR_RL_ALREADY_LOGIN:
					retID = 11150006;
					retStr.Append(this.WordCtrl.GetWord(retID));
					// If the run ends COMPLETED without success, this flag marks the device with
					// ERROR_COMM.
					useCertificateMode = true;
					break;
				
				// 認証エラー
				case AcCommon.RetValErr.RESPONSE_CERT_NOT_MATCH:
					retID = 11150017;
					retStr.Append(this.WordCtrl.GetWord(retID));
					useCertificateMode = true;
					break;

				// 認証エラー
				case AcCommon.RetValErr.RESPONSE_CERT_USER_AUTH:
					retID = 11150016;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				// 製品ソフトウェアバージョン不一致
				case AcCommon.RetValErr.RESPONSE_RC_ERROR_SOFTWARE_VERSION:
					retID = 11150009;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				// 製品仕向先コードバージョン不一致
				case AcCommon.RetValErr.RESPONSE_RC_ERROR_SFCODE_VERSION:
					retID = 11150010;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				//2016/07/26 時刻・時刻同期サーバー不正提携
				case AcCommon.RetValErr.RESPONSE_ERROR_INVALID_NTP:
					// These time cases append wording but leave retID at 0, so no DETAIL_ERROR_ID
					// is recorded for them.
					retStr.Append(this.WordCtrl.GetWord(13600764));
					break;

				//2016/07/26 時刻・時刻同期サーバー不正提携
				case AcCommon.RetValErr.RESPONSE_ERROR_INVALID_TIME:
					retStr.Append(this.WordCtrl.GetWord(13600765));
					break;

				//2016/07/26 NVRアップデート関係
				case AcCommon.RetValErr.RESPONSE_ERROR_LOST_FILE:
					// The file cases likewise keep retID 0; the two firmware-file cases also set
					// certError403.
					retStr.Append(this.WordCtrl.GetWord(13600740));
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_INVALID_FILE:
					retStr.Append(this.WordCtrl.GetWord(13600741));
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_CANNOT_DELIVERY_FILE:
					retStr.Append(this.WordCtrl.GetWord(13600742));
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_CANNOT_TRANSFERRING_FILE:
					retStr.Append(this.WordCtrl.GetWord(13600790));
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_INVALID_FIRMWARE_FILE:
					retStr.Append(this.WordCtrl.GetWord(13600793));
					// certError403 makes the completion block mark certification UNSET and clear
					// the detail fields instead of recording an NG result.
					certError403 = true;
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_INVALID_FIRMWARE_FILE_SID:
					retStr.Append(this.WordCtrl.GetWord(13600791));
					certError403 = true;
					break;
				// Webプラットフォームポート使用エラー
				case AcCommon.RetValErr.RESPONSE_ERROR_PLATFORM_PORT:
					retID = 11150008;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				// 本体がHTTPだった場合
				case AcCommon.RetValErr.RESPONSE_REDIRECT_HTTP:
				case AcCommon.RetValErr.RESPONSE_ERROR_CERT_NOT_USE:
					retID = 11150007;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// Same wording as the two codes above, but certError403 gives a completed device
				// the UNSET status rather than NG.
				case AcCommon.RetValErr.RESPONSE_ERROR_CERT_LOST_USE:
					certError403 = true;
					retID = 11150007;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				// 旧タイプの機器の場合
				case AcCommon.RetValErr.RESPONSE_CERT_METHOD_NOLOGIN:
					retID = 11150016;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// パスワードレベル対応前の機器の場合
				case AcCommon.RetValErr.RESPONSE_CERT_NO_PASS_LEVEL:
					retID = 11150119;
					retStr.Append(this.WordCtrl.GetWord(retID));
					// Makes DeviceInfoToDevSettingData(devInfo) run after the switches, whatever
					// the device state.
					callSetting = true;
					break;
				// ファームウェアバージョンが古い（R2管理者権限取得要求非対応）
				case AcCommon.RetValErr.RESPONSE_LOGIN_INVALID_PARAM:
					retID = 11150082;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				// プロキシExceptionの場合
				case AcCommon.SettingDefine.PROXY_ERROR_EXP:
					retID = 11150058;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				// ユーザー名、パスワードチェックに失敗した場合（カメラ）
				case AcCommon.SettingDefine.ERROR_RCV_RESULT_YOUR_PWD:
					retID = 11150109;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// サーバー証明書作成失敗（カメラ）
				case AcCommon.SettingDefine.ERROR_RCV_RESULT_CREATE_SERVER_CERTIFICATE:
					retID = 11150065;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// 証明書の適用に失敗した場合
				case AcCommon.SettingDefine.ERROR_RCV_RESULT_USE_HTTP:
					retID = 11150039;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// 周期送信に失敗した場合
				case AcCommon.SettingDefine.PROXY_NOT_GET_RESPONSE:
					retID = 11150058;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// 証明書有効期限取得失敗
				case AcCommon.RetValErr.RESPONSE_ERROR_CERT_INVALID_METHOD:
					// Wording 11150015 is shown, but retID is explicitly 0, so a failed run stores
					// no detail ID for this case.
					retID = 0;
					retStr.Append(this.WordCtrl.GetWord(11150015));
					break;
				// 周期送信停止エラー
				case AcCommon.RetValErr.RESPONSE_ERROR_STOP_KEEP_ALIVE:
					retID = 13500005;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// 画像取得に失敗した場合
				case AcCommon.SettingDefine.FILE_READ_EXIT_EXP:
					// The ImageCaptureModeChanged flag chooses between two wordings; case 5060
					// below does the same.
					if (devInfo.ImageCaptureModeChanged)
					{
						retID = 11150026;
					}
					else
					{
						retID = 11150025;
					}
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				// 証明書エラー（プラットフォーム認証）
				case AcCommon.RetValErr.RESPONSE_ERROR_ROOT_CERT:
					retID = 11150017;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// double時刻合わせエラー
				case AcCommon.RetValErr.ERROR_HOST_TIME_IS_DBL:
					// 証明書エラー(flagだけ立てる)
					certExpire = true;
					retID = 11150131;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// 証明書有効期限エラー
				case AcCommon.RetValErr.ERROR_CERT_EXPIRAT_DATE:
					certExpire2700007 = true;
					retID = 11150132;
					// The wording is formatted with the expiry date as argument 0; in the
					// "yyyy/MM/dd" pattern each '/' is the current culture's date separator.
					retStr.Append(string.Format(this.WordCtrl.GetWord(retID),
					                            devInfo.CertExpiratDate.ToString("yyyy/MM/dd")));
					break;
				// タイムアウトエラー
				case AcCommon.RetValErr.HTTP_MESSAGE_RECEIVE_KEEP_ALIVE:
					retID = 11150020;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
					// 接続アドレスが取得できない
				case AcCommon.RetValErr.MESSAGE_RESPONSE_INVALID_MYADDRESS:
					certError403 = true;
					retID = 11150145;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				//--レコーダー向けエラー文言
				// 認証失敗エラー
				case AcCommon.SettingDefine.MESSAGE_RC_ERROR_CERT_PASSWORD_INCORRECT:
					retID = 11150110;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// ネットワーク設定無効エラー
				case AcCommon.SettingDefine.MESSAGE_RC_ERROR_NETWORK_PARAM_INVALID:
					retID = 11150111;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				// 認証要求リトライアウトエラー
				case AcCommon.SettingDefine.MESSAGE_RC_ERROR_CERT_REQUEST_RETRY_OVER:
				case AcCommon.SettingDefine.MESSAGE_RC_ERROR_NVR_CONNECT_BUSY:
				case AcCommon.SettingDefine.MESSAGE_RC_ERROR_CAMERA_OFFLINE:
				case AcCommon.SettingDefine.MESSAGE_RC_ERROR_NVR_OFFLINE:
					retID = 11150112;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				// パラメータサイズ超えエラー
				case AcCommon.SettingDefine.MESSAGE_RC_ERROR_PARAM_SIZE_OVER:
					retID = 11150113;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				//周辺機器PING応答エラー
				case AcCommon.RetValErr.RESPONSE_SEARCH_EXTERNAL_DEVICE_ERR_PING:
					retID = 13080011;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				//周辺機器通信エラー
				case AcCommon.RetValErr.RESPONSE_SEARCH_EXTERNAL_DEVICE_ERR_COMMUNICATION:
					retID = 13080013;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				//周辺機器検索不可
				case AcCommon.RetValErr.RESPONSE_SEARCH_EXTERNAL_DEVICE_ERR_UNSUPPORTED:
					// Counts as normal completion: isStateOk becomes 1, so the state update marks
					// certification OK even though this case's wording is shown.
					isStateOk = 1;
					retID = 13080012;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				// カメラオフラインエラー
				case 5060:
					if (devInfo.ImageCaptureModeChanged)
					{
						retID = 11150026;
					}
					else
					{
						retID = 11150025;
					}
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// Shares wording 11150007 with the HTTP-related codes and, like CERT_LOST_USE,
				// sets certError403.
				case AcCommon.RetValErr.RESPONSE_OTHER_ERR_EXP:
					certError403 = true;
					retID = 11150007;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				// カメラから404
				case AcCommon.RetValErr.RESPONSE_ERROR_API_FORBIDDEN:
					retID = 13120008;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				// アップデートファイル未取得
				case AcCommon.RetValErr.RESPONSE_ERROR_NO_UPDATE_FILE:
					retID = 11150123;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// ファームウェア未検出（FirmVerupModel.ChangeErrorText と同じ文言）
				case 5017:
					retID = 11150074;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_NVR_UNMATCH:
					retID = 11150011;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_NVR_CAM_UNMATCH:
					retID = 11150012;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_CH_UNMATCH:
					retID = 11150013;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_MAX_CH_UNMATCH:
					retID = 11150138;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_NOT_SUPPORTED:
					retID = 11150118;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				
				// Proxyエラー（変数名：NOT_RECEIVE_REPONSE_EXP）
				case AcCommon.SettingDefine.PROXY_CONNECT_EXP:
					retID = 11150061;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// ワーニング　※ＬＡＮカード追加によりワーニング出る模様
				case AcCommon.SettingDefine.PROXY_WARNING:
					retID = 11150114;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// カメラ登録数オーバー
				case AcCommon.RetValErr.RESPONSE_OVER_REG_CAM:
					retID = 13600016;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// 2017.03.30 v6 pinger停止後、pingerが異常な場合のエラー対応
				case AcCommon.RetValErr.RESPONSE_ERROR_SYSTEM_ABORT:
					retID = 140000110;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				#region KBD100系
				case AcCommon.RetValErr.ERROR_REC_IN_FILE_NON_EXIST: // KBD100：REC IN FILEファイルが存在しない
					retID = 11150028;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.ERROR_COULD_NOT_OVERWRITE_REC_IN_FILE: // KBD100：REC IN FILEファイルが更新できない
				case AcCommon.RetValErr.ERROR_GET_FILE_FAILUE: // KBD100：REC∩FILEファイルが取得できない
					retID = 11150030;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_EXECUTING_ANOTHER: // KBD100：サードパーティ製アプリケーションが実行中
					retID = 11150030;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_APPLICATION_UPDATE_FAILUE: // KBD100：アプリケーションのファイル上書きに失敗
					retID = 11150030;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.ERROR_OVERWRITE_REC_IN_FILE_MISMATCH: // KBD100：REC IN FILEファイルの上書き後パラメータ不一致
					retID = 11150028;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_WDT_DISABLE: // KBD100：WDT停止中
					retID = 11150069;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.SETTING_DEVICE_BONNOU_NO_MATCH:	// 2016/12/07 v6 凡例と機器名称が不一致
					retID = 11150089;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_DISK_FULL: //ディスク空き容量不足
					retID = 11150074;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				#endregion
				case AcCommon.RetValErr.ERROR_CERT_NOT_VALID_CHECKSUM:
					retID = 11150017;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.ERROR_CERT_UPDATE_FAILED_RECORDER:
					retID = 11150115;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.ERROR_UPD64_UPDATE_CERT:
					retID = 11150116;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				case AcCommon.RetValErr.RESPONSE_ERROR_MURATA_OTHER:
					retID = 13170010;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_NO_MODEL:
					retID = 13600801;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_BR_INCORRECT:
					retID = 13600802;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				// アップデートファイル・パッケージ異常
				case 5061:
				case 5062:
				case 5063:
				case 5064:
				case 5065:
				case 5066:
				case 5067:
				case 5068:
				case 5069:
				case 5070:
				case 5071:
				case 5072:
				case 5073:
				case 5074:
				case 5075:
				case 5076:
				case 5077:
				case 5078:
				case 5079:
				case 5080:
				case 5081:
				case 28022:
					retID = 13600803;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_VERUP_INCORRECT:
					retID = 13600804;
					retStr.Append(this.WordCtrl.GetWord(retID));
					// ResultExt is appended in parentheses only when non-zero, e.g. ResultExt 12
					// adds " (12)" after the wording.
					if (devInfo.ResultExt != 0)
					{
						retStr.Append(string.Format(" ({0})", devInfo.ResultExt));
					}
					break;
				
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_NO_FILESPACE:
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_NO_TRANSFERSPACE:
					retID = 13600805;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_UPDRC1_INCORRECT:
					retID = 13600806;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case 28007:
					retID = 13600829;
					retStr.Append(this.WordCtrl.GetWord(retID));
					if (devInfo.ResultExt != 0)
					{
						retStr.Append(string.Format(" ({0})", devInfo.ResultExt));
					}
					break;
				// 拡張コード別のアップデート結果
				case 28008:
					// ResultExt picks the wording, which is then formatted with ResultExt as
					// argument 0. ResultExt 0 leaves retID 0, so nothing is appended, and any
					// unlisted value such as 150 falls to 13600830.
					switch (devInfo.ResultExt)
					{
					case 100:
						retID = 13600813;
						break;
					case 501:
						retID = 13600814;
						break;
					case 910:
						retID = 13600816;
						break;
					case 911:
						retID = 13600817;
						break;
					case 999:
						retID = 13600818;
						break;
					case 101:
						retID = 13600815;
						break;
					case 0:
						retID = 0;
						break;
					case 200:
						retID = 13600819;
						break;
					case 201:
						retID = 13600820;
						break;
					case 202:
						retID = 13600821;
						break;
					case 203:
						retID = 13600822;
						break;
					case 204:
						retID = 13600823;
						break;
					case 205:
						retID = 13600824;
						break;
					case 206:
						retID = 13600825;
						break;
					case 207:
						retID = 13600826;
						break;
					case 208:
					case 209:
					case 210:
						retID = 13600827;
						break;
					case 28008:
						retID = 13600829;
						break;
					default:
						retID = 13600830;
						break;
					}
					// This test also means the ResultExt 0 case stores 0 as DETAIL_ERROR_ID.
					if (retID != 0)
					{
						retStr.Append(string.Format(this.WordCtrl.GetWord(retID), devInfo.ResultExt));
					}
					break;
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_VZVERUP_FILEDL_FAILED:
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_VZVERUP_CONTENTDL_FAILED:
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_VZVERUP_DATEBASE_FAILED:
					retID = 13600807;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_KBD100_UPDATE_FAILED:
					retID = 13600808;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_APP_ALREADY_EXIST:
					retID = 13600809;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_APP_NO_EXECUTABLE:
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_APP_NO_DETECTABLE:
					retID = 13600810;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_NO_APP:
				case AcCommon.RetValErr.RESPONSE_APPUPDATE_NO_RUNNING_APP:
					retID = 13600811;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				case AcCommon.RetValErr.RESPONSE_APPUPDATE_KEYMAP_ONLY: // 2017/02/07 キーマップのみ対応によるワーニング追加
					retID = 13600304;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				case AcCommon.RetValErr.RESPONSE_OTHER_REBOOT_ERR_KMS_INSTALL_OVER:
				case AcCommon.RetValErr.RESPONSE_OTHER_REBOOT_ERR_KMS_INVALID_USER:
				case AcCommon.RetValErr.RESPONSE_OTHER_REBOOT_ERR_KMS_INVALID_CONFIG:
				case AcCommon.RetValErr.RESPONSE_OTHER_REBOOT_ERR_KMS_INVALID_KEYMAP:
					retID = 13600322;
					retStr.Append(this.WordCtrl.GetWord(retID));
					// The message is the wording, a space and devInfo.KMS_AppName. INSTALL_OVER
					// stops there; the other three details also get wording 13600254 formatted
					// with the last character of the eErrDetails name that detail converts to, or
					// its last digit if the value has no member name.
					retStr.Append(" ");
					retStr.Append(devInfo.KMS_AppName);
					if (detail == AcCommon.RetValErr.RESPONSE_OTHER_REBOOT_ERR_KMS_INSTALL_OVER)
					{
						break;
					}
					retStr.Append(" ");
					retStr.Append(String.Format(AcCommon.SharedInstance.Wording.GetWord(13600254), ((AcCommon.RetValErr.eErrDetails)detail).ToString().Last()));
					break;
				
				case AcCommon.RetValErr.RESPONSE_OTHER_ERR_KMS_INSTALL_OVER:
				case AcCommon.RetValErr.RESPONSE_OTHER_ERR_KMS_INVALID_USER:
				case AcCommon.RetValErr.RESPONSE_OTHER_ERR_KMS_INVALID_CONFIG:
				case AcCommon.RetValErr.RESPONSE_OTHER_ERR_KMS_INVALID_KEYMAP:
					// Same layout as the reboot variants above, with wording 13600323.
					retID = 13600323;
					retStr.Append(this.WordCtrl.GetWord(retID));
					retStr.Append(" ");
					retStr.Append(devInfo.KMS_AppName);
					if (detail == AcCommon.RetValErr.RESPONSE_OTHER_ERR_KMS_INSTALL_OVER)
					{
						break;
					}
					retStr.Append(" ");
					retStr.Append(String.Format(AcCommon.SharedInstance.Wording.GetWord(13600254), ((AcCommon.RetValErr.eErrDetails)detail).ToString().Last()));
					break;

				case AcCommon.RetValErr.RESPONSE_ERROR_ALREADY_RUNNING_SYS: // 2021/04/09 v5-v6 detail未使用対応によるレイアウト
					retID = 13600504;
					// Uses the unqualified GetWord instead of WordCtrl. devInfo.Id % 10000 keeps
					// the last four decimal digits, e.g. Id 123456 gives 3456, which together with
					// KMS_FuncID selects the app name put into the wording.
					retStr.Append(String.Format(GetWord(retID), GetAppNameByFuncId(devInfo.Id % 10000, devInfo.KMS_FuncID)));
					isStateOk = 1;	// 正常終了扱い
					break;
				case AcCommon.RetValErr.ERROR_KMS_INVALID_SEC_LEVEL: // セキュリティレベル変更
					retID = 11150124;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.ERROR_KMS_INCOMPLETED: // v5.15-v6.21 背面モニター点灯対応
					retID = 11150125;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.ERROR_KMS_REBOOT: // v5.15-v6.21 背面モニター点灯対応
					certError403 = true;
					retID = 11150126;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;
				case AcCommon.RetValErr.RESPONSE_ERROR_INVALID_DISK_EMPTY: // v5.16-v6.22 外付けHDD増設後に無効化がワーニング
					retID = 13700023;
					retStr.Append(this.WordCtrl.GetWord(retID));
					break;

				default:
					isOtherDetail = true;
					break;
				}

				if (isOtherDetail)
				{
					#region 追加処理

					// Only these class codes get text here; any other class leaves retStr
					// unchanged for the generic fallback below.
					switch (ret)
					{
					case AcCommon.SettingDefine.ERR_CODE_ICMP_TIMEOUT:
						retID = 20000001;
						retStr.Append(this.WordCtrl.GetWord(retID));
						// The suffix packs class and detail into one hex number, class in the
						// upper 16 bits and detail OR-ed into the lower bits; e.g. class 0x12 with
						// detail 0x34 prints " [code:120034]". The same text becomes
						// DETAIL_ERROR_MESSAGE on failure.
						retStrTmp = string.Format(" [code:{0:X}]", (ret << 16) | detail);
						retStr.Append(retStrTmp);
						break;

					case AcCommon.SettingDefine.ERR_CODE_HTTP_TIMEOUT:
						retID = 20000002;
						retStr.Append(this.WordCtrl.GetWord(retID));
						retStrTmp = string.Format(" [code:{0:X}]", (ret << 16) | detail);
						retStr.Append(retStrTmp);
						break;

					case AcCommon.SettingDefine.ERR_CODE_HTTP_INVALID:
						retID = 20000003;
						retStr.Append(this.WordCtrl.GetWord(retID));
						retStrTmp = string.Format(" [code:{0:X}]", (ret << 16) | detail);
						retStr.Append(retStrTmp);
						break;

					case AcCommon.SettingDefine.ERR_CODE_HTTPS_TIMEOUT:
						retID = 20000004;
						retStr.Append(this.WordCtrl.GetWord(retID));
						retStrTmp = string.Format(" [code:{0:X}]", (ret << 16) | detail);
						retStr.Append(retStrTmp);
						break;

					case AcCommon.SettingDefine.ERR_CODE_HTTPS_INVALID:
						retID = 20000005;
						retStr.Append(this.WordCtrl.GetWord(retID));
						retStrTmp = string.Format(" [code:{0:X}]", (ret << 16) | detail);
						retStr.Append(retStrTmp);
						break;

					case AcCommon.SettingDefine.ERR_CODE_FTP_TIMEOUT:
						retID = 20000006;
						retStr.Append(this.WordCtrl.GetWord(retID));
						retStrTmp = string.Format(" [code:{0:X}]", (ret << 16) | detail);
						retStr.Append(retStrTmp);
						break;

					case AcCommon.SettingDefine.ERR_CODE_FTP_INVALID:
						retID = 20000007;
						retStr.Append(this.WordCtrl.GetWord(retID));
						retStrTmp = string.Format(" [code:{0:X}]", (ret << 16) | detail);
						retStr.Append(retStrTmp);
						break;
					
					case AcCommon.SettingDefine.ERR_CODE_NO_AVAILABLE:
						retID = 20000008;
						retStr.Append(this.WordCtrl.GetWord(retID));
						retStrTmp = string.Format(" [code:{0:X}]", (ret << 16) | detail);
						retStr.Append(retStrTmp);
						break;
					}
					#endregion

					// Fires only when nothing was written, the device is COMPLETED, and neither
					// the class list nor GetReworkProgressMessage claimed the class; it shows the
					// whole Result in hex, which also becomes DETAIL_ERROR_MESSAGE.
					if (retStr.Length == 0 &&
						(devInfo.DeviceState == AcCommon.SystemAdmin.eProgressDeviceStates.COMPLETED) &&
						(!isClass))
					{
						retID = 11150017;
						retStrTmp = string.Format(" [code:{0:X}]", devInfo.Result);
						retStr.Append(this.WordCtrl.GetWord(retID));
						retStr.Append(retStrTmp);
					}
				}

			}

			if (callSetting)
			{
				DeviceInfoToDevSettingData(devInfo);
			}
			
			// Mainモデルにおける端末の状態更新
			if (devInfo.DeviceState == AcCommon.SystemAdmin.eProgressDeviceStates.COMPLETED)
			{
				// Temporary discovery entries in _tmpDevDataDic take precedence over DevDataDic
				// for the same Id; if neither holds the Id, nothing is updated and only the
				// message is returned.
				AcSettingCtrl.DevSettingData tmpDevData = null;
				// 作成済の一時発見用データから探す
				if (this._tmpDevDataDic.ContainsKey(devInfo.Id))
				{
					tmpDevData = this._tmpDevDataDic[devInfo.Id];
				}
				else if (DevDataDic.ContainsKey(devInfo.Id))
				{
					tmpDevData = DevDataDic[devInfo.Id];
				}

				if (tmpDevData != null)
				{
					// Only exactly 1 counts as success; 2 and any other value take the failure or
					// UNSET branches.
					if (isStateOk == 1)
					{
						tmpDevData.SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.CERTIFICATION_STATUS, AcCommon.SettingDefine.CERTIFICATION_OK);
						// Only the error kinds this method itself sets (comm, time and the two
						// expiration kinds) are cleared on success; any other DeviceError stays.
						if (tmpDevData.DeviceError == AcCommon.SystemAdmin.ERROR_COMM)
						{
							tmpDevData.DeviceError = AcCommon.SystemAdmin.ERROR_NONE;
						}
						// カメラが有効期限エラーになったとき、再度設定成功でクリアする。
						if (tmpDevData.DeviceError == AcCommon.SystemAdmin.ERROR_EXPIRATION ||
							tmpDevData.DeviceError == AcCommon.SystemAdmin.ERROR_TIME ||
							tmpDevData.DeviceError == AcCommon.SystemAdmin.ERROR_EXPIRATION_CV)
						{
							tmpDevData.DeviceError = AcCommon.SystemAdmin.ERROR_NONE;
						}
						tmpDevData.SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.DETAIL_ERROR_ID, 0);
						tmpDevData.SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.DETAIL_ERROR_MESSAGE, string.Empty);

						// 2017/04/25 v6 レコーダーのフェールオーバーの表示更新
						if (AcCommon.DeviceInfoBasic.IsModelRecorderNx(devInfo.ModelNo) &&
							devInfo.DevType == AcCommon.SystemAdmin.DeviceClass.Recorder)
						{
							tmpDevData.FailOverState = devInfo.FailOverState;
						}
						// 1-6-5.4以上で正常終了した際の証明書の残日数が一か月を切ったら警告に本文言を表示する
						if (devInfo.CertExpiratDate != System.DateTime.MinValue && this._optionData.CertificateValidTime)
						{
							// Now is today at midnight, so days counts from the start of today;
							// CertExpiratDate keeps its own time of day, so TotalDays can be
							// fractional and (int) truncates it toward zero.
							System.DateTime Now = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
							double days = (devInfo.CertExpiratDate - Now).TotalDays;
							// Covers certificates within 30 days of expiry and ones already
							// expired (negative days), e.g. an expiry 10.5 days away shows 10.
							// This check runs only when the CertificateValidTime option is on and
							// a date was received.
							if (days <= 30)
							{
								// 11150130: 証明書の有効期限が近いか切れているときの警告（{0} 有効期限、{1} 残り日数）
								retID = 11150130;
								tmpDevData.DeviceError = AcCommon.SystemAdmin.ERROR_EXPIRATION_CV;
								tmpDevData.SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.DETAIL_ERROR_ID, retID);
								// The warning replaces all text built so far, including the
								// completion wording, and isStateOk moves from 1 to ERROR_CERT_CV
								// so the caller sees a warning result.
								retStr.Clear();
								retStr.Append(
									String.Format(
										this.WordCtrl.GetWord(retID),
										devInfo.CertExpiratDate.ToString("yyyy/MM/dd"),
										(int)days)
								);
								isStateOk = AcSettingCtrl.ProgressCtrl.DevProgressInfo.ERROR_CERT_CV;
							}
						}
					}
					else if (!certError403)
					{
						// On failure, retID and retStrTmp from the switches become the detail ID
						// and message.
						tmpDevData.SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.CERTIFICATION_STATUS, AcCommon.SettingDefine.CERTIFICATION_NG);
						tmpDevData.SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.DETAIL_ERROR_ID, retID);
						tmpDevData.SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.DETAIL_ERROR_MESSAGE, retStrTmp);

						// The three flags come from distinct detail cases, so at most one is set
						// per call; if none is set, DeviceError keeps its earlier value.
						if (useCertificateMode)
						{
							tmpDevData.DeviceError = AcCommon.SystemAdmin.ERROR_COMM;
						}
						if (certExpire)
						{
							tmpDevData.DeviceError = AcCommon.SystemAdmin.ERROR_TIME;
						}
						else if (certExpire2700007)
						{
							tmpDevData.DeviceError = AcCommon.SystemAdmin.ERROR_EXPIRATION;
						}
					}
					else
					{
						// certError403 details neither pass nor fail certification: the status
						// becomes UNSET, the detail fields are cleared and DeviceError is left as
						// it was.
						tmpDevData.SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.CERTIFICATION_STATUS, AcCommon.SettingDefine.CERTIFICATION_UNSET);
						tmpDevData.SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.DETAIL_ERROR_ID, 0);
						tmpDevData.SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.DETAIL_ERROR_MESSAGE, string.Empty);
					}

					// 証明書残日数取得
					if (devInfo.CertExpiratDate > System.DateTime.MinValue)
					{
						// Written on every completed update whatever the outcome, but only when a
						// date later than MinValue was received.
						tmpDevData.SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.COL365, devInfo.CertExpiratDate);
					}

					SetDevDataState(tmpDevData);
				}
			}

			// The same text is stored on devInfo and returned, so callers can read it from either
			// place.
			devInfo.Message = retStr.ToString();
			return retStr.ToString();
		}

		/// <summary>
		/// 二次対応
		/// </summary>
		private bool GetReworkProgressMessage(AcCommon.TargetDeviceInfo devInfo, ref StringBuilder sb, ref int isStateOk)
		{
			int ret = Utility.GetDllErrClass(devInfo.Result);
			int detail = Utility.GetDllErrDetail(devInfo.Result);

			// 該当Extでなければ終了
			switch (ret)
			{
			// For any class outside these eight, the method returns false before touching sb or
			// isStateOk, so the caller's own handling applies unchanged.
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_PING_AVAILABLE:
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_AVAILABLE_UNMATCH:
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_PING_AVAILABLE_UNMATCH:
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_AVAILABLE_CERT:
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_AVAILABLE_UPDATE_FILE:
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_AVAILABLE_EXEC_APP:
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_AVAILABLE_RUNNING_APP:
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_AVAILABLE_RUNNING_SYS:
				break;
			default:
				return false;
			}

			int retID = 0;
			// level is shown as level + 1 out of 8, e.g. CLASS_AVAILABLE_CERT gives level 4 and
			// the prefix "[ 5 / 8 ] ". CERT and UPDATE_FILE share level 4 and one wording, and
			// UNMATCH and RUNNING_APP share wording 13070001.
			int level = 0;
			switch (ret)
			{
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_PING_AVAILABLE:
				retID = 13500002;
				level = 1;
				break;
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_AVAILABLE_UNMATCH:
				retID = 13070001;
				level = 2;
				break;
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_PING_AVAILABLE_UNMATCH:
				retID = 13080001;
				level = 3;
				break;
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_AVAILABLE_CERT:
				retID = 13160001;
				level = 4;
				break;
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_AVAILABLE_UPDATE_FILE:
				retID = 13160001;
				level = 4;
				break;
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_AVAILABLE_EXEC_APP:
				retID = 13500003;
				level = 5;
				break;
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_AVAILABLE_RUNNING_APP:
				retID = 13070001;
				level = 6;
				break;
			case AcCommon.RetValErr.RESPONSE_DISCOVER_RESULT_EXT.CLASS_AVAILABLE_RUNNING_SYS:
				retID = 13500004;
				level = 7;
				break;
			}

			// The prefix ends with " : ", so the caller's detail text, appended after this method
			// returns, follows on the same line.
			sb.Append("[ ");
			sb.Append((level + 1).ToString());
			sb.Append(" / ");
			sb.Append(8.ToString());
			sb.Append(" ] ");
			sb.Append(this.WordCtrl.GetWord(retID));
			sb.Append(" : ");

			// Only success details are handled; for any other detail nothing more is appended and
			// isStateOk is left alone, so the caller's detail switch adds the reason.
			switch (detail)
			{
			// 固有結果(ok, レポート)
			case AcCommon.RetValErr.RESPONSE_OK:
			case AcCommon.RetValErr.RESPONSE_DETAIL_OK_NO_CHANGE:
			case AcCommon.RetValErr.RESPONSE_OK_REBOOT_READY:
			case AcCommon.RetValErr.RESPONSE_WARNING_NO_RECORD:
			case AcCommon.RetValErr.RESPONSE_WARNING_SCHEDULE:
			case AcCommon.RetValErr.RESPONSE_WARNING_PREV_NO_REG:
			case AcCommon.RetValErr.RESPONSE_WARNING_INITIALIZING:
			case AcCommon.RetValErr.RESPONSE_WARNING_RECORDER_FACTOR:
				if (devInfo.DeviceState == AcCommon.SystemAdmin.eProgressDeviceStates.COMPLETED)
				{
					sb.Append(this.WordCtrl.GetWord(11150001));	// "接続完了"
				}
				// Set to 1 even when the device has not reached COMPLETED, though only a completed
				// device gets the completion wording.
				isStateOk = 1;
				break;
			}

			// Tells the caller that a prefix was written, which it uses to suppress its generic
			// fallback message.
			return true;
		}

		/// <summary>
		/// デスクトップのツール群をためるディレクトリのPathを取得する
		/// </summary>
		/// <returns>デスクトップのツール群をためるディレクトリのPath</returns>
		public string GetDeskTopToolDir()
		{
			// The folder name comes from a wording lookup, so the path follows the wording
			// language; the folder is not created here.
			return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), this.WordCtrl.GetWord(11100001));
		}

		/// <summary>
		/// 指定されたパスをExplorerで開く<br/>
		/// 特別対応した終了処理
		/// </summary>
		public void OpenExplorer()
		{
			// A missing directory is skipped without any error.
			if (System.IO.Directory.Exists(this._explorerOpenPath))
			{
				System.Diagnostics.Process.Start(this._explorerOpenPath);
			}
			// The path is cleared whether or not it was opened, so each stored path gets one
			// attempt.
			this._explorerOpenPath = string.Empty;
		}


		/// <summary>
		/// ログ分析のパスをExplorerで開く
		/// </summary>
		public void OpenPlatLogExplorer()
		{
			// The flag is set before the existence check, so it becomes true even when nothing
			// opens.
			_isPlatLogExplorerOpened = true;

			if (System.IO.Directory.Exists(this._logAnalysisPath))
			{
				System.Diagnostics.Process.Start(this._logAnalysisPath);
			}
			// As in OpenExplorer, the path is cleared after a single attempt.
			this._logAnalysisPath = string.Empty;
		}

		/// <summary>
		/// NICの情報を最新にする
		/// </summary>
		/// <remarks>
		/// IP・・・接続先の絞込みもしている。<br/>
		/// Subnet・・・接続先の絞込みもしている。
		/// </remarks>
		public void UpdatePCNicData()
		{
			// With an empty NicList the method returns before changing or saving any option data.
			var nicCard = new NetworkCardDataClass();
			if (nicCard.NicList.Count == 0)
			{
				return;
			}

			// The NIC is chosen by the MAC saved in the options; if that NIC is gone, the first
			// listed NIC is used instead and its MAC is saved with '-' separators.
			var conNic = nicCard.GetNicInfo(_optionData.NicMacAddr);
			if (conNic == null)
			{
				conNic = nicCard.NicList[0];
				_optionData.NicMacAddr = AcCommon.ConvertMAC.ToString(conNic.MacAddr, "-");
				// Wireless is only ever set to true here, when the fallback NIC is not wired; it
				// is never reset.
				if (!conNic.WiredNicFlg)
				{
					_optionData.Wireless = true;
				}
			}
			_optionData.NicNumber = conNic.NicNo;
			_itemValue.MyIPAddr = conNic.IPv4Address;
			_itemValue.MySubnet = conNic.SubnetMask;
			_itemValue.MyGateway = conNic.GatewayAddress;
			// オプション設定<br/>
			// 「IPアドレスの自動でのみ反映
			_itemValue.IpAutoStartIP = _itemValue.MyIPAddr;
			// IpAutoStartIP starts as the PC's own address and is moved one past it below when the
			// subnet allows a range.
			_itemValue.IpAutoSubNet = AcCommon.ConvertIp.ToString(_itemValue.MySubnet);
			// When the NIC reports no gateway, the gateway falls back to the network address + 1;
			// see GetGatewayAddrByAutoApply.
			_itemValue.IpAutoGateway = AcCommon.ConvertIp.ToString(GetGatewayAddrByAutoApply());

			//機器搬入オーバーレイ用IPに現在のPCのIPアドレスを保存する
			this.OptionData.SelIpAddr = AcCommon.ConvertIp.ToString(conNic.IPv4Address);

			int Mask = _itemValue.MySubnet;
			byte[] myip = AcCommon.ConvertIp.ToByteArray(_itemValue.MyIPAddr);
			byte[] subnet = AcCommon.ConvertIp.ToByteArray(_itemValue.MySubnet);
			byte[] netid = new byte[myip.Length];
			for (int index = 0; index < myip.Length; ++index)
			{
				netid[index] = (byte)(myip[index] & subnet[index]);
			}
			// The inverted mask with its four bytes reversed gives the host part as a plain
			// integer. With a /24 mask held as 0x00FFFFFF, ~Mask is 0xFF000000 and the swap gives
			// 255; /31 gives 1 and /32 gives 0.
			int hostid = (int)((~Mask & 0xFF000000) >> 24)
				| (~Mask & 0x00FF0000) >> 8
				| (~Mask & 0x0000FF00) << 8
				| (~Mask & 0x000000FF) << 24;
			// A value of 1 or less leaves no usable host addresses, so the range is stored as 0..0
			// and IpAutoStartIP stays the PC's own address.
			if (hostid <= 1)
			{
				_itemValue.IPSettableMin = 0;
				_itemValue.IPSettableMax = 0;
			}
			else
			{
				// Min and max are kept as host-order integers so they can be incremented; in the
				// /24 example min is the network + 1 and max is the network + 254, which leaves
				// out the broadcast address.
				int ipSettableMin = AcCommon.ConvertIp.ToInt(netid);
				ipSettableMin = System.Net.IPAddress.HostToNetworkOrder(ipSettableMin);
				ipSettableMin++;
				int ipSettableMax = AcCommon.ConvertIp.ToInt(netid);
				ipSettableMax = System.Net.IPAddress.HostToNetworkOrder(ipSettableMax);
				ipSettableMax += hostid - 1;
				// IpAutoStartIP is held in network order, so it is converted to host order,
				// incremented and converted back; past the maximum it wraps to the minimum, e.g. a
				// PC at x.y.z.254 in a /24 gets x.y.z.1. IPSettableMin and IPSettableMax stay in
				// host order.
				int ipWork = System.Net.IPAddress.NetworkToHostOrder(_itemValue.IpAutoStartIP);
				ipWork++;
				if (ipWork > ipSettableMax)
				{
					ipWork = ipSettableMin;
				}
				ipWork = System.Net.IPAddress.HostToNetworkOrder(ipWork);
				_itemValue.IpAutoStartIP = ipWork;
				_itemValue.IPSettableMin = ipSettableMin;
				_itemValue.IPSettableMax = ipSettableMax;
			}
			// オプション設定に反映
			OptionData.Save(AcCommon.SharedInstance.AppDataPath);
		}

		/// <summary>
		/// 自動固定IPでの、ゲートウェイアドレスを取得
		/// </summary>
		/// <returns>ゲートウェイアドレス</returns>
		private int GetGatewayAddrByAutoApply()
		{
			// 指定アドレスが消えた時対応で、自分のPCのネットワークアドレスに1足したものを算出する。
			int addr = _itemValue.MyGateway;
			// Zero means the NIC reported no gateway. & binds tighter than |, so the result is (ip
			// & mask) with bit 1 << 24 set, which in the byte order above is the last octet's
			// lowest bit: x.y.z.10/24 gives x.y.z.1.
			if (addr == 0)
			{
				int ip = _itemValue.MyIPAddr;
				int mask = _itemValue.MySubnet;
				addr = ip & mask | 1 << 24;
			}
			return addr;
		}

		/// <summary>
		/// Excel2010以上がインストールされているかを確認する
		/// </summary>
		/// <returns>有無</returns>
		private bool IsExistExcel2010()
		{
			// Excelのインストール確認
			Type type = Type.GetTypeFromProgID("Excel.Application");
			// GetTypeFromProgID returns null when the ProgID is not registered on this machine.
			if (type == null)
			{
				return false;
			}
			// Creating the instance starts the COM server; the object is used only to read its
			// Version property.
			object AppObj = Activator.CreateInstance(type);
			if (AppObj == null)
			{
				return false;
			}

			// バージョン番号の取得
			string versionName = AppObj.GetType().InvokeMember("Version",
			                                                   System.Reflection.BindingFlags.GetProperty,
			                                                   null,
			                                                   AppObj,
			                                                   null).ToString();
			double versionNo;
			// Version is read late-bound as a string; a value that double.TryParse cannot read
			// under the current culture counts as not installed.
			if (!double.TryParse(versionName, out versionNo))
			{
				return false;
			}

			// Excel2010は14.0
			if (versionNo >= 14.0)
			{
				return true;
			}
			return false;
		}

		#endregion
	}
}
