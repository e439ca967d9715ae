/*
 * Shows a byte list as three side-by-side columns (addresses, hex pairs, characters), all painted
 * by hand onto child panels with CreateGraphics rather than through child controls. The bytes live
 * in dataList, and highlightList holds one flag for each byte at the same index. Selection is an
 * anchor plus a signed length. Changing either one raises an event that the control handles
 * itself, redrawing the blinking bar cursor or repainting only the part of the selection that
 * changed. Scrolling runs through WndProc and AutoScrollPosition. The number of rows moved is
 * stored per column, and the next Paint of that column uses it once and resets it to zero.
 * Initialize must run after InitializeComponent, because it measures glyphs and sizes the panels
 * it creates.
 */
using System;
using System.Windows.Forms;

using System.Collections.Generic;
using System.Reflection;

using System.Drawing;

namespace DALDAREL.BrisaVia {
  /// <summary>
  /// バイナリデータ編集コントロール
  /// </summary>
  public class BinaryEditBox : System.Windows.Forms.UserControl {
    #region フィールド群
    /// <summary>
    /// Every drawing routine indexes dataList and highlightList with the same address, so every
    /// insertion or replacement has to change both lists by the same count at the same position.
    /// </summary>
    private List<byte> dataList = new List<byte>(256);
    /// <summary>
    /// A true flag marks a byte added through Insert or InsertRange. Assigning Data resets every
    /// flag to false.
    /// </summary>
    private List<bool> highlightList = new List<bool>(256);
    private Color highlightColor = Color.Blue;
    private Color textCursorColor = Color.Black;
    /// <summary>
    /// Chooses which column, hex or character, shows the cursor and the selection.
    /// </summary>
    private bool inputtingHex = true;
    /// <summary>
    /// True while the cursor bar is painted. eraseTextCursor does nothing when this is false, and
    /// the blink timer uses it to alternate between drawing and erasing.
    /// </summary>
    private bool isCursorShow = true;
    /// <summary>
    /// The region last painted as selected in the hex panel. The parameterless drawSelectionRange
    /// compares the new selection with it to repaint only the difference, and empties it when the
    /// selection is cleared.
    /// </summary>
    private Region previousRegionHex = new Region();
    private Region previousRegionAscii = new Region();
    /// <summary>
    /// The AutoScrollPosition that scroll() reached, with its sign flipped to positive, because the
    /// property reports offsets as negative numbers. scroll() counts the rows it moved from it.
    /// </summary>
    private Point previousScrollPosition = new Point(0, 0);
    /// <summary>
    /// The signed selection length at the last incremental selection repaint.
    /// </summary>
    private int previousSelectionLength = 0;
    /// <summary>
    /// The rectangle the cursor bar last filled in the hex panel, which eraseTextCursor clears and
    /// redraws. The starting height of 18 matches rowHeight for a font 16 pixels high.
    /// </summary>
    private Rectangle previousTextCursorAreaOfHex
                   = new Rectangle(0, 0, 2, 18);
    private Rectangle previousTextCursorAreaOfAscii
                   = new Rectangle(0, 0, 2, 18);
    #endregion

    #region プロパティ
    /// <summary>
    /// The address shown on the top row. The setter keeps it on a 16-byte boundary.
    /// </summary>
    private int startAddress = 0;
    /// <summary>
    /// 最上行の先頭アドレスを取得/設定します。
    /// </summary>
    public int StartAddress {
      get { return this.startAddress; }
      set {
        if (value > this.dataList.Count) {
          value = this.dataList.Count;
        }
        // First the value is capped at the data length, then integer division rounds it down to a
        // row start. With 20 bytes, setting 100 becomes 20 and then 16, and setting 37 on larger
        // data gives 32.
        this.startAddress = (value / 16) * 16;
      }
    }
    /// <summary>
    /// When false, the cursor rectangle moves two blocks to the right, onto the second hex digit of
    /// the byte.
    /// </summary>
    private bool isInputtingMsb = true;
    /// <summary>
    /// When false, both drawing brushes use the normal colour, so highlighted bytes look the same
    /// as the others.
    /// </summary>
    private bool highlightEnable = false;
    public bool HighlightEnable {
      get { return this.highlightEnable; }
      set { this.highlightEnable = value; }
    }
    /// <summary>
    /// A stored 0 means no limit. The getter turns it into int.MaxValue, and the setter turns
    /// negative input into 0.
    /// </summary>
    private int maxLength = 0;
    /// <summary>
    /// バイナリ長さの上限を取得/設定します。
    /// 注:長さを減らしても、現在保持している全体の長さが短くなる訳ではありません。
    /// </summary>
    public int MaxLength {
      get {
        if (this.maxLength == 0) {
          return int.MaxValue;
        } else {
          return this.maxLength;
        }
      }
      set {
        if (value < 0) {
          value = 0;
        }
        this.maxLength = value;
      }
    }
    /// <summary>
    /// 編集するバイナリデータを取得/設定します。
    /// </summary>
    public byte[] Data {
      get {
        // ToArray returns a new array, so changing the result does not change the control's bytes.
        return this.dataList.ToArray();
      }
      set {
        // Replaces all the bytes and rebuilds highlightList with one false flag per byte, so the
        // two lists keep the same length. A null value throws inside AddRange.
        this.dataList.Clear();
        this.dataList.AddRange(value);
        this.highlightList.Clear();
        for (int i = 0; i < value.Length; i++) {
          this.highlightList.Add(false);
        }
        this.rePaint();
      }
    }
    /// <summary>
    /// The anchor where a drag began. With a negative selectionLength the selection runs to the
    /// left of it.
    /// </summary>
    private int selectionStart = 0;
    /// <summary>
    /// 選択を開始する位置を取得/設定します。
    /// 負の値の場合は、Math.Abs(SelectionLength)を足してください。
    /// </summary>
    public int SelectionStart {
      get {
        // Returns the lower end of the selection. For example, anchor 10 with length -4 returns 6,
        // and anchor 10 with length 4 returns 10.
        if (this.selectionLength > 0) {
          return this.selectionStart;
        } else {
          return this.selectionStart + this.selectionLength;
        }
      }
      set {
        int oldValue = this.selectionStart;
        // The anchor is clamped to the range from StartAddress to dataList.Count. The value Count
        // itself is allowed, so the cursor can sit after the last byte.
        if (value < this.StartAddress) {
          value = this.StartAddress;
        }
        if (value > this.dataList.Count) {
          value = this.dataList.Count;
        }

        this.selectionStart = value;
        // No byte follows the end of the data, so any selection is dropped there.
        if (value == this.dataList.Count) {
          this.SelectionLength = 0;
        }

        // The event fires only when the stored anchor actually changes. Its arguments carry the
        // normalised start and the absolute length.
        if (oldValue != this.selectionStart) {
          SelectionChangedEventArgs args = new SelectionChangedEventArgs();
          args.SelectionStartAddress = this.SelectionStart;
          args.InputtingHex = this.InputtingHex;
          args.SelectionLength = this.SelectionLength;
          OnSelectionStartChanged(args);
        }
      }
    }
    /// <summary>
    /// 選択位置または選択長さが変更されたとき、古いテキストカーソル亜の表示を
    /// 消去し、新しいテキストカーソルを表示する。
    /// </summary>
    private void BinaryEditBox_SelectionStartChanged(
      object sender, SelectionChangedEventArgs e){
      // The old cursor is erased before the new one is drawn at SelectionStart. Restarting the
      // timer begins a full 500 ms visible phase, so the bar does not vanish right after it moves.
      this.eraseTextCursor();
      this.drawTextCursor();
      this.timerCursorBlink.Stop();
      this.timerCursorBlink.Start();
    }
    /// <summary>
    /// Signed length counted from selectionStart: positive extends right, negative extends left.
    /// </summary>
    private int selectionLength = 0;
    /// <summary>
    /// 選択の長さを取得/設定します。
    /// マイナスの場合は、選択が逆向きにおこなわれます。
    /// </summary>
    public int SelectionLength {
      // The getter hides the sign. Only code inside the class can read the direction from the
      // field.
      get { return Math.Abs(this.selectionLength); }
      set {
        int oldValue = this.selectionLength;
        // Keeps the selection from reaching below address 0. With anchor 5, a value of -8 becomes
        // -5.
        if (this.selectionStart + value < 0) {
          value = -this.selectionStart;
        }
        // Keeps the selection inside the data. With anchor 10 and 20 bytes, a value of 15 becomes
        // 10.
        if ((value + this.selectionStart) > this.dataList.Count) {
          value = this.dataList.Count - this.selectionStart;
        }

        this.selectionLength = value;

        // Compares signed values, so reversing direction with the same magnitude still raises the
        // event.
        if (oldValue != value) {
          SelectionChangedEventArgs args = new SelectionChangedEventArgs();
          args.SelectionStartAddress = this.SelectionStart;
          args.SelectionLength = this.SelectionLength;
          args.InputtingHex = this.InputtingHex;
          OnSelectionLengthChanged(args);
        }
      }
    }
    /// <summary>
    /// 選択位置または選択長さが変更されたとき、反転している範囲を切り替える
    /// </summary>
    private void BinaryEditBox_SelectionLengthChanged(
      object sender, SelectionChangedEventArgs e){
      // Hides the cursor while a selection is shown, then repaints only the part of the selection
      // that changed.
      this.eraseTextCursor();
      this.drawSelectionRange();
    }
    /// <summary>
    /// 16進数で入力中かどうかを取得/設定します。
    /// falseの場合、文字列が入力中だと判断します。
    /// </summary>
    public bool InputtingHex {
      get { return this.inputtingHex; }
      set {
        bool oldValue = this.inputtingHex;
        this.inputtingHex = value;
        // A column switch is reported through SelectionStartChanged, so the cursor is erased and
        // redrawn in the other column.
        if (oldValue != value) {
          SelectionChangedEventArgs args = new SelectionChangedEventArgs();
          args.SelectionStartAddress = this.SelectionStart;
          args.InputtingHex = this.InputtingHex;
          args.SelectionLength = this.SelectionLength;
          OnSelectionStartChanged(args);
        }
      }
    }
    #endregion

