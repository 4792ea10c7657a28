/*
 * Builds the script-facing WPF object for a V8 engine and attaches it to that engine under the
 * name WPF. The constructor registers factory methods that create WPF controls, flow-document
 * elements, shapes, brushes, table parts and dispatcher objects, plus setters for attached layout
 * properties. It also exposes dialogs for message boxes, folder and file picking, and saving or
 * printing license text given as RTF or plain text. Printing loads the text into a WinForms
 * RichTextBox held in a field. The BeginPrint and PrintPage handlers then render it page by page
 * with EM_FORMATRANGE, using currentPrintedCharacter as the cursor they share between pages.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Media;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Documents;
using Microsoft.Win32;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using System.Windows.Shapes;
using System.ComponentModel;
using System.Windows.Threading;

namespace valratia.plugin.net.bridge.UI
{
    /// <summary>
    /// Holds the engine reference and the print state used by the PrintPage handler. All
    /// registrations are closures that capture v8 and, for printing, this instance.
    /// </summary>
    public class WPF
    {

        /// <summary>
        /// Character offset at which the next printed page starts. PrintBegin sets it to 0, and
        /// each PrintPage call advances it to the index EM_FORMATRANGE returns.
        /// </summary>
        private int currentPrintedCharacter;
        /// <summary>
        /// Box whose selected text PrintPage renders. It stays null until the first confirmed print
        /// and is replaced on each later one, so it must be set before Document.Print raises
        /// PrintPage.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtfBox;
        
        /// <summary>
        /// Win32 SendMessage, used here to send EM_FORMATRANGE to the handle of rtfBox.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern System.IntPtr SendMessage(
            System.IntPtr hWnd,   // handle to destination window
            int msg,          // message
            System.IntPtr wp,           // first message parameter
            System.IntPtr lp          // second message parameter
            );

        /// <summary>
        /// Range of characters for FORMATRANGE to format, from cpMin up to cpMax, with sequential
        /// layout matching the Win32 struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct CHARRANGE
        {
            public int cpMin;
            public int cpMax;
        }
        /// <summary>
        /// Mirrors the Win32 FORMATRANGE struct. The field order must stay as it is, because
        /// StructureToPtr copies it field by field into native memory in this order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct FORMATRANGE
        {
            public System.IntPtr hdc, hdcTarget;
            public RECT rc, rcPage;
            public CHARRANGE chrg;
        }
        /// <summary>
        /// Rectangle in twips, used by FORMATRANGE for both the printable area and the full page.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
        const int WM_USER = 0x0400;
        /// <summary>
        /// Evaluates to 0x0400 + 57 = 0x0439, the rich edit message that lays out a character range
        /// for a device and, when wParam is nonzero, also draws it.
        /// </summary>
        const int EM_FORMATRANGE = WM_USER + 57;
        /// <summary>
        /// Engine reference that the asyncSetter property reads and writes.
        /// </summary>
        protected V8 m_v8;


        /// <summary>
        /// Each registration adds a named member to ui. The lambdas capture v8, so objects they
        /// create are tied to the same engine, and the final Attach publishes the whole set as WPF.
        /// </summary>
        public WPF(V8 v8)
        {
            m_v8 = v8;

            // Logs the running .NET runtime version at info level once per construction.
            v8.Log(V8LogMessage.Info, ".NET version loaded: " + Environment.Version.ToString());

            V8ObjectImp ui = new V8ObjectImp(v8);

            ui.Method("Window", () => WPFWindow.Create(v8));

            ui.Method("Grid", () => WPFGrid.Create(v8));

            ui.Method("ColumnDefinition", () => WPFGrid.ColumnDefinition(v8));

            ui.Method("RowDefinition", () => WPFGrid.RowDefinition(v8));

            // Attached-property setters take the target element and the value as untyped script
            // values and leave conversion to WPFGrid.
            ui.Method("SetGridColumn", (Object c, Object n) => WPFGrid.SetColumn(c, n));

            ui.Method("SetGridRow", (c, n) => WPFGrid.SetRow(c, n));

            ui.Method("SetGridColumnSpan", (c, n) => WPFGrid.SetColumnSpan(c, n));

            ui.Method("SetGridRowSpan", (c, n) => WPFGrid.SetRowSpan(c, n));

            ui.Method("SetZIndex", (c, n) => WPFGrid.SetZIndex(c, n));

            ui.Method("SetGridSharedSizeScope", (c, n) => WPFGrid.SharedSizeScope(c, n));

            ui.Method("Canvas", () => WPFCanvas.Create(v8));

            ui.Method("SetCanvasTop", (c, n) => WPFCanvas.SetTop(c, n));

            ui.Method("SetCanvasBottom", (c, n) => WPFCanvas.SetBottom(c, n));

            ui.Method("SetCanvasLeft", (c, n) => WPFCanvas.SetLeft(c, n));

            ui.Method("SetCanvasRight", (c, n) => WPFCanvas.SetRight(c, n));

            ui.Method("TextBlock", () => WPFTextBlock.Create(v8));

            ui.Method("Run", () => WPFRun.Create(v8));

            ui.Method("Hyperlink", () => WPFHyperlink.Create(v8));

            ui.Method("Image", () => WPFImage.Create(v8));

            ui.Method("StackPanel", () => WPFStackPanel.Create(v8));

            ui.Method("DockPanel", () => WPFDockPanel.Create(v8));

            ui.Method("SetDock", (ob, d) => WPFDockPanel.Dock(ob, d));

            ui.Method("WrapPanel", () => WPFWrapPanel.Create(v8));

            ui.Method("TabPanel", () => WPFTabPanel.Create(v8));

            ui.Method("TabControl", () => WPFTabControl.Create(v8));

            ui.Method("TabItem", () => WPFTabItem.Create(v8));

            ui.Method("Expander", () => WPFExpander.Create(v8));

            ui.Method("ScrollViewer", () => WPFScrollViewer.Create(v8));

            ui.Method("SetVerticalScrollBarVisibility", (c, n) => WPFScrollViewer.SetVerticalScrollBarVisibility(c, n));

            ui.Method("SetHorizontalScrollBarVisibility", (c, n) => WPFScrollViewer.SetHorizontalScrollBarVisibility(c, n));

            ui.Method("Viewbox", () => WPFViewbox.Create(v8));

            ui.Method("Button", () => WPFButton.Create(v8));

            ui.Method("CheckBox", () => WPFCheckBox.Create(v8));

            ui.Method("RadioButton", () => WPFRadioButton.Create(v8));

            ui.Method("ListBox", () => WPFListBox.Create(v8));

            ui.Method("ListBoxItem", () => WPFListBoxItem.Create(v8));

            ui.Method("ComboBox", () => WPFComboBox.Create(v8));

            ui.Method("ComboBoxItem", () => WPFComboBoxItem.Create(v8));

            ui.Method("GridSplitter", () => WPFGridSplitter.Create(v8));

            ui.Method("TreeView", () => WPFTreeView.Create(v8));

            ui.Method("TreeViewItem", () => WPFTreeViewItem.Create(v8));

            ui.Method("TreeViewItemWide", () => WPFTreeViewItemWide.Create(v8));

            ui.Method("FlatButton", () => WPFFlatButton.Create(v8));

            ui.Method("ProgressBar", () => WPFProgressBar.Create(v8));

            ui.Method("Slider", () => WPFSlider.Create(v8));

            ui.Method("Border", () => WPFBorder.Create(v8));

            ui.Method("ContextMenu", () => WPFContextMenu.Create(v8));

            ui.Method("MenuItem", () => WPFMenuItem.Create(v8));

            ui.Method("KeyBinding", () => WPFKeyBinding.Create(v8));

            ui.Method("Command", () => WPFCommand.Create(v8));

            ui.Method("CommandBinding", () => WPFCommandBinding.Create(v8));

            ui.Method("TextBox", () => WPFTextBox.Create(v8));

            ui.Method("PasswordBox", () => WPFPasswordBox.Create(v8));

            ui.Method("Label", () => WPFLabel.Create(v8));

            ui.Method("List", () => WPFList.Create(v8));

            ui.Method("ListItem", () => WPFListItem.Create(v8));

            ui.Method("Paragraph", () => WPFParagraph.Create(v8));

            ui.Method("Section", () => WPFSection.Create(v8));

            ui.Method("Span", () => WPFSpan.Create(v8));

            ui.Method("LineBreak", () => WPFLineBreak.Create(v8));

            ui.Method("FlowDocument", () => WPFFlowDocument.Create(v8));

            ui.Method("RichTextBox", () => WPFRichTextBox.Create(v8));

            ui.Method("FlowDocumentScrollViewer", () => WPFFlowDocumentScrollViewer.Create(v8));

            ui.Method("BlockUIContainer", () => WPFBlockUIContainer.Create(v8));

            ui.Method("Floater", () => WPFFloater.Create(v8));

            ui.Method("InlineUIContainer", () => WPFInlineUIContainer.Create(v8));

            // Passes null as the colour, whereas Brush.Solid below forwards the script's argument.
            // ImageBrush on the next registration does the same with its image.
            ui.Method("SolidColorBrush", () => WPFBrush.Solid(null, v8));

            ui.Method("ImageBrush", () => WPFBrush.Image(null, v8));

            ui.Method("LinearGradientBrush", () => WPFLinearGradientBrush.Create(v8));

            ui.Method("RadialGradientBrush", () => WPFRadialGradientBrush.Create(v8));

            ui.Method("GradientStop", () => WPFGradientStop.Create(v8));

            ui.Method("Line", () => WPFLine.Create(v8));

            ui.Method("Polyline", () => WPFPolyline.Create(v8));
            
            ui.Method("Polygon", () => WPFPolygon.Create(v8));
            
            ui.Method("Ellipse", () => WPFEllipse.Create(v8));
            
            ui.Method("Rectangle", () => WPFRectangle.Create(v8));

            ui.Method("Point", () => WPFPoint.Create(v8));

            // Tables

            ui.Method("Table", () => WPFTable.Create(v8));

            ui.Method("TableColumn", () => WPFTableColumn.Create(v8));

            ui.Method("TableRowGroup", () => WPFTableRowGroup.Create(v8));

            ui.Method("TableRow", () => WPFTableRow.Create(v8));

            ui.Method("TableCell", () => WPFTableCell.Create(v8));

            // Concurrency

            ui.Method("DispatcherFrame", () => WPFDispatcherFrame.Create(v8));

            ui.Method("DispatcherTimer", () => WPFDispatcherTimer.Create(v8));

            // WinForms dialogs

            ui.Method("MessageBox", (Object obj_message, Object obj_caption, Object obj_buttons) =>
            {
                // All three arguments are turned into strings. An unknown or empty button name
                // falls through to the default case, which uses OK.
                string message = Convert.ToString(obj_message);
                string title = Convert.ToString(obj_caption);
                string buttons = Convert.ToString(obj_buttons);

                System.Windows.Forms.MessageBoxButtons MBButtons = System.Windows.Forms.MessageBoxButtons.OK;

                switch (buttons)
                {
                    case "OK":
                        MBButtons = System.Windows.Forms.MessageBoxButtons.OK;
                        break;
                    case "OKCancel":
                        MBButtons = System.Windows.Forms.MessageBoxButtons.OKCancel;
                        break;
                    case "AbortRetryIgnore":
                        MBButtons = System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore;
                        break;
                    case "YesNoCancel":
                        MBButtons = System.Windows.Forms.MessageBoxButtons.YesNoCancel;
                        break;
                    case "YesNo":
                        MBButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
                        break;
                    case "RetryCancel":
                        MBButtons = System.Windows.Forms.MessageBoxButtons.RetryCancel;
                        break;
                    default:
                        MBButtons = System.Windows.Forms.MessageBoxButtons.OK;
                        break;
                }

                // Returns the DialogResult name, such as "Yes" or "Cancel", as a string the script
                // can compare.
                return System.Windows.Forms.MessageBox.Show(message, title, MBButtons).ToString();
            });

            // Brushes

            V8ObjectImp brush = new V8ObjectImp(v8);

            // Sub-object reached from script as WPF.Brush.Solid(color) or WPF.Brush.Image(img)
            // once it is attached below.
            brush.Method("Solid", (color) => WPFBrush.Solid(color, v8));

            brush.Method("Image", (img) => WPFBrush.Image(img, v8));

            ui.Attach("Brush", brush);

            // Opens a WinForms folder picker starting at path. It returns the chosen folder, or
            // null if the user does not confirm with OK.
            ui.Method("FolderBrowserDialog", (Object desc, Object path) =>
            {
                System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                dialog.Description = desc.ToString();
                dialog.SelectedPath = path.ToString();
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return dialog.SelectedPath;
                }
                return null;
            });

            // Uses the WPF OpenFileDialog from Microsoft.Win32, whose ShowDialog returns a
            // nullable bool, so only an explicit true counts as confirmation. The ext string
            // serves as both the default extension and the filter.
            ui.Method("OpenFileDialog", (Object path, Object ext) =>
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.DefaultExt = ext.ToString();
                dialog.Filter = ext.ToString();
                dialog.InitialDirectory = path.ToString();
                if (dialog.ShowDialog() == true)
                {
                    return dialog.FileName;
                }
                return null;
            });


            // Saves str to a user-chosen file, with a fixed default file name and two filter
            // choices: *.rtf and *.txt.
            ui.Method("SaveEULADialog", (Object str, Object ext) =>
            {
                System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
                dialog.FileName = "End User License for the Intel(R) Software Development Products";
                dialog.Filter = "Rich Text Format (*.rtf)|*.rtf|Plain Text Format (*.txt)|*.txt";
                dialog.DefaultExt = "rtf";

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && dialog.FileName != "")
                {
                    // Opens the file the user chose as a writable stream before anything is
                    // converted.
                    Stream file = dialog.OpenFile();
                    // A WPF RichTextBox is used only to extract plain text. The string is parsed
                    // as RTF, and if parsing throws, the raw string becomes the text instead.
                    System.Windows.Controls.RichTextBox rtfBox = new System.Windows.Controls.RichTextBox();
                    try
                    {
                        MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(str.ToString()));
                        rtfBox.Selection.Load(ms, System.Windows.Forms.DataFormats.Rtf);
                    }
                    catch (Exception)
                    {
                        rtfBox.Selection.Text = str.ToString();
                    }
                    // FilterIndex is 1-based. A value of 1 writes the original string unchanged as
                    // RTF, and 2 writes the plain text extracted above.
                    switch (dialog.FilterIndex)
                    {
                        case 1:
                            // GetBytes does not prepend a byte-order mark, so the file holds only
                            // the UTF-8 encoded characters.
                            byte[] rtfBytes = new UTF8Encoding(true).GetBytes(str.ToString());
                            file.Write(rtfBytes, 0, rtfBytes.Length);
                            break;
                        case 2:
                            byte[] textBytes = new UTF8Encoding(true).GetBytes(rtfBox.Selection.Text);
                            file.Write(textBytes, 0, textBytes.Length);
                            break;
                    }
                    // Any other filter index writes nothing, but the stream is still closed here.
                    file.Close();
                }
                // Returns null whether or not a file was written.
                return null;
            });


            ui.Method("PrintEULADialog", (Object str) =>
            {
                // StandardPrintController prints without the WinForms status window that the
                // default controller shows while pages are sent.
                System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog();
                dialog.Document = new PrintDocument();
                dialog.Document.PrintController = new StandardPrintController();
                // Both handlers are wired before the dialog opens. Print later raises BeginPrint
                // once, then PrintPage until HasMorePages is false.
                dialog.Document.PrintPage += new PrintPageEventHandler(PrintPage);
                dialog.Document.BeginPrint += new PrintEventHandler(PrintBegin);
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The WinForms control is needed here because EM_FORMATRANGE is sent to its
                    // native window. The text is loaded as rich text, and the raw string is used
                    // if loading fails.
                    System.Windows.Forms.RichTextBox printBox = new System.Windows.Forms.RichTextBox();
                    try
                    {
                        MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(str.ToString()));
                        printBox.LoadFile(ms, System.Windows.Forms.RichTextBoxStreamType.RichText);
                    }
                    catch (Exception)
                    {
                        printBox.Text = str.ToString();
                    }
                    // Selecting everything makes SelectedText.Length the end of the range that
                    // PrintPage formats.
                    printBox.SelectAll();
                    // Assigned only after the user confirms, so a cancelled dialog leaves any
                    // earlier box in place. A replaced box is disposed to free its window handle.
                    if (rtfBox != null) rtfBox.Dispose();
                    rtfBox = printBox;
                    dialog.Document.Print();
                }
                
                return null;
            });

            // Exposes the engine's async-setter flag. Reads return its current value, and writes
            // pass the script value through Convert.ToBoolean.
            ui.Property("asyncSetter", () => m_v8.AsyncSetter(), (a) => m_v8.AsyncSetter(Convert.ToBoolean(a)));

            ui.Method("Shutdown", () =>
            {
                // Explicit shutdown and the __dtor__ hook below both end in InitUI.Shutdown.
                InitUI.Shutdown();
                return null;
            });

            ui.Method("__dtor__", () =>
            {
                InitUI.Shutdown();
                return null;
            });
            ui.SetDirectMethod("Shutdown");
            ui.SetDirectMethod("__dtor__");

            // Publishes the object under the global name WPF, after all members above have been
            // registered.
            v8.Attach("WPF", ui.Base());
        }

        /// <summary>
        /// Restarts printing at the first character, so a later print job does not continue from
        /// where the previous one stopped.
        /// </summary>
        private void PrintBegin(object sender, PrintEventArgs e)
        {
            currentPrintedCharacter = 0;
        }
        
        /// <summary>
        /// Renders one page of rtfBox into the printer's device context, starting at
        /// currentPrintedCharacter, and stores where the next page must begin.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            FORMATRANGE fmt;
            RECT unprintableFormattingRectangle;
            IntPtr hdc = e.Graphics.GetHdc();
            // There are 1440 twips per inch, so one hundredth of an inch is 14.4 twips. For
            // example, a 100-unit margin becomes 1440 twips.
            double HundredthInchToTwipsConversionFactor = (1440.0 / 100.0);
            fmt.hdc = hdc;                    //Use the same DC for measuring and rendering
            fmt.hdcTarget = hdc;              //Point at printer hDC
            // The rc fields are the margin area the text is laid out in. For example,
            // MarginBounds.Top = 100 gives 1440 twips.
            fmt.rc.top = (int)(e.MarginBounds.Top * HundredthInchToTwipsConversionFactor);
            fmt.rc.bottom = (int)(e.MarginBounds.Bottom * HundredthInchToTwipsConversionFactor);
            fmt.rc.left = (int)(e.MarginBounds.Left * HundredthInchToTwipsConversionFactor);
            fmt.rc.right = (int)(e.MarginBounds.Right * HundredthInchToTwipsConversionFactor);
            // The rcPage fields are the whole physical page. For example, a page 850 hundredths
            // wide gives a right edge of 12240 twips.
            unprintableFormattingRectangle.top = (int)(e.PageBounds.Top * HundredthInchToTwipsConversionFactor);
            unprintableFormattingRectangle.bottom =(int) (e.PageBounds.Bottom * HundredthInchToTwipsConversionFactor);
            unprintableFormattingRectangle.left = (int)(e.PageBounds.Left * HundredthInchToTwipsConversionFactor);
            unprintableFormattingRectangle.right = (int)(e.PageBounds.Right * HundredthInchToTwipsConversionFactor);
            fmt.rcPage = unprintableFormattingRectangle;
            // Formats from the current cursor to the end of the selected text. On the first page
            // the range runs from 0 to the full length.
            fmt.chrg.cpMax = rtfBox.SelectedText.Length;
            fmt.chrg.cpMin = currentPrintedCharacter;
            // SendMessage needs a pointer, so the struct is copied into native memory and freed
            // again once the call returns.
            IntPtr formattedPointer = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmt));
            Marshal.StructureToPtr(fmt, formattedPointer, false);
            // A wParam of 1 draws the text rather than only measuring it. The return value is the
            // index of the first character that did not fit on this page.
            IntPtr nextCharacter = SendMessage(rtfBox.Handle, EM_FORMATRANGE, new IntPtr(1), formattedPointer);
            currentPrintedCharacter = nextCharacter.ToInt32();
            Marshal.FreeCoTaskMem(formattedPointer);
            // Releases the device context taken by GetHdc, which the Graphics object needs back
            // before the print framework can use it again.
            e.Graphics.ReleaseHdc(hdc);
            // More pages are requested until the returned index reaches the end of the text. After
            // the last page, a null range frees the control's cached printer formatting.
            if (currentPrintedCharacter < rtfBox.SelectedText.Length) e.HasMorePages = true;
            else
            {
                e.HasMorePages = false;
                SendMessage(rtfBox.Handle, EM_FORMATRANGE, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
}
