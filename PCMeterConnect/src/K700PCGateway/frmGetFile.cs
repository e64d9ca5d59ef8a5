/*
 * Modal progress dialog that requests a file of the given type from the meter when first shown and
 * collects the chunks reported through the static K700Utilities.GetFileResp event. Each chunk is
 * appended to a memory buffer and advances the progress bar; when the count reaches the reported
 * total the buffer goes to the log folder and the dialog returns OK. The finished flag, set on
 * completion or error, turns later responses into no-ops.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.K700PCGateway;
using System.IO;

namespace K700PCGateway
{
    /// <summary>
    /// Retrieves a file from the meter (the meter log) chunk by chunk; the driver acknowledges each chunk.
    /// The file is saved in the log folder under the name the meter gives; then the dialog answers OK.
    /// </summary>
    public class frmGetFile : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.ProgressBar progressBarFile;
        private K700Button.k700Button k700ButtonCancel;
        private FileTypes fileType;
        private MemoryStream content = new MemoryStream();
        private int receivedChunks;
        private bool finished;
        private System.ComponentModel.IContainer components = null;

        public frmGetFile(FileTypes fileType)
        {
            InitializeComponent();
            this.fileType = fileType;
            K700Utilities.GetFileResp += new OverallEventHandler<GetFileRecord>(OnGetFileResp);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing from the static event keeps K700Utilities from holding and calling
                // this disposed form; a new delegate removes the old one because delegates compare
                // by target and method.
                K700Utilities.GetFileResp -= new OverallEventHandler<GetFileRecord>(OnGetFileResp);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.progressBarFile = new System.Windows.Forms.ProgressBar();
            this.k700ButtonCancel = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(20, 20);
            this.labelMessage.Size = new System.Drawing.Size(360, 40);
            this.labelMessage.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Text = "Retrieving the file from your meter...";
            // 
            // progressBarFile
            // 
            this.progressBarFile.Location = new System.Drawing.Point(20, 65);
            this.progressBarFile.Size = new System.Drawing.Size(360, 20);
            this.progressBarFile.Name = "progressBarFile";
            // 
            // k700ButtonCancel
            // 
            this.k700ButtonCancel.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700ButtonCancel.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700ButtonCancel.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonCancel.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonCancel.ForeColor = System.Drawing.Color.White;
            this.k700ButtonCancel.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700ButtonCancel.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700ButtonCancel.Location = new System.Drawing.Point(290, 100);
            this.k700ButtonCancel.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonCancel.Name = "k700ButtonCancel";
            this.k700ButtonCancel.Text = "Cancel";
            this.k700ButtonCancel.ButtonClick += new System.EventHandler(this.k700ButtonCancel_ButtonClick);
            // 
            // frmGetFile
            // 
            this.ClientSize = new System.Drawing.Size(400, 145);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.progressBarFile);
            this.Controls.Add(this.k700ButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "frmGetFile";
            this.Text = Resources.Info_ProductName;
            this.ControlBox = false;
            this.Shown += new System.EventHandler(this.frmGetFile_Shown);
            this.ResumeLayout(false);
        }
        #endregion

        private void frmGetFile_Shown(object sender, EventArgs e)
        {
            K700Utilities.GetFile((int)fileType);
        }

        private void OnGetFileResp(GetFileRecord record)
        {
            if (finished)
                return;
            if (record.GetFileStatus == EnumGetFileStatus.Error)
            {
                finished = true;
                labelMessage.Text = Resources.ErrorGetFile;
                k700ButtonCancel.Text = "OK";
                return;
            }

            byte[] bytes = record.FileContent;
            content.Write(bytes, 0, bytes.Length);
            receivedChunks++;
            // Max keeps Maximum positive and Min keeps Value in range, which would otherwise
            // throw; a TotalChunk of 0 gives Maximum 1, Value 1, and the check below finishes at
            // once.
            progressBarFile.Maximum = Math.Max(record.TotalChunk, 1);
            progressBarFile.Value = Math.Min(receivedChunks, progressBarFile.Maximum);

            if (receivedChunks >= record.TotalChunk)
            {
                finished = true;
                // Path.GetFileName drops any folder part of the meter's name so the file lands in
                // the log folder; a blank name falls back to the enum member name plus ".log".
                string fileName = (record.FileName != null && record.FileName.Trim().Length > 0) ? Path.GetFileName(record.FileName.Trim()) : fileType + ".log";
                File.WriteAllBytes(Path.Combine(K700Utilities.ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Log, fileName), content.ToArray());
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void k700ButtonCancel_ButtonClick(object sender, EventArgs e)
        {
            // The cancel request goes to the meter only while the transfer runs; after completion
            // or an error the button just closes.
            if (!finished)
                K700Utilities.CancelRetrieveFile();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
