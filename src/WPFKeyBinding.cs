/*
 * Defines a command that forwards execution to a script object's clicked method. It also builds
 * KeyBinding script objects that use this command and expose key and modifiers as converter
 * strings such as F5 or Ctrl+Shift.
 */
using System;
using System.Windows.Input;

namespace valratia.plugin.net.bridge.UI {
    /// <summary>
    /// CanExecute always returns true, so WPF never disables a source bound to this command.
    /// Execute ignores its parameter.
    /// </summary>
    class V8Command: ICommand {
        protected V8ObjectImp m_imp;
        public V8Command(V8ObjectImp imp) {
            m_imp = imp;
        }

        public bool CanExecute(object parameter) {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter) {
            m_imp.CallMethod("clicked", null);
        }
    }

    public class WPFKeyBinding {
        public static V8ObjectImp Create(V8 v8) {
            var kb = new KeyBinding();
            var imp = new V8ObjectImp(v8, kb);
            // The binding starts with a command that wraps its own script object, so pressing the
            // key combination calls that object's clicked method.
            kb.Command = new V8Command(imp);
            var keyconvert = new KeyConverter();
            var modconvert = new ModifierKeysConverter();
            imp.Property("key", delegate() {
                return keyconvert.ConvertToString(kb.Key);
            }, delegate(dynamic k) {
                kb.Key = (Key)keyconvert.ConvertFromString(k.ToString());
            });
            imp.Property("modifier", delegate () {
                return modconvert.ConvertToString(kb.Modifiers);
            }, delegate(dynamic m) {
                kb.Modifiers = (ModifierKeys)modconvert.ConvertFromString(m.ToString());
            });
            // mod is an alias of modifier and reads and writes the same Modifiers value.
            imp.Property("mod", delegate () {
                return modconvert.ConvertToString(kb.Modifiers);
            }, delegate(dynamic m) {
                kb.Modifiers = (ModifierKeys)modconvert.ConvertFromString(m.ToString());
            });
            imp.Property("command", delegate() {
                return kb.Command == null ? null: new V8ObjectImp(v8, kb.Command);
            }, delegate(dynamic c) {
                // A null value keeps the current command. Otherwise the other object's holder must
                // be an ICommand, or the cast throws.
                V8ObjectImp o = (V8ObjectImp)c;
                if(c != null) {
                    kb.Command = (ICommand)o.GetHolder();
                }
            });
            return imp;
        }
    }
}
