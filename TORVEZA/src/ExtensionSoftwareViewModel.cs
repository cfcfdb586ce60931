/*
 * Backs a WPF panel that shows details of the selected row and four action buttons. The host
 * pushes a list of tagged items into SetItemData: one carries a DataRow whose columns fill the
 * detail properties, one carries an integer that decides which buttons are enabled, and one
 * carries an ItemWordCtrl that is stored. Each bound property raises a change notification when
 * set. Each button command raises an admin console event with a fixed code. After every row
 * change, RowChangeVisible hides the panel content and shows it again about 200 ms later.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
	public class ExtensionSoftwareViewModel : ViewModelBase
	{
		/// <summary>
		/// Holds the label and tooltip text for the view, which SetWord looks up by numeric wording
		/// ID. The class raises no change notifications, so the outer SetWord announces the whole
		/// WordModel property after refilling it.
		/// </summary>
		public class WordModel_ExtensionEditView
		{
			public string ModelName { get; set; }

			public string MacAddr { get; set; }

			public string SerialNo { get; set; }

			public string CamTitle { get; set; }

			public string IpAddr { get; set; }

			public string Version { get; set; }

			public string MPRID { get; set; }

			public string ROM { get; set; }

			public string RAM { get; set; }

			public string lblAIPrivacyGuard { get; set; }

			public string btnAIPrivacyGuard { get; set; }

			public string btnAIPrivacyGuard_tooltip { get; set; }

			public string lblAIVMD { get; set; }

			public string btnAIVMD { get; set; }

			public string btnAIVMD_tooltip { get; set; }

			public string lblNumCatch { get; set; }

			public string btnNumCatchSet { get; set; }

			public string btnNumCatchSet_tooltip { get; set; }

			public string btnNumCatch { get; set; }

			public string btnNumCatch_tooltip { get; set; }

			public void SetWord()
			{
				// The three captions btnAIPrivacyGuard, btnAIVMD and btnNumCatchSet all read ID
				// 13600006, so after this call they hold the same text.
				ModelName = SharedInstance.Wording.GetWord(11140025);
				MacAddr = SharedInstance.Wording.GetWord(11140026);
				SerialNo = SharedInstance.Wording.GetWord(11130038);
				CamTitle = SharedInstance.Wording.GetWord(11210001);
				IpAddr = SharedInstance.Wording.GetWord(11130031);
				Version = SharedInstance.Wording.GetWord(11130039);
				MPRID = SharedInstance.Wording.GetWord(13600007);
				ROM = SharedInstance.Wording.GetWord(13600008);
				RAM = SharedInstance.Wording.GetWord(13600009);
				lblAIPrivacyGuard = SharedInstance.Wording.GetWord(13600004);
				btnAIPrivacyGuard = SharedInstance.Wording.GetWord(13600006);
				lblAIVMD = SharedInstance.Wording.GetWord(13600005);
				btnAIVMD = SharedInstance.Wording.GetWord(13600006);
				btnAIVMD_tooltip = SharedInstance.Wording.GetWord(13600017);
				btnAIPrivacyGuard_tooltip = SharedInstance.Wording.GetWord(13600018);
				lblNumCatch = SharedInstance.Wording.GetWord(13600019);
				btnNumCatchSet = SharedInstance.Wording.GetWord(13600006);
				btnNumCatchSet_tooltip = SharedInstance.Wording.GetWord(50119);
				btnNumCatch = SharedInstance.Wording.GetWord(50137);
				btnNumCatch_tooltip = SharedInstance.Wording.GetWord(13600021);
			}
		}

		private const int VIEWWIDTHBASE = 320;

		private const int VIEWHEIGHTBASE = 770;

		private const int MENUTREEHEIGHT = 290;

		private WordModel_ExtensionEditView _wordModel;

		private Visibility _rowChangeVisible;

		private string _modelName;

		private string _macAddr;

		private string _camTitle;

		private string _camVersion;

		private string _ipAddress;

		private string _serialNo;

		private string _portNo;

		private string _appMprId;

		private string _appRomRemainSize;

		private string _appRamRemainSize;

		private bool _btnAIVMDEnable;

		private bool _btnNumCatchSetEnable;

		private bool _btnAIPrivacyGuardEnable;

		private bool _btnNumCatchEnable;

		private ItemWordCtrl _objItemWordCtrl;

		/// <summary>
		/// Created in the constructor, each command wraps one of the CommandProcess methods near
		/// the end of the class.
		/// </summary>
		public DelegateCommand AIPrivacyGuardCommand { get; private set; }

		public DelegateCommand AIVMDCommand { get; private set; }

		public DelegateCommand NumCatchSetCommand { get; private set; }

		public DelegateCommand NumCatchNewCaptureCommand { get; private set; }

		public WordModel_ExtensionEditView WordModel
		{
			get
			{
				return _wordModel;
			}
			set
			{
				_wordModel = value;
			}
		}

		/// <summary>
		/// Set to Hidden by RowChangeSelectChange on each row change, and set back to Visible by
		/// TransVisibleChange about 200 ms later.
		/// </summary>
		public Visibility RowChangeVisible
		{
			get
			{
				return _rowChangeVisible;
			}
			set
			{
				_rowChangeVisible = value;
				RaisePropertyChanged("RowChangeVisible");
			}
		}

		/// <summary>
		/// Each detail property below stores its value and then raises PropertyChanged with its own
		/// name as a string literal. A rename must update that string too, or bindings stop
		/// refreshing.
		/// </summary>
		public string ModelName
		{
			get
			{
				return _modelName;
			}
			set
			{
				_modelName = value;
				RaisePropertyChanged("ModelName");
			}
		}

		public string MacAddr
		{
			get
			{
				return _macAddr;
			}
			set
			{
				_macAddr = value;
				RaisePropertyChanged("MacAddr");
			}
		}

		public string CamTitle
		{
			get
			{
				return _camTitle;
			}
			set
			{
				_camTitle = value;
				RaisePropertyChanged("CamTitle");
			}
		}

		public string CamVersion
		{
			get
			{
				return _camVersion;
			}
			set
			{
				_camVersion = value;
				RaisePropertyChanged("CamVersion");
			}
		}

		public string IpAddress
		{
			get
			{
				return _ipAddress;
			}
			set
			{
				_ipAddress = value;
				RaisePropertyChanged("IpAddress");
			}
		}

		public string SerialNo
		{
			get
			{
				return _serialNo;
			}
			set
			{
				_serialNo = value;
				RaisePropertyChanged("SerialNo");
			}
		}

		public string PortNo
		{
			get
			{
				return _portNo;
			}
			set
			{
				_portNo = value;
				RaisePropertyChanged("PortNo");
			}
		}

		public string AppMprId
		{
			get
			{
				return _appMprId;
			}
			set
			{
				_appMprId = value;
				RaisePropertyChanged("AppMprId");
			}
		}

		public string AppRomRemainSize
		{
			get
			{
				return _appRomRemainSize;
			}
			set
			{
				_appRomRemainSize = value;
				RaisePropertyChanged("AppRomRemainSize");
			}
		}

		public string AppRamRemainSize
		{
			get
			{
				return _appRamRemainSize;
			}
			set
			{
				_appRamRemainSize = value;
				RaisePropertyChanged("AppRamRemainSize");
			}
		}

		/// <summary>
		/// The four enable flags are switched together by the integer item in SetItemData, which
		/// decides which values enable which buttons.
		/// </summary>
		public bool BtnAIVMDEnable
		{
			get
			{
				return _btnAIVMDEnable;
			}
			set
			{
				_btnAIVMDEnable = value;
				RaisePropertyChanged("BtnAIVMDEnable");
			}
		}

		public bool BtnNumCatchSetEnable
		{
			get
			{
				return _btnNumCatchSetEnable;
			}
			set
			{
				_btnNumCatchSetEnable = value;
				RaisePropertyChanged("BtnNumCatchSetEnable");
			}
		}

		public bool BtnAIPrivacyGuardEnable
		{
			get
			{
				return _btnAIPrivacyGuardEnable;
			}
			set
			{
				_btnAIPrivacyGuardEnable = value;
				RaisePropertyChanged("BtnAIPrivacyGuardEnable");
			}
		}

		public bool BtnNumCatchEnable
		{
			get
			{
				return _btnNumCatchEnable;
			}
			set
			{
				_btnNumCatchEnable = value;
				RaisePropertyChanged("BtnNumCatchEnable");
			}
		}

		/// <summary>
		/// Private auto-property used as the backing store for MenuTreeHeight.
		/// </summary>
		private double _menuTreeHeight { get; set; }

		public double MenuTreeHeight
		{
			get
			{
				return _menuTreeHeight;
			}
			set
			{
				_menuTreeHeight = value;
				RaisePropertyChanged("MenuTreeHeight");
			}
		}

		/// <summary>
		/// These margins raise no change notification, so a binding only sees the values that
		/// SetMargin sets in the constructor. Reassigning them later does not refresh the view.
		/// </summary>
		public Thickness Margin_cdBasicInfo { get; set; }

		public Thickness Margin_grdSpliter { get; set; }

		public Thickness Margin_lblModelName { get; set; }

		public Thickness Margin_lblIpAddr { get; set; }

		public Thickness Margin_lblMacAddr { get; set; }

		public Thickness Margin_lblSerialNo { get; set; }

		public Thickness Margin_lblCamTitle { get; set; }

		public Thickness Margin_lblVersion { get; set; }

		public Thickness Margin_lblMPRID { get; set; }

		public Thickness Margin_lblROM { get; set; }

		public Thickness Margin_lblRAM { get; set; }

		public Thickness Margin_lblAIPrivacyGuard { get; set; }

		public Thickness Margin_btnAIPrivacyGuard { get; set; }

		public Thickness Margin_lblAIVMD { get; set; }

		public Thickness Margin_btnAIVMD { get; set; }

		public Thickness Margin_btnNumCatchSet { get; set; }

		/// <summary>
		/// Every text property starts empty and every button starts disabled except AIVMD, which
		/// the last line re-enables before any item data arrives.
		/// </summary>
		public ExtensionSoftwareViewModel()
		{
			ModelName = string.Empty;
			AppMprId = string.Empty;
			MacAddr = string.Empty;
			CamTitle = string.Empty;
			CamVersion = string.Empty;
			IpAddress = string.Empty;
			SerialNo = string.Empty;
			PortNo = string.Empty;
			AppMprId = string.Empty;
			AppRomRemainSize = string.Empty;
			AppRamRemainSize = string.Empty;
			BtnAIVMDEnable = false;
			BtnAIPrivacyGuardEnable = false;
			BtnNumCatchSetEnable = false;
			BtnNumCatchEnable = false;
			// WordModel must exist before SetWord runs, because SetWord calls WordModel.SetWord.
			WordModel = new WordModel_ExtensionEditView();
			SetWord();
			SetMargin();
			SetViewWidth(320.0);
			SetViewHeight(770.0);
			// Scales the base tree height by the ratio from AcWpfUtility; for example, a ratio of
			// 1.25 gives 290 × 1.25 = 362.5.
			MenuTreeHeight = 290.0 * AcWpfUtility.CalculationHeightScalingRatio();
			AIPrivacyGuardCommand = new DelegateCommand(AIPrivacyGuardCommandProcess);
			AIVMDCommand = new DelegateCommand(AIVMDCommandProcess);
			NumCatchSetCommand = new DelegateCommand(NumCatchSetCommandProcess);
			NumCatchNewCaptureCommand = new DelegateCommand(NumCatchNewCaptureCommandProcess);
			BtnAIVMDEnable = true;
		}

		/// <summary>
		/// Refills every label string, then raises one notification for WordModel as a whole,
		/// because the nested object cannot announce its own changes.
		/// </summary>
		public override void SetWord()
		{
			WordModel.SetWord();
			RaisePropertyChanged("WordModel");
		}

		/// <summary>
		/// Builds each margin from the Margin…pxW and Margin…pxH values. Detail labels get 8-wide
		/// sides with 8 above and 4 below. The card and the AI and NumCatch rows get 12-wide sides
		/// with 4 above and 8 below.
		/// </summary>
		public void SetMargin()
		{
			Margin_cdBasicInfo = new Thickness(Margin12pxW, Margin4pxH, Margin12pxW, Margin8pxH);
			Margin_grdSpliter = new Thickness(Margin20pxW, 0.0, Margin20pxW, 0.0);
			Margin_lblModelName = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
			Margin_lblIpAddr = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
			Margin_lblMacAddr = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
			Margin_lblSerialNo = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
			Margin_lblCamTitle = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
			Margin_lblVersion = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
			Margin_lblMPRID = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
			Margin_lblROM = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
			Margin_lblRAM = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
			Margin_lblAIPrivacyGuard = new Thickness(Margin12pxW, Margin4pxH, Margin12pxW, Margin8pxH);
			Margin_btnAIPrivacyGuard = new Thickness(Margin12pxW, Margin4pxH, Margin12pxW, Margin8pxH);
			Margin_lblAIVMD = new Thickness(Margin12pxW, Margin4pxH, Margin12pxW, Margin8pxH);
			Margin_btnAIVMD = new Thickness(Margin12pxW, Margin4pxH, Margin12pxW, Margin8pxH);
			Margin_btnNumCatchSet = new Thickness(Margin12pxW, Margin4pxH, Margin12pxW, Margin8pxH);
		}

		/// <summary>
		/// Walks the host's item list and reacts to three item IDs; ID 433 and any other ID are
		/// ignored. Items are applied in list order, so if an ID appears twice the later item wins.
		/// Each item's Value must have the type its branch casts to, or the cast throws
		/// InvalidCastException.
		/// </summary>
		public override void SetItemData(List<ViewItemData> itemDataList)
		{
			DataRow dataRow = null;
			foreach (ViewItemData itemData in itemDataList)
			{
				int itemID = itemData.ItemID;
				if (itemID != 433)
				{
					switch (itemID)
					{
					case 10209:
						_objItemWordCtrl = (ItemWordCtrl)itemData.Value;
						break;
					case 10243:
					{
						// Value must be a boxed int. Traced: 1 enables all four buttons; 0
						// disables AIPrivacyGuard, AIVMD and NumCatchSet but still enables
						// NumCatch; any other value, such as 2 or -1, disables all four.
						int num = (int)itemData.Value;
						if (num == 1 || num == 0)
						{
							if (num == 1)
							{
								BtnAIPrivacyGuardEnable = true;
								BtnAIVMDEnable = true;
								BtnNumCatchSetEnable = true;
							}
							else
							{
								BtnAIPrivacyGuardEnable = false;
								BtnAIVMDEnable = false;
								BtnNumCatchSetEnable = false;
							}
							BtnNumCatchEnable = true;
						}
						else
						{
							BtnAIPrivacyGuardEnable = false;
							BtnAIVMDEnable = false;
							BtnNumCatchSetEnable = false;
							BtnNumCatchEnable = false;
						}
						break;
					}
					case 10235:
						// A non-null DataRow fills the detail properties from its named columns,
						// and each of those columns must hold a string, because DBNull or another
						// type makes the cast throw. A null value clears the shown fields instead.
						// Both paths then hide and re-show the panel through
						// RowChangeSelectChange.
						dataRow = (DataRow)itemData.Value;
						if (dataRow != null)
						{
							IpAddress = (string)dataRow[Define.DataGridColumnName.IPAddr];
							ModelName = (string)dataRow[Define.DataGridColumnName.ModelName];
							MacAddr = (string)dataRow[Define.DataGridColumnName.MacAddr];
							SerialNo = (string)dataRow[Define.DataGridColumnName.SerialNo];
							CamTitle = (string)dataRow[Define.DataGridColumnName.CamTitle];
							CamVersion = (string)dataRow[Define.DataGridColumnName.Version];
							PortNo = (string)dataRow[Define.DataGridColumnName.Http];
							AppRomRemainSize = (string)dataRow[Define.DataGridColumnName.RomRemainSize];
							AppRamRemainSize = (string)dataRow[Define.DataGridColumnName.RamRemainSize];
							AppMprId = (string)dataRow[Define.DataGridColumnName.MprId];
							RowChangeSelectChange();
						}
						else
						{
							IpAddress = string.Empty;
							ModelName = string.Empty;
							MacAddr = string.Empty;
							SerialNo = string.Empty;
							CamTitle = string.Empty;
							CamVersion = string.Empty;
							AppMprId = string.Empty;
							AppRomRemainSize = string.Empty;
							AppRamRemainSize = string.Empty;
							RowChangeSelectChange();
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns a newly created list with no items added to it.
		/// </summary>
		public override List<ViewItemData> GetItemData()
		{
			List<ViewItemData> list = new List<ViewItemData>();
			new ViewItemData().ItemID = 433;
			return list;
		}

		private void AIPrivacyGuardCommandProcess()
		{
			// Each command handler raises an admin console event with its own fixed code: 1094
			// here, 1093 for AIVMD, 1109 for NumCatchSet and 1108 for NumCatchNewCapture.
			GenerateAdminConsoleEvent(1094);
		}

		private void AIVMDCommandProcess()
		{
			GenerateAdminConsoleEvent(1093);
		}

		private void NumCatchSetCommandProcess()
		{
			GenerateAdminConsoleEvent(1109);
		}

		private void NumCatchNewCaptureCommandProcess()
		{
			GenerateAdminConsoleEvent(1108);
		}

		/// <summary>
		/// Hides the panel at once on the calling thread, then starts TransVisibleChange on the
		/// thread pool. TransVisibleChange is async void, so the Task.Run task ends as soon as it
		/// reaches its delay, and this await does not wait for the panel to reappear. Callers such
		/// as SetItemData get control back right after the Hidden assignment.
		/// </summary>
		public async void RowChangeSelectChange()
		{
			RowChangeVisible = Visibility.Hidden;
			await Task.Run(delegate
			{
				TransVisibleChange();
			});
		}

		/// <summary>
		/// Waits 200 ms and then shows the panel. When it is started from RowChangeSelectChange,
		/// the code after the delay runs on a thread-pool thread, so the Visible assignment and its
		/// notification run there. Two row changes within 200 ms each schedule their own reveal,
		/// and the first reveal can show the panel before the second delay ends.
		/// </summary>
		public async void TransVisibleChange()
		{
			await Task.Delay(200);
			RowChangeVisible = Visibility.Visible;
		}
	}
}
