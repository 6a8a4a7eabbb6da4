/*
 * Holds one detected region as a center point relative to (160,120), its area as a fraction of a
 * container's area, and a VectorRenderer that draws it.
 */
namespace ValtaRix.CameraSensor
{
    public class Vector
    {
        public System.Drawing.Point Center;
        public float Weight = 0;
        public float Angle = 0;
        public object Group = null;

        public BitmapDataRenderer Renderer = null;

        public Vector()
        {
            Renderer = new VectorRenderer(this); 
        }

        public void InitFromRectangle(System.Drawing.Rectangle rect, System.Drawing.Rectangle Container)
        {
            // Rect (100,80,40,20) gives center (100-160+20, 80-120+10) = (-40,-30).
            Center = new System.Drawing.Point(rect.Left-160 + (rect.Width / 2),
                                              rect.Top-120 + (rect.Height / 2));
            Weight = (float)(rect.Width * rect.Height) / (Container.Width * Container.Height);
            Angle = 0;
            Group = null;
        }
    }
}
