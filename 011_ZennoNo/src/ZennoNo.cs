/*
 * Shows a page of launcher buttons for the .exe tools in a directory, and a CPU and memory readout
 * for one named process that is refreshed on each timer tick. SetOptions sets the process name,
 * the directory and the text or icon mode, then rebuilds the panel through LoadPlugins.
 * LoadPlugins loads each tool's Icons type in a temporary AppDomain to get its image and adds one
 * button per tool plus Prev and Next buttons. Clicks on Prev or Next change the shared page field
 * and rebuild the panel, and any other button starts its file. The timer looks for the process
 * again while it is missing, and turns the growth of its processor time into a percentage.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using TorraTra.Helper;
using System.Reflection;
using System.Security.Policy;
using System.Timers;
using System.Threading;

namespace ZennoNo
{
    [GuidAttribute("FA3E661B-DDAB-4287-8793-7CF5A602F96E")]
    [ComVisible(true)]
    public class ZennoNo : UserControl
    {
        int cpuNum = 0;
        /// <summary>
        /// Zero-based page of tools; Next raises it, Prev lowers it but not below 0, and SetOptions
        /// resets it to 0.
        /// </summary>
        int page = 0;
        /// <summary>
        /// Folder scanned for tools, used as the AppDomain base and as the working directory of
        /// started tools.
        /// </summary>
        string currentDirectory = "C:\\";
        /// <summary>
        /// True gives four text buttons per page with Prev and Next, false gives 35x35 icon
        /// buttons.
        /// </summary>
        bool textMode = false;
        /// <summary>
        /// Process name without ".exe", compared ignoring case.
        /// </summary>
        string serverName = "ctreesql";
        /// <summary>
        /// Process being watched, or null while it is not found or has been lost.
        /// </summary>
        Process server;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        private System.Timers.Timer timer1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// The progress bar starts full and keeps that value until the first tick sets it.
        /// </summary>
        public ZennoNo()
        {
            InitializeComponent();
            cpuNum = Environment.ProcessorCount;
            progressBar1.Value = 100;
            GetAceProcess(serverName);
        }

        private void GetAceProcess(string processName)
        {
            // Cleared first so a failed search leaves no stale process behind.
            server = null;
            string name = processName.ToLower();

            Process[] pList = Process.GetProcesses();
            foreach (Process p in pList)
            {
                // Matching ignores case and takes the first process with that name. server stays
                // null when none is found. A process that ends while the list is read has no name
                // any more and is passed over.
                string pName;
                try { pName = p.ProcessName; }
                catch (InvalidOperationException) { continue; }
                if (pName.ToLower() == name)
                {
                    server = p;
                    timer1.Start();
                    return;
                }
            }
        }

        /// <summary>
        /// Processor time in ms at the previous tick; because it starts at 0, the first difference
        /// after the process is found covers all processor time it used before that tick.
        /// </summary>
        double prevVal = 0;
        /// <summary>
        /// SynchronizingObject is this control, so the handler runs on the UI thread and may set
        /// label text.
        /// </summary>
        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            double val = 0;
            int pval = 0;
            double diffVal = 0;

            if (server == null)
            {
                GetAceProcess(serverName);
            }

            if (server != null)
            {
                try
                {
                    server.Refresh();
                    val = server.TotalProcessorTime.TotalMilliseconds;

                    diffVal = val - prevVal;
                    prevVal = val;

                    // With a 1000 ms interval, 250 ms more processor time gives 25; a process busy
                    // on two cores for the whole interval gives 200.
                    pval = (int)((diffVal / timer1.Interval) * 100);
                    // Working set in bytes turned into KB, so 52,428,800 bytes shows as 51,200 KB.
                    long wsSize = server.WorkingSet64 / 1024;
                    label1.Text = String.Format("CPU Time : {0:##0} %",pval);
                    label2.Text = String.Format("Memory : {0:N0} KB", wsSize);
                }
                catch
                {
                    // lost Process
                    server = null;
                }
            }
            else
            {
                // pval stays 0 here, so the bar drops to 0.
                label1.Text = "Process not found";
                label2.Text = "Process not found";
            }

            try
            {
                // ProgressBar.Value throws for values outside 0 to 100, and the empty catch then
                // leaves the bar unchanged.
                progressBar1.Value = pval;
            }
            catch
            {
            }
        }

        public void SetOptions(string dir, string server, string textBoxes)
        {
            // The check is case-sensitive, so "ctreesql.exe" becomes "ctreesql" but a name ending
            // in ".EXE" is kept whole.
            if (server.EndsWith(".exe"))
            {
                serverName = server.Substring(0, server.Length - 4);
            }
            GetAceProcess(serverName);

            currentDirectory = dir;
            // Only the exact string "true" turns on text mode; "True" or anything else turns it
            // off.
            if (textBoxes == "true")
            {
                textMode = true;
            }
            else
            {
                textMode = false;
            }
            page = 0;
            LoadPlugins(flowLayoutPanel1);
        }


        /// <summary>
        /// Rebuilds the panel for the current page and mode; any error on one file skips only that
        /// file.
        /// </summary>
        private void LoadPlugins(FlowLayoutPanel panel)
        {
            int cnt = 0;
            bool hasNextButton = false;

            panel.Controls.Clear();
            if (currentDirectory != null && currentDirectory.Length > 0)
            {
                // Load DLL's in different Domain
                AppDomainSetup setup = new AppDomainSetup();
                // Tool assemblies are resolved from the scanned folder inside the temporary
                // domain.
                setup.ApplicationBase = currentDirectory;
                setup.DisallowBindingRedirects = false;
                setup.DisallowCodeDownload = true;
                AppDomain ad = AppDomain.CreateDomain("AD #2", null, setup);
                // Lets this domain load tool assemblies when proxies from the other domain need
                // their types here.
                AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

                try
                {
                    // Only the top level of the folder is searched.
                    string[] files = Directory.GetFiles(currentDirectory, "*.exe");
                    int tcnt = 0;
                    foreach (string file in files)
                    {
                        try
                        {
                            string name = System.IO.Path.GetFileNameWithoutExtension(file);
                            if (name.Contains("vshost"))
                            {
                                continue;
                            }
                            // For "my-tool.exe" the type "mytool.Icons" is created from assembly
                            // "my-tool"; an exe without that type, or whose object is not ITools,
                            // throws and is skipped.
                            string classname = name.Replace("-", "") + ".Icons";

                            ITools p = (ITools)ad.CreateInstanceAndUnwrap(name, classname);
                            if (page > 0)
                            {
                                tcnt++;
                                // Text mode skips page*4 tools, so page 2 skips tools 1 to 8 and
                                // shows 9 to 12. Icon mode skips page*8 tools. Only files whose
                                // Icons object was created are counted.
                                if ((textMode && tcnt < ((page * 4) + 1)) || (!textMode && tcnt < ((page * 8) + 1)))
                                {
                                    continue;
                                }
                            }

                            // Reached only when another tool is left after a full page. Icon mode
                            // drops the ninth button (index 8) and puts ">" in its place, so a
                            // page shows eight tools, matching the page*8 skip. Text mode shows
                            // four tools, then Prev, disabled on page 0, and Next.
                            if ((!textMode && cnt >= 9) || (textMode && cnt >= 4))
                            {
                                if (textMode)
                                {
                                    Button button6 = CreateButton("  Prev.", "Prev", "Previous Page", null, true, global::ZennoNo.Properties.Resources.leftArrow);
                                    panel.Controls.Add(button6);
                                    if (page == 0)
                                    {
                                        button6.Enabled = false;
                                    }
                                    else
                                    {
                                        button6.Enabled = true;
                                    }
                                    Button button7 = CreateButton("  Next", "Next", "Next Page", null, true, global::ZennoNo.Properties.Resources.rigthArrow);
                                    panel.Controls.Add(button7);
                                    hasNextButton = true;
                                }
                                else
                                {
                                    panel.Controls.RemoveAt(8);
                                    Button button = CreateButton(">", "Next", "Next Page", null, false, global::ZennoNo.Properties.Resources.rigthArrow);
                                    panel.Controls.Add(button);
                                }
                                // Stops the scan once the page is full.
                                break;
                            }

                            // The stream built from the tool's images becomes the button icon, and
                            // the file's full path becomes its tag.
                            Stream s = ExternalTools.LocalCopy(p.GetImages());
                            Button newButton = CreateButton("", file, name, s, false);
                            panel.Controls.Add(newButton);
                            cnt++;
                        }
                        catch (Exception e)
                        {
                        }
                    }

                    // Icon pages after the first end with "<". In text mode, when no Next was
                    // added, Prev is still added and enabled even on page 0, where a click keeps
                    // page at 0.
                    if (!textMode && page > 0)
                    {
                        // Left Arrow
                        Button button2 = CreateButton("<", "Prev", "Previous Page", null, false, global::ZennoNo.Properties.Resources.leftArrow);
                        panel.Controls.Add(button2);
                    }
                    else if (textMode && hasNextButton == false)
                    {
                        Button button8 = CreateButton("  Prev.", "Prev", "Previous Page", null, true, global::ZennoNo.Properties.Resources.leftArrow);
                        panel.Controls.Add(button8);
                    }
                }
                catch (Exception e)
                {
                }

                // Unloaded after all images have been read into this domain.
                AppDomain.Unload(ad);
            }

            // Covers an empty folder, a missing folder or no usable tools.
            if (panel.Controls.Count == 0)
            {
                var label = new Label();
                label.Text = "No Tools Found";
                label.AutoSize = true;
                label.ForeColor = Color.White;
                label.Font = new Font("Segoe UI", 10);
                panel.Controls.Add(label);
            }

        }

        /// <summary>
        /// Same as the overload below with no arrow image.
        /// </summary>
        private Button CreateButton(String text, string tag, string toolTip, Stream s, Boolean narrow)
        {
            return CreateButton(text, tag, toolTip, s, narrow, null);
        }

        /// <summary>
        /// Text mode: the caption is the toolTip value unless text is non-empty, narrow buttons are
        /// 55x16 and others 112x23, and img is shrunk to 8x8. Icon mode: 35x35 with toolTip as a
        /// hover tip. A tool icon from s (12 or 24 px) replaces img.
        /// </summary>
        private Button CreateButton(String text, string tag, string toolTip, Stream s, Boolean narrow, Image img)
        {
            Button button = new Button();
            if (textMode == true)
            {
                if (narrow)
                {
                    button.Width = 55;
                    button.Height = 16;
                }
                else
                {
                    button.Width = 112;
                    button.Height = 23;
                }
                button.Text = toolTip;
                button.Font = new Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                button.Margin = new Padding(1, 0, 1, 0);
                if (text.Length > 0)
                {
                    button.Text = text;
                }
                if (img != null)
                {
                    Bitmap B = new Bitmap(img, 8, 8);
                    button.Image = B;
                }
            }
            else
            {
                button.Font = new Font("Segoe UI", 18, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                button.Height = 35;
                button.Width = 35;
                button.Margin = new Padding(1);
                toolTip1.SetToolTip(button, toolTip);
                if (img != null)
                {
                    button.Image = img;
                }
            }
            // The tag is "Next", "Prev" or a tool's full path, which btn_Click reads.
            button.Tag = tag;


            if (s != null)
            {
                Icon icon;
                if (textMode == true)
                {
                    icon = new Icon(s, 12, 12);
                }
                else
                {
                    icon = new Icon(s, 24, 24);
                }
                Bitmap bitmap = icon.ToBitmap();
                if (bitmap != null)
                {
                    button.Image = bitmap;
                }
            }
            button.Click += new EventHandler(btn_Click);
            return button;
        }

        /// <summary>
        /// Next and Prev move the page and rebuild the panel. Any other tag is the full exe path,
        /// started with the tool folder as working directory; a failure shows that path and the
        /// error text.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            String fname = "unknown";
            try
            {
                Button clickedBtn = (Button)sender;
                if (clickedBtn.Tag != null)
                {
                    fname = clickedBtn.Tag.ToString();
                    if (fname == "Next")
                    {
                        page++;
                        LoadPlugins(flowLayoutPanel1);
                        return;
                    }
                    else if (fname == "Prev")
                    {
                        page--;
                        if (page < 0)
                        {
                            page = 0;
                        }
                        LoadPlugins(flowLayoutPanel1);
                        return;
                    }
                    System.Diagnostics.Process prc = new System.Diagnostics.Process();
                    prc.StartInfo.WorkingDirectory = currentDirectory;
                    prc.StartInfo.FileName = fname;
                    prc.Start();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Cannot Start " + fname + "\n\n" + ex.Message,"Error");
            }
        }

        /// <summary>
        /// A click on the panel background reloads the same page.
        /// </summary>
        private void flowLayoutPanel1_Click(object sender, EventArgs e)
        {
            LoadPlugins(flowLayoutPanel1);
        }

        /// <summary>
        /// Per thread, marks that the handler is already running.
        /// </summary>
        [ThreadStatic]
        private static bool resolving;

        private System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Assembly.Load inside the handler can raise this event again on the same thread, and
            // returning null there stops the recursion.
            if (resolving) return null;
            resolving = true;
            try
            {
                Assembly assemblyToBeReturned = System.Reflection.Assembly.Load(args.Name);
                if (assemblyToBeReturned != null) return assemblyToBeReturned;
            }
            catch { }
            finally { resolving = false; }

            string[] parsedName = args.Name.Split(',');
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + parsedName[0].Trim() + ".dll";
            return Assembly.LoadFrom(path);
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The timer is enabled here with a 1000 ms interval, and button1 stays in
        /// the panel until LoadPlugins first clears it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.button1 = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Timers.Timer();
            this.label2 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackgroundImage = global::ZennoNo.Properties.Resources.green_back;
            this.flowLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.flowLayoutPanel1.Controls.Add(this.button1);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(120, 116);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.Click += new System.EventHandler(this.flowLayoutPanel1_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Image = global::ZennoNo.Properties.Resources.rigthArrow;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(6, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(84, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(8, 133);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(104, 10);
            this.progressBar1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 116);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(12, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "l1";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000D;
            this.timer1.SynchronizingObject = this;
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(12, 148);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(12, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "l1";
            this.toolTip1.SetToolTip(this.label2, "Working Set");
            // 
            // ZennoNo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::ZennoNo.Properties.Resources.green_back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ZennoNo";
            this.Size = new System.Drawing.Size(120, 170);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
