// Stand-in for the script host that loads the plugin: the levels of its log.
namespace valratia.plugin.net
{
    public enum V8LogMessage
    {
        Info,
        Warning
    }
}
