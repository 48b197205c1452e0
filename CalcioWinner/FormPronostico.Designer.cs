namespace CalcioWinner
{
    partial class FormPronostico
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPronostico));
            this.dataGridViewGiornata = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.numericUpDownGiornata = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxStagioni = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxLega = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.label4 = new System.Windows.Forms.Label();
            this.labelRisInd = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownDoppie = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTriple = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.dataGridViewTop4 = new System.Windows.Forms.DataGridView();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGiornata)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGiornata)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDoppie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTriple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTop4)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewGiornata
            // 
            this.dataGridViewGiornata.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewGiornata.Location = new System.Drawing.Point(12, 204);
            this.dataGridViewGiornata.Name = "dataGridViewGiornata";
            this.dataGridViewGiornata.RowTemplate.Height = 24;
            this.dataGridViewGiornata.Size = new System.Drawing.Size(342, 322);
            this.dataGridViewGiornata.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightSkyBlue;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.numericUpDownTriple);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.numericUpDownDoppie);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.numericUpDownGiornata);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.comboBoxStagioni);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.comboBoxLega);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(12, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(612, 127);
            this.panel1.TabIndex = 3;
            // 
            // numericUpDownGiornata
            // 
            this.numericUpDownGiornata.Location = new System.Drawing.Point(80, 49);
            this.numericUpDownGiornata.Name = "numericUpDownGiornata";
            this.numericUpDownGiornata.Size = new System.Drawing.Size(74, 20);
            this.numericUpDownGiornata.TabIndex = 5;
            this.numericUpDownGiornata.ValueChanged += new System.EventHandler(this.numericUpDownGiornata_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(18, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Giornata";
            // 
            // comboBoxStagioni
            // 
            this.comboBoxStagioni.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStagioni.FormattingEnabled = true;
            this.comboBoxStagioni.Location = new System.Drawing.Point(354, 13);
            this.comboBoxStagioni.Name = "comboBoxStagioni";
            this.comboBoxStagioni.Size = new System.Drawing.Size(106, 21);
            this.comboBoxStagioni.TabIndex = 3;
            this.comboBoxStagioni.SelectedIndexChanged += new System.EventHandler(this.comboBoxStagioni_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(292, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Stagione";
            // 
            // comboBoxLega
            // 
            this.comboBoxLega.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLega.FormattingEnabled = true;
            this.comboBoxLega.Location = new System.Drawing.Point(80, 13);
            this.comboBoxLega.Name = "comboBoxLega";
            this.comboBoxLega.Size = new System.Drawing.Size(192, 21);
            this.comboBoxLega.TabIndex = 1;
            this.comboBoxLega.SelectedIndexChanged += new System.EventHandler(this.comboBoxLega_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(37, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Lega";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(636, 25);
            this.toolStrip1.TabIndex = 63;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(68, 22);
            this.toolStripButton2.Text = "Indietro";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 535);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 13);
            this.label4.TabIndex = 64;
            this.label4.Text = "Risultati indovinati: ";
            // 
            // labelRisInd
            // 
            this.labelRisInd.AutoSize = true;
            this.labelRisInd.ForeColor = System.Drawing.Color.Blue;
            this.labelRisInd.Location = new System.Drawing.Point(116, 535);
            this.labelRisInd.Name = "labelRisInd";
            this.labelRisInd.Size = new System.Drawing.Size(13, 13);
            this.labelRisInd.TabIndex = 65;
            this.labelRisInd.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(21, 93);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Doppie";
            // 
            // numericUpDownDoppie
            // 
            this.numericUpDownDoppie.Location = new System.Drawing.Point(80, 89);
            this.numericUpDownDoppie.Name = "numericUpDownDoppie";
            this.numericUpDownDoppie.Size = new System.Drawing.Size(74, 20);
            this.numericUpDownDoppie.TabIndex = 7;
            this.numericUpDownDoppie.ValueChanged += new System.EventHandler(this.numericUpDownDoppie_ValueChanged);
            // 
            // numericUpDownTriple
            // 
            this.numericUpDownTriple.Location = new System.Drawing.Point(209, 89);
            this.numericUpDownTriple.Name = "numericUpDownTriple";
            this.numericUpDownTriple.Size = new System.Drawing.Size(74, 20);
            this.numericUpDownTriple.TabIndex = 9;
            this.numericUpDownTriple.ValueChanged += new System.EventHandler(this.numericUpDownTriple_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(170, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Triple";
            // 
            // dataGridViewTop4
            // 
            this.dataGridViewTop4.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTop4.Location = new System.Drawing.Point(367, 204);
            this.dataGridViewTop4.Name = "dataGridViewTop4";
            this.dataGridViewTop4.RowTemplate.Height = 24;
            this.dataGridViewTop4.Size = new System.Drawing.Size(257, 322);
            this.dataGridViewTop4.TabIndex = 66;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(367, 188);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(96, 13);
            this.label7.TabIndex = 67;
            this.label7.Text = "TOP QUATTRO";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(12, 188);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 13);
            this.label8.TabIndex = 68;
            this.label8.Text = "GIORNATA";
            // 
            // FormPronostico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(636, 569);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dataGridViewTop4);
            this.Controls.Add(this.labelRisInd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.dataGridViewGiornata);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormPronostico";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pronostico";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPronostico_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGiornata)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGiornata)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDoppie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTriple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTop4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewGiornata;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.NumericUpDown numericUpDownGiornata;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxStagioni;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxLega;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelRisInd;
        private System.Windows.Forms.NumericUpDown numericUpDownTriple;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownDoppie;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView dataGridViewTop4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
    }
}
