/*
 * Declares the handler delegates and argument types for tile clicks, hovers, selection, float
 * pastes and moves. Their data are set only through constructors, except
 * TileFloatPasteEventArgs.Handled, which a handler sets to report back to the raiser.
 * TilesSelectedEventArgs and TileMoveEventArgs carry no data, and no delegate here takes
 * TileMoveEventArgs.
 */
using System;
using System.Drawing;

namespace TilemapEditor
{
    public delegate void TileEventHandler(object sender, TileEventArgs e);
    public delegate void TileHoverEventHandler(object sender, TileHoverEventArgs e);
    public delegate void TilesSelectedEventHandler(object sender, TilesSelectedEventArgs e);
    public delegate void TilesSelectingEventHandler(object sender, TilesSelectingEventArgs e);
    public delegate void TileFloatPasteEventHandler(object sender, TileFloatPasteEventArgs e);

    public class TileEventArgs : EventArgs
    {
        public Tile Tile { get; private set; }

        public TileEventArgs(Tile tile)
        {
            Tile = tile;
        }
    }

    public class TileHoverEventArgs : EventArgs
    {
        public Tile Tile { get; private set; }
        public int X { get; private set; }
        public int Y { get; private set; }

        public TileHoverEventArgs(Tile tile, int x, int y)
        {
            Tile = tile;
            X = x;
            Y = y;
        }
    }

    public class TilesSelectedEventArgs : EventArgs
    {
    }

    public class TilesSelectingEventArgs : EventArgs
    {
        public Rectangle Bounds { get; private set; }

        public TilesSelectingEventArgs(Rectangle bounds)
        {
            Bounds = bounds;
        }
    }

    //Raised by a click in an editor that can be modified; a handler that places tiles there with
    //SetSelectedTilemap sets Handled.
    public class TileFloatPasteEventArgs : EventArgs
    {
        public Rectangle DestinationRectangle { get; private set; }
        public bool Handled { get; set; }

        public TileFloatPasteEventArgs(Rectangle destinationRectangle)
        {
            DestinationRectangle = destinationRectangle;
        }
    }

    public class TileMoveEventArgs : EventArgs
    {
    }
}