    #region 挿入、追加
    /// <summary>
    ///バッファの指定されたアドレス、オフセットの位置に、指定されたバイト数の
    ///バイトを挿入します。
    /// </summary>
    /// <param name="address">挿入を開始する位置を表すアドレス</param>
    /// <param name="buffer">挿入対象のデータが入っているバッファ</param>
    /// <param name="offset">挿入するデータが開始されるバッファ内の位置</param>
    /// <param name="count">挿入するバイト数</param>
    public void InsertRange(int address, byte[] buffer, int offset, int count) {
      // Clamps the insert position to the range from 0 to Count, where Count means append.
      if (address < 0) {
        address = 0;
      }
      if (address > this.dataList.Count) {
        address = this.dataList.Count;
      }
      // The offset is brought into the range from 0 to buffer.Length - 1. An empty buffer first
      // gives -1, which the next check raises to 0.
      if (offset >= buffer.Length) {
        offset = buffer.Length - 1;
      }
      if (offset < 0) {
        offset = 0;
      }
      // Shortens count to fit the buffer. With a 10-byte buffer, offset 8 and count 5, count
      // becomes 2. A negative count becomes 0 and inserts nothing. A null buffer throws at
      // buffer.Length.
      if ((offset + count) > buffer.Length) {
        count = buffer.Length - offset;
      }
      if (count < 0) {
        count = 0;
      }
      // Once count has been limited to buffer.Length - offset, a count equal to the whole length
      // can only occur with offset 0. The buffer is then inserted without making a copy.
      if (buffer.Length == count) {
        this.dataList.InsertRange(address, buffer);
      } else {
        byte[] insertData = new byte[count];
        Array.Copy(buffer, offset, insertData, 0, count);
        this.dataList.InsertRange(address, insertData);
      }
      // One true flag for each inserted byte, at the same position, keeps highlightList the same
      // length as dataList and marks the new bytes.
      bool[] highlightTypes = new bool[count];
      for(int i = 0; i < highlightTypes.Length; i++) {
        highlightTypes[i] = true;
      }
      this.highlightList.InsertRange(address, highlightTypes);
      // Inserting a range repaints immediately. The single-byte Insert below does not repaint.
      this.rePaint();
    }
    public void InsertRange(int address, byte[] buffer) {
      this.InsertRange(address, buffer, 0, buffer.Length);
    }
    public void Insert(int address, byte value) {
      // Uses the same position clamping as InsertRange and marks the byte as highlighted, but does
      // no repainting.
      if (address < 0) {
        address = 0;
      }
      if (address > this.dataList.Count) {
        address = this.dataList.Count;
      }
      this.dataList.Insert(address, value);
      this.highlightList.Insert(address, true);
    }
    public void AddRange(byte[] buffer, int offset, int count) {
      // Appends by inserting at the current end, so the same clamping applies and the appended
      // bytes are highlighted.
      this.InsertRange(this.dataList.Count, buffer, offset, count);
    }
    public void AddRange(byte[] buffer) {
      this.AddRange(buffer, 0, buffer.Length);
    }
    public void Add(byte value) {
      this.Insert(this.dataList.Count, value);
    }
    #endregion

    /// <summary>
    /// 再描画を指示するメソッドです。
    /// </summary>
    private void rePaint() {
      // Calls each Paint handler directly with a Graphics from CreateGraphics, outside the normal
      // paint cycle, after clearing the column so no old glyph stays under a new one.
      // panelBinaryEdit goes first because its handler resizes the scrollable area to match the
      // new data length before the columns draw.
      PaintEventArgs e
        = new PaintEventArgs(
            this.panelBinaryEdit.CreateGraphics(),
            this.panelBinaryEdit.ClientRectangle);
      this.panelBinaryEdit_Paint(this.panelBinaryEdit, e);

      e = new PaintEventArgs(
            this.panelAddress.CreateGraphics(),
            this.panelAddress.ClientRectangle);
      e.Graphics.Clear(this.panelAddress.BackColor);
      this.panelAddress_Paint(this.panelAddress, e);

      e = new PaintEventArgs(
            this.panelHex.CreateGraphics(),
            this.panelHex.ClientRectangle);
      e.Graphics.Clear(this.panelHex.BackColor);
      this.panelHex_Paint(this.panelHex, e);

      e = new PaintEventArgs(
            this.panelAscii.CreateGraphics(),
            this.panelAscii.ClientRectangle);
      e.Graphics.Clear(this.panelAscii.BackColor);
      this.panelAscii_Paint(this.panelAscii, e);
    }

    /// <summary>
    /// いろいろ初期化します。
    /// </summary>
    private void Initialize() {
      // 行選択カーソルを用意
      Assembly asm = Assembly.GetExecutingAssembly();
      // Loads the row-selection cursor for the address column from a resource embedded in this
      // assembly.
      Cursor rowCursor = new Cursor(
        asm.GetManifestResourceStream(
          "BrisaVia.RowSelect.cur"));
      this.panelAddress.Cursor = rowCursor;

      // 4つのパネルにマウスイベントを登録
      this.panelPadding1.Click += new EventHandler(this.BinaryEditBox_Click);
      this.panelAddress.Click += new EventHandler(this.BinaryEditBox_Click);
      this.panelHex.Click += new EventHandler(this.BinaryEditBox_Click);
      this.panelPadding2.Click += new EventHandler(this.BinaryEditBox_Click);
      this.panelAscii.Click += new EventHandler(this.BinaryEditBox_Click);
      this.panelPadding3.Click += new EventHandler(this.BinaryEditBox_Click);

      // 選択変更イベント発生時に、このコンポーネントのメソッドをまず呼び出す。
      this.SelectionStartChanged 
        += new SelectionStartChangedEventHandler(
        this.BinaryEditBox_SelectionStartChanged);
      // Handlers on an event run in the order they were added, so these internal redraws run
      // before any handler a host adds later.
      this.SelectionLengthChanged 
        += new SelectionLengthChangedEventhandler(
        this.BinaryEditBox_SelectionLengthChanged);

      // 反転表示をメモリするリージョンを初期化
      this.previousRegionHex.MakeEmpty();
      this.previousRegionAscii.MakeEmpty();

      // 行間と、最低表示幅を求めます。
      System.Drawing.Graphics g = this.CreateGraphics();
      // MeasureString pads its result, so the width of "00" minus the width of "0" gives one
      // glyph's advance. Half of the leftover padding becomes blockLeftOffset. For example, 20.4
      // and 12.2 pixels give blockWidth 8 and blockLeftOffset 2. this.Font is the fixed static
      // font returned by the override below.
      g.PageUnit = System.Drawing.GraphicsUnit.Pixel;
      System.Drawing.SizeF size = g.MeasureString("00", this.Font);
      float textWidth = size.Width;
      float stringWidth = g.MeasureString("0", this.Font).Width;
      // blockWidth and blockLeftOffset are static, so each new instance overwrites the values
      // every other instance draws with.
      blockWidth = (int)(textWidth - stringWidth);
      blockLeftOffset = (int)((stringWidth - blockWidth) / 2);

      // パネルの幅を調整します。
      panelHex.Width = blockWidth * (16 * 3) + blockLeftOffset;
      // The hex column needs three blocks per byte, two digits plus a gap, giving 48 blocks. The
      // character column needs one block per byte. With blockWidth 8 and offset 2 these are 386
      // and 130 pixels.
      panelAscii.Width = blockWidth * 16 + blockLeftOffset;

      // このコンポーネントの最小幅を調整します。
      this.MinimumSize
        = new Size(
            this.panelPadding1.Width + this.panelAddress.Width
              + this.panelHex.Width + this.panelPadding2.Width
              + this.panelAscii.Width + this.panelPadding3.Width,
            this.MinimumSize.Height);
    }

    #region コンストラクタ
    /// <summary>
    /// バイナリエディットコントロールをインスタンス化する
    /// コンストラクタです。
    /// </summary>
    public BinaryEditBox() {
      // Must come first: Initialize reads the panels that InitializeComponent creates.
      InitializeComponent();
      this.Initialize();
    }
    #endregion

    #region 各種定義部分
    /// <summary>
    /// One font is shared by every instance. The Font override returns it, so all text and
    /// measurements use 12 points no matter what the host sets.
    /// </summary>
    private static FontFamily fontFamily = new FontFamily("ＭＳ ゴシック");
    private static Font font
      = new Font(fontFamily, 12, FontStyle.Regular, GraphicsUnit.Point);
    /// <summary>
    /// Row pitch is the font height plus 16 percent, truncated. A height of 16 gives 18.56, which
    /// truncates to 18.
    /// </summary>
    private static int rowHeight = (int)(font.GetHeight() * 1.16);
    private static int blockWidth = 10;
    private static int blockLeftOffset = 0;
    #endregion

    #region オーバーライド
    /// <summary>
    /// ホイールを回した際には、ここに値が投げられます。
    /// それぞれのパネルをスクロールさせるよう、指示を送ります。
    /// </summary>
    protected override void WndProc(ref Message m) {
      const int WM_VSCROLL = 0x0115;
      const int WM_MOUSEWHEEL = 0x020A;
      // Handles the wheel and scroll-bar messages itself so each column can track how many rows it
      // moved. Any path that returns here skips base.WndProc, and with it the default AutoScroll
      // handling.
      switch (m.Msg) {
        // *****************************************************
        // ホイール回転か上下矢印が入力されたら、スクロール処理に投げる
        // *****************************************************
        case WM_MOUSEWHEEL: {
            // HIWORD(m.WParam)であった動き量を取得します。
            // 符号が逆なので、-の符号を付けて、
            // 正の場合下方向下方向、負の場合は上方向を表しているように
            // 符号を反転しています。
            int wheelDelta
              = -((int)(long)m.WParam >> 16)
              / SystemInformation.MouseWheelScrollDelta;
            // ホイールの回転⇒行に変換
            int row
              = wheelDelta * SystemInformation.MouseWheelScrollLines;
            // The high word of wParam holds the signed wheel delta, positive when the wheel turns
            // away from the user, and the right shift keeps the sign. One notch toward the user
            // gives -120, which becomes 1 here, times 3 lines, so the view scrolls down 3 rows.
            // Less than a full notch gives 0 rows.
            this.scroll(row);
            return;
          }
        case WM_VSCROLL: {
            // The low word of wParam is the scroll request code.
            int scrollBarDirection = (int)(long)m.WParam & 0xFFFF;
            switch (scrollBarDirection) {
              case 0: { // SB_LINEUP
                this.scroll(-1);
                return;
              }
              case 1: { // SB_LINEDOWN
                this.scroll(1);
                return;
              }
              case 5: { // SB_THUMBTRACK, ドラッグ操作時
                // For thumb tracking, the high word is the thumb position. Moving from 36 to 80
                // with rowHeight 18 gives (80 - 36) / 18 = 2 rows. A move smaller than one row
                // gives 0, no scroll happens, and the view's position is left alone, so small
                // moves add up.
                int newPosition = (int)(long)m.WParam >> 16;
                int row
                  = (newPosition + this.AutoScrollPosition.Y)
                  / rowHeight;
                if (Math.Abs(row) != 0) {
                  this.scroll(row);
                }
                return;
              }
              // Codes that break out, and codes not listed here such as page up and page down,
              // fall through to base.WndProc.
              case 6: { // SB_TOP
                // 何もしない
                break;
              }
              case 7: { // SB_BOTTOM
                // 何もしない
                break;
              }
              case 8: { // SB_ENDSCROLL
                // 何もしない
                break;
              }
            }
            break;
          }
      }

      // Every other message, and the scroll codes not handled above, get the default UserControl
      // handling.
      base.WndProc(ref m);
    }
    /// <summary>
    /// 指定された数の行を、指定された方向にスクロールします。
    /// </summary>
    /// <param name="row">上方向に移動するする場合は負の値、
    /// 下方向に移動する場合は正の値</param>
    private void scroll(int row) {
      // The current position is saved with its sign flipped to positive, so the real distance
      // moved can be measured after the framework clamps the new value.
      Point prevAutoScrollPos = this.AutoScrollPosition;
      prevAutoScrollPos.X *= -1;
      prevAutoScrollPos.Y *= -1;
      // スクロール位置を更新
      Point tempPoint = prevAutoScrollPos;
      // Target position in positive coordinates, moved by whole rows from where the view is now,
      // even if the scroll bar moved it without passing through here.
      tempPoint.Y += row * rowHeight;
      // AutoScrollPosition is assigned as a positive offset, limited to the scroll range, and read
      // back as a negative one. The sign is flipped again so the stored value is the clamped
      // position actually reached.
      this.AutoScrollPosition = tempPoint;
      this.previousScrollPosition = this.AutoScrollPosition;
      this.previousScrollPosition.X *= -1;
      this.previousScrollPosition.Y *= -1;

      // 再描画すべき行数を算出します。
      int repaintRows
        = (this.previousScrollPosition.Y - prevAutoScrollPos.Y)
        / rowHeight;

      // 計算結果を記録しておきます
      this.scrolledRowsAddress += repaintRows;
      this.scrolledRowsHex += repaintRows;
      this.scrolledRowsAscii += repaintRows;
    }
    #endregion

