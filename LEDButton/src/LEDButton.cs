using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LEDButton 
{
	/// <summary>
	/// Zusammenfassung für LEDButton.
	/// </summary>
	public class LEDButton : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The three pictures lie stacked at the same spot and size; exactly one is visible at a
		/// time.
		/// </summary>
		private System.Windows.Forms.PictureBox PbOff;
		private System.Windows.Forms.PictureBox PbOn;
		private System.Windows.Forms.PictureBox PbDisabled;
		/// <summary>
		/// These defaults match the designer setup, where only PbOff starts visible.
		/// </summary>
		private bool pressed=false;
		private bool enabled=true;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LEDButton()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LEDButton));
			this.PbOff = new System.Windows.Forms.PictureBox();
			this.PbOn = new System.Windows.Forms.PictureBox();
			this.PbDisabled = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// PbOff
			// 
			this.PbOff.Image = ((System.Drawing.Image)(resources.GetObject("PbOff.Image")));
			this.PbOff.Location = new System.Drawing.Point(0, 0);
			this.PbOff.Name = "PbOff";
			this.PbOff.Size = new System.Drawing.Size(31, 36);
			this.PbOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbOff.TabIndex = 0;
			this.PbOff.TabStop = false;
			this.PbOff.Click += new System.EventHandler(this.HandleClick);
			this.PbOff.MouseEnter += new System.EventHandler(this.HandleEnter);
			this.PbOff.MouseHover += new System.EventHandler(this.HandleHover);
			this.PbOff.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HandleMove);
			this.PbOff.MouseLeave += new System.EventHandler(this.HandleLeave);
			// 
			// PbOn
			// 
			this.PbOn.Image = ((System.Drawing.Image)(resources.GetObject("PbOn.Image")));
			this.PbOn.Location = new System.Drawing.Point(0, 0);
			this.PbOn.Name = "PbOn";
			this.PbOn.Size = new System.Drawing.Size(31, 36);
			this.PbOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbOn.TabIndex = 1;
			this.PbOn.TabStop = false;
			this.PbOn.Visible = false;
			this.PbOn.Click += new System.EventHandler(this.HandleClick);
			this.PbOn.MouseEnter += new System.EventHandler(this.HandleEnter);
			this.PbOn.MouseHover += new System.EventHandler(this.HandleHover);
			this.PbOn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HandleMove);
			this.PbOn.MouseLeave += new System.EventHandler(this.HandleLeave);
			// 
			// PbDisabled
			// 
			this.PbDisabled.Image = ((System.Drawing.Image)(resources.GetObject("PbDisabled.Image")));
			this.PbDisabled.Location = new System.Drawing.Point(0, 0);
			this.PbDisabled.Name = "PbDisabled";
			this.PbDisabled.Size = new System.Drawing.Size(31, 36);
			this.PbDisabled.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PbDisabled.TabIndex = 2;
			this.PbDisabled.TabStop = false;
			this.PbDisabled.Visible = false;
			this.PbDisabled.MouseEnter += new System.EventHandler(this.HandleEnter);
			this.PbDisabled.MouseHover += new System.EventHandler(this.HandleHover);
			this.PbDisabled.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HandleMove);
			this.PbDisabled.MouseLeave += new System.EventHandler(this.HandleLeave);
			// 
			// LEDButton
			// 
			this.Controls.Add(this.PbDisabled);
			this.Controls.Add(this.PbOn);
			this.Controls.Add(this.PbOff);
			this.Name = "LEDButton";
			this.Size = new System.Drawing.Size(31, 36);
			this.EnabledChanged += new System.EventHandler(this.LEDButton_EnabledChanged_1);
			this.ResumeLayout(false);

		}
		#endregion

		// Eventhandler für Click auf den Button
		// reicht lediglich die Events weiter
		private void HandleClick(object sender, System.EventArgs e)
		{
			// At the designer size the pictures cover the whole control, so clicks reach the host
			// only through this forwarding.
			if(enabled)
				OnClick(e);
		}
		// Eventhandler für das Verweilen der Maus über dem Button
		private void HandleHover(object sender, System.EventArgs e)
		{
			if(enabled)
				OnMouseHover(e);
		}
		// Eventhandler für das hereinbewegen der Mouse in den Button
		private void HandleEnter(object sender, System.EventArgs e)
		{
			if(enabled)
				OnMouseEnter(e);
		}
		// Eventhandler für das herausbewegen der Mouse aus dem Button
		private void HandleLeave(object sender, System.EventArgs e)
		{
			if(enabled)
				OnMouseLeave(e);
		}
		// Eventhandler für die Bewegung der Maus innerhalb des Buttons
		private void HandleMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(enabled)
				OnMouseMove(e);
		}
		// Pressed-Eigenschaft des Buttons, setzt den Button in "gedrückten" Zustand
		[Category("Daten"),
		DescriptionAttribute("Gibt an, ob der Status auf pressed oder nicht auf pressed gesetzt wird.")]
		public bool Pressed 
		{
			get 
			{ return pressed; }
			set 
			{ 
				// While disabled, a new value is dropped rather than stored, so enable() shows the
				// state from before disable().
				if(enabled)
				{
					pressed = value;
					if(pressed)
					{
						this.PbOn.Visible=true;
						this.PbOff.Visible=false;
						this.PbDisabled.Visible=false;
					}
					else
					{
						this.PbOff.Visible=true;
						this.PbOn.Visible=false;
						this.PbDisabled.Visible=false;
					}
					// Repaints at once so the new picture shows immediately.
					this.Refresh();
				}
			}
		}
		// UserMethode disable, setzt das Control in "disabled"-Status
		// ist möglich, aber nicht zwingend
		public void disable()
		{
			// The flag is cleared first so the handlers stop passing on mouse events.
			enabled = false;
			PbDisabled.Visible=true;
			PbOn.Visible = false;
			PbOff.Visible=false;
			Enabled=false;
		}
		// UserMethode enable, setzt das Control in "enabled"-Status
		// ist möglich, aber nicht zwingend
		public void enable()
		{
			enabled = true;
			PbDisabled.Visible=false;
			// Picks the picture from the last pressed value, which cannot change while disabled.
			if(pressed)
			{
				PbOn.Visible = true;
				PbOff.Visible=false;
			}
			else
			{
				PbOff.Visible = true;
				PbOn.Visible=false;
			}
			Enabled=true;
		}

		// Eventhandler für ..Changed Event der Enabled-Property 
		// handled also den disabled-Status
		private void LEDButton_EnabledChanged_1(object sender, System.EventArgs e)
		{
			if(Enabled)
				enable();
			// ein deaktivierter Parent (Mono deaktiviert das Formular hinter einem Dialog) ändert
			// den eigenen Status nicht, sonst bliebe der Button danach deaktiviert
			else if(Parent == null || Parent.Enabled)
				disable();
		}

	}
}
