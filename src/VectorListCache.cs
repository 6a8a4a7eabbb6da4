/*
 * Keeps a bounded history of VectorList snapshots and enumerates them from newest to oldest.
 */
using System.Collections.Generic;

namespace ValtaRix.CameraSensor
{
    public class VectorListCache : System.Collections.IEnumerable
    {
        public List<VectorList> cache = new List<VectorList>();

        public System.Drawing.PointF OverallGravityPoint = new System.Drawing.PointF(0, 0);

        int CacheLevels = Globals.CacheLevels;

        public VectorListCache(int cacheLevels)
        {
            CacheLevels = cacheLevels;
        }

        public void Store(VectorList vectorList)
        {
            VectorList vList = new VectorList();

            // AddRange copies references, so the snapshot shares its Vector objects with the
            // source list; GravityPoint is a struct and is copied by value.
            vList.AddRange(vectorList);
            vList.GravityPoint = vectorList.GravityPoint;
            cache.Add(vList);

            // With CacheLevels 3, the fourth Store removes index 0, which is the oldest snapshot.
            if (cache.Count > CacheLevels)
            {
                cache.RemoveAt(0);
            }
        }

        //Enumerator
        public System.Collections.IEnumerator GetEnumerator()
        {
            return (new VectorListCacheEnumerator(this));
        }
    }

    public class VectorListCacheEnumerator : System.Collections.IEnumerator
    {
        private VectorListCache list = null;
        public int CurrentPosition = 0;

        public VectorListCacheEnumerator(VectorListCache aList)
        {
            list = aList;
            // The position starts one past the last index, and MoveNext steps down before Current
            // is read, so Current is valid only after MoveNext; a cache of three yields indices 2,
            // 1 and 0.
            CurrentPosition = list.cache.Count;
        }

        public object Current
        {
            get
            {
                return (list.cache[CurrentPosition]);
            }
        }

        public bool MoveNext()
        {
            if (CurrentPosition > 0)
            {
                CurrentPosition--;
                return true;
            }
            else
                return false;
        }

        public void Reset()
        {
            CurrentPosition = list.cache.Count;
        }
    }
}
