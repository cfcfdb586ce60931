/*
 * Backs the address setup screen, where three flags pick one of three modes: searching a range
 * from a start address, editing device addresses one by one, or assigning addresses from a
 * selected file. When a mode flag is set to true, its setter shows that mode's area, hides the
 * other two areas and sets the confirm button's label and tooltip. Each mode setter then calls
 * ChangeEnabledBtnConfirm, which also runs after every port validation and every file path change.
 * SetItemData loads incoming values into the split octet fields, ports and limits, and GetItemData
 * joins them back into dotted strings. ConfirmCommandProcess raises one event per mode, and in
 * file mode it turns the handler's result code into an error message box.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Net;
using System.Text;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
	/// <summary>
	/// View model for the address setup screen. Three modes share one confirm button: range search,
	/// individual edit, and assignment from a file of hardware identifiers.
	/// </summary>
	public class IpSetupMainViewModel : ViewModelBase
	{
		#region Fields
		/// <summary>
		/// Passed once to base.SetViewWidth at the end of construction.
		/// </summary>
		private const int VIEWWIDTHBASE = 240;

		/// <summary>
		/// Holds the localized strings. It is created in the constructor and refilled by SetWord,
		/// and the mode setters read it, so it must exist before any of them run.
		/// </summary>
		private WordModel_IpSetupMainView _wordModel;
		/// <summary>
		/// One of three mode flags, with _devIpIndiviEditChecked and _macIpAssignChecked. Nothing
		/// here clears the other two when one is set. If several are true, ChangeEnabledBtnConfirm
		/// lets individual edit win, while ConfirmCommandProcess lets search win.
		/// </summary>
		private bool _ipAutoAnnotChecked;
		private Visibility _visibleIpAutoArea;
		/// <summary>
		/// The four start address octets are kept as the text entered. GetItemData joins them with
		/// dots and does not check them.
		/// </summary>
		private String _startIPAddr_1;
		private String _startIPAddr_2;
		private String _startIPAddr_3;
		private String _startIPAddr_4;
		/// <summary>
		/// Range for the fourth start octet. It starts unrestricted and is replaced at the end of
		/// each SetItemData call with bounds taken from the settable minimum and maximum.
		/// </summary>
		private InputLimitSettings _inputLimitStartIPAddr_4;
		/// <summary>
		/// Holds the selected sort combo ID. SetWord and SetItemData briefly set it to -1 to force
		/// a change notification.
		/// </summary>
		private int _orderSortSelectedID;
		private List<ComboItemInfo> _sortComboItems;
		private int _portHttp;
		private InputLimitSettings _inputLimitHttp;
		private int _portHttps;
		private InputLimitSettings _inputLimitHttps;
		private String _subnet_1;
		private String _subnet_2;
		private String _subnet_3;
		private String _subnet_4;
		private String _gateway_1;
		private String _gateway_2;
		private String _gateway_3;
		private String _gateway_4;
		private bool _devIpIndiviEditChecked;
		private Visibility _visibleIpEditArea;
		private bool _macIpAssignChecked;
		private Visibility _visibleMacIpAssignArea;
		private Visibility _visibleMacIpButton;
		private String _selectFilePath;
		private String _btnConfirmContent;
		private bool _btnConfirmEnabled;
		private String _btnConfirmTooltip;
		/// <summary>
		/// _iPSettableMin and _iPSettableMax keep the raw ints as received. Only their dotted
		/// string forms are read afterwards, to bound the fourth start octet.
		/// </summary>
		private int _iPSettableMin;
		private String _iPSettableMinStr;
		private int _iPSettableMax;
		private String _iPSettableMaxStr;
		#endregion Fields

		/// <summary>
		/// Builds the screen in a fixed order: commands, wording, search mode, margins, width, then
		/// input limits.
		/// </summary>
		public IpSetupMainViewModel()
			: base()
        {
			this.FileSelectCommand = new DelegateCommand(this.FileSelectCommandProcess);
			this.ConfirmCommand = new DelegateCommand(this.ConfirmCommandProcess);

			//wording
			this.WordModel = new WordModel_IpSetupMainView();
			// _ipAutoAnnotChecked is still false here, so SetWord first sets the edit label and
			// tooltip, and the next statement replaces them with the search ones. SetWord also
			// validates both ports while they still hold their default of 0.
			this.SetWord();

			// This setter reads WordModel, so the wording must be loaded before this line.
			this.IpAutoAnnotChecked = true;

			//初期表示
			this.DevIpIndiviEditChecked = false;
			// Setting DevIpIndiviEditChecked to false changes no area, so the search area shown by
			// the IpAutoAnnotChecked setter stays visible. This line sets it again explicitly.
			this.VisibleIpAutoArea = Visibility.Visible;

			//Apply Marign
			this.SetMargin();

			base.SetViewWidth(VIEWWIDTHBASE);

			//InputLimit
			this.InputLimitStartIPAddr_4 = Utility.CreateInputLimit(ParamRange.ID.Any, null);
			// HTTP and HTTPS ports are limited to 1 through 65535. Reserved ports are rejected
			// separately by validation.
			this.InputLimitHttp = Utility.CreateInputLimit(ParamRange.ID.IntegerAdmin1_65535, null);
			this.InputLimitHttps = Utility.CreateInputLimit(ParamRange.ID.IntegerAdmin1_65535, null);

			// HttpOnlyVisible is a plain auto-property that raises no PropertyChanged. A later
			// change, such as one from SetItemData, is not announced to bindings that have already
			// read it.
			this.HttpOnlyVisible = Visibility.Visible;
			// The file assignment mode button stays hidden until SetItemData receives
			// SearchIpMacIpAssignMode set to true.
			this.VisibleMacIpButton = Visibility.Collapsed;
		}

		//wording & combo item
		public override void SetWord()
		{
			// WordModel's own properties raise no notifications, so one change is raised for the
			// whole WordModel property after it is refilled.
			this.WordModel.SetWord();
			base.RaisePropertyChanged("WordModel");

			// This reads the field rather than the property so that only the label and tooltip
			// change, without the mode-switch side effects of the setter.
			if (this._ipAutoAnnotChecked == true)
			{
				this.BtnConfirmContent = WordModel.btnConfirm;
				this.BtnConfirmTooltip = WordModel.SearchIPTooltip;
			}
			else
			{
				this.BtnConfirmContent = WordModel.btnEdit;
				this.BtnConfirmTooltip = WordModel.GotoEditTooltip;
			}

			// The combo items are rebuilt from the current wording, which gives the combo a new
			// list instance.
			this.SortComboItems = ComboItemManager.GetComboItem(ComboItemManager.ItemID.SortUpDown);
			//if the selecteditem is changed, the combobox isn't able to draw combo items. render it by force
			int selectedidTemp = this.OrderSortSelectedID;
			this.OrderSortSelectedID = -1;
			this.OrderSortSelectedID = selectedidTemp;

			// Validated with updated WordModelStrings
			this.HttpPortNoValidate(this.PortHttp, "PortHttp");
			this.HttpsPortNoValidate(this.PortHttps, "PortHttps");
		}

		//Margin
		public void SetMargin()
		{
			// Every margin is derived from the base class's Margin…pxW and Margin…pxH values.
			// These properties raise no change notification, so they reach the view only if it
			// reads them after this runs.
			this.Margin_PnlBaseLayer = new System.Windows.Thickness(this.Margin8pxW, 0, this.Margin8pxW, this.Margin4pxH);

			this.Margin_BtnIpAutoAnnot = new Thickness(0);

			this.Margin_CdEditArea = new Thickness(0, this.Margin8pxH, 0, this.Margin5pxH);

			this.Margin_StartIPAddr = new Thickness(this.Margin8pxW, this.Margin4pxH, this.Margin8pxW, this.Margin2pxH);
			this.Margin_PnlStartIp = new System.Windows.Thickness(this.Margin20pxW, 0, this.Margin14pxW, this.Margin8pxH);
			this.Margin_StartIPAddr_1 = new Thickness(0, this.Margin4pxH, 0, 0);
			this.Margin_StartIPAddr_2 = new Thickness(0, this.Margin4pxH, 0, 0);
			this.Margin_StartIPAddr_3 = new Thickness(0, this.Margin4pxH, 0, 0);
			this.Margin_StartIPAddr_4 = new Thickness(0);
			this.Margin_StartIPAddr_dot = new Thickness(0, this.Margin4pxH, 0, 0);

			this.Margin_SortComboItems = new System.Windows.Thickness(this.Margin12pxW,
																	  0,
																	  this.Margin14pxW,
																	  this.Margin6pxH);

			this.Margin_LblPortNum = new System.Windows.Thickness(this.Margin8pxW, 0, this.Margin8pxW, this.Margin6pxH);
			this.Margin_PnlPortNum = new System.Windows.Thickness(this.Margin20pxW, 0, this.Margin48pxW, this.Margin6pxH);

			this.Margin_PortHttp = new System.Windows.Thickness(0, 0, this.Margin12pxW, 0);
			this.Margin_PortHttps = new System.Windows.Thickness(this.Margin12pxW, 0, 0, 0);

			this.Margin_Subnet = new System.Windows.Thickness(this.Margin8pxW, 0, 0, this.Margin4pxH);
			this.Margin_PnlSubnet = new System.Windows.Thickness(this.Margin20pxW, 0, this.Margin14pxH, this.Margin4pxH);
			this.Margin_Subnet_1 = new Thickness(0);
			this.Margin_Subnet_2 = new Thickness(0);
			this.Margin_Subnet_3 = new Thickness(0);
			this.Margin_Subnet_4 = new Thickness(0);

			this.Margin_Gateway = new System.Windows.Thickness(this.Margin8pxW, 0, 0, this.Margin4pxH);
			this.Margin_PnlGateway = new System.Windows.Thickness(this.Margin20pxW, 0, this.Margin14pxW, this.Margin6pxH);
			this.Margin_Gateway_1 = new Thickness(0);
			this.Margin_Gateway_2 = new Thickness(0);
			this.Margin_Gateway_3 = new Thickness(0);
			this.Margin_Gateway_4 = new Thickness(0);

			this.Margin_lblIpAutoMsg = new System.Windows.Thickness(0, this.Margin12pxH, 0, this.Margin12pxH);

			this.Margin_lblIpEditMsg = new System.Windows.Thickness(0, this.Margin12pxH, 0, 0);

			this.Margin_BtnDevIpIndiviEdit = new System.Windows.Thickness(0, this.Margin8pxH, 0, 0);

			this.Margin_BtnMacIpAssign = new System.Windows.Thickness(0, this.Margin8pxH, 0, 0);

			this.Margin_cdFileSelectArea = new System.Windows.Thickness(this.Margin12pxW,
																	  this.Margin8pxH,
																	  this.Margin12pxW,
																	  this.Margin4pxH);

			this.Margin_txtSelectFilePath = new System.Windows.Thickness(this.Margin8pxW, this.Margin12pxH, this.Margin8pxW, 0);

			this.Margin_btnFileSelect = new System.Windows.Thickness(this.Margin8pxW, this.Margin8pxH, this.Margin8pxW, this.Margin8pxH);

			this.Margin_lblMacIpAssignMsg = new System.Windows.Thickness(0, this.Margin12pxH, 0, this.Margin12pxH);
		}

		/// <summary>
		/// Copies each item whose ID is known into the matching property and skips unknown IDs.
		/// Later items with the same ID overwrite earlier ones. A null list returns at once and
		/// leaves the fourth octet limit as it was.
		/// </summary>
		public override void SetItemData(List<ViewItemData> itemDataList)
		{
			if (itemDataList == null)
				return;

			foreach (ViewItemData data in itemDataList)
			{
				switch (data.ItemID)
				{
					case ScreenItemIDCollection.SearchIpStartIp:
						String sIp = data.Value.ToString();
						if (sIp.Length > 0)
						{
							// StringSplitOptions.None keeps empty parts. For example, "192..0.1"
							// gives four parts with an empty second one, so StartIPAddr_2 becomes
							// an empty string.
							String[] sIpSplit = sIp.Split(new String[] { "." }, StringSplitOptions.None);
							// Input with fewer than four dot-separated parts is ignored and the
							// current fields stay as they are. Any parts beyond the fourth are
							// dropped.
							if (sIpSplit.Length >= 4)
							{
								this.StartIPAddr_1 = sIpSplit[0];
								this.StartIPAddr_2 = sIpSplit[1];
								this.StartIPAddr_3 = sIpSplit[2];
								this.StartIPAddr_4 = sIpSplit[3];
							}
						}
						break;
					case ScreenItemIDCollection.SearchIpSortOrder:
						// Resetting to -1 first makes the setter raise a change even when the
						// incoming ID equals the current one, so the combo box redraws. SetWord
						// does the same.
						this.OrderSortSelectedID = -1;
						this.OrderSortSelectedID = (int)(data.Value);
						break;
					case ScreenItemIDCollection.SearchIpPortHttp:
						// The casts unbox, so Value must hold a boxed int here. A boxed long or a
						// string throws InvalidCastException. Going through the PortHttp setter
						// validates the incoming port at once.
						this.PortHttp = (int)(data.Value);
						break;
					case ScreenItemIDCollection.SearchIpPortHttps:
						// The PortHttps setter likewise checks the port against the HTTPS reserved
						// lists as it is loaded.
						this.PortHttps = (int)(data.Value);
						break;
					case ScreenItemIDCollection.SearchIpSubnetMask:
						String sSubnetMask = data.Value.ToString();
						if (sSubnetMask.Length > 0)
						{
							String[] sSubnetMaskSplit = sSubnetMask.Split(new String[] { "." }, StringSplitOptions.None);
							if (sSubnetMaskSplit.Length >= 4)
							{
								this.Subnet_1 = sSubnetMaskSplit[0];
								this.Subnet_2 = sSubnetMaskSplit[1];
								this.Subnet_3 = sSubnetMaskSplit[2];
								this.Subnet_4 = sSubnetMaskSplit[3];
							}
						}
						break;
					case ScreenItemIDCollection.SearchIpGatway:
						String sGateway = data.Value.ToString();
						if (sGateway.Length > 0)
						{
							String[] sGatewaySplit = sGateway.Split(new String[] { "." }, StringSplitOptions.None);
							if (sGatewaySplit.Length >= 4)
							{
								this.Gateway_1 = sGatewaySplit[0];
								this.Gateway_2 = sGatewaySplit[1];
								this.Gateway_3 = sGatewaySplit[2];
								this.Gateway_4 = sGatewaySplit[3];
							}
						}
						break;
					case ScreenItemIDCollection.SearchIpMinIpValue:
						this._iPSettableMin = (int)(data.Value);
						// The incoming int is in network byte order and is converted to host order
						// before it is formatted, so the octets come out in dotted order.
						this._iPSettableMinStr = ConvertIp.ToString(IPAddress.NetworkToHostOrder(this._iPSettableMin));
						break;
					case ScreenItemIDCollection.SearchIpMaxIpValue:
						this._iPSettableMax = (int)(data.Value);
						this._iPSettableMaxStr = ConvertIp.ToString(IPAddress.NetworkToHostOrder(this._iPSettableMax));
						break;
					case ScreenItemIDCollection.SearchIpIsHttpOnly:
						// Value must be a boxed bool. When it is true, everything bound to
						// HttpOnlyVisible is collapsed.
						if ((bool)(data.Value))
						{
							this.HttpOnlyVisible = Visibility.Collapsed;
						}
						else
						{
							this.HttpOnlyVisible = Visibility.Visible;
						}
						break;
					case ScreenItemIDCollection.CmnThemeLorD:
						// Stored only to theme the error message boxes. It stays null until this
						// item arrives.
						this._themeLorD = (IBaseTheme)(data.Value);
						break;
					case ScreenItemIDCollection.SearchIpMacIpAssignMode:
						if ((bool)(data.Value))
						{
							// Turning the mode on only shows its button. The current mode and
							// areas are left unchanged.
							this.VisibleMacIpButton = Visibility.Visible;
						}
						else
						{
							// non-MAC if disabling
							this.VisibleMacIpButton = Visibility.Collapsed;
							this.VisibleMacIpAssignArea = Visibility.Collapsed;
							// With file assignment turned off, the screen falls back to search
							// mode, so it cannot stay in a mode whose button is hidden.
							this.IpAutoAnnotChecked = true;
						}
						break;
					case ScreenItemIDCollection.SearchIpMacIpAssignFile:
						String sFilePath = (String)(data.Value);
						// A null path leaves the current selection as it is. An empty string is
						// still assigned, and that disables the confirm button in file mode.
						if (sFilePath != null)
						{
							// The setter recomputes the confirm button, so an incoming path can
							// enable or disable it in file mode.
							SelectFilePath = sFilePath;
						}
						break;
					default:
						break;
				}
			}

			//InputLimit
			InputLimitSettings inputLimitSettings = Utility.CreateInputLimit(ParamRange.ID.Any, null);
			// This runs after every SetItemData call, so _iPSettableMinStr and _iPSettableMaxStr
			// must already be set by this call or an earlier one. If neither has ever been set,
			// Split on null throws.
			String[] settableMinSplit = _iPSettableMinStr.Split(new String[] { "." }, StringSplitOptions.None);
			inputLimitSettings.MinNum = int.Parse(settableMinSplit[3]);
			String[] settableMaxSplit = _iPSettableMaxStr.Split(new String[] { "." }, StringSplitOptions.None);
			inputLimitSettings.MaxNum = int.Parse(settableMaxSplit[3]);
			this.InputLimitStartIPAddr_4 = inputLimitSettings;
		}

		/// <summary>
		/// convert item datas from viewmodel to ScreenItemIDCollection.
		/// </summary>
		/// <returns></returns>
		public override List<ViewItemData> GetItemData()
		{
			// Returns seven items in a fixed order. It does not return the settable range, the
			// HTTP-only flag, the theme or the file mode flag. StringBuilder.Append and string
			// concatenation both treat null as empty, so four null subnet fields give "...".
			List<ViewItemData> returnDataList = new List<ViewItemData>();
			ViewItemData data;

			// StartIPAddr
			System.Text.StringBuilder sbStartIp = new System.Text.StringBuilder();
			sbStartIp.Append(this.StartIPAddr_1);
			sbStartIp.Append(".");
			sbStartIp.Append(this.StartIPAddr_2);
			sbStartIp.Append(".");
			sbStartIp.Append(this.StartIPAddr_3);
			sbStartIp.Append(".");
			sbStartIp.Append(this.StartIPAddr_4);

			data = new ViewItemData();
			data.ItemID = ScreenItemIDCollection.SearchIpStartIp;
			data.Value = sbStartIp.ToString();
			returnDataList.Add(data);

			//sort
			data = new ViewItemData();
			data.ItemID = ScreenItemIDCollection.SearchIpSortOrder;
			data.Value = this.OrderSortSelectedID;
			returnDataList.Add(data);

			//portHttp
			data = new ViewItemData();
			data.ItemID = ScreenItemIDCollection.SearchIpPortHttp;
			data.Value = this.PortHttp;
			returnDataList.Add(data);

			//portHttps
			data = new ViewItemData();
			data.ItemID = ScreenItemIDCollection.SearchIpPortHttps;
			data.Value = this.PortHttps;
			returnDataList.Add(data);

			//Subnet
			data = new ViewItemData();
			data.ItemID = ScreenItemIDCollection.SearchIpSubnetMask;
			data.Value = this.Subnet_1 + "." + this.Subnet_2 + "." + this.Subnet_3 + "." + this.Subnet_4;
			returnDataList.Add(data);

			//Gateway
			data = new ViewItemData();
			data.ItemID = ScreenItemIDCollection.SearchIpGatway;
			data.Value = this.Gateway_1 + "." + this.Gateway_2 + "." + this.Gateway_3 + "." + this.Gateway_4;
			returnDataList.Add(data);

			data = new ViewItemData();
			data.ItemID = ScreenItemIDCollection.SearchIpMacIpAssignFile;
			// This can be null if no path has been chosen or loaded.
			data.Value = this.SelectFilePath;
			returnDataList.Add(data);
			return returnDataList;
		}

		#region Command
		/// <summary>
		/// Both commands are created in the constructor and never replaced.
		/// </summary>
		public DelegateCommand FileSelectCommand { get; private set; }
		public DelegateCommand ConfirmCommand { get; private set; }

		/// <summary>
		/// Opens the file dialog and stores the chosen file. Cancelling or closing the dialog
		/// leaves SelectFilePath unchanged.
		/// </summary>
		private void FileSelectCommandProcess()
		{
			// The filter string comes from the wording, so a translation must keep the
			// OpenFileDialog filter format.
			Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
			dlg.RestoreDirectory = true;
			// The initial directory is the path of the current file path.
			dlg.Filter = WordModel.FileFilter;

			// The dialog opens in the folder of the current file only when that file still exists.
			// Otherwise the dialog keeps its own default.
			if (System.IO.File.Exists(SelectFilePath))
			{
				// GetFullPath resolves a relative path against the process's current directory
				// before the folder is taken. File.Exists returns false for a null or empty path,
				// so this step is skipped when no file is set.
				dlg.InitialDirectory = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(SelectFilePath));
			}

			// Show open file dialog box
			bool? result = dlg.ShowDialog();

			// Process open file dialog box results
			if (result == true)
			{
				// The SelectFilePath setter then recomputes the confirm button.
				this.SelectFilePath = dlg.FileName;
			}
		}

		/// <summary>
		/// Picks the event by mode: search first, then file assignment, and otherwise individual
		/// edit. Only the file branch looks at a result.
		/// </summary>
		protected virtual void ConfirmCommandProcess()
		{
			// Perform a search
			if (this.IpAutoAnnotChecked)
			{
				// Search mode raises its event and ends here. The result is not examined.
				base.GenerateAdminConsoleEvent(EventIDCollection.EventIpSetupSearch);
				return;
			}

			if (this.MacIpAssignChecked)
			{
				// Specify the MAC address to assign IP address
				AdminConsoleEventArgs eparam = new AdminConsoleEventArgs();
				eparam.EventID = EventIDCollection.EventIpSetupMacAssign;
				// The handler writes Result_Int into eparam, so it must be read only after this
				// call returns.
				base.GenerateAdminConsoleEvent(eparam);

				// Result codes come from the event handler. 0 means success, 3 a format error, 4 a
				// file open error, 5 an illegal value, and 6 no target device. Any other code
				// shows nothing.
				if (eparam.Result_Int == 0)
				{	//Success
					//do nothing
				}
				else if (eparam.Result_Int == 4)
				{   //FileOpen Error
					this.MsgErrFileOpen();
				}
				else if (eparam.Result_Int == 3)
				{   //Format Error
					this.MsgErrFileFormat();
				}
				else if (eparam.Result_Int == 5)
				{   //Invalid value
					this.MsgErrIllegalValue();
				}
				else if (eparam.Result_Int == 6)
				{   //no target device
					this.MsgErrNoTargetDevice();
				}
				return;
			}

			// Specify IP address individually
			base.GenerateAdminConsoleEvent(EventIDCollection.EventPreferencesIpSetup);
		}

		#endregion Command

		#region Private

		/// <summary>
		/// Runs the camera reserved-port check first and the recorder check only if the camera
		/// check passes. The error is keyed by the prop name, so passing "PortHttp" ties it to that
		/// field. For example, a port that passes the camera check but fails the recorder check
		/// still gets ErrMes_ReservedPort.
		/// </summary>
		private void HttpPortNoValidate(int portNo, String prop)
		{
			ParamRange.Result paramResult;

			// A port passes only if it clears both the camera and the recorder reserved-port
			// checks. The same error text is used for either failure.
			paramResult = (ParamRange.Result)CheckParam.ProtocolPortNum(portNo, SaCommonDefine.GetReservedPort_CamHttp());
			if (paramResult != ParamRange.Result.Success)
			{
				base.AddError(prop, WordModel.ErrMes_ReservedPort);
			}
			else
			{
				paramResult = (ParamRange.Result)CheckParam.ProtocolPortNum(portNo, SaCommonDefine.GetReservedPort_RecHttp());
				if (paramResult != ParamRange.Result.Success)
				{
					base.AddError(prop, WordModel.ErrMes_ReservedPort);
				}
				else
				{
					base.RemoveError(prop);
				}
			}
			// The button state is recomputed after every validation because in search mode it
			// depends on HasErrors.
			ChangeEnabledBtnConfirm();
		}

		/// <summary>
		/// Same flow as HttpPortNoValidate, but checks against the HTTPS reserved lists for camera
		/// and recorder.
		/// </summary>
		private void HttpsPortNoValidate(int portNo, String prop)
		{
			ParamRange.Result paramResult;

			paramResult = (ParamRange.Result)CheckParam.ProtocolPortNum(portNo, SaCommonDefine.GetReservedPort_CamHttps());
			if (paramResult != ParamRange.Result.Success)
			{
				base.AddError(prop, WordModel.ErrMes_ReservedPort);
			}
			else
			{
				paramResult = (ParamRange.Result)CheckParam.ProtocolPortNum(portNo, SaCommonDefine.GetReservedPort_RecHttps());
				if (paramResult != ParamRange.Result.Success)
				{
					base.AddError(prop, WordModel.ErrMes_ReservedPort);
				}
				else
				{
					base.RemoveError(prop);
				}
			}
			ChangeEnabledBtnConfirm();
		}

		/// <summary>
		/// Reads the mode fields directly. Individual edit is checked first, so it decides the
		/// result even when another flag is also true. In file mode, a null or zero-length path
		/// disables the button and any one-character path enables it. The path is not checked for
		/// existence.
		/// </summary>
		private void ChangeEnabledBtnConfirm()
		{
			// Individual edit always enables the button. File mode needs a non-empty path. Search
			// mode is blocked by any validation error.
			if (this._devIpIndiviEditChecked)
			{
				this.BtnConfirmEnabled = true;
			}
			else if (this._macIpAssignChecked)
			{
				// Activate or deactivate the MAC IP assignment mode Start button depending on the pass of the selected file
				if (SelectFilePath != null && SelectFilePath.Length > 0)
				{
					this.BtnConfirmEnabled = true;
				}
				else
				{
					this.BtnConfirmEnabled = false;
				}
			}
			else
			{
				this.BtnConfirmEnabled = !HasErrors;
			}
		}

		/// <summary>
		/// This and the next three methods differ only in their message text. Each creates a new
		/// manager, themes it with _themeLorD, and shows an OK box with an exclamation icon.
		/// </summary>
		private void MsgErrFileOpen()
		{
			// MessageBox
			MessageBoxManager msgMgr = new MessageBoxManager();
			msgMgr.ThemeType = this._themeLorD;
			msgMgr.WindowTitle = WordModel.MessageTitleError;
			msgMgr.TextMessage = WordModel.MessageFileOpenError;
			msgMgr.MsgBoxButton = MessageBoxButton.OK;
			msgMgr.MsgBoxImage = MessageBoxImage.Exclamation;
			msgMgr.OpenMessageBox();
		}

		/// <summary>
		/// Shown for result code 3.
		/// </summary>
		private void MsgErrFileFormat()
		{
			// MessageBox
			MessageBoxManager msgMgr = new MessageBoxManager();
			msgMgr.ThemeType = this._themeLorD;
			msgMgr.WindowTitle = WordModel.MessageTitleError;
			msgMgr.TextMessage = WordModel.MessageFileFormatError;
			msgMgr.MsgBoxButton = MessageBoxButton.OK;
			msgMgr.MsgBoxImage = MessageBoxImage.Exclamation;
			msgMgr.OpenMessageBox();
		}

		/// <summary>
		/// Shown for result code 5.
		/// </summary>
		private void MsgErrIllegalValue()
		{
			// MessageBox
			MessageBoxManager msgMgr = new MessageBoxManager();
			msgMgr.ThemeType = this._themeLorD;
			msgMgr.WindowTitle = WordModel.MessageTitleError;
			msgMgr.TextMessage = WordModel.MessageIllegalValue;
			msgMgr.MsgBoxButton = MessageBoxButton.OK;
			msgMgr.MsgBoxImage = MessageBoxImage.Exclamation;
			msgMgr.OpenMessageBox();
		}

		/// <summary>
		/// Shown for result code 6.
		/// </summary>
		private void MsgErrNoTargetDevice()
		{
			// MessageBox
			MessageBoxManager msgMgr = new MessageBoxManager();
			msgMgr.ThemeType = this._themeLorD;
			msgMgr.WindowTitle = WordModel.MessageTitleError;
			msgMgr.TextMessage = WordModel.MessageNoMacDeviceError;
			msgMgr.MsgBoxButton = MessageBoxButton.OK;
			msgMgr.MsgBoxImage = MessageBoxImage.Exclamation;
			msgMgr.OpenMessageBox();
		}
		#endregion Private

		#region Properties

		/// <summary>
		/// A plain property with no notification. SetWord raises "WordModel" itself after refilling
		/// the strings.
		/// </summary>
		public WordModel_IpSetupMainView WordModel
		{ get { return this._wordModel; } set { this._wordModel = value; } }

		//IP Auto search
		public bool IpAutoAnnotChecked
		{
			get { return this._ipAutoAnnotChecked; }
			// In order, the setter stores the flag, switches the areas, label and tooltip only
			// when the flag is true, notifies listeners, and then recomputes the button.
			set
			{
				this._ipAutoAnnotChecked = value;
				// Setting the flag to false changes no visibility. Another mode's setter is
				// expected to switch the areas.
				if (this._ipAutoAnnotChecked == true)
				{	// Automatic IP search mode
					VisibleIpAutoArea = Visibility.Visible;
					this.VisibleIpEditArea = Visibility.Collapsed;
					VisibleMacIpAssignArea = Visibility.Collapsed;

					this.BtnConfirmContent = WordModel.btnConfirm;
					this.BtnConfirmTooltip = WordModel.SearchIPTooltip;
				}
				this.RaisePropertyChanged("IpAutoAnnotChecked");
				this.ChangeEnabledBtnConfirm();
			}
		}
		public Visibility VisibleIpAutoArea
		{
			get { return _visibleIpAutoArea; }
			set
			{
				this._visibleIpAutoArea = value;
				this.RaisePropertyChanged("VisibleIpAutoArea");
			}
		}
		public String StartIPAddr_1
		{
			get { return this._startIPAddr_1; }
			set
			{
				this._startIPAddr_1 = value;
				this.RaisePropertyChanged("StartIPAddr_1");
			}
		}
		public String StartIPAddr_2
		{
			get { return this._startIPAddr_2; }
			set
			{
				this._startIPAddr_2 = value;
				this.RaisePropertyChanged("StartIPAddr_2");
			}
		}
		public String StartIPAddr_3
		{
			get { return this._startIPAddr_3; }
			set
			{
				this._startIPAddr_3 = value;
				this.RaisePropertyChanged("StartIPAddr_3");
			}
		}
		public String StartIPAddr_4
		{
			get { return this._startIPAddr_4; }
			set
			{
				this._startIPAddr_4 = value;
				this.RaisePropertyChanged("StartIPAddr_4");
			}
		}
		public InputLimitSettings InputLimitStartIPAddr_4
		{
			get { return this._inputLimitStartIPAddr_4; }
			set
			{
				this._inputLimitStartIPAddr_4 = value;
				this.RaisePropertyChanged("InputLimitStartIPAddr_4");
			}
		}

		/// <summary>
		/// There is no equality check, so assigning the same ID still raises a change. SetWord and
		/// SetItemData use this to force a redraw.
		/// </summary>
		public int OrderSortSelectedID
		{
			get { return this._orderSortSelectedID; }
			set
			{
				this._orderSortSelectedID = value;
				this.RaisePropertyChanged("OrderSortSelectedID");
			}
		}
		public List<ComboItemInfo> SortComboItems
		{
			get { return this._sortComboItems; }
			set
			{
				this._sortComboItems = value;
				this.RaisePropertyChanged("SortComboItems");
			}
		}

		public int PortHttp
		{
			get { return this._portHttp; }
			set
			{
				// Validation runs before the field is stored, so the error state changes before
				// listeners see the new value.
				this.HttpPortNoValidate(value, "PortHttp");
				this._portHttp = value;
				this.RaisePropertyChanged("PortHttp");
			}
		}
		public InputLimitSettings InputLimitHttp
		{
			get { return this._inputLimitHttp; }
			set
			{
				this._inputLimitHttp = value;
				this.RaisePropertyChanged("InputLimitHttp");
			}
		}
		/// <summary>
		/// Same as PortHttp: the value is validated against the HTTPS reserved lists before it is
		/// stored.
		/// </summary>
		public int PortHttps
		{
			get { return this._portHttps; }
			set
			{
				this.HttpsPortNoValidate(value, "PortHttps");
				this._portHttps = value;
				this.RaisePropertyChanged("PortHttps");
			}
		}
		public InputLimitSettings InputLimitHttps
		{
			get { return this._inputLimitHttps; }
			set
			{
				this._inputLimitHttps = value;
				this.RaisePropertyChanged("InputLimitHttps");
			}
		}

		public String Subnet_1
		{
			get { return this._subnet_1; }
			set
			{
				this._subnet_1 = value;
				this.RaisePropertyChanged("Subnet_1");
			}
		}
		public String Subnet_2
		{
			get { return this._subnet_2; }
			set
			{
				this._subnet_2 = value;
				this.RaisePropertyChanged("Subnet_2");
			}
		}
		public String Subnet_3
		{
			get { return this._subnet_3; }
			set
			{
				this._subnet_3 = value;
				this.RaisePropertyChanged("Subnet_3");
			}
		}
		public String Subnet_4
		{
			get { return this._subnet_4; }
			set
			{
				this._subnet_4 = value;
				this.RaisePropertyChanged("Subnet_4");
			}
		}

		public String Gateway_1
		{
			get { return this._gateway_1; }
			set
			{
				this._gateway_1 = value;
				this.RaisePropertyChanged("Gateway_1");
			}
		}
		public String Gateway_2
		{
			get { return this._gateway_2; }
			set
			{
				this._gateway_2 = value;
				this.RaisePropertyChanged("Gateway_2");
			}
		}
		public String Gateway_3
		{
			get { return this._gateway_3; }
			set
			{
				this._gateway_3 = value;
				this.RaisePropertyChanged("Gateway_3");
			}
		}
		public String Gateway_4
		{
			get { return this._gateway_4; }
			set
			{
				this._gateway_4 = value;
				this.RaisePropertyChanged("Gateway_4");
			}
		}

		//IP individual edit
		public bool DevIpIndiviEditChecked
		{
			get { return this._devIpIndiviEditChecked; }
			// When the flag is true, the edit area is shown and the button gets the edit label.
			// When it is false, the flag is only stored and the button is recomputed.
			set
			{
				this._devIpIndiviEditChecked = value;
				if (this._devIpIndiviEditChecked == true)
				{	// "Edit device IP address individually" mode
					this.VisibleIpAutoArea = Visibility.Collapsed;
					this.VisibleIpEditArea = Visibility.Visible;
					VisibleMacIpAssignArea = Visibility.Collapsed;

					this.BtnConfirmContent = WordModel.btnEdit;
					this.BtnConfirmTooltip = WordModel.GotoEditTooltip;
				}
				this.RaisePropertyChanged("DevIpIndiviEditChecked");
				this.ChangeEnabledBtnConfirm();
			}
		}
		public Visibility VisibleIpEditArea
		{
			get { return _visibleIpEditArea; }
			set
			{
				this._visibleIpEditArea = value;
				this.RaisePropertyChanged("VisibleIpEditArea");
			}
		}

		public bool MacIpAssignChecked
		{
			get { return this._macIpAssignChecked; }
			// File mode keeps the search mode's confirm label but uses its own tooltip.
			set
			{
				this._macIpAssignChecked = value;
				if (this._macIpAssignChecked == true)
				{   // When MAC IP assignment mode
					VisibleIpAutoArea = Visibility.Collapsed;
					this.VisibleIpEditArea = Visibility.Collapsed;
					VisibleMacIpAssignArea = Visibility.Visible;

					this.BtnConfirmContent = WordModel.btnConfirm;
					this.BtnConfirmTooltip = WordModel.MacIpAssignTooltip;
				}
				this.RaisePropertyChanged("MacIpAssignChecked");
				this.ChangeEnabledBtnConfirm();
			}
		}
		public Visibility VisibleMacIpAssignArea
		{
			get { return _visibleMacIpAssignArea; }
			set
			{
				this._visibleMacIpAssignArea = value;
				this.RaisePropertyChanged("VisibleMacIpAssignArea");
			}
		}
		public Visibility VisibleMacIpButton
		{
			get { return this._visibleMacIpButton; }
			set
			{
				this._visibleMacIpButton = value;
				this.RaisePropertyChanged("VisibleMacIpButton");
			}
		}
		/// <summary>
		/// Every assignment recomputes the confirm button, even when the value is the same.
		/// </summary>
		public String SelectFilePath
		{
			get { return this._selectFilePath; }
			set
			{
				this._selectFilePath = value;
				this.RaisePropertyChanged("SelectFilePath");
				// Change the enabling state of the Start button
				this.ChangeEnabledBtnConfirm();
			}
		}

		//Confirm Btn
		public String BtnConfirmContent
		{
			get { return this._btnConfirmContent; }
			set
			{
				this._btnConfirmContent = value;
				this.RaisePropertyChanged("BtnConfirmContent");
			}
		}
		/// <summary>
		/// Within this class it is written only by ChangeEnabledBtnConfirm.
		/// </summary>
		public bool BtnConfirmEnabled
		{
			get { return this._btnConfirmEnabled; }
			set
			{
				this._btnConfirmEnabled = value;
				this.RaisePropertyChanged("BtnConfirmEnabled");
			}
		}
		public String BtnConfirmTooltip
		{
			get { return this._btnConfirmTooltip; }
			set
			{
				this._btnConfirmTooltip = value;
				this.RaisePropertyChanged("BtnConfirmTooltip");
			}
		}

		//others
		public Visibility HttpOnlyVisible { get; set; }

		public double ButtonIconSIze { get; set; }
		/// <summary>
		/// A private auto-property holding the theme passed to every message box. It is null until
		/// SetItemData delivers CmnThemeLorD.
		/// </summary>
		private IBaseTheme _themeLorD { get; set; }

		//margin
		public Thickness Margin_PnlBaseLayer { get; set; }

		public Thickness Margin_BtnIpAutoAnnot { get; set; }

		public Thickness Margin_CdEditArea { get; set; }

		public Thickness Margin_StartIPAddr { get; set; }
		public Thickness Margin_PnlStartIp { get; set; }
		public Thickness Margin_StartIPAddr_1 { get; set; }
		public Thickness Margin_StartIPAddr_2 { get; set; }
		public Thickness Margin_StartIPAddr_3 { get; set; }
		public Thickness Margin_StartIPAddr_4 { get; set; }
		public Thickness Margin_StartIPAddr_dot { get; set; }
		public Thickness Margin_SortComboItems { get; set; }
		public Thickness Margin_LblPortNum { get; set; }
		public Thickness Margin_PnlPortNum { get; set; }
		public Thickness Margin_PortHttp { get; set; }
		public Thickness Margin_PortHttps { get; set; }
		public Thickness Margin_Subnet { get; set; }
		public Thickness Margin_PnlSubnet { get; set; }
		public Thickness Margin_Subnet_1 { get; set; }
		public Thickness Margin_Subnet_2 { get; set; }
		public Thickness Margin_Subnet_3 { get; set; }
		public Thickness Margin_Subnet_4 { get; set; }
		public Thickness Margin_Gateway { get; set; }
		public Thickness Margin_PnlGateway { get; set; }
		public Thickness Margin_Gateway_1 { get; set; }
		public Thickness Margin_Gateway_2 { get; set; }
		public Thickness Margin_Gateway_3 { get; set; }
		public Thickness Margin_Gateway_4 { get; set; }

		public Thickness Margin_lblIpAutoMsg { get; set; }

		public Thickness Margin_lblIpEditMsg { get; set; }

		public Thickness Margin_BtnDevIpIndiviEdit { get; set; }

		public Thickness Margin_BtnMacIpAssign { get; set; }

		// Select File Path
		public Thickness Margin_cdFileSelectArea { get; set; }
		public Thickness Margin_txtSelectFilePath { get; set; }
		public Thickness Margin_btnFileSelect { get; set; }
		// MAC address IP automatic allocation mode
		public Thickness Margin_lblMacIpAssignMsg { get; set; }

		#endregion Properties

		#region PageWording
		/// <summary>
		/// A plain holder for localized strings whose properties raise no change notifications. The
		/// owning view model announces it as a whole after SetWord.
		/// </summary>
		public class WordModel_IpSetupMainView
		{
			public String IpAutoAnnot { get; set; }
			public String StartIPTitle { get; set; }
			public String LblPortNum { get; set; }
			public String PortNumHttpHint { get; set; }
			public String PortNumHttpsHint { get; set; }
			public String SubnetMaskTitle { get; set; }
			public String GatewayTitle { get; set; }
			public String DevIpIndiviEdit { get; set; }
			public String btnConfirm { get; set; }
			public String btnEdit { get; set; }
			public String ErrMes_ReservedPort { get; set; }
			public String lblIpAutoMsg { get; set; }
			public String lblIpEditMsg { get; set; }
			public String SearchIPTooltip { get; set; }
			public String GotoEditTooltip { get; set; }
			public String lblMacIpAssign { get; set; }
			public String lblMacIpAssignMsg { get; set; }
			public String MacIpAssignTooltip { get; set; }
			public String TxtFilePathHint { get; set; }
			public String BtnFileSelectToolTip { get; set; }
			public String FileFilter { get; set; }



			// MessageBox
			public String MessageTitleError { get; set; }
			public String MessageFileOpenError { get; set; }
			public String MessageFileFormatError { get; set; }
			public String MessageIllegalValue { get; set; }
			public String MessageNoMacDeviceError { get; set; }


			/// <summary>
			/// Fetches every string anew from SharedInstance.Wording, so calling it again after a
			/// language change replaces all the values.
			/// </summary>
			public void SetWord()
			{
				IpAutoAnnot = SharedInstance.Wording.GetWord(WordingParser.WordID.IpAutoAnnot);
				StartIPTitle = SharedInstance.Wording.GetWord(WordingParser.WordID.SearchIpStartIPAddr);
				LblPortNum = SharedInstance.Wording.GetWord(WordingParser.WordID.LblPortNum);
				PortNumHttpHint = SharedInstance.Wording.GetWord(WordingParser.WordID.PortNumHttpHint);
				PortNumHttpsHint = SharedInstance.Wording.GetWord(WordingParser.WordID.PortNumHttpsHint);
				SubnetMaskTitle = SharedInstance.Wording.GetWord(WordingParser.WordID.SubnetMaskTitle);
				GatewayTitle = SharedInstance.Wording.GetWord(WordingParser.WordID.GatewayTitle);
				DevIpIndiviEdit = SharedInstance.Wording.GetWord(WordingParser.WordID.DevIpIndiviEdit);
				btnConfirm = SharedInstance.Wording.GetWord(WordingParser.WordID.ButtonConfirm);
				btnEdit = SharedInstance.Wording.GetWord(WordingParser.WordID.ButtonEdit);
				ErrMes_ReservedPort = SharedInstance.Wording.GetWord(WordingParser.WordID.ErrMes_TextBoxPort_ReservedPortNg);
				lblIpAutoMsg = SharedInstance.Wording.GetWord(WordingParser.WordID.IpAutoMsg);
				lblIpEditMsg = SharedInstance.Wording.GetWord(WordingParser.WordID.IpEditMsg);
				SearchIPTooltip = SharedInstance.Wording.GetWord(WordingParser.WordID.SearchIPTooltip);
				GotoEditTooltip = SharedInstance.Wording.GetWord(WordingParser.WordID.GoToEditTooltip);
				lblMacIpAssign = SharedInstance.Wording.GetWord(WordingParser.WordID.MacIpAssignTitle);
				lblMacIpAssignMsg = SharedInstance.Wording.GetWord(WordingParser.WordID.MacIpAssignMsg);
				MacIpAssignTooltip = SharedInstance.Wording.GetWord(WordingParser.WordID.MacIpAssignTooltip);
				TxtFilePathHint = SharedInstance.Wording.GetWord(WordingParser.WordID.TxtFilePathHint);
				BtnFileSelectToolTip = SharedInstance.Wording.GetWord(WordingParser.WordID.BtnFileSelectToolTip);
				FileFilter = SharedInstance.Wording.GetWord(WordingParser.WordID.FileFilter);

				// MessageBox								
				MessageTitleError = SharedInstance.Wording.GetWord(WordingParser.WordID.MessageTitleError);
				MessageFileOpenError = SharedInstance.Wording.GetWord(WordingParser.WordID.MessageFileOpenError);
				MessageFileFormatError = SharedInstance.Wording.GetWord(WordingParser.WordID.MessageFileFormatError);
				MessageIllegalValue = SharedInstance.Wording.GetWord(WordingParser.WordID.MessageIllegalValue);
				MessageNoMacDeviceError = SharedInstance.Wording.GetWord(WordingParser.WordID.MessageNoMacDeviceError);

			}
		}
		#endregion PageWording
	}
}
