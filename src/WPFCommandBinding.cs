/*
 * Wraps a WPF CommandBinding in a script object with a command property that reads the bound
 * command and sets it from another script object's holder.
 */
using System.Windows.Input;

namespace valratia.plugin.net.bridge.UI {
    class WPFCommandBinding {
        public static V8ObjectImp Create(V8 v8) {
            var bind = new CommandBinding();
            var imp = new V8ObjectImp(v8, bind);
            imp.Property("command", delegate() {
                // Each read builds a new wrapper, so two reads return distinct wrapper instances
                // for the same command.
                return bind.Command == null ? null: new V8ObjectImp(v8, bind.Command);
            }, delegate(dynamic c) {
                V8ObjectImp o = (V8ObjectImp)c;
                // A null value leaves the existing command in place rather than clearing it.
                if(c != null) {
                    bind.Command = (ICommand)o.GetHolder();
                }
            });
            return imp;
        }
    }
}