    #region 各パネルの再描画時のメソッド
    /// <summary>
    /// 画面に表示されている範囲のアドレスを表示します。
    /// </summary>
    private void panelAddress_Paint(object sender, PaintEventArgs e) {
      // Rows are drawn at y = row × rowHeight in panel coordinates. The panels sit inside
      // panelBinaryEdit, which scrolls as a whole.
      this.panelAddress.SuspendLayout();
      Point startPosition = this.AutoScrollPosition;
      startPosition.X *= -1; startPosition.Y *= -1;
      System.Drawing.SolidBrush textBrush
        = new System.Drawing.SolidBrush(panelAddress.ForeColor);
      Font font = this.Font;

      // maxRow counts full 16-byte rows after StartAddress. Because the loop below includes
      // endRow, the row after the last full row is drawn too. With 40 bytes, rows 0 to 2 are
      // drawn. With 32 bytes, row 2 still shows address 32, where the cursor can sit at the end of
      // the data.
      int columnStartAddress = this.StartAddress;
      int bytes
        = this.dataList.Count - columnStartAddress;
      if (bytes < 0) {
        bytes = 0;
      }
      int maxRow = bytes / 16;

            // The first visible row comes from the scroll offset, and the visible row count from
            // the control height. Offset 36, rowHeight 18 and Height 159 give startRow 2 and
            // endRow 2 + 8 = 10, then capped at maxRow.
            int startRow = startPosition.Y / rowHeight;
            int endRow = startRow + this.Height / rowHeight;
            if (endRow > maxRow) {
                endRow = maxRow;
            }

            // 座標のずれを計算しています。
            if (this.scrolledRowsAddress > 0) {
                // After scrolling down n rows, only the last n rows are redrawn: endRow 10 with n
                // = 3 gives startRow 7. After scrolling up, endRow becomes startRow + |n|.
                startRow = endRow - this.scrolledRowsAddress;
            } else if (this.scrolledRowsAddress < 0) {
                endRow = startRow - this.scrolledRowsAddress;
            }

      // 最上行の描画位置まで移動
      int k = startRow;
      int address = columnStartAddress + k * 16;

      // 各行に対して描画処理を行います。
      while (k <= endRow) {
        // Y座標
        float tempPositionY = (float)k * rowHeight;

                // アドレスの値から文字列を作って
                // 行の先頭に文字列を描画
                e.Graphics.DrawString(address.ToString("X8"),
                    font, textBrush, 0, tempPositionY);

        k++;
        address += 16;
      }// while
      // The reset means the next Paint that follows no scroll draws the whole visible range.
      this.scrolledRowsAddress = 0;
      this.panelAddress.ResumeLayout();
    }
    /// <summary>
    /// 画面に表示されている範囲で、16進数データを描画する。
    /// </summary>
    /// <remarks>
    /// ※注意
    /// スクロールは下方向の場合負の値となる。
    /// </remarks>
    private void panelHex_Paint(object sender, PaintEventArgs e) {
      this.panelHex.SuspendLayout();
      // The scroll position is flipped to positive so it can be divided into a row number.
      Point startPosition = this.AutoScrollPosition;
      startPosition.X *= -1; startPosition.Y *= -1;
      SolidBrush textBrush
        = new SolidBrush(this.panelHex.ForeColor);
      SolidBrush textBrush2
        = new SolidBrush(this.panelHex.ForeColor);
      if (this.HighlightEnable) {
        textBrush2 = new SolidBrush(this.highlightColor);
      }
      Font font = this.Font;

      int columnStartAddress = this.StartAddress;
      int bytes
        = this.dataList.Count - columnStartAddress;
      if (bytes < 0) {
        bytes = 0;
      }
      int maxRow = bytes / 16;

      // Uses the same visible-row window and scroll adjustment as panelAddress_Paint, with its own
      // counter.
      int startRow = startPosition.Y / rowHeight;

            int endRow = startRow + this.Height / rowHeight;
            if (endRow > maxRow) {
                endRow = maxRow;
            }

            // スクロール座標のズレを補正します。
            if (this.scrolledRowsHex > 0) {
                startRow = endRow - this.scrolledRowsHex;
            } else if (this.scrolledRowsHex < 0) {
                endRow = startRow - this.scrolledRowsHex;
            }
      this.scrolledRowsHex = 0;

      // オフセット調整
      columnStartAddress += startRow * 16;
      // Covers the rows from startRow through endRow, ending at the last byte of the data.
      // startRow 0 and endRow 2 with 40 bytes give 40. drawTextHex also stops at the last visible
      // address.
      int length = Math.Min((endRow - startRow + 1) * 16, this.dataList.Count - columnStartAddress);

            // The text is drawn first. If the hex column owns the selection, the selected part is
            // painted over it with the Highlight background and the text colour inverted.
            this.drawTextHex(columnStartAddress, length);
            // Case where the selection starts at or before the first drawn byte: the overlay
            // covers what remains of the selection, capped at the drawn length. Start 10, length
            // 30 and first drawn address 16 give 30 - 6 = 24.
            if (this.SelectionStart <= columnStartAddress) {
                if (columnStartAddress <
                  this.SelectionStart + this.SelectionLength) {
                    int length2
                      = this.SelectionLength
                        - (columnStartAddress - this.SelectionStart);
                    if (length2 > length) {
                        length2 = length;
                    }
                    if (this.InputtingHex) {
                        this.drawSelectionRange(
                          columnStartAddress,
                          length2, true,
                          System.Drawing.SystemColors.Highlight,
                          this.getComplementaryColor(this.ForeColor)
                            , this.getComplementaryColor(this.highlightColor)
                            );
                    }
                }
            } else if (this.SelectionStart < columnStartAddress + length) {
                // Case where the selection starts inside the drawn block: the overlay runs from
                // SelectionStart to the end of the selection or of the block, whichever comes
                // first. Block 0 to 31 with a selection of 30 bytes from 20 gives 32 - 20 = 12.
                int length2 = this.SelectionLength;
                if ((length - (this.SelectionStart - columnStartAddress)) < length2) {
                    length2
                      = length
                        - (this.SelectionStart - columnStartAddress);
                }
                if (this.InputtingHex) {
                    this.drawSelectionRange(this.SelectionStart, length2, true,
                System.Drawing.SystemColors.Highlight,
                this.getComplementaryColor(this.ForeColor)
                            , this.getComplementaryColor(this.highlightColor)
                            );
                }
            }

      this.panelHex.ResumeLayout();

    }
    /// <summary>
    /// 画面に表示されている範囲で、文字列データを描画する。
    /// </summary>
    /// <remarks>
    /// ※注意
    /// スクロールは下方向の場合負の値となる。
    /// </remarks>
    private void panelAscii_Paint(object sender, PaintEventArgs e) {
      this.panelAscii.SuspendLayout();
      // Follows the same steps as panelHex_Paint, but draws the overlay only when the character
      // column owns the selection.
      System.Drawing.Point startPosition = this.AutoScrollPosition;
      startPosition.X *= -1; startPosition.Y *= -1;
      System.Drawing.SolidBrush textBrush
        = new System.Drawing.SolidBrush(panelHex.ForeColor);
      System.Drawing.SolidBrush textBrush2
        = new System.Drawing.SolidBrush(panelHex.ForeColor);
      if (this.HighlightEnable) {
        textBrush2 = new System.Drawing.SolidBrush(this.highlightColor);
      }
      System.Drawing.Font font = this.Font;

      int columnStartAddress = this.StartAddress;
      int bytes
        = this.dataList.Count - columnStartAddress;
      if (bytes < 0) {
        bytes = 0;
      }
      int maxRow = bytes / 16;

            int startRow = startPosition.Y / rowHeight;
            int endRow = startRow + this.Height / rowHeight;
            if (endRow > maxRow) {
                endRow = maxRow;
            }

            // スクロール座標のズレを補正します。
            if (this.scrolledRowsAscii > 0) {
                startRow = endRow - this.scrolledRowsAscii;
            } else if (this.scrolledRowsAscii < 0) {
                endRow = startRow - this.scrolledRowsAscii;
            }
            this.scrolledRowsAscii = 0;

            // オフセット調整
            columnStartAddress += startRow * 16;
            // The same row range as the hex column, through endRow and the last byte of the data.
            int length = Math.Min((endRow - startRow + 1) * 16, this.dataList.Count - columnStartAddress);

            this.drawTextAscii(columnStartAddress, length);
            if (this.SelectionStart <= columnStartAddress) {
                if (columnStartAddress <
                  this.SelectionStart + this.SelectionLength) {
                  int length2
                    = this.SelectionLength
                      - (columnStartAddress - this.SelectionStart);
                  if (length2 > length) {
                    length2 = length;
                  }
                    if (!this.InputtingHex) {
                        this.drawSelectionRange(
                          columnStartAddress,
                          length2, false,
                          System.Drawing.SystemColors.Highlight,
                          this.getComplementaryColor(this.ForeColor)
                            , this.getComplementaryColor(this.highlightColor)
                            );
                    }
                }
            } else if (this.SelectionStart < columnStartAddress + length) {
                // Overlay length when the selection starts inside the drawn block, worked out the
                // same way as in the hex column.
                int length2 = this.SelectionLength;
                if ((length - (this.SelectionStart - columnStartAddress)) < length2) {
                    length2
                      = length
                        - (this.SelectionStart - columnStartAddress);
                }
                if (!this.InputtingHex) {
                    this.drawSelectionRange(this.SelectionStart, length2, false,
                System.Drawing.SystemColors.Highlight,
                this.getComplementaryColor(this.ForeColor)
                            , this.getComplementaryColor(this.highlightColor)
              );
                }
            }

      this.panelAscii.ResumeLayout();

    }

