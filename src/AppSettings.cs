/*
 * Provides the settings window where the player redeems codes, saves progress and moves progress
 * between machines through .htp files. The redeem box puts its text in the static RedeemCode and
 * then calls Codes.main, which reads it from there. Export encrypts InternetNumber, Money and
 * ServerNumber into one Base64 line each, in that fixed order. Import reads the lines back by
 * position, decrypts them, parses them and stores them. Encrypt and Decrypt derive the same key
 * and IV in the same way, so a change to one must be made to the other.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Hack_The_Password_
{
    public class AppSettings : Form
    {
        /// <summary>
        /// Static so Codes can read the entered text without a reference to this form; Redeem must
        /// set it before calling Codes.main.
        /// </summary>
        public static string RedeemCode;
        private TextBox txtRedeem;
        private Button btnRedeem;
        private GroupBox boxGameM;
        private Button btnSave;
        private Button btnExport;
        private Button btnImport;
        private SaveFileDialog saveFileDialog1;
        private System.ComponentModel.IContainer components = null;

        public AppSettings()
        {
            InitializeComponent();
        }
        private void btnRedeem_Click(object sender, EventArgs e)
        {
            Redeem();
        }

        public void Redeem()
        {
            AppSettings.RedeemCode = txtRedeem.Text;
            Codes.main();
        }

        private void txtRedeem_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the text box redeems exactly as the button does.
            if (e.KeyCode == Keys.Return)
            {
                Redeem();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Persists every in-memory setting, including values changed by codes that do not save
            // themselves.
            Properties.Settings.Default.Save();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            string Encrypt_InternetNumber = Encrypt(Properties.Settings.Default.InternetNumber.ToString());
            string Encrypt_Money = Encrypt(Properties.Settings.Default.Money.ToString());
            string Encrypt_ServerNumber = Encrypt(Properties.Settings.Default.ServerNumber.ToString());
            string[] lines = { Encrypt_InternetNumber, Encrypt_Money, Encrypt_ServerNumber  };
            SaveFileDialog Dialog = new SaveFileDialog();
            Dialog.Title = "Export Game";
            Dialog.Filter = "HTP Files (*.htp)|*.htp";
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                // Cancelling the dialog writes nothing.
                File.WriteAllLines(Dialog.FileName, lines);
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Counts 1-based line positions, which pick the setting each line is stored in.
            int LineNumber = 0;
            OpenFileDialog Dialog = new OpenFileDialog();
            Dialog.Title = "Import Game";
            Dialog.CheckFileExists = true;
            Dialog.CheckPathExists = true;
            Dialog.Filter = "HTP Files (*.htp)|*.htp";
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                var selectedFilePath = Dialog.FileName;
                string[] lines = File.ReadAllLines(selectedFilePath);
                // Lines after the third are ignored, and a shorter file updates only the lines
                // present; invalid Base64 or non-integer text throws, after earlier lines were
                // already saved.
                foreach (var item in lines)
                {
                    LineNumber++;
                    if (LineNumber == 1)
                    {
                        string DecryptedData_1 = Decrypt(item);
                        Properties.Settings.Default.InternetNumber = int.Parse(DecryptedData_1);
                    }
                    else if (LineNumber == 2)
                    {
                        string DecryptedData_2 = Decrypt(item);
                        Properties.Settings.Default.Money = int.Parse(DecryptedData_2);
                    } 
                    else if (LineNumber == 3)
                    {
                        string DecryptedData_3 = Decrypt(item);
                        Properties.Settings.Default.ServerNumber = int.Parse(DecryptedData_3);
                    }
                    // Runs once per line, so each value is persisted as soon as it is parsed.
                    Properties.Settings.Default.Save();
                }   
            }
        }

        /// <summary>
        /// Encodes the text as UTF-16, so "42" becomes 4 bytes. Takes the key as the first 32 bytes
        /// and the IV as the next 16 bytes from one Rfc2898DeriveBytes instance, so the order of
        /// the GetBytes calls matters. The result is Base64; with the default PKCS7 padding, those
        /// 4 bytes fill one 16-byte block, which gives 24 Base64 characters.
        /// </summary>
        public string Encrypt(string clearText)
        {
            string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                        // Closing flushes the final padded block into ms; without it, ToArray
                        // would miss the last block.
                        cs.Close();
                    }
                    clearText = Convert.ToBase64String(ms.ToArray());
                }
            }
            return clearText;
        }

        /// <summary>
        /// Mirrors Encrypt with the same password, salt and GetBytes order, so it gets the same key
        /// and IV. It then decodes the output as UTF-16. Data that is corrupt or was made with
        /// another key fails the padding check and throws CryptographicException when the stream
        /// closes.
        /// </summary>
        public string Decrypt(string cipherText)
        {
            string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(cipherBytes, 0, cipherBytes.Length);
                        cs.Close();
                    }
                    cipherText = System.Text.Encoding.Unicode.GetString(ms.ToArray());
                }
            }
            return cipherText;
        }

        /// <summary>
        /// Disposes the designer's component container before the base form releases its own
        /// resources.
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
        /// Builds the controls and wires their events; equal minimum and maximum sizes keep the
        /// window at a fixed 300 by 225.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppSettings));
            this.txtRedeem = new System.Windows.Forms.TextBox();
            this.btnRedeem = new System.Windows.Forms.Button();
            this.boxGameM = new System.Windows.Forms.GroupBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.boxGameM.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtRedeem
            // 
            this.txtRedeem.Location = new System.Drawing.Point(12, 12);
            this.txtRedeem.Name = "txtRedeem";
            this.txtRedeem.Size = new System.Drawing.Size(179, 22);
            this.txtRedeem.TabIndex = 0;
            this.txtRedeem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRedeem_KeyDown);
            // 
            // btnRedeem
            // 
            this.btnRedeem.Location = new System.Drawing.Point(197, 12);
            this.btnRedeem.Name = "btnRedeem";
            this.btnRedeem.Size = new System.Drawing.Size(75, 22);
            this.btnRedeem.TabIndex = 1;
            this.btnRedeem.Text = "Redeem";
            this.btnRedeem.UseVisualStyleBackColor = true;
            this.btnRedeem.Click += new System.EventHandler(this.btnRedeem_Click);
            // 
            // boxGameM
            // 
            this.boxGameM.Controls.Add(this.btnExport);
            this.boxGameM.Controls.Add(this.btnImport);
            this.boxGameM.Controls.Add(this.btnSave);
            this.boxGameM.Location = new System.Drawing.Point(12, 40);
            this.boxGameM.Name = "boxGameM";
            this.boxGameM.Size = new System.Drawing.Size(260, 134);
            this.boxGameM.TabIndex = 2;
            this.boxGameM.TabStop = false;
            this.boxGameM.Text = "Game Management";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(6, 72);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(248, 25);
            this.btnExport.TabIndex = 5;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(6, 103);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(248, 25);
            this.btnImport.TabIndex = 4;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(6, 21);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(248, 25);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // AppSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 186);
            this.Controls.Add(this.boxGameM);
            this.Controls.Add(this.btnRedeem);
            this.Controls.Add(this.txtRedeem);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(300, 225);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 225);
            this.Name = "AppSettings";
            this.Text = "App Settings";
            this.boxGameM.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
