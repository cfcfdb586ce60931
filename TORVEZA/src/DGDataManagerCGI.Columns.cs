/*
 * Supplies the column-building methods that DGDataManagerCGI uses for its device grids. Most
 * methods only pass one Define.DataGridColumnID to DGDataManagerOnvif.MakeColumnByID, so a shared
 * column is defined once in the ONVIF class and both managers show the same column. The rest build
 * a DataGridCustomColumnData directly: hidden AI relay flag columns, an install maximum column
 * with no header word, and text columns whose header comes from a wording ID through
 * MakeTextColumn. Headers are looked up when a column is built, not when it is shown.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using static Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// DGDataManagerCGI の列定義の作成（MakeColumnList の列IDごとの作成）。
    /// 機器一覧・ファームアップ・拡張アプリ・LPR・カメラ状態の列は ONVIF 版と同じ列IDで同じ列を作るので、
    /// ONVIF 版の列定義の作成（DGDataManagerOnvif.MakeColumnByID）に任せる。CGI 版にしか無い列
    /// （AIリレーのフラグ・最大インストール数・IoT拡張・証明書）はここで作る。
    /// </summary>
    public partial class DGDataManagerCGI
    {
        #region ONVIF 版と共通の列（列IDで ONVIF 版の列定義に任せる）

        /// <summary>
        /// Maps to DeviceDispMessage, not to an ID matching the method name; throughout this region
        /// the ID argument alone decides which column is returned.
        /// </summary>
        private DataGridCustomColumnData MakeMessageNoColNameColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.DeviceDispMessage);
        /// <summary>
        /// These return whatever the ONVIF class builds for the ID, so a header or type change to
        /// ModelNo, DevType, IntegrateModel or HttpState in DGDataManagerOnvif also shows in the
        /// CGI grid.
        /// </summary>
        private DataGridCustomColumnData MakeModelNoColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.ModelNo);
        private DataGridCustomColumnData MakeDevTypeColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.DevType);
        private DataGridCustomColumnData MakeIntegrateModelColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.IntegrateModel);
        private DataGridCustomColumnData MakeHttpStateColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.HttpState);
        /// <summary>
        /// Process, CamTitle and Quantity are shared as they stand; a column needed only in the CGI
        /// grid belongs in the CGI-only region below rather than here.
        /// </summary>
        private DataGridCustomColumnData MakeProcessColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.Process);
        private DataGridCustomColumnData MakeCamTitleColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.CamTitle);
        private DataGridCustomColumnData MakeQuantityColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.Quantity);
        /// <summary>
        /// CurrentVersion, LatestEdition, StartTime and FinishTime come through unchanged from the
        /// ONVIF definitions.
        /// </summary>
        private DataGridCustomColumnData MakeCurrentVersionColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.CurrentVersion);
        private DataGridCustomColumnData MakeLatestEditionColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.LatestEdition);
        private DataGridCustomColumnData MakeStartTimeColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.StartTime);
        private DataGridCustomColumnData MakeFinishTimeColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.FinishTime);
        /// <summary>
        /// ProgressBar is built by the ONVIF definitions like the rest, so its column type is
        /// whatever MakeColumnByID gives for that ID.
        /// </summary>
        private DataGridCustomColumnData MakeProgressBarColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.ProgressBar);
        /// <summary>
        /// ExtAppName and FileName are shared IDs used for the extension app and file name columns.
        /// </summary>
        private DataGridCustomColumnData MakeExtAppNameColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.ExtAppName);
        private DataGridCustomColumnData MakeFileNameColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.FileName);
        /// <summary>
        /// Despite the Hidden in its name, this column comes from the CamTitleAidb ID, and whether
        /// it is hidden is decided by that ONVIF definition, not here. The same holds for the four
        /// Hidden methods below, which pass the MacAddrFw, SerialNoFw, VersionFw and HttpFw IDs.
        /// </summary>
        private DataGridCustomColumnData MakeCamTitleHiddenColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.CamTitleAidb);
        private DataGridCustomColumnData MakeMacAddrHiddenColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.MacAddrFw);
        private DataGridCustomColumnData MakeSerialNoHiddenColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.SerialNoFw);
        private DataGridCustomColumnData MakeVersionHiddenColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.VersionFw);
        private DataGridCustomColumnData MakeHTTPHiddenColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.HttpFw);
        /// <summary>
        /// Key, version and install ID columns for AiPrivacyGuard and AiVMD; each set of three
        /// comes from the same IDs in both managers, so the two apps keep the same columns in both
        /// grids.
        /// </summary>
        private DataGridCustomColumnData MakeAIPrivacyGuardKeyColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.AiPrivacyGuardKey);
        private DataGridCustomColumnData MakeAIPrivacyGuardVerColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.AiPrivacyGuardVer);
        private DataGridCustomColumnData MakeAIPrivacyGuardInstallIdColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.AiPrivacyGuardId);
        private DataGridCustomColumnData MakeAIVMDKeyColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.AiVMDKey);
        private DataGridCustomColumnData MakeAIVMDVerColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.AiVMDVer);
        private DataGridCustomColumnData MakeAIVMDInstallIdColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.AiVMDInstallId);
        /// <summary>
        /// MprId, RomRemainSize and RamRemainSize are fetched like the rest; the Hidden in these
        /// method names is again only a name.
        /// </summary>
        private DataGridCustomColumnData MakeMprIdHiddenColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.MprId);
        private DataGridCustomColumnData MakeROMRemainSizeHiddenColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.RomRemainSize);
        private DataGridCustomColumnData MakeRAMRemainSizeHiddenColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.RamRemainSize);
        /// <summary>
        /// The install state columns for both apps come from the same IDs as in the ONVIF grid, so
        /// how the state is shown is decided in one place.
        /// </summary>
        private DataGridCustomColumnData MakeAiVMDInstallStateColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.AiVMDInstallState);
        private DataGridCustomColumnData MakeAiPrivacyGuardInstallStateColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.AiPrivacyGuardInstallState);
        /// <summary>
        /// The plate columns from NumberPlateImg through VehicleID and Advice each pass one ID
        /// through; the CGI class adds nothing of its own to them.
        /// </summary>
        private DataGridCustomColumnData MakeNumberPlateImgColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.NumberPlateImg);
        private DataGridCustomColumnData MakeRecognitionResultColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.RecognitionResult);
        private DataGridCustomColumnData MakePlateTypeColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.PlateType);
        private DataGridCustomColumnData MakeReliabilityColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.Reliability);
        private DataGridCustomColumnData MakeTimeColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.Time);
        private DataGridCustomColumnData MakeAreaColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.Area);
        private DataGridCustomColumnData MakeDivisionColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.Division);
        private DataGridCustomColumnData MakePlatePositionLeftCenterColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.PlatePositionLeftCenter);
        private DataGridCustomColumnData MakePlatePositionRightCenterColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.PlatePositionRightCenter);
        private DataGridCustomColumnData MakeLowBrightnessPixelColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.LowBrightnessPixel);
        private DataGridCustomColumnData MakeHighBrightnessPixelColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.HighBrightnessPixel);
        private DataGridCustomColumnData MakePlateWidthColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.PlateWidth);
        private DataGridCustomColumnData MakePPMColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.PPM);
        private DataGridCustomColumnData MakeBrightnessDefferenceColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.BrightnessDifference);
        private DataGridCustomColumnData MakeVehicleIDColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.VehicleID);
        private DataGridCustomColumnData MakeAdviceColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.Advice);
        /// <summary>
        /// The four after-change columns pass IPAddrAfterChange, SubNetAfterChange,
        /// GatewayAfterChange and HttpAfterChange; the ID, not the method name, decides the column.
        /// </summary>
        private DataGridCustomColumnData MakeIPaddrAfterChangeColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.IPAddrAfterChange);
        private DataGridCustomColumnData MakeSubnetAfterChangeColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.SubNetAfterChange);
        private DataGridCustomColumnData MakeGatewayAfterChangeColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.GatewayAfterChange);
        private DataGridCustomColumnData MakeHTTPAfterChangexColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.HttpAfterChange);
        /// <summary>
        /// CamStatusDispActiveTime and CamStatusDispCertExpiratDate are shared, while the CGI-only
        /// certificate columns are built further down with their own headers.
        /// </summary>
        private DataGridCustomColumnData MakeCamStatusDispActiveTimeColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.CamStatusDispActiveTime);
        private DataGridCustomColumnData MakeCamStatusDispCertExpiratDateColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.CamStatusDispCertExpiratDate);
        /// <summary>
        /// LandTransportBranch, CarType, Type, SequenceNumber, PlateTilt and PositionArea follow
        /// the same one-ID pattern as the plate columns above.
        /// </summary>
        private DataGridCustomColumnData MakeLandTransportBranchColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.LandTransportBranch);
        private DataGridCustomColumnData MakeCarTypeColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.CarType);
        private DataGridCustomColumnData MakeTypeColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.Type);
        private DataGridCustomColumnData MakeSequenceNumberColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.SequenceNumber);
        private DataGridCustomColumnData MakePlateTiltColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.PlateTilt);
        private DataGridCustomColumnData MakePositionAreaColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.PositionArea);
        /// <summary>
        /// The four Kazool_* columns are also taken from the ONVIF definitions as they stand.
        /// </summary>
        private DataGridCustomColumnData MakeKazoolAppNameColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.Kazool_AppName);
        private DataGridCustomColumnData MakeKazoolAppVerColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.Kazool_AppVer);
        private DataGridCustomColumnData MakeKazoolNicknameColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.Kazool_Nickname);
        private DataGridCustomColumnData MakeKazoolGroupNameColumn() => DGDataManagerOnvif.MakeColumnByID(Define.DataGridColumnID.Kazool_GroupName);

        #endregion

        #region CGI 版だけの列

        /// <summary>
        /// AIリレーの対象を表す非表示の列を作成（列名は Define.DataGridColumnName の AiRelay* を渡す）
        /// </summary>
        /// <param name="columnName">列名</param>
        private DataGridCustomColumnData MakeHiddenColumnForAiRelayFlag(string columnName)
        {
            // One method serves every AI relay flag column. The caller's name becomes the column
            // name, the HIDDEN_TEXT type is used, and the header word is left empty.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.HIDDEN_TEXT,
                HeaderType = HeaderColumnType.SIMPLE,
                ColumnName = columnName,
                HeaderDispWord = string.Empty
            };
        }

        /// <summary>
        /// 「最大インストール数」列を作成。インストール列（MakeInstallFlgColumn）と同じく見出しの文言は持たない。
        /// </summary>
        private DataGridCustomColumnData MakeInstallMaxNumberColumn()
        {
            // Only the type and name are set; HeaderType and HeaderDispWord keep whatever defaults
            // DataGridCustomColumnData gives them, unlike the columns from MakeTextColumn, which
            // set both.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Text,
                ColumnName = Define.DataGridColumnName.InstallMaxNum
            };
        }

        /// <summary>IoT拡張「コンテナ動作モード」列を作成</summary>
        private DataGridCustomColumnData MakeIotExtContainerModeColumn() => MakeTextColumn(Define.DataGridColumnName.IotExtContainerMode, 13600751);

        /// <summary>IoT拡張「名前」列を作成</summary>
        private DataGridCustomColumnData MakeIotExtNameColumn() => MakeTextColumn(Define.DataGridColumnName.IotExtName, 13600752);

        /// <summary>IoT拡張「状態」列を作成</summary>
        private DataGridCustomColumnData MakeIotExtStatusColumn() => MakeTextColumn(Define.DataGridColumnName.IotExtStatus, 13600753);

        /// <summary>「CA証明書」列を作成</summary>
        private DataGridCustomColumnData MakeCaCertificateColumn() => MakeTextColumn(Define.DataGridColumnName.CaCertificate, 13130002);

        /// <summary>「証明書と暗号化アルゴリズム（鍵長）」列を作成（見出しは「証明書」）</summary>
        private DataGridCustomColumnData MakeCrtAndRsaLengthColumn() => MakeTextColumn(Define.DataGridColumnName.CrtAndRsaLength, 13130011);

        /// <summary>「証明書更新」列を作成（見出しは証明書の有効期限と同じ文言）</summary>
        private DataGridCustomColumnData MakeCrtUpdateTimeColumn() => MakeTextColumn(Define.DataGridColumnName.CrtUpdateTime, 13700009);

        /// <summary>「ホスト名」列を作成</summary>
        private DataGridCustomColumnData MakeHostNmColumn() => MakeTextColumn(Define.DataGridColumnName.HostNm, 13130013);

        /// <summary>「国名」列を作成</summary>
        private DataGridCustomColumnData MakeCountryNmColumn() => MakeTextColumn(Define.DataGridColumnName.CountryNm, 13130014);

        /// <summary>「都道府県名」列を作成</summary>
        private DataGridCustomColumnData MakePrefectureNmColumn() => MakeTextColumn(Define.DataGridColumnName.PrefectureNm, 13130015);

        /// <summary>「市区町村名」列を作成</summary>
        private DataGridCustomColumnData MakeCityNmColumn() => MakeTextColumn(Define.DataGridColumnName.CityNm, 13130016);

        /// <summary>「所属会社・団体名」列を作成</summary>
        private DataGridCustomColumnData MakeOrganizationNmColumn() => MakeTextColumn(Define.DataGridColumnName.OrganizationNm, 13130017);

        /// <summary>「部署名」列を作成</summary>
        private DataGridCustomColumnData MakeDepartmentNmColumn() => MakeTextColumn(Define.DataGridColumnName.DepartmentNm, 13130018);

        /// <summary>
        /// 文言IDの見出しを持つテキスト列を作成
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="wordId">見出しの文言ID</param>
        private DataGridCustomColumnData MakeTextColumn(string columnName, int wordId)
        {
            // The header text is fetched from the shared wording once, when the column is built,
            // so after a language change the column list must be built again to show the new
            // header. For example, MakeCaCertificateColumn gives a text column named
            // Define.DataGridColumnName.CaCertificate whose header is the word for ID 13130002.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Text,
                HeaderType = HeaderColumnType.SIMPLE,
                ColumnName = columnName,
                HeaderDispWord = SharedInstance.Wording.GetWord(wordId)
            };
        }

        #endregion
    }
}
