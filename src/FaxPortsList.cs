/*
 * A modal dialog that lists the fax server's ports in a read-only grid. Show builds the dialog,
 * binds server.Ports to the grid and disposes the dialog once it closes. The Close button and the
 * Escape key both cancel it.
 */
namespace FaxControl
{
    using System.Windows.Forms;
    using Tourreau.Gilles.FaxDotNet;

    /// <summary>
    /// Lists the ports (devices) that the fax server sends through.
    /// </summary>
    public class FaxPortsList : Form
    {
        public FaxPortsList(FaxServer server)
        {
            this.InitializeComponent();
            this.ports.DataSource = server.Ports;
        }

        public static void Show(FaxServer server)
        {
            using (FaxPortsList list = new FaxPortsList(server))
                list.ShowDialog();
        }

        private void InitializeComponent()
        {
            this.ports = new System.Windows.Forms.DataGridView();
            this.close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ports)).BeginInit();
            this.SuspendLayout();
            // 
            // ports
            // 
            this.ports.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ports.Location = new System.Drawing.Point(12, 12);
            this.ports.Name = "ports";
            this.ports.ReadOnly = true;
            this.ports.RowHeadersVisible = false;
            this.ports.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ports.Size = new System.Drawing.Size(300, 115);
            this.ports.TabIndex = 0;
            // 
            // close
            // 
            this.close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.close.Location = new System.Drawing.Point(237, 135);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(75, 23);
            this.close.TabIndex = 1;
            this.close.Text = "Close";
            this.close.UseVisualStyleBackColor = true;
            // 
            // FaxPortsList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.close;
            this.ClientSize = new System.Drawing.Size(324, 170);
            this.Controls.Add(this.close);
            this.Controls.Add(this.ports);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FaxPortsList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device ports";
            ((System.ComponentModel.ISupportInitialize)(this.ports)).EndInit();
            this.ResumeLayout(false);
        }

        private DataGridView ports;
        private Button close;
    }
}
