/*
 * Builds the empty column layout of a DataTable for a data grid from the ordered list of column
 * IDs in _colIDList. Each ID goes through one switch and becomes one to three typed columns, so
 * column order follows the list. Most IDs give a value column plus an int companion named with the
 * suffix _CellStyleInfo, some add an int companion ending in _Sort, and the progress bar gives
 * three double columns. Only the ID and Index cases set a primary key, and IsMultiMode decides
 * whether IDs with no case still get columns. No rows are added, and _colIDList and IsMultiMode
 * must hold their values before MakeDataTable runs.
 */
using System;
using System.Linq;
using System.Data;
using DevSettingData = Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class DGDataManagerOnvif
    {
        #region 24.03.01 修正 機能拡張 関数の作成

        /// <summary>
        /// データテーブルの作成
        /// </summary>
        /// <param name="dt"></param>
        private void MakeDataTable(ref DataTable dt)
        {
            // Assigning a new table to the ref parameter replaces the caller's variable. Whatever
            // table it held before, with its columns and rows, is neither reused nor cleared, and
            // other references to that old table still see it unchanged. The incoming value is
            // never read, so passing null is fine, and the caller always gets back a table it has
            // not seen before.
            dt = new DataTable();
            // strName is scratch space shared by every case for building a companion column name.
            // Each case that uses it assigns it before use, so a name left over from an earlier
            // pass of the loop never leaks into a later column.
            string strName = string.Empty;

            // データテーブルのコレクションに列を追加
            DataColumn oCol = null;
            // Columns are created in list order, so the list fixes column order in the table. An
            // ID that matches no case is skipped and gets no column, except in the camera settings
            // (IsMultiMode, see default below); an empty list yields a table
            // with no columns and no key. DataColumnCollection.Add throws DuplicateNameException
            // on a repeated name. So the list must not hold an ID twice, nor two IDs that map to
            // the same column name (for example Check and GroupSelection1, MacAddr and MacAddress,
            // or CurrentVersion and EgnVersion).
            foreach (int iColId in this._colIDList)
            {
                // A C# switch cannot repeat a case constant, so every DeviceProperty and
                // DataGridColumnID member named below has its own integer value. That is why one
                // list can mix IDs from both enums without ambiguity. Matching is by integer value
                // only: a value taken from either enum that equals no case label falls to default,
                // where it is read as a DeviceProperty whatever enum it came from.
                switch (iColId)
                {
                #region 設定
                #region カメラ一覧
                // NO
                case (int)DevSettingData.DeviceProperty.ID:
                    // oCol keeps a reference to this column so the next statements can both add it
                    // and make it the key. Only this case and the Index case use oCol, and in both
                    // it is reassigned before use.
                    oCol = new DataColumn(DevSettingData.DeviceProperty.ID.ToString(), typeof(int));
                    dt.Columns.Add(oCol);
                    // Setting PrimaryKey makes the column unique and disallows nulls. Every row
                    // added later must therefore carry a distinct, non-null ID, and adding a
                    // second row with an ID already present throws a ConstraintException. If the
                    // list holds both ID and Index, whichever comes later in the list sets the
                    // key, because each assignment replaces the previous primary key.
                    dt.PrimaryKey = new DataColumn[] { oCol };
                    break;
                // カメラ設定画面の機器ID（列名は項目番号）と、選択行を探し直す行の番号
                case (int)DevSettingData.DeviceProperty.DevID:
                    // iColId.ToString() gives the decimal digits of the integer, not the member
                    // name, so code that reads this column must use the same number as its name.
                    // For example, if the member's value were 7, the column would be named "7".
                    // Renumbering the enum therefore renames the column.
                    dt.Columns.Add(new DataColumn(iColId.ToString(), typeof(int)));
                    // This int column is added only in the DevID case and carries the
                    // DeviceTreeColNumber member name. In multi mode the default branch names
                    // columns the same way. A list that holds both DevID and DeviceTreeColNumber
                    // while IsMultiMode is true would therefore add that name twice and throw
                    // DuplicateNameException.
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.DeviceTreeColNumber.ToString(), typeof(int)));
                    break;
                // カメラ設定画面の選択（列名は項目番号）
                case (int)DevSettingData.DeviceProperty.IsSelect:
                    // As with DevID, the name is the numeric value, not the member name. The
                    // column is typed bool and has no default value, so a cell never written reads
                    // as DBNull, not false. Code that tests it has to allow for that.
                    dt.Columns.Add(new DataColumn(iColId.ToString(), typeof(bool)));
                    break;
                // 設定を行うか
                case (int)DevSettingData.DeviceProperty.IsSend:
                    // The flag is a bool column named after the member. Unlike the numbered
                    // selection column above, it also gets an int _CellStyleInfo companion in the
                    // next two statements, so the case adds two columns.
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.IsSend.ToString(), typeof(bool)));
                    // The companion name is the member name plus the suffix, so IsSend gives
                    // IsSend_CellStyleInfo. Companion names in this section are built this way
                    // from the enum's member names, so renaming a member renames both of its
                    // columns. Any code that looks the columns up by the old text would then no
                    // longer find them.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.IsSend.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // IPアドレス
                case (int)DevSettingData.DeviceProperty.IPAddress:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.IPAddress.ToString(), "_Sort");
                    // The address itself is kept as text and is added before its _Sort column, so
                    // the two sit next to each other in that order in the table.
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.IPAddress.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // ExecStatus is an int column with no companion, unlike most settings in this
                // section, which are string columns with a style companion. Ordering by it
                // compares numbers directly.
                case (int)DevSettingData.DeviceProperty.ExecStatus:
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ExecStatus.ToString(), typeof(int)));
                    break;
                // MACアドレス
                case (int)DevSettingData.DeviceProperty.MacAddress:
                    // MacAddress and FrameNo, in the next case, are plain string columns with no
                    // companion. The name here comes from the DeviceProperty member, separate from
                    // Define.DataGridColumnName.MacAddr further down. The two collide in one table
                    // only if that constant's text is "MacAddress".
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.MacAddress.ToString(), typeof(string)));
                    break;
                // フレーム番号
                case (int)DevSettingData.DeviceProperty.FrameNo:
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.FrameNo.ToString(), typeof(string)));
                    break;
                // サブネットマスク設定値
                case (int)DevSettingData.DeviceProperty.IPSubnetMask:
                    // From here on the camera-list cases mostly share one shape: a string value
                    // column named after the member, then an int column named after the member
                    // plus _CellStyleInfo. A list of n such IDs therefore yields 2n columns. For
                    // example, IPSubnetMask and IPDefaultGateway together give four columns:
                    // IPSubnetMask, IPSubnetMask_CellStyleInfo, IPDefaultGateway,
                    // IPDefaultGateway_CellStyleInfo.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.IPSubnetMask.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.IPSubnetMask.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // デフォルトゲートウェイ設定値
                case (int)DevSettingData.DeviceProperty.IPDefaultGateway:
                    // The pair for the default gateway is built exactly like the subnet mask pair
                    // above, so both can be listed together and each keeps its own companion.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.IPDefaultGateway.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.IPDefaultGateway.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // ステータス
                case (int)DevSettingData.DeviceProperty.DeviceStatus:
                    // DeviceStatus is kept as a string in this section, while the version-up
                    // section below stores its status values (State, DeviceState, FWState) as int.
                    // The names come from different sources, so both kinds can share one table as
                    // long as their texts differ.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.DeviceStatus.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.DeviceStatus.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 現IPアドレス
                case (int)DevSettingData.DeviceProperty.CurrentIP:
                    // CurrentIP, CurrentSubnet, CurrentGateway and CurrentPort store their values
                    // as text, the port included. Sorting on these columns is textual, so "8080"
                    // sorts before "80" is false but "443" sorts after "4430" is false too; only
                    // character order counts. None of these four gets a _Sort column.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.CurrentIP.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.CurrentIP.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 現サブネットマスク
                case (int)DevSettingData.DeviceProperty.CurrentSubnet:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.CurrentSubnet.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.CurrentSubnet.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 現デフォルトゲートウェイ
                case (int)DevSettingData.DeviceProperty.CurrentGateway:
                    // The current gateway pair is independent of the IPDefaultGateway pair, so a
                    // table can show both the value to set and the value the device reports, each
                    // with its own style column.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.CurrentGateway.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.CurrentGateway.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 現ポート番号
                case (int)DevSettingData.DeviceProperty.CurrentPort:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.CurrentPort.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.CurrentPort.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 再起動区分
                case (int)DevSettingData.DeviceProperty.IsReboot:
                    // IsReboot is a string column despite the Is prefix, unlike IsSend and
                    // IsSelect, which are bool. Values stored here are compared and sorted as
                    // text, and a reader that expects a bool must convert.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.IsReboot.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.IsReboot.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 検索フィルター
                case (int)DevSettingData.DeviceProperty.DevFilter:
                    // DevFilter follows the same string-plus-style pattern. Its style companion is
                    // separate from every other item's, so styling one cell never touches another
                    // column.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.DevFilter.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.DevFilter.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // HDD発見設定
                case (int)DevSettingData.DeviceProperty.HDDHotPlug:
                    // HDDHotPlug gives HDDHotPlug and HDDHotPlug_CellStyleInfo. It is distinct
                    // from the HDD case further down, which gives HDD and HDD_CellStyleInfo, so
                    // both can be listed together.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.HDDHotPlug.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.HDDHotPlug.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 送信先IPアドレス
                case (int)DevSettingData.DeviceProperty.SenderPCIpAddr:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.SenderPCIpAddr.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.SenderPCIpAddr.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 遅延時間
                case (int)DevSettingData.DeviceProperty.ResWaitTime:
                    // ResWaitTime, RetryInterval and RetryCount hold numbers in string columns.
                    // Sorting them in the table compares text, so "100" comes before "20". Any
                    // numeric check or arithmetic has to convert the value first.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ResWaitTime.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ResWaitTime.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // リトライ間隔
                case (int)DevSettingData.DeviceProperty.RetryInterval:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.RetryInterval.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.RetryInterval.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // リトライ回数
                case (int)DevSettingData.DeviceProperty.RetryCount:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.RetryCount.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.RetryCount.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 排他
                case (int)DevSettingData.DeviceProperty.Exclusive:
                    // Exclusive gets its own pair; its value column is text like the rest of this
                    // group.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Exclusive.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Exclusive.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // HDD設定
                case (int)DevSettingData.DeviceProperty.HDD:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.HDD.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.HDD.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // Flash ROM
                case (int)DevSettingData.DeviceProperty.Flashrom:
                    // Flashrom, Exfan, Tilt and Stereomic below each add their own two columns.
                    // Leaving any of them out of the list simply leaves those columns out of the
                    // table.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Flashrom.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Flashrom.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // ケースファン外部電源
                case (int)DevSettingData.DeviceProperty.Exfan:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Exfan.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Exfan.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // チルト異常
                case (int)DevSettingData.DeviceProperty.Tilt:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Tilt.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Tilt.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // ステレオマイク
                case (int)DevSettingData.DeviceProperty.Stereomic:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Stereomic.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Stereomic.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // ロー
                case (int)DevSettingData.DeviceProperty.Roll:
                    // Roll, Inport1 and Inport2 keep the same pair shape. The numbered inputs are
                    // separate members, so listing both gives four columns.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Roll.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Roll.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 入力1
                case (int)DevSettingData.DeviceProperty.Inport1:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Inport1.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Inport1.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 入力2
                case (int)DevSettingData.DeviceProperty.Inport2:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Inport2.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Inport2.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // deviceCertificate
                case (int)DevSettingData.DeviceProperty.DeviceCertificate:
                    // DeviceCertificate, AgeCertificate, BanDevice and ExtDetection each add a
                    // string value column and an int companion, named after the member exactly as
                    // it is spelled in the enum.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.DeviceCertificate.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.DeviceCertificate.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // ageCertificate
                case (int)DevSettingData.DeviceProperty.AgeCertificate:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.AgeCertificate.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.AgeCertificate.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // banDevice
                case (int)DevSettingData.DeviceProperty.BanDevice:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.BanDevice.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.BanDevice.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // extDetection
                case (int)DevSettingData.DeviceProperty.ExtDetection:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ExtDetection.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ExtDetection.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 未登録保護
                case (int)DevSettingData.DeviceProperty.UnregistProtect:
                    // UnregistProtect and the four cases that follow (MailTransfer, OneShot,
                    // Portck, SmtpAuthPop) add pairs in the same way. The column names keep the
                    // members' spelling unchanged.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.UnregistProtect.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.UnregistProtect.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.MailTransfer:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.MailTransfer.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.MailTransfer.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.OneShot:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.OneShot.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.OneShot.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.Portck:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Portck.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Portck.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.SmtpAuthPop:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.SmtpAuthPop.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.SmtpAuthPop.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 認証
                case (int)DevSettingData.DeviceProperty.Auth:
                    // Auth and InfoGetMethod each add one string column and one int companion. The
                    // companion is int even though the value is text.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Auth.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Auth.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 取得方法
                case (int)DevSettingData.DeviceProperty.InfoGetMethod:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.InfoGetMethod.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.InfoGetMethod.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // DHCP配給(WEB)
                case (int)DevSettingData.DeviceProperty.FailoverDhcpserv:
                    // FailoverDhcpserv and SmtpAuthMode follow the same shape. SmtpAuthMode and
                    // SmtpAuthPop are different members and so give different column names.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.FailoverDhcpserv.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.FailoverDhcpserv.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.SmtpAuthMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.SmtpAuthMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.SmtpAuthMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // I2C ERR
                case (int)DevSettingData.DeviceProperty.I2CErr:
                    // I2CErr, SDCard and Microphone each add their own pair. The digits and
                    // capitals in the member names carry over into the column names unchanged.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.I2CErr.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.I2CErr.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // SDカード
                case (int)DevSettingData.DeviceProperty.SDCard:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.SDCard.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.SDCard.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // マイクロフォン
                case (int)DevSettingData.DeviceProperty.Microphone:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Microphone.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Microphone.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // SMTP
                case (int)DevSettingData.DeviceProperty.SMTP:
                    // SMTP, POP3 and DNSIpAddr are named from the members as written, so the SMTP
                    // column is "SMTP" and its companion is "SMTP_CellStyleInfo". It does not
                    // clash with the SmtpAuth columns, and DataColumnCollection treats names that
                    // differ only in case as distinct when both exist.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.SMTP.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.SMTP.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // POP3（POP before SMTP）
                case (int)DevSettingData.DeviceProperty.POP3:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.POP3.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.POP3.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // DNSサーバのIPアドレス
                case (int)DevSettingData.DeviceProperty.DNSIpAddr:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.DNSIpAddr.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.DNSIpAddr.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // アカウント名
                case (int)DevSettingData.DeviceProperty.AccDlUByte:
                    // AccDlUByte and PasDlUByte are kept in ordinary string columns, each with an
                    // int companion, like the other settings in this group.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.AccDlUByte.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.AccDlUByte.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // パスワード
                case (int)DevSettingData.DeviceProperty.PasDlUByte:
                    // The @ before DevSettingData only marks a verbatim identifier. The name is
                    // not a keyword, so it has no effect, and the companion name matches the value
                    // column added on the next line plus the suffix.
                    strName = string.Format("{0}{1}", @DevSettingData.DeviceProperty.PasDlUByte.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PasDlUByte.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 折り返し送信
                case (int)DevSettingData.DeviceProperty.ReturnSend:
                    // ReturnSend and InfoExists each give a pair. InfoExists holds text, not bool,
                    // so readers compare its contents as strings.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ReturnSend.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ReturnSend.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 情報取得
                case (int)DevSettingData.DeviceProperty.InfoExists:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.InfoExists.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.InfoExists.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // HTTP待受ポート
                case (int)DevSettingData.DeviceProperty.HttpPortNum:
                    // HttpPortNum is a string column with only a style companion. Unlike the Http
                    // columns in the version-up section, it gets no int _Sort column, so ordering
                    // by it is textual.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.HttpPortNum.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.HttpPortNum.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 実行可否
                case (int)DevSettingData.DeviceProperty.ExecSetFlg:
                    // ExecSetFlg is text with a style companion, while ExecStatus above is an int
                    // with no companion. The two hold different types and must be read
                    // accordingly.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ExecSetFlg.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ExecSetFlg.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // AudioMode, AudioInput, AudioOutput and AudioBitrate each add a string value
                // column and an int companion. A bitrate stored here is text and sorts as text.
                case (int)DevSettingData.DeviceProperty.AudioMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.AudioMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.AudioMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.AudioInput:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.AudioInput.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.AudioInput.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.AudioOutput:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.AudioOutput.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.AudioOutput.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.AudioBitrate:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.AudioBitrate.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.AudioBitrate.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // AlarmTerminal1 to AlarmTerminal3 each have their own case. Listing all three
                // adds six columns: three values and three companions.
                case (int)DevSettingData.DeviceProperty.AlarmTerminal1:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.AlarmTerminal1.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.AlarmTerminal1.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.AlarmTerminal2:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.AlarmTerminal2.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.AlarmTerminal2.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.AlarmTerminal3:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.AlarmTerminal3.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.AlarmTerminal3.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // AlarmNotify and AlarmImage, then MotionDetection, SceneChange, AutoTracking and
                // PrivacyMask, each add one pair in list order.
                case (int)DevSettingData.DeviceProperty.AlarmNotify:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.AlarmNotify.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.AlarmNotify.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.AlarmImage:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.AlarmImage.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.AlarmImage.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.MotionDetection:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.MotionDetection.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.MotionDetection.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.SceneChange:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.SceneChange.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.SceneChange.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.AutoTracking:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.AutoTracking.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.AutoTracking.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PrivacyMask:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PrivacyMask.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PrivacyMask.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // TimeZone, SummerTime, NtpServer, NtpSync and SyncInterval are all text columns.
                // An interval such as "60" is stored as text like any other value here.
                case (int)DevSettingData.DeviceProperty.TimeZone:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.TimeZone.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.TimeZone.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.SummerTime:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.SummerTime.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.SummerTime.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.NtpServer:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.NtpServer.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.NtpServer.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.NtpSync:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.NtpSync.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.NtpSync.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.SyncInterval:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.SyncInterval.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.SyncInterval.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // LanguageMode and CameraTitle follow the same pair shape. CameraTitle's column is
                // named after the member, apart from the CamTitle column that Define names in the
                // version-up section.
                case (int)DevSettingData.DeviceProperty.LanguageMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.LanguageMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.LanguageMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.CameraTitle:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.CameraTitle.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.CameraTitle.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // ImageCapture, ImageResolution, ImageQuality, FrameRate and Bitrate are string
                // columns. Numeric-looking values such as frame rates compare as text when the
                // table is sorted.
                case (int)DevSettingData.DeviceProperty.ImageCapture:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ImageCapture.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ImageCapture.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ImageResolution:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ImageResolution.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ImageResolution.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ImageQuality:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ImageQuality.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ImageQuality.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.FrameRate:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.FrameRate.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.FrameRate.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.Bitrate:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Bitrate.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Bitrate.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // StreamMode, H264, H265 and JpegQuality each add two columns. A member name that
                // starts with a letter and contains digits, such as H264, is a valid column name
                // as it stands.
                case (int)DevSettingData.DeviceProperty.StreamMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.StreamMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.StreamMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.H264:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.H264.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.H264.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.H265:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.H265.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.H265.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.JpegQuality:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.JpegQuality.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.JpegQuality.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // Rotation through Saturation, the image adjustment items, each add one string
                // column and one int companion, in the order their IDs appear in the list.
                case (int)DevSettingData.DeviceProperty.Rotation:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Rotation.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Rotation.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.WhiteBalance:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.WhiteBalance.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.WhiteBalance.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.BackLight:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.BackLight.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.BackLight.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.DayNight:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.DayNight.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.DayNight.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.Shutter:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Shutter.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Shutter.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.Agc:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Agc.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Agc.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.SuperDynamic:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.SuperDynamic.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.SuperDynamic.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.NoiseReduction:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.NoiseReduction.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.NoiseReduction.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.Stabilizer:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Stabilizer.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Stabilizer.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.FogCorrection:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.FogCorrection.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.FogCorrection.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.LightControl:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.LightControl.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.LightControl.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.Brightness:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Brightness.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Brightness.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.Contrast:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Contrast.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Contrast.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.Sharpness:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Sharpness.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Sharpness.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.Saturation:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Saturation.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Saturation.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // ZoomMode, FocusMode, PresetMode, HomePosition and PanTiltSpeed add pairs for the
                // lens and movement settings. PresetMode is a separate member from the numbered
                // Preset* items below.
                case (int)DevSettingData.DeviceProperty.ZoomMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ZoomMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ZoomMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.FocusMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.FocusMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.FocusMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.HomePosition:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.HomePosition.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.HomePosition.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PanTiltSpeed:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PanTiltSpeed.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PanTiltSpeed.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // IrLed, Heater, Wiper and Washer each add a pair. Leaving one out of the list
                // leaves its two columns out of the table.
                case (int)DevSettingData.DeviceProperty.IrLed:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.IrLed.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.IrLed.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.Heater:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Heater.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Heater.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.Wiper:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Wiper.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Wiper.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.Washer:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Washer.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Washer.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // UpnpMode, DdnsMode, HttpsMode, RtspPort and RtpPort are text columns. The two
                // port items have no _Sort companion, so they sort as text.
                case (int)DevSettingData.DeviceProperty.UpnpMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.UpnpMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.UpnpMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.DdnsMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.DdnsMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.DdnsMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.HttpsMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.HttpsMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.HttpsMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.RtspPort:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.RtspPort.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.RtspPort.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.RtpPort:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.RtpPort.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.RtpPort.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // Multicast, MulticastAddr, MulticastPort and MulticastTtl each give their own
                // pair, so all four can be listed together without name clashes.
                case (int)DevSettingData.DeviceProperty.Multicast:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Multicast.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Multicast.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.MulticastAddr:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.MulticastAddr.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.MulticastAddr.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.MulticastPort:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.MulticastPort.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.MulticastPort.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.MulticastTtl:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.MulticastTtl.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.MulticastTtl.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // Qos and BandwidthLimit add pairs like the rest of this section.
                case (int)DevSettingData.DeviceProperty.Qos:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Qos.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Qos.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.BandwidthLimit:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.BandwidthLimit.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.BandwidthLimit.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // FtpServer, FtpUser, FtpPassword, FtpDirectory and FtpInterval each add a string
                // column and an int companion. All five are named after their members and so
                // cannot clash with one another.
                case (int)DevSettingData.DeviceProperty.FtpServer:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.FtpServer.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.FtpServer.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.FtpUser:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.FtpUser.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.FtpUser.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.FtpPassword:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.FtpPassword.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.FtpPassword.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.FtpDirectory:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.FtpDirectory.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.FtpDirectory.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.FtpInterval:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.FtpInterval.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.FtpInterval.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // MailServer, MailFromAddr, MailToAddr1 to MailToAddr3 and MailSubject each add a
                // pair. The numbered recipients give three separate value columns.
                case (int)DevSettingData.DeviceProperty.MailServer:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.MailServer.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.MailServer.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.MailFromAddr:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.MailFromAddr.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.MailFromAddr.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.MailToAddr1:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.MailToAddr1.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.MailToAddr1.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.MailToAddr2:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.MailToAddr2.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.MailToAddr2.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.MailToAddr3:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.MailToAddr3.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.MailToAddr3.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.MailSubject:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.MailSubject.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.MailSubject.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // SnmpMode, SnmpCommunity, SyslogMode, SyslogServer, LogSave and AccessLog each
                // add their own two columns.
                case (int)DevSettingData.DeviceProperty.SnmpMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.SnmpMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.SnmpMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.SnmpCommunity:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.SnmpCommunity.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.SnmpCommunity.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.SyslogMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.SyslogMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.SyslogMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.SyslogServer:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.SyslogServer.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.SyslogServer.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.LogSave:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.LogSave.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.LogSave.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.AccessLog:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.AccessLog.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.AccessLog.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // UserAuthMode, HostAuthMode, Ieee8021x, PowerSaving and LedMode complete the
                // general settings; each adds one value column and one int companion.
                case (int)DevSettingData.DeviceProperty.UserAuthMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.UserAuthMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.UserAuthMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.HostAuthMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.HostAuthMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.HostAuthMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.Ieee8021x:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.Ieee8021x.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.Ieee8021x.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PowerSaving:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PowerSaving.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PowerSaving.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.LedMode:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.LedMode.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.LedMode.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // スケジュール
                case (int)DevSettingData.DeviceProperty.ScheduleTime1:
                    // Each numbered schedule member has its own case and its own pair. Listing
                    // ScheduleTime1 through ScheduleTime7 adds fourteen columns, and ScheduleMode1
                    // through ScheduleMode8 adds sixteen more.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleTime1.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleTime1.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleTime2:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleTime2.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleTime2.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleTime3:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleTime3.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleTime3.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleTime4:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleTime4.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleTime4.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleTime5:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleTime5.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleTime5.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleTime6:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleTime6.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleTime6.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleTime7:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleTime7.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleTime7.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleMode1:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleMode1.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleMode1.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleMode2:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleMode2.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleMode2.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleMode3:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleMode3.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleMode3.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleMode4:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleMode4.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleMode4.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleMode5:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleMode5.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleMode5.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleMode6:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleMode6.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleMode6.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleMode7:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleMode7.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleMode7.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleMode8:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleMode8.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleMode8.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // ScheduleSetting, ScheduleHoliday and ScheduleAlarm are separate from the
                // numbered schedule items and add two columns each.
                case (int)DevSettingData.DeviceProperty.ScheduleSetting:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleSetting.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleSetting.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleHoliday:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleHoliday.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleHoliday.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.ScheduleAlarm:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.ScheduleAlarm.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.ScheduleAlarm.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // プリセット
                case (int)DevSettingData.DeviceProperty.PresetName1:
                    // Each PresetName number has its own case. Listing PresetName1 through
                    // PresetName17 adds 34 columns, value and companion alternating in list order.
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName1.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName1.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName2:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName2.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName2.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName3:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName3.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName3.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName4:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName4.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName4.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName5:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName5.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName5.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName6:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName6.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName6.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName7:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName7.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName7.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName8:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName8.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName8.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName9:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName9.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName9.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName10:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName10.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName10.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName11:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName11.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName11.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName12:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName12.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName12.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName13:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName13.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName13.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName14:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName14.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName14.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName15:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName15.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName15.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName16:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName16.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName16.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetName17:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetName17.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetName17.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // PresetPosition1 through PresetPosition18 give one pair each, 36 columns if all
                // are listed. The position text and its style companion sit next to each other.
                case (int)DevSettingData.DeviceProperty.PresetPosition1:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition1.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition1.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition2:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition2.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition2.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition3:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition3.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition3.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition4:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition4.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition4.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition5:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition5.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition5.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition6:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition6.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition6.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition7:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition7.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition7.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition8:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition8.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition8.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition9:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition9.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition9.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition10:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition10.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition10.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition11:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition11.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition11.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition12:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition12.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition12.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition13:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition13.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition13.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition14:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition14.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition14.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition15:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition15.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition15.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition16:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition16.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition16.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition17:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition17.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition17.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetPosition18:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetPosition18.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetPosition18.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // PresetDwellTime1 through PresetDwellTime18 likewise add 36 columns when all are
                // listed. Dwell times are stored as text like the other preset values.
                case (int)DevSettingData.DeviceProperty.PresetDwellTime1:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime1.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime1.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime2:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime2.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime2.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime3:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime3.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime3.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime4:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime4.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime4.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime5:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime5.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime5.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime6:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime6.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime6.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime7:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime7.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime7.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime8:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime8.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime8.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime9:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime9.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime9.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime10:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime10.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime10.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime11:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime11.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime11.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime12:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime12.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime12.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime13:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime13.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime13.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime14:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime14.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime14.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime15:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime15.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime15.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime16:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime16.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime16.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime17:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime17.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime17.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetDwellTime18:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetDwellTime18.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetDwellTime18.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // PresetSequence and PresetReturn close the camera-list items, each with its own
                // pair.
                case (int)DevSettingData.DeviceProperty.PresetSequence:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetSequence.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetSequence.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                case (int)DevSettingData.DeviceProperty.PresetReturn:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.PresetReturn.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.PresetReturn.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                #endregion カメラ一覧

                #region フィルター一覧
                // This StartTime is the DeviceProperty member, named "StartTime".
                // Define.DataGridColumnID has its own StartTime, matched further down. Both can
                // share one list only if Define.DataGridColumnName.StartTime is not the text
                // "StartTime".
                case (int)DevSettingData.DeviceProperty.StartTime:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.StartTime.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.StartTime.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;

                // EndTime gives EndTime and EndTime_CellStyleInfo. It is distinct from the
                // version-up FinishTime column.
                case (int)DevSettingData.DeviceProperty.EndTime:
                    strName = string.Format("{0}{1}", DevSettingData.DeviceProperty.EndTime.ToString(), "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(DevSettingData.DeviceProperty.EndTime.ToString(), typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;

                #endregion フィルター一覧
                #endregion 設定
                #region バージョンアップ
                #region カメラ情報
                // No.
                case (int)Define.DataGridColumnID.Index:
                    // Index takes its name from Define.DataGridColumnName, not from an enum
                    // member. Like ID, it becomes the primary key, with the same rule that rows
                    // need distinct, non-null values.
                    oCol = new DataColumn(Define.DataGridColumnName.Index, typeof(int));
                    dt.Columns.Add(oCol);
                    dt.PrimaryKey = new DataColumn[] { oCol };
                    break;

                //All,G1,G2,G3 選択、一括選択
                case (int)Define.DataGridColumnID.Check:
                // Whichever of these five IDs is listed, the table gets the same pair: a bool
                // Check column and its int companion. The schema does not show which ID produced
                // it.
                case (int)Define.DataGridColumnID.GroupSelectionAll:
                case (int)Define.DataGridColumnID.GroupSelection1:
                case (int)Define.DataGridColumnID.GroupSelection2:
                case (int)Define.DataGridColumnID.GroupSelection3:
                    // 更新チェック
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.Check, typeof(bool)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.Check, "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // IPアドレス
                case (int)Define.DataGridColumnID.IPAddr:
                    // IPAddr gives three columns in this order: the address as text, the int style
                    // companion, then the int _Sort companion. For a column name N they are N,
                    // N_CellStyleInfo and N_Sort.
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.IPAddr, "_CellStyleInfo");
                    string strIPAddrSort = string.Format("{0}{1}", Define.DataGridColumnName.IPAddr, "_Sort");
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.IPAddr, typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    dt.Columns.Add(new DataColumn(strIPAddrSort, typeof(int)));
                    break;
                case (int)Define.DataGridColumnID.IPAddr_StringOnly:
                    // strIPAddrSort is declared in the case above. Switch sections share one
                    // scope, so this line reuses that variable, and it has to assign it here
                    // because the other case's assignment does not run on this path. This variant
                    // gives only the address and its _Sort column, with no style companion.
                    strIPAddrSort = string.Format("{0}{1}", Define.DataGridColumnName.IPAddr, "_Sort");
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.IPAddr, typeof(string)));
                    dt.Columns.Add(new DataColumn(strIPAddrSort, typeof(int)));
                    break;

                // 状態（待受、排他状態）
                case (int)Define.DataGridColumnID.MachineState:
                    // MachineState, ModelName, ModelName_Multi and InstallFlg are single string
                    // columns with no companion. ModelName and ModelName_Multi use different
                    // constants and can both be listed.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.MachineState, typeof(string)));
                    break;
                // モデル名
                case (int)Define.DataGridColumnID.ModelName:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.ModelName, typeof(string)));
                    break;
                // 追加　複数モデル間バージョンアップ対応
                case (int)Define.DataGridColumnID.ModelName_Multi:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.ModelName_Multi, typeof(string)));
                    break;
                // 追加　複数モデル間バージョンアップ対応
                case (int)Define.DataGridColumnID.InstallFlg:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.InstallFlg, typeof(string)));
                    break;

                // MACアドレス
                case (int)Define.DataGridColumnID.MacAddr:
                case (int)Define.DataGridColumnID.MacAddress:
                    // Both MAC IDs give the one string column named by
                    // Define.DataGridColumnName.MacAddr, with no companion.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.MacAddr, typeof(string)));
                    break;
                // サブネットマスク
                case (int)Define.DataGridColumnID.SubNet:
                    // SubNet and SubNetCellStType write the same value column name. Only the
                    // CellStType variant adds the style companion, so the ID chosen decides
                    // whether style values can be stored. Listing both throws on the repeated
                    // SubNet name.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.SubNet, typeof(string)));
                    break;
                // サブネットマスク
                case (int)Define.DataGridColumnID.SubNetCellStType:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.SubNet, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.SubNet, "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // デフォルトゲートウェイ
                case (int)Define.DataGridColumnID.Gateway:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.Gateway, typeof(string)));
                    break;
                // As with the subnet pair, Gateway and GatewayCellStType share one value column
                // name. Only this one adds the companion, and only one of the two may be in a
                // list.
                case (int)Define.DataGridColumnID.GatewayCellStType:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.Gateway, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.Gateway, "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // IPアドレス(PC側)
                case (int)Define.DataGridColumnID.IPAddrPcPort:
                    // IPAddrPcPort gives three columns: the text value, the style companion in
                    // strName, and the _Sort companion held in strNamePc despite that variable's
                    // name.
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.IPAddrPcPort, "_CellStyleInfo");
                    string strNamePc = string.Format("{0}{1}", Define.DataGridColumnName.IPAddrPcPort, "_Sort");
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.IPAddrPcPort, typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    dt.Columns.Add(new DataColumn(strNamePc, typeof(int)));
                    break;
                // サブネットマスク(PC側)
                case (int)Define.DataGridColumnID.SubNetPcPort:
                    // SubNetPcPort and SubNetPcPortCellStType share the SubNetPcPort name. Only
                    // the second adds a style companion, and only one of them may be listed.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.SubNetPcPort, typeof(string)));
                    break;
                // サブネットマスク(PC側)
                case (int)Define.DataGridColumnID.SubNetPcPortCellStType:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.SubNetPcPort, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.SubNetPcPort, "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 接続ポート
                case (int)Define.DataGridColumnID.PortNumCell:
                // These three IDs give the Http text column and its _Sort column, but no style
                // companion. PortNum and Http below give all three columns. All five IDs write the
                // Http name, so a list may hold only one of them.
                case (int)Define.DataGridColumnID.Http_Cell:
                case (int)Define.DataGridColumnID.Http_Cell_UpdateStatus:
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.Http, "_Sort");
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.Http, typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 接続ポート
                case (int)Define.DataGridColumnID.PortNum:
                case (int)Define.DataGridColumnID.Http:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.Http, typeof(string)));
                    // The order here is value, style companion, then _Sort. This differs from the
                    // three-ID case above, which has no style column, so code must not assume a
                    // fixed offset between Http and Http_Sort.
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.Http, "_CellStyleInfo");
                    string strHttp = string.Format("{0}{1}", Define.DataGridColumnName.Http, "_Sort");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    dt.Columns.Add(new DataColumn(strHttp, typeof(int)));
                    break;
                // 認証ユーザー名
                case (int)Define.DataGridColumnID.UserName:
                    // UserName and UserNameCellStType share the UserName column. The latter also
                    // adds a style companion, and only one of the two may be listed.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.UserName, typeof(string)));
                    break;
                // 認証ユーザー名
                case (int)Define.DataGridColumnID.UserNameCellStType:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.UserName, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.UserName, "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 認証ユーザーパスワード
                case (int)Define.DataGridColumnID.Password:
                    // Password and PasswordHidden use different Define names. Both can be listed,
                    // each as one string column with no companion.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.Password, typeof(string)));
                    break;
                // 認証ユーザーパスワード
                case (int)Define.DataGridColumnID.PasswordHidden:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.PasswordHidden, typeof(string)));
                    break;
                // シリアルNo
                case (int)Define.DataGridColumnID.SerialNo:
                // SerialNo and MacAddress_ProV431 both give the SerialNo string column, so the
                // list may hold only one of them.
                case (int)Define.DataGridColumnID.MacAddress_ProV431:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.SerialNo, typeof(string)));
                    break;
                // ソフトウェアバージョン
                case (int)Define.DataGridColumnID.Version:
                case (int)Define.DataGridColumnID.CurrentVersion_ProV431:
                case (int)Define.DataGridColumnID.Version_UpdateStatus:
                    // Version, CurrentVersion_ProV431 and Version_UpdateStatus all give the single
                    // Version string column. VersionBefore, next, has its own name and can sit
                    // beside it.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.Version, typeof(string)));
                    break;
                // 転送前バージョン
                case (int)Define.DataGridColumnID.VersionBefore:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.VersionBefore, typeof(string)));
                    break;
                // プライマリ DNS
                case (int)Define.DataGridColumnID.DNS:
                    // DNS and DNSCellStType share the DNS value column name. Only the second adds
                    // the style companion, and only one may be listed.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.DNS, typeof(string)));
                    break;
                // プライマリ DNS
                case (int)Define.DataGridColumnID.DNSCellStType:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.DNS, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.DNS, "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 接続形態
                case (int)Define.DataGridColumnID.ConnectMode:
                    // ConnectMode and ConnectModeCellStType follow the same rule: one shared name,
                    // a companion only in the CellStType variant.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.ConnectMode, typeof(string)));
                    break;
                // 接続形態
                case (int)Define.DataGridColumnID.ConnectModeCellStType:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.ConnectMode, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.ConnectMode, "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // ステータス
                case (int)Define.DataGridColumnID.State:
                    // State is an int column, separate from the DeviceState column in the next
                    // case. Both can be listed, and both sort numerically.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.State, typeof(int)));
                    break;
                // ステータスアイコン
                case (int)Define.DataGridColumnID.StatusIcon:
                case (int)Define.DataGridColumnID.DeviceState_ForImageAndMessage:
                    // StatusIcon and DeviceState_ForImageAndMessage both give the int DeviceState
                    // column, so only one of them may be listed.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.DeviceState, typeof(int)));
                    break;
                // ファームバージョンアップ状態
                case (int)Define.DataGridColumnID.FWState:
                    // FWState is an int column with no companion.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.FWState, typeof(int)));
                    break;
                // メッセージ
                case (int)Define.DataGridColumnID.Message:
                case (int)Define.DataGridColumnID.DeviceDispMessage:
                    // Message, DeviceDispMessage and MessageCellStType, below, all write the
                    // Message name. Only the CellStType variant adds a style companion, and only
                    // one of the three may be listed.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.Message, typeof(string)));
                    break;
                // メッセージ
                case (int)Define.DataGridColumnID.MessageCellStType:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.Message, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.Message, "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // モデル番号
                case (int)Define.DataGridColumnID.ModelNo:
                    // ModelNo, DevType and IntegrateModel are int columns, so they compare as
                    // numbers and a cell never written reads as DBNull.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.ModelNo, typeof(int)));
                    break;
                // 機器種別
                case (int)Define.DataGridColumnID.DevType:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.DevType, typeof(int)));
                    break;
                // 統合モデル
                case (int)Define.DataGridColumnID.IntegrateModel:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.IntegrateModel, typeof(int)));
                    break;
                // HTTP状態
                case (int)Define.DataGridColumnID.HttpState:
                    // HttpState is bool with no default value, so an unwritten cell reads as
                    // DBNull, not false.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.HttpState, typeof(bool)));
                    break;

                // 追加 待機中or処理中
                case (int)Define.DataGridColumnID.Process:
                    // Process is an int column with no companion.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.Process, typeof(int)));
                    break;

                //機器のあるフォルダ名
                case (int)Define.DataGridColumnID.CamTitle:
                case (int)Define.DataGridColumnID.FolderName_UpdateStatus:
                    // CamTitle and FolderName_UpdateStatus both give the CamTitle string column,
                    // so only one of them may be listed.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.CamTitle, typeof(string)));
                    break;
                // 設定数量
                case (int)Define.DataGridColumnID.Quantity:
                    // Quantity is typed string, so a count stored here sorts as text: "10" before
                    // "9".
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.Quantity, typeof(string)));
                    break;
                // CLASSⅡ用_エンジンバージョン
                case (int)Define.DataGridColumnID.CurrentVersion:
                    // CurrentVersion is a string column. EgnVersion, further down, writes the same
                    // name, so the two are alternatives.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.CurrentVersion, typeof(string)));
                    break;
                // 最新版
                case (int)Define.DataGridColumnID.LatestEdition:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.LatestEdition, typeof(string)));
                    break;
                // 開始時刻
                case (int)Define.DataGridColumnID.StartTime:
                    // StartTime and FinishTime, next, are text columns. Their order in a sorted
                    // view depends on the text format the writer uses, not on the times
                    // themselves.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.StartTime, typeof(string)));
                    break;
                // 完了時刻
                case (int)Define.DataGridColumnID.FinishTime:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.FinishTime, typeof(string)));
                    break;
                // プログレスバー
                case (int)Define.DataGridColumnID.ProgressBar:
                    // The progress bar gets three double columns and no style or _Sort companion:
                    // the value, then the name plus _PrgMax, then the name plus _PrgMin. The two
                    // suffixed names are built with + instead of string.Format, which joins the
                    // strings in the same way.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.ProgressBar, typeof(double)));
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.ProgressBar + "_PrgMax", typeof(double)));
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.ProgressBar + "_PrgMin", typeof(double)));
                    break;
                // エンジンバージョン（先頭種別情報抜き）
                case (int)Define.DataGridColumnID.EgnVersion:
                    // EgnVersion fills the column named by
                    // Define.DataGridColumnName.CurrentVersion, so its values appear under that
                    // name.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.CurrentVersion, typeof(string)));
                    break;
                // PROⅢ用_拡張アプリバージョン
                case (int)Define.DataGridColumnID.ExtAppVersion:
                    // ExtAppVersion creates a column named by
                    // Define.DataGridColumnName.ExtAppName, not by a version name. Code reading
                    // this column must use the ExtAppName constant.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.ExtAppName, typeof(string)));
                    break;
                // ファイル名
                case (int)Define.DataGridColumnID.FileName:
                    // FileName is a single string column.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.FileName, typeof(string)));
                    break;
                #endregion カメラ情報
                #region カメラ設定
                // IPアドレス(設定後)
                case (int)Define.DataGridColumnID.IPAddrAfterChange:
                    // IPAddrAfterChange gives three columns in order: the text value, its style
                    // companion, and its int _Sort companion.
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.IPAddrAfterChange, "_CellStyleInfo");
                    string strIPAddrAfterChangeSort = string.Format("{0}{1}", Define.DataGridColumnName.IPAddrAfterChange, "_Sort");
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.IPAddrAfterChange, typeof(string)));
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    dt.Columns.Add(new DataColumn(strIPAddrAfterChangeSort, typeof(int)));
                    break;
                // サブネットマスク(設定後)
                case (int)Define.DataGridColumnID.SubNetAfterChange:
                    // SubNetAfterChange and GatewayAfterChange each add a text column and a style
                    // companion under their own Define names. They can sit beside SubNet and
                    // Gateway as long as those constants differ.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.SubNetAfterChange, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.SubNetAfterChange, "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // デフォルトゲートウェイ(設定後)
                case (int)Define.DataGridColumnID.GatewayAfterChange:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.GatewayAfterChange, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.GatewayAfterChange, "_CellStyleInfo");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    break;
                // 接続ポート(設定後)
                case (int)Define.DataGridColumnID.HttpAfterChange:
                    // HttpAfterChange gives its text value, then the style companion, then the
                    // _Sort companion, the same order as the Http case.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.HttpAfterChange, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.HttpAfterChange, "_CellStyleInfo");
                    string strHttpAfterChangeSort = string.Format("{0}{1}", Define.DataGridColumnName.HttpAfterChange, "_Sort");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    dt.Columns.Add(new DataColumn(strHttpAfterChangeSort, typeof(int)));
                    break;
                #endregion カメラ設定

                #region 型式タブ
                case (int)Define.DataGridColumnID.CamStatusDispActiveTime:
                    // This case and the next each give a text column plus an int _Sort companion,
                    // with no style column. Each local has its own name because switch sections
                    // share one scope, and a second declaration of the same name there would not
                    // compile.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.CamStatusDispActiveTime, typeof(string)));
                    string strCamStatusDispActiveTimeStrName = string.Format("{0}{1}", Define.DataGridColumnName.CamStatusDispActiveTime, "_Sort");
                    dt.Columns.Add(new DataColumn(strCamStatusDispActiveTimeStrName, typeof(int)));
                    break;

                case (int)Define.DataGridColumnID.CamStatusDispCertExpiratDate:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.CamStatusDispCertExpiratDate, typeof(string)));
                    string strCamStatusDispCertExpiratDate = string.Format("{0}{1}", Define.DataGridColumnName.CamStatusDispCertExpiratDate, "_Sort");
                    dt.Columns.Add(new DataColumn(strCamStatusDispCertExpiratDate, typeof(int)));
                    break;

                case (int)Define.DataGridColumnID.LandTransportBranch:
                    // LandTransportBranch, CarType, Type, SequenceNumber, PlateTilt and
                    // PositionArea each add three columns: value, style companion and _Sort
                    // companion. Listing all six adds 18 columns.
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.LandTransportBranch, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.LandTransportBranch, "_CellStyleInfo");
                    string strNameLandTransportBranch = string.Format("{0}{1}", Define.DataGridColumnName.LandTransportBranch, "_Sort");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    dt.Columns.Add(new DataColumn(strNameLandTransportBranch, typeof(int)));
                    break;

                case (int)Define.DataGridColumnID.CarType:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.CarType, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.CarType, "_CellStyleInfo");
                    string strNameCarType = string.Format("{0}{1}", Define.DataGridColumnName.CarType, "_Sort");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    dt.Columns.Add(new DataColumn(strNameCarType, typeof(int)));
                    break;

                case (int)Define.DataGridColumnID.Type:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.Type, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.Type, "_CellStyleInfo");
                    string strNameType = string.Format("{0}{1}", Define.DataGridColumnName.Type, "_Sort");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    dt.Columns.Add(new DataColumn(strNameType, typeof(int)));
                    break;

                case (int)Define.DataGridColumnID.SequenceNumber:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.SequenceNumber, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.SequenceNumber, "_CellStyleInfo");
                    string strNameSequenceNumber = string.Format("{0}{1}", Define.DataGridColumnName.SequenceNumber, "_Sort");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    dt.Columns.Add(new DataColumn(strNameSequenceNumber, typeof(int)));
                    break;

                case (int)Define.DataGridColumnID.PlateTilt:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.PlateTilt, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.PlateTilt, "_CellStyleInfo");
                    string strNamePlateTilt = string.Format("{0}{1}", Define.DataGridColumnName.PlateTilt, "_Sort");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    dt.Columns.Add(new DataColumn(strNamePlateTilt, typeof(int)));
                    break;

                case (int)Define.DataGridColumnID.PositionArea:
                    dt.Columns.Add(new DataColumn(Define.DataGridColumnName.PositionArea, typeof(string)));
                    strName = string.Format("{0}{1}", Define.DataGridColumnName.PositionArea, "_CellStyleInfo");
                    string strNamePositionArea = string.Format("{0}{1}", Define.DataGridColumnName.PositionArea, "_Sort");
                    dt.Columns.Add(new DataColumn(strName, typeof(int)));
                    dt.Columns.Add(new DataColumn(strNamePositionArea, typeof(int)));
                    break;
                    #endregion 型式タブ
                #endregion バージョンアップ
                // カメラ設定画面の設定項目（上に case の無い項目）：項目名の列と書式情報列。項目名で列を読む
                // 編集（UpdateDevList）と同じ名前。行を編集エリアの機器につなぐ ProductName は機器IDの整数
                // （DevListDataToEditArea が int で読む）、ほかは表示の文字
                default:
                    // When IsMultiMode is false, an unmatched ID adds nothing and the loop moves
                    // on, so an unknown ID leaves the table without a column and no error is
                    // raised.
                    if (IsMultiMode)
                    {
                        // The cast does not check that the integer is a defined DeviceProperty
                        // member. For an undefined value, ToString returns its decimal digits, so
                        // a stray ID such as 9999, if undefined, would become a column "9999" with
                        // a "9999_CellStyleInfo" companion.
                        strName = ((DevSettingData.DeviceProperty)iColId).ToString();
                        // Only ProductName is typed int here. Every other unmatched ID gets a
                        // string column, so numbers stored in those columns compare as text.
                        dt.Columns.Add(new DataColumn(strName, iColId == (int)DevSettingData.DeviceProperty.ProductName ? typeof(int) : typeof(string)));
                        // The companion is built with + but has the same name shape as the
                        // string.Format companions above, so readers can derive it the same way.
                        dt.Columns.Add(new DataColumn(strName + "_CellStyleInfo", typeof(int)));
                    }
                    // The break sits outside the if, so both the multi-mode and single-mode paths
                    // leave the switch here and the loop goes on to the next ID.
                    break;
                }
            }
        }
        #endregion
    }
}
