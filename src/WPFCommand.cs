/*
 * Creates a script object that holds a command calling that object's own clicked method.
 */
namespace valratia.plugin.net.bridge.UI {
    class WPFCommand {
        public static V8ObjectImp Create(V8 v8) {
            var imp = new V8ObjectImp(v8);
            imp.SetHolder(new V8Command(imp));
            return imp;
        }
    }
}