    /// <summary>
    /// 各パネルの行数と先頭位置を整えます。
    /// いわゆる画面の真ん中のパネル領域の再描画が発生したとき
    /// 呼び出されます。
    /// </summary>
    private void panelBinaryEdit_Paint(object sender, PaintEventArgs e) {
      // Sizes the scrollable surface from the data length. The control docks this panel at the
      // top, so its height sets the AutoScroll range.
      int address = this.StartAddress;
      int bytes
        = this.dataList.Count - address;
      if (bytes < 0) {
        bytes = 0;
      }

      // At least one row is kept, so empty data still has a row for the cursor.
      int rows = (bytes / 16);
      if (rows == 0) {
              rows = 1;
      }

      // パネルの高さを、長さから再計算
      this.panelBinaryEdit.Height
        = (rowHeight * rows)
          + (this.ClientSize.Height % rowHeight);
    }
    #endregion

    #region その他イベントの記述部分
    private void BinaryEditBox_Click(object sender, EventArgs e) {
      // Taking focus raises Enter, which draws the cursor and starts the blink timer.
      this.Focus();
    }
    #endregion

    #region 力技メソッド群
    /// <summary>
    /// 指定した色の補色を返します。
    /// </summary>
    /// <param name="color">補色を求める色</param>
    /// <returns>
    /// 引数colorの補色が返されます。
    /// 計算方法:RGBの値をそれぞれ255から引いたものが、
    /// 補色の値になる。
    /// </returns>
    private Color getComplementaryColor(Color color) {
      // Each RGB channel is subtracted from 255 and alpha is dropped, so the result is always
      // opaque. White becomes black, and (0, 120, 215) becomes (255, 135, 40).
      return Color.FromArgb(
        255 - color.R, 255 - color.G, 255 - color.B
        );
    }
    /// <summary>
    /// 指定されたアドレスが描画されている位置の、左上のXY座標を返します。
    /// </summary>
    /// <param name="address">
    /// アドレス (フルスクリーンサイズでの位置)。
    /// </param>
    /// <param name="isHexArea">
    /// 16進数エリアならtrue、文字列エリアならfalse。
    /// </param>
    /// <returns>
    /// 16進数エリアかどうかを区別して、クライアント領域での X, Y 座標を
    /// Point 構造体に取得したものを返します。
    /// </returns>
    private Point getTextDrawPosition(int address, bool isHexArea) {
      Point result = new Point();
      // The row comes from the full address, without subtracting StartAddress, and no
      // blockLeftOffset is added. The cursor rectangle below does both.
      result.Y = (address / 16) * rowHeight;
      if (isHexArea) {
        // Each hex byte takes three blocks, and one extra block after the eighth byte splits the
        // row into two groups of eight. Address 9 starts at block (27 + 1) = 28, which matches the
        // fixed block 28 used for byte 9 in drawTextHex. Characters take one block each.
        int x = address % 16;
        if (x < 8) {
          result.X = (3 * x) * blockWidth;
        } else {
          result.X = ((3 * x) + 1) * blockWidth;
        }
      } else {
        result.X = (address % 16) * blockWidth;
      }

      return result;
    }
    /// <summary>
    /// テキストカーソル(縦棒)を描画するための、クリッピング領域を取得します。
    /// </summary>
    /// <param name="address">
    /// テキストカーソルが左下に配置されているべき文字のアドレス (ファイルオフ
    /// セット)。
    /// </param>
    /// <param name="isCursorInHexArea">
    /// 16進数入力時ならtrue 文字列入力時ならfalse。
    /// </param>
    /// <param name="isInputtingMsb">
    /// 上位4ビットの入力時ならtrue
    /// 下位4ビットの入力時ならfalse。
    /// 文字列入力時は無視。
    /// </param>
    /// <returns></returns>
    private Rectangle getTextCursorClippingArea(
      int address, bool isCursorInHexArea, bool isInputtingMsb) {
      // Count itself passes unchanged, so the cursor can stand just after the last byte. Only
      // larger values are pulled back to the last byte.
      if (address > this.dataList.Count) {
        address = this.dataList.Count - 1;
      }
      // The position is made relative to the top row, and anything above the top row is pinned to
      // row 0.
      address -= this.StartAddress;
      if (address < 0) {
        address = 0;
      }

      Rectangle result = new Rectangle();
      result.Y = (address / 16) * rowHeight;
      if (isCursorInHexArea) {
        int x = address % 16;
        if (x < 8) {
          result.X = (3 * x) * blockWidth;
        } else {
          result.X = ((3 * x) + 1) * blockWidth;
        }
        // For the low nibble the bar moves two blocks right, to the right edge of the hex pair.
        // Address 3 gives block 9 for the high nibble and block 11 for the low nibble.
        if (!isInputtingMsb) {
          result.X += 2 * blockWidth;
        }
      } else {
        result.X = (address % 16) * blockWidth;
      }
      // The bar is 2 pixels wide and one row tall. getTextRegion reuses only the Location of these
      // rectangles as corners.
      result.Width = 2;
      result.Height = rowHeight;

      // パネルの若干の余白を調整するため、+オフセットを足す。
      result.X += blockLeftOffset;

      return result;
    }
    /// <summary>
    /// プロパティに保持している現在の状態によって、
    /// 下記のメソッドに適当な値を渡しています。
    /// </summary>
    private Rectangle getTextCursorClippingArea() {
      return this.getTextCursorClippingArea(
        this.SelectionStart, this.InputtingHex, this.isInputtingMsb
        );
    }
    /// <summary>
    /// テキストカーソル(縦棒)を消去します。
    /// </summary>
    private void eraseTextCursor() {
      // Erasing twice would wipe cells that no longer hold the cursor, so the call does nothing
      // when the bar is hidden.
      if (!this.isCursorShow) { return; }

      Graphics g1 = panelHex.CreateGraphics();
      Graphics g2 = panelAscii.CreateGraphics();
      SolidBrush textBrush
        = new SolidBrush(panelHex.ForeColor);
      SolidBrush textBrush2
        = new SolidBrush(panelHex.ForeColor);
      if (this.HighlightEnable) {
        textBrush2 = new SolidBrush(this.highlightColor);
      }

      // Clears only the old bar rectangle, then redraws the byte under it in its normal or
      // highlight colour. The clip keeps neighbouring glyphs untouched.
      g1.Clip = new Region(this.previousTextCursorAreaOfHex);
      g1.Clear(this.panelHex.BackColor);
            // The cursor can sit at Count, where there is no byte to redraw.
            if (this.previousTextCursorPosition < this.dataList.Count) {
                g1.DrawString(
                  this.dataList[this.previousTextCursorPosition].ToString("X2"),
                  this.Font,
                  (this.highlightList[this.previousTextCursorPosition]
                    ? textBrush2
                    : textBrush),
                  this.getTextDrawPosition(
                    this.previousTextCursorPosition,
                    true)
                );
            }
      // Cleared once; the next bar drawn in this column sets it again.
      this.previousTextCursorAreaOfHex = Rectangle.Empty;

      // Both columns' old rectangles are cleaned whatever the current mode is, so switching
      // columns leaves no stale bar behind.
      g2.Clip = new Region(this.previousTextCursorAreaOfAscii);
      g2.Clear(this.panelAscii.BackColor);
            if (this.previousTextCursorPosition < this.dataList.Count) {
                // Codes 32 through 127 are drawn as characters, and every other byte as ".".
                // drawTextAscii uses the same rule.
                if (this.dataList[this.previousTextCursorPosition] >= 32
                    && this.dataList[this.previousTextCursorPosition] <= 127) {
                    g2.DrawString(
                      ((char)this.dataList[this.previousTextCursorPosition]).ToString(),
                      this.Font,
                      (this.highlightList[this.previousTextCursorPosition]
                        ? textBrush2
                        : textBrush),
                      this.getTextDrawPosition(
                        this.previousTextCursorPosition,
                        false)
                    );
                } else {
                    g2.DrawString(
                      ".", this.Font,
                      (this.highlightList[this.previousTextCursorPosition]
                        ? textBrush2
                        : textBrush),
                      this.getTextDrawPosition(
                        this.previousTextCursorPosition,
                        false)
                    );
                }
            }
      this.previousTextCursorAreaOfAscii = Rectangle.Empty;
      // Marks the bar hidden, so the next timer tick draws it.
      this.isCursorShow = false;
    }
    /// <summary>
    /// テキストカーソル(縦棒)を描画します。
    /// </summary>
    private void drawTextCursor() {
      Graphics g1 = panelHex.CreateGraphics();
      Graphics g2 = panelAscii.CreateGraphics();
      // The glyph under the bar is drawn in the complement of the panel's text colour, so the part
      // of the character covered by the bar stays readable.
      System.Drawing.Color negative
        = System.Drawing.Color.FromArgb(
            255 - panelHex.ForeColor.R,
            255 - panelHex.ForeColor.G,
            255 - panelHex.ForeColor.B);
      System.Drawing.Color negative2
        = System.Drawing.SystemColors.HighlightText;
      System.Drawing.Color negative3
        = System.Drawing.Color.FromArgb(
            255 - panelAscii.ForeColor.R,
            255 - panelAscii.ForeColor.G,
            255 - panelAscii.ForeColor.B);
      System.Drawing.SolidBrush textBrush
        = new System.Drawing.SolidBrush(negative);
      // textBrush2 and textBrush are the same brush object, as are textBrush4 and textBrush3. With
      // highlighting on, setting one colour therefore changes both, and every byte under the bar
      // is drawn in HighlightText.
      System.Drawing.SolidBrush textBrush2 = textBrush;
      System.Drawing.SolidBrush textBrush3
        = new System.Drawing.SolidBrush(negative3);
      System.Drawing.SolidBrush textBrush4 = textBrush3;
      int position = this.SelectionStart;
      if (this.HighlightEnable) {
        textBrush2.Color = negative2;
        textBrush4.Color = negative2;
      }
      // Uses the current SelectionStart, mode and nibble state.
      System.Drawing.Rectangle clip = this.getTextCursorClippingArea();

      if (this.InputtingHex) {
        g1.Clip = new Region(clip);
        // Fills the bar rectangle with the cursor colour, then redraws the byte clipped to it.
        g1.Clear(this.textCursorColor);
                if (position < this.dataList.Count) {
                    g1.DrawString(
                     this.dataList[position].ToString("X2"),
                     this.Font,
                     (this.highlightList[position]
                       ? textBrush2
                       : textBrush),
                     this.getTextDrawPosition(position, true)
                    );
                }
        // Stored so that eraseTextCursor clears exactly this rectangle next time.
        this.previousTextCursorAreaOfHex = clip;
      } else {
        g2.Clip = new Region(clip);
        g2.Clear(this.textCursorColor);
                if (position < this.dataList.Count) {
                    if (this.dataList[position] >= 32
                        && this.dataList[position] <= 127) {
                        g2.DrawString(
                          ((char)this.dataList[position]).ToString(),
                          this.Font,
                          (this.highlightList[position]
                            ? textBrush4
                            : textBrush3),
                          this.getTextDrawPosition(position, false)
                        );
                    } else {
                        g2.DrawString(
                          ".",
                          this.Font,
                          (this.highlightList[position]
                            ? textBrush4
                            : textBrush3),
                          this.getTextDrawPosition(position, false)
                        );
                    }
                }
        this.previousTextCursorAreaOfAscii = clip;
      }
      // The erase path reads this address to restore the glyph.
      this.previousTextCursorPosition = position;
      this.isCursorShow = true;
    }

