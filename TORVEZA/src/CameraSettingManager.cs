/*
 * Routes camera-setting work to one of two backends chosen once in the constructor: an ONVIF-based
 * manager when the flag is true, a CGI-based one otherwise. Only that backend is created, so
 * exactly one of the two fields is non-null. Each public method checks the same flag and passes
 * its arguments unchanged to that backend, returning its result.
 */
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using System.Collections.Generic;
using System.Data;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
	public class CameraSettingManager
	{
		/// <summary>
		/// Set only in the constructor, so the mode cannot change afterward; it decides which field
		/// below is created and read.
		/// </summary>
		private bool _bOnvifMode;

		private CameraSettingManagerCGI _mCGI;
		/// <summary>
		/// Left null when the flag is false, as the CGI field is when it is true; each method's
		/// flag check keeps calls off the null one.
		/// </summary>
		private CameraSettingManagerOnvif _mOnvif;

		public CameraSettingManager(bool bOnvifMode)
		{
			_bOnvifMode = bOnvifMode;
			if (_bOnvifMode)
			{
				_mOnvif = new CameraSettingManagerOnvif();
			}
			else
			{
				_mCGI = new CameraSettingManagerCGI();
			}
		}

		/// <summary>
		/// Values run from 0 to 17 with no gaps.
		/// </summary>
		public enum MenuTreeEvent
		{
			BaseSelected = 0,   // 基本
			SdMemory = 1,       // SDメモリー

			RecMode = 2,        // 録画モード
			JpegSelected = 3,   // Jpeg固定

			Stream1 = 4,        // ストリーム1
			Stream2 = 5,        // ストリーム2
			Stream3 = 6,        // ストリーム3
			Stream4 = 7,        // ストリーム4

			ImgQual = 8,        // 画質
			AudioInput = 9,     // オーディオ入力
			AudioOutput = 10,   // オーディオ出力
			MotionDtct = 11,    // モーション検知

			OwnAlarm = 12,      // 独自アラーム

			UserAuth = 13,      // ユーザー認証
			NetWork = 14,       // ネットワーク

			Qos = 15,			// QoS

			Mqtt = 16,          // MQTT

			Ntp = 17,           // NTP

		}

		public void MakeDeviceTable(int eventId, List<AcWpfControl.ViewItemData> itemDataList, Dictionary<int, AcSettingCtrl.DevSettingData> camMasterData, AcSettingCtrl.ItemWordCtrl objItemWordCtrl, bool getErrItem = false)
		{
			if (_bOnvifMode)
			{
				_mOnvif.MakeDeviceTable(eventId, itemDataList, camMasterData, objItemWordCtrl, getErrItem);
			}
			else
			{
				_mCGI.MakeDeviceTable(eventId, itemDataList, camMasterData, objItemWordCtrl, getErrItem);
			}
		}

		public List<int> MakeIDList(int eventId)
		{
			if (_bOnvifMode)
			{
				return _mOnvif.MakeIDList(eventId);
			}
			else
			{
				return _mCGI.MakeIDList(eventId);
			}
		}

		/// <summary>
		/// itemDataList is passed on by ref, so a list the backend assigns replaces the caller's
		/// own.
		/// </summary>
		public void DevListDataToEditArea(Dictionary<int, AcSettingCtrl.DevSettingData> devDataMaster, AcSettingCtrl.ItemWordCtrl objItemWordCtrl, int eventId, DataRowView drView, ref List<AcWpfControl.ViewItemData> itemDataList)
		{
			if (_bOnvifMode)
			{
				_mOnvif.DevListDataToEditArea(devDataMaster, objItemWordCtrl, eventId, drView, ref itemDataList);
			}
			else
			{
				_mCGI.DevListDataToEditArea(devDataMaster, objItemWordCtrl, eventId, drView, ref itemDataList);
			}
		}

		/// <summary>
		/// The bool result and the text left in errMsg both come straight from the selected
		/// backend.
		/// </summary>
		public bool MultiUnicastPortCheck(string port, ref string errMsg)
		{
			if (_bOnvifMode)
			{
				return _mOnvif.MultiUnicastPortCheck(port, ref errMsg);
			}
			else
			{
				return _mCGI.MultiUnicastPortCheck(port, ref errMsg);
			}
		}

		public bool NtpPortCheck(string port, ref string errMsg)
		{
			if (_bOnvifMode)
			{
				return _mOnvif.NtpPortCheck(port, ref errMsg);
			}
			else
			{
				return _mCGI.NtpPortCheck(port, ref errMsg);
			}
		}

		public bool NoticePortCheck(string port, ref string errMsg)
		{
			if (_bOnvifMode)
			{
				return _mOnvif.NoticePortCheck(port, ref errMsg);
			}
			else
			{
				return _mCGI.NoticePortCheck(port, ref errMsg);
			}
		}

	}
}
