/*
 * Base for models that run one request per target device. InitializeBasic copies the device list,
 * records the thread count and cancel source, and builds a semaphore of that size. ProcessStart or
 * ProcessStartAsync then asks MakeMethodParam for a parameter array per device and runs
 * ProcessWorkerMain for each on the thread pool. ProcessWorkerMain holds one semaphore slot,
 * checks cancellation and IsTargetModel, then calls ProcessWorker. Subclasses override these
 * hooks; the defaults return null, return true and do nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

using Lorvolin.Bus.AdminConsole;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
	/// 要求処理の基底クラス
	/// </summary>
	public class ProcessBaseModel
	{
        // 細かな要件の差が出る部分は仮想関数で対処していく

        /// <summary>処理終了時コールバック用関数キャストのデリゲート。</summary>
        public delegate void DelegateCallbackEndProcess();

        // コールバック関数
        /// <summary>実行状態変更時のコールバック用関数キャスト。</summary>
        public DeviceCtrl.DelegateCallbackChangedExecuteState CallbackChangedExecuteState { get; set; }
        /// <summary>終了処理時のコールバック用関数キャスト。</summary>
        public DelegateCallbackEndProcess CallbackEndProcess { get; set; }

        /// <summary>
        /// Defaults to 4; InitializeBasic replaces it and sizes _semaphore from it.
        /// </summary>
        protected int _processCnt;                     // スレッド処理数
        /// <summary>
        /// May be null; ProcessWorkerMain checks it before reading the token.
        /// </summary>
        protected CancellationTokenSource _cancelTokenSrc;  // キャンセルトークン
        protected List<TargetDeviceInfo> _devInfoList;
        /// <summary>
        /// Created only in InitializeBasic, so ProcessWorkerMain needs InitializeBasic to have run
        /// first.
        /// </summary>
        protected SemaphoreSlim _semaphore;
        
        public ProcessBaseModel()
		{
            _devInfoList = new List<TargetDeviceInfo>();
			_processCnt = 4;			// 規定数
		}
        /// <summary>
        /// 基本パラメータの初期化
        /// </summary>
        /// <param name="devInfoList">処理対象機器</param>
        /// <param name="processCnt">スレッド処理数</param>
        public void InitializeBasic(List<TargetDeviceInfo> devInfoList, int processCnt, CancellationTokenSource cancelTokenSrc)
		{
			// The list itself is copied, so later changes to the caller's list are not seen, but
			// the TargetDeviceInfo objects are shared with the caller.
			_devInfoList = new List<TargetDeviceInfo>();
			_devInfoList.AddRange(devInfoList);
            _processCnt = processCnt;
            _semaphore = new SemaphoreSlim(_processCnt);
            _cancelTokenSrc = cancelTokenSrc;
        }

        /// <summary>
        /// バックグラウンド実行
        /// </summary>
        public virtual async void ProcessStart()
        {
            // async void, so a caller cannot await it and learns of completion only through
            // CallbackEndProcess.
            List<Task> taskList = new List<Task>();

            foreach (TargetDeviceInfo devInfo in _devInfoList)
            {
                // MakeMethodParamはサブクラスで実装されている。
                object[] threadParm = this.MakeMethodParam(devInfo);
                // Each lambda captures that iteration's devInfo and threadParm, since the foreach
                // variable is fresh on every pass.
                Task task = Task.Run(() => ProcessWorkerMain(devInfo,threadParm));
                taskList.Add(task);
            }
            // 全タスクの完了を待機する
            await WaitAllDeviceTasks(taskList);
            // Runs even if some device tasks threw, because WaitAllDeviceTasks swallows the
            // exception.
            this.CallbackEndProcess();
        }

        /// <summary>
        /// バックグラウンド実行
        /// </summary>
        public virtual async Task ProcessStartAsync()
        {
            // Same start-up as ProcessStart, but it does not call CallbackEndProcess, and a task's
            // exception reaches the awaiting caller through Task.WhenAll.
            List<Task> taskList = new List<Task>();

            foreach (TargetDeviceInfo devInfo in _devInfoList)
            {
                // MakeMethodParamはサブクラスで実装されている。
                object[] threadParm = this.MakeMethodParam(devInfo);
                Task task = Task.Run(() => ProcessWorkerMain(devInfo, threadParm));
                taskList.Add(task);
            }
            // 全タスクの完了を待機する
            await Task.WhenAll(taskList.ToArray());
        }

        /// <summary>
        /// 全機器のタスクの完了を待機する。あるタスクが例外で終わっても投げない（例外は各タスクに保持される）ため、
        /// 呼出し元の終了処理（作業ログ、終了通知）は必ず実行される
        /// </summary>
        /// <param name="tasks">機器ごとのタスク</param>
        protected static async Task WaitAllDeviceTasks(IEnumerable<Task> tasks)
        {
            try
            {
                await Task.WhenAll(tasks);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// セマフォを待機して対象モデルの場合のみ 非同期処理を実行する
        /// </summary>
        /// <param name="devInfo"></param>
        /// <param name="threadParm"></param>
        /// <returns></returns>
        protected virtual async Task ProcessWorkerMain(TargetDeviceInfo devInfo ,object[] threadParm)
        {
            try
            {
                // The wait sits inside try, so the finally releases the slot on every exit,
                // including the early returns. For example, with 4 slots, a fifth device waits
                // until one worker finishes.
                await _semaphore.WaitAsync();
                // キャンセルチェック処理
                if ((_cancelTokenSrc != null) && ( _cancelTokenSrc.Token.IsCancellationRequested)) 
                {
                    // A cancelled device is marked Failed with a cancel result and reported,
                    // rather than skipped silently.
                    devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.Failed;
                    ((DeviceInfoBasic)devInfo).Result = DeviceCtrl.MakeDllRetCode(
                        18001,
                        (int)DllRetCodeDltail.REBOOT_CONFIRM_CANCEL);
                    this.CallbackChangedExecuteState(devInfo);
                    return;
                }
                // 対象モデルチェック判定 子クラスで実装
                if(this.IsTargetModel(devInfo)==false)
                {
                    // A device that is not a target returns without ProcessWorker; IsTargetModel
                    // is responsible for reporting it.
                    return;
                }
                
                // スレッドタスク起動
                this.ProcessWorker(threadParm);
            }
            finally
            {
                // 完了でセマフォ解放
                _semaphore.Release();
            }
        }


        /// <summary>
        /// スレッドタスクを実行する処理 子クラスでオーバーライドする
        /// </summary>
        /// <param name="threadParm"></param>
        protected virtual void ProcessWorker(object[] threadParm)
        {
        }

        /// <summary>
        /// スレッド起動用 オブジェクト生成 子クラスでオーバーライドする
        /// </summary>
        /// <returns></returns>
        protected virtual object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            // The default is null; SetDataRequestModel's ProcessWorker accepts a null array.
            return null;
        }

        /// <summary>
        /// 対象モデルの判定 子クラスでオーバーライドする
        /// </summary>
        /// <param name="devInfo"></param>
        /// <returns></returns>
        protected virtual bool IsTargetModel(TargetDeviceInfo devInfo)
        {
            return true;
        }

        /// <summary>
        /// CCなどの対象外を返す
        /// </summary>
        /// <param name="modelNo"></param>
        /// <returns></returns>
        protected virtual bool NoTargetCamera(int modelNo)
        {
            // True for cameras of the kinds tested here, for an IsModelUniphierS result of 0, and
            // for model numbers 193 and 145, which are listed directly.
            if (DeviceInfoBasic.IsModelCameraBB((SystemAdmin.ModelCamera)modelNo))
            	return true;
            if (DeviceInfoBasic.IsModelUniphierS((SystemAdmin.ModelCamera)modelNo) == 0)
                return true;
            if (modelNo == 193)
                return true;
            if (modelNo == 145)
                return true;
            return false;
        }

    }
}