    /// <summary>
    /// 16進数エリアにデータを表示します。
    /// </summary>
    /// <param name="startAddress">表示開始アドレス</param>
    /// <param name="length">表示する長さ。</param>
    /// <param name="font">文字の描写に使用するFont</param>
    /// <param name="normalColor"></param>
    /// <param name="highlightColor"></param>
    /// <param name="mask">表示領域</param>
    private void drawTextHex(
      int startAddress, int length, Font font,
      Color normalColor, Color highlightColor, Region mask) {
      // startAdderssから表示してlengthバイト分スクロールバック
      if ( length < 0 ) {
        // A negative length means the range ends at startAddress: start 40 with length -8 becomes
        // start 32 with length 8.
        startAddress += length;
        length = -length;
      }

      // 現在のスクロール位置から、
      // 今表示している位置のアドレスを計算します。
      Point tempScrollPosition = this.AutoScrollPosition;
      tempScrollPosition.X *= -1;
      tempScrollPosition.Y *= -1;
      // The scroll offset is treated as a point on the hex panel to find the first visible
      // address, and the offset plus ClientSize to find the last.
      int screenAddress = this.addressFromPointOfHex(tempScrollPosition);
      int screenAddressEnd
        = this.addressFromPointOfHex(tempScrollPosition + this.ClientSize);

      // 表示される長さや開始アドレスに対し、画面外に出ている分を
      // クリッピングする。
      int paddingLength
        = screenAddress - startAddress;
      if (paddingLength > 0) {
        startAddress += paddingLength;
        length -= paddingLength;
      }
      if (length <= 0) {
        return; // 画面内が表示範囲にかかっていないので、描画しない。
      }
      // The inclusive last address, capped at the last visible address.
      int tempEndAddress = startAddress + length - 1;
      if (tempEndAddress > screenAddressEnd) {
        tempEndAddress = screenAddressEnd;
      }

      this.panelHex.SuspendLayout();

      Graphics g = this.panelHex.CreateGraphics();
      // An infinite mask draws everywhere. drawSelectionRange passes a narrower region so only the
      // reselected area is redrawn.
      g.Clip = mask;
      SolidBrush textBrush
        = new SolidBrush(normalColor);
      SolidBrush textBrush2 = textBrush;
      if (this.HighlightEnable) {
        textBrush2 = new SolidBrush(highlightColor);
      }
      Font font2 = font;

      // Row indexes are relative to the top row. With StartAddress 0, addresses 20 to 70 give
      // startRow 1 and endRow 4.
      int startRow = (startAddress - this.StartAddress) / 16;
      int endRow = (tempEndAddress - this.StartAddress) / 16;

      // 開始行の最初から　行の終わり、もしくは打ち切る場所のうち、
      // 手前までを描画。
      int tempAddress;
            for (tempAddress = startAddress;
              (tempAddress % 16) <= 15 && tempAddress <= tempEndAddress;
              tempAddress++) {
                g.DrawString(this.dataList[tempAddress].ToString("X2"),
                  font2,
                  (this.highlightList[tempAddress]
                    ? textBrush2
                    : textBrush),
                  this.getTextDrawPosition(tempAddress, true)
              );
            }

      // 現在描画を途中まで進めている行の、終わりのアドレスから、
      // 行単位でループして描画
      int row = startRow + 1;
      // Whole middle rows are drawn at fixed block offsets: 0, 3, …, 21, then 25, …, 46 after the
      // gap. These match getTextDrawPosition.
      int address = StartAddress + (row * 16);
            while (row < endRow) {
                g.DrawString(this.dataList[address].ToString("X2"),
                  font2,
                  (this.highlightList[address]
                    ? textBrush2
                    : textBrush),
                  0,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 1].ToString("X2"),
                  font2,
                  (this.highlightList[address + 1]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 3,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 2].ToString("X2"),
                  font2,
                  (this.highlightList[address + 2]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 6,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 3].ToString("X2"),
                  font2,
                  (this.highlightList[address + 3]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 9,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 4].ToString("X2"),
                  font2,
                  (this.highlightList[address + 4]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 12,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 5].ToString("X2"),
                  font2,
                  (this.highlightList[address + 5]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 15,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 6].ToString("X2"),
                  font2,
                  (this.highlightList[address + 6]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 18,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 7].ToString("X2"),
                  font2,
                  (this.highlightList[address + 7]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 21,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 8].ToString("X2"),
                  font2,
                  (this.highlightList[address + 8]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 25,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 9].ToString("X2"),
                  font2,
                  (this.highlightList[address + 9]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 28,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 10].ToString("X2"),
                  font2,
                  (this.highlightList[address + 10]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 31,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 11].ToString("X2"),
                  font2,
                  (this.highlightList[address + 11]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 34,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 12].ToString("X2"),
                  font2,
                  (this.highlightList[address + 12]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 37,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 13].ToString("X2"),
                  font2,
                  (this.highlightList[address + 13]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 40,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 14].ToString("X2"),
                  font2,
                  (this.highlightList[address + 14]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 43,
                  row * rowHeight
                );
                g.DrawString(this.dataList[address + 15].ToString("X2"),
                  font2,
                  (this.highlightList[address + 15]
                    ? textBrush2
                    : textBrush),
                  blockWidth * 46,
                  row * rowHeight
                );
                row++;
                address += 16;
            } // while

      // 終了行は、最初から最後まで途中を飛ばさずに描画
            if (startRow != endRow) {
                for (tempAddress = this.StartAddress + endRow * 16; tempAddress <= tempEndAddress; tempAddress++)
                {
                    g.DrawString(
                      this.dataList[tempAddress].ToString("X2"),
                    font2,
                    (this.highlightList[tempAddress]
                        ? textBrush2
                        : textBrush),
                    this.getTextDrawPosition(tempAddress, true)
                    );
                }
            }

      this.panelHex.ResumeLayout();
    }
    /// <summary>
    /// 16進数エリアにデータを表示します。
    /// </summary>
    /// <param name="startAddress">表示開始アドレス</param>
    /// <param name="length">表示する長さ。</param>
    /// <param name="font">文字の描写に使用するFont</param>
    /// <param name="normalColor"></param>
    /// <param name="highlightColor"></param>
    private void drawTextHex(
        int startAddress, int length, Font font,
      Color normalColor, Color highlightColor) {
      // An infinite region means no clipping beyond the panel itself.
      Region mask = new Region();
      mask.MakeInfinite();
      this.drawTextHex(
        startAddress, length, font, normalColor, highlightColor, mask);
    }
    /// <summary>
    /// 16進数エリアにデータを表示します。
    /// </summary>
    /// <param name="startAddress">表示開始アドレス</param>
    /// <param name="length">表示する長さ。</param>
    /// <param name="normalColor"></param>
    /// <param name="highlightColor"></param>
    /// <param name="mask">表示領域</param>
    private void drawTextHex(
      int startAddress, int length, Color normalColor,
      Color highlightColor, Region mask) {
      // Uses the control's fixed font.
      this.drawTextHex(
        startAddress, length, this.Font, normalColor, highlightColor, mask);
    }
    /// <summary>
    /// 16進数エリアにデータを表示します。
    /// </summary>
    /// <param name="startAddress">表示開始アドレス</param>
    /// <param name="length">表示する長さ。</param>
    /// <param name="normalColor"></param>
    /// <param name="highlightColor"></param>
    private void drawTextHex(
      int startAddress, int length, Color normalColor,
      Color highlightColor) {
      this.drawTextHex(
        startAddress, length, this.Font, normalColor, highlightColor);
    }
    /// <summary>
    /// 16進数エリアにデータを表示します。
    /// </summary>
    /// <param name="startAddress">表示開始アドレス</param>
    /// <param name="length">表示する長さ。</param>
    private void drawTextHex(
      int startAddress, int length) {
      // The default colours are the hex panel's text colour and highlightColor.
      this.drawTextHex(
        startAddress, length, this.Font, this.panelHex.ForeColor, this.highlightColor);
    }
    /// <summary>
    /// 文字列エリアにデータを表示します。
    /// </summary>
    /// <param name="startAddress">表示開始アドレス</param>
    /// <param name="length">表示する長さ。</param>
    /// <param name="font">文字の描写に使用するFont</param>
    /// <param name="normalColor"></param>
    /// <param name="highlightColor"></param>
    /// <param name="mask">表示領域</param>
    private void drawTextAscii(
      int startAddress, int length, Font font,
      Color normalColor, Color highlightColor, Region mask) {
      // startAdderssから表示してlengthバイト分スクロールバック
      if (length < 0) {
        // Follows the same normalising and visible-range clipping as drawTextHex. The visible
        // addresses come from the hex point mapping here too, because rows line up across both
        // columns.
        startAddress += length;
            length = -length;
          }

          // 現在のスクロール位置から、
          // 今表示している位置のアドレスを計算します。
          Point tempScrollPosition = this.AutoScrollPosition;
      tempScrollPosition.X *= -1;
      tempScrollPosition.Y *= -1;
      int screenAddress
        = this.addressFromPointOfHex(tempScrollPosition);
      int screenAddressEnd
        = this.addressFromPointOfHex(
          tempScrollPosition + this.ClientSize
        );

      // 表示される長さや開始アドレスに対し、画面外に出ている分を
      // クリッピングする。
      int paddingLength
        = screenAddress - startAddress;
      if (paddingLength > 0) {
        startAddress += paddingLength;
        length -= paddingLength;
      }
      if (length <= 0) {
        return; // 画面内が表示範囲にかかっていないので、描画しない。
      }
      int tempEndAddress = startAddress + length - 1;
      if (tempEndAddress > screenAddressEnd) {
        tempEndAddress = screenAddressEnd;
      }

      this.panelAscii.SuspendLayout();

      Graphics g = this.panelAscii.CreateGraphics();
      // The mask limits drawing when called from a selection repaint.
      g.Clip = mask;
      SolidBrush textBrush
        = new SolidBrush(normalColor);
      SolidBrush textBrush2 = textBrush;
      if (this.HighlightEnable) {
        textBrush2 = new SolidBrush(highlightColor);
      }
      Font font2 = font;

      int startRow = (startAddress - this.StartAddress) / 16;
      int endRow = (tempEndAddress - this.StartAddress) / 16;

      // 開始行の最初から　行の終わり、もしくは打ち切る場所のうち、
      // 手前までを描画。
      int tempAddress;
            for (tempAddress = startAddress;
              (tempAddress % 16) <= 15 && tempAddress <= tempEndAddress;
              tempAddress++) {
        // Codes 32 through 127 become characters, and all others become ".".
        if (this.dataList[tempAddress] >= 32
            && this.dataList[tempAddress] <= 127) {
          g.DrawString(((char)this.dataList[tempAddress]).ToString(),
            font2,
            (this.highlightList[tempAddress]
              ? textBrush2
              : textBrush),
            this.getTextDrawPosition(tempAddress, false)
          );
        } else {
          g.DrawString(".", font2,
            (this.highlightList[tempAddress]
              ? textBrush2
              : textBrush),
            this.getTextDrawPosition(tempAddress, false)
          );
        }
      }

            // 現在描画を途中まで進めている行の、終わりのアドレスから、
            // 行単位でループして描画
            int rPosition, columnPosition, aPosition;
            // Middle rows are drawn one character per block from the left edge of the panel.
            for (rPosition = startRow + 1; rPosition < endRow; rPosition++) {
                // Y座標
                columnPosition = rPosition * rowHeight;
                // 行の終わりの位置から行の終わりまで、ループ
                aPosition = 0;
                tempAddress = this.StartAddress + (rPosition * 16);
                while (aPosition < 16)
                {
                    if (this.dataList[tempAddress] >= 32
                    && this.dataList[tempAddress] <= 127)
                    {
                        g.DrawString(
                          ((char)this.dataList[tempAddress]).ToString(),
                          font2,
                          (this.highlightList[tempAddress]
                            ? textBrush2
                            : textBrush),
                          blockWidth * aPosition,
                          columnPosition
                        );
                    }
                    else
                    {
                        g.DrawString(".",
                          font2,
                          (this.highlightList[tempAddress]
                            ? textBrush2
                            : textBrush),
                          blockWidth * aPosition,
                          columnPosition
                        );
                    }
                    ++aPosition;
                    ++tempAddress;
                }
            } // while

            // 終了行は、最初から最後まで途中を飛ばさずに描画
            int rowPosition;
            // The last row is drawn from its first byte up to tempEndAddress.
            if (startRow != endRow) {
                for (rowPosition = this.StartAddress + endRow * 16; rowPosition <= tempEndAddress; rowPosition++)
                {
                    if (this.dataList[rowPosition] >= 32
                      && this.dataList[rowPosition] <= 127)
                    {
                        g.DrawString(
                          ((char)this.dataList[rowPosition]).ToString(),
                          font2,
                          (this.highlightList[rowPosition]
                            ? textBrush2
                            : textBrush),
                          this.getTextDrawPosition(rowPosition, false)
                        );
                    }
                    else
                    {
                        g.DrawString(
                          ".",
                          font2,
                          (this.highlightList[rowPosition]
                            ? textBrush2
                            : textBrush),
                          this.getTextDrawPosition(rowPosition, false)
                        );
                    }
                }
            }

      this.panelAscii.ResumeLayout();
    }
    /// <summary>
    /// 文字列エリアにデータを表示します。
    /// </summary>
    /// <param name="startAddress">表示開始アドレス</param>
    /// <param name="length">表示する長さ。</param>
    /// <param name="normalColor"></param>
    /// <param name="highlightColor"></param>
    /// <param name="mask">表示領域</param>
    private void drawTextAscii(
      int startAddress, int length, Color normalColor,
      Color highlightColor, Region mask) {
      this.drawTextAscii(
        startAddress, length, this.Font, normalColor, highlightColor, mask);
    }
    /// <summary>
    /// 文字列エリアにデータを表示します。
    /// </summary>
    /// <param name="startAddress">表示開始アドレス</param>
    /// <param name="length">表示する長さ。</param>
    private void drawTextAscii(
      int startAddress, int length) {
      // Draws unclipped in the panel's own text colour.
      Region mask = new Region();
      mask.MakeInfinite();
      this.drawTextAscii(
        startAddress, length, this.panelAscii.ForeColor, this.highlightColor, mask);
    }
    /// <summary>
    /// 指定した範囲の文字または16進数を描画するためのリージョンを返します。
    /// </summary>
    /// <param name="address">下限アドレス</param>
    /// <param name="length">長さ</param>
    /// <param name="inputtingHex">16進数エリアに対して設定する場合はtrue
    /// 文字列エリアに対して設定する場合はfalse</param>
    /// <returns></returns>
    private Region getTextRegion(int address, int length, bool inputtingHex) {
      Region r = new Region();
      r.MakeEmpty();
      // A zero length returns an empty region, so nothing is painted.
      if (length == 0) {
        return r;
      }

      // 領域の上限アドレスを求めます。
      int endAddress = address + length - 1;

      // 領域の左上隅を表示する座標を取得します。
      Point leftTop = this
        .getTextCursorClippingArea(address, inputtingHex, true)
        .Location;
      // 領域の右下隅を表示する座標を取得します。
      Point rightBottom = this
        .getTextCursorClippingArea(endAddress, inputtingHex, false)
        .Location;
      if (!inputtingHex) {
        rightBottom.X += blockWidth;
      }

      // For a single row the region is one rectangle. With blockWidth 8 and offset 2, hex bytes 2
      // to 4 span X 50 to 114, a width of 64.
      if (leftTop.Y == rightBottom.Y) {
        // 始点と終点が同一の列
        Rectangle resultRectangle
          = this.getTextCursorClippingArea(address, inputtingHex, true);
        resultRectangle.Width
          = rightBottom.X - leftTop.X;
        r.Union(resultRectangle);
      } else {
        // 以下の3つの領域でひと塊

        // 始点の行
        Point leftTop2
          = this
          .getTextCursorClippingArea(
            (address / 16 + 1) * 16 - 1, inputtingHex, false
            ).Location;
        if (!inputtingHex) {
          leftTop2.X += blockWidth;
        }
        r.Union(
          new Rectangle(
            leftTop.X, leftTop.Y,
            leftTop2.X - leftTop.X, rowHeight
            )
          );

        // 中間行を取得する
        Point leftTop3
          = this
          .getTextCursorClippingArea(
            (address / 16 + 1) * 16, inputtingHex, true
            ).Location;
        Point rightBottom3
          = this
          .getTextCursorClippingArea(
            (endAddress / 16) * 16 - 1, inputtingHex, false
            ).Location;
        if (!inputtingHex) {
          rightBottom3.X += blockWidth;
        }
        // When the start and end rows are next to each other, the middle rectangle would have
        // negative height, so it is skipped.
        if (leftTop3.Y <= rightBottom3.Y) {
          Rectangle draw
            = new Rectangle(
              leftTop3.X,
              leftTop3.Y,
                        rightBottom3.X - leftTop3.X,
              rightBottom3.Y - leftTop3.Y + rowHeight
              );
          r.Union(draw);
        }

        // 終了行
        leftTop3
          = this
          .getTextCursorClippingArea(
            (endAddress / 16) * 16, inputtingHex, true
            ).Location;
        // The last row runs from its first byte to the right edge worked out for the last byte.
        r.Union(new Rectangle(
            leftTop3.X, leftTop3.Y,
            rightBottom.X - leftTop3.X, rowHeight
            ));
      }

      return r;
    }
    /// <summary>
    /// 直前にテキストカーソルを描画したアドレス
    /// </summary>
    int previousTextCursorPosition;

