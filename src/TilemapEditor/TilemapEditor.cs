/*
 * Shows a tilemap as one cached bitmap and lets the mouse select, lift, move and paste blocks of
 * tiles. Every edit marks the changed cells in a dirty grid, and OnPaint redraws only those cells
 * into the bitmap before stretching it over the control, tiled when the tilemap repeats. A
 * floating selection keeps the cells it covers in underFloat, so moving it puts them back and
 * saves what lies under the new place. Edits push a full copy of the tilemap onto the undo stack,
 * which exists only after AllowUndo. Handlers of TilePropertyUpdate do the work of changing a
 * tile's own properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace TilemapEditor
{
    //Shows a tilemap and lets the user select, move, paste, flip and delete its tiles with the mouse.
    public class TilemapEditor : UserControl
    {
        /// <summary>
        /// Replaced as a whole by SetTilemap and Undo.
        /// </summary>
        Tilemap tilemap = new Tilemap();
        /// <summary>
        /// In cells; Rectangle.Empty means nothing is selected, which TilesAreSelected tests.
        /// </summary>
        Rectangle selection = Rectangle.Empty;
        //The cells that a floating selection covers, put back when it moves; null when nothing floats.
        Tilemap underFloat;
        /// <summary>
        /// Filled by CopyTiles with cloned tiles, so later edits to the tilemap don't change it.
        /// </summary>
        Tilemap clipboard;
        /// <summary>
        /// Null until AllowUndo; each entry is a full, cloned copy of the tilemap taken before a
        /// change.
        /// </summary>
        Stack<Tilemap> undoStack;
        /// <summary>
        /// (-1, -1) means no highlight; OnPaint draws it only when X is 0 or more.
        /// </summary>
        Point highlight = new Point(-1, -1);
        /// <summary>
        /// The cell where a drag selection began; not null only while that drag lasts.
        /// </summary>
        Point? selectionStart;
        /// <summary>
        /// The grabbed cell's offset from the selection's top-left, kept while the mouse holds a
        /// floating selection; a paste started by a click uses (0, 0), so the pasted block's
        /// top-left follows the cursor.
        /// </summary>
        Point? floatGrip;
        /// <summary>
        /// Set by MoveFloat, so OnMouseUp reports an undoable action only when the float really
        /// moved.
        /// </summary>
        bool floatMoved;
        //A selection lifted by the mouse is kept for Undo once it really moves.
        bool liftedWithoutUndo;
        /// <summary>
        /// The whole tilemap at TilePixelSize pixels per cell; disposed and set to null when that
        /// size or the tile count changes, and rebuilt by UpdateCanvas.
        /// </summary>
        Bitmap canvas;
        /// <summary>
        /// One flag per cell, kept the same size as the tilemap by ResizeTilemap.
        /// </summary>
        bool[,] dirty = new bool[0, 0];
        int tilePixelSize = 8;
        /// <summary>
        /// Used only while AutoMagnification is off.
        /// </summary>
        double magnification = 1;
        bool autoMagnification;
        bool repeatTilemap;
        Color backgroundColorTop = Color.Black;
        Color backgroundColorBottom = Color.Black;

        public event TileEventHandler TilePropertyUpdate;
        public event TileHoverEventHandler TileHover;
        public event TilesSelectedEventHandler TilesSelected;
        public event TilesSelectingEventHandler TilesSelecting;
        public event TileFloatPasteEventHandler TilesFloatPaste;
        public event EventHandler SelectionChanged;
        public event EventHandler UndoableActionOccurred;
        public event EventHandler SelectedTilesContextMenuShow;

        public TilemapEditor()
        {
            // Double buffering stops flicker, and ResizeRedraw repaints on resize so auto
            // magnification and repeating follow the new size.
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public int TileCountX
        {
            get { return tilemap.Width; }
            // Keeps the other dimension; resizing also drops the selection.
            set { ResizeTilemap(value, TileCountY); }
        }

        public int TileCountY
        {
            get { return tilemap.Height; }
            set { ResizeTilemap(TileCountX, value); }
        }

        public int TilePixelSize
        {
            get { return tilePixelSize; }
            set
            {
                // The canvas's pixel size depends on this, so it is thrown away and made again,
                // with every cell dirty, at the next paint.
                tilePixelSize = value;
                if (canvas != null)
                    canvas.Dispose();
                canvas = null;
                Invalidate();
            }
        }

        public double Magnification
        {
            get { return magnification; }
            set { magnification = value; Invalidate(); }
        }

        public bool AutoMagnification
        {
            get { return autoMagnification; }
            set { autoMagnification = value; Invalidate(); }
        }

        public bool RepeatTilemap
        {
            get { return repeatTilemap; }
            set { repeatTilemap = value; Invalidate(); }
        }

        public Color BackgroundColorTop
        {
            get { return backgroundColorTop; }
            set { backgroundColorTop = value; Invalidate(); }
        }

        public Color BackgroundColorBottom
        {
            get { return backgroundColorBottom; }
            set { backgroundColorBottom = value; Invalidate(); }
        }

        public bool CanModify { get; set; }

        //What a deleted cell becomes.
        public Tile DefaultTile { get; set; }

        public bool TilesAreSelected
        {
            get { return selection != Rectangle.Empty; }
        }

        public void SetTilemap(Tilemap newTilemap)
        {
            // The given tilemap itself is kept, not a copy, after being cut or padded with null
            // cells to the editor's size, so it matches the dirty grid and canvas.
            newTilemap.Resize(TileCountX, TileCountY);
            tilemap = newTilemap;
            ClearSelection();
            MarkDirty(TilemapBounds());
        }

        public void ResizeTilemap(int width, int height)
        {
            tilemap.Resize(width, height);
            // All flags start false, but the canvas is null, so UpdateCanvas marks every cell
            // dirty anyway.
            dirty = new bool[width, height];
            if (canvas != null)
                canvas.Dispose();
            canvas = null;
            ClearSelection();
            Invalidate();
        }

        public Tile GetTileAt(int x, int y)
        {
            return tilemap.GetAt(x, y);
        }

        public void SetTileAt(int x, int y, Tile tile)
        {
            // A clone is stored, so changing the caller's tile later doesn't change the cell; null
            // empties it.
            tilemap.SetAt(x, y, tile == null ? null : tile.Clone());
            MarkDirty(new Rectangle(x, y, 1, 1));
        }

        //The tiles' own graphics have changed: every tile draws itself anew.
        public void SetToFullRefresh()
        {
            ForEachTile(TilemapBounds(), tile => tile.InvalidateGraphics());
            MarkDirty(TilemapBounds());
        }

        public override void Refresh()
        {
            // Marking every cell first makes the paint draw every tile again into the canvas.
            MarkDirty(TilemapBounds());
            base.Refresh();
        }

        public void RequestAllTileUpdate()
        {
            // Unlike RequestSelectedTileUpdate, this pushes no undo entry and raises no
            // UndoableActionOccurred.
            ForEachTile(TilemapBounds(), RaiseTilePropertyUpdate);
            MarkDirty(TilemapBounds());
        }

        public void RequestSelectedTileUpdate()
        {
            if (!TilesAreSelected)
                return;
            // The snapshot comes before the handlers change the tiles, so Undo gets the tiles as
            // they were.
            PushUndo();
            ForEachTile(selection, RaiseTilePropertyUpdate);
            MarkDirty(selection);
            OnUndoableActionOccurred();
        }

        public Tilemap GetSelectedTiles()
        {
            // Tiles are cloned, so the result is independent of the tilemap.
            return tilemap.Copy(selection);
        }

        public Rectangle GetSelectedTilesBoundary()
        {
            return selection;
        }

        //Places copies of the tiles at (x, y) as a floating selection, which the mouse can move until it is placed.
        public void SetSelectedTilemap(int x, int y, Tilemap tiles)
        {
            // Fixes any earlier float in place before the undo snapshot, so the snapshot includes
            // it.
            PlaceFloat();
            PushUndo();
            // Clipped to the tilemap: a 4x4 block at (30, 0) on a 32-wide map gives a selection of
            // (30, 0, 2, 4); Place skips the cells that fall outside.
            selection = Rectangle.Intersect(new Rectangle(x, y, tiles.Width, tiles.Height), TilemapBounds());
            underFloat = tilemap.Copy(selection);
            // The tiles are cloned first, so the same clipboard can be pasted again.
            tilemap.Place(tiles.Copy(new Rectangle(0, 0, tiles.Width, tiles.Height)), new Point(x, y));
            MarkDirty(selection);
            OnSelectionChanged();
            OnUndoableActionOccurred();
        }

        public void DeselectTiles()
        {
            ClearSelection();
            OnSelectionChanged();
        }

        public void SelectAll()
        {
            PlaceFloat();
            selection = TilemapBounds();
            Invalidate();
            if (TilesSelected != null)
                TilesSelected(this, new TilesSelectedEventArgs());
            OnSelectionChanged();
        }

        public void HighlightTile(int x, int y)
        {
            highlight = new Point(x, y);
            Invalidate();
        }

        public void CutTiles()
        {
            // DeleteTiles pushes the undo entry, so one Undo brings the cut tiles back.
            CopyTiles();
            DeleteTiles();
        }

        public void CopyTiles()
        {
            if (TilesAreSelected)
                clipboard = GetSelectedTiles();
        }

        public void PasteTiles()
        {
            // Pastes at the selection's top-left, which is (0, 0) when nothing is selected.
            if (clipboard != null)
                SetSelectedTilemap(selection.X, selection.Y, clipboard);
        }

        public void DeleteTiles()
        {
            if (!TilesAreSelected)
                return;
            PlaceFloat();
            PushUndo();
            for (int y = selection.Top; y < selection.Bottom; y++)
                for (int x = selection.Left; x < selection.Right; x++)
                    tilemap.SetAt(x, y, DefaultTile == null ? null : DefaultTile.Clone());
            MarkDirty(selection);
            OnUndoableActionOccurred();
        }

        public void FlipSelectionHorizontally()
        {
            FlipSelection(true);
        }

        public void FlipSelectionVertically()
        {
            FlipSelection(false);
        }

        //Mirrors the selected cells' places; the handlers of TilePropertyUpdate flip each tile itself.
        void FlipSelection(bool horizontally)
        {
            if (!TilesAreSelected)
                return;
            PushUndo();
            // Without cloning, the same tile objects only change places. Horizontally, for a
            // selection at X 2 with width 3 (Right 5), cell x 2 takes copy index 5 - 1 - 2 = 2,
            // the rightmost, and x 4 takes index 0.
            Tilemap copy = tilemap.Copy(selection, false);
            ForEachCell(selection, (x, y) => tilemap.SetAt(x, y, horizontally ?
                copy.GetAt(selection.Right - 1 - x, y - selection.Y) : copy.GetAt(x - selection.X, selection.Bottom - 1 - y)));
            ForEachTile(selection, RaiseTilePropertyUpdate);
            MarkDirty(selection);
            OnUndoableActionOccurred();
        }

        public void AllowUndo()
        {
            undoStack = new Stack<Tilemap>();
        }

        public bool CanUndo()
        {
            return undoStack != null && undoStack.Count > 0;
        }

        public void Undo()
        {
            // Goes through SetTilemap, which drops the selection and any float and redraws every
            // cell; CanUndo tells whether an entry exists.
            SetTilemap(undoStack.Pop());
            OnSelectionChanged();
        }

        Rectangle TilemapBounds()
        {
            return new Rectangle(0, 0, TileCountX, TileCountY);
        }

        void PushUndo()
        {
            // Nothing is kept unless AllowUndo was called.
            if (undoStack != null)
                undoStack.Push(tilemap.Copy(TilemapBounds()));
        }

        void ForEachCell(Rectangle area, Action<int, int> action)
        {
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    action(x, y);
        }

        void ForEachTile(Rectangle area, Action<Tile> action)
        {
            ForEachCell(area, (x, y) =>
            {
                // Empty cells are skipped, so actions never get null.
                if (tilemap.GetAt(x, y) != null)
                    action(tilemap.GetAt(x, y));
            });
        }

        void RaiseTilePropertyUpdate(Tile tile)
        {
            if (TilePropertyUpdate != null)
                TilePropertyUpdate(this, new TileEventArgs(tile));
        }

        void OnSelectionChanged()
        {
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        void OnUndoableActionOccurred()
        {
            if (UndoableActionOccurred != null)
                UndoableActionOccurred(this, EventArgs.Empty);
        }

        //A floating selection stays where it is now.
        void PlaceFloat()
        {
            // The float's tiles stay in the tilemap and the covered cells can no longer come back;
            // the selection itself stays.
            underFloat = null;
            liftedWithoutUndo = false;
        }

        void ClearSelection()
        {
            PlaceFloat();
            selection = Rectangle.Empty;
            Invalidate();
        }

        void MoveFloat(Point destination)
        {
            // Keeps the whole float inside: on a 32-wide map a 4-wide selection asked for X 30
            // goes to 28.
            destination.X = Math.Max(0, Math.Min(destination.X, TileCountX - selection.Width));
            destination.Y = Math.Max(0, Math.Min(destination.Y, TileCountY - selection.Height));
            // A grab without motion changes nothing and pushes no undo entry.
            if (destination == selection.Location)
                return;
            // The snapshot is taken before any cell changes, so Undo shows the lifted tiles where
            // they were.
            if (liftedWithoutUndo)
                PushUndo();
            liftedWithoutUndo = false;
            Tilemap floating = tilemap.Copy(selection, false);
            // The covered cells go back before the new underFloat is copied, so where the old and
            // new places overlap, the restored cells are saved rather than the float's own tiles.
            tilemap.Place(underFloat, selection.Location);
            MarkDirty(selection);
            selection.Location = destination;
            underFloat = tilemap.Copy(selection, false);
            tilemap.Place(floating, destination);
            MarkDirty(selection);
            floatMoved = true;
        }

        double CellScale
        {
            get
            {
                // Fixed scale: pixels per tile times magnification.
                if (!AutoMagnification || TileCountX == 0 || TileCountY == 0)
                    return TilePixelSize * Magnification;
                // Fits the whole tilemap: a 512x300 client and 32x28 tiles give min(16, 10.71) =
                // 10.71, never below 1.
                return Math.Max(Math.Min((double)ClientSize.Width / TileCountX, (double)ClientSize.Height / TileCountY), 1);
            }
        }

        //The cell under a point of the control; null outside the tilemap, unless it repeats.
        Point? CellAt(Point location)
        {
            int x = (int)Math.Floor(location.X / CellScale);
            int y = (int)Math.Floor(location.Y / CellScale);
            // The double modulo wraps negative cells too: x -1 with 32 columns gives (-1 % 32 +
            // 32) % 32 = 31.
            if (RepeatTilemap && TileCountX > 0 && TileCountY > 0)
                return new Point(((x % TileCountX) + TileCountX) % TileCountX, ((y % TileCountY) + TileCountY) % TileCountY);
            if (x < 0 || y < 0 || x >= TileCountX || y >= TileCountY)
                return null;
            return new Point(x, y);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Point? cell = CellAt(e.Location);
            if (cell == null)
                return;
            if (e.Button == MouseButtons.Right)
            {
                // A right click only opens the menu when it lands on the selection.
                if (selection.Contains(cell.Value) && SelectedTilesContextMenuShow != null)
                    SelectedTilesContextMenuShow(this, EventArgs.Empty);
                return;
            }
            if (e.Button != MouseButtons.Left)
                return;

            if (CanModify)
            {
                // Clicking inside the selection grabs it to move instead of starting a new
                // selection.
                if (selection.Contains(cell.Value))
                {
                    //Lift the selection: the cells it leaves become default tiles.
                    if (underFloat == null)
                    {
                        // Filling underFloat with default tiles makes the first move leave default
                        // tiles behind; the undo entry waits until that move.
                        liftedWithoutUndo = true;
                        underFloat = new Tilemap();
                        underFloat.Resize(selection.Width, selection.Height);
                        ForEachCell(new Rectangle(Point.Empty, selection.Size), (x, y) =>
                            underFloat.SetAt(x, y, DefaultTile == null ? null : DefaultTile.Clone()));
                    }
                    floatGrip = new Point(cell.Value.X - selection.X, cell.Value.Y - selection.Y);
                    floatMoved = false;
                    return;
                }

                PlaceFloat();
                // Lets handlers paste tiles at the clicked cell; when one handles it, the click
                // only grips that paste.
                TileFloatPasteEventArgs paste = new TileFloatPasteEventArgs(new Rectangle(cell.Value, new Size(1, 1)));
                if (TilesFloatPaste != null)
                    TilesFloatPaste(this, paste);
                if (paste.Handled)
                {
                    floatGrip = Point.Empty;
                    floatMoved = false;
                    return;
                }
            }

            // Clearing also fixes any float in place before a new drag selection starts.
            ClearSelection();
            selectionStart = cell;
            UpdateSelecting(cell.Value);
        }

        void UpdateSelecting(Point cell)
        {
            Point start = selectionStart.Value;
            // Both corner cells are included: from (5, 3) to (2, 4) gives left 2, top 3, right 6,
            // bottom 5, a 4x2 area.
            selection = Rectangle.FromLTRB(Math.Min(start.X, cell.X), Math.Min(start.Y, cell.Y),
                Math.Max(start.X, cell.X) + 1, Math.Max(start.Y, cell.Y) + 1);
            Invalidate();
            if (TilesSelecting != null)
                TilesSelecting(this, new TilesSelectingEventArgs(selection));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point? cell = CellAt(e.Location);
            if (cell == null)
                return;
            if (TileHover != null)
                TileHover(this, new TileHoverEventArgs(GetTileAt(cell.Value.X, cell.Value.Y), cell.Value.X, cell.Value.Y));
            // Both must be set: a grip with no float left to move falls through to drag selection.
            if (floatGrip != null && underFloat != null)
                MoveFloat(new Point(cell.Value.X - floatGrip.Value.X, cell.Value.Y - floatGrip.Value.Y));
            else if (selectionStart != null)
                UpdateSelecting(cell.Value);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A float that was moved is reported once, when the button is released.
            if (floatGrip != null && floatMoved)
                OnUndoableActionOccurred();
            floatGrip = null;
            if (selectionStart == null)
                return;
            selectionStart = null;
            if (TilesSelected != null)
                TilesSelected(this, new TilesSelectedEventArgs());
            OnSelectionChanged();
        }

        void MarkDirty(Rectangle area)
        {
            // Clipped to the tilemap so no dirty flag is written out of range.
            ForEachCell(Rectangle.Intersect(area, TilemapBounds()), (x, y) => dirty[x, y] = true);
            Invalidate();
        }

        //Draws the tiles that changed into one picture of the whole tilemap.
        void UpdateCanvas()
        {
            if (canvas == null)
            {
                // At least 1x1 pixel, since a Bitmap can't have a zero size.
                canvas = new Bitmap(Math.Max(1, TileCountX * TilePixelSize), Math.Max(1, TileCountY * TilePixelSize), PixelFormat.Format32bppArgb);
                ForEachCell(TilemapBounds(), (x, y) => dirty[x, y] = true);
            }
            using (Graphics g = Graphics.FromImage(canvas))
            {
                g.InterpolationMode = InterpolationMode.NearestNeighbor;
                ForEachCell(TilemapBounds(), (x, y) =>
                {
                    if (!dirty[x, y])
                        return;
                    dirty[x, y] = false;
                    Rectangle cell = new Rectangle(x * TilePixelSize, y * TilePixelSize, TilePixelSize, TilePixelSize);
                    // The clip limits the clear to this cell, so transparent parts of the new tile
                    // don't show the old picture.
                    g.SetClip(cell);
                    g.Clear(Color.Transparent);
                    g.ResetClip();
                    if (tilemap.GetAt(x, y) != null)
                        using (Bitmap bitmap = tilemap.GetAt(x, y).GenerateBitmap())
                            g.DrawImage(bitmap, cell);
                });
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (ClientSize.Width > 0 && ClientSize.Height > 0)
                using (LinearGradientBrush gradient = new LinearGradientBrush(ClientRectangle, BackgroundColorTop, BackgroundColorBottom, 90f))
                    e.Graphics.FillRectangle(gradient, ClientRectangle);
            if (TileCountX == 0 || TileCountY == 0)
                return;
            UpdateCanvas();

            double scale = CellScale;
            int width = (int)(TileCountX * scale);
            int height = (int)(TileCountY * scale);
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            // With nearest neighbor scaling, the half-pixel offset keeps each enlarged pixel
            // aligned with its cell.
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            // With repeating on, copies of the canvas step from (0, 0) by its scaled size until
            // the client area is covered; otherwise one copy is drawn.
            for (int y = 0; y < (RepeatTilemap ? ClientSize.Height : 1); y += height)
                for (int x = 0; x < (RepeatTilemap ? ClientSize.Width : 1); x += width)
                    e.Graphics.DrawImage(canvas, new Rectangle(x, y, width, height));

            e.Graphics.PixelOffsetMode = PixelOffsetMode.Default;
            if (TilesAreSelected)
                using (Pen pen = new Pen(underFloat != null ? Color.Yellow : Color.White) { DashStyle = DashStyle.Dash })
                    e.Graphics.DrawRectangle(pen, (int)(selection.X * scale), (int)(selection.Y * scale),
                        (int)(selection.Width * scale) - 1, (int)(selection.Height * scale) - 1);
            if (highlight.X >= 0)
                e.Graphics.DrawRectangle(Pens.Red, (int)(highlight.X * scale), (int)(highlight.Y * scale), (int)scale - 1, (int)scale - 1);
        }
    }
}
