/*
 * Responds to background-processing callbacks and drives the command bar, system options and IP
 * auto-setting for the main controller. Progress callbacks create ONVIF bindings, convert
 * per-device results into temporary data, and on completion commit that data and reload the
 * thumbnails. Control-bar helpers fill the notification flyout and set the bell count from the
 * flyout's message list. The option dialog is built from separate view models, and when it is
 * accepted each view model's data is saved and only the changed areas are refreshed. IP
 * auto-setting runs in three stages: it starts the model behind a progress window, returns to the
 * UI thread when done, and applies the result after the user confirms a list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.Spec.HTTPDigest;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using WpfControl = Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
	/// <summary>
	/// PSS CTアプリケーションを制御します。
	/// </summary>
	public partial class MainController
	{
		#region ProgressWindow Callback

		// Onvifプロトコル用Wrapper生成コールバック
		private void OnvifBindingCallBack(TargetDeviceInfo devInfo, out AcOnvifProtocol.Wslib.ONVIF.ONVIFBinding binding)
		{
			// バインディングオブジェクト生成
			binding = new AcOnvifProtocol.Wslib.ONVIF.ONVIFBinding();

			// The out parameter is always assigned, so with a null devInfo the caller gets a
			// default binding with no digest credentials and no timeouts set.
			if (devInfo == null)
			{
				return;
			}

			// The bitwise OR adds HTTP digest to whatever security mode flags the new binding
			// already carries, rather than replacing them.
			binding.SecurityMode |= AcOnvifProtocol.Wslib.ONVIF.ONVIF_SecurityMode.HTTPDigest;

			// A new digest info object is created per binding, so each device's credentials are
			// held separately and are taken from that device's UserName and Password.
			binding.HTTPDigestInfomation = new AcOnvifProtocol.Wslib.Spec.HTTPDigest.HTTPDigestInfo();
			binding.HTTPDigestInfomation.Request.Username = devInfo.UserName;
			binding.HTTPDigestInfomation.Request.Password = devInfo.Password;
			binding.HTTPDigestInfomation.Request.UseBeforeResponse = true;

			// 各Timeoutを5秒に設定
			binding.OpenTimeout = new TimeSpan(0, 0, 5);
			binding.ReceiveTimeout = new TimeSpan(0, 0, 5);
			binding.SendTimeout = new TimeSpan(0, 0, 5);
			binding.CloseTimeout = new TimeSpan(0, 0, 5);

			return;
		}

		/// <summary>
		/// 処理状態変化通知
		/// </summary>
		private void SetDataRequestStateCallBack(TargetDeviceInfo devInfo)
		{
			// The state change is always forwarded to the progress handling first; only afterwards
			// is the device's data converted into temporary storage.
			ProccessStateCallBack(devInfo);

			// Devices whose DevType is 5 get the state notification but no temporary data
			// conversion.
			if( devInfo.DevType != 5 )
			{
				// Tmpデータ保存
				_mainModel.SetDataConvert(devInfo);
			}

			return;
		}

		/// <summary>
		/// 処理終了
		/// </summary>
		private void SetDataRequestEndCallBack()
		{
			// IPA Tmp設定の保存データ反映
			_mainModel.SetTmpToOfficial();

			// バージョンチェック
			NewFirmCheck();

			// プログレスウィンドウ終了
			ProccessEndCallBack();

			// サムネイルデータ初期化
			_thumbnailVM.SetItemData(_mainModel.GetItemData_ThumbnailView());
			// Thumbnails start only after the temporary data has been committed, the firmware
			// check has run, the progress window has closed and the thumbnail items have been
			// reloaded from the model.
			StartThumbnail();
		}

		#endregion

		#region Control Bar private
		/// <summary>
		/// ツール起動時のバージョンチェック
		/// </summary>
		private void ToolNewVerCheck()
		{
			// データベース取得
			List<ViewItemData> itemData = _mainModel.GetItemData_FlyoutMessage_NewVersion();

			// A null list from the model leaves the flyout and the bell count unchanged; the count
			// is recomputed only when new items were set.
			if (itemData != null)
			{
				// フライアウト項目の作成
				_flyoutMessageVM.SetItemData(itemData);

				// 通知アイコンの有無を確認
				CmdBarNotificateIconCheck();
			}
		}

		/// <summary>
		/// ディスク容量のチェック
		/// </summary>
		private void DiskCapaCheck()
		{
			// データベース取得
			List<ViewItemData> itemData = _mainModel.GetItemData_FlyoutMessage_DiskCapa();

			// Same pattern as the new-version check: the flyout is refilled and the bell count is
			// recalculated only for non-null disk capacity data.
			if (itemData != null)
			{
				// フライアウト項目の作成
				_flyoutMessageVM.SetItemData(itemData);

				// 通知アイコンの有無を確認
				CmdBarNotificateIconCheck();
			}
		}

		/// <summary>
		/// 新着アドバイスのチェック
		/// </summary>
		private void NewAdCheck()
		{
			// データベース取得
			List<ViewItemData> itemData = _mainModel.GetItemData_FlyoutMessage_NewAd();

			// Same pattern for new advice messages; a null result changes nothing.
			if (itemData != null)
			{
				// フライアウト項目の作成
				_flyoutMessageVM.SetItemData(itemData);

				// 通知アイコンの有無を確認
				CmdBarNotificateIconCheck();
			}
		}

		/// <summary>
		/// ユーザー関連の情報表示
		/// </summary>
		private void UserInformMessage()
		{
			// データベース取得
			List<ViewItemData> itemData = _mainModel.GetItemData_FlyoutMessage_UserInfo();

			// Same pattern for user information messages; a null result changes nothing.
			if (itemData != null)
			{
				// フライアウト項目の作成
				_flyoutMessageVM.SetItemData(itemData);

				// 通知アイコンの有無を確認
				CmdBarNotificateIconCheck();
			}
		}

		/// <summary>
		/// システムオプション設定ビューをオープン
		/// </summary>
		private void OpenOptionMain()
		{
			// The NIC data is reloaded before the dialog opens, so the main view's NIC address
			// text and the option pages reflect the PC's current adapters.
			_mainModel.UpdatePCNicData();
			_mainVM.NicIPAddr = _mainModel.GetNicIPSubString();

			// A new option view model is created on every call, and its events are routed to the
			// common admin console event handler.
			_optionMainVM = new OptionMainViewModel();
			_optionMainVM.AdminConsoleEvent += AdminConsoleEventProcess;

			Dictionary<string, ViewModelBase> optionViewModelList = new Dictionary<string, ViewModelBase>();

			// Navigation
			_firstVM = new FirstViewModel(860, 600, AcWpfDefine.Margin8pxW, AcWpfDefine.Margin4pxH);
			_firstVM.SetItemData(_mainModel.GetItemData_FirstView(Visibility.Collapsed));
			// Each page is stored under its own OptionViewModelItem key; Dictionary.Add throws if
			// the same key is added twice.
			optionViewModelList.Add(OptionMainViewModel.OptionViewModelItem.First, _firstVM);

			// 転送情報
			_optionTransInfoVM = new OptionTransInfoViewModel();
			_optionTransInfoVM.SetItemData(_mainModel.GetItemData_OputinTransInfoData());
			optionViewModelList.Add(OptionMainViewModel.OptionViewModelItem.Trans, _optionTransInfoVM);

			// 保存先
			_optionSavePathVM = new OptionSavePathViewModel();
			_optionSavePathVM.SetItemData(_mainModel.GetItemData_OputinSavePathData());
			optionViewModelList.Add(OptionMainViewModel.OptionViewModelItem.Save, _optionSavePathVM);

			// 汎用
			_optionGeneralVM = new OptionGeneralViewModel();
			_optionGeneralVM.SetItemData(_mainModel.GetItemData_OputinGeneralData());
			optionViewModelList.Add(OptionMainViewModel.OptionViewModelItem.General, _optionGeneralVM);

			// ログイン
			_entryLoginUserVM = new WpfControl.EntryLoginUserViewModel(860, 600, AcWpfDefine.Margin8pxW, AcWpfDefine.Margin4pxH, false);
			_entryLoginUserVM.SetItemData(_mainModel.GetItemData_EntryLoginUserView(Visibility.Collapsed));
			optionViewModelList.Add(OptionMainViewModel.OptionViewModelItem.Login, _entryLoginUserVM);

			// バージョン情報
			_optionVersionInfoVM = new OptionVersionInfoViewModel();
			_optionVersionInfoVM.SetItemData(_mainModel.GetItemData_OputinVersionInfoData());
			optionViewModelList.Add(OptionMainViewModel.OptionViewModelItem.Version, _optionVersionInfoVM);

			// ディレクトリビュー
			List<ViewItemData> itemData = new List<ViewItemData>();

			// The option main view receives two items: the page dictionary under
			// ViewModelDictionary and the current light or dark theme under ThemeColor.
			ViewItemData item = new ViewItemData();
			item.ItemID = (int)Define.ItemID.ViewModelDictionary;
			item.Value = optionViewModelList;
			itemData.Add(item);

			item = new ViewItemData();
			item.ItemID = (int)Define.ItemID.ThemeColor;
			item.Value = _mainModel.ThemeLorD;
			itemData.Add(item);

			_optionMainVM.SetItemData(itemData);

			// Nothing is saved unless the window returns true. On true the steps run in order:
			// save the page data, save the login entry, apply the certificate validation settings
			// to HTTP, then reset the device controller's user info.
			if (AcWpfUtility.OpenSimpleWindowView(_optionMainVM, (int)StartupEvent.LabelDefSysKind.SystemMain, Utility.GetWindowIcon(), _mainWindow, _mainModel.ThemeLorD, false, false))
			{
				// 設定情報保存
				OpenInfoSave();

				// ログイン情報の保存（オプションキャンセル時用）
				_mainModel.SetItemData_EntryLoginUserView(_entryLoginUserVM.GetItemData());

				//  サーバ証明書検証オプションを反映
				ProtocolHttp.SetCertValidOption(_mainModel.OptionData.CertificateValid, _mainModel.OptionData.CertificateValidTime);

				// ユーザー情報の初期化
				_mainModel.InitializeDeviceCtrlIsUserInfo();
			}
		}

		/// <summary>
		/// システムオプション設定ビューの設定値を保存
		/// </summary>
		private void OpenInfoSave()
		{
			// Only the ViewModelDictionary item is handled. Other items returned by the option
			// view model, such as ThemeColor, fall through the switch and are ignored.
			foreach (ViewItemData mainitem in _optionMainVM.GetItemData())
			{
				switch (mainitem.ItemID)
				{
					case (int)Define.ItemID.ViewModelDictionary:
						{
							// Each page's data is written in turn. The change checks below run
							// after each page's write, so every page triggers its own pass over
							// the flags.
							foreach (ViewModelBase valueitem in ((Dictionary<string, ViewModelBase>)mainitem.Value).Values)
							{
								// 書込
								_mainModel.SetSaveOptionInfo(valueitem.GetItemData());

								// Ai合成プラグインの起動パラメータ設定
								SetAiOnsiteStartParameter();

								// A language change reloads the word environment, refreshes every
								// view's text, recomputes the device state text, and then redraws
								// the device list in the new language.
								if (_mainModel.OptionChange_Language)
								{
									_mainModel.SetupWordEnvironment(_mainModel.OptionData.Language);
									UpdateWord();

									_mainModel.SetDevDataState();

									// 一覧の表示
									DispDeviceListData();
								}

								// A theme change first switches the application theme, then pushes
								// the new brushes into the views that hold their own colors.
								if (_mainModel.OptionChange_ThemeColor)
								{
									_mainModel.ChangeTheme(_mainModel.OptionData.ThemeColor);

									UpdateColor();
								}

								// A navigation menu change reloads the initialize, download and IP
								// setting views, because the model builds their item data from the
								// navigation options.
								if (_mainModel.OptionChange_NavigationMenu)
								{
									// 初期化の値を変更
									_initializeSettingsVM.SetItemData(_mainModel.GetItemData_InitializeSettingsView());
									_downloadFileVM.SetItemData(_mainModel.GetItemData_DownloadFileView());
									_downloadFileVM.SetWord();

									// IPAの表示を変更
									_ipSetupMainVM.SetItemData(_mainModel.GetItemData_IpSetting());
								}

								// When the selected NIC changes, the NIC data is reloaded before
								// the address text and the IP setting view are rebuilt, so both
								// use the new adapter.
								if (_mainModel.OptionChange_SelNic)
								{
									_mainModel.UpdatePCNicData();
									_mainVM.NicIPAddr = _mainModel.GetNicIPSubString();
									_ipSetupMainVM.SetItemData(_mainModel.GetItemData_IpSetting());						// IPA
								}

								// A font size change reloads words, recomputes margins, sets the
								// current menu to 0 and _isToolClosed to false, and then closes
								// the main window.
								if (_mainModel.OptionChange_FontSize)
								{
									_mainModel.SetupWordEnvironment(_mainModel.OptionData.Language);
									CalcMargin();
									_currentMenuID = 0;																	// Topに戻る
									_isToolClosed = false;
									_mainWindow.Close();
								}

								// The firmware version-up view is reloaded only when the Cu980
								// area visibility option changed.
								if (_mainModel.OptionChange_Cu980AreaVisible)
								{
									_firmVersionUpVM.SetItemData(_mainModel.GetItemData_FirmVersionUpView());
								}
							}
						}
						break;
				}
			}

			// Navigation is rebuilt after all pages are processed, whether or not anything
			// changed, so the menu always reflects the saved options.
			if (_mainModel != null && _navigationVM != null)
			{
				// The ONVIF menu set is used when the current device list is either ONVIF list
				// (normal or error); every other list uses the standard menu.
				if (_currentDevListVM == _deviceListVM_Onvif || _currentDevListVM == _deviceListVM_Err_Onvif)
				{
					_mainModel.Initialize_NaviMenu_onvif();
				}
				else
				{
					// Navi
					_mainModel.Initialize_NaviMenu();
				}

				_navigationVM.SetItemData(_mainModel.GetItemData_NavigationView());
			}
		}

		/// <summary>
		/// 系統オプション設定ビューの設定値を保存（ナンバーキャッチ用）
		/// </summary>
		private void SaveNumberCatchSettingData(List<ViewItemData> optionViewItemData)
		{
			// ファイルパス取得
			string filename = Path.Combine(SharedInstance.AppDataPath, "NumberCatch.xml");

			// ファイルを読み込み
			XElement xml = XElement.Load(filename);

			// The whole XML file is loaded once, changed in memory for each item, and written back
			// once at the end; an exception part way through leaves the file on disk unchanged.
			foreach (ViewItemData item in optionViewItemData)
			{
				switch (item.ItemID)
				{
					case (int)Define.ItemID.OptionNumberCatch_PixelPositiveRateBest:
						// The child element name is the enum member's name. For example, an item
						// with ID OptionNumberCatch_PlateTiltLimit and Value 15 sets
						// OptionNumberCatch_PlateTiltLimit/Value to "15". The file must already
						// have that element with a Value child, or the chained Element call yields
						// null and the assignment throws. Item IDs without a case here are
						// skipped.
						xml.Element(Define.ItemID.OptionNumberCatch_PixelPositiveRateBest.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PixelPositiveRateBetter:
						xml.Element(Define.ItemID.OptionNumberCatch_PixelPositiveRateBetter.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlateTiltLimit:
						xml.Element(Define.ItemID.OptionNumberCatch_PlateTiltLimit.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlateTiltLimitBest:
						xml.Element(Define.ItemID.OptionNumberCatch_PlateTiltLimitBest.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlateTiltLimitBetter:
						xml.Element(Define.ItemID.OptionNumberCatch_PlateTiltLimitBetter.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBest:
						xml.Element(Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBest.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBetter:
						xml.Element(Define.ItemID.OptionNumberCatch_BrightnessDifferenceRatioBetter.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_DetectionAreaRateBest:
						xml.Element(Define.ItemID.OptionNumberCatch_DetectionAreaRateBest.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_DetectionAreaRateBetter:
						xml.Element(Define.ItemID.OptionNumberCatch_DetectionAreaRateBetter.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_NumberOfRecognitionResultsBest:
						xml.Element(Define.ItemID.OptionNumberCatch_NumberOfRecognitionResultsBest.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_NumberOfRecognitionResultsBetter:
						xml.Element(Define.ItemID.OptionNumberCatch_NumberOfRecognitionResultsBetter.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBest:
						xml.Element(Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBest.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter:
						xml.Element(Define.ItemID.OptionNumberCatch_RecognitionResultAgreementRateBetter.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlateWidthJudgmentConditions:
						xml.Element(Define.ItemID.OptionNumberCatch_PlateWidthJudgmentConditions.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlateTiltJudgmentConditions:
						xml.Element(Define.ItemID.OptionNumberCatch_PlateTiltJudgmentConditions.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_LuminanceDifferenceJudgmentCondition:
						xml.Element(Define.ItemID.OptionNumberCatch_LuminanceDifferenceJudgmentCondition.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_DetectionAreaRate:
						xml.Element(Define.ItemID.OptionNumberCatch_DetectionAreaRate.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_LineTheTedianOfTheDetectionAreaStates:
						xml.Element(Define.ItemID.OptionNumberCatch_LineTheTedianOfTheDetectionAreaStates.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_DataDeDetectedDisplayedStates:
						xml.Element(Define.ItemID.OptionNumberCatch_DataDeDetectedDisplayedStates.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_SavedProjectName:
						xml.Element(Define.ItemID.OptionNumberCatch_SavedProjectName.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_MaximumNumberatchDetectionTime:
						xml.Element(Define.ItemID.OptionNumberCatch_MaximumNumberatchDetectionTime.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_DataLossRate:
						xml.Element(Define.ItemID.OptionNumberCatch_DataLossRate.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishR:
						xml.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishR.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishG:
						xml.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishG.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishB:
						xml.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorAccomplishB.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishR:
						xml.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishR.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishG:
						xml.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishG.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishB:
						xml.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewColorUnaccomplishB.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundR:
						xml.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundR.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundG:
						xml.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundG.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundB:
						xml.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewBackgroundB.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlatePositionViewLineThickness:
						xml.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewLineThickness.ToString()).Element("Value").Value = item.Value.ToString();
						break;

					case (int)Define.ItemID.OptionNumberCatch_PlatePositionViewTransmittance:
						xml.Element(Define.ItemID.OptionNumberCatch_PlatePositionViewTransmittance.ToString()).Element("Value").Value = item.Value.ToString();
						break;
				}
			}

			// システムオプション系統設定ビューの設定値を書込
			xml.Save(filename);
		}

		/// <summary>
		/// Wordデータ更新
		/// </summary>
		private void UpdateWord()
		{
			// 各ビューのワード更新
			_mainVM.SetWord();
			_mainVM.MakeFont();

			// Navigation items are rebuilt rather than only re-labelled, because the model creates
			// their text from the current word table.
			_navigationVM.SetItemData(_mainModel.GetItemData_NavigationView());

			_flyoutMessageVM.WordUpdate();
			_flyoutMessageVM.MakeFont();

			// メインタイトルバー
			ChangeCommandBerMenu((int)Define.ID.MenuID.Top);

			_thumbnailVM.MakeFont();

			//一覧表示
			DispDeviceListData();

			// The tab page selection is reset to the first tab after the language refresh.
			_tabPageVM.SelectTabIndex = 0;

			// 各メニューの更新
			_ipSetupMainVM.SetWord();
			_ipSetupMainVM.MakeFont();

			_recorderSettingsVM.SetComboItemData(_mainModel.GetItemData_RecComboSettings());
			_recorderSettingsVM.MakeFont();

			_sendCgiListVM.MakeFont();

			AiOnsiteLearningViewVM.MakeFont();

			CertManagementVM.MakeFont();
			_downloadFileVM.MakeFont();

			_uploadFileVM.MakeFont();
			_uploadFileVM.SetComboItemData(_mainModel.GetComboList_UploadFileView());

			_firmVersionUpVM.MakeFont();

			_initializeSettingsVM.MakeFont();

			_camStatusDispVM.MakeFont();

			// 外部ソフトインストール
			_extSoftInstallVM.MakeFont();
			// Each external-app view gets its combo list and app dictionary from the model using
			// its own numeric key; the same key is passed to both calls for a given view.
			_extSoftInstallVM.SetComboItemData(_mainModel.GetExtAppComboList(18));
			_extSoftInstallVM.SetAiRelayAppList(_mainModel.GetExtAppDic(18).Values.ToList());

			// ライセンスキー発行
			_extSoftKeyIssueVM.MakeFont();
			_extSoftKeyIssueVM.SetComboItemData(_mainModel.GetExtAppComboList(19));
			_extSoftKeyIssueVM.SetAiRelayAppDic(_mainModel.GetExtAppDic(19));
			// The AI relay combo list is built from the view model's ExtAppSupportDataDic, so
			// SetAiRelayAppDic must run first to fill that dictionary.
			_extSoftKeyIssueVM.SetAiRelayComboItemData(_mainModel.GetAiProcessingRelayAppComboList(_extSoftKeyIssueVM.ExtAppSupportDataDic));

			// ライセンスキー入力
			_extSoftKeyEntryVM.MakeFont();
			_extSoftKeyEntryVM.SetComboItemData(_mainModel.GetExtAppComboList(20));
			_extSoftKeyEntryVM.SetAiRelayAppDic(_mainModel.GetExtAppDic(20));
			_extSoftKeyEntryVM.SetAiRelayComboItemData(_mainModel.GetAiProcessingRelayAppComboList(_extSoftKeyEntryVM.ExtAppSupportDataDic));

			// 外部アプリケーション設定
			_extSoftSettingVM.MakeFont();
			_extSoftSettingVM.SetComboItemData(_mainModel.GetExtAppComboList(21));

			// 外部ソフトアンインストール
			_extSoftUnInstallVM.MakeFont();
			_extSoftUnInstallVM.SetComboItemData(_mainModel.GetExtAppComboList(22));
			_extSoftUnInstallVM.SetPartnerAppComboItemData(_mainModel.GetPartnerAppComboList());
			_extSoftUnInstallVM.SetAiRelayAppDic(_mainModel.GetExtAppDic(22));
			// Uninstall uses GetAiRelayComboList, while the issue and entry views use
			// GetAiProcessingRelayAppComboList; each is built from the view's own support
			// dictionary, which is set just before.
			_extSoftUnInstallVM.SetAiRelayComboItemData(_mainModel.GetAiRelayComboList(_extSoftUnInstallVM.ExtAppSupportDataDic));

			// 外部アプリケーションコンテナ起動
			_extEdgeContainerVM.MakeFont();
			_extEdgeContainerVM.SetSupportAppDic(_mainModel.GetExtAppDic(24));
			_extEdgeContainerVM.SetComboItemData(_mainModel.GetExtAppComboList(24));

			//ワードデータベース更新
			_mainModel.DBfromWordsTableCreate();
		}

		/// <summary>
		/// 画面色変更
		/// </summary>
		private void UpdateColor()
		{
			// フライアウトの色設定を実施
			_flyoutMessageVM.CtrlBackGroundColor = (SolidColorBrush)App.Current.FindResource("FlyoutBackGroundBase");
			// The flyout brushes are looked up again from the application resources, which now
			// hold the new theme, and ColorUpdate is called after all four are set. The
			// IsColorChange flags below are flipped rather than set to true, so each call gives a
			// new value and bound views see a change every time.
			_flyoutMessageVM.CtrlItemBackGroundColor = (SolidColorBrush)App.Current.FindResource("FlyoutItemBackGroudBase");
			_flyoutMessageVM.CtrlItemForeGroundColor = (SolidColorBrush)App.Current.FindResource("FlyoutForeGroudBase");
			_flyoutMessageVM.CtrlItemButtonColor = (SolidColorBrush)App.Current.FindResource("FlyoutButtonBase");
			_flyoutMessageVM.ColorUpdate();

			// 色を各プロパティにセットするリプレースを有効化（カラーBaseを使用するViewのCaliburnMessage:Bind～[プロパティ名]=[カラーキー]を無効化）
			_commandBarVM.IsColorChange = !_commandBarVM.IsColorChange;

			// ナビゲーションバーの色を変更するためにデータ初期化
			_navigationVM.SetItemData(_mainModel.GetItemData_NavigationView());

			// サムネイルの色更新
			_thumbnailVM.IsColorChange = !_thumbnailVM.IsColorChange;

			// LPR/PPR学習画像の色の更新
			AiOnsiteLearningViewVM.IsColorChange = !AiOnsiteLearningViewVM.IsColorChange;
		}

		/// <summary>
		/// オプション規定のカメラ証明書エラーメッセージ
		/// </summary>
		private void ErrModifCertErr(int errID)
		{
			// カメラ証明書エラー
			string caption = _mainModel.GetWord(11130047);
			// The message starts empty; only the two known certificate error IDs give it text.
			string msg = string.Empty;
			string optionBtn = _mainModel.GetWord(11150135);

			switch (errID)
			{
				case (int)StartupEvent.ErrDef.ID.CertificateEnabled:
					msg = _mainModel.GetWord(11150133);
					break;
				case (int)StartupEvent.ErrDef.ID.NotCertificateEnabled:
					// カメラ証明書のインストールはされているが、無効になっている
					msg = _mainModel.GetWord(11150134);
					break;
			}

			// Any other errID leaves the message empty, so the method returns without showing a
			// box.
			if (msg.Length <= 0)
			{
				return;
			}

			MessageBoxManager msgBox = new MessageBoxManager();
			msgBox.ThemeType = _mainModel.ThemeLorD;
			msgBox.WindowTitle = caption;
			msgBox.TextMessage = msg;
			// The custom first button carries the option button text, and the box uses Yes/No
			// buttons.
			msgBox.CustomMultiBtn1 = optionBtn;
			msgBox.MsgBoxButton = MessageBoxButton.YesNo;
			msgBox.MsgBoxImage = MessageBoxImage.Asterisk;

			// Choosing Yes opens the system option dialog, so the user can change the certificate
			// settings there.
			if (msgBox.OpenMessageBox() == MessageBoxResult.Yes)
			{
				OpenOptionMain();
			}
		}

		#endregion

		#region Control Pack Notificate(コントロールパック通知ベル関連)
		/// <summary>
		/// 通知ベルフライアウトメニューを開く
		/// </summary>
		private void CmdBarNotificatePanelOpen()
		{
			_flyoutMessageVM.OpenAllPanel();
		}

		/// <summary>
		/// 通知メッセージがある場合、通知ベルに設定する
		/// </summary>
		private void CmdBarNotificateIconCheck()
		{
			// The bell count is the number of messages in MsgCtrlListEvacuation; for example three
			// messages show "3". A null or empty list clears the count to an empty string.
			if (_flyoutMessageVM.MsgCtrlListEvacuation != null)
			{
				if (_flyoutMessageVM.MsgCtrlListEvacuation.Count > 0)
				{
					_commandBarVM.NotificateNum = _flyoutMessageVM.MsgCtrlListEvacuation.Count.ToString();
				}
				else
				{
					_commandBarVM.NotificateNum = string.Empty;
				}
			}
			else
			{
				_commandBarVM.NotificateNum = string.Empty;
			}
		}

		#endregion

		#region IP自動設定
		/// <summary>
		/// IP自動設定
		/// </summary>
		private void StartIPAutoSet()
		{
			// _isProcessing blocks a second start while a run is active. This method clears it
			// only on the no-target path; the successful path leaves it set.
			if (_isProcessing)
			{
				return;
			}

			_isProcessing = true;

			// The device list status is applied and the IP setting view's data is copied into the
			// model before the target list is built, so the targets use the current settings.
			ReflectDevListStatus();

			//  IPA設定の情報を取得
			_mainModel.SetItemData_IpSetting(_ipSetupMainVM.GetItemData());

			// 全台取得
			_mainModel.SetIPSetTargetDataToTmp(null);
			// Passing null marks all devices as IP setting targets in temporary data. The three
			// false flags are then passed to MakeTargetDeviceListForTmp to build the list of
			// devices to process.
			var targetdeviceinfo = _mainModel.MakeTargetDeviceListForTmp(false, false, false);

			// 対象デバイスがなければ、ここで処理終了;
			if (targetdeviceinfo.Count <= 0)
			{
				// With no target devices the user is told, and the processing flag is cleared, so
				// the feature can be started again.
				MsgDeviceNone(_mainModel.GetWord(11150120)); // IP自動設定に対応しているカメラがありません。
				_isProcessing = false;
				return;
			}

			// IP自動設定実行
			_cancelTokenSrc = new System.Threading.CancellationTokenSource();
			// A new cancellation source replaces any previous one. The end callback is attached
			// before ProcessStart, so completion always reaches IPAutoSetEndCallBack.
			IPAddrAutoSetModel ipAddrAutoSetModel = _mainModel.MakeIPAddrAutoSetModel();
			ipAddrAutoSetModel.CallbackEndProcess = IPAutoSetEndCallBack;

			// IPA中のアイコン制御
			OpenProgressWindow((int)Define.ItemID.OpenMsgBoxStartIPAddrAutoSetting, _mainWindow, "");

			// The progress window is opened before processing starts, so the end callback always
			// has a window to close.
			ipAddrAutoSetModel.ProcessStart();
		}

		/// <summary>
		/// IP自動設定完了時のモーダルレス終了処理
		/// </summary>
		private void IPAutoSetEndCallBack()
		{
			// UIスレッドに処理委譲
			SendOrPostCallback callback = delegate {
				// プログレス設定ウィンドウを消去
				CloseProgressWindow();

				OpenIpAutoSetConfirm();	// IP自動設定一覧操作
			};

			// The completion callback is posted through the stored synchronization context, so
			// closing the progress window and opening the confirmation dialog run on the UI thread
			// context held in _context.
			AcWpfUtility.SendEventToUI(_context, callback);
			return;
		}

		/// <summary>
		/// IP自動設定一覧操作
		/// </summary>
		private void OpenIpAutoSetConfirm()
		{
			// A new confirmation view model is created for each run and filled from the model's
			// auto-setting result.
			_deviceListConfirmVM = new DeviceListConfirmViewModel();
			_deviceListConfirmVM.AdminConsoleEvent += AdminConsoleEventProcess;

			List<ViewItemData> itemData = _mainModel.GetItemData_IpSettingAutoConfirm();
			_deviceListConfirmVM.SetItemData(itemData);

			SimpleWindowManager windowMng = MakeSimpleWindowMng();
			windowMng.ChildVM = _deviceListConfirmVM;
			windowMng.TitleWordID = 11130047;
			windowMng.VisibleButton = false;
			windowMng.ThemeType = _mainModel.ThemeLorD;

			// If the dialog is confirmed, the edited table, filter string and filtered IDs are
			// written back to the model, and then actual IP assignment starts. If it is dismissed,
			// all temporary device data is discarded, so nothing from this run is kept.
			if (windowMng.OpenSimpleRemoveWindowView())
			{
				// 有効の場合
				_mainModel.ReflectIPSetting(_deviceListConfirmVM.DeviceDataTable, _deviceListConfirmVM.FilterString, _deviceListConfirmVM.FilterUniqueIdList, false);

				// IP再割当て
				StartIPAddrSetting();
			}
			else
			{
				// 無効の場合
				// 設定を反映しない
				_mainModel.DeleteAllTmpDevData();
			}
		}
		#endregion
	}
}
