/*
 * Draws detected vectors as small markers onto locked bitmap data with AForge drawing calls. Each
 * Vector gets a VectorRenderer from its constructor. VectorListRenderer walks a VectorList, gives
 * each vector's renderer the target bitmap data and color, and then calls Draw. Vector coordinates
 * are stored relative to the point (160,120), so every drawing call adds that offset back to reach
 * pixel coordinates.
 */
using AForge.Imaging;

namespace ValtaRix.CameraSensor
{
    public class BitmapDataRenderer
    {
        //this is the image itself
        public System.Drawing.Imaging.BitmapData BitmapData = null;

        //this is the core object to be rendered
        public object CoreObject = null;

        public virtual void Draw()
        {

        }
    }

    public class VectorRenderer : BitmapDataRenderer
    {
        Vector vector = null;

        public System.Drawing.Imaging.BitmapData bmpData = null;
        public System.Drawing.Color color = System.Drawing.Color.White;

        public VectorRenderer(object obj)
        {
            vector = obj as Vector; 
        }

        public override void Draw()
        {
            // bmpData has to be set before Draw runs, or nothing is drawn; VectorListRenderer.Draw
            // sets it for each item.
            if (bmpData == null)
                return;

            BitmapData = bmpData;

            // The two 3-pixel lines form a plus sign; a center of (-40,-30) lands at pixel
            // (120,90).
            Drawing.Line(bmpData, new System.Drawing.Point(160 + vector.Center.X - 1, 120 + vector.Center.Y), new System.Drawing.Point(160 + vector.Center.X + 1, 120 + vector.Center.Y), color);
            Drawing.Line(bmpData, new System.Drawing.Point(160 + vector.Center.X, 120 + vector.Center.Y - 1), new System.Drawing.Point(160 + vector.Center.X, 120 + vector.Center.Y + 1), color);
        }
    }

    public class VectorListRenderer : BitmapDataRenderer
    {
        VectorList vectorList = null;

        public VectorListRenderer(object obj)
        {
            vectorList = obj as VectorList; 
        }

        internal void Draw(System.Drawing.Imaging.BitmapData bitmapData,System.Drawing.Color color)
        {
            // The casts assume each item's Renderer is still the VectorRenderer that the Vector
            // constructor created.
            foreach (Vector item in vectorList)
            {
                ((VectorRenderer)item.Renderer).bmpData = bitmapData;
                ((VectorRenderer)item.Renderer).color = color;
                item.Renderer.Draw();
            }
        }

        internal void DrawBigPoint(System.Drawing.Imaging.BitmapData bitmapData,System.Drawing.PointF point,int Weight, System.Drawing.Color color)
        {
            // Weight / 2 is integer division, so Weight 5 gives an offset of 2 and a 5-pixel
            // square that starts two pixels left of the point and two pixels above it.
            System.Drawing.RectangleF rect = new System.Drawing.RectangleF(160f + point.X - Weight / 2, 120f + point.Y - Weight / 2, Weight, Weight);
            Drawing.FillRectangle(bitmapData, System.Drawing.Rectangle.Round(rect), color);
        }
    }
}
