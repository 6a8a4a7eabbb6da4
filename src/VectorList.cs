/*
 * Collects the vectors of one frame and keeps a running gravity point for them. On Clear it pushes
 * a copy of itself into its own VectorListCache before emptying.
 */
using System.Collections.Generic;

namespace ValtaRix.CameraSensor
{
    public class VectorList : List<Vector>
    {
        private VectorListCache cache = new VectorListCache(Globals.CacheLevels);

        public System.Drawing.PointF GravityPoint = new System.Drawing.PointF(0, 0);
        public int Width = 160;
        public int Height = 120;

        public bool ShowCachedVectors = false;

        public bool ShowCurrentGravityCenter = true;
        public bool ShowOverallGravityCenter = true;

        //This is the renderer object assigned to this vector list
        public BitmapDataRenderer Renderer = null;

        public VectorList()
        {
        }

        public void Clear()
        {
            // The snapshot must be taken before base.Clear, or the cache would store an empty
            // list.
            cache.Store(this);
            base.Clear();
            GravityPoint = new System.Drawing.PointF(0,0);
        }

        public Vector AddFromRectangle(System.Drawing.Rectangle rect,System.Drawing.Rectangle container)
        {
            Vector v = new Vector();

            v.InitFromRectangle(rect, container);
            UpdateGravityPoint(v);
            Add(v);

            return(v);
        }

        internal void UpdateGravityPoint(Vector v)
        {
            // Each new center is averaged with the previous point, starting from (0,0), so later
            // vectors weigh more: centers (10,20) and then (30,0) give (5,10) and then (17.5,5).
            GravityPoint.X = (GravityPoint.X + v.Center.X) / 2;
            GravityPoint.Y = (GravityPoint.Y + v.Center.Y) / 2;
        }

        internal void Calculate()
        {
            // Starts again from (0,0) in list order, which gives the same result as adding the
            // vectors one by one.
            GravityPoint = new System.Drawing.PointF(0, 0);

            foreach (Vector v in this)
            {
                UpdateGravityPoint(v);
            }
        }
    }
}