    /// <summary>
    /// 指定された範囲を反転表示します。
    /// </summary>
    /// <param name="startAddress">開始アドレス</param>
    /// <param name="length">長さ</param>
    /// <param name="inputtingHex">16進数エリアに表示する場合はtrue、
    /// 文字列エリアに表示する場合はfalse</param>
    /// <param name="backGroundColor">背景色</param>
    /// <param name="normalColor">通常の文字の色</param>
    /// <param name="highlightColor">ハイライト文字の色</param>
    /// <param name="mask">表示領域</param>
    private void drawSelectionRange(
      int startAddress, int length, bool inputtingHex,
      System.Drawing.Color backGroundColor,
      System.Drawing.Color normalColor,
      System.Drawing.Color highlightColor,
      Region mask) {
      // A negative length is normalised the same way as in drawTextHex. The range is then clamped
      // to the top row and the end of the data, and an empty result draws nothing.
      if (length < 0) {
        startAddress += length;
        length = -length;
      }
      if (startAddress < this.StartAddress) {
        startAddress = this.StartAddress;
      }
      if ((startAddress + length) > this.dataList.Count) {
        length = this.dataList.Count - startAddress;
      }
      if (length <= 0) {
        return;
      }

      // 現在のスクロール位置から、
      // 今表示している位置のアドレスを計算します。
      Point tempScrollPosition = this.AutoScrollPosition;
      tempScrollPosition.X *= -1;
      tempScrollPosition.Y *= -1;
      // Cuts the range to the visible addresses, using the same calculation as drawTextHex.
      int screenAddress
        = this.addressFromPointOfHex(tempScrollPosition);
      int screenAddressEnd
        = this.addressFromPointOfHex(
          tempScrollPosition + this.ClientSize
        );

      // 表示される長さや開始アドレスに対し、画面外に出ている分を
      // クリッピングする。
      int paddingLength
        = screenAddress - startAddress;
      if (paddingLength > 0) {
        startAddress += paddingLength;
        length -= paddingLength;
      }
      if (length <= 0) {
        return; // 画面内が表示範囲にかかっていないので、描画しない。
      }
      int tempEndAddress = startAddress + length - 1;
      if (tempEndAddress > screenAddressEnd) {
        tempEndAddress = screenAddressEnd;
        // Unlike drawTextHex, the length is recomputed here so getTextRegion covers only the
        // visible part.
        length = tempEndAddress - startAddress + 1;
      }

      Graphics g;
      Panel panel;
      if (inputtingHex) {
        panel = this.panelHex;
      } else {
        panel = this.panelAscii;
      }
      panel.SuspendLayout();
      g = panel.CreateGraphics();

      Region resultRegion = this
        .getTextRegion(startAddress, length, inputtingHex);
      // Painting is limited to the range's own region intersected with the mask, so cells outside
      // the changed area keep their current look.
      resultRegion.Intersect(mask);
      g.Clip = resultRegion;

      // The background is filled first, then the text is redrawn over it in the given colours.
      g.Clear(backGroundColor);
      if (inputtingHex) {
        this.drawTextHex(
          startAddress, length, normalColor, highlightColor, mask
        );
      } else {
        this.drawTextAscii(
          startAddress, length, normalColor, highlightColor, mask
        );
      }

      // Stops the blink timer while a selection is shown. The next SelectionStartChanged restarts
      // it.
      this.timerCursorBlink.Stop();
      panel.ResumeLayout();
    }
    /// <summary>
    /// 指定された範囲を反転表示します。
    /// </summary>
    /// <param name="startAddress">開始アドレス</param>
    /// <param name="length">長さ</param>
    /// <param name="inputtingHex">16進数エリアに表示する場合はtrue、
    /// 文字列エリアに表示する場合はfalse</param>
    /// <param name="backGroundColor">背景色</param>
    /// <param name="normalColor">通常の文字の色</param>
    /// <param name="highlightColor">ハイライト文字の色</param>
    private void drawSelectionRange(
      int startAddress, int length, bool inputtingHex,
      System.Drawing.Color backGroundColor,
      System.Drawing.Color normalColor,
      System.Drawing.Color highlightColor) {
      Region mask = new Region();
      mask.MakeInfinite();
      this.drawSelectionRange(
        startAddress, length, inputtingHex,
        backGroundColor, normalColor, highlightColor,
        mask);
    }
    /// <summary>
    /// 指定された範囲を反転表示します。
    /// </summary>
    /// <param name="startAddress">開始アドレス</param>
    /// <param name="length">長さ</param>
    private void drawSelectionRange(int startAddress, int length) {
      // Uses the current column, the Highlight and HighlightText colours, and the complement of
      // highlightColor for highlighted bytes.
      this.drawSelectionRange(
        startAddress, length,
        this.InputtingHex, SystemColors.Highlight,
        SystemColors.HighlightText,
        this.getComplementaryColor(highlightColor)
      );
    }
    /// <summary>
    /// 指定された範囲を、指定された表示領域の中だけ反転表示します。
    /// </summary>
    /// <param name="startAddress">開始アドレス</param>
    /// <param name="length">長さ</param>
    /// <param name="mask">表示領域</param>
    private void drawSelectionRange(int startAddress, int length, Region mask) {
      this.drawSelectionRange(
        startAddress, length,
        this.InputtingHex, SystemColors.Highlight,
        SystemColors.HighlightText,
        this.getComplementaryColor(highlightColor),
        mask
      );
    }
    /// <summary>
    /// 指定された範囲を反転表示します。
    /// この呼び出されたメソッドの中では、再描画の必要がある場合だけ
    /// 描画処理を行ないます。
    /// </summary>
    private void drawSelectionRange() {
      // 選択を解除した場合の処理
      if (this.SelectionLength == 0) {
        // Clearing the selection repaints the whole data range in normal colours, clipped to the
        // previously selected regions, so only the old selection is restored. Both columns are
        // handled because either one may have held it.
        this.drawSelectionRange(
          this.StartAddress,
          this.dataList.Count,
          true,
          this.panelHex.BackColor,
          this.panelHex.ForeColor,
                    this.highlightColor
          , this.previousRegionHex
            );
        this.drawSelectionRange(
          this.StartAddress,
          this.dataList.Count,
          false,
          this.panelAscii.BackColor,
          this.panelAscii.ForeColor,
                    this.highlightColor
          , this.previousRegionAscii
            );

        this.previousSelectionLength = 0;
        this.previousRegionHex.MakeEmpty();
        this.previousRegionAscii.MakeEmpty();
        return;
      }

      // Only the bytes between the old and new selection ends are repainted. With anchor 10 and
      // the length going from 5 to 8, the range is 15 with length 3. With 8 going to 5 it is 18
      // with length -3, which normalises to 15 with length 3.
      int tempStartAddress = this.selectionStart + this.previousSelectionLength;
      int tempLength =
        this.selectionLength - this.previousSelectionLength;
      int lastLength = this.selectionLength;
      if (tempLength < 0) {
        tempStartAddress += tempLength;
        tempLength *= -1;
      }
      // One byte is added on each side, giving 14 with length 5 in both examples, so the cells at
      // the boundary are included.
      tempStartAddress -= 1;
      tempLength += 2;

      Region r1 = this.getTextRegion(
        this.SelectionStart, this.SelectionLength, this.InputtingHex);
      // Two copies of the current selection region: copy1 will hold the newly selected cells and
      // copy2 the cells that were deselected.
      Region copy1 = r1.Clone();
      Region copy2 = r1.Clone();

      Graphics g;
      if (this.InputtingHex) {
        g = this.panelHex.CreateGraphics();
        // Exclude keeps the new region minus the old one. Complement keeps the old region minus
        // the new one.
        copy1.Exclude(this.previousRegionHex);
        copy2.Complement(this.previousRegionHex);
        // The new region becomes the baseline before drawing, so the next call compares against
        // this selection.
        this.previousRegionHex = r1.Clone();
      } else {
        g = this.panelAscii.CreateGraphics();
        copy1.Exclude(this.previousRegionAscii);
        copy2.Complement(this.previousRegionAscii);
        this.previousRegionAscii = r1.Clone();
      }

      // Newly selected cells get selection colours.
      if (!copy1.IsEmpty(g)) {
        this.drawSelectionRange(tempStartAddress, tempLength
          , copy1
          );
      }
      // Deselected cells are restored in the control's normal colours.
      if (!copy2.IsEmpty(g)) {
        this.drawSelectionRange(tempStartAddress, tempLength,
          this.InputtingHex, this.BackColor,
          this.ForeColor,
                    this.highlightColor,
          copy2
          );
      }
      this.previousSelectionLength = this.selectionLength;
    }
    #endregion


