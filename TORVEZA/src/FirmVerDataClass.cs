/*
 * Downloads firmware distribution JSON and answers version questions about it for one destination.
 * Load stores the destination, deserializes the JSON into a temporary instance, appends its model
 * groups to the list, and decrypts the URI and ID of entries for that destination in parallel. The
 * search methods find the first group whose model names contain the given model, then compare
 * versions with VerClass among entries whose Area lists the destination. Load must run before
 * searching; it reports no errors, and on failure the list keeps whatever was added before the
 * failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Net;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ファーム配布のjsonを取得するクラス
    /// </summary>
    [DataContract]
    public class FirmVerDataClass
    {
        /// <summary>
        /// Only this member is serialized; the JSON key devFwInfo holds the array of model groups.
        /// </summary>
        [DataMember(Name = "devFwInfo")]
        private List<FirmVerData> _firmDataList { get; set; }

        // 暗号化に使用
        private AESCryptographyManager _cryptMgr;

        // 仕向け地
        private string _destination;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="isPlainTxt">確認用の平文で始める場合はtrue</param>
        public FirmVerDataClass(bool isPlainTxt)
        {
            this._firmDataList = new List<FirmVerData>();

            // AES関係
            this._cryptMgr = new AESCryptographyManager(3, isPlainTxt);
        }

        /// <summary>
        /// Jsonの読み込みと型への格納をおこなう
        /// </summary>
        /// <param name="url">jsonのurl</param>
        public void Load(string url,
                         string destination)
        {
            // Set before the download, so the destination filter applies even when loading fails.
            this._destination = destination;

            //Jsonのロードと復元
            try
            {
                using (WebResponse response = WebRequest.Create(url).GetResponse())
                using (Stream io = response.GetResponseStream())
                {
                    //ここでJson上でのバージョン情報の要素名で型に復号化できる
                    FirmVerDataClass inFormation = (FirmVerDataClass)new DataContractJsonSerializer(typeof(FirmVerDataClass)).ReadObject(io);
                    // Groups are appended, so calling Load twice keeps the groups from both
                    // downloads, and the searches take the first match from the earlier load.
                    this._firmDataList.AddRange(inFormation._firmDataList.ToArray());

                    // AES復号化
                    this.DecodeData();
                }
            }
            catch (Exception)
            {
                //超飛ばす
                return;
            }
        }

        /// <summary>
        /// Jsonファイルから次のバージョンとURLの取得
        /// あえてcloneをしていないのはオブジェクトを返す前に必ず既存インスタンスが消えるから
        /// </summary>
        /// <param name="modelName">機種型番</param>
        /// <param name="version">バージョン</param>
        /// <returns>次のバージョンとURL</returns>
        public FirmInfoData SearchLatestFirmInfo(string modelName, string version)
        {
            //そもそも機種の含まれるJsonをまず抜く
            FirmVerData data = SearchFirmVerData(modelName);

            // null when no group lists the model.
            if (data == null)
            {
                return null;
            }

            List<FirmInfoData> infoList = data.FirmInfo;

            //バージョン情報と最小値との比較をするための箱
            VerClass Version = new VerClass();

            //バージョンのエラーをチェック
            if (!Version.SetVerStr(version))
            {
                // An unparsable current version gives null.
                return null;
            }

            //大小比較と繰り上げのための次のバージョンを作る処理をする箱
            VerClass minVersion = new VerClass();
            VerClass compVersion = new VerClass();

            //バージョンの抜き出しと比較
            FirmInfoData nextData = null;
            foreach (FirmInfoData info in infoList)
            {
                //仕向け地に該当するFWのみ対象とする
                if (info.Area.IndexOf(this._destination) >= 0)
                {
                    // One destination entry with an unparsable version aborts the whole search
                    // with null, even if another entry would qualify.
                    if (!compVersion.SetVerStr(info.FwVersion))
                    {
                        return null;
                    }
                    // Keeps the highest version above the current one. With current 1.0 and
                    // entries 1.5, 2.0 and 1.8, it takes 1.5, then 2.0, and skips 1.8 because 2.0
                    // is not below it, so 2.0 is returned. On equal versions, the earlier entry
                    // stays.
                    if ((Version < compVersion) && (minVersion < compVersion))
                    {
                        // compVersion is overwritten on the next pass, so a copy is stored;
                        // assigning it directly would make minVersion follow every later entry.
                        minVersion = compVersion.Clone();
                        nextData = info;
                    }
                }
            }

            // null when no destination entry is newer than the current version.
            return nextData;
        }

        /// <summary>Jsonファイルから指定のバージョン情報を抜き出して返す</summary>
        /// <param name="modelName">機種型番</param>
        /// <param name="version">バージョン</param>
        /// <returns>指定のバージョン情報</returns>
        public FirmInfoData SearchVerMatchFWFirmInfo(string modelName, string version)
        {
            //そもそも機種の含まれるJsonをまず抜く
            FirmVerData data = SearchFirmVerData(modelName);

            if (data == null)
            {
                return null;
            }

            List<FirmInfoData> infoList = data.FirmInfo;

            //バージョン情報と最小値との比較をするための箱
            VerClass verA = new VerClass();

            //バージョンのエラーをチェック
            if (!verA.SetVerStr(version))
            {
                return null;
            }

            VerClass verB = new VerClass();

            //バージョンの抜き出しと比較
            FirmInfoData ver = null;
            foreach (FirmInfoData info in infoList)
            {
                //仕向け地に該当するFWのみ対象とする
                if (info.Area.IndexOf(this._destination) >= 0)
                {
                    if (!verB.SetVerStr(info.FwVersion))
                    {
                        return null;
                    }
                    // Uses the overloaded ==, which compares Major and Minor rather than
                    // references; the first equal entry is returned.
                    if (verA == verB)
                    {
                        ver = info;
                        break;
                    }
                }
            }

            return ver;
        }

        /// <summary>機種情報からバージョン情報のデータクラスを抜き出す</summary>
        /// <param name="modelName">機種型番</param>
        /// <returns>指定の機種</returns>
        private FirmVerData SearchFirmVerData(string modelName)
        {
            //そもそも機種の含まれるJsonをまず抜く
            FirmVerData data = null;
            foreach (FirmVerData item in this._firmDataList)
            {
                foreach (string model in item.ModelList)
                {
                    // Substring match on each model name, so modelName 'AB1' matches a listed
                    // 'AB12'; the first group in list order with any hit is returned.
                    if (model.IndexOf(modelName) >= 0)
                    {
                        data = item;
                        break;
                    }
                }

                if (data != null)
                {
                    break;
                }
            }

            return data;
        }

        /// <summary>中間FWが必要かどうか</summary>
        /// <param name="devVerStr">機器のFWバージョン</param>
        /// <param name="middleVerStr">中間FWのバージョン</param>
        /// <returns>true:中間FWが必要</returns>
        public bool IsNeedMiddleFW(string devVerStr, string middleVerStr)
        {
            VerClass devVer = new VerClass();
            if (!devVer.SetVerStr(devVerStr))
            {
                return false;
            }

            VerClass middleVer = new VerClass();
            if (!middleVer.SetVerStr(middleVerStr))
            {
                return false;
            }

            // True only when the device is strictly below the intermediate version, e.g. 1.2
            // against 1.5; equal versions need no intermediate step, and unparsable input on
            // either side gives false.
            if (devVer < middleVer)
            {
                return true;
            }

            return false;
        }

        /// <summary>データの復号化</summary>
        private void DecodeData()
        {
            // Each model group is handled on its own task and only its own entries change, while
            // all tasks call the same _cryptMgr. Entries for other destinations keep their encoded
            // URI and ID.
            Parallel.ForEach<FirmVerData>(this._firmDataList, verData =>
            {
                foreach (FirmInfoData infoData in verData.FirmInfo)
                {
                    if (infoData.Area.IndexOf(this._destination) >= 0)
                    {
                        infoData.FwUri = this._cryptMgr.DecodeHash(infoData.FwUri);
                        infoData.FirmID = this._cryptMgr.DecodeHash(infoData.FirmID);
                    }
                }
            });
        }
    }
}
