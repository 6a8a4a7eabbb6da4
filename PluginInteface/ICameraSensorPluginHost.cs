namespace PluginInteface
{
    /// <summary>
    /// The program that loads the plugins.
    /// </summary>
    public interface ICameraSensorPluginHost
    {
        bool Reigster(ICameraSensorPlugin iPlugin);
    }
}