    private void timerCursorBlink_Tick(object sender, EventArgs e) {
      // The timer interval is 500 ms, so the bar is shown and hidden every half second.
      if (this.isCursorShow) {
        this.eraseTextCursor();
      } else {
        this.drawTextCursor();
      }
    }

    private void BinaryEditBox_Enter(object sender, EventArgs e) {
      // Erasing first makes sure that drawing does not leave two bars behind.
      this.eraseTextCursor();
      this.drawTextCursor();
      this.timerCursorBlink.Start();
    }

    private void BinaryEditBox_Leave(object sender, EventArgs e) {
      // Removes the bar on losing focus and stops the timer, so the bar stays hidden.
      this.eraseTextCursor();
      this.timerCursorBlink.Stop();
    }

    /// <summary>
    /// マウスポインタの位置から、それに最も近いアドレスを算出します。
    /// </summary>
    private int addressFromPointOfHex(Point point) {
      // 小数点切り捨て
      int row = (point.Y / rowHeight);
      // Each byte takes three blocks. Before the gap after byte 7, one block is added so a point
      // on the space after a byte goes to the next byte. At x = 100 with blockWidth 8, block 12
      // becomes 13, and 13 / 3 = 4. From block 23 on, the gap is absorbed without that adjustment.
      int i = (point.X / blockWidth);
      if (i < 23) {
        i++;
      }
      int tempPosition = i / 3;   // カラム位置
      // Points to the right of the last byte map to column 15 of the same row.
      if(tempPosition > 15) {
        tempPosition = 15;
      }
      int offset = 16 * row + tempPosition;
      int result = this.StartAddress + offset;
      // The result stays in the range from StartAddress to StartAddress + Count. blockLeftOffset
      // is not subtracted here.
      if (result < this.StartAddress) {
        result = this.StartAddress;
      }
      if (result > (this.StartAddress + this.dataList.Count)) {
        result = (this.StartAddress + this.dataList.Count);
      }

      return result;
    }
    /// <summary>
    /// マウスポインタの位置から、それに最も近いアドレスを算出します。
    /// </summary>
    private int addressFromPointOfAscii(Point point) {
      // 小数点切り捨て
      int row = (point.Y / rowHeight);
      // One block per character, truncated, with points past the last character mapped to column
      // 15.
      int tempPosition = (point.X / blockWidth);
      if (tempPosition > 15) {
        tempPosition = 15;
      }
      int offset = 16 * row + tempPosition;
      int result = this.StartAddress + offset;
      if (result < this.StartAddress) {
        result = this.StartAddress;
      }
      if (result > (this.StartAddress + this.dataList.Count)) {
        result = (this.StartAddress + this.dataList.Count);
      }

      return result;
    }
    /// <summary>
    /// 16進数エリアで、ドラッグ操作が開始されたとき
    /// </summary>
    private void panelHex_MouseDown(
      object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Left) {
        // Presses at or beyond the right edge of byte 15's hex pair are ignored.
        if (e.Location.X >= this.getTextCursorClippingArea(15, true, false).X) {
          return;
        }

