/*
 * Creates a ProgressBar script object that is driven by progress reports. Create registers a
 * ProgressCallbacks instance through v8.BindProgress and exposes the returned binder's Connect,
 * Disconnect and Id as script members. Each callback posts its update to the bar's dispatcher,
 * where a three-state field decides whether position reports still apply. Message text goes
 * through a delegate into whatever Run the script assigned to the run property.
 */
using System;

namespace valratia.plugin.net.bridge.UI {
    public class WPFProgressBar {
        protected V8 m_v8;
        /// <summary>
        /// m_state is only read and written inside the dispatched actions, so it is touched on the
        /// bar's UI thread together with the control itself.
        /// </summary>
        private class ProgressCallbacks: V8ProgressCallbacks {
            public delegate void texter_t(string message);
            protected enum state_t {
                normal, completed, waiting
            };
            protected state_t m_state = state_t.normal;
            protected System.Windows.Controls.ProgressBar m_bar;
            protected texter_t m_texter;
            public ProgressCallbacks(System.Windows.Controls.ProgressBar bar, texter_t texter) {
                m_bar = bar;
                m_texter = texter;
            }
            public void Total(long total) {
                // Total uses sentinel values. -2 means finished and fills the bar as 100 of 100,
                // -1 means the total is unknown and switches to indeterminate, and any other value
                // becomes Maximum.
                if(total == -2) {
                    m_bar.Dispatcher.BeginInvoke(new Action(delegate() { 
                        m_state = state_t.completed;
                        m_bar.IsIndeterminate = false;
                        m_bar.Maximum = 100;
                        m_bar.Value = 100;
                    }));
                }
                else if(total == -1) {
                    m_bar.Dispatcher.BeginInvoke(new Action(delegate() { 
                        m_state = state_t.waiting;
                        m_bar.IsIndeterminate = true;
                    }));
                }
                else {
                    m_bar.Dispatcher.BeginInvoke(new Action(delegate() { 
                        m_state = state_t.normal;
                        if(m_bar.IsIndeterminate) {
                            m_bar.IsIndeterminate = false;
                        }
                        m_bar.Maximum = Convert.ToDouble(total);
                    }));
                }
            }
            /// <summary>
            /// Actions queue in call order, so each position sees the state set by the latest Total
            /// before it. Positions apply only in the normal state. For example, Total(200) then
            /// Position(50) shows a quarter, but after Total(-2) positions are ignored.
            /// </summary>
            public void Position(long value) {
                m_bar.Dispatcher.BeginInvoke(new Action(delegate() {
                    if(m_state == state_t.normal) {
                        m_bar.Value = Convert.ToDouble(value);
                    }
                }));
            }
            public void Backward(bool backward) {
                m_bar.Dispatcher.BeginInvoke(new Action(delegate() {
                    // RightToLeft makes the bar fill from the opposite side.
                    m_bar.FlowDirection = backward ? System.Windows.FlowDirection.RightToLeft: System.Windows.FlowDirection.LeftToRight;
                }));
            }
            public void Message(string message) {
                if(m_texter != null) {
                    m_bar.Dispatcher.BeginInvoke(new Action(delegate() {
                        m_texter(message);
                    }));
                }
            }
        }
        public static V8ObjectImp Create(V8 v8) {
            var bar = new System.Windows.Controls.ProgressBar();
            var imp = new V8ObjectImp(v8, bar);
            new WPFFrameworkElement<System.Windows.Controls.ProgressBar>(imp, bar, v8);
            new WPFControl<System.Windows.Controls.ProgressBar>(imp, bar, v8);
            new WPFRangeBase<System.Windows.Controls.ProgressBar>(imp, bar, v8);
            V8ObjectImp textholder = null;
            System.Windows.Documents.Run texter = null;
            // settexter reads the captured texter on every call, so changing run later redirects
            // messages without rebinding the callbacks. When no run is set, messages are dropped.
            ProgressCallbacks.texter_t settexter = delegate(string s) {
                if(texter != null) {
                    texter.Text = s;
                }
            };
            var binder = v8.BindProgress(new ProgressCallbacks(bar, settexter));
            Property.Orientation.Attach(imp, new Property.Accessor<System.Windows.Controls.Orientation>(bar, "Orientation"), "orientation");
            imp.Method("Connect", delegate(dynamic id) {
                binder.Connect(id == null ? null: id.ToString());
                return null;
            });
            imp.Method("Disconnect", delegate(dynamic id) {
                binder.Disconnect(id == null ? null: id.ToString());
                return null;
            });
            // A later Total call overrides this flag, for example -1 sets it and any other value
            // clears it.
            imp.Property("indeterminate", delegate() {
                return bar.IsIndeterminate;
            }, delegate(dynamic i) {
                bar.IsIndeterminate = Convert.ToBoolean(i);
            });
            imp.Property("id", delegate() {
                return binder.Id();
            }, null);
            imp.Property("run", delegate() {
                return textholder;
            }, delegate(dynamic r) {
                // The value must wrap a Run, or the cast of its holder throws. A null value
                // detaches the text target, and run then reads null.
                V8ObjectImp ro = (V8ObjectImp)r;
                if(ro == null) {
                    textholder = null;
                    texter = null;
                }
                else {
                    texter = (System.Windows.Documents.Run)ro.GetHolder();
                    textholder = ro;
                }
            });
            return imp;
        }
    }
}
