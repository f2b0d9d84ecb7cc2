/*
 * Shows the image files of one folder one at a time, lets the user mark rectangles on each image,
 * and keeps those rectangles and the view settings in an IKTFile that can be saved and reopened.
 * readImageFiles builds m_list from the folder's files whose names match a resource regex, and
 * sorts them by the order chosen in sortMenu. currentNode walks that list, and showCurrentImage
 * draws the stored rectangles as half-transparent fills over a copy of the picture. Mouse handlers
 * add a rectangle on a left drag, remove one on a right click and move one on a Shift-drag; each
 * converts between PictureBox and image coordinates first. Two BackgroundWorkers and the
 * owner-drawn folder view share thumbnailCache, keyed by full path, under a lock.
 * serializeToIktFile and deserializeFromIktFile copy the sort, aspect-rate, fill, tile and color
 * settings between the toolbar and iktFile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Threading;

namespace SC
{
    /// <summary>
    /// メインフォームクラス
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 画像ファイルリスト
        /// </summary>
        protected LinkedList<FileInfo> m_list = new LinkedList<FileInfo>();

        /// <summary>
        /// サムネール画像キャッシュ
        /// Keyed by full path, so files of the same name in two folders stay apart.
        /// </summary>
        protected Dictionary<string, Image> thumbnailCache = new Dictionary<string, Image>();

        /// <summary>
        /// 画像ファイル配列
        /// </summary>
        protected FileInfo[] imageFiles;

        /// <summary>
        /// マウスのドラッグ開始座標
        /// </summary>
        protected Point clickStart;

        /// <summary>
        /// フォルダビューのサムネール表示モード値
        /// </summary>
        private readonly uint FVM_THUMBNAIL = 5;

        /// <summary>
        /// 読み込み作業用のiktattoファイル名
        /// </summary>
        protected string iktFileName;

        /// <summary>
        /// iktattoファイル
        /// </summary>
        protected IKTFile iktFile = new IKTFile();

        /// <summary>
        /// スクラップ矩形の縦横比メニューマネージャオブジェクト
        /// </summary>
        protected MenuRadioManager rateMenu;

        /// <summary>
        /// ソートメニューのマネージャオブジェクト
        /// </summary>
        protected MenuRadioManager sortMenu;

        /// <summary>
        /// スクラップ矩形の色
        /// </summary>
        protected Color rectangleColor = Color.Magenta;

        /// <summary>
        /// シフトキーが押されているかどうか
        /// </summary>
        protected bool onShiftKey;

        /// <summary>
        /// 現在の画像ファイルのノード
        /// </summary>
        protected LinkedListNode<FileInfo> currentNode;

        /// <summary>
        /// スクラップ矩形の移動中
        /// </summary>
        protected Rectangle moveRectangle = Rectangle.Empty;

        /// <summary>
        /// イメージのキャッシュ
        /// </summary>
        protected Image imageCache;

        /// <summary>
        /// 画像ファイル選択リストへの通知抑止フラグ
        /// </summary>
        protected Boolean doSelectChange = true;

        /// <summary>
        /// ポジ画像エクスポートダイアログ
        /// </summary>
        protected PosiExportDialog posiExportDialog;

        /// <summary>
        /// ネガ画像エクスポートダイアログ
        /// </summary>
        protected NegExportDialog negExportDialog;

        /// <summary>
        /// バージョン情報ダイアログ
        /// </summary>
        protected AboutDialog aboutDialog = new AboutDialog();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // Must run first: every menu item, button and dialog used below is created here.
            this.InitializeComponent();
            // Both export dialogs get the form's own iktFile instance. This class never assigns a
            // new IKTFile to the field; it only clears it or loads into it.
            this.posiExportDialog = new PosiExportDialog(this.iktFile);
            this.negExportDialog = new NegExportDialog(this.iktFile);

            // Radio group for the aspect-rate items, in the same order as in
            // deserializeFromIktFile. The designer gives each item a string Tag ("0.0", "1.0",
            // "2.0", "1.5", "1.333", "0.666", "0.75", "0.5"), which getRectangleRate parses. The
            // free item, "0.0", starts selected.
            this.rateMenu = new MenuRadioManager(
                new ToolStripMenuItem[] {
                        this.freeRateMenuItem,
                        this.r11RateMenuItem,
                        this.r12RateMenuItem,
                        this.r23RateMenuItem,
                        this.r34RateMenuItem,
                        this.r32RateMenuItem,
                        this.r43RateMenuItem,
                        this.r21RateMenuItem},
                this.freeRateMenuItem);

            // Radio group for the two sort items, with file-name order selected at start.
            this.sortMenu = new MenuRadioManager(
                new ToolStripMenuItem[] {
                        this.nameOrderMenuItem,
                        this.modifiedTimOrderMenuItem },
                this.nameOrderMenuItem);

            // The sort items' Tags are set to enum values here, not in the designer, because
            // serializeToIktFile and sortMenuItem_Click cast Tag to ImageSortOrder. Both
            // assignments must come before the serializeToIktFile call below.
            this.nameOrderMenuItem.Tag = ImageSortOrder.FILENAME;
            this.modifiedTimOrderMenuItem.Tag = ImageSortOrder.LASTMODTIME;
            // Rows of the rectangle list are ordered by this comparer; the designer already sets
            // Sorting to Ascending.
            this.selectionList.ListViewItemSorter = new SelectionListCompare();

            // Copies the starting UI state into iktFile: name order, rate "0.0", fill and tile
            // unchecked, and Magenta.
            this.serializeToIktFile();
        } // public MainForm()

        /// <summary>
        /// 画面の設定状態をiktattoファイルデータに反映する
        /// </summary>
        protected void serializeToIktFile()
        {
            //
            // ソート順
            //
            this.iktFile.sortOrder = (ImageSortOrder) this.sortMenu.getSelection().Tag;
            //
            // スクラップ矩形の縦横比
            //
            this.iktFile.whRate = (String) this.rateMenu.getSelection().Tag;
            //
            // モニター全画面表示
            //
            this.iktFile.isFillImage = this.fullScreenButton.Checked;
            //
            // 背景タイル画像表示
            //
            this.iktFile.isBgEnabled = this.bgTileButton.Checked;
            //
            // ハイライトカラー
            //
            this.iktFile.rectangleColor = this.rectangleColor;
        } // protected void serializeToIktFile()

        /// <summary>
        /// iktattoファイルデータを画面の設定状態に反映する
        /// </summary>
        protected void deserializeFromIktFile(IKTFile iktfile)
        {
            // Same items in the same order as the rateMenu group, so the loop below can find the
            // menu item whose Tag equals the stored rate.
            ToolStripMenuItem[]  rateMenuItems = {
                        this.freeRateMenuItem,
                        this.r11RateMenuItem,
                        this.r12RateMenuItem,
                        this.r23RateMenuItem,
                        this.r34RateMenuItem,
                        this.r32RateMenuItem,
                        this.r43RateMenuItem,
                        this.r21RateMenuItem};

            //
            // モニター全画面表示
            //
            this.fullScreenButton.Checked = iktFile.isFillImage;
            //
            // 背景タイル画像表示
            //
            this.bgTileButton.Checked = iktFile.isBgEnabled;
            //
            // ハイライトカラー
            //
            this.rectangleColor = iktFile.rectangleColor;

            //
            // ソート
            //
            if (iktFile.sortOrder == ImageSortOrder.FILENAME)
            {
                // Any sort order other than FILENAME selects modified-time order.
                this.sortMenu.set(this.nameOrderMenuItem);
            }
            else
            {
                // readImageFiles reads the selection from sortMenu, not from iktFile, so this is
                // what makes the restored order take effect.
                this.sortMenu.set(this.modifiedTimOrderMenuItem);
            }

            //
            // 矩形の縦横比
            //
            foreach (ToolStripMenuItem item in rateMenuItems)
            {
                // Exact string comparison against the Tag strings. A stored rate that matches no
                // Tag leaves the current radio selection as it is.
                if (item.Tag.ToString().Equals(iktFile.whRate))
                {
                    // Only the first match is selected; the break ends the search.
                    this.rateMenu.set(item);
                    break;
                }
            }

            //
            // モニター全画面
            //
            if (this.fullScreenButton.Checked)
            {
                // Fill with Zoom scales the image to fit the box. convertBoxRectToImageRect and
                // convertImageRectToBoxRect then have to compute letterbox offsets and a scale
                // factor.
                this.pictureBox.Dock = DockStyle.Fill;
                this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
                // None with AutoSize sizes the box to the image, so box and image coordinates are
                // the same and the converters copy rectangles unchanged.
                this.pictureBox.Dock = DockStyle.None;
                this.pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            }

            //
            // 背景タイル画像
            //
            if (this.bgTileButton.Checked)
            {
                // The tile is painted on the panel behind pictureBox, whose BackColor the designer
                // sets to Transparent.
                this.splitContainer.Panel2.BackgroundImage = SC.Properties.Resources.tile1;
            }
            else
            {
                this.splitContainer.Panel2.BackgroundImage = null;
            }
        } // protected void deserializeFromIktFile()

        /// <summary>
        /// エラーメッセージを表示する。
        /// </summary>
        /// <param name="errorMessage">表示するエラーメッセージ文字列</param>
        protected void ShowErrorMessage(string errorMessage)
        {
            // Modal: blocks until the user presses OK.
            MessageBox.Show(
                errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        } // protected void ShowErrorMessage(string errorMessage)

        /// <summary>
        /// スクラップ矩形のList を取得する。
        /// </summary>
        /// <param name="fileName">指定したファイル</param>
        /// <returns>スクラップ矩形のリスト</returns>
        public List<Rectangle> getSelections(string fileName)
        {
            //
            // 初めてのファイル名ならnull 
            //
            List<Rectangle> scrapList;
            // Returns null, not an empty list, for a file with no stored rectangles. Every caller
            // in this class checks for null before looping.
            if( ! this.iktFile.tryGetScrapList(fileName, out scrapList))
            {
                return null;
            }
            return scrapList;
        } // public List<Rectangle> getSelections(string fileName)

        /// <summary>
        /// スクラップ矩形を登録する。
        /// </summary>
        /// <param name="fileName">指定したファイル</param>
        /// <param name="rect">登録する矩形</param>
        public void addSelection(string fileName, Rectangle rect)
        {
            // Stores the rectangle first. The list row below is only a view of what iktFile holds
            // for the current file.
            this.iktFile.addScrapData(fileName, rect);

            //
            // 矩形リストに追加
            //

            String itemName = this.makeRectangleKey(rect);
            // The key is built from the rectangle's values, so a rectangle equal to one already
            // listed adds no second row. Find with true also searches subitems.
            if (this.selectionList.Items.Find(itemName, true).Length == 0)
            {
                // Four cells in the order of the X, Y, W and H column headers.
                String[] itemNames = {
                    rect.X.ToString(),
                    rect.Y.ToString(),
                    rect.Width.ToString(),
                    rect.Height.ToString() };

                ListViewItem item = new ListViewItem(itemNames);
                item.Name = itemName;
                // The Rectangle is kept in Tag so the highlight and remove handlers can cast it
                // back without parsing the cells.
                item.Tag = rect;
                this.selectionList.Items.Add(item);
            }
        } // public void addSelection(string fileName, Rectangle rect)

        /// <summary>
        /// Key を作成する。
        /// </summary>
        /// <param name="fileName">ファイル</param>
        protected string makeFileNameKey(string fileName)
        {
            // Prefixes the name with "ListViewItem", the same prefix makeRectangleKey uses.
            return "ListViewItem" + fileName.ToString();
        } // protected string makeFileNameKey(string fileName)

        /// <summary>
        /// Key を作成する。
        /// </summary>
        /// <param name="rect">矩形</param>
        protected string makeRectangleKey(Rectangle rect)
        {
            // For example, a rectangle at (10,20) sized 30×40 gives
            // "ListViewItem{X=10,Y=20,Width=30,Height=40}". Equal rectangles therefore always give
            // equal keys.
            return "ListViewItem" + rect.ToString();
        } // protected string makeRectangleKey(Rectangle rect)

        /// <summary>
        /// スクラップ矩形を削除する
        /// </summary>
        /// <param name="fileName">指定したファイル</param>
        /// <param name="rect">削除する矩形</param>
        public void removeSelection(string fileName, Rectangle rect)
        {
            // Changes only iktFile; the overload of removeRectangle that takes a Rectangle also
            // removes the matching rows from selectionList.
            this.iktFile.removeScrapData(fileName, rect);
        } // public void removeSelection(string fileName, Rectangle rect)

        /// <summary>
        /// 全スクラップ矩形を削除する
        /// </summary>
        /// <param name="fileName">指定したファイル</param>
        public void clearSelections(string fileName)
        {
            // Changes only iktFile; no list rows or displayed image are touched here.
            this.iktFile.clearScrapData(fileName);
        } // public void clearSelections(string fileName)

        /// <summary>
        /// スクラップ矩形をイメージに描画する。
        /// </summary>
        /// <param name="fileName">指定したファイル</param>
        /// <param name="image">描画対象の画像</param>
        public Image drawSelections(string fileName, Image image)
        {
            // Rectangles are looked up by file name without its folder, the same key addSelection
            // stores them under.
            List<Rectangle> scrapList = this.getSelections(fileName);

            // A file with no entry returns the image unchanged.
            if (scrapList != null)
            {
                // Draws into the given image in place, and the same object is returned. Callers
                // pass a fresh Bitmap copy so that imageCache stays unmarked.
                Graphics gc = Graphics.FromImage(image);

                //
                // 切り抜きリストの反映
                //
                SolidBrush sb = new SolidBrush(Color.FromArgb(128, this.rectangleColor));
                // Alpha 128 makes each fill about half transparent, so the picture stays visible
                // beneath it; overlapping rectangles build up a darker area.
                for (int cnt = 0; cnt < scrapList.Count; cnt++)
                {
                    gc.FillRectangle(sb, scrapList[cnt]);
                }
                // The Graphics and brush are released as soon as all fills are drawn.
                gc.Dispose();
                sb.Dispose();
            }
            return image;
        } // public Image drawSelections(string fileName, Image image)

        /// <summary>
        /// イメージの矩形をリストに反映する。
        /// </summary>
        /// <param name="fileName">指定したファイル</param>
        public void setSelectionList(string fileName)
        {
            // Rebuilds the rectangle list from iktFile for the given file; showCurrentImage calls
            // it on each change of file.
            List<Rectangle> scrapList = this.getSelections(fileName);

            // Cleared even when the file has no entry, so rows from the previously shown file
            // never remain.
            this.selectionList.Items.Clear();

            if (scrapList != null)
            {
                //
                // 切り抜きリストの反映
                //
                for (int cnt = 0; cnt < scrapList.Count; cnt++)
                {
                    // Rows are built with the same key, cells and Tag as addSelection, so later
                    // Find and remove calls work the same on both.
                    Rectangle rect = scrapList[cnt];
                    String itemName = makeRectangleKey(rect);
                    String[] itemNames = {
                        rect.X.ToString(),
                        rect.Y.ToString(),
                        rect.Width.ToString(),
                        rect.Height.ToString() };

                    ListViewItem item = new ListViewItem(itemNames);
                    item.Name = itemName;
                    item.Tag = rect;
                    // No duplicate check here, unlike addSelection: the list was just cleared and
                    // is filled straight from the stored list.
                    this.selectionList.Items.Add(item);
                }
            }
        } // public void setSelectionList(string fileName)

        /// <summary>
        /// 先頭ページを表示する。
        /// </summary>
        protected void showFirstImage()
        {
            // Points at the first node of the current list; null when the folder had no matching
            // files.
            this.currentNode = this.m_list.First;
            // With an empty list nothing is shown, and the progress bar keeps its 0/0/0 range from
            // readImageFiles.
            if (this.currentNode != null)
            {
                // The progress bar value doubles as the 1-based position of the current file. The
                // status label shows it as value/maximum.
                this.workingProgressBar.Value = this.workingProgressBar.Minimum;
                this.showCurrentImage();
            }
        } // protected void showFirstImage()

        /// <summary>
        /// 指定位置へ移動する
        /// </summary>
        protected void moveImage(string fileName)
        {
            //
            // 先頭から目的のノードへ移動
            //
            this.currentNode = this.m_list.First;
            // Walks from the first node and counts along with the progress bar, so the bar ends on
            // the found file's position.
            this.workingProgressBar.Value = this.workingProgressBar.Minimum;
            while (this.currentNode != null)
            {
                // Compares the short file name, the same value showCurrentImage stores in
                // iktFile.fileName and the folder view uses as item text.
                if (this.currentNode.Value.Name.Equals(fileName))
                {
                    // The progress bar is already at this node's position when the loop stops
                    // here.
                    break;
                }
                // Counts only when a later node exists, so the value never passes Maximum (=
                // Count). For example, to reach the third file the value goes 1 → 2 → 3.
                if (this.currentNode.Next != null)
                {
                    this.workingProgressBar.Value++;
                }
                // Running past the last node leaves currentNode null, which the check below
                // handles.
                this.currentNode = this.currentNode.Next;
            }
            // A name not in the list, such as a file deleted since the save, falls back to the
            // first file at position Minimum.
            if (this.currentNode == null)
            {
                // This does not display anything; callers follow moveImage with showCurrentImage.
                this.currentNode = this.m_list.First;
                this.workingProgressBar.Value = this.workingProgressBar.Minimum;
            }
        } // protected void moveImage(string fileName)

        /// <summary>
        /// 最終ページを表示する。
        /// </summary>
        protected void showLastImage()
        {
            // Jumps straight to the tail without walking the list.
            this.currentNode = this.m_list.Last;
            if (this.currentNode != null)
            {
                // Maximum equals the file count, which is the last node's 1-based position.
                this.workingProgressBar.Value = this.workingProgressBar.Maximum;
                this.showCurrentImage();
            }
        } // protected void showLastImage()

        /// <summary>
        /// 前ページを表示する。
        /// </summary>
        protected void showNextImage()
        {
            // At the last file, or with no list, nothing moves and a beep is played.
            if (this.currentNode != null && this.currentNode.Next != null)
            {
                this.currentNode = this.currentNode.Next;
                // Keeps the progress bar in step with the node, one position per move.
                this.workingProgressBar.Value++;
                this.showCurrentImage();
            }
            else
            {
                System.Media.SystemSounds.Beep.Play();
            }
        } // protected void showNextImage()

        /// <summary>
        /// 後ページを表示する。
        /// </summary>
        protected void showPreviousImage()
        {
            // At the first file, or with no list, nothing moves and a beep is played.
            if (this.currentNode != null && this.currentNode.Previous != null)
            {
                this.currentNode = this.currentNode.Previous;
                // One step back keeps the value equal to the new node's position.
                this.workingProgressBar.Value--;
                this.showCurrentImage();
            }
            else
            {
                System.Media.SystemSounds.Beep.Play();
            }
        } // protected void showPreviousImage()


        /// <summary>
        /// 指定座標を含む最小の矩形を取得する。
        /// </summary>
        /// <param name="fileName">指定したファイル</param>
        /// <param name="point">指定座標</param>
        protected Rectangle getContainsRectangle(
            string fileName,
            Point point)
        {
            // The rectangles are in image coordinates, so the point must already be converted from
            // box coordinates.
            List<Rectangle> scrapList = getSelections(fileName);
            // Rectangle.Empty is returned when no stored rectangle contains the point.
            Rectangle containsRect = Rectangle.Empty;

            if (scrapList != null)
            {
                for (int cnt = 0; cnt < scrapList.Count; cnt++)
                {
                    Rectangle rect = scrapList[cnt];
                    // Rectangle.Contains includes the left and top edges but not the right and
                    // bottom ones.
                    if (rect.Contains(point))
                    {
                        // 矩形の大きさが複数条件
                        if (containsRect == Rectangle.Empty
                        || containsRect.Width * containsRect.Height
                                > scrapList[cnt].Width * scrapList[cnt].Height)
                        {
                            // The smallest area wins, and on equal area the earlier rectangle
                            // stays because the test is strict. Example: a point inside both
                            // 100×100 (area 10000) and 20×30 (area 600) picks the 20×30 rectangle.
                            containsRect = scrapList[cnt];
                        }
                    }
                }
            }
            return containsRect;
        } // protected Rectangle getContainsRectangle(string fileName, Point point)

        /// <summary>
        /// 指定座標を含む最小の矩形を削除する。
        /// </summary>
        /// <param name="fileName">指定したファイル</param>
        /// <param name="point">指定座標</param>
        protected bool removeRectangle(
            string fileName,
            Point point)
        {
            // Stays false when no rectangle contains the point.
            bool flag = false;
            // Among nested rectangles only the innermost one under the point is removed.
            Rectangle rect = getContainsRectangle(fileName, point);
            if (rect != Rectangle.Empty)
            {
                // Delegates to the Rectangle overload, which updates both iktFile and the list
                // rows.
                flag = this.removeRectangle(fileName, rect);
            }
            // Returns whether a rectangle was found and removed.
            return flag;
        } // protected bool removeRectangle(string fileName, Point point)

        /// <summary>
        /// 指定した矩形リストを強調表示する。
        /// </summary>
        protected void highlightRectangle(List<Rectangle> rects)
        {
            // Redrawing first removes any earlier highlight, so only the rectangles passed in now
            // are outlined.
            this.reloadImage();

            // Outlines are drawn into the displayed Bitmap copy, not into imageCache, so the next
            // reloadImage clears them.
            Image image = pictureBox.Image;
            Graphics gc = Graphics.FromImage(image);
            // A 3-pixel dotted outline in the fill color sets the chosen rectangles apart from the
            // plain half-transparent fills.
            Pen pen = new Pen(this.rectangleColor, 3);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            // An empty list draws nothing, so the call only resets the picture to its plain fills.
            foreach (Rectangle rect in rects)
            {
                gc.DrawRectangle(pen, rect);
            }
            // The Graphics and pen are released after all outlines are drawn.
            gc.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// 指定した矩形を削除する。
        /// </summary>
        /// <param name="fileName">指定したファイル</param>
        /// <param name="rect">削除する矩形</param>
        protected bool removeRectangle(
            string fileName,
            Rectangle rect)
        {
            // Removes the rectangle from iktFile first, then the rows below that show it.
            this.removeSelection(fileName, rect);

            //
            // 矩形リストから削除
            //
            String itemName = this.makeRectangleKey(rect);
            // Looks up the rows by the key made from the rectangle's values, searching subitems as
            // well.
            ListViewItem[] items = this.selectionList.Items.Find(itemName, true);
            // Every row carrying that key is removed, so no row is left behind for a deleted
            // rectangle.
            foreach (ListViewItem item in items)
            {
                this.selectionList.Items.Remove(item);
            }
            // Always true; the overload that takes a Point returns false only when no rectangle
            // was found.
            return true;
        } // protected bool removeRectangle(string fileName, Rectangle rect)

        /// <summary>
        /// 画像ファイルを再読込し、矩形情報をオーバレイする
        /// </summary>
        protected void reloadImage()
        {
            // Redraws from the unmarked image, so earlier rubber bands, highlights and removed
            // fills disappear. Copying into a new Bitmap keeps the overlays off imageCache. The
            // old displayed image is disposed only after the new one is assigned. With no image
            // shown (no folder, or the file failed to load) there is nothing to redraw.
            if (this.currentNode == null || pictureBox.Image == null)
            {
                return;
            }
            // The old image is kept so it can be disposed only after pictureBox holds the
            // replacement.
            Image oldImage = pictureBox.Image;
            // Copies the unmarked source into a new Bitmap; the file is read again only when
            // imageCache is null.
            Bitmap bmp = new Bitmap(
                this.imageCache != null
                ? this.imageCache
                : Image.FromFile(currentNode.Value.FullName));
            // The rectangles are drawn as fills onto the copy before it is shown.
            pictureBox.Image = drawSelections(this.currentNode.Value.Name, bmp);
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }

        /// <summary>
        /// 現在のファイルを表示する。
        /// </summary>
        protected void showCurrentImage()
        {
            // Without a current node (empty folder or nothing opened) the display is left as it
            // is.
            if (currentNode != null)
            {
                try
                {
                    // Releases the previous file's source image before the next one is loaded.
                    if (this.imageCache != null)
                    {
                        this.imageCache.Dispose();
                        this.imageCache = null;
                    }
                    // Held until the new image is assigned, so pictureBox never refers to an image
                    // that has already been disposed.
                    Image oldImage = pictureBox.Image;
                    // The unmarked source that reloadImage copies from. Image.FromFile keeps the
                    // file open until this image is disposed at the next call.
                    this.imageCache = Image.FromFile(currentNode.Value.FullName);
                    // A separate copy takes the fills, so imageCache stays clean for later
                    // redraws.
                    Bitmap bmp = new Bitmap(this.imageCache);
                    // The rectangle rows are rebuilt for the new file before its picture is shown.
                    this.setSelectionList(this.currentNode.Value.Name);
                    pictureBox.Image = this.drawSelections(this.currentNode.Value.Name, bmp);
                    if (oldImage != null)
                    {
                        oldImage.Dispose();
                    }
                    // Shows the file's short name in the toolbar.
                    fileNameLabel.Text = currentNode.Value.Name;
                    // Stored so a saved file can reopen at this image; openXMLButton_Click passes
                    // it to moveImage.
                    this.iktFile.fileName = currentNode.Value.Name;
                    // For example "3/12" when the third of twelve files is shown. The position
                    // comes from the progress bar, not from the list.
                    this.workingStatusLabel.Text =
                        String.Format("{0}/{1}",
                            this.workingProgressBar.Value,
                            this.workingProgressBar.Maximum);
                    
                    //
                    // フォルダビューもポイントを更新
                    //
                    int itemNo = this.folderView.Items.IndexOfKey(
                            this.currentNode.Value.Name);
                    // IndexOfKey matches the item Name that setFolderView sets to the short file
                    // name. It returns -1 when the file is not in the view.
                    if (itemNo >= 0)
                    {
                        this.folderView.EnsureVisible(itemNo);
                        // Gives the folder view keyboard focus so that its focus rectangle, drawn
                        // in folderView_DrawItem, marks the current file.
                        this.folderView.Focus();
                        this.folderView.Items[itemNo].Focused = true;
                    }
                }
                catch (Exception ex)
                {
                    // On any failure (missing file, unreadable or unsupported data) no image is
                    // shown. reloadImage and the mouse handlers then return early.
                    pictureBox.Image = null;
                    // The error goes to the status bar rather than a dialog, so moving on through
                    // the folder is not interrupted.
                    this.messageStatusLabel.Text 
                            = String.Format(
                                "{0}: {1}", currentNode.Value.Name, ex.Message);
                }

            }
        } // protected void showCurrentImage()

        /// <summary>
        /// ナビゲーターボタン類の enabled/disableを更新する。
        /// </summary>
        protected void updateNavigators()
        {
            // With no current file every navigation, setting, save and export control is disabled.
            // Only opening a folder or a file is left.
            if (currentNode == null)
            {
                // With no current file every button listed here is switched off.
                this.firstButton.Enabled = false;
                this.previousButton.Enabled = false;
                this.nextButton.Enabled = false;
                this.lastButton.Enabled = false;
                this.sortDropDownButton.Enabled = false;
                this.rateDropDownButton.Enabled = false;
                this.fullScreenButton.Enabled = false;
                this.colorSelectButton.Enabled = false;
                this.saveButton.Enabled = false;
                this.saveAsButton.Enabled = false;
                this.saveMenuItem.Enabled = false;
                this.saveAsMenuItem.Enabled = false;
                this.bgTileButton.Enabled = false;
                this.exportSelectedRectanglesToolStripMenuItem.Enabled = false;
                this.exportUnselectedRegionToolStripMenuItem.Enabled = false;
            }
            else
            {
                // First and previous are usable only if a node comes before this one. With a
                // single file all four navigation buttons are off.
                if (currentNode.Previous != null)
                {
                    // Both buttons come on together because a previous node exists.
                    this.firstButton.Enabled = true;
                    this.previousButton.Enabled = true;
                }
                else
                {
                    // At the first file both go off, so the toolbar cannot move back.
                    this.firstButton.Enabled = false;
                    this.previousButton.Enabled = false;
                }
                // Next and last follow the same rule toward the end of the list.
                if (currentNode.Next != null)
                {
                    // Both buttons come on together because a next node exists.
                    this.nextButton.Enabled = true;
                    this.lastButton.Enabled = true;
                }
                else
                {
                    // At the last file both go off, so the toolbar cannot move forward.
                    this.nextButton.Enabled = false;
                    this.lastButton.Enabled = false;
                }
                // Every setting, save and export control is enabled as soon as any file is
                // current.
                this.sortDropDownButton.Enabled = true;
                this.rateDropDownButton.Enabled = true;
                this.fullScreenButton.Enabled = true;
                this.colorSelectButton.Enabled = true;
                this.saveButton.Enabled = true;
                this.saveAsButton.Enabled = true;
                this.saveMenuItem.Enabled = true;
                this.saveAsMenuItem.Enabled = true;
                this.bgTileButton.Enabled = true;
                this.exportSelectedRectanglesToolStripMenuItem.Enabled = true;
                this.exportUnselectedRegionToolStripMenuItem.Enabled = true;
            }
        } // protected void updateNavigators()

        /// <summary>
        /// 読み込み済みファイルリストの設定
        /// </summary>
        protected void setFolderView()
        {
            //
            // ワーカスレッドのサムネール作成を全て中断
            //
            this.imageReadWorker.CancelAsync();
            // CancelAsync only raises a flag that each worker checks once per file. A worker still
            // running stays busy for a moment, and its completion handler then restarts it on the
            // new list.
            this.imageRandomReadWorker.CancelAsync();

            //
            // リストビューを書き換え
            //
            this.folderView.Items.Clear();
            // Batches the additions below into one repaint.
            this.folderView.BeginUpdate();

            foreach (FileInfo fileInfo in this.m_list)
            {
                ListViewItem item = new ListViewItem(fileInfo.Name);
                // Name is the key used by IndexOfKey in showCurrentImage; Tag carries the full
                // path that folderView_DrawItem uses for the thumbnail cache.
                item.Name = fileInfo.Name;
                item.Tag = fileInfo.FullName;
                this.folderView.Items.Add(item);
            }
            // Ends the batch, so the view repaints once with all items in place.
            this.folderView.EndUpdate();

            //
            // ワーカスレッドでサムネールを作成
            //
            // Each worker gets its own copy of the list, which a later folder or sort can't change.
            if (!this.imageReadWorker.IsBusy)
            {
                // Skipped while a cancelled worker is still finishing.
                // thumbnailWorker_RunWorkerCompleted starts it again with the list shown at that
                // time.
                this.imageReadWorker.RunWorkerAsync(new List<FileInfo>(this.m_list));
            }
            if (!this.imageRandomReadWorker.IsBusy)
            {
                // The second worker builds thumbnails in a spread-out order over the same files.
                this.imageRandomReadWorker.RunWorkerAsync(new List<FileInfo>(this.m_list));
            }
        } // protected void setFolderView()

        /// <summary>
        /// 画像ファイル読み込み用のバックグラウンドスレッド
        /// </summary>
        private void imageReadWorker_DoWork(
            object sender, 
            DoWorkEventArgs e)
        {
            // Sets the worker thread's priority to Normal.
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
            // Walks its own copy of the list in display order, from first file to last.
            foreach (FileInfo fileInfo in (List<FileInfo>)e.Argument)
            {
                Image thumbNail;
                // Checked once per file, so a cancel takes effect before the next file is read.
                if (this.imageReadWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Files already cached by the other worker or by folderView_DrawItem are skipped
                // without being read or paused on.
                if (!this.tryGetThumbnail(fileInfo.FullName, out thumbNail))
                {
                    FileStream stream = null;
                    try
                    {
                        // The file is opened for reading only, and the finally block below closes
                        // it.
                        stream = System.IO.File.OpenRead(fileInfo.FullName);
                        // FromStream is called with false for embedded color management and false
                        // for image-data validation.
                        Image image = Bitmap.FromStream(stream, false, false);
                        int w, h;
                        // A wider-than-tall image takes the full image-list width, and its height
                        // is scaled to match. Example, if that width were 100: a 400×300 file
                        // gives a 100×75 thumbnail.
                        if (image.Width > image.Height)
                        {
                            //
                            // 横にながいファイル
                            //
                            w = this.folderViewImageList.ImageSize.Width;
                            // Scales the height by the same factor as the width, truncated to a
                            // whole pixel.
                            h = (int)(image.Height * ((double)w / image.Width));
                        }
                        else
                        {

                            //
                            // 縦にながいファイル
                            //
                            h = this.folderViewImageList.ImageSize.Width - 10;
                            // Tall or square images get a height 10 pixels less than the
                            // image-list width. With a width of 100, a 300×400 file gives h = 90
                            // and w = (int)(300 × 0.225) = 67.
                            w = (int)(image.Width * ((double)h / image.Height));
                        }

                        // The abort callback always returns false and no callback data is passed.
                        thumbNail = image.GetThumbnailImage(
                                w, h, () => { return false; }, IntPtr.Zero);

                        // The same lock guards every read and write of thumbnailCache, because the
                        // other worker and the UI thread's folderView_DrawItem use it too.
                        lock (this.thumbnailCache)
                        {
                            // Another thread may have stored this file between the lookup and now.
                            // The first thumbnail stored is kept.
                            if ( ! this.thumbnailCache.ContainsKey(fileInfo.FullName))
                            {
                                this.thumbnailCache.Add(fileInfo.FullName, thumbNail);
                            }
                        }
                        // The full-size image is released once the thumbnail exists.
                        image.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Closes the stream on both success and failure. A file that fails is
                        // simply left without a cached thumbnail.
                        if (stream != null)
                        {
                            stream.Close();
                        }
                    }
                    // A 10 ms pause after each uncached file, whether its read worked or failed.
                    Thread.Sleep(10);
                }
            }
        } // private void imageReadWorker_DoWork()

        /// <summary>
        /// 画像ファイル読み込み用のバックグラウンドスレッド(ランダムスキャン)
        /// </summary>
        private void imageRandomReadWorker_DoWork(
            object sender, 
            DoWorkEventArgs e)
        {
            // The step starts at 100 and is divided by 4 after each pass: 100, 25, 6, 1, then 0
            // ends the loop.
            const int LOOPCOUNT = 100;
            int cnt = 0;
            Thread.CurrentThread.Priority = ThreadPriority.Normal;

            // Each pass reads every step-th file. Thumbnails scattered across a large folder are
            // made early, and the last pass with step 1 fills every gap.
            for (int stepcnt = LOOPCOUNT; stepcnt >= 1; stepcnt /= 4)
            {
                // Reset at the start of each pass, so every pass begins at the first file.
                cnt = 0;
                // Walks its own copy of the list in display order.
                foreach (FileInfo fileInfo in (List<FileInfo>)e.Argument)
                {
                    Image thumbNail;
                    // Checked once per file visited, so a cancel takes effect mid-pass.
                    if (this.imageRandomReadWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // The increment comes after the test, so the first file (index 0) is taken on
                    // every pass. Step 25 takes indexes 0, 25, 50 and so on.
                    if (cnt++ % stepcnt == 0)
                    {
                        // Files cached on an earlier pass, by the other worker or by the folder
                        // view, are skipped here.
                        if (!this.tryGetThumbnail(fileInfo.FullName, out thumbNail))
                        {
                            FileStream stream = null;
                            try
                            {
                                stream = System.IO.File.OpenRead(fileInfo.FullName);
                                // Opened the same way as in imageReadWorker_DoWork.
                                Image image = Bitmap.FromStream(stream, false, false);
                                int w, h;
                                // Uses the same thumbnail size rule as imageReadWorker_DoWork and
                                // folderView_DrawItem.
                                if (image.Width > image.Height)
                                {
                                    //
                                    // 横にながいファイル
                                    //
                                    w = this.folderViewImageList.ImageSize.Width;
                                    h = (int)(image.Height * ((double)w / image.Width));
                                }
                                else
                                {

                                    //
                                    // 縦にながいファイル
                                    //
                                    h = this.folderViewImageList.ImageSize.Width - 10;
                                    w = (int)(image.Width * ((double)h / image.Height));
                                }

                                // The same thumbnail call as the sequential worker, so every
                                // cached thumbnail has the same size whichever thread made it.
                                thumbNail = image.GetThumbnailImage(
                                        w, h, () => { return false; }, IntPtr.Zero);

                                // Uses the lock shared with the other worker and the UI thread.
                                lock (this.thumbnailCache)
                                {
                                    if ( ! this.thumbnailCache.ContainsKey(fileInfo.FullName))
                                    {
                                        this.thumbnailCache.Add(fileInfo.FullName, thumbNail);
                                    }
                                }
                                // The full-size image is released once the thumbnail exists.
                                image.Dispose();
                                // Unlike imageReadWorker, this worker pauses only after a
                                // successful read.
                                // 処理を他に譲る
                                Thread.Sleep(10);
                            }
                            catch (Exception)
                            {
                            }
                            finally
                            {
                                // Closes the stream on both success and failure.
                                if (stream != null)
                                {
                                    stream.Close();
                                }
                            }
                        }
                    }
                }
            }
        } // private void imageRandomReadWorker_DoWork()

        /// <summary>
        /// A worker that setFolderView cancelled while it was busy starts again on the list now
        /// shown.
        /// </summary>
        private void thumbnailWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // One handler serves both workers; sender tells which one finished.
            BackgroundWorker worker = (BackgroundWorker)sender;
            // Only a cancelled run is restarted, and only if nothing has started it again
            // meanwhile. A run that reached its end stays stopped.
            if (e.Cancelled && !worker.IsBusy)
            {
                // A new copy of the list current at this moment, after any newer folder or sort.
                worker.RunWorkerAsync(new List<FileInfo>(this.m_list));
            }
        }

        /// <summary>
        /// Looks a thumbnail up under the cache's lock, which the workers and the UI thread share.
        /// </summary>
        protected bool tryGetThumbnail(string fullName, out Image thumbNail)
        {
            // The lock is held only for the lookup, not while the caller builds a missing
            // thumbnail.
            lock (this.thumbnailCache)
            {
                // Returns false and a null image when the path has not been cached yet.
                return this.thumbnailCache.TryGetValue(fullName, out thumbNail);
            }
        }

        /// <summary>
        /// 画像ファイルを読み込む。
        /// </summary>
        protected void readImageFiles(string directoryPath)
        {
            // The path is not checked here. When the folder cannot be read, the exception reaches
            // the caller, and every caller shows E_DIR_READ.
            DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);
            // The pattern comes from resources and is matched without regard to case.
            Regex regex = this.getFileRegex();
            this.m_list.Clear();
            // All files are read and sorted first; the regex then picks out the image files.
            this.imageFiles = directoryInfo.GetFiles();
            // The order comes from the radio selection in sortMenu. deserializeFromIktFile and
            // sortMenuItem_Click set that selection before calling here.
            Array.Sort(
                    this.imageFiles,
                    new FileInfoCompare(
                        this.sortMenu.getSelection() == this.nameOrderMenuItem
                        ? ImageSortOrder.FILENAME : ImageSortOrder.LASTMODTIME));

            for (int cnt = 0; cnt < imageFiles.Length; ++cnt)
            {
                //
                // リスト化してフォルダビューを更新する
                //
                if (regex.IsMatch(this.imageFiles[cnt].Name))
                {
                    // Only matching names are kept, in sorted order.
                    this.m_list.AddLast(this.imageFiles[cnt]);
                }
            }
            // Starts at the first file; the list is null-headed when nothing matched.
            this.currentNode = this.m_list.First;
            if (this.m_list.Count != 0)
            {
                // The range is 1..Count and the value starts at 1, matching the first node, so
                // position and count read correctly in the status label.
                this.workingProgressBar.Minimum = 1;
                this.workingProgressBar.Maximum = this.m_list.Count;
                this.workingProgressBar.Value = 1;
            }
            else
            {
                // With no files the range is 0..0, and updateNavigators then disables the controls
                // because currentNode is null.
                this.workingProgressBar.Minimum = 0;
                this.workingProgressBar.Maximum = 0;
                this.workingProgressBar.Value = 0;
            }
            //
            // リストビューを書き換え
            //
            this.setFolderView();
        } // protected void readImageFiles(string directoryPath)

        /// <summary>
        /// 画像ファイル形式チェック用のの正規表現を返す。
        /// </summary>
        protected Regex getFileRegex()
        {
            // A new Regex is built on each call. IgnoreCase makes upper- and lower-case extensions
            // match alike.
            return new Regex(
                SC.Properties.Resources.FILE_EXT_REGEXP,
                RegexOptions.IgnoreCase);
        } // protected Regex getFileRegex()

        /// <summary>
        /// イメージナイフアプリケーションの初期化を行う。
        /// </summary>
        private void ImageKnife_Load(object sender, EventArgs e)
        {
            // Its body is empty, so nothing happens before the buttons are updated.
            initializeForm();
            // Nothing is loaded at start, so this disables every control that needs a file.
            updateNavigators();
        } // private void ImageKnife_Load(object sender, EventArgs e)

        /// <summary>
        /// フォームを初期化する。
        /// </summary>
        protected void initializeForm()
        {
        } // protected void initializeForm()

        /// <summary>
        /// アプリケーションを終了する。
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes the main form; nothing in this handler saves iktFile first.
            this.Close();
        } // private void exitToolStripMenuItem_Click(object sender, EventArgs e)

        /// <summary>
        /// 先頭ページを表示する。
        /// </summary>
        private void firstButton_Click(object sender, EventArgs e)
        {
            // The buttons are updated after the move, because their enabled state depends on the
            // new node's neighbours.
            this.showFirstImage();
            this.updateNavigators();
        } // private void firstButton_Click(object sender, EventArgs e)

        /// <summary>
        /// 最終ページを表示する。
        /// </summary>
        private void lastButton_Click(object sender, EventArgs e)
        {
            // Shows the last file, then the buttons are updated for its position.
            this.showLastImage();
            // ボタンの状態を更新する。
            this.updateNavigators();
        } // private void lastButton_Click(object sender, EventArgs e)

        /// <summary>
        /// 後ページを表示する。
        /// </summary>
        private void previousButton_Click(object sender, EventArgs e)
        {
            // Steps back one file, or beeps at the first one.
            this.showPreviousImage();
            // ボタンの状態を更新する。
            this.updateNavigators();
        } // private void previousButton_Click(object sender, EventArgs e)

        /// <summary>
        /// 前ページを表示する。
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            // Steps forward one file, or beeps at the last one.
            this.showNextImage();
            this.updateNavigators();
        } // private void nextButton_Click(object sender, EventArgs e)

        /// <summary>
        /// 全画面表示指定
        /// </summary>
        private void fullScreenButton_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled Checked before Click is raised, so this reads the
            // new state.
            if (this.fullScreenButton.Checked)
            {
                // Same layout pair as deserializeFromIktFile uses. Rectangles already drawn stay
                // correct because the converters read SizeMode at the moment of each conversion.
                this.pictureBox.Dock = DockStyle.Fill;
                this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
                // Back to pixel-for-pixel display, with the box sized to the image.
                this.pictureBox.Dock = DockStyle.None;
                this.pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            }
            // Saved to iktFile so the layout is restored when the file is reopened.
            this.iktFile.isFillImage = this.fullScreenButton.Checked;
        } // private void fullScreenButton_Click(object sender, EventArgs e)

        /// <summary>
        /// 背景タイル画像表示
        /// </summary>
        private void bgTileButton_Click(object sender, EventArgs e)
        {
            // Checked is already toggled by CheckOnClick when this runs.
            if (this.bgTileButton.Checked)
            {
                // Paints the tile resource on the panel behind the transparent picture box.
                this.splitContainer.Panel2.BackgroundImage = SC.Properties.Resources.tile1;
            }
            else
            {
                // Clears the tile, so the panel shows its plain background color again.
                this.splitContainer.Panel2.BackgroundImage = null;
            }
            // Saved to iktFile along with the other display settings.
            this.iktFile.isBgEnabled = this.bgTileButton.Checked;
        } // private void bgTileButton_Click(object sender, EventArgs e)

        /// <summary>
        /// ショートカットキーで次へ/前へを処理する。
        /// </summary>
        private void ImageKnife_KeyDown(object sender, KeyEventArgs e)
        {
            // Stays false for every key not handled below, so those keys still reach the focused
            // control.
            e.Handled = false;
            // シフトキーかどうかを判定する
            if (e.KeyCode == Keys.ShiftKey)
            {
                // The designer's KeyPreview lets the form see this first. The flag switches the
                // mouse handlers to move mode until MainForm_KeyUp clears it.
                onShiftKey = true;
            }
            // ナビゲーションキー
            if (e.Modifiers == Keys.Shift)
            {
                // ショートカットキー ＋ Shift
                switch (e.KeyCode)
                {
                    // Shift+Left jumps to the first file.
                    case Keys.Left:
                        // 先頭ページを表示する。
                        this.showFirstImage();
                        // ボタンの状態を更新する。
                        this.updateNavigators();
                        // Handled keeps the focused control, such as the folder view, from also
                        // acting on the arrow.
                        e.Handled = true;
                        // Leaves the Shift switch after the jump to the first file.
                        break;
                    // Shift+Up is caught but does nothing, and it is not marked handled.
                    case Keys.Up:
                        // Leaves the Shift switch without doing anything for Up.
                        break;
                    // Shift+Right jumps to the last file.
                    case Keys.Right:
                        // 最終ページを表示する。
                        this.showLastImage();
                        // ボタンの状態を更新する。
                        this.updateNavigators();
                        // Marked handled, like Shift+Left.
                        e.Handled = true;
                        // Leaves the Shift switch after the jump to the last file.
                        break;
                    // Any other key with Shift alone, including Shift+K or Shift+A, does nothing
                    // here.
                    default:
                        // Leaves the Shift switch for any other key.
                        break;
                }
            }
            else
            {
                // ショートカットキー
                switch (e.KeyCode)
                {
                    // Left, K and A all step back one file.
                    case Keys.Left:
                    case Keys.K:
                    case Keys.A:
                        // 後ページを表示する。
                        this.showPreviousImage();
                        // ボタンの状態を更新する。
                        this.updateNavigators();
                        // Handled, so the folder view does not move its own selection as well.
                        e.Handled = true;
                        // Leaves the switch after stepping back.
                        break;
                    // Up is caught but does nothing, and it is not marked handled.
                    case Keys.Up:
                        // Leaves the switch without doing anything for Up.
                        break;
                    // Right, J and D all step forward one file.
                    case Keys.Right:
                    case Keys.J:
                    case Keys.D:
                        // 前ページを表示する。
                        this.showNextImage();
                        // ボタンの状態を更新する。
                        this.updateNavigators();
                        // Marked handled, like the backward keys.
                        e.Handled = true;
                        // Leaves the switch after stepping forward.
                        break;
                    // Any other key without Shift does nothing here.
                    default:
                        // Leaves the switch for any other key.
                        break;
                }
            }
        } // private void ImageKnife_KeyDown(object sender, KeyEventArgs e)

        /// <summary>
        /// KeyUp時の処理
        /// </summary>
        private void MainForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // シフトキーかどうかを判定する
            if (e.KeyCode == Keys.ShiftKey)
            {
                // Leaves move mode, which turns MouseMove and MouseUp back to drawing.
                onShiftKey = false;
                // Restores the cursor from the SizeAll that MouseMove shows over a rectangle.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// ドラッグ開始時
        /// </summary>
        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // With no image shown there is nothing to mark.
            if (this.currentNode == null || pictureBox.Image == null)
            {
                // With no current file or no loaded image there is nothing to mark, so the click
                // is ignored.
                return;
            }
            // Only the left button starts a drag; right-click removal is handled on MouseUp.
            if ((e.Button & MouseButtons.Left) != 0)
            {
                // Clears any highlight outline left from the rectangle list before a new drag
                // begins.
                this.reloadImage();
                // Stored in box coordinates, for both the rubber band and the move offset.
                clickStart = new System.Drawing.Point(e.X, e.Y);

                // 移動対象の座標
                Rectangle pictureRect = Rectangle.Empty;
                // A zero-size virtual rectangle at the click turns the point into image
                // coordinates. Its return value is not used; only the resulting rectangle is
                // checked.
                this.convertBoxRectToImageRect(
                    pictureBox, 
                    this.computeVirtualRectangle(
                        e.X, e.Y, e.X, e.Y), 
                    out pictureRect);

                //
                // 選択中の矩形を取得
                //
                if (pictureRect != Rectangle.Empty)
                {
                    // Finds the innermost stored rectangle under the click.
                    Rectangle rect1 = this.getContainsRectangle(
                            this.currentNode.Value.Name, 
                            new Point(pictureRect.X, pictureRect.Y));
                    if (rect1 != Rectangle.Empty)
                    {
                        // Remembered on any left press over a rectangle, but used only by the
                        // Shift branches of MouseMove and MouseUp. MouseUp always clears it.
                        this.moveRectangle = rect1;
                    }
                }
            }
        } // private void pictureBox_MouseDown(object sender, MouseEventArgs e)

        /// <summary>
        /// ドラッグ中
        /// </summary>
        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Stays false unless the pointer is over a rectangle in move mode; the cursor is reset
            // to Default at the end otherwise.
            Boolean isMoving = false;
            // Nothing to draw over when no image is shown.
            if (this.currentNode == null || pictureBox.Image == null)
            {
                return;
            }

            // A plain left drag draws a dashed rubber band that follows the aspect rate.
            if (!this.onShiftKey
            && (e.Button & MouseButtons.Left) != 0)
            {
                // The band is drawn on the control's screen surface, not into the image, so it
                // never enters the stored picture.
                Graphics g = pictureBox.CreateGraphics();
                // A 1-pixel dashed pen in the fill color.
                Pen pen = new Pen(this.rectangleColor, 1);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                // Repaints the box from its Image first, wiping last move's band before the new
                // one is drawn.
                pictureBox.Refresh();

                // 長方形を描画し直す
                Rectangle rc = this.computeVirtualRectangle(
                        this.clickStart.X,
                        this.clickStart.Y,
                        e.X, e.Y);

                // Drawn in box coordinates, so it stays under the pointer in Zoom mode too.
                g.DrawRectangle(pen, rc);
                // The screen Graphics is released after each frame.
                g.Dispose();
                pen.Dispose();
            }
            //
            // シフトキーを押して移動中かどうか
            //
            else if (this.onShiftKey)
            {
                //
                // 選択対象かどうか
                //
                Rectangle pictureRect = Rectangle.Empty;
                // Receives the dragged rectangle's box-coordinate outline in the move preview
                // below.
                Rectangle moveRect = Rectangle.Empty;
                // Converts the pointer to image coordinates for the hover test.
                this.convertBoxRectToImageRect(
                        pictureBox, 
                        this.computeVirtualRectangle(e.X, e.Y, e.X, e.Y), 
                        out pictureRect);

                // A pointer whose converted position is Empty counts as not over any rectangle.
                if (pictureRect != Rectangle.Empty)
                {
                    // Finds the innermost stored rectangle under the pointer.
                    Rectangle rect = this.getContainsRectangle(
                            this.currentNode.Value.Name, 
                            new Point(pictureRect.X, pictureRect.Y));
                    if (rect != Rectangle.Empty)
                    {
                        // SizeAll signals that a Shift-drag would move this rectangle.
                        this.Cursor = Cursors.SizeAll;
                        // Keeps the SizeAll cursor from being reset at the end of the handler.
                        isMoving = true;
                    }
                }

                //
                // 移動中描画を行う
                //
                if (this.clickStart != Point.Empty 
                && this.moveRectangle != Rectangle.Empty
                && (e.Button & MouseButtons.Left) != 0)
                {
                    // The preview is drawn on the screen surface, like the rubber band.
                    Graphics g = pictureBox.CreateGraphics();
                    Pen pen = new Pen(this.rectangleColor, 1);
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    // Wipes the previous preview outline.
                    pictureBox.Refresh();

                    //
                    // 座標の変換と移動座標の計算
                    //
                    this.convertImageRectToBoxRect(
                            this.pictureBox, 
                            this.moveRectangle,
                            out moveRect);
                    // Shifts by the pointer's travel. Example: press at (50,50), pointer at
                    // (70,40): X -= -20 moves it 20 right, and Y -= 10 moves it 10 up.
                    moveRect.X -= this.clickStart.X - e.X;
                    moveRect.Y-= this.clickStart.Y - e.Y;

                    //
                    // 移動先の矩形を描画
                    //
                    g.DrawRectangle(pen, moveRect);
                    // The screen Graphics is released after each frame.
                    g.Dispose();
                    pen.Dispose();
                }
            }
            // Any case that did not find a rectangle under the pointer in move mode returns to the
            // normal cursor.
            if (! isMoving)
            {
                this.Cursor = Cursors.Default;
            }
        } // private void pictureBox_MouseMove(object sender, MouseEventArgs e)

        /// <summary>
        /// 矩形の縦横比を取得する。
        /// </summary>
        protected double getRectangleRate()
        {
            // The invariant culture makes "1.5" parse as one and a half whatever the system
            // locale. The result is height divided by width, and "0.0" gives 0, meaning no fixed
            // aspect.
            return double.Parse(
                this.rateMenu.getSelection().Tag.ToString(),
                System.Globalization.CultureInfo.InvariantCulture);
        } // protected double getRectangleRate()

        /// <summary>
        /// ドラッグ終了時
        /// </summary>
        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends nothing when no image is shown; clickStart and moveRectangle are then left as
            // they are.
            if (this.currentNode == null || pictureBox.Image == null)
            {
                return;
            }
            // Adding needs a left release without Shift after a press recorded in MouseDown.
            if ( ! this.onShiftKey 
            && (e.Button & MouseButtons.Left) != 0
            && this.clickStart != Point.Empty)
            {
                // 描画矩形を取得
                Rectangle plotRect;
                // Converts the same rectangle the rubber band showed. In Zoom mode the result is
                // clipped to the image, and the method returns false if it lies wholly outside.
                bool isMove = this.convertBoxRectToImageRect(
                    pictureBox,
                    this.computeVirtualRectangle(
                        this.clickStart.X,
                        this.clickStart.Y,
                        e.X, e.Y), 
                    out plotRect);
                // A plain click gives zero width and height, so nothing is added.
                if (isMove
                && plotRect.Width > 0
                && plotRect.Height > 0)
                {
                    // Stored under the current file's short name and listed as a row.
                    this.addSelection(this.currentNode.Value.Name, plotRect);
                    // Only the new rectangle is filled onto the shown image; no reload is needed.
                    this.fillRectangle(plotRect);
                    // Repaints the box, showing the fill and erasing the dashed rubber band.
                    this.pictureBox.Refresh();
                }
            }
            else if ( ! this.onShiftKey 
            && (e.Button & MouseButtons.Right) != 0)
            {
                // Without Shift, a right-button release removes a rectangle.
                Rectangle plotRect;
                // Converts the clicked point to image coordinates; nothing is removed if it lies
                // outside the image.
                if (this.convertBoxRectToImageRect(
                    this.pictureBox, 
                    this.computeVirtualRectangle(e.X, e.Y, e.X, e.Y),
                    out plotRect)
                )
                {
                    // Removes only the innermost rectangle under the pointer, from iktFile and
                    // from the list.
                    this.removeRectangle(
                            this.currentNode.Value.Name, 
                            new Point(plotRect.X, plotRect.Y));
                    // Redraws from the unmarked source so the removed fill disappears.
                    this.reloadImage();
                }
            }
            else if (this.onShiftKey
            && this.moveRectangle != Rectangle.Empty
            && this.clickStart != Point.Empty)
            {
                // 元の矩形位置を描画座標に変換
                Rectangle boxRect = Rectangle.Empty;
                // Receives the moved rectangle converted back to image coordinates.
                Rectangle plotRect;

                // Image → box, shift by the drag distance, then box → image. In Zoom mode the int
                // casts on each conversion can change the size by a pixel.
                this.convertImageRectToBoxRect(
                        this.pictureBox, 
                        this.moveRectangle,
                        out boxRect);
                // Applies the pointer's travel since the press, as the MouseMove preview did.
                boxRect.X-= this.clickStart.X - e.X;
                boxRect.Y -= this.clickStart.Y - e.Y;


                // A move that lands wholly outside the image returns false and leaves the
                // rectangle where it was. A partial overlap is clipped to the image.
                if(this.convertBoxRectToImageRect(
                        pictureBox,
                        boxRect,
                        out plotRect))
                {
                    // The old rectangle is removed and the picture redrawn before the new one is
                    // added, so its fill does not remain.
                    this.removeRectangle(
                            this.currentNode.Value.Name, 
                            this.moveRectangle);
                    this.reloadImage();

                    // The moved rectangle is stored and listed like a newly drawn one.
                    this.addSelection(
                            this.currentNode.Value.Name,
                            plotRect);
                    // Fills the moved rectangle onto the freshly redrawn image.
                    this.fillRectangle(plotRect);
                }
            }
            // Both are reset after every release, so a later move cannot reuse an old press point
            // or rectangle.
            this.clickStart = Point.Empty;
            this.moveRectangle = Rectangle.Empty;
        } // private void pictureBox_MouseUp(object sender, MouseEventArgs e)

        /// <summary>
        /// 仮想矩形を取得する。縦横比セレクタを反映する。
        /// </summary>
        protected Rectangle computeVirtualRectangle(
            int x1, int y1, int x2, int y2)
        {
            // 指定された縦横比を実行する。
            double rate = getRectangleRate();
            // Side lengths of the rectangle being built.
            int dx, dy;
            // Records whether the drag went upward, so the rectangle can be anchored at the start
            // point.
            bool yReverse = false;
            // Records whether the drag went leftward, for the same reason.
            bool xReverse = false;

            // 始点と終点の大きさ関係を逆位置へ振り替えを行う
            if (x2 < x1)
            {
                // Swaps the x values so x1 is the left edge.
                int tmp = x1;
                x1 = x2;
                x2 = tmp;
                // A leftward drag; the start point is now x2.
                xReverse = true;
            }
            // An upward drag swaps the y values the same way.
            if (y2 < y1)
            {
                // Swaps the y values so y1 is the top edge.
                int tmp = y1;
                y1 = y2;
                y2 = tmp;
                // An upward drag; the start point is now y2.
                yReverse = true;
            }

            // Width and height before the aspect rule, always 0 or more.
            dx = x2 - x1;
            // Height before the aspect rule, always 0 or more.
            dy = y2 - y1;
            // A free rate (0), or a drag with a zero-length side, keeps the rectangle as dragged.
            if (rate != 0
            && dx != 0
            && dy != 0)
            {
                // The longer side decides the size. Example: rate 0.75, drag from (10,10) to
                // (110,50): dx = 100 > dy = 40, so dy = 75 and the result is (10,10,100,75).
                if (dx > dy)
                {
                    // The height follows the width; with a rate above 1 it can come out longer
                    // than the width.
                    dy = (int) (dx * rate);
                }
                else
                {
                    // The height decides when it is the longer or equal side; the width becomes
                    // height ÷ rate, truncated.
                    dx = (int) (dy * (1 / rate));
                }
                // A reversed drag keeps the start corner fixed and grows the rectangle away from
                // it, so x1 becomes x2 − dx.
                if (xReverse)
                {
                    // Moves the left edge left by however much the width grew.
                    x1 = x1 - (dx - (x2 - x1));
                    // Recomputes the width from the moved left edge.
                    dx = x2 - x1;
                }
                // Example: dragging from (110,50) to (10,10) with rate 0.75 gives dy = 75; y1 = 10
                // − (75 − 40) = −25, so the rectangle is (10,−25,100,75) and ends at the start
                // point's y = 50.
                if (yReverse)
                {
                    // Moves the top edge up by however much the height grew.
                    y1 = y1 - (dy - (y2 - y1));
                    // Recomputes the height from the moved top edge.
                    dy = y2 - y1;
                }
            }

            // Returns the result in the same coordinates as the inputs, which are box coordinates
            // for every caller.
            return new Rectangle(x1, y1, dx, dy);
        } // protected Rectangle computeVirtualRectangle()

        /// <summary>
        /// 矩形の座標系を(PictureBoxの描画座標系->元画像の座標系)に変換する
        /// </summary>
        /// <param name="pictureBox">対象・描画対象のPictureBox</param>
        /// <param name="boxRect">描画座標に基づくRectnagle</param>
        /// <param name="imageRect">元画像に基づくRectnagle(out)</param>
        /// <returns>true 正常な計算, false 座標が画像の範囲ではない</returns>
        protected Boolean convertBoxRectToImageRect(
            PictureBox pictureBox,
            Rectangle boxRect,
            out Rectangle imageRect)
        {
            // Any SizeMode other than AutoSize or Zoom leaves this Empty and still returns true.
            imageRect = Rectangle.Empty;
            // The mapping depends on the current display mode.
            switch (pictureBox.SizeMode) 
            {
                // In AutoSize mode box and image pixels are the same.
                case PictureBoxSizeMode.AutoSize:
                    // Copied unchanged and not clipped to the image.
                    imageRect = new Rectangle(boxRect.Location, boxRect.Size);
                    // Leaves the switch and returns true.
                    break;
                // In Zoom mode the image is scaled to fit and centered, so an offset and a scale
                // factor are computed.
                case PictureBoxSizeMode.Zoom:
                    // Horizontal offset of the drawn image inside the box.
                    int offsetX;
                    // Vertical offset of the drawn image inside the box.
                    int offsetY;
                    // Height of the drawn image when it is fitted to the box width.
                    int geoHeight;
                    // Width of the drawn image when it is fitted to the box height.
                    int geoWidth;
                    // Scale factor, inverted below to turn box pixels into image pixels.
                    float conv;
                    // Comparing the image's width/height ratio with the box's shows which side
                    // touches the box edge.
                    float imageRate = 
                        (float) pictureBox.Image.Width / pictureBox.Image.Height;
                    // Width-to-height ratio of the box itself.
                    float pictureRate = 
                        (float) pictureBox.Width / pictureBox.Height;
                    // Used below to clip the result to the image.
                    Rectangle imageBounds = new Rectangle(
                        0,
                        0,
                        pictureBox.Image.Width,
                        pictureBox.Image.Height);

                    // A relatively wider image fills the box width, with equal bands above and
                    // below. Example: box 800×600, image 1600×800: conv = 0.5, drawn height 400,
                    // offsetY = 100, inverted conv = 2.
                    if (imageRate > pictureRate)
                    {
                        //
                        // pictureBox より image が横長の時
                        //
                        conv = (float) pictureBox.Width / pictureBox.Image.Width;
                        // Height of the drawn image inside the box.
                        geoHeight = (int) (pictureBox.Image.Height * conv);
                        // A wider image touches both sides of the box, so there is no horizontal
                        // offset.
                        offsetX = 0;
                        // Half of the unused height, the band above the image.
                        offsetY = (pictureBox.Height - geoHeight) / 2;
                        // Inverted to the image pixels per box pixel.
                        conv = 1 / conv;
                    }
                    else if (imageRate < pictureRate)
                    {
                        //
                        // pictureBox より image が縦長の時
                        //
                        conv = (float) pictureBox.Height / pictureBox.Image.Height;
                        // Width of the drawn image inside the box.
                        geoWidth = (int) (pictureBox.Image.Width * conv);
                        // Half of the unused width, the band left of the image.
                        offsetX = (pictureBox.Width - geoWidth) / 2;
                        // A taller image touches top and bottom, so there is no vertical offset.
                        offsetY = 0;
                        // Inverted to the image pixels per box pixel.
                        conv = 1 / conv;
                    }
                    else
                    {
                        //
                        // 同じ場合
                        //
                        offsetX = 0;
                        offsetY = 0;
                        conv = 1.0f;
                    }
                    // Removes the band offset, then scales. In the example, box point (100,150)
                    // becomes ((100−0)×2, (150−100)×2) = (200,100). The int casts truncate.
                    imageRect = new Rectangle(
                            (int) ((boxRect.X - offsetX) * conv),
                            (int) ((boxRect.Y - offsetY) * conv),
                            (int) (boxRect.Width * conv),
                            (int) (boxRect.Height * conv));

                    // 
                    // 座標を矩形に収める
                    // 
                    if (imageRect.X < 0)
                    {
                        // Clips at the left edge. Example: X = −30, Width = 100 becomes X = 0,
                        // Width = 70.
                        imageRect.Width += imageRect.X;
                        // The left edge is moved onto the image's edge.
                        imageRect.X = 0;
                    }
                    // Clips at the top edge the same way.
                    if (imageRect.Y < 0)
                    {
                        // Shrinks the height by the part above the image.
                        imageRect.Height += imageRect.Y;
                        // The top edge is moved onto the image's edge.
                        imageRect.Y = 0;
                    }
                    // Clips a rectangle that runs past the right edge.
                    if (imageRect.X + imageRect.Width > imageBounds.X + imageBounds.Width)
                    {
                        // The width is cut so the rectangle ends at the image's right edge.
                        imageRect.Width = imageBounds.Width - imageRect.X;
                    }
                    // Clips a rectangle that runs past the bottom edge.
                    if (imageRect.Y + imageRect.Height > imageBounds.Y + imageBounds.Height)
                    {
                        // The height is cut so the rectangle ends at the image's bottom edge.
                        imageRect.Height = imageBounds.Height - imageRect.Y;
                    }
                    // A start beyond the image, or a size driven negative by clipping, means the
                    // rectangle lies wholly outside the image.
                    if (imageRect.X > imageBounds.X + imageBounds.Width
                    || imageRect.Y > imageBounds.Y + imageBounds.Height
                    || imageRect.Width < 0
                    || imageRect.Height < 0)
                    {
                        // imageRect keeps its clipped values even when false is returned; callers
                        // test the return value or compare against Empty.
                        return false;
                    }
                    // Leaves the switch and returns true.
                    break;
            }
            // Reached for AutoSize, for other modes, and for a Zoom rectangle that overlaps the
            // image.
            return true;
        } // protected Boolean convertBoxRectToImageRect()

        /// <summary>
        /// 矩形の座標系を(元画像の座標系->PictureBoxの描画座標系)に変換する
        /// </summary>
        /// <param name="pictureBox">対象・描画対象のPictureBox</param>
        /// <param name="imageRect">元画像に基づくRectnagle</param>
        /// <param name="boxRect">描画座標に基づくRectnagle(out)</param>
        protected Boolean convertImageRectToBoxRect(
            PictureBox pictureBox,
            Rectangle imageRect,
            out Rectangle boxRect)
        {
            // Any SizeMode other than AutoSize or Zoom gives Empty.
            boxRect = Rectangle.Empty;
            // The mapping depends on the current display mode.
            switch (pictureBox.SizeMode) 
            {
                // In AutoSize mode image and box pixels are the same.
                case PictureBoxSizeMode.AutoSize:
                    // Copied unchanged.
                    boxRect = new Rectangle(
                            imageRect.Location, 
                            imageRect.Size);
                    // Leaves the switch and returns true.
                    break;
                // In Zoom mode the same offsets and scale as in convertBoxRectToImageRect are
                // computed, then applied the other way.
                case PictureBoxSizeMode.Zoom:
                    // Horizontal offset of the drawn image inside the box.
                    int offsetX;
                    // Vertical offset of the drawn image inside the box.
                    int offsetY;
                    // Height of the drawn image when it is fitted to the box width.
                    int geoHeight;
                    // Width of the drawn image when it is fitted to the box height.
                    int geoWidth;
                    // Scale factor, used inverted below to turn image pixels into box pixels.
                    float conv;
                    // Width-to-height ratio of the shown image.
                    float imageRate = 
                        (float) pictureBox.Image.Width / pictureBox.Image.Height;
                    // Width-to-height ratio of the box itself.
                    float pictureRate = 
                        (float) pictureBox.Width / pictureBox.Height;

                    // A relatively wider image fills the box width, with bands above and below.
                    if (imageRate > pictureRate)
                    {
                        //
                        // pictureBox より image が横長の時
                        //
                        conv = (float) pictureBox.Width / pictureBox.Image.Width;
                        // Height of the drawn image inside the box.
                        geoHeight = (int) (pictureBox.Image.Height * conv);
                        // No horizontal offset for a wider image.
                        offsetX = 0;
                        // Half of the unused height, the band above the image.
                        offsetY = (pictureBox.Height - geoHeight) / 2;
                        // Inverted here and inverted again below, giving box pixels per image
                        // pixel.
                        conv = 1 / conv;
                    }
                    else if (imageRate < pictureRate)
                    {
                        //
                        // pictureBox より image が縦長の時
                        //
                        conv = (float) pictureBox.Height / pictureBox.Image.Height;
                        // Width of the drawn image inside the box.
                        geoWidth = (int) (pictureBox.Image.Width * conv);
                        // Half of the unused width, the band left of the image.
                        offsetX = (pictureBox.Width - geoWidth) / 2;
                        // No vertical offset for a taller image.
                        offsetY = 0;
                        // Inverted here and inverted again below, giving box pixels per image
                        // pixel.
                        conv = 1 / conv;
                    }
                    else
                    {
                        //
                        // 同じ場合
                        //
                        offsetX = 0;
                        offsetY = 0;
                        conv = 1.0f;
                    }

                    // Scales first, then adds the band offset. With the earlier example, image
                    // point (200,100) maps back to (100,150). No clipping is done here.
                    boxRect = new Rectangle(
                            (int) (imageRect.X * (1 / conv) + offsetX),
                            (int) (imageRect.Y * (1 / conv) + offsetY),
                            (int) (imageRect.Width * (1 / conv)),
                            (int) (imageRect.Height * (1 / conv)));
                    // Leaves the switch and returns true.
                    break;
            }
            // Always true; the moved and previewed rectangles it produces are never checked
            // against the box.
            return true;
        } // protected Boolean convertImageRectToBoxRect()

        /// <summary>
        /// 矩形の塗りつぶしを行う。切り抜き処理を行わない。
        /// </summary>
        /// <param name="rect">塗りつぶす矩形座標(画像座標系)</param>
        protected void fillRectangle(Rectangle rect)
        {
            // 矩形を塗りつぶす。
            Graphics gc = Graphics.FromImage(pictureBox.Image);
            // Same 128 alpha as drawSelections, so a newly added rectangle looks like one drawn on
            // reload. It is drawn on the shown Bitmap copy, and the caller repaints.
            SolidBrush sb = new SolidBrush(Color.FromArgb(128, this.rectangleColor));
            // Fills this one rectangle only; the others are already on the image.
            gc.FillRectangle(sb, rect);

            // The Graphics and brush are released after the single fill.
            gc.Dispose();
            sb.Dispose();
        } // protected void fillRectangle(Rectangle rect)

        /// <summary>
        /// 「新規作成」ボタン 
        /// （画像ファイルが格納されているディレクトリを選択する）
        /// </summary>
        private void newDirectoryButton_Click(object sender, EventArgs e)
        {
            // Nothing changes if the folder dialog is cancelled.
            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                //
                // 状態の初期化
                //
                this.iktFile.clear();
                // Cleared so the next Save asks for a file name instead of overwriting the
                // previously opened file.
                this.iktFileName = null;

                //
                // ファイル一覧の選択
                //
                try
                {
                    // The wait cursor covers the directory read and the folder-view rebuild.
                    this.Cursor = Cursors.WaitCursor;
                    // Reads the folder, sorts it by the current sort selection and starts the
                    // thumbnail workers.
                    readImageFiles(this.folderBrowserDialog.SelectedPath);
                }
                catch (Exception)
                {
                    // On failure the handler returns before the folder is recorded in iktFile.
                    this.ShowErrorMessage(SC.Properties.Resources.E_DIR_READ);
                    // The finally block below still restores the cursor on this return.
                    return;
                }
                finally
                {
                    // Runs on both success and failure, so the wait cursor never stays.
                    this.Cursor = Cursors.Default;
                }
                // Recorded only after a successful read, so a saved file refers to a folder that
                // could be listed.
                this.iktFile.directory = this.folderBrowserDialog.SelectedPath;
                // Puts the toolbar's current settings back into the just-cleared iktFile.
                this.serializeToIktFile();

                // 先頭の画像を表示
                this.showFirstImage();
                // ナビゲートボタンの状態を変更する
                this.updateNavigators();
            }
        } // private void newDirectoryButton_Click(object sender, EventArgs e)

        /// <summary>
        /// 「開く」ボタン クリック時の処理
        /// （XMLファイルを選択する）
        /// </summary>
        private void openXMLButton_Click(object sender, EventArgs e)
        {

            // Nothing changes if the open dialog is cancelled.
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // 読み込みデータの初期化
                try
                {
                    // The wait cursor covers loading and applying the file.
                    this.Cursor = Cursors.WaitCursor;
                    // Loads into the same IKTFile instance, which the export dialogs also hold.
                    this.iktFile.load(this.openFileDialog.FileName);
                    // Applies the loaded settings, including the sort order that readImageFiles
                    // below will use.
                    this.deserializeFromIktFile(this.iktFile);
                    // Set only after a successful load, so Save overwrites this file from now on.
                    this.iktFileName = this.openFileDialog.FileName;
                }
                catch (Exception)
                {
                    // A failed load clears iktFile rather than keeping partly loaded data.
                    this.iktFile.clear();
                    // Reports the failure in a modal box.
                    this.ShowErrorMessage(SC.Properties.Resources.E_XML_READ);
                    // The finally block below still restores the cursor on this return.
                    return;
                }
                finally
                {
                    // Runs on both success and failure, so the wait cursor never stays.
                    this.Cursor = Cursors.Default;
                }
                // Removes the previous image's rows; showCurrentImage below rebuilds them for the
                // restored file.
                this.selectionList.Items.Clear();

                // ファイルリストの初期化
                try
                {
                    // Lists the folder stored in the file, sorted by the order just restored.
                    this.readImageFiles(iktFile.directory);
                }
                catch (Exception)
                {
                    // The settings stay loaded even when the folder cannot be read.
                    this.ShowErrorMessage(SC.Properties.Resources.E_DIR_READ);
                    // Returns before the image or the buttons are updated.
                    return;
                }

                // 指定位置の画像を表示
                this.moveImage(this.iktFile.fileName);
                // moveImage only positions the node and the progress bar; this call displays the
                // file.
                this.showCurrentImage();

                // ナビゲートボタンの状態を変更する
                this.updateNavigators();
            }
        } // private void openXMLButton_Click(object sender, EventArgs e)

        /// <summary>
        /// 「保存(上書き)」ボタン 
        /// （XMLファイルを保存する）
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // With no file name yet (new folder, or nothing opened), Save behaves like Save As.
            if (this.iktFileName == null)
            {
                // ファイル名指定が無ければ指定を行う
                this.saveAs();
            }
            else
            {
                try
                {
                    // Writes to the file that was last opened or saved as.
                    this.iktFile.save(this.iktFileName);
                }
                catch (Exception)
                {
                    // A failed write only shows an error; the file name is kept.
                    this.ShowErrorMessage(SC.Properties.Resources.E_XML_WRITE);
                }
            }
        } // private void saveButton_Click(object sender, EventArgs e)

        /// <summary>
        /// 「名前をつけて保存」ボタン 
        /// （XMLファイルを名前をつけて保存する）
        /// </summary>
        private void saveAsButton_Click(object sender, EventArgs e)
        {
            // Always asks for a name, even when one is already known.
            this.saveAs();
        } // private void saveAsButton_Click(object sender, EventArgs e)

        /// <summary>
        /// XMLファイルを名前をつけて保存
        /// </summary>
        protected void saveAs()
        {
            // A cancelled dialog saves nothing and keeps the previous name.
            if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The name is taken before writing, so it stays the Save target even if this
                    // write fails.
                    this.iktFileName = this.saveFileDialog.FileName;
                    // Writes iktFile to the chosen path.
                    this.iktFile.save(this.iktFileName);
                }
                catch (Exception)
                {
                    // A failed write only shows an error.
                    this.ShowErrorMessage(SC.Properties.Resources.E_XML_WRITE);
                }
            }
        } // protected void saveAs()

        /// <summary>
        ///  スクラップ矩形の縦横比メニュー
        /// </summary>
        private void rateMenuItem_Click(object sender, EventArgs e)
        {
            // Makes the clicked item the only checked one in its group.
            this.rateMenu.set((ToolStripMenuItem) sender);
            // Stores the Tag string itself, which deserializeFromIktFile later matches against the
            // items' Tags.
            this.iktFile.whRate = (String) ((ToolStripMenuItem) sender).Tag;
        } // private void rateMenuItem_Click(object sender, EventArgs e)

        /// <summary>
        /// 「表示順序」メニュー
        /// </summary>
        private void sortMenuItem_Click(object sender, EventArgs e)
        {
            // Makes the clicked sort item the only checked one.
            this.sortMenu.set((ToolStripMenuItem) sender);
            // The cast relies on the enum Tags set in the constructor.
            this.iktFile.sortOrder = (ImageSortOrder)((ToolStripMenuItem)sender).Tag;

            if (iktFile != null)
            {
                //
                // ファイル一覧の再選択
                //
                String directory = this.iktFile.directory;
                // The folder path is saved before the re-read and written back afterwards.
                try
                {
                    // The sort controls are enabled only while a file is current, so a folder has
                    // been read before this runs.
                    this.readImageFiles(this.iktFile.directory);
                }
                catch (Exception)
                {
                    // Reports the failure in a modal box.
                    this.ShowErrorMessage(SC.Properties.Resources.E_DIR_READ);
                    // Returns before the path is written back or the display is changed.
                    return;
                }
                // Writes the saved folder path back into iktFile.
                this.iktFile.directory = directory;

                // 先頭の画像を表示
                this.showFirstImage();
                // ナビゲートボタンの状態を変更する
                this.updateNavigators();
            }
        } // private void sortMenuItem_Click(object sender, EventArgs e)

        /// <summary>
        /// 切り抜き枠の色選択
        /// </summary>
        private void colorSelectButton_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current color.
            this.colorDialog.Color = this.rectangleColor;
            // Nothing changes if the dialog is cancelled.
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                // Later fills, highlights, rubber bands and move previews all read this field.
                this.rectangleColor = this.colorDialog.Color;
                // Saved so the color comes back with the file.
                this.iktFile.rectangleColor = this.rectangleColor;
                // Redraws every fill in the new color; it does nothing when no image is shown.
                this.reloadImage();
            }
        } // private void colorSelectButton_Click(object sender, EventArgs e)

        /// <summary>
        /// フォルダビューの子要素の描画をオーナードローする
        /// </summary>
        private void folderView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Tag holds the full path that setFolderView stored.
            ListViewItem item = e.Item;
            Image image;

            // Thumbnail size, used below to center the image in the item's cell.
            int w, h;

            // Runs on the UI thread. A thumbnail not yet cached is made here with the workers'
            // size rule and stored under the same full-path key.
            if (!this.tryGetThumbnail((String) item.Tag, out image))
            {
                // Opened here on the UI thread because no worker has cached this file yet.
                FileStream stream = null;
                Image tmpImage;
                try
                {
                    // Reads the file at the full path held in the item's Tag.
                    stream = System.IO.File.OpenRead((String) item.Tag);
                    tmpImage = Bitmap.FromStream(stream, false, false);
                }
                catch (Exception)
                {
                    // An unreadable file is drawn as a plain item, with no thumbnail.
                    if (stream != null)
                    {
                        stream.Close();
                    }
                    // Lets the ListView draw the item itself, with no thumbnail.
                    e.DrawDefault = true;
                    // Returns without caching anything, so the file is tried again the next time
                    // the item is drawn.
                    return;
                }
                // Same size rule as both workers, so thumbnails from any source have the same
                // dimensions.
                if (tmpImage.Width > tmpImage.Height)
                {
                    //
                    // 横にながいファイル
                    //
                    w = this.folderViewImageList.ImageSize.Width;
                    // Height scaled by the width's factor, truncated to a whole pixel.
                    h = (int)(tmpImage.Height * ((double)w / tmpImage.Width));
                }
                else
                {

                    //
                    // 縦にながいファイル
                    //
                    h = this.folderViewImageList.ImageSize.Width-10;
                    // Width scaled by the height's factor, truncated to a whole pixel.
                    w = (int)(tmpImage.Width * ((double)h / tmpImage.Height));
                }

                // Builds the thumbnail at the computed size; the abort callback always returns
                // false.
                image = tmpImage.GetThumbnailImage(
                        w, h, () => { return false; }, IntPtr.Zero);

                // Shares the workers' lock.
                lock (this.thumbnailCache)
                {
                    // A worker may have cached the file in the meantime; if so its thumbnail is
                    // kept and this one is used only for the current draw.
                    if ( ! this.thumbnailCache.ContainsKey((String) item.Tag))
                    {
                        this.thumbnailCache.Add((String) item.Tag, image);
                    }
                }
                // The full-size image is released once the thumbnail exists.
                tmpImage.Dispose();
                // The stream is closed after the image has been disposed.
                stream.Close();
            }
            else
            {
                // A cached thumbnail keeps the size it was made with.
                w = image.Width;
                h = image.Height;
            }

            // The item's cell is the area the thumbnail is centered in.
            Rectangle bounds = e.Bounds;
            // Centers the thumbnail in the cell. Example: a cell 120 wide and a thumbnail 100 wide
            // give a 10-pixel indent.
            bounds.X = bounds.X + ((e.Bounds.Width - w) / 2);
            bounds.Y = bounds.Y + ((e.Bounds.Height - h) / 2);
            // Shrinks the drawing area to the thumbnail's own size.
            bounds.Width = w;
            bounds.Height = h;

            // サムネールを描画する。
            e.DrawBackground();
            // Draws the cached or newly made thumbnail into the centered bounds.
            e.Graphics.DrawImage(image, bounds);
            // DrawDefault also hands the item to the ListView's default drawing once this handler
            // returns.
            e.DrawDefault = true;
            if (item.Focused)
            {
                // showCurrentImage sets Focused on the current file's item, so this frame marks
                // the file on display.
                e.DrawFocusRectangle();
            }
        } // private void folderView_DrawItem(object sender, DrawListViewItemEventArgs e)

        /// <summary>
        /// ポジ出力トリミング
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            // Modal. The dialog was built once in the constructor with the form's iktFile and is
            // reused on each call.
            this.posiExportDialog.ShowDialog();
        } // private void exportButton_Click(object sender, EventArgs e)

        /// <summary>
        /// ネガ出力トリミング
        /// </summary>
        private void negButton_Click(object sender, EventArgs e)
        {
            // Modal, built and shared in the same way as the positive export dialog.
            this.negExportDialog.ShowDialog();
        } // private void negButton_Click(object sender, EventArgs e)

        /// <summary>
        /// ファイルリストの選択
        /// </summary>
        private void folderView_ItemSelectionChanged(
            object sender, 
            ListViewItemSelectionChangedEventArgs e)
        {
            // Events raised while a file is being shown from here, for example by the focus change
            // in showCurrentImage, are ignored.
            if ( ! this.doSelectChange)
            {
                // Returns at once while the guard flag is down.
                return;
            }

            //
            // 処理の重複を防ぐ
            //
            this.doSelectChange = false;

            //
            // 選択ファイル
            //
            moveImage(e.Item.Text);
            // The handler does not read e.IsSelected, so a deselection also moves to its own item.
            // The file shown is the one from the last event raised.
            showCurrentImage();
            // The buttons follow the new position in the list.
            updateNavigators();

            // Raised again only after the whole update, so nested events stay ignored until then.
            this.doSelectChange = true;
        } // private void folderView_ItemSelectionChanged

        /// <summary>
        /// スクラップ矩形リストのクリック
        /// </summary>
        private void selectionList_MouseClick(
            object sender, 
            MouseEventArgs e)
        {
            // Stays empty for a right click; filled for a left click.
            List<Rectangle> rects = new List<Rectangle>();
            // A right click opens the Remove menu at the pointer.
            if ((e.Button & MouseButtons.Right) != 0)
            {
                //
                // コンテキストメニューを表示
                //
                Point plotPoint = selectionList.PointToScreen(
                    new Point(e.X, e.Y));
                // The click point is converted from list coordinates to screen coordinates, as
                // Show expects.
                this.selectionListContextMenu.Show(plotPoint);
            }
            else if ((e.Button & MouseButtons.Left) != 0)
            {
                // 
                // スクラップ矩形リストの強調表示を行う
                // 
                ListView.SelectedListViewItemCollection items = this.selectionList.SelectedItems;
                // A left click outlines every selected row's rectangle on the image.
                foreach (ListViewItem item in items)
                {
                    // Tag holds the Rectangle that addSelection or setSelectionList stored.
                    Rectangle rect = (Rectangle)item.Tag;
                    rects.Add(rect);
                }
                // Redraws the plain fills, then outlines the collected rectangles.
                this.highlightRectangle(rects);
            }
        } // private void selectionList_MouseClick(object sender, MouseEventArgs e)

        /// <summary>
        /// スクラップ矩形リストの選択
        /// </summary>
        private void selectionList_ItemSelectionChanged(
            object sender, 
            ListViewItemSelectionChangedEventArgs e)
        { 
            // 
            // スクラップ矩形リストの強調表示を行う
            // 
            List<Rectangle> rects = new List<Rectangle>();
            // Reads every row selected now, not only the one in the event, so several rows are
            // outlined together.
            ListView.SelectedListViewItemCollection items = selectionList.SelectedItems;
            foreach (ListViewItem item in items)
            {
                // The Rectangle is read straight from each row's Tag.
                Rectangle rect = (Rectangle)item.Tag;
                rects.Add(rect);
            }

            // With nothing selected the list is empty, and the call only redraws the plain fills,
            // removing old outlines.
            this.highlightRectangle(rects);
        } // private void selectionList_ItemSelectionChanged

        /// <summary>
        /// コンテキストメニュー
        /// </summary>
        private void removeContextMenuItem_Click(object sender, EventArgs e)
        {
            // スクラップ矩形リストの選択部を削除する
            ListView.SelectedListViewItemCollection items = this.selectionList.SelectedItems;
            // Each selected row's rectangle is removed from iktFile and its row from the list.
            foreach (ListViewItem item in items)
            {
                Rectangle rect = (Rectangle)item.Tag;
                // The rectangle is looked up under the file currently on display.
                this.removeRectangle(
                        this.currentNode.Value.Name,
                        rect);
            }
            // The picture is redrawn once, after all removals.
            this.reloadImage();
        } // private void removeContextMenuItem_Click(object sender, EventArgs e)

        /// <summary>
        /// keyプレス
        /// </summary>
        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With KeyPreview on, marking every typed character handled here keeps it from
            // reaching the focused control.
            e.Handled = true;
        } // private void MainForm_KeyPress(object sender, KeyPressEventArgs e)

        /// <summary>
        /// バージョン情報
        /// </summary>
        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            // Modal. The dialog is created once with the form and reused.
            this.aboutDialog.ShowDialog();
        } // private void aboutMenuItem_Click(object sender, EventArgs e)

        /// <summary>
        /// オンラインヘルプ
        /// </summary>
        private void myHelpMenuItem_Click(object sender, EventArgs e)
        {
            // Process.Start receives the resource string and lets the shell open it.
            Process.Start(SC.Properties.Resources.ONLINE_HELP_URL);
        } // private void myHelpMenuItem_Click(object sender, EventArgs e)
    } // public class MainForm : Form
} // namespace SC
