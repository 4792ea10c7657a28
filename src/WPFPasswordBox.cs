using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFPasswordBox
    {
        /// <summary>
        /// A PasswordBox. Each change of the password calls the script's "changed" method with no
        /// arguments.
        /// </summary>
        public static V8ObjectImp Create(V8 v8)
        {
            PasswordBox box = new PasswordBox();
            V8ObjectImp obj = new V8ObjectImp(v8, box);
            new WPFFrameworkElement<PasswordBox>(obj, box, v8);
            new WPFControl<PasswordBox>(obj, box, v8);

            obj.Property("password", () => box.Password, (p) => { box.Password = p.ToString(); });
            box.PasswordChanged += (sender, ev) =>
            {
                obj.CallMethod("changed", null);
            };

            return obj;
        }
    }
}
