/*
 * Builds the column descriptors for the ONVIF device data grid: firmware update, external
 * application and vehicle-system key columns, plus a set of number-plate recognition columns. Each
 * factory creates a fresh DataGridCustomColumnData, sets Type, a SIMPLE HeaderType, a ColumnName
 * taken from Define.DataGridColumnName, and header text that is either looked up through
 * SharedInstance.Wording.GetWord or set from a literal. The factories share no state and need no
 * call order; the wording lookup is the only outside dependency. Only MakeAIApplicationKeyColumn
 * takes a parameter, and it uses that value to pick one of five application columns.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class DGDataManagerOnvif
    {
        #region Definition ofColumn for IPS

		// Columns for IPS
		#region Column for knowledge other function

		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeMessageNoColNameColumn()
        {
            // Returns a visible TEXT column named Message. Its header word is an empty literal
            // rather than a Wording lookup, so the header text comes from no localized resource.
            // Each call allocates a new descriptor, so callers can change the result without
            // touching other columns.
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.Message;
            columnData.HeaderDispWord = "";
            return columnData;
        }

        #endregion

		#region Column for Frimware Update
		/// <summary>
		/// Creates the first of four hidden firmware-update columns (ModelNo, DevType,
		/// IntegrateModel, HttpState). All four have the same body and differ only in ColumnName. A
		/// change to one usually means checking the other three so they stay consistent.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeModelNoColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            // In this file HIDDEN_TEXT differs from TEXT only in the Type value; ColumnName and
            // header are set the same way for both, so the name stays the key that identifies the
            // column.
            columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.ModelNo;
            // The header is left as an empty literal, the same as in the three sibling hidden
            // columns below. The later hidden columns (MacAddr onward) instead look their header
            // up through Wording.
            columnData.HeaderDispWord = "";

            return columnData;
        }


        /// <summary>
        /// Hidden DevType column, built the same way as MakeModelNoColumn; only ColumnName differs.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeDevTypeColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.DevType;
            columnData.HeaderDispWord = "";

            return columnData;
        }


        /// <summary>
        /// Hidden IntegrateModel column; the only difference from its siblings is the ColumnName
        /// constant.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeIntegrateModelColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.IntegrateModel;
            columnData.HeaderDispWord = "";

            return columnData;
        }


        /// <summary>
        /// Hidden HttpState column. It is separate from the Http column made by
        /// MakeHTTPHiddenColumn, which uses the ColumnName Http, has a Wording header and is marked
        /// for sorting.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeHttpStateColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.HttpState;
            columnData.HeaderDispWord = "";

            return columnData;
        }


        /// <summary>
        /// BUTTON column named MngAdmUsr with a localized header. It is one of exactly two BUTTON
        /// factories in this file; the other is MakeProcessColumn.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeManageAdminUserColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.BUTTON;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.MngAdmUsr;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11140027);
            // Sets a zero margin on all four sides. The two BUTTON factories are the only methods
            // here that assign ColumnTextMargin; every other column keeps whatever default
            // DataGridCustomColumnData supplies.
            columnData.ColumnTextMargin = new Thickness(0, 0, 0, 0);
            
            return columnData;
        }

        /// <summary>
        /// BUTTON column named Process. Unlike MakeManageAdminUserColumn it has an empty literal
        /// header, but it zeroes the text margin the same way.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeProcessColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.BUTTON;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.Process;
            columnData.HeaderDispWord = "";
            columnData.ColumnTextMargin = new Thickness(0, 0, 0, 0);

            return columnData;
        }
        

        /// <summary>
        /// Visible CamTitle column. MakeCamTitleHiddenColumn uses the same ColumnName and the same
        /// wording ID and differs only in Type (HIDDEN_TEXT), so the two describe the same field
        /// shown or hidden.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeCamTitleColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.CamTitle;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11210001);

            return columnData;
        }

        /// <summary>
        /// Visible Quantity column. This factory and the four after it (CurrentVersion,
        /// LatestEdition, StartTime, FinishTime) use consecutive wording IDs, 11130024 through
        /// 11130028, one per method in that order.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeQuantityColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.Quantity;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11130024);
            return columnData;
        }


        /// <summary>
        /// Visible CurrentVersion column, with header wording 11130025. It is distinct from the
        /// hidden Version column made by MakeVersionHiddenColumn.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeCurrentVersionColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.CurrentVersion;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11130025);
            return columnData;
        }


        /// <summary>
        /// Visible LatestEdition column, with header wording 11130026.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeLatestEditionColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.LatestEdition;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11130026);
            return columnData;
        }


        /// <summary>
        /// Visible StartTime column with a localized header. It pairs with MakeFinishTimeColumn by
        /// name only; nothing here links their values.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeStartTimeColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.StartTime;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11130027);
            return columnData;
        }


        /// <summary>
        /// Visible FinishTime column, with header wording 11130028, the last of the consecutive run
        /// that starts at Quantity.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeFinishTimeColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.FinishTime;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11130028);
            return columnData;
        }


        /// <summary>
        /// PROGRESSBAR column named ProgressBar. It is the only factory in this file that uses the
        /// PROGRESSBAR type; the rest of the setup matches the plain text columns.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeProgressBarColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.PROGRESSBAR;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.ProgressBar;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11140027);

            return columnData;
        }
        
        /// <summary>
        /// Visible ExtAppName column whose header comes from wording 170200401, an ID outside the
        /// ranges the other factories use.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeExtAppNameColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.ExtAppName;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(170200401);

            return columnData;
        }

        /// <summary>
        /// Visible FileName column with a localized header from wording 11130004.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeFileNameColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.FileName;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11130004);

            return columnData;
        }

        /// <summary>
        /// Hidden MacAddr column. From here down to the RAM column, each hidden factory looks its
        /// header up through Wording instead of using an empty literal, even though the column is
        /// HIDDEN_TEXT.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeMacAddrHiddenColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.MacAddr;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11140026);
            return columnData;
        }

        /// <summary>
        /// Hidden SerialNo column with a localized header from wording 11130038.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeSerialNoHiddenColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.SerialNo;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11130038);
            return columnData;
        }

        /// <summary>
        /// Hidden twin of MakeCamTitleColumn: same ColumnName and wording ID 11210001. Adding both
        /// to one grid would give two columns with the same name.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeCamTitleHiddenColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.CamTitle;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11210001);
            return columnData;
        }

        /// <summary>
        /// Hidden Version column with header wording 11130039. Its ColumnName is Version, not
        /// CurrentVersion.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeVersionHiddenColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.Version;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11130039);
            return columnData;
        }

        /// <summary>
        /// Hidden Http column with a localized header.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeHTTPHiddenColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.Http;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(11130034);
            // This is the only factory in the file that sets IsNeedSortCol; every other descriptor
            // leaves it at its default.
            columnData.IsNeedSortCol = true;
            
            return columnData;
        }

        /// <summary>
        /// Hidden MprId column. This factory and the ROM and RAM factories after it use consecutive
        /// wording IDs 13600007, 13600008 and 13600009.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeMprIdHiddenColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.MprId;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(13600007);
            return columnData;
        }

        /// <summary>
        /// Hidden RomRemainSize column with header wording 13600008.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeROMRemainSizeHiddenColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.RomRemainSize;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(13600008);
            return columnData;
        }

        /// <summary>
        /// Hidden RamRemainSize column with header wording 13600009.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeRAMRemainSizeHiddenColumn()
        {
            DataGridCustomColumnData columnData = new DataGridCustomColumnData();

            columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
            columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
            columnData.ColumnName = Define.DataGridColumnName.RamRemainSize;
            columnData.HeaderDispWord = SharedInstance.Wording.GetWord(13600009);
            return columnData;
        }

        #endregion

		// Columns for Vehicle System
		#region Column for Vehicle System Management
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeAIPrivacyGuardKeyColumn()
		{
			// Visible TEXT column for AiPrivacyGuardKey with a localized header. It begins the
			// vehicle-system columns, where each AI component has a key column, a version column,
			// a hidden install-ID column and a hidden install-state column.
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.AiPrivacyGuardKey;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(13600010);

			return columnData;
		}

		/// <summary>
		/// Visible version column for the privacy guard. It uses the same wording ID, 13600015, as
		/// MakeAIVMDVerColumn, so both show the same header text and are told apart only by
		/// ColumnName.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeAIPrivacyGuardVerColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.AiPrivacyGuardVer;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(13600015);

			return columnData;
		}

		/// <summary>
		/// Hidden install-ID column for the privacy guard.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeAIPrivacyGuardInstallIdColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			// The ColumnName is the privacy-guard install ID, separate from the visible version
			// column.
			columnData.ColumnName = Define.DataGridColumnName.AiPrivacyGuardId;
			// The header is the literal "InstallID", not a Wording lookup;
			// MakeAIVMDInstallIdColumn uses the same literal.
			columnData.HeaderDispWord = "InstallID";

			return columnData;
		}

		/// <summary>
		/// Visible key column for VMD, named AiVMDKey, with a localized header from wording
		/// 13600011.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeAIVMDKeyColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.AiVMDKey;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(13600011);

			return columnData;
		}

		/// <summary>
		/// Visible AiProcessorKey column with a localized header from wording 13600102.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeAIProcessorKeyColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.AiProcessorKey;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(13600102);

			return columnData;
		}

		/// <summary>
		/// Chooses one of five application columns from columnID: 514 to AiApplication1, 515 to
		/// AiApplication2, 516 to AiApplication3, 517 to AiApplication4 and 518 to AiApplication5,
		/// each with its own wording ID. For example, 516 gives ColumnName AiApplication3 and
		/// header wording 13600123. Any other value, such as 0 or 600, matches no branch, so the
		/// defaults set just below stay in place and the result is the same as for 514.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeAIApplicationKeyColumn(int columnID)
		{
			// These defaults are the fallback for IDs outside 514–518. GetWord runs here on every
			// call, and again inside whichever branch matches.
			string appColumnName = Define.DataGridColumnName.AiApplication1;
			string appColumnHeader = SharedInstance.Wording.GetWord(13600121);
			// The explicit 514 branch assigns the same values as the defaults, so leaving it out
			// would not change the result for 514.
			if (columnID == 514)
			{
				appColumnName = Define.DataGridColumnName.AiApplication1;
				appColumnHeader = SharedInstance.Wording.GetWord(13600121);
			}
			else if (columnID == 515)
			{
				appColumnName = Define.DataGridColumnName.AiApplication2;
				appColumnHeader = SharedInstance.Wording.GetWord(13600122);
			}
			else if (columnID == 516)
			{
				appColumnName = Define.DataGridColumnName.AiApplication3;
				appColumnHeader = SharedInstance.Wording.GetWord(13600123);
			}
			else if (columnID == 517)
			{
				appColumnName = Define.DataGridColumnName.AiApplication4;
				// Wording IDs for the five applications are not consecutive: 13600121–13600123,
				// then 13600127 and 13600128.
				appColumnHeader = SharedInstance.Wording.GetWord(13600127);
			}
			else if (columnID == 518)
			{
				appColumnName = Define.DataGridColumnName.AiApplication5;
				appColumnHeader = SharedInstance.Wording.GetWord(13600128);
			}

			// The descriptor is built after the name and header are chosen, so all five
			// application columns share the TEXT type and SIMPLE header and differ only in the two
			// selected values.
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();
			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = appColumnName;
			columnData.HeaderDispWord = appColumnHeader;

			return columnData;
		}

		/// <summary>
		/// Visible VMD version column whose header wording, 13600015, is the same as the
		/// privacy-guard version column's.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeAIVMDVerColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.AiVMDVer;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(13600015);

			return columnData;
		}

		/// <summary>
		/// Hidden VMD install-ID column whose header is the literal "InstallID", matching the
		/// privacy-guard install-ID column.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeAIVMDInstallIdColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.AiVMDInstallId;
			columnData.HeaderDispWord = "InstallID";

			return columnData;
		}

		/// <summary>
		/// Hidden column for the VMD install state.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeAiVMDInstallStateColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.AiVMDInstallState;
			// The literal header text names this column; the privacy-guard install-state column
			// has its own ColumnName.
			columnData.HeaderDispWord = "AiVMDInstallState";

			return columnData;
		}

		/// <summary>
		/// Hidden column for the privacy-guard install state, whose header is its own literal name.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeAiPrivacyGuardInstallStateColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.HIDDEN_TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.AiPrivacyGuardInstallState;
			// The ColumnName is the privacy-guard install state, separate from the VMD
			// install-state column.
			columnData.HeaderDispWord = "AiPrivacyGuardInstallState";

			return columnData;
		}

		/// <summary>
		/// IMAGE column for NumberPlateImg. It starts the plate-recognition group, whose headers
		/// use consecutive wording IDs 50010 through 50021, one per factory in file order.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeNumberPlateImgColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.IMAGE;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.NumberPlateImg;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(50010);

			return columnData;
		}

		/// <summary>
		/// Visible RecognitionResult column with header wording 50011.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeRecognitionResultColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.RecognitionResult;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(50011);

			return columnData;
		}

		/// <summary>
		/// Visible PlateType column with header wording 50012.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakePlateTypeColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.PlateType;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(50012);

			return columnData;
		}

		/// <summary>
		/// Visible Reliability column with header wording 50013.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeReliabilityColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.Reliability;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(50013);

			return columnData;
		}

		/// <summary>
		/// Visible Time column with header wording 50014. Its ColumnName, Time, is different from
		/// StartTime and FinishTime in the firmware group.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeTimeColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.Time;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(50014);

			return columnData;
		}

		/// <summary>
		/// Visible Area column with header wording 50015.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeAreaColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.Area;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(50015);

			return columnData;
		}

		/// <summary>
		/// Visible Division column with header wording 50016.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeDivisionColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.Division;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(50016);

			return columnData;
		}

		/// <summary>
		/// Visible PlatePositionLeftCenter column with header wording 50017; it is paired with the
		/// right-center column that follows.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakePlatePositionLeftCenterColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.PlatePositionLeftCenter;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(50017);

			return columnData;
		}

		/// <summary>
		/// Visible PlatePositionRightCenter column with header wording 50018.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakePlatePositionRightCenterColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.PlatePositionRightCenter;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(50018);

			return columnData;
		}

		/// <summary>
		/// Visible LowBrightnessPixel column with header wording 50019;
		/// MakeHighBrightnessPixelColumn uses the next ID.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeLowBrightnessPixelColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.LowBrightnessPixel;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(50019);

			return columnData;
		}

		/// <summary>
		/// Visible HighBrightnessPixel column with header wording 50020.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakeHighBrightnessPixelColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			columnData.Type = DataGridCustomColumnData.ColumnType.TEXT;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.HighBrightnessPixel;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(50020);

			return columnData;
		}

		/// <summary>
		/// PlateWidth column with header wording 50021, the last ID in the plate group.
		/// </summary>
		private Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData MakePlateWidthColumn()
		{
			DataGridCustomColumnData columnData = new DataGridCustomColumnData();

			// IMAGE_DIM is used only here; the other plate columns are TEXT, except the image
			// column, which is IMAGE.
			columnData.Type = DataGridCustomColumnData.ColumnType.IMAGE_DIM;
			columnData.HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE;
			columnData.ColumnName = Define.DataGridColumnName.PlateWidth;
			columnData.HeaderDispWord = SharedInstance.Wording.GetWord(50021);

			return columnData;
		}

		#endregion
		#endregion
	}
}
