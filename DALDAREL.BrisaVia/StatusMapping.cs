/*
 * Keeps an ordered list of enum statuses and draws each as a colored square on panelMap, filling
 * rows left to right and wrapping after as many squares as fit in the panel's width. Each square's
 * color comes from MappingInfomation.StatusColor for its status. The indexer setter, Insert, Add,
 * Remove and Clear methods update the list first and then repaint at once through
 * panelMap.CreateGraphics; the insert and remove methods repaint from the changed index to the end
 * because later items shift. Removal and clearing also paint the area past the last square in the
 * background color so leftover squares vanish. The panel's Paint event and a change in
 * MappingInfomation repaint the squares as well.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DALDAREL.BrisaVia
{
    public partial class StatusMapping : UserControl
    {
        /// <summary>
        /// Statuses in drawing order; an entry's index is its square's position in the grid,
        /// counted row by row.
        /// </summary>
        private List<Enum> statusList = new List<Enum>();

        /// <summary>
        /// Initialize subscribes to the instance created here at construction, so only this
        /// instance's InfomationChanged triggers a redraw; assigning another object to this field
        /// does not attach the handler to it.
        /// </summary>
        public MappingInfomation MappingInfomation = new MappingInfomation();

        private Size segmentSize = new Size(10, 10);

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public StatusMapping()
        {
            //InitializeComponent();メソッドでは、コンポーネントプロパティが代入されるため、InitializeComponentが呼ばれた後でないと初期化できない処理を書いてはいけません。
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        /// <remarks>
        /// <list type="bullet">
        /// <item>MappingInfomationのイベントのハンドラを追加します。</item>
        /// </list>
        /// </remarks>
        private void Initialize()
        {
            this.MappingInfomation.InfomationChanged += new EventHandler(MappingInfomation_InfomationChanged);
        }

        /// <summary>
        /// MappingInfomationのインフォメーションが変更された時に呼ばれます。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントの引数</param>
        private void MappingInfomation_InfomationChanged(object sender, EventArgs e)
        {
            // Repaints every square with one Graphics, since a changed color mapping can alter any
            // of them; unlike drawSegmentRange it does not limit itself to the visible rows.
            Graphics graphics = panelMap.CreateGraphics();
            //色々書き換える可能性があるのでGraphics使い回し。
            for (int i = 0; i < statusList.Count; i++)
            {
                drawSegment(graphics, i);
            }
            graphics.Dispose();
        }

        /// <summary>
        /// ひとつの四角形の大きさを取得,設定します。
        /// </summary>
        public Size SegmentSize
        {
            set
            {
                // Only the width is checked: it must be positive and no wider than panelMap, so at
                // least one square fits per row and the per-row count used as a divisor is not
                // zero. Assigning a new size does not repaint by itself.
                if (value.Width <= 0 || value.Width > panelMap.Width)
                {
                    throw new ArgumentOutOfRangeException("value", "正の数でStatusMappignのWidth以下で指定してください");
                }
                segmentSize = value;
            }
            get
            {
                return segmentSize;
            }
        }

        /// <summary>
        /// 配列の添え字演算子を実装します。
        /// </summary>
        /// <param name="index">位置</param>
        /// <returns>指定された位置の値</returns>
        public Enum this[int index]
        {
            get
            {
                try
                {
                    return statusList[index];
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            set
            {
                // Replacing is allowed only inside the current list, so the list grows only
                // through Insert or Add; after the swap just that one square is repainted.
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException("index", "indexが0未満です");
                }
                if (index >= statusList.Count)
                {
                    throw new ArgumentOutOfRangeException("index", "indexが大きすぎます");
                }
                statusList[index] = value;
                drawSegment(index);
            }
        }

        /// <summary>
        /// 指定されたステータスの位置のなかでもっとも小さいものを検索します。
        /// </summary>
        /// <param name="status">検索するステータス</param>
        /// <returns>status が先頭から数えて最初に見つかった位置</returns>
        public int FindIndex(Enum status)
        {
            for (int i = 0; i < statusList.Count; i++)
            {
                // Enum.Equals matches only when both the enum type and the value agree, so a value
                // of another enum type with the same number is not found. A null status throws
                // here.
                if (status.Equals(statusList[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 指定されたステータスの位置をCountで指定した数取得します。
        /// </summary>
        /// <param name="status">検索するステータス</param>
        /// <param name="count">位置数</param>
        /// <returns>statusと一致する位置を格納したリスト</returns>
        public List<int> FindIndexAll(Enum status, int count)
        {
            // count caps how many positions are returned: for statuses A, B, A, A and count 2 the
            // result is [0, 2] and the scan stops there. Fewer come back when there are not enough
            // matches.
            if (count <= 0)
            {
                throw new ArgumentOutOfRangeException("count", "countには正の数を指定してください");
            }
            List<int> positionList = new List<int>(count);
            for (int i = 0; i < statusList.Count; i++)
            {
                if (statusList[i].Equals(status))
                {
                    positionList.Add(i);
                    if (positionList.Count == count)
                        return positionList;
                }
            }
            return positionList;
        }

        /// <summary>
        /// 指定されたステータスの位置を取得します。
        /// </summary>
        /// <param name="status">取得するステータス</param>
        /// <returns>statusと一致する位置を格納したリスト</returns>
        public List<int> FindIndexAll(Enum status)
        {
            // Scans the whole list and returns every matching position, or an empty list when none
            // match.
            List<int> positionList = new List<int>();
            for (int i = 0; i < statusList.Count; i++)
            {
                if (statusList[i].Equals(status))
                {
                    positionList.Add(i);
                }
            }
            return positionList;
        }
        
        /// <summary>
        /// statusListの登録されている数を取得します。
        /// </summary>
        public int Count
        {
            get
            {
                return statusList.Count; 
            }
        }

        #region Insert

        public void InsertRange(int index, IEnumerable<Enum> colleciton)
        {
            // This overload checks nothing itself, so List.InsertRange rejects a bad index before
            // anything is drawn. Every item from index on is repainted because inserting shifts
            // it: with 10 items after inserting at 3, squares 3 through 9 are redrawn.
            statusList.InsertRange(index, colleciton);
            drawSegmentRange(index, statusList.Count - index);
        }

        /// <summary>
        /// 指定した配列からArrayListの指定したインデックス位置に、要素の範囲をコピーします。
        /// </summary>
        /// <param name="index">
        /// インデックスから要素を挿入します。
        /// </param>
        /// <param name="enumArray">挿入する要素の配列。</param>
        /// <param name="offset"> 挿入する配列要素の先頭位置。</param>
        /// <param name="count">挿入する要素の数。</param>
        public void InsertRange(int index, Enum[] enumArray,int offset ,int count)
        {
            if (index > statusList.Count)
            {
                throw new ArgumentOutOfRangeException("index", "indexが大きすぎます");
            }
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index", "indexが0未満です");
            }
            // offset may equal the array length; count is then cut to zero and nothing is
            // inserted.
            if (offset > enumArray.Length)
            {
                throw new ArgumentOutOfRangeException("offset", "offsetが配列の範囲外を指定しています");
            }
            if (offset < 0)
            {
                throw new ArgumentOutOfRangeException("offset", "offsetが0未満です");
            }
            // A count running past the array end is shortened to what remains: length 5, offset 3,
            // count 4 gives count 2.
            if (offset + count > enumArray.Length)
            {
                count = enumArray.Length - offset;
            }

            // The slice is copied into its own array because List.InsertRange takes a whole
            // collection.
            Enum[] enumArrayCopy = new Enum[count];

            Array.Copy(enumArray, offset, enumArrayCopy, 0, count);

            statusList.InsertRange(index,enumArrayCopy);
            drawSegmentRange(index, statusList.Count - index);
        }

        public void InsertRange(int index, Enum[] enumArray)
        {
            try
            {
                // Inserts the whole array; a null array fails on enumArray.Length before the
                // checked overload is reached.
                InsertRange(index, enumArray, 0, enumArray.Length);
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// 指定したインデックス位置に、要素を挿入します。
        /// </summary>
        /// <param name="index">要素を挿入するインデックス。</param>
        /// <param name="status">挿入するオブジェクト。</param>
        public void Insert(int index, Enum status)
        {
            // Wraps the single status in a one-element array so it takes the same checked insert
            // path.
            Enum[] enumArray = {status};
            try
            {
                InsertRange(index, enumArray);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        
        #region Add
        /// <summary>
        /// 指定した配列の要素を ArrayList の末尾に追加します。
        /// </summary>
        /// <param name="enumArray">
        /// ArrayList の末尾に追加する要素。要素は null 値にできますが、配列自体を null 値にすることはできません。
        /// </param>
        /// <param name="offset">コピー先のインデックス</param>
        /// <param name="count">コピーするインデックス数</param>
        public void AddRange(Enum[] enumArray ,int offset , int count)
        {
            try
            {
                // Appending is inserting at index Count, which the range checks allow, so the same
                // validation and repaint apply.
                InsertRange(statusList.Count, enumArray, offset, count);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 指定した配列の要素を ArrayList の末尾に追加します。
        /// </summary>
        /// <param name="enumArray">
        /// ArrayList の末尾に追加する要素。要素は null 値にできますが、配列自体を null 値にすることはできません。
        /// </param>
        public void AddRange(Enum[] enumArray)
        {
            try
            {
                AddRange(enumArray, 0, enumArray.Length);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// ステータスを ArrayList の末尾に追加します。
        /// </summary>
        /// <param name="status">
        /// ArrayList の末に追加されるステータス。
        /// </param>
        public void Add(Enum status)
        {
            Enum[] statusArray = {status};
            try
            {
                AddRange(statusArray);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Remove

        /// <summary>
        /// ArrayList から、指定した要素が格納される範囲を削除します。
        /// </summary>
        /// <param name="index">
        /// ArrayList から削除範囲の開始インデックス。
        /// </param>
        /// <param name="count">
        /// 削除する要素の数。
        /// </param>
        public void RemoveRange(int index, int count)
        {
            try
            {
                // Squares from index on are repainted because the remaining items shift into the
                // gap, then clearBackGround blanks squares that no longer have an item. With 17
                // items, RemoveRange(5, 2) leaves 15: squares 5 to 14 are redrawn and the old
                // squares 15 and 16 are erased.
                statusList.RemoveRange(index, count);
                drawSegmentRange(index, statusList.Count - index);
                clearBackGround();
            }
            catch (Exception e)
            {
                throw e;
            }
            
        }

        /// <summary>
        /// ArrayList 内の指定したインデックスの位置から要素を削除します。
        /// </summary>
        /// <param name="index">削除する位置。</param>
        public void RemoveAt(int index)
        {
            try
            {
                statusList.RemoveAt(index);
                drawSegmentRange(index, statusList.Count - index);
                clearBackGround();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// ステータスリストをクリアします。
        /// </summary>
        public void Clear()
        {
            try
            {
                // With the list empty, clearBackGround keeps no squares and paints the whole clip
                // area in the background color.
                statusList.Clear();
                clearBackGround();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region プライベートメソッド
        
        /// <summary>
        /// Repaints through drawSegmentRange, which draws only the rows inside the visible window.
        /// </summary>
        private void panelMap_Paint(object sender, PaintEventArgs e)
        {
            //パネルの再描画
            //全ての画素を描画。
            drawSegmentRange(0, Count);
        }

        /// <summary>
        /// Squares per row: panelMap.Width divided by the square width, rounded down; a 150-pixel
        /// panel with 10-pixel squares holds 15.
        /// </summary>
        private int rowBlockLength
        {
            get
            {
                return panelMap.Width / SegmentSize.Width;
            }
        }
        
        /// <summary>
        /// インデックスのセグメントがなんの色なのか取得
        /// 消去する場合はdrawEraseSegmentを使用
        /// </summary>
        /// <param name="index">描く位置</param>
        /// <returns>指定したステータスの色</returns>
        private Color getSegmentColor(int index)
        {
            // An index outside the list throws from the List indexer.
            return MappingInfomation.StatusColor(statusList[index]);
        }

        #region drawSegment

        private void drawSegmentRange(int startIndex , int count)
        {
            try
            {

                Graphics graphics = panelMap.CreateGraphics();
                //スクロールの位置を正にする
                Point scrollPosition = panelMap.AutoScrollPosition;
                scrollPosition.X *= -1;
                scrollPosition.Y *= -1;
                
                int row = rowBlockLength;//一行にいくつのセグメントが配置されるのか

                // The window starts at the first square of the top visible row and spans the rows
                // that fit in the control's client height plus two more. With 15 per row, 10-pixel
                // squares, a scroll of 30 and a client height of 150, start is 3 * 15 = 45 and end
                // is 45 + 17 * 15 = 300.
                int startDrawSegmentIndex = scrollPosition.Y / segmentSize.Height * row;
                int endDrawSegmentIndex = startDrawSegmentIndex + (ClientSize.Height / segmentSize.Height + 2) * row;

                // The window is clipped to the requested range, so only squares both visible and
                // in [startIndex, startIndex + count) are drawn; without overlap the loop does not
                // run.
                if (startDrawSegmentIndex < startIndex)
                {
                    startDrawSegmentIndex = startIndex;
                }
                if (endDrawSegmentIndex > startIndex + count)
                {
                    endDrawSegmentIndex = startIndex + count;
                }

                for (int i = startDrawSegmentIndex; i < endDrawSegmentIndex; i++)
                {
                    drawSegment(graphics,i);
                }
                graphics.Dispose();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 指定した位置から後ろのセグメントを描画する
        /// </summary>
        /// <param name="startIndex">描画を始める位置</param>
        private void drawEraseSegment(int startIndex)
        {
            try
            {
                // With a count of 100000 the loop runs to the end of the visible window, which can
                // pass the last item; drawSegment then throws ArgumentOutOfRangeException, caught
                // here with its message written to the console, so drawing ends at the list's end.
                drawSegmentRange(startIndex, 100000);
            }
            catch (ArgumentOutOfRangeException e)
            {
                Console.WriteLine(e.Message);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// セグメントを消去します
        /// </summary>
        /// <param name="graphics">Graphicsオブジェクト</param>
        private void drawEraseSegment(Graphics graphics, int index)
        {
            // Erasing is painting the square in the panel's own background color.
            Color color = this.panelMap.BackColor;
            try
            {
                drawSegment(graphics, index, color);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        private void clearBackGround()
        {
            Graphics graphics = panelMap.CreateGraphics();
            Color backColor = panelMap.BackColor;

            // Squares in use are rowCount full rows plus lastRowSegmentCount on the next row. With
            // 17 items, 15 per row and 10-pixel squares, that is one full row and 2 squares: the
            // top 10-pixel strip and a 20 by 10 block below it.
            int rowCount = statusList.Count / rowBlockLength;//描画された行数
            int lastRowSegmentCount = statusList.Count % rowBlockLength;//採用された行のセグメントの数

            Region clearRegion = new Region();
            clearRegion.MakeEmpty();
            //行が埋まっているセグメントの領域
            clearRegion.Union(new Rectangle(0, 0, panelMap.Width, segmentSize.Height * rowCount));
            //一番したで埋まっていない領域
            clearRegion.Union(new Rectangle(0, segmentSize.Height * rowCount, lastRowSegmentCount * segmentSize.Width, segmentSize.Height));
            // For a clip that covers the squares in use, Xor leaves the clip minus those squares,
            // so Clear paints only the area past the last item.
            Region region = graphics.Clip ;
            region.Xor(clearRegion);
            graphics.Clip = region;
            graphics.Clear(backColor);
            region.Dispose();
            clearRegion.Dispose();
            graphics.Dispose();
        }

        private void drawSegment(Graphics graphics, int index, Color color)
        {
            // Indices at or past Count are rejected; drawEraseSegment(int) relies on this
            // exception to stop at the list's end.
            if (index >= statusList.Count)
            {
                throw new ArgumentOutOfRangeException("index", "範囲外が指定しています");
            }
            //位置
            int row = panelMap.Width / SegmentSize.Width;
            // Column is the index modulo the per-row count and row is the quotient: with 15 per
            // row and 10-pixel squares, index 17 is column 2, row 1, at (20, 10) before the scroll
            // offset.
            Point position = new Point(index % row, index / row);
            // Drawn where the panel's scroll offset puts the segment, as drawSegmentRange counts it.
            Rectangle rectangle = new Rectangle(
                position.X * segmentSize.Width + panelMap.AutoScrollPosition.X,
                position.Y * segmentSize.Height + panelMap.AutoScrollPosition.Y,
                segmentSize.Width,
                segmentSize.Height);
            
            Brush brush = new SolidBrush(color);

            //塗る
            graphics.FillRectangle(brush, rectangle);
            brush.Dispose();
        }

        /// <summary>
        /// StatusListの添え字を描画する
        /// </summary>
        /// <param name="index">位置</param>
        private void drawSegment(Graphics graphics, int index)
        {
            if (index >= statusList.Count)
            {
                throw new ArgumentOutOfRangeException("index", "範囲外が指定しています");
            }
            // The square's color comes from its status through getSegmentColor.
            drawSegment(graphics, index, getSegmentColor(index));
        }

        /// <summary>
        /// StatusListの添え字を描画する
        /// </summary>
        /// <param name="index">位置</param>
        /// <param name="color">色</param>
        private void drawSegment(int index, Color color)
        {
            // This overload and drawSegment(int) create and dispose their own Graphics for a
            // single square, for callers that hold none.
            Graphics graphics = panelMap.CreateGraphics();
            try
            {
                drawSegment(graphics, index, color);
            }
            catch (Exception e)
            {
                throw e;
            }
            graphics.Dispose();
        }

        /// <summary>
        /// StatusListの添え字を描画する
        /// </summary>
        /// <param name="index">位置</param>
        private void drawSegment(int index)
        {
            Graphics graphics = panelMap.CreateGraphics();
            try
            {
                drawSegment(graphics, index);
            }
            catch (Exception e)
            {
                throw e;
            }
            graphics.Dispose();
        }
        #endregion
        #endregion
    }
}
