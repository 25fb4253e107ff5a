/*
 * Shows a running log of edge-detection events from an instrument in a single-column list, with
 * the newest event at the top, background bands that alternate between events and a bold header
 * for each event. The constructor starts a background thread whose listener blocks on the
 * instrument and passes each batch of per-module input bit masks, through Utility.Invoke, to the
 * mask-formatting AddLog overload, which writes a header and one line per set bit. A context menu
 * saves the list to a text file, reloads such a file with the same banding rebuilt from header
 * lines, copies one or all lines, or clears the list. Dispose releases the instrument wait before
 * stopping and joining the thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Resources;

namespace Agilent.TorvaRex.Application
{
    public class EdgeDetectionEventLog : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ColumnHeader m_mainColumnHeader;
        private System.Windows.Forms.ContextMenu m_mainContextMenu;
        private System.Windows.Forms.ListView m_edgeDetectionEventLogListView;
        private System.Windows.Forms.MenuItem m_clearEventLogMenuItem;
        private System.Windows.Forms.MenuItem m_copyEventLogMenuItem;
        private System.Windows.Forms.MenuItem m_copyAllEventLogMenuItem;
        private System.Windows.Forms.MenuItem m_saveAsEventLogMenuItem;
        private System.Windows.Forms.MenuItem m_openEventLogMenuItem;
        private System.Windows.Forms.MenuItem m_separatorMenuItem1;
        private System.Windows.Forms.MenuItem m_separatorMenuItem2;

        /// <summary>
        /// Shared with the listener thread; it is cleared in Dispose only after that thread has
        /// been joined.
        /// </summary>
        private IInstrument m_instrument = null;
        private Thread m_edgeDetectionEventListenerThread = null;
        private string m_eventHeaderText = "";
        private string m_moduleText = "";
        private string m_channelText = "";
        private string m_positiveEdgeText = "";
        private string m_negativeEdgeText = "";
        /// <summary>
        /// Background colour of the event being written; Empty means no fill. It flips between
        /// Empty and LightBlue at each event header, so consecutive events alternate bands, and
        /// OpenEventLog resets it before rebuilding.
        /// </summary>
        private Color m_logColor = Color.Empty;
        private ResourceManager m_resourceManager = null;

        public EdgeDetectionEventLog(IInstrument instrument)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_instrument = instrument;
            // These texts are loaded before the listener thread starts because AddLog reads them
            // as soon as the first event arrives.
            m_resourceManager = new System.Resources.ResourceManager("Agilent.TorvaRex.Application.StringTable", GetType().Assembly);
            m_eventHeaderText = m_resourceManager.GetString("EdgeDetectionEventLog.AddLog.Text.1");
            m_moduleText = m_resourceManager.GetString("EdgeDetectionEventLog.AddLog.Text.2");
            m_channelText = m_resourceManager.GetString("EdgeDetectionEventLog.AddLog.Text.3");
            m_positiveEdgeText = m_resourceManager.GetString("EdgeDetectionEventLog.AddLog.Text.4");
            m_negativeEdgeText = m_resourceManager.GetString("EdgeDetectionEventLog.AddLog.Text.5");

            // Binds the int[] overload of AddLog, the one that matches the delegate signature.
            EdgeDetectionEventListener.AddLogDelegate addLogDelegate = new EdgeDetectionEventListener.AddLogDelegate(AddLog);
            EdgeDetectionEventListener edgeDetectionEventListener = new EdgeDetectionEventListener(m_instrument, this, addLogDelegate);
            // The thread runs until WaitForEdgeDetectionEvent returns false or throws; Dispose is
            // what ends it.
            m_edgeDetectionEventListenerThread = new Thread(new ThreadStart(edgeDetectionEventListener.Run));
            m_edgeDetectionEventListenerThread.Start();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (m_edgeDetectionEventListenerThread != null)
                {
                    // Releases the infinite wait first so the listener's blocking call returns;
                    // Join then waits for the thread to end before the instrument reference is
                    // dropped below.
                    m_instrument.AbortWaitForEdgeDetectionEvent();
                    m_edgeDetectionEventListenerThread.Abort();
                    m_edgeDetectionEventListenerThread.Join();
                    m_edgeDetectionEventListenerThread = null;
                }
                m_resourceManager = null;
                m_instrument = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EdgeDetectionEventLog));
            this.m_edgeDetectionEventLogListView = new System.Windows.Forms.ListView();
            this.m_mainColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_mainContextMenu = new System.Windows.Forms.ContextMenu();
            this.m_openEventLogMenuItem = new System.Windows.Forms.MenuItem();
            this.m_saveAsEventLogMenuItem = new System.Windows.Forms.MenuItem();
            this.m_separatorMenuItem1 = new System.Windows.Forms.MenuItem();
            this.m_copyEventLogMenuItem = new System.Windows.Forms.MenuItem();
            this.m_copyAllEventLogMenuItem = new System.Windows.Forms.MenuItem();
            this.m_separatorMenuItem2 = new System.Windows.Forms.MenuItem();
            this.m_clearEventLogMenuItem = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // m_edgeDetectionEventLogListView
            // 
            this.m_edgeDetectionEventLogListView.AccessibleDescription = resources.GetString("m_edgeDetectionEventLogListView.AccessibleDescription");
            this.m_edgeDetectionEventLogListView.AccessibleName = resources.GetString("m_edgeDetectionEventLogListView.AccessibleName");
            this.m_edgeDetectionEventLogListView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_edgeDetectionEventLogListView.Alignment")));
            this.m_edgeDetectionEventLogListView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_edgeDetectionEventLogListView.Anchor")));
            this.m_edgeDetectionEventLogListView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_edgeDetectionEventLogListView.BackgroundImage")));
            this.m_edgeDetectionEventLogListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_edgeDetectionEventLogListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_mainColumnHeader});
            this.m_edgeDetectionEventLogListView.ContextMenu = this.m_mainContextMenu;
            this.m_edgeDetectionEventLogListView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_edgeDetectionEventLogListView.Dock")));
            this.m_edgeDetectionEventLogListView.Enabled = ((bool)(resources.GetObject("m_edgeDetectionEventLogListView.Enabled")));
            this.m_edgeDetectionEventLogListView.Font = ((System.Drawing.Font)(resources.GetObject("m_edgeDetectionEventLogListView.Font")));
            this.m_edgeDetectionEventLogListView.FullRowSelect = true;
            this.m_edgeDetectionEventLogListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_edgeDetectionEventLogListView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_edgeDetectionEventLogListView.ImeMode")));
            this.m_edgeDetectionEventLogListView.LabelWrap = ((bool)(resources.GetObject("m_edgeDetectionEventLogListView.LabelWrap")));
            this.m_edgeDetectionEventLogListView.Location = ((System.Drawing.Point)(resources.GetObject("m_edgeDetectionEventLogListView.Location")));
            this.m_edgeDetectionEventLogListView.MultiSelect = false;
            this.m_edgeDetectionEventLogListView.Name = "m_edgeDetectionEventLogListView";
            this.m_edgeDetectionEventLogListView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_edgeDetectionEventLogListView.RightToLeft")));
            this.m_edgeDetectionEventLogListView.Size = ((System.Drawing.Size)(resources.GetObject("m_edgeDetectionEventLogListView.Size")));
            this.m_edgeDetectionEventLogListView.TabIndex = ((int)(resources.GetObject("m_edgeDetectionEventLogListView.TabIndex")));
            this.m_edgeDetectionEventLogListView.Text = resources.GetString("m_edgeDetectionEventLogListView.Text");
            this.m_edgeDetectionEventLogListView.View = System.Windows.Forms.View.Details;
            this.m_edgeDetectionEventLogListView.Visible = ((bool)(resources.GetObject("m_edgeDetectionEventLogListView.Visible")));
            this.m_edgeDetectionEventLogListView.SizeChanged += new System.EventHandler(this.m_edgeDetectionEventLogListView_SizeChanged);
            // 
            // m_mainColumnHeader
            // 
            this.m_mainColumnHeader.Text = resources.GetString("m_mainColumnHeader.Text");
            this.m_mainColumnHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_mainColumnHeader.TextAlign")));
            this.m_mainColumnHeader.Width = ((int)(resources.GetObject("m_mainColumnHeader.Width")));
            // 
            // m_mainContextMenu
            // 
            this.m_mainContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_openEventLogMenuItem,
            this.m_saveAsEventLogMenuItem,
            this.m_separatorMenuItem1,
            this.m_copyEventLogMenuItem,
            this.m_copyAllEventLogMenuItem,
            this.m_separatorMenuItem2,
            this.m_clearEventLogMenuItem});
            this.m_mainContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainContextMenu.RightToLeft")));
            this.m_mainContextMenu.Popup += new System.EventHandler(this.m_mainContextMenu_Popup);
            // 
            // m_openEventLogMenuItem
            // 
            this.m_openEventLogMenuItem.Enabled = ((bool)(resources.GetObject("m_openEventLogMenuItem.Enabled")));
            this.m_openEventLogMenuItem.Index = 0;
            this.m_openEventLogMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_openEventLogMenuItem.Shortcut")));
            this.m_openEventLogMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_openEventLogMenuItem.ShowShortcut")));
            this.m_openEventLogMenuItem.Text = resources.GetString("m_openEventLogMenuItem.Text");
            this.m_openEventLogMenuItem.Visible = ((bool)(resources.GetObject("m_openEventLogMenuItem.Visible")));
            this.m_openEventLogMenuItem.Click += new System.EventHandler(this.m_openEventLogMenuItem_Click);
            // 
            // m_saveAsEventLogMenuItem
            // 
            this.m_saveAsEventLogMenuItem.Enabled = ((bool)(resources.GetObject("m_saveAsEventLogMenuItem.Enabled")));
            this.m_saveAsEventLogMenuItem.Index = 1;
            this.m_saveAsEventLogMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_saveAsEventLogMenuItem.Shortcut")));
            this.m_saveAsEventLogMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_saveAsEventLogMenuItem.ShowShortcut")));
            this.m_saveAsEventLogMenuItem.Text = resources.GetString("m_saveAsEventLogMenuItem.Text");
            this.m_saveAsEventLogMenuItem.Visible = ((bool)(resources.GetObject("m_saveAsEventLogMenuItem.Visible")));
            this.m_saveAsEventLogMenuItem.Click += new System.EventHandler(this.m_saveAsEventLogMenuItem_Click);
            // 
            // m_separatorMenuItem1
            // 
            this.m_separatorMenuItem1.Enabled = ((bool)(resources.GetObject("m_separatorMenuItem1.Enabled")));
            this.m_separatorMenuItem1.Index = 2;
            this.m_separatorMenuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_separatorMenuItem1.Shortcut")));
            this.m_separatorMenuItem1.ShowShortcut = ((bool)(resources.GetObject("m_separatorMenuItem1.ShowShortcut")));
            this.m_separatorMenuItem1.Text = resources.GetString("m_separatorMenuItem1.Text");
            this.m_separatorMenuItem1.Visible = ((bool)(resources.GetObject("m_separatorMenuItem1.Visible")));
            // 
            // m_copyEventLogMenuItem
            // 
            this.m_copyEventLogMenuItem.Enabled = ((bool)(resources.GetObject("m_copyEventLogMenuItem.Enabled")));
            this.m_copyEventLogMenuItem.Index = 3;
            this.m_copyEventLogMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_copyEventLogMenuItem.Shortcut")));
            this.m_copyEventLogMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_copyEventLogMenuItem.ShowShortcut")));
            this.m_copyEventLogMenuItem.Text = resources.GetString("m_copyEventLogMenuItem.Text");
            this.m_copyEventLogMenuItem.Visible = ((bool)(resources.GetObject("m_copyEventLogMenuItem.Visible")));
            this.m_copyEventLogMenuItem.Click += new System.EventHandler(this.m_copyEventLogMenuItem_Click);
            // 
            // m_copyAllEventLogMenuItem
            // 
            this.m_copyAllEventLogMenuItem.Enabled = ((bool)(resources.GetObject("m_copyAllEventLogMenuItem.Enabled")));
            this.m_copyAllEventLogMenuItem.Index = 4;
            this.m_copyAllEventLogMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_copyAllEventLogMenuItem.Shortcut")));
            this.m_copyAllEventLogMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_copyAllEventLogMenuItem.ShowShortcut")));
            this.m_copyAllEventLogMenuItem.Text = resources.GetString("m_copyAllEventLogMenuItem.Text");
            this.m_copyAllEventLogMenuItem.Visible = ((bool)(resources.GetObject("m_copyAllEventLogMenuItem.Visible")));
            this.m_copyAllEventLogMenuItem.Click += new System.EventHandler(this.m_copyAllEventLogMenuItem_Click);
            // 
            // m_separatorMenuItem2
            // 
            this.m_separatorMenuItem2.Enabled = ((bool)(resources.GetObject("m_separatorMenuItem2.Enabled")));
            this.m_separatorMenuItem2.Index = 5;
            this.m_separatorMenuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_separatorMenuItem2.Shortcut")));
            this.m_separatorMenuItem2.ShowShortcut = ((bool)(resources.GetObject("m_separatorMenuItem2.ShowShortcut")));
            this.m_separatorMenuItem2.Text = resources.GetString("m_separatorMenuItem2.Text");
            this.m_separatorMenuItem2.Visible = ((bool)(resources.GetObject("m_separatorMenuItem2.Visible")));
            // 
            // m_clearEventLogMenuItem
            // 
            this.m_clearEventLogMenuItem.Enabled = ((bool)(resources.GetObject("m_clearEventLogMenuItem.Enabled")));
            this.m_clearEventLogMenuItem.Index = 6;
            this.m_clearEventLogMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_clearEventLogMenuItem.Shortcut")));
            this.m_clearEventLogMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_clearEventLogMenuItem.ShowShortcut")));
            this.m_clearEventLogMenuItem.Text = resources.GetString("m_clearEventLogMenuItem.Text");
            this.m_clearEventLogMenuItem.Visible = ((bool)(resources.GetObject("m_clearEventLogMenuItem.Visible")));
            this.m_clearEventLogMenuItem.Click += new System.EventHandler(this.m_clearEventLogMenuItem_Click);
            // 
            // EdgeDetectionEventLog
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_edgeDetectionEventLogListView);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "EdgeDetectionEventLog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Inserts one line at the given position with a bracketed local-time prefix and the
        /// current band colour, and returns the item so the caller can restyle it.
        /// </summary>
        private ListViewItem AddLog(string log, int index)
        {
            ListViewItem item = null;

            DateTime now = DateTime.Now;
            string timeTag = "[" + now.ToLongTimeString() + "] ";
            item = m_edgeDetectionEventLogListView.Items.Insert(index, timeTag + log);
            if (m_logColor != Color.Empty)
            {
                item.BackColor = m_logColor;
            }
            return item;
        }

        /// <summary>
        /// Turns one event's masks into list lines: entry k of inputStates is module k+1, and a set
        /// bit c (0 to 7) means channel c fired. The header goes at position 0 and detail lines at
        /// 1, 2, ..., so the event reads top-down above older ones. Example: masks {5, 128} give
        /// the header, then module 1 channel 0, module 1 channel 2, module 2 channel 7. Only bits 0
        /// to 7 of each mask are read.
        /// </summary>
        private void AddLog(int[] inputStates)
        {
            int module = 0;
            string outputText = "";
            bool newEvent = false;
            int index = 0;
            foreach (int inputStatus in inputStates)
            {
                for (int channel = 0; channel < 8; channel++)
                {
                    if ((inputStatus & (1 << channel)) != 0)
                    {
                        // add the header
                        if (!newEvent)
                        {
                            // The band is toggled once per event, before the header, so the header
                            // and its lines share one colour; if no bit is set in any mask,
                            // nothing is added and the band stays unchanged.
                            if (m_logColor == Color.Empty)
                            {
                                m_logColor = Color.LightBlue;
                            }
                            else
                            {
                                m_logColor = Color.Empty;
                            }

                            ListViewItem newItem = AddLog(m_eventHeaderText, 0);
                            // Bold marks header lines, but OpenEventLog recognises them again by
                            // their text, not by their style.
                            Font font = new Font(newItem.Font, FontStyle.Bold);
                            newItem.Font = font;

                            newEvent = true;
                        }

                        // add the HWT Module label
                        outputText = m_moduleText + " " + (module + 1).ToString() + " ";
                        // add the channel triggered
                        outputText += m_channelText + " " + channel.ToString();
                        AddLog(outputText, 1 + index);
                        index++;
                    }
                }
                module++;                
            }

            // Scrolls to the top so the newest event is visible.
            if (m_edgeDetectionEventLogListView.Items.Count > 0)
            {
                m_edgeDetectionEventLogListView.EnsureVisible(0);
            }
        }

        /// <summary>
        /// Writes each line's displayed text, timestamp included, to the chosen file in list order,
        /// newest first; nothing happens if the dialog is cancelled. The default file name and
        /// filter come from the string table.
        /// </summary>
        private void SaveEventLog()
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.OverwritePrompt = true;
            saveDialog.FileName = m_resourceManager.GetString("EdgeDetectionEventLog.SaveEventLog.Text.1");
            saveDialog.Filter = m_resourceManager.GetString("EdgeDetectionEventLog.SaveEventLog.Text.2");
            DialogResult dialogResult = saveDialog.ShowDialog(this);
            if (dialogResult == DialogResult.OK)
            {
                using (TextWriter stream = new StreamWriter(saveDialog.FileName))
                {
                    foreach (ListViewItem item in m_edgeDetectionEventLogListView.Items)
                    {
                        stream.WriteLine(item.Text);

                    }
                }
            }
        }

        /// <summary>
        /// Replaces the list with the file's lines in file order. Any line containing the event
        /// header text is made bold and flips the band, so a file written by SaveEventLog gets its
        /// alternating bands back; lines before the first header get no fill.
        /// </summary>
        private void OpenEventLog()
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Multiselect = false;
            openDialog.FileName = m_resourceManager.GetString("EdgeDetectionEventLog.OpenEventLog.Text.1");
            openDialog.Filter = m_resourceManager.GetString("EdgeDetectionEventLog.OpenEventLog.Text.2");
            DialogResult result = openDialog.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                // Resetting to Empty makes the first header in the file switch the band to
                // LightBlue.
                m_logColor = Color.Empty;
                m_edgeDetectionEventLogListView.Items.Clear();
                string line = "";
                int headerPosition = -1;
                int index = 0;
                using (StreamReader reader = new StreamReader(openDialog.FileName))
                {
                    for (line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    {
                        headerPosition = line.IndexOf(m_eventHeaderText);
                        // Inserting at the running index appends each line, which keeps the file's
                        // order.
                        ListViewItem lvItem = m_edgeDetectionEventLogListView.Items.Insert(index, line);
                        if (headerPosition != -1)
                        {
                            if (m_logColor == Color.Empty)
                            {
                                m_logColor = Color.LightBlue;
                            }
                            else
                            {
                                m_logColor = Color.Empty;
                            }
                            // add the header
                            Font font = new Font(lvItem.Font, FontStyle.Bold);
                            lvItem.Font = font;
                        }
                        if (m_logColor != Color.Empty)
                        {
                            lvItem.BackColor = m_logColor;
                        }
                        index++;
                    }
                }
            }
        }


        /// <summary>
        /// Runs on the background thread: it blocks on the instrument for each event and hands the
        /// resulting masks, together with the owning control, to Utility.Invoke.
        /// </summary>
        private class EdgeDetectionEventListener
        {
            public delegate void AddLogDelegate(int[] inputStates);

            private IInstrument m_instrument = null;
            private EdgeDetectionEventLog m_self = null;
            private AddLogDelegate m_addLogDelegate = null;

            public EdgeDetectionEventListener(IInstrument instrument, EdgeDetectionEventLog self, AddLogDelegate addLogDelegate)
            {
                m_instrument = instrument;
                m_self = self;
                m_addLogDelegate = addLogDelegate;
            }

            public void Run()
            {
                // Any exception, including the abort raised from Dispose, ends the thread without
                // being reported.
                try
                {
                    int[] inputStates = null;
                    // Timeout.Infinite means each wait lasts until an event arrives or the wait is
                    // aborted; a false return ends the loop and the thread.
                    while (m_instrument.WaitForEdgeDetectionEvent(Timeout.Infinite, out inputStates))
                    {
                        object[] args = { inputStates };
                        // wait for event finished, pass the input status byte array to the AddLog delegate
                        Utility.Invoke(m_self, m_addLogDelegate, args);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void m_edgeDetectionEventLogListView_SizeChanged(object sender, EventArgs e)
        {
            // The header row is hidden, so stretching the only column to the client width shows
            // whole lines without any column resizing.
            m_mainColumnHeader.Width = m_edgeDetectionEventLogListView.ClientRectangle.Width;
        }

        /// <summary>
        /// Sets which actions are enabled just before the menu shows: copy needs a selected line,
        /// while save, copy-all and clear need at least one line; open keeps its designer setting.
        /// </summary>
        private void m_mainContextMenu_Popup(object sender, EventArgs e)
        {
            m_copyEventLogMenuItem.Enabled = (m_edgeDetectionEventLogListView.SelectedItems.Count != 0);
            m_saveAsEventLogMenuItem.Enabled = (m_edgeDetectionEventLogListView.Items.Count != 0);
            m_copyAllEventLogMenuItem.Enabled = (m_edgeDetectionEventLogListView.Items.Count != 0);
            m_clearEventLogMenuItem.Enabled = (m_edgeDetectionEventLogListView.Items.Count != 0);
        }

        private void m_clearEventLogMenuItem_Click(object sender, EventArgs e)
        {
            m_edgeDetectionEventLogListView.Items.Clear();
        }

        private void m_copyEventLogMenuItem_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so the first selected item is the only one.
            System.Windows.Forms.Clipboard.SetDataObject(m_edgeDetectionEventLogListView.SelectedItems[0].Text);
        }

        private void m_copyAllEventLogMenuItem_Click(object sender, EventArgs e)
        {
            string textToCopy = "";
            foreach (ListViewItem item in m_edgeDetectionEventLogListView.Items)
            {
                // Every line ends with "\n", the last one included.
                textToCopy += item.Text + "\n";
            }
            System.Windows.Forms.Clipboard.SetDataObject(textToCopy);
        }

        private void m_saveAsEventLogMenuItem_Click(object sender, EventArgs e)
        {
            SaveEventLog();
        }

        private void m_openEventLogMenuItem_Click(object sender, EventArgs e)
        {
            OpenEventLog();
        }

    }
}