        // The column is switched first, so the cursor moves there. The selection is then cleared
        // against the old anchor before the anchor moves.
        this.InputtingHex = true;
        this.SelectionLength = 0;
        this.SelectionStart = this.addressFromPointOfHex(e.Location);

      }
    }
    /// <summary>
    /// 文字列エリアパネルで、ドラッグ操作が開始されたとき
    /// </summary>
    private void panelAscii_MouseDown(
      object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Left) {
        // The right edge of the character column is character 15's position plus one block.
        if (e.Location.X
          >= (this.getTextCursorClippingArea(15, false, true).X + blockWidth)) {
          return;
        }
        this.InputtingHex = false;
        this.SelectionLength = 0;
        this.SelectionStart = this.addressFromPointOfAscii(e.Location);
      }
    }

    /// <summary>
    /// 16進数パネルでアドレス文字の反転処理を進めます。
    /// </summary>
    private void panelHex_MouseMove(
      object sender, MouseEventArgs e) {
      // Reads the live button state from Control.MouseButtons, so the selection keeps following
      // the pointer while the left button is held.
      if((MouseButtons & MouseButtons.Left) == MouseButtons.Left) {
        Point tempPoint = e.Location;
        int address = this.addressFromPointOfHex(tempPoint);
        // Past the right edge, one is added so the drag can include the last byte of the row.
        if (tempPoint.X >= this.getTextCursorClippingArea(15, true, false).X) {
          address += 1;
        }
        // The length is measured from the anchor. With anchor 4, pointing at byte 9 gives 5,
        // covering bytes 4 to 8. Pointing at byte 1 gives -3, covering bytes 1 to 3.
        this.SelectionLength = address - this.selectionStart;
      }
    }
    /// <summary>
    /// 文字列エリアパネルでアドレス文字の反転処理を進めます。
    /// </summary>
    private void panelAscii_MouseMove(
      object sender, MouseEventArgs e) {
      if ((MouseButtons & MouseButtons.Left) == MouseButtons.Left) {
        Point tempPoint = e.Location;
        int address = this.addressFromPointOfAscii(tempPoint);
        if (tempPoint.X >= this.getTextCursorClippingArea(15, false, true).X + blockWidth) {
          address += 1;
        }
        this.SelectionLength = address - this.selectionStart;
      }
    }
    private void BinaryEditBox_BackColorChanged(object sender, EventArgs e) {
      // Passes the control's background colour to the scrolling surface, and its BackColorChanged
      // handler passes it on to the panels below.
      this.panelBinaryEdit.BackColor = this.BackColor;
    }

    private void panelBinaryEdit_BackColorChanged(object sender, EventArgs e) {
      // Sets the same background on the column panels, so the clearing done by the cursor and
      // selection code matches what is around it.
      this.panelPadding1.BackColor
        = this.panelAddress.BackColor
        = this.panelHex.BackColor
        = this.panelAscii.BackColor
        = this.panelBinaryEdit.BackColor;
    }

    #region System.Windows.Forms.UserControl のオーバーライド
    protected override void Dispose(bool disposing) {
      if (disposing) {
        // The components container holds the blink timer, so disposing the container also stops it
        // and releases it.
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion


    #region Windows フォーム デザイナで生成されたコード
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panelBinaryEdit;
    private System.Windows.Forms.Panel panelHex;
    private System.Windows.Forms.Panel panelAddress;
    private System.Windows.Forms.Panel panelAscii;
    private System.Windows.Forms.Panel panelPadding1;
    
    private System.Windows.Forms.Panel panelPadding2;
    /// <summary>
    /// Ticks every 500 ms, set in InitializeComponent. It runs only between Enter and Leave, or
    /// until a selection repaint stops it.
    /// </summary>
    private System.Windows.Forms.Timer timerCursorBlink;
    private System.Windows.Forms.Panel panelPadding3;
    /// <summary>
    /// デザイナ サポートに必要なメソッドです。
    /// このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.panelBinaryEdit = new System.Windows.Forms.Panel();
      this.panelPadding3 = new System.Windows.Forms.Panel();
      this.panelAscii = new System.Windows.Forms.Panel();
      this.panelPadding2 = new System.Windows.Forms.Panel();
      this.panelHex = new System.Windows.Forms.Panel();
      this.panelAddress = new System.Windows.Forms.Panel();
      this.panelPadding1 = new System.Windows.Forms.Panel();
      this.timerCursorBlink = new System.Windows.Forms.Timer(this.components);
      this.panelBinaryEdit.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelBinaryEdit
      //
      this.panelBinaryEdit.BackColor = System.Drawing.SystemColors.Window;
      this.panelBinaryEdit.Controls.Add(this.panelPadding3);
      this.panelBinaryEdit.Controls.Add(this.panelAscii);
      this.panelBinaryEdit.Controls.Add(this.panelPadding2);
      this.panelBinaryEdit.Controls.Add(this.panelHex);
      this.panelBinaryEdit.Controls.Add(this.panelAddress);
      this.panelBinaryEdit.Controls.Add(this.panelPadding1);
      this.panelBinaryEdit.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelBinaryEdit.Location = new System.Drawing.Point(0, 0);
      this.panelBinaryEdit.Margin = new System.Windows.Forms.Padding(0);
      this.panelBinaryEdit.MinimumSize = new System.Drawing.Size(660, 100);
      this.panelBinaryEdit.Name = "panelBinaryEdit";
      this.panelBinaryEdit.Size = new System.Drawing.Size(671, 100);
      this.panelBinaryEdit.TabIndex = 0;
      this.panelBinaryEdit.BackColorChanged += new System.EventHandler(this.panelBinaryEdit_BackColorChanged);
      this.panelBinaryEdit.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBinaryEdit_Paint);
      // 
      // panelPadding3
      //
      this.panelPadding3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelPadding3.ForeColor = System.Drawing.SystemColors.WindowText;
      this.panelPadding3.Location = new System.Drawing.Point(651, 0);
      this.panelPadding3.Margin = new System.Windows.Forms.Padding(0);
      this.panelPadding3.MinimumSize = new System.Drawing.Size(20, 0);
      this.panelPadding3.Name = "panelPadding3";
      this.panelPadding3.Size = new System.Drawing.Size(20, 100);
      this.panelPadding3.TabIndex = 5;
      // 
      // panelAscii
      //
      this.panelAscii.Cursor = System.Windows.Forms.Cursors.IBeam;
      this.panelAscii.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelAscii.ForeColor = System.Drawing.SystemColors.WindowText;
      this.panelAscii.Location = new System.Drawing.Point(530, 0);
      this.panelAscii.Margin = new System.Windows.Forms.Padding(0);
      this.panelAscii.Name = "panelAscii";
      this.panelAscii.Size = new System.Drawing.Size(121, 100);
      this.panelAscii.TabIndex = 2;
      this.panelAscii.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelAscii_MouseMove);
      this.panelAscii.Paint += new System.Windows.Forms.PaintEventHandler(this.panelAscii_Paint);
      this.panelAscii.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelAscii_MouseDown);
      // 
      // panelPadding2
      //
      this.panelPadding2.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelPadding2.ForeColor = System.Drawing.SystemColors.WindowText;
      this.panelPadding2.Location = new System.Drawing.Point(510, 0);
      this.panelPadding2.Margin = new System.Windows.Forms.Padding(0);
      this.panelPadding2.Name = "panelPadding2";
      this.panelPadding2.Size = new System.Drawing.Size(20, 100);
      this.panelPadding2.TabIndex = 4;
      // 
      // panelHex
      //
      this.panelHex.Cursor = System.Windows.Forms.Cursors.IBeam;
      this.panelHex.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelHex.ForeColor = System.Drawing.SystemColors.WindowText;
      this.panelHex.Location = new System.Drawing.Point(100, 0);
      this.panelHex.Margin = new System.Windows.Forms.Padding(0);
      this.panelHex.Name = "panelHex";
      this.panelHex.Size = new System.Drawing.Size(410, 100);
      this.panelHex.TabIndex = 1;
      this.panelHex.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelHex_MouseMove);
      this.panelHex.Paint += new System.Windows.Forms.PaintEventHandler(this.panelHex_Paint);
      this.panelHex.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHex_MouseDown);
      // 
      // panelAddress
      //
      this.panelAddress.BackColor = System.Drawing.SystemColors.Window;
      this.panelAddress.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelAddress.ForeColor = System.Drawing.SystemColors.WindowText;
      this.panelAddress.Location = new System.Drawing.Point(10, 0);
      this.panelAddress.Margin = new System.Windows.Forms.Padding(0);
      this.panelAddress.Name = "panelAddress";
      this.panelAddress.Size = new System.Drawing.Size(90, 100);
      this.panelAddress.TabIndex = 0;
      this.panelAddress.Paint += new System.Windows.Forms.PaintEventHandler(this.panelAddress_Paint);
      // 
      // panelPadding1
      //
      this.panelPadding1.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelPadding1.ForeColor = System.Drawing.SystemColors.WindowText;
      this.panelPadding1.Location = new System.Drawing.Point(0, 0);
      this.panelPadding1.Margin = new System.Windows.Forms.Padding(0);
      this.panelPadding1.Name = "panelPadding1";
      this.panelPadding1.Size = new System.Drawing.Size(10, 100);
      this.panelPadding1.TabIndex = 3;
      // 
      // timerCursorBlink
      //
      this.timerCursorBlink.Interval = 500;
      this.timerCursorBlink.Tick += new System.EventHandler(this.timerCursorBlink_Tick);
      // 
      // BinaryEditBox
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.Controls.Add(this.panelBinaryEdit);
      this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.MinimumSize = new System.Drawing.Size(660, 100);
      this.Name = "BinaryEditBox";
      this.Size = new System.Drawing.Size(671, 159);
      this.Click += new System.EventHandler(this.BinaryEditBox_Click);
      this.Enter += new System.EventHandler(this.BinaryEditBox_Enter);
      this.Leave += new System.EventHandler(this.BinaryEditBox_Leave);
      this.BackColorChanged += new System.EventHandler(this.BinaryEditBox_BackColorChanged);
      this.panelBinaryEdit.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    #region イベント&イベントハンドラ
    /// <summary>
    /// 選択が開始されるアドレスが変更されたときに発生するイベント
    /// </summary>
    public event SelectionStartChangedEventHandler SelectionStartChanged;

    /// <summary>
    /// 選択される長さが変更されたときに発生するイベント
    /// </summary>
    public event SelectionLengthChangedEventhandler SelectionLengthChanged;


    /// <summary>
    /// 選択位置が変更するときに呼び出されます。
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnSelectionStartChanged(SelectionChangedEventArgs e) {
      // Checks for null so that raising the event with no subscribers does nothing. The control
      // always subscribes itself in Initialize.
      if (this.SelectionStartChanged != null) {
        this.SelectionStartChanged(this, e);
      }
    }
    /// <summary>
    /// 選択範囲が変更するときに呼び出されます。
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnSelectionLengthChanged(SelectionChangedEventArgs e) {
      if (this.SelectionLengthChanged != null) {
        this.SelectionLengthChanged(this, e);
      }
    }
    #endregion

    /// <summary>
    /// スクロールの座標のオフセットを計算するための、
    /// 前回から変化した行数を格納しておくためのメンバです。
    /// </summary>
    private int scrolledRowsAddress = 0;
    /// <summary>
    /// スクロールの座標のオフセットを計算するための、
    /// 前回から変化した行数を格納しておくためのメンバです。
    /// </summary>
    private int scrolledRowsHex = 0;
    /// <summary>
    /// スクロールの座標のオフセットを計算するための、
    /// 前回から変化した行数を格納しておくためのメンバです。
    /// </summary>
    private int scrolledRowsAscii = 0;

    /// <summary>
    /// このコンポーネントの親フォームの Font プロパティに変更があっても
    /// 表示が変わらないよう、このプロパティは固定のフォントを返す。
    /// </summary>
    public override Font Font {
      // Always returns the shared static font, and the setter ignores values. The 9-point font
      // assigned in InitializeComponent therefore has no effect on drawing or measurement.
      get { return font; }
      set { }
    }
  }// クラス
}
