namespace Dial.Windows.Controls
{
    partial class LanguageSelectorTextBased
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox LanguageSelector;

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
            this.LanguageSelector = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // LanguageSelector
            // 
            this.LanguageSelector.FormattingEnabled = true;
            this.LanguageSelector.Location = new System.Drawing.Point(12, 14);
            this.LanguageSelector.Name = "LanguageSelector";
            this.LanguageSelector.Size = new System.Drawing.Size(303, 21);
            this.LanguageSelector.TabIndex = 0;
            this.LanguageSelector.SelectedIndexChanged += new System.EventHandler(this.LanguageSelector_SelectedIndexChanged);
            // 
            // LanguageSelectorTextBased
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LanguageSelector);
            this.Name = "TextBasedLanguageSelector";
            this.Size = new System.Drawing.Size(330, 48);
            this.Load += new System.EventHandler(this.LanguageSelectorTextBased_Load);
            this.ResumeLayout(false);
        }
    }
}
