/*
 * Defines the handler signature taking a sender and EveryFrameEventArgs.
 */
namespace ValtaRix.CameraSensor
{
    public delegate void EveryFrameEventHandler(object sender, EveryFrameEventArgs e);
}
