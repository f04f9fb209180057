/*
 * The game's home window, which Client.Main runs. It shows the stored client, makes a new one and
 * opens the hardware store and the settings window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hack_The_Password_
{
    /// <summary>
    /// The window is built entirely in InitializeComponent, and its fields are the controls that
    /// the handlers below read and write.
    /// </summary>
    public class Home : Form
    {
        private Label labTitle;
        private Label labFirstName;
        private Label labSurname;
        private Label labAge;
        private Label labColor;
        private Button btnNewClient;
        private Button btnHardwareStore;
        private Button btnSettings;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose falls through to
        /// the base disposal alone.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Home()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load fires when the form is first shown. The client labels get no text in
        /// InitializeComponent, so they stay empty until ShowClient runs here.
        /// </summary>
        private void Home_Load(object sender, EventArgs e)
        {
            ShowClient();
        }

        /// <summary>
        /// Reads the four stored client settings on every call, so the labels always show whatever
        /// is stored at that moment. It is called both on Load and after a new client is generated.
        /// </summary>
        private void ShowClient()
        {
            labFirstName.Text = "First name: " + Properties.Settings.Default.ClientFirstName;
            labSurname.Text = "Surname: " + Properties.Settings.Default.ClientSurname;
            labAge.Text = "Age: " + Properties.Settings.Default.ClientAge;
            labColor.Text = "Color: " + Properties.Settings.Default.ClientColor;
        }

        private void btnNewClient_Click(object sender, EventArgs e)
        {
            // GeneratePassword builds on the stored client, so GenerateClient runs first.
            Client.GenerateClient();
            Client.GeneratePassword();
            // Without this refresh the labels would keep showing the previous client even though
            // the settings already hold the new one.
            ShowClient();
        }

        private void btnHardwareStore_Click(object sender, EventArgs e)
        {
            Form storeForm = new HardwareStore();
            storeForm.Show();
            // Home is hidden rather than closed, because closing it would raise FormClosed and end
            // the program while the store is still open.
            this.Hide();
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            Form settingsForm = new AppSettings();
            // Each click creates a new, non-modal AppSettings window, and Home stays visible
            // behind it.
            settingsForm.Show();
        }

        private void Home_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The store's Back leaves earlier windows hidden, so closing any Home ends the program.
            Application.Exit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.labFirstName = new System.Windows.Forms.Label();
            this.labSurname = new System.Windows.Forms.Label();
            this.labAge = new System.Windows.Forms.Label();
            this.labColor = new System.Windows.Forms.Label();
            this.btnNewClient = new System.Windows.Forms.Button();
            this.btnHardwareStore = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTitle.Location = new System.Drawing.Point(12, 9);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(260, 33);
            this.labTitle.TabIndex = 0;
            this.labTitle.Text = "Hack The Password";
            // 
            // labFirstName
            // 
            this.labFirstName.Location = new System.Drawing.Point(12, 50);
            this.labFirstName.Name = "labFirstName";
            this.labFirstName.Size = new System.Drawing.Size(260, 20);
            this.labFirstName.TabIndex = 1;
            // 
            // labSurname
            // 
            this.labSurname.Location = new System.Drawing.Point(12, 72);
            this.labSurname.Name = "labSurname";
            this.labSurname.Size = new System.Drawing.Size(260, 20);
            this.labSurname.TabIndex = 2;
            // 
            // labAge
            // 
            this.labAge.Location = new System.Drawing.Point(12, 94);
            this.labAge.Name = "labAge";
            this.labAge.Size = new System.Drawing.Size(260, 20);
            this.labAge.TabIndex = 3;
            // 
            // labColor
            // 
            this.labColor.Location = new System.Drawing.Point(12, 116);
            this.labColor.Name = "labColor";
            this.labColor.Size = new System.Drawing.Size(260, 20);
            this.labColor.TabIndex = 4;
            // 
            // btnNewClient
            // 
            this.btnNewClient.Location = new System.Drawing.Point(12, 145);
            this.btnNewClient.Name = "btnNewClient";
            this.btnNewClient.Size = new System.Drawing.Size(260, 25);
            this.btnNewClient.TabIndex = 5;
            this.btnNewClient.Text = "New Client";
            this.btnNewClient.UseVisualStyleBackColor = true;
            this.btnNewClient.Click += new System.EventHandler(this.btnNewClient_Click);
            // 
            // btnHardwareStore
            // 
            this.btnHardwareStore.Location = new System.Drawing.Point(12, 176);
            this.btnHardwareStore.Name = "btnHardwareStore";
            this.btnHardwareStore.Size = new System.Drawing.Size(260, 25);
            this.btnHardwareStore.TabIndex = 6;
            this.btnHardwareStore.Text = "Hardware Store";
            this.btnHardwareStore.UseVisualStyleBackColor = true;
            this.btnHardwareStore.Click += new System.EventHandler(this.btnHardwareStore_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(12, 207);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(260, 25);
            this.btnSettings.TabIndex = 7;
            this.btnSettings.Text = "Settings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // Home
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 244);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnHardwareStore);
            this.Controls.Add(this.btnNewClient);
            this.Controls.Add(this.labColor);
            this.Controls.Add(this.labAge);
            this.Controls.Add(this.labSurname);
            this.Controls.Add(this.labFirstName);
            this.Controls.Add(this.labTitle);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Home";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hack The Password";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Home_FormClosed);
            this.Load += new System.EventHandler(this.Home_Load);
            this.ResumeLayout(false);
        }
    }
}
