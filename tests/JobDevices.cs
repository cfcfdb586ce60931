using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Security;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.DeviceStandIn;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Xunit;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// Puts stand-in devices into MainModel's device list as the device-list tab holds them, checks
    /// the list's rows and runs process models to their end, as MainController does for the jobs.
    /// </summary>
    internal static class JobDevices
    {
        /// <summary>A camera model of the shipped model table that the setting jobs accept.</summary>
        public const string CameraModel = "SC-NAVI101";

        /// <summary>
        /// Adds a device record of the stand-in's model (created by MainModel from the shipped model
        /// table) that points at the stand-in, with <paramref name="password"/> typed (default: the
        /// device's); returns its id.
        /// </summary>
        public static int Add(MainModel model, StandInDevice dev, string password = null)
        {
            int devType = -1, modelNo = -1;
            DeviceInfoBasic.ChangeModelNo(dev.Model, ref devType, ref modelNo);
            return Add(model, model.DevSettingDataInstanceCreate(devType, modelNo, ""), dev, password ?? dev.Password);
        }

        /// <summary>
        /// The record as the device list holds it after the device was read (the form the target
        /// lists read: IP, HTTP, USERNAME, PASSWORD, MODEL_NAME, MAC, LBFLAG): these values are its
        /// baseline, not edits.
        /// </summary>
        private static int Add(MainModel model, DevSettingData data, StandInDevice dev, string password)
        {
            int id = model.DevDataDic.Count == 0 ? 1 : model.DevDataDic.Keys.Max() + 1;
            data.SetItemValue(DevSettingData.DeviceProperty.ID, id);
            data.SetItemValue(DevSettingData.DeviceProperty.IP, "127.0.0.1");
            data.SetItemValue(DevSettingData.DeviceProperty.HTTP, dev.Port.ToString());
            data.SetItemValue(DevSettingData.DeviceProperty.USERNAME, dev.UserName);
            data.SetItemValue(DevSettingData.DeviceProperty.PASSWORD, password);
            data.SetItemValue(DevSettingData.DeviceProperty.MODEL_NAME, dev.Model);
            data.SetItemValue(DevSettingData.DeviceProperty.MAC, dev.MacAddress);
            data.SetItemValue(DevSettingData.DeviceProperty.SERIAL_NUMBER, dev.SerialNumber);
            data.SetItemValue(DevSettingData.DeviceProperty.LBFLAG, true);
            data.SetItemBeforeValue();
            model.DevDataDic.Add(id, data);
            return id;
        }

        /// <summary>The device-list table as the list tab hands it over (Index, Check), every row (un)checked.</summary>
        public static DataTable Grid(MainModel model, bool check = true)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(Define.DataGridColumnName.Index, typeof(int));
            dt.Columns.Add(Define.DataGridColumnName.Check, typeof(bool));
            foreach (int id in model.DevDataDic.Keys)
            {
                dt.Rows.Add(id, check);
            }
            return dt;
        }

        /// <summary>ReflectDevListStatus with every row of the list tab checked.</summary>
        public static void CheckAll(MainModel model)
        {
            model.ReflectDevListStatus(Grid(model), "", new List<int>());
        }

        /// <summary>
        /// Starts a process model and waits for its end; <paramref name="onState"/> sees each state
        /// change first (as the controller's state callback). Returns the devices as last reported.
        /// </summary>
        public static List<TargetDeviceInfo> Run(ProcessBaseModel run, Action<TargetDeviceInfo> onState = null)
        {
            List<TargetDeviceInfo> reported = new List<TargetDeviceInfo>();
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                run.CallbackChangedExecuteState = d =>
                {
                    onState?.Invoke(d);
                    lock (reported)
                    {
                        reported.Remove(d);
                        reported.Add(d);
                    }
                };
                run.CallbackEndProcess = () => done.Set();
                run.ProcessStart();
                Assert.True(done.Wait(60000), "the job did not end");
            }
            return reported;
        }

        /// <summary>
        /// A state callback that holds each device's end state until all <paramref name="count"/> devices
        /// have come to it, then lets them run <paramref name="step"/> at the same moment (busy-waiting,
        /// as callbacks on the devices' own tasks that end together do); with no count, <paramref name="step"/> itself.
        /// </summary>
        public static Action<TargetDeviceInfo> Together(int count, Action<TargetDeviceInfo> step)
        {
            if (count <= 0)
            {
                return step;
            }
            int arrived = 0;
            return d =>
            {
                if (d.DeviceState == SystemAdmin.eProgressDeviceStates.ProcessEnd)
                {
                    Interlocked.Increment(ref arrived);
                    Stopwatch wait = Stopwatch.StartNew();
                    while (Volatile.Read(ref arrived) < count && wait.ElapsedMilliseconds < 30000)
                    {
                    }
                }
                step(d);
            };
        }

        /// <summary>A password as the views hand it over.</summary>
        public static SecureString Secure(string text)
        {
            SecureString secure = new SecureString();
            foreach (char c in text)
            {
                secure.AppendChar(c);
            }
            return secure;
        }

        /// <summary>An item of a record as text (null when unset).</summary>
        public static string Value(DevSettingData data, DevSettingData.DeviceProperty property)
        {
            object value = null;
            data.GetItemValue(property, ref value);
            return value?.ToString();
        }
    }
}
