/*
 * Loads a XAML resource dictionary through a UserControl and uses its flat style to build
 * script-wrapped Buttons. Those buttons get button-base, control and content properties plus
 * default and cancel flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace valratia.plugin.net.bridge.UI
{
    public class WPFFlatButton : UserControl
    {
        private bool m_loaded;
        /// <summary>
        /// Read once from a throwaway instance's resources and shared by every button that Create
        /// makes. A missing key yields null, which leaves those buttons on the default style.
        /// </summary>
        private static Style m_style = (Style)new WPFFlatButton().Resources["s_flatStyle"];

        public WPFFlatButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The m_loaded flag makes the XAML load only once, however often this is called; a load
        /// failure is caught and ignored.
        /// </summary>
        public void InitializeComponent()
        {
            if (m_loaded)
            {
                return;
            }

            m_loaded = true;

            Uri uri = new Uri(@"/UI;component/wpfflatbutton.xaml", UriKind.Relative);
            try
            {
                Application.LoadComponent(this, uri);
            }
            catch (Exception)
            {
            }
        }

        public static V8ObjectImp Create(V8 v8)
        {
            Button btn = new Button();
            btn.Style = m_style;
            V8ObjectImp imp = new V8ObjectImp(v8, btn);
            new WPFFrameworkElement<Button>(imp, btn, v8);
            new WPFContentControl<Button>(imp, btn, v8);
            new WPFControl<Button>(imp, btn, v8);
            new WPFButtonBase<Button>(imp, btn, v8);

            imp.Property("default",
                new V8ObjectImp.getter(() => { return btn.IsDefault; }),
                new V8ObjectImp.setter((object d) => { btn.IsDefault = Convert.ToBoolean(d); }));
            imp.Property("cancel",
                new V8ObjectImp.getter(() => { return btn.IsCancel; }),
                new V8ObjectImp.setter((object d) => { btn.IsCancel = Convert.ToBoolean(d); }));

            return imp;
        }
    }
}
