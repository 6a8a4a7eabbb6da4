namespace ValtaRix.CameraSensor
{
    /// <summary>
    /// One finished motion event, ready to upload.
    /// </summary>
    public class UploadItem
    {
        public string FirstThumbnail = null;
        public System.DateTime MotionStarted = System.DateTime.MinValue;
        public System.DateTime MotionEnded = System.DateTime.MinValue;
    }
}
