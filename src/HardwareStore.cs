/*
 * A borderless WinForms store screen where the player spends a persisted Money balance on two
 * upgrade ladders: a server tier from 0 to 6 and an internet tier from 0 to 3. Each buy handler
 * reads the current tier from application settings. If Money covers that tier's price, it deducts
 * the price, advances the tier and relabels the controls to show the next offer. It then saves the
 * settings. The Load handler and the timer-driven InternetReload rebuild the display from the
 * stored tiers, so what is shown follows the settings rather than any state kept in the form.
 * Dragging the form background moves the window, and the back icon opens a Home form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Hack_The_Password_
{
    public class HardwareStore : Form
    {

        /// <summary>
        /// WM_NCLBUTTONDOWN sent with HT_CAPTION makes Windows treat a press on the client area as
        /// a press on the title bar, which lets this form be dragged even though it has no border.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        internal Label labTitle;
        internal PictureBox btnBack;
        private PictureBox pbServer;
        private Label labServer;
        private Button btnBuyServer;
        private Button btnBuyInternet;
        private Label labInternet;
        private PictureBox pbInternet;
        internal PictureBox pbInternetHelp;
        internal PictureBox pbServerHelp;
        /// <summary>
        /// Enabled in InitializeComponent with no Interval set, so it ticks at the WinForms default
        /// of 100 ms for as long as the form exists.
        /// </summary>
        private Timer Reload;

        /// <summary>
        /// Owns the Reload timer, which is constructed with this container, so Dispose stops and
        /// releases the timer.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Win32 calls used only by the MouseDown drag handler.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]

        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]

        public static extern bool ReleaseCapture();

        public HardwareStore()
        {
            InitializeComponent();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // A fresh Home is built on every click, and this form is only hidden, so it stays
            // alive and its timer keeps running.
            Form homeForm = new Home();
            homeForm.Show();
            this.Hide();
        }

        private void btnBuyServer_Click(object sender, EventArgs e)
        {
            // The test `!(Money < price)` means Money >= price, so the exact amount is enough. For
            // example, at tier 1 with Money 30000, the tier becomes 2, Money becomes 5000, and the
            // controls show "Server Nr. 3" at "$100000". With too little money nothing changes. A
            // tier of 6 or any other value matches no branch.
            if (Properties.Settings.Default.ServerNumber == 0)
            {
                if (!(Properties.Settings.Default.Money < 5000))
                {
                    Properties.Settings.Default.ServerNumber = 1;
                    Properties.Settings.Default.Money -= 5000;
                    // The label and button always describe the next purchase, not the one just
                    // made: owning tier 1 shows the offer for server 2 at $25000.
                    labServer.Text = "Server Nr. 2";
                    btnBuyServer.Text = "$25000";
                }
            }
            else if (Properties.Settings.Default.ServerNumber == 1)
            {
                if (!(Properties.Settings.Default.Money < 25000))
                {
                    Properties.Settings.Default.ServerNumber = 2;
                    Properties.Settings.Default.Money -= 25000;
                    labServer.Text = "Server Nr. 3";
                    btnBuyServer.Text = "$100000";
                }
            }
            else if (Properties.Settings.Default.ServerNumber == 2)
            {
                if (!(Properties.Settings.Default.Money < 100000))
                {
                    Properties.Settings.Default.ServerNumber = 3;
                    Properties.Settings.Default.Money -= 100000;
                    labServer.Text = "Server Nr. 4";
                    btnBuyServer.Text = "$250000";
                }
            }
            else if (Properties.Settings.Default.ServerNumber == 3)
            {
                if (!(Properties.Settings.Default.Money < 250000))
                {
                    Properties.Settings.Default.ServerNumber = 4;
                    Properties.Settings.Default.Money -= 250000;
                    labServer.Text = "Server Nr. 5";
                    btnBuyServer.Text = "$950000";
                }
            }
            else if (Properties.Settings.Default.ServerNumber == 4)
            {
                if (!(Properties.Settings.Default.Money < 950000))
                {
                    Properties.Settings.Default.ServerNumber = 5;
                    Properties.Settings.Default.Money -= 950000;
                    labServer.Text = "Server Nr. 6";
                    btnBuyServer.Text = "$10000000";
                }
            }
            else if (Properties.Settings.Default.ServerNumber == 5)
            {
                if (!(Properties.Settings.Default.Money < 10000000))
                {
                    Properties.Settings.Default.ServerNumber = 6;
                    Properties.Settings.Default.Money -= 10000000;
                    labServer.Text = "Server (Sold out)";
                    btnBuyServer.Text = "$-/-";
                }
            }
            // Runs on every click, including clicks where nothing was bought.
            Properties.Settings.Default.Save();
        }

        private void btnBuyInternet_Click(object sender, EventArgs e)
        {
            // Same ladder pattern with prices 4000, 75000 and 600000, and each step also swaps the
            // wifi image. Tier 3 buys nothing and only redraws the maxed-out state.
            if (Properties.Settings.Default.InternetNumber == 0)
            {
                if (!(Properties.Settings.Default.Money < 4000))
                {
                    Properties.Settings.Default.InternetNumber = 1;
                    Properties.Settings.Default.Money -= 4000;
                    labInternet.Text = "Internet Upgrade 2";
                    btnBuyInternet.Text = "$75000";
                    pbInternet.Image = Properties.Resources.wifi_2;
                }

            }
            else if (Properties.Settings.Default.InternetNumber == 1)
            {
                if (!(Properties.Settings.Default.Money < 75000))
                {
                    Properties.Settings.Default.InternetNumber = 2;
                    Properties.Settings.Default.Money -= 75000;
                    labInternet.Text = "Internet Upgrade 3";
                    btnBuyInternet.Text = "$600000";
                    pbInternet.Image = Properties.Resources.wifi_3;
                }
            }
            else if (Properties.Settings.Default.InternetNumber == 2)
            {
                if (!(Properties.Settings.Default.Money < 600000))
                {
                    Properties.Settings.Default.InternetNumber = 3;
                    Properties.Settings.Default.Money -= 600000;
                    labInternet.Text = "Internet (Max)";
                    btnBuyInternet.Text = "$-/-";
                    pbInternet.Image = Properties.Resources.wifi_4;
                }
            }
            else if (Properties.Settings.Default.InternetNumber == 3)
            {
                labInternet.Text = "Internet (Max)";
                btnBuyInternet.Text = "$-/-";
                pbInternet.Image = Properties.Resources.wifi_4;
            }
            
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The corners are rounded before any text is set. ServerNumber 0 has no branch, so the
        /// designer defaults "Server Nr. 1" and "$5000" remain in place.
        /// </summary>
        private void HardwareStore_Load(object sender, EventArgs e)
        {
            RoundCorners.Form(this);
            RoundCorners.Button(btnBuyInternet);
            RoundCorners.Button(btnBuyServer);

            if (Properties.Settings.Default.ServerNumber == 1)
            {
                labServer.Text = "Server Nr. 2";
                btnBuyServer.Text = "$25000";
            }
            else if (Properties.Settings.Default.ServerNumber == 2)
            {
                labServer.Text = "Server Nr. 3";
                btnBuyServer.Text = "$100000";
            }
            else if (Properties.Settings.Default.ServerNumber == 3)
            {
                labServer.Text = "Server Nr. 4";
                btnBuyServer.Text = "$250000";
            }
            else if (Properties.Settings.Default.ServerNumber == 4)
            {
                labServer.Text = "Server Nr. 5";
                btnBuyServer.Text = "$950000";
            }
            else if (Properties.Settings.Default.ServerNumber == 5)
            {
                labServer.Text = "Server Nr. 6";
                btnBuyServer.Text = "$10000000";
            }
            else if (Properties.Settings.Default.ServerNumber == 6)
            {
                labServer.Text = "Server (Sold out)";
                btnBuyServer.Text = "$-/-";
            }

            // Unlike the server block, tier 0 is set explicitly here, which resets the label,
            // price and image to the starting offer.
            if (Properties.Settings.Default.InternetNumber == 1)
            {
                labInternet.Text = "Internet Upgrade 2";
                btnBuyInternet.Text = "$75000";
                pbInternet.Image = Properties.Resources.wifi_2;
            }
            else if (Properties.Settings.Default.InternetNumber == 2)
            {
                labInternet.Text = "Internet Upgrade 3";
                btnBuyInternet.Text = "$600000";
                pbInternet.Image = Properties.Resources.wifi_3;
            }
            else if (Properties.Settings.Default.InternetNumber == 3)
            {
                labInternet.Text = "Internet (Max)";
                btnBuyInternet.Text = "$-/-";
                pbInternet.Image = Properties.Resources.wifi_4;
            }
            else if (Properties.Settings.Default.InternetNumber == 0)
            {
                labInternet.Text = "Internet";
                btnBuyInternet.Text = "$4000";
                pbInternet.Image = Properties.Resources.wifi_no;
            }
        }

        /// <summary>
        /// Each tick redraws only the internet display from settings and saves them. A change to
        /// InternetNumber made while this form is open therefore shows up within one tick. The
        /// server display is not refreshed here.
        /// </summary>
        private void Reload_Tick(object sender, EventArgs e)
        {
            InternetReload();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Mirrors the internet part of Load but has no tier-0 branch, so if the tier drops to 0
        /// the previous display stays.
        /// </summary>
        public void InternetReload()
        {
            if (Properties.Settings.Default.InternetNumber == 1)
            {
                labInternet.Text = "Internet Upgrade 2";
                btnBuyInternet.Text = "$75000";
                pbInternet.Image = Properties.Resources.wifi_2;
            }
            else if (Properties.Settings.Default.InternetNumber == 2)
            {
                labInternet.Text = "Internet Upgrade 3";
                btnBuyInternet.Text = "$600000";
                pbInternet.Image = Properties.Resources.wifi_3;
            }
            else if (Properties.Settings.Default.InternetNumber == 3)
            {
                labInternet.Text = "Internet (Max)";
                btnBuyInternet.Text = "$-/-";
                pbInternet.Image = Properties.Resources.wifi_4;
            }
        }

        private void HardwareStore_MouseDown(object sender, MouseEventArgs e)
        {
            // ReleaseCapture drops the mouse capture the form took on the button press. The
            // caption message then hands the drag to the system's move loop, which follows the
            // mouse until release.
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// components is disposed only when called from Dispose(), not from the finalizer, and
        /// before base.Dispose tears down the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit/EndInit and SuspendLayout/ResumeLayout pairs bracket all property setting
        /// so the picture boxes and layout settle once at the end. The Click, Tick, Load and
        /// MouseDown handlers are wired here. The starting texts, "Server Nr. 1"/"$5000" and
        /// "Internet"/"$4000", are the tier-0 offers that Load overwrites for higher tiers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HardwareStore));
            this.labTitle = new Label();
            this.labServer = new Label();
            this.btnBuyServer = new Button();
            this.btnBuyInternet = new Button();
            this.labInternet = new Label();
            this.pbServerHelp = new PictureBox();
            this.pbInternetHelp = new PictureBox();
            this.pbInternet = new PictureBox();
            this.pbServer = new PictureBox();
            this.btnBack = new PictureBox();
            this.Reload = new Timer(this.components);
            ((ISupportInitialize)(this.pbServerHelp)).BeginInit();
            ((ISupportInitialize)(this.pbInternetHelp)).BeginInit();
            ((ISupportInitialize)(this.pbInternet)).BeginInit();
            ((ISupportInitialize)(this.pbServer)).BeginInit();
            ((ISupportInitialize)(this.btnBack)).BeginInit();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.Font = new Font("Viner Hand ITC", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labTitle.Location = new Point(12, 9);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new Size(174, 33);
            this.labTitle.TabIndex = 21;
            this.labTitle.Text = "Hardware Store";
            this.labTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labServer
            // 
            this.labServer.BackColor = Color.FromArgb(25, 25, 25);
            this.labServer.Font = new Font("Segoe UI Semibold", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labServer.Location = new Point(108, 66);
            this.labServer.Name = "labServer";
            this.labServer.Size = new Size(239, 35);
            this.labServer.TabIndex = 39;
            this.labServer.Text = "Server Nr. 1";
            // 
            // btnBuyServer
            // 
            this.btnBuyServer.BackColor = Color.FromArgb(35, 35, 35);
            this.btnBuyServer.Cursor = Cursors.Hand;
            this.btnBuyServer.FlatAppearance.BorderSize = 0;
            this.btnBuyServer.FlatStyle = FlatStyle.Flat;
            this.btnBuyServer.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBuyServer.Location = new Point(113, 104);
            this.btnBuyServer.Name = "btnBuyServer";
            this.btnBuyServer.Size = new Size(275, 52);
            this.btnBuyServer.TabIndex = 40;
            this.btnBuyServer.Text = "$5000";
            this.btnBuyServer.UseVisualStyleBackColor = false;
            this.btnBuyServer.Click += new EventHandler(this.btnBuyServer_Click);
            // 
            // btnBuyInternet
            // 
            this.btnBuyInternet.BackColor = Color.FromArgb(35, 35, 35);
            this.btnBuyInternet.Cursor = Cursors.Hand;
            this.btnBuyInternet.FlatAppearance.BorderSize = 0;
            this.btnBuyInternet.FlatStyle = FlatStyle.Flat;
            this.btnBuyInternet.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBuyInternet.Location = new Point(113, 200);
            this.btnBuyInternet.Name = "btnBuyInternet";
            this.btnBuyInternet.Size = new Size(275, 52);
            this.btnBuyInternet.TabIndex = 43;
            this.btnBuyInternet.Text = "$4000";
            this.btnBuyInternet.UseVisualStyleBackColor = false;
            this.btnBuyInternet.Click += new EventHandler(this.btnBuyInternet_Click);
            // 
            // labInternet
            // 
            this.labInternet.BackColor = Color.FromArgb(25, 25, 25);
            this.labInternet.Font = new Font("Segoe UI Semibold", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labInternet.Location = new Point(108, 162);
            this.labInternet.Name = "labInternet";
            this.labInternet.Size = new Size(239, 35);
            this.labInternet.TabIndex = 42;
            this.labInternet.Text = "Internet";
            // 
            // pbServerHelp
            // 
            this.pbServerHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.pbServerHelp.Cursor = Cursors.Hand;
            this.pbServerHelp.Image = Properties.Resources.question;
            this.pbServerHelp.Location = new Point(353, 66);
            this.pbServerHelp.Name = "pbServerHelp";
            this.pbServerHelp.Size = new Size(35, 35);
            this.pbServerHelp.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbServerHelp.TabIndex = 45;
            this.pbServerHelp.TabStop = false;
            // 
            // pbInternetHelp
            // 
            this.pbInternetHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.pbInternetHelp.Cursor = Cursors.Hand;
            this.pbInternetHelp.Image = Properties.Resources.question;
            this.pbInternetHelp.Location = new Point(353, 162);
            this.pbInternetHelp.Name = "pbInternetHelp";
            this.pbInternetHelp.Size = new Size(35, 35);
            this.pbInternetHelp.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbInternetHelp.TabIndex = 44;
            this.pbInternetHelp.TabStop = false;
            // 
            // pbInternet
            // 
            this.pbInternet.Image = Properties.Resources.wifi_no;
            this.pbInternet.Location = new Point(12, 162);
            this.pbInternet.Name = "pbInternet";
            this.pbInternet.Size = new Size(90, 90);
            this.pbInternet.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbInternet.TabIndex = 41;
            this.pbInternet.TabStop = false;
            // 
            // pbServer
            // 
            this.pbServer.Image = Properties.Resources.server;
            this.pbServer.Location = new Point(12, 66);
            this.pbServer.Name = "pbServer";
            this.pbServer.Size = new Size(90, 90);
            this.pbServer.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbServer.TabIndex = 38;
            this.pbServer.TabStop = false;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnBack.Cursor = Cursors.Hand;
            this.btnBack.Image = Properties.Resources.back_icon;
            this.btnBack.Location = new Point(358, 12);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(30, 30);
            this.btnBack.SizeMode = PictureBoxSizeMode.StretchImage;
            this.btnBack.TabIndex = 27;
            this.btnBack.TabStop = false;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // Reload
            // 
            this.Reload.Enabled = true;
            this.Reload.Tick += new EventHandler(this.Reload_Tick);
            // 
            // HardwareStore
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(25, 25, 25);
            this.ClientSize = new Size(400, 600);
            this.Controls.Add(this.pbServerHelp);
            this.Controls.Add(this.pbInternetHelp);
            this.Controls.Add(this.btnBuyInternet);
            this.Controls.Add(this.labInternet);
            this.Controls.Add(this.pbInternet);
            this.Controls.Add(this.btnBuyServer);
            this.Controls.Add(this.labServer);
            this.Controls.Add(this.pbServer);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.labTitle);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(250, 177, 98);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HardwareStore";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Hardware Store";
            this.Load += new EventHandler(this.HardwareStore_Load);
            this.MouseDown += new MouseEventHandler(this.HardwareStore_MouseDown);
            ((ISupportInitialize)(this.pbServerHelp)).EndInit();
            ((ISupportInitialize)(this.pbInternetHelp)).EndInit();
            ((ISupportInitialize)(this.pbInternet)).EndInit();
            ((ISupportInitialize)(this.pbServer)).EndInit();
            ((ISupportInitialize)(this.btnBack)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
