namespace ValtaRix.CameraSensor
{
    public static class Globals
    {
        //How many past vector lists each VectorList keeps in its cache
        public static int CacheLevels = 3;
    }
}
