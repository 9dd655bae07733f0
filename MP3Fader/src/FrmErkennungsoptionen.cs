/*
 * Shows a dialog that edits two options for reading artist and title from file names: a
 * one-character separator and the order of the two parts. On load it reads both values from
 * Einstellungen.xml and puts them into the text box and the radio buttons. Each change handler
 * writes its value back to the same file through a new XmlSettings object, so the form keeps no
 * state between events. OK, or Enter in the text box, sets the dialog result to OK.
 */
namespace MP3Fader
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using XmlManager;

    /// <summary>
    /// Options dialog. Every change is saved at once, so OK only closes it.
    /// </summary>
    public class FrmErkennungsoptionen : Form
    {
        private Button BtnOK;
        private Container components = null;
        private GroupBox groupBox2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Panel panel1;
        private RadioButton RbIT;
        private RadioButton RbTI;
        private TextBox TbTrennzeichen;
        private string trennzeichen;

        public FrmErkennungsoptionen()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmErkennungsoptionen_Load(object sender, EventArgs e)
        {
            XmlSettings settings = new XmlSettings("Einstellungen.xml");
            this.trennzeichen = settings.getElementValue("Startverhalten/Trennzeichen");
            // Assigning Text raises TextChanged, so loading writes the separator straight back to
            // the file unless it is empty.
            this.TbTrennzeichen.Text = this.trennzeichen;
            // With no stored order the choice is disabled, and the default Interpret - Titel stays
            // checked without being written.
            if (!settings.isExisting("Startverhalten", "ErkReihenfolge"))
            {
                this.label3.Enabled = false;
                this.RbIT.Enabled = false;
                this.RbTI.Enabled = false;
            }
            else if (settings.getElementValue("Startverhalten/ErkReihenfolge") == "IT")
            {
                this.RbIT.Checked = true;
                this.RbTI.Checked = false;
            }
            else
            {
                // Checking RbTI unchecks RbIT in the same group box, and its handler writes "TI".
                // RbIT starts checked, so the other branch raises no event.
                this.RbTI.Checked = true;
                this.RbIT.Checked = false;
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// RbIT is checked and the text box gets "-" before their change handlers are attached, so
        /// building the controls writes nothing to the settings file.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(FrmErkennungsoptionen));
            this.panel1 = new Panel();
            this.label2 = new Label();
            this.BtnOK = new Button();
            this.groupBox2 = new GroupBox();
            this.label3 = new Label();
            this.RbIT = new RadioButton();
            this.RbTI = new RadioButton();
            this.label1 = new Label();
            this.TbTrennzeichen = new TextBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = SystemColors.Desktop;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new Point(0, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(416, 40);
            this.panel1.TabIndex = 8;
            this.label2.FlatStyle = FlatStyle.System;
            this.label2.Font = new Font("Tahoma", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new Size(240, 24);
            this.label2.TabIndex = 3;
            this.label2.Text = "Erkennungs-Optionen";
            this.BtnOK.BackColor = SystemColors.Control;
            this.BtnOK.DialogResult = DialogResult.OK;
            this.BtnOK.FlatStyle = FlatStyle.System;
            this.BtnOK.Location = new Point(168, 200);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new Size(88, 24);
            this.BtnOK.TabIndex = 9;
            this.BtnOK.Text = "OK";
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.RbIT);
            this.groupBox2.Controls.Add(this.RbTI);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.TbTrennzeichen);
            this.groupBox2.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.groupBox2.Location = new Point(8, 64);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(400, 128);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Enter += new EventHandler(this.groupBox2_Enter);
            this.label3.FlatStyle = FlatStyle.System;
            this.label3.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(16, 72);
            this.label3.Name = "label3";
            this.label3.Size = new Size(288, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Reihenfolge bei Interpret/Titel  -Erkennung";
            this.RbIT.Checked = true;
            this.RbIT.FlatStyle = FlatStyle.System;
            this.RbIT.Location = new Point(40, 88);
            this.RbIT.Name = "RbIT";
            this.RbIT.Size = new Size(120, 24);
            this.RbIT.TabIndex = 3;
            this.RbIT.TabStop = true;
            this.RbIT.Text = "Interpret - Titel";
            this.RbIT.CheckedChanged += new EventHandler(this.RbIT_CheckedChanged);
            this.RbTI.FlatStyle = FlatStyle.System;
            this.RbTI.Location = new Point(176, 88);
            this.RbTI.Name = "RbTI";
            this.RbTI.TabIndex = 2;
            this.RbTI.Text = "Titel - Interpret";
            this.RbTI.CheckedChanged += new EventHandler(this.RbTI_CheckedChanged);
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Location = new Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(328, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Trennzeichen für die automatische Titel/Interpret -Erkennung (aus Dateiname)";
            this.TbTrennzeichen.Font = new Font("Tahoma", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.TbTrennzeichen.Location = new Point(344, 24);
            this.TbTrennzeichen.MaxLength = 1;
            this.TbTrennzeichen.Name = "TbTrennzeichen";
            this.TbTrennzeichen.Size = new Size(32, 30);
            this.TbTrennzeichen.TabIndex = 1;
            this.TbTrennzeichen.Text = "-";
            this.TbTrennzeichen.TextAlign = HorizontalAlignment.Center;
            this.TbTrennzeichen.KeyDown += new KeyEventHandler(this.TbTrennzeichen_KeyDown);
            this.TbTrennzeichen.TextChanged += new EventHandler(this.TbTrennzeichen_TextChanged);
            this.AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = Color.LightSteelBlue;
            this.ClientSize = new Size(418, 232);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.Name = "FrmErkennungsoptionen";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Erkennungs-Optionen";
            this.Load += new EventHandler(this.FrmErkennungsoptionen_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void RbIT_CheckedChanged(object sender, EventArgs e)
        {
            // A switch raises CheckedChanged on both buttons. Only the newly checked one writes.
            if (this.RbIT.Checked)
            {
                new XmlSettings("Einstellungen.xml").writeElementValue("ErkReihenfolge", "IT");
            }
        }

        private void RbTI_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as RbIT_CheckedChanged: the event also fires on the button being
            // unchecked, and that call must not overwrite the stored order.
            if (this.RbTI.Checked)
            {
                new XmlSettings("Einstellungen.xml").writeElementValue("ErkReihenfolge", "TI");
            }
        }

        private void TbTrennzeichen_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts like the OK button, because setting DialogResult on a form shown modally
            // closes it.
            if (e.KeyCode == Keys.Enter)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void TbTrennzeichen_TextChanged(object sender, EventArgs e)
        {
            // An empty box is not saved, so deleting the character keeps the last one in the file.
            if (this.TbTrennzeichen.Text.Length > 0)
            {
                // MaxLength 1 limits typed input to one character, so a keystroke normally stores
                // a single character such as "-".
                new XmlSettings("Einstellungen.xml").writeElementValue("Trennzeichen", this.TbTrennzeichen.Text);
            }
        }
    }
}
