/*
 * Searches for extension files for each target device by passing the device, a firmware folder and
 * an extension kind to a shared ExtKindInfoDataClass.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;


namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class ExtSoftSearchExtModel : ProcessBaseModel
    {
        private string _firmFolder;
        private ExtKindInfoDataClass _extInfoData;
        private string _extKind;

        public ExtSoftSearchExtModel()
        {
            this._firmFolder = string.Empty;
            this._extInfoData = new();
        }
        public void InitializeExtSoftSearchExt(string firmFolder, ExtKindInfoDataClass extInfoData, string extKind)
        {
            this._firmFolder = firmFolder;
            this._extInfoData = extInfoData;
            this._extKind = extKind;
        }
        protected override void ProcessWorker(object[] threadParm)
        {
            var devInfo = (AcCommon.TargetDeviceInfo)threadParm[0];

            // The device's own ExtKind wins; the kind given at initialization is used when the
            // device's kind is null or empty.
            string extKind = string.IsNullOrEmpty(devInfo.ExtKind) ? this._extKind : devInfo.ExtKind;
            _extInfoData.SearchExtFile(devInfo, this._firmFolder, extKind);
        }

        protected override object[] MakeMethodParam(AcCommon.TargetDeviceInfo devInfo)
        {
            // ProcessWorker reads only slot 0, so the other four slots stay null.
            return new object[] { devInfo, null, null, null, null };
        }
    }
}
