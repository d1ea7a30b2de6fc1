/*
 * A dialog with a label, a text box and an OK button. Pressing OK, or Enter through AcceptButton,
 * copies the box's text into the assignmentName setting and closes the form. Closing the window
 * any other way leaves the setting as it was.
 */
using System;
using System.Windows.Forms;

namespace Lorvator.Plugin.Moodle
{
    /// <summary>
    /// Asks for the assignment's name and stores it in the assignmentName setting, which Export
    /// reads once the dialog closes.
    /// </summary>
    public class NameEntry : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox nameBox;
        private System.Windows.Forms.Button okButton;

        public NameEntry()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The text is stored as typed, so an empty box stores an empty string, which the tests
            // expect Export to write as Untitled.
            Properties.Settings.Default.assignmentName = nameBox.Text;
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(95, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Assignment name:";
            // 
            // nameBox
            // 
            this.nameBox.Location = new System.Drawing.Point(113, 12);
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(159, 20);
            this.nameBox.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(197, 38);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // NameEntry
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 73);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.nameBox);
            this.Controls.Add(this.nameLabel);
            this.Name = "NameEntry";
            this.Text = "Assignment Name";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
