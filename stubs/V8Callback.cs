// Stand-in for the script host that loads the plugin: what the engine calls on a native object.
namespace valratia.plugin.net
{
    public interface V8Callback
    {
        object Method(string name, object p1, object p2, object p3, object p4, object p5);
        object Get(string name);
        void Set(string name, object value);
        void Detach();
    }
}
