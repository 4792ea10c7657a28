// Stand-in for the script host that loads the plugin: what its progress channels report to.
namespace valratia.plugin.net
{
    public interface V8ProgressCallbacks
    {
        void Total(long total);
        void Position(long value);
        void Backward(bool backward);
        void Message(string message);
    }
}
