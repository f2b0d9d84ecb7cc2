/*
 * Hosts the shared export form: the user picks an output folder, an image type and a file-name
 * template, and OK hands these to a background worker that calls the subclass's work method.
 * export checks the template and folder, turns its ${...} tokens into String.Format slots and
 * starts the worker with a three-string argument array. Subclasses set the template in initialize,
 * which runs during Load, and inside work they build each name with makeFileName and the image
 * type with getFormat. Progress reports drive the status strip, and completion re-enables the
 * controls and hides the form with an OK result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SC.Properties;

namespace SC
{
    public abstract class ExportDialog : Form
    {
        /// <summary>
        /// Source of the regions to export; set once by the constructor and read by subclasses
        /// inside work.
        /// </summary>
        protected IKTFile iktFile = null;

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.TextBox directoryPath;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSelectDirectory;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonCancel;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar progressBar;
        private ToolStripStatusLabel statusLabel;
        private FolderBrowserDialog folderBrowserDialog;
        /// <summary>
        /// Drop-down list of image types; its text becomes the ext argument that work passes to
        /// getFormat and to the file name's {6} slot.
        /// </summary>
        private System.Windows.Forms.ComboBox extention;
        private GroupBox groupBox1;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        /// <summary>
        /// File-name template with ${...} tokens, filled by the subclass's initialize and read by
        /// export.
        /// </summary>
        protected MaskedTextBox filenameFormat;
        protected BackgroundWorker exportWorker;

        protected abstract void initialize();
        /// <summary>
        /// Runs on the worker thread with the chosen folder, the converted template and the type;
        /// returning false marks the run as cancelled.
        /// </summary>
        protected abstract bool work(string directory, String fileFormat, String ext);

        public ExportDialog(IKTFile iktFile)
        {
            this.iktFile = iktFile;
            InitializeComponent();
        }

        /// <summary>
        /// Maps a lower-case type name to its ImageFormat, so "png" gives ImageFormat.Png; any
        /// other string, including a different case, gives null.
        /// </summary>
        protected ImageFormat getFormat(String ext)
        {
            ImageFormat iformat = null;
            switch(ext){
                case "jpeg":
                    iformat = ImageFormat.Jpeg;
                    break;
                case "png":
                    iformat = ImageFormat.Png;
                    break;
                case "tiff":
                    iformat = ImageFormat.Tiff;
                    break;
                case "gif":
                    iformat = ImageFormat.Gif;
                    break;
                case "bmp":
                    iformat = ImageFormat.Bmp;
                    break;
            }
            return iformat;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Controls are locked before validation, so a rejected export must unlock them here; a
            // started export unlocks them on completion.
            disableControls();
            if (!export())
            enableControls();
        }

        private void buttonSelectDirectory_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.directoryPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void ExportDialog_Load(object sender, EventArgs e)
        {
            // Selects the first listed type so ext is never empty, then lets the subclass set its
            // template.
            extention.SelectedItem = extention.Items[0];
            initialize();
            this.directoryPath.Focus();
        }

        protected bool export()
        {
            String ext = extention.Text;
            String format = filenameFormat.Text;
            String dir = directoryPath.Text;
            // Each output needs a distinct name: either the ${SEQ} counter or all four of ${X},
            // ${Y}, ${W} and ${H} must appear, else the export is refused.
            if (!format.Contains("${SEQ}"))
            {
                if (!format.Contains("${X}") || !format.Contains("${Y}") || !format.Contains("${W}") || !format.Contains("${H}"))
                {
                    String msg = Resources.E_UNIQUE;
                    MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            if (!Directory.Exists(dir))
            {
                String msg = Resources.E_DIR_NOTFOUND;
                MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Tokens become numbered slots matching makeFileName's argument order; for example
            // "neg_${FILENAME}_${SEQ}" turns into "neg_{0}_{5:00000000}.{6}", which for photo.jpg,
            // sequence 3 and png yields "neg_photo_00000003.png".
            format = format.Replace("${FILENAME}", "{0}"); 
            format = format.Replace("${X}", "{1}"); 
            format = format.Replace("${Y}", "{2}"); 
            format = format.Replace("${W}", "{3}"); 
            format = format.Replace("${H}", "{4}");
            format = format.Replace("${SEQ}", "{5:00000000}");
            format = format + ".{6}";
            this.Cursor = Cursors.WaitCursor;
            exportWorker.CancelAsync();
            // The array order dir, format, ext is the order exportWorker_DoWork unpacks.
            exportWorker.RunWorkerAsync(new String[] { dir, format, ext });
            return true;
        }

        /// <summary>
        /// Any other brace left in the template makes String.Format throw a FormatException, which
        /// reaches the catch in exportWorker_DoWork.
        /// </summary>
        protected String makeFileName(String format, String originalFilename, int x, int y, int width, int height, long sequence, String extension)
        {
            return String.Format(format, originalFilename, x, y, width, height, sequence, extension);
        }

        protected void disableControls()
        {
            this.buttonOK.Enabled = false;
            this.buttonSelectDirectory.Enabled = false;
            this.directoryPath.Enabled = false;
            this.extention.Enabled = false;
        }

        protected void enableControls()
        {
            this.buttonOK.Enabled = true;
            this.buttonSelectDirectory.Enabled = true;
            this.directoryPath.Enabled = true;
            this.extention.Enabled = true;
        }

        private void exportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            String[] args = e.Argument as String[];
            bool finished = true;
            try
            {
                // An exception is shown as a message and leaves finished true, so only a false
                // return from work marks the run cancelled.
                finished = work(args[0], args[1], args[2]);
            }
            catch (Exception exp)
            {
                String msg = exp.Message;
                MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            e.Cancel = !finished;
        }

        private void exportWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises this on the thread that started it, so the status strip can
            // be updated directly.
            this.progressBar.Value = e.ProgressPercentage;
            this.statusLabel.Text = String.Format("{0}%", e.ProgressPercentage);
        }

        private void exportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after success, cancellation or a caught error alike: the strip is reset and the
            // form hides with an OK result.
            this.progressBar.Value = this.progressBar.Minimum;
            this.statusLabel.Text = "";
            this.enableControls();
            this.Cursor = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Only a request: a subclass's work must poll CancellationPending to stop. The
            // button's Cancel result also ends a modal display of the form.
            this.exportWorker.CancelAsync();
            this.Cursor = Cursors.Default;
            this.enableControls();
        }

        private void ExportDialog_Shown(object sender, EventArgs e)
        {
            // Repeats the focus set in Load now that the form is visible.
            this.directoryPath.Focus();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDialog));
            this.buttonOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.directoryPath = new System.Windows.Forms.TextBox();
            this.buttonSelectDirectory = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.extention = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.filenameFormat = new System.Windows.Forms.MaskedTextBox();
            this.exportWorker = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // directoryPath
            // 
            resources.ApplyResources(this.directoryPath, "directoryPath");
            this.directoryPath.Name = "directoryPath";
            // 
            // buttonSelectDirectory
            // 
            resources.ApplyResources(this.buttonSelectDirectory, "buttonSelectDirectory");
            this.buttonSelectDirectory.Name = "buttonSelectDirectory";
            this.buttonSelectDirectory.UseVisualStyleBackColor = true;
            this.buttonSelectDirectory.Click += new System.EventHandler(this.buttonSelectDirectory_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar,
            this.statusLabel});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            // 
            // extention
            // 
            this.extention.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.extention.FormattingEnabled = true;
            this.extention.Items.AddRange(new object[] {
            resources.GetString("extention.Items"),
            resources.GetString("extention.Items1"),
            resources.GetString("extention.Items2"),
            resources.GetString("extention.Items3"),
            resources.GetString("extention.Items4")});
            resources.ApplyResources(this.extention, "extention");
            this.extention.Name = "extention";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.listView1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // listView1
            // 
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items5")))});
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // filenameFormat
            // 
            resources.ApplyResources(this.filenameFormat, "filenameFormat");
            this.filenameFormat.Name = "filenameFormat";
            // 
            // exportWorker
            // 
            this.exportWorker.WorkerReportsProgress = true;
            this.exportWorker.WorkerSupportsCancellation = true;
            this.exportWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.exportWorker_DoWork);
            this.exportWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.exportWorker_RunWorkerCompleted);
            this.exportWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.exportWorker_ProgressChanged);
            // 
            // ExportDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.filenameFormat);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.extention);
            this.Controls.Add(this.buttonSelectDirectory);
            this.Controls.Add(this.directoryPath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOK);
            this.Icon = null;
            this.Name = "ExportDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ExportDialog_Load);
            this.Shown += new System.EventHandler(this.ExportDialog_Shown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}
