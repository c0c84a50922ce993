/*
 * Drives a TilemapEditor through its mouse handlers and methods, checking selection, copy and
 * paste, moving, flipping, undo and the events it raises. Every test starts from NewEditor's 4x4
 * map of 8-pixel cells, whose tile numbers show where each tile came from. At magnification 1,
 * pixel (x, y) falls in cell (x / 8, y / 8). NumberTile is a minimal Tile whose only state is its
 * number.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TilemapEditor;
using Xunit;
using Editor = TilemapEditor.TilemapEditor;

namespace Tests
{
    public class TilemapEditorTests
    {
        class NumberTile : Tile
        {
            public int Number;

            public override Tile Clone()
            {
                // A new instance with the same number, so tests can tell copies from originals
                // with Assert.NotSame.
                return new NumberTile { Number = Number };
            }

            public override T Clone<T>()
            {
                return (T)Clone();
            }

            public override void InvalidateGraphics()
            {
            }

            public override Bitmap GenerateBitmap()
            {
                return new Bitmap(8, 8);
            }
        }

        //A 4x4 editor whose cell (x, y) holds tile y * 4 + x.
        static Editor NewEditor(bool canModify = true)
        {
            // canModify false gives an editor that selects but does not edit, as the first and
            // last tests use.
            Editor editor = new Editor { TileCountX = 4, TileCountY = 4, TilePixelSize = 8, CanModify = canModify };
            for (int y = 0; y < 4; y++)
                for (int x = 0; x < 4; x++)
                    editor.SetTileAt(x, y, new NumberTile { Number = y * 4 + x });
            // Tile 99 is what a vacated cell receives, which lets the move test spot emptied
            // cells.
            editor.DefaultTile = new NumberTile { Number = 99 };
            editor.AllowUndo();
            return editor;
        }

        static int At(Editor editor, int x, int y)
        {
            return ((NumberTile)editor.GetTileAt(x, y)).Number;
        }

        [Fact]
        public void DragSelectsARectangleInEveryEditor()
        {
            Editor editor = NewEditor(false);
            List<Rectangle> selecting = new List<Rectangle>();
            int selected = 0, changed = 0;
            Point hovered = Point.Empty;
            int menus = 0;
            editor.TilesSelecting += (s, e) => selecting.Add(e.Bounds);
            editor.TileHover += (s, e) => hovered = new Point(e.X * 100 + ((NumberTile)e.Tile).Number, e.Y);
            editor.SelectedTilesContextMenuShow += (s, e) => menus++;
            editor.TilesSelected += (s, e) => selected++;
            editor.SelectionChanged += (s, e) => changed++;
            // The drag runs from cell (2, 0) to cell (0, 1); the corners are ordered, giving (0,
            // 0, 3, 2), which holds tiles 0, 1, 2, 4, 5, 6.
            Stand.Drag(editor, 20, 4, 4, 12);

            Assert.Equal(new Rectangle(0, 0, 3, 2), editor.GetSelectedTilesBoundary());
            Assert.Equal(new Rectangle(0, 0, 3, 2), selecting.Last());
            Assert.Equal(1, selected);
            Assert.True(changed > 0);
            Tilemap tiles = editor.GetSelectedTiles();
            Assert.Equal(new[] { 0, 1, 2, 4, 5, 6 }, new[] { tiles.GetAt(0, 0), tiles.GetAt(1, 0), tiles.GetAt(2, 0), tiles.GetAt(0, 1), tiles.GetAt(1, 1), tiles.GetAt(2, 1) }
                .Select(tile => ((NumberTile)tile).Number));
            // GetSelectedTiles returns copies, not the editor's own tiles.
            Assert.NotSame(editor.GetTileAt(0, 0), tiles.GetAt(0, 0));
            // hovered keeps only the last event: the end point (4, 12) is cell (0, 1), holding
            // tile 4.
            Assert.Equal(new Point(0 * 100 + 4, 1), hovered);
            // Cell (3, 3) lies outside the selection and raises no menu; cell (0, 0) lies inside
            // and raises one.
            Stand.Click(editor, 28, 28, System.Windows.Forms.MouseButtons.Right);
            Stand.Click(editor, 4, 4, System.Windows.Forms.MouseButtons.Right);
            Assert.Equal(1, menus);
            editor.DeselectTiles();
            Assert.Equal(Rectangle.Empty, editor.GetSelectedTilesBoundary());
        }

        [Fact]
        public void CopyPasteAndDraggingTheFloatPlacesCopies()
        {
            Editor editor = NewEditor();
            int undoable = 0;
            editor.UndoableActionOccurred += (s, e) => undoable++;
            Stand.Drag(editor, 0, 0, 12, 0);         //cells (0,0)-(1,0)
            editor.CopyTiles();
            editor.PasteTiles();                     //floats where the selection is
            // Gripping the float at cell (0, 0) and releasing on (2, 2) shifts it two cells each
            // way, to (2, 2)-(3, 2); the source cells keep their tiles.
            Stand.Drag(editor, 4, 4, 20, 20);        //grip cell (0,0) -> (2,2)

            Assert.Equal(new Rectangle(2, 2, 2, 1), editor.GetSelectedTilesBoundary());
            Assert.Equal(new[] { 0, 1 }, new[] { At(editor, 2, 2), At(editor, 3, 2) });
            Assert.Equal(new[] { 0, 1 }, new[] { At(editor, 0, 0), At(editor, 1, 0) });
            Assert.NotSame(editor.GetTileAt(0, 0), editor.GetTileAt(2, 2));
            // Two undoable actions are counted over the paste and the float's move.
            Assert.Equal(2, undoable);

            //A click outside places the float; the next drag selects again.
            Stand.Click(editor, 4, 28);
            // The float stays where it was placed, and the click lands in cell (0, 3), which
            // becomes the one-cell selection.
            Assert.Equal(new Rectangle(0, 3, 1, 1), editor.GetSelectedTilesBoundary());
            Assert.Equal(new[] { 0, 1 }, new[] { At(editor, 2, 2), At(editor, 3, 2) });
        }

        [Fact]
        public void DraggingASelectionMovesItAndLeavesDefaultTiles()
        {
            Editor editor = NewEditor();
            Stand.Drag(editor, 8, 8, 8, 8);          //cell (1,1)
            Stand.Click(editor, 8, 8);               //a click on it changes nothing
            Assert.False(editor.CanUndo());
            // The moved tile replaces the one under it, and its old cell receives the default tile
            // 99.
            Stand.Drag(editor, 8, 8, 24, 8);         //to (3,1)
            Assert.Equal(5, At(editor, 3, 1));
            Assert.Equal(99, At(editor, 1, 1));
            // Tile 7, covered at (3, 1), comes back once the selection moves off.
            Stand.Drag(editor, 24, 8, 16, 8);        //on to (2,1): (3,1) gets its own tile back
            Assert.Equal(5, At(editor, 2, 1));
            Assert.Equal(7, At(editor, 3, 1));
            // A single Undo reverts both moves, bringing back 5, 6 and 7.
            editor.Undo();
            Assert.Equal(new[] { 5, 6, 7 }, new[] { At(editor, 1, 1), At(editor, 2, 1), At(editor, 3, 1) });

            //Undo after the tilemap shrinks keeps the new size.
            Stand.Drag(editor, 0, 0, 0, 0);
            editor.DeleteTiles();
            editor.ResizeTilemap(2, 2);
            editor.Undo();
            // After ResizeTilemap(2, 2), Undo restores tile 0 at (0, 0) but keeps the 2x2 size.
            Assert.Equal(new[] { 2, 2, 0 }, new[] { editor.TileCountX, editor.TileCountY, At(editor, 0, 0) });
            // Cell (1, 1) lies inside the 2x2 map, so setting it must still work after the undo.
            editor.SetTileAt(1, 1, editor.DefaultTile);
        }

        [Fact]
        public void FlipMirrorsTheSelectionAndUpdatesEachTile()
        {
            Editor editor = NewEditor();
            List<Tile> updated = new List<Tile>();
            editor.TilePropertyUpdate += (s, e) => updated.Add(e.Tile);
            // The drag covers cells (0, 0) to (0, 3), tiles 0, 4, 8 and 12.
            Stand.Drag(editor, 0, 0, 0, 24);         //column 0
            editor.FlipSelectionVertically();
            Assert.Equal(new[] { 12, 8, 4, 0 }, Enumerable.Range(0, 4).Select(y => At(editor, 0, y)));
            // TilePropertyUpdate fires once for each of the four flipped tiles.
            Assert.Equal(4, updated.Count);
        }

        [Fact]
        public void ClickRaisesFloatPasteAtTheCellUnderTheMouse()
        {
            Editor editor = NewEditor();
            // At magnification 2 a cell spans 16 pixels, so (40, 20) falls in cell (2, 1), a 1x1
            // destination.
            editor.Magnification = 2;
            Rectangle destination = Rectangle.Empty;
            editor.TilesFloatPaste += (s, e) => destination = e.DestinationRectangle;
            Stand.Click(editor, 40, 20);
            Assert.Equal(new Rectangle(2, 1, 1, 1), destination);

            Editor selector = NewEditor(false);
            bool raised = false;
            selector.TilesFloatPaste += (s, e) => raised = true;
            // An editor that cannot modify raises no float paste on a click.
            Stand.Click(selector, 4, 4);
            Assert.False(raised);
        }
    }
}
