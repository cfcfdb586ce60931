/*
 * Manages the thumbnail strip. ThumbnailDataList holds every device entry, while
 * DispThumblDataList and DispImageList are parallel lists of Define.ThumbnailCtrlCnt display slots
 * bound by the View. SetItemData loads a new device list and fills the slots from its start.
 * ThumbnailScroll and ActiveThumbnailUpdate refill the slots from a computed start position,
 * wrapping past the end of the list back to its start. Each filled slot asks for its image by
 * recording the slot and list positions in _readIndex and _thumIndex and raising
 * Request_ReadThumbnailImage; SetJpegImage later places the returned image at those recorded
 * positions. ScrollChangeEventFlg is toggled, not set, to tell the View that the slots changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Drawing;
using System.Windows.Interop;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class ThumbnailViewModel : ViewModelBase
    {
        /// <summary>
        /// ページング時データ取得用
        /// </summary>
        private List<ViewItemData> ThumbnailItemDataList;

        /// <summary>
        /// 色変更フラグ
        /// </summary>
        private bool _isColorChange;
        public bool IsColorChange
        {
            get => this._isColorChange;
            set
            {
                this._isColorChange = value;
                this.RaisePropertyChanged(nameof(this.IsColorChange));
            }
        }

        /// <summary>
        /// サムネイルリスト
        /// Viewは画像のみ扱う。
        /// </summary>
        public ObservableCollection<ThumbnailDataClass> ThumbnailDataList { get; set; }

        /// <summary>
        /// 表示用サムネイルリスト
        /// サムネイル0 ⇔ サムネイルListの位置がの相違を吸収するリスト(_dispImageList)も用意されている
        /// 本体サムネイルリストData→右から順番に配置してから既に表示されているサムネイル移動するので「補正リスト」が作成されているという解釈
        /// </summary>
        private ObservableCollection<ThumbnailDataClass> _dispThumbDataList;
        public ObservableCollection<ThumbnailDataClass> DispThumblDataList
        {
            get => this._dispThumbDataList;
            set
            {
                this._dispThumbDataList = value;
                this.RaisePropertyChanged(nameof(this.DispThumblDataList));
            }
        }

        /// <summary>
        /// 表示用イメージリスト
        /// こちらは「画像用の補正リスト」が作成されているという解釈
        /// </summary>
        private ObservableCollection<System.Windows.Controls.Image> _dispImageList;
        public ObservableCollection<System.Windows.Controls.Image> DispImageList
        {
            get => this._dispImageList;
            set
            {
                this._dispImageList = value;
                this.RaisePropertyChanged(nameof(this.DispImageList));
            }
        }

        /// <summary>
        /// サムネイル横幅
        /// </summary>
        private double _thumbnailWidth;
        public double ThumbnailWidth
        {
            get => this._thumbnailWidth;
            set
            {
                this._thumbnailWidth = value;
                this.RaisePropertyChanged(nameof(this.ThumbnailWidth));
            }
        }

        /// <summary>
        /// サムネイル縦幅
        /// </summary>
        private double _thumbnailHeight;
        public double ThumbnailHeight
        {
            get => this._thumbnailHeight;
            set
            {
                this._thumbnailHeight = value;
                this.RaisePropertyChanged(nameof(this.ThumbnailHeight));
            }
        }

        /// <summary>
        /// スクロールイベント発生フラグ
        /// </summary>
        private bool _scrollChangeEventFlg;
        /// <summary>
        /// The value itself carries no meaning; each toggle fires one change notification.
        /// </summary>
        public bool ScrollChangeEventFlg
        {
            get => this._scrollChangeEventFlg;
            set
            {
                this._scrollChangeEventFlg = value;
                this.RaisePropertyChanged(nameof(this.ScrollChangeEventFlg));
            }
        }

        /// <summary>
        /// サムネイル横幅の基準値。サイズ倍率を乗ずれば現状のサムネイルの横幅が求まる
        /// </summary>
        private double THUMBNAILWIDTH = 238;
        /// <summary>
        /// サムネイル高さの基準値。サイズ倍率を乗ずれば現状のサムネイルの高さが求まる
        /// </summary>
        private double THUMBNAILHEIGHT = 134;

        /// <summary>
        /// 拡大処理指示ボタンに対応するサムネイル画像ID
        /// </summary>
        public int ZoomSelectId { get; set; }

        /// <summary>
        /// 選択指示Index
        /// </summary>
        public int SelectThumbnailID = -1;

        /// <summary>
        /// 拡大処理指示コマンド
        /// </summary>
        public DelegateCommand ImageZoomCommand { get; private set; }

        /// <summary>
        /// 描画画像数
        /// </summary>
        public double DrawImageNum { get; set; }

        public ThumbnailViewModel() : base()
        {
            ThumbnailDataList = new ObservableCollection<ThumbnailDataClass>();
            DispThumblDataList = new ObservableCollection<ThumbnailDataClass>();
            DispImageList = new ObservableCollection<System.Windows.Controls.Image>();

            //表示データとなる。
            for (int n = 0; n < Define.ThumbnailCtrlCnt; n++)
            {
                // The slot lists are pre-filled to Define.ThumbnailCtrlCnt entries because every
                // later update assigns by index, and assigning by index needs the slot to exist
                // already.
                DispThumblDataList.Add(BlankThumbnailData());
                DispImageList.Add(null);
            }

            // With both ratios at 1.5, a thumbnail is 357 wide and 201 high.
            ThumbnailHeight = THUMBNAILHEIGHT * base.CalculationHeightScalingRatio();
            ThumbnailWidth = THUMBNAILWIDTH * base.CalculationWidthScalingRatio();

            ImageZoomCommand = new DelegateCommand(ImageZoomCommandProcess);

            ThumbnailItemDataList = new List<ViewItemData>();
        }

        /// <summary>
        /// ThumbnailScroll用の処理
        /// </summary>
        /// <param name="targetNum"></param>
        public void DataGridScroll(int targetNum)
        {
            //Dataサムネイルを動かすときの処理
            if (targetNum >= 10000)
            {
                // Values of 10000 or more are reduced to their remainder, so 10003 selects 3 while
                // 42 is kept as is.
                SelectThumbnailID = targetNum % 10000;
            }
            else
            {
                SelectThumbnailID = targetNum;
            }
            base.GenerateAdminConsoleEvent((int)AdminConsoleEvents.NaviMenu_ClickDataListThumbnail);
        }

        /// <summary>
        /// スクロール処理
        /// </summary>
        /// <param name="targetNum"></param>
        public void ThumbnailScroll(int targetNum)
        {
            // The call is ignored when the list is empty, when the target is already selected, or
            // when the target is -1, which is the ID of a blank slot.
            if (this.ThumbnailDataList.Count <= 0 || this.SelectThumbnailID == targetNum || targetNum == -1)
            {
                //	未選択 / 既に同じサムネイル選択済み / 異常値 は無視する
                return;
            }

            // Slots are refilled only when there are more devices than DrawImageNum. Otherwise the
            // selection is recorded and nothing moves.
            if (this.ThumbnailDataList.Count > DrawImageNum)
            {
                //Thumbnailのスクロール
                int thumbnailpos = 0;
                // A target ID that is not in the list leaves thumbnailpos at 0, so the strip
                // restarts from the first entry.
                for( int i = 0; i < this.ThumbnailDataList.Count; ++i )
                {
                    if (this.ThumbnailDataList[i].ID == targetNum)
                    {
                        thumbnailpos = i;
                        break;
                    }
                }

                int drawThumbnailId = 0;
                // Slots are filled from thumbnailpos and wrap to the start of the list. With five
                // entries, three slots, DrawImageNum 3 and the target at position 3, the slots get
                // entries 3, 4 and 0.
                for (int drawnum = 0; drawnum < Define.ThumbnailCtrlCnt; drawnum++)
                {
                   drawThumbnailId = drawnum + thumbnailpos;

                    if (drawThumbnailId < this.ThumbnailDataList.Count)
                    {
                        this.DispThumblDataList[drawnum] = this.ThumbnailDataList[drawThumbnailId];
                        this.ReadJpegImage(this.ThumbnailDataList[drawThumbnailId].ID, drawnum, drawThumbnailId);
                    }
                    else
                    {
                        //表示ThumbnailScrollバーが収まらなかった場合。
                        int id = drawThumbnailId - this.ThumbnailDataList.Count;
                        // A wrapped index that still falls outside the list leaves that slot's old
                        // content in place.
                        if (id >= 0 && id < this.ThumbnailDataList.Count)
                        {
                            this.DispThumblDataList[drawnum] = this.ThumbnailDataList[id];
                            this.ReadJpegImage(this.ThumbnailDataList[id].ID, drawnum, id);
                        }
                    }
                }
            }
            // Recorded even when nothing scrolled, so the same target is ignored on the next call.
            SelectThumbnailID = targetNum;
            ScrollChangeEventFlg = !ScrollChangeEventFlg;
        }

        /// <summary>
        /// 言語表示文字の設定
        /// </summary>
        public override void SetWord()
        {
        }

        /// <summary>
        /// サムネイル更新処理
        /// ドラッグスクロールさせたあと(サムネイル上で0, 0)の位置にDrawTargetIdを表示。
        /// </summary>
        /// <param name="rightButtonFlg"></param>
        /// <param name="drawTargetThumbnailId"></param>
        public void ActiveThumbnailUpdate(bool rightButtonFlg, int drawTargetThumbnailId)
        {
            // If drawTargetThumbnailId is not found, thumbnailpos stays 0 and the strip is redrawn
            // from the first entry.
            int thumbnailpos = 0;
            for (int i = 0; i < this.ThumbnailDataList.Count; ++i)
            {
                if (this.ThumbnailDataList[i].ID == drawTargetThumbnailId)
                {
                    if (rightButtonFlg)
                    {
                        // Forward paging: with 10 entries, DrawImageNum 3 and the target at
                        // position 4, the new start is 7.
                        if (i + this.DrawImageNum <= this.ThumbnailDataList.Count)
                        {
                            thumbnailpos = i + (int)this.DrawImageNum;
                        }
                        else if (this.DrawImageNum < this.ThumbnailDataList.Count)
                        {
                            // Near the end, the start is the count of offsets n for which i + n
                            // exceeds the list count. With 10 entries, DrawImageNum 3 and the
                            // target at 9, only n = 2 qualifies, so the start is 1.
                            int count = 0;
                            for (int n = 0; n < this.DrawImageNum; n++)
                            {
                                if (i + n > this.ThumbnailDataList.Count)
                                {
                                    count += 1;
                                }
                            }
                            thumbnailpos = count;
                        }
                        else
                        {
                            // When there are no more entries than DrawImageNum, the strip starts
                            // at 0.
                            thumbnailpos = 0;
                        }
                        break;
                    }
                    else
                    {
                        // Backward paging needs more than DrawImageNum + 1 entries. With 10
                        // entries, DrawImageNum 3 and the target at 5, the new start is 2.
                        if (this.DrawImageNum + 1 < this.ThumbnailDataList.Count)
                        {
                            if (i - this.DrawImageNum >= 0)
                            {
                                thumbnailpos = i - (int)this.DrawImageNum;
                            }
                            else
                            {
                                // Near the start, the list count drops by one for each offset n
                                // that makes i - n negative. With the target at 1 and DrawImageNum
                                // 3, only n = 2 qualifies, so 10 entries give a start of 9.
                                int count = this.ThumbnailDataList.Count;
                                for (int n = 0; n < this.DrawImageNum; n++)
                                {
                                    if (i - n < 0)
                                    {
                                        count -= 1;
                                    }
                                }
                                thumbnailpos = count;
                            }
                            break;
                        }
                        else
                        {
                            thumbnailpos = 0;
                            break;
                        }
                    }
                }
            }

            int drawThumbnailId = 0;
            for (int drawnum = 0; drawnum < Define.ThumbnailCtrlCnt; drawnum++)
            {
                // Slots are filled from the start position and wrap in the same way as in
                // ThumbnailScroll.
                drawThumbnailId = drawnum + thumbnailpos;

                if (drawThumbnailId < this.ThumbnailDataList.Count)
                {
                    this.DispThumblDataList[drawnum] = this.ThumbnailDataList[drawThumbnailId];
                    this.ReadJpegImage(this.ThumbnailDataList[drawThumbnailId].ID, drawnum, drawThumbnailId);
                }
                else if (drawThumbnailId - this.ThumbnailDataList.Count >= 0 && drawThumbnailId - this.ThumbnailDataList.Count < this.ThumbnailDataList.Count)
                {
                    // When there are fewer entries than DrawImageNum, wrapped slots are blanked
                    // and their images cleared instead of showing an entry a second time.
                    if (this.ThumbnailDataList.Count < this.DrawImageNum)
                    {
                        //表示可能Thumbnailの方が多い場合はサムネイルを非表示にする。
                        this.DispThumblDataList[drawnum] = this.BlankThumbnailData();
                        this.DispImageList[drawnum] = null;
                    }
                    else
                    {
                        //表示ThumbnailScrollバーが収まらなかった場合。
                        int id = drawThumbnailId - this.ThumbnailDataList.Count;

                        this.DispThumblDataList[drawnum] = this.ThumbnailDataList[id];
                        this.ReadJpegImage(this.ThumbnailDataList[id].ID, drawnum, id);
                    }
                }
            }
        }

        /// <summary>
        /// 拡大処理指示ボタンが押されたときに行われる関数
        /// ZoomSelectIdへ押されたボタンに対応した値が入ります。
        /// </summary>
        private void ImageZoomCommandProcess()
        {
            // The event carries ZoomSelectId as it is when the command runs, so ZoomSelectId must
            // be set before the command executes.
            AdminConsoleEventArgs args = new AdminConsoleEventArgs();
            args.EventID = (int)AdminConsoleEvents.ImageViewer_OpenPreviewOrDetailCanvas;
            args.Result_Int = this.ZoomSelectId;

            base.GenerateAdminConsoleEvent(args);
        }

        /// <summary>
        /// 外部から設定したい値を設定する。
        /// </summary>
        /// <param name="itemDataList"></param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            this.ThumbnailItemDataList = itemDataList;

            foreach (ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    case (int)AdminConsoleItems.ID_ActiveDeviceInfoList: 
                        // カメラの列
                        this.ThumbnailDataList = (ObservableCollection<ThumbnailDataClass>)itemData.Value;
                        // The new list is taken by reference and replaces the old one without a
                        // change notification. The slots are then refilled from its first entry,
                        // and slots beyond the device count are blanked.
                        for (int n = 0; n < Define.ThumbnailCtrlCnt; n++)
                        {
                            if (n < this.ThumbnailDataList.Count)
                            {
                                // サムネイル3枚に3台分のスクロールバーデータを流し込む
                                this.DispThumblDataList[n] = this.ThumbnailDataList[n];
                                this.ReadJpegImage(this.ThumbnailDataList[n].ID, n, n);
                            }
                            else
                            {
                                // カメラ台数に満たない場合は空表示とする
                                this.DispThumblDataList[n] = this.BlankThumbnailData();
                                this.DispImageList[n] = null;
                            }
                        }
                        // Toggled once after all slots are filled, so the View gets a single
                        // refresh signal.
                        ScrollChangeEventFlg = !ScrollChangeEventFlg;
                        break;
                }
            }
        }

        public override List<ViewItemData> GetItemData()
        {
            List<ViewItemData> result = new List<ViewItemData>();

            return result;
        }

        /// <summary>
        /// データが無い場合に表示するThumbnail用データクラスを生成する
        /// </summary>
        /// <returns></returns>
        private ThumbnailDataClass BlankThumbnailData()
        {
            // ID -1 marks an empty slot and matches the -1 target that ThumbnailScroll ignores.
            // The dashes are placeholder text for the title, the time and the tooltip.
            return new ThumbnailDataClass()
            {
                Title = "--",
                Img = null,
                ID = -1,
                ImgGetTimeStr = "--:--:--",
                ToolTip = "--",
            };
        }

        /// <summary>
        /// サムネイルDataクラスの更新
        /// </summary>
        /// <param name="data"></param>
        public void UpdataThumbnailData(ThumbnailDataClass data)
        {
            // If data.ID is not in the list, the full list stays unchanged and thumIdx stays 0,
            // which SetJpegImage later uses as its fallback position.
            int thumIdx = 0;
            for (int i = 0; i < this.ThumbnailDataList.Count; ++i)
            {
                if (this.ThumbnailDataList[i].ID == data.ID)
                {
                    this.ThumbnailDataList[i] = data;
                    thumIdx = i;
                    break;
                }
            }

            // Only the first displayed slot with that ID is refreshed. Its change is raised under
            // an indexer-style name, and a new image is requested for it.
            for (int i = 0; i < this.DispThumblDataList.Count; ++i)
            {
                if (this.DispThumblDataList[i].ID == data.ID)
                {
                    this.DispThumblDataList[i] = data;
                    RaisePropertyChanged(string.Format("DispThumblDataList[{0}]", i));
                    this.ReadJpegImage(data.ID, i, thumIdx);
                    break;
                }
            }
        }

        /// <summary>
        /// サムネイル画像データの取得依頼
        /// </summary>
        /// <param name="devID"></param>
        /// <param name="readIdx"></param>
        /// <param name="thumIdx"></param>
        private void ReadJpegImage(int devID, int readIdx, int thumIdx)
        {
            // Only the most recent request's positions are kept, so after several requests in a
            // row SetJpegImage writes to the slot of the last one.
            this._readIndex = readIdx;
            this._thumIndex = thumIdx;

            AdminConsoleEventArgs args = new AdminConsoleEventArgs();
            args.EventID = (int)AdminConsoleEvents.Request_ReadThumbnailImage;
            args.Result_Int = devID;
            base.GenerateAdminConsoleEvent(args);
        }

        /// <summary>
        /// 読み込んだサムネイル画像データを表示領域に設定
        /// </summary>
        /// <param name="image"></param>
        public void SetJpegImage(System.Windows.Controls.Image image)
        {
            // A recorded slot outside the display list is ignored.
            if (0 <= this._readIndex && this._readIndex < this.DispImageList.Count)
            {
                // A null image falls back to the Img already held by the list entry at the
                // recorded position.
                if (image == null)
                {
                    this.DispImageList[this._readIndex] = this.ThumbnailDataList[this._thumIndex].Img;
                }
                else
                {
                    this.DispImageList[this._readIndex] = image;
                }

                RaisePropertyChanged(string.Format("DispImageList[{0}]", this._readIndex));
            }
        }

        /// <summary>
        /// Both start at 0 and are written only by ReadJpegImage.
        /// </summary>
        int _readIndex;
        int _thumIndex;
    }
}
