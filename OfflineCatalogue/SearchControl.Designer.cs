namespace OfflineCatalogue
{
    partial class SearchControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboBoxCriterion = new System.Windows.Forms.ComboBox();
            this.labelCriterion = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // comboBoxCriterion
            // 
            this.comboBoxCriterion.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxCriterion.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxCriterion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCriterion.FormattingEnabled = true;
            this.comboBoxCriterion.Location = new System.Drawing.Point(93, 6);
            this.comboBoxCriterion.Name = "comboBoxCriterion";
            this.comboBoxCriterion.Size = new System.Drawing.Size(215, 21);
            this.comboBoxCriterion.TabIndex = 0;
            this.comboBoxCriterion.MouseHover += new System.EventHandler(this.comboBoxCriterion_MouseHover);
            this.comboBoxCriterion.MouseMove += new System.Windows.Forms.MouseEventHandler(this.comboBoxCriterion_MouseMove);
            // 
            // labelCriterion
            // 
            this.labelCriterion.AutoSize = true;
            this.labelCriterion.Location = new System.Drawing.Point(22, 9);
            this.labelCriterion.Name = "labelCriterion";
            this.labelCriterion.Size = new System.Drawing.Size(35, 13);
            this.labelCriterion.TabIndex = 1;
            this.labelCriterion.Text = "label1";
            // 
            // SearchControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.labelCriterion);
            this.Controls.Add(this.comboBoxCriterion);
            this.Name = "SearchControl";
            this.Size = new System.Drawing.Size(417, 66);
            this.Load += new System.EventHandler(this.SearchControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxCriterion;
        private System.Windows.Forms.Label labelCriterion;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
