using System;
using System.Windows;
using System.Windows.Threading;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Concurrent;

namespace valratia.plugin.net.bridge.UI
{
    /// \ingroup bridge_ui bridge.ui-init-ui.cs
    /// init ui capabilities and module.
    /// 
    /// The class satisfies requirements of WPF GUI interfaces to run its own
    /// UI loop through Dispatcher. As the object allow creation of windows it
    /// must explicitly call StartUI() method to initiate and run the UI thread.
    ///
    /// It must be invoked through a default implementation of component
    /// initialization.  A module should include before()/after() callbacks for
    /// loading and unloading appropriate bridge components.
    /// 
    /// All operations with GUI required operation in the dispatcher
    /// thread and must be dispatched to UI through given dispatcher object.
    /// The bridge plugin framework do this routine, but for third
    /// party and new components it is required to pay attention
    /// and to follow the rule.
    /// 
    /// module "ui" {
    ///   uses "init-ui"
    ///   
    ///   after: function(flush) {
    ///      // Close window
    ///      main_win.Close();
    ///   }
    ///
    ///   main: function(serv) {
    /// 
    ///     // Create window
    ///     main_win = new valratia.plugin.net.bridge.UI.WPFWindow();
    ///    
    ///
    ///     // show it to screen
    ///     main_win.show(1);
    ///   }
    /// }
    ///
    public class InitUI
    {
        /// <summary>
        /// Must run before Shutdown or the GUI thread logs anything, because the constructor is
        /// what sets m_v8.
        /// </summary>
        public static void Start(V8 v8)
        {
            new InitUI(v8);
        }
        /// <summary>
        /// The lock serialises concurrent calls. The dispatcher is cleared before shutdown, so
        /// bridge callbacks see null and return early instead of invoking onto a stopping
        /// dispatcher. A second call finds null and does nothing.
        /// </summary>
        public static void Shutdown()
        {
            m_v8.Log(V8LogMessage.Info, "WPF::Shutdown request");
            // shutdown_done created automatically
            lock (shutdown_done) {
                if (dispatcher != null) {
                    m_v8.Log(V8LogMessage.Info, "WPF::Shutdown flush dispatcher");
                    Dispatcher d = dispatcher;
                    dispatcher = null;
                    // Subscribed before InvokeShutdown so that the finished event cannot fire
                    // unobserved and leave WaitOne blocked.
                    d.ShutdownFinished += new EventHandler(
                        (sender, e) => { shutdown_done.Set(); }
                    );
                    d.InvokeShutdown();
                    shutdown_done.WaitOne();
                    if (GuiThread != null) {
                        GuiThread.Join();
                    }
                    GuiThread = null;
                }
            }
        }

        /* init object creates a bridge.ui.wpf  module. should be executed in CLR thread.
         * start GUI through a wpf object is safe. any failures will terminate main program as well as the GUI.
         * */
        private InitUI(V8 v8)
        {
            v8.CreateObject();          // bridge.ui

            new valratia.plugin.net.bridge.UI.WPF(v8);     // bridge.ui.wpf module
            m_v8 = v8;
        }

        /* StartUI must be executed from CLR thred to  start WPF UI thread. */
        public static void StartUI()
        {
            // WPF requires an STA thread. WaitOne returns only after the GUI thread has published
            // its dispatcher, so dispatcher is non-null once StartUI returns.
            GuiThread = new Thread(new ThreadStart(gui_thread));
            GuiThread.SetApartmentState(ApartmentState.STA);
            GuiThread.Start();
            init_done.WaitOne();
        }

        public static Dispatcher dispatcher { get; protected set; }

        protected static void gui_thread()
        {
            bool ui_loop = false;
            // If Dispatcher.Run throws while the dispatcher is still set, the loop runs the
            // dispatcher again. If the dispatcher was already cleared by Shutdown, it signals
            // shutdown_done and the thread ends.
            while (!ui_loop) {
                ui_loop = true;
                try {
                    // CurrentDispatcher creates the dispatcher bound to this thread.
                    dispatcher = Dispatcher.CurrentDispatcher;
                    init_done.Set();
                    Dispatcher.Run();
                } catch (Exception e) {
		            m_v8.Log(V8LogMessage.Warning, "GUI thread exception handled: " + e.Message);
		            if (dispatcher == null) {
			            m_v8.Log(V8LogMessage.Warning, "GUI thread dispatcher == null, set shutdown_done event");
			            shutdown_done.Set();
		            }
		            ui_loop = (dispatcher != null) ? false : true;
                }
            }
        }

        public delegate void onStartT(InitUI initUI);

        private static AutoResetEvent shutdown_done = new AutoResetEvent(false);
        private static Thread GuiThread = null;
        private static V8 m_v8 = null;
        private static AutoResetEvent init_done = new AutoResetEvent(false);
    }
}
