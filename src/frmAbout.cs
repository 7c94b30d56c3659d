/*
 * Shows a fixed dialog naming the program and its version. OK closes it as the accept button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SpoonDoo
{
    /// <summary>
    /// Names the program and its version. A tap on OK closes it.
    /// </summary>
    public class frmAbout : Form
    {
        private Label lblAbout;
        private Button btnOk;

        public frmAbout()
        {
            InitializeComponent();

            // The version is read from the running application, so the text changes only when the
            // product version changes.
            lblAbout.Text = "SpoonDo!\r\nVersion " + Application.ProductVersion;
        }

        private void InitializeComponent()
        {
            this.lblAbout = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // lblAbout
            // 
            this.lblAbout.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.lblAbout.ForeColor = Color.WhiteSmoke;
            this.lblAbout.Location = new Point(8, 16);
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.Size = new Size(184, 48);
            this.lblAbout.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.DimGray;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(60, 80);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(80, 26);
            this.btnOk.Text = "OK";
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btnOk;
            this.BackColor = Color.FromArgb(40, 40, 40);
            this.ClientSize = new Size(200, 120);
            this.Controls.Add(this.lblAbout);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About SpoonDo!";
            this.ResumeLayout(false);
        }
    }
}
