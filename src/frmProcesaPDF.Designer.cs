namespace PDF2CSV
{
    partial class frmProcesaPDF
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
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtnIxnoto = new System.Windows.Forms.RadioButton();
            this.dialogPDF = new System.Windows.Forms.OpenFileDialog();
            this.filePDF = new System.Windows.Forms.TextBox();
            this.btnDialogPDF = new System.Windows.Forms.Button();
            this.btnGenerar = new System.Windows.Forms.Button();
            this.rtxtDetalles = new System.Windows.Forms.RichTextBox();
            this.btnAlmacen = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAlmacen = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtnIxnoto);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(140, 88);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipo de Archivo";
            // 
            // rbtnIxnoto
            // 
            this.rbtnIxnoto.Checked = true;
            this.rbtnIxnoto.Location = new System.Drawing.Point(6, 28);
            this.rbtnIxnoto.Name = "rbtnIxnoto";
            this.rbtnIxnoto.Size = new System.Drawing.Size(104, 24);
            this.rbtnIxnoto.TabIndex = 0;
            this.rbtnIxnoto.TabStop = true;
            this.rbtnIxnoto.Text = "Ixnoto";
            this.rbtnIxnoto.UseVisualStyleBackColor = true;
            // 
            // filePDF
            // 
            this.filePDF.Location = new System.Drawing.Point(158, 25);
            this.filePDF.Multiline = true;
            this.filePDF.Name = "filePDF";
            this.filePDF.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.filePDF.Size = new System.Drawing.Size(509, 75);
            this.filePDF.TabIndex = 1;
            // 
            // btnDialogPDF
            // 
            this.btnDialogPDF.Location = new System.Drawing.Point(673, 23);
            this.btnDialogPDF.Name = "btnDialogPDF";
            this.btnDialogPDF.Size = new System.Drawing.Size(31, 23);
            this.btnDialogPDF.TabIndex = 2;
            this.btnDialogPDF.Text = "...";
            this.btnDialogPDF.UseVisualStyleBackColor = true;
            this.btnDialogPDF.Click += new System.EventHandler(this.BtnDialogPDFClick);
            // 
            // btnGenerar
            // 
            this.btnGenerar.Location = new System.Drawing.Point(629, 116);
            this.btnGenerar.Name = "btnGenerar";
            this.btnGenerar.Size = new System.Drawing.Size(75, 23);
            this.btnGenerar.TabIndex = 3;
            this.btnGenerar.Text = "Generar";
            this.btnGenerar.UseVisualStyleBackColor = true;
            this.btnGenerar.Click += new System.EventHandler(this.BtnGenerarClick);
            // 
            // rtxtDetalles
            // 
            this.rtxtDetalles.Location = new System.Drawing.Point(12, 143);
            this.rtxtDetalles.Name = "rtxtDetalles";
            this.rtxtDetalles.Size = new System.Drawing.Size(692, 244);
            this.rtxtDetalles.TabIndex = 4;
            this.rtxtDetalles.Text = "";
            // 
            // btnAlmacen
            // 
            this.btnAlmacen.Location = new System.Drawing.Point(592, 117);
            this.btnAlmacen.Name = "btnAlmacen";
            this.btnAlmacen.Size = new System.Drawing.Size(27, 23);
            this.btnAlmacen.TabIndex = 5;
            this.btnAlmacen.Text = "...";
            this.btnAlmacen.UseVisualStyleBackColor = true;
            this.btnAlmacen.Click += new System.EventHandler(this.BtnAlmacenClick);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(158, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 15);
            this.label1.TabIndex = 6;
            this.label1.Text = "Seleccione los archivos a convertir";
            // 
            // txtAlmacen
            // 
            this.txtAlmacen.Location = new System.Drawing.Point(12, 119);
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new System.Drawing.Size(574, 20);
            this.txtAlmacen.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 15);
            this.label2.TabIndex = 8;
            this.label2.Text = "Ruta de Almacen";
            // 
            // frmProcesaPDF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(716, 399);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtAlmacen);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnAlmacen);
            this.Controls.Add(this.rtxtDetalles);
            this.Controls.Add(this.btnGenerar);
            this.Controls.Add(this.btnDialogPDF);
            this.Controls.Add(this.filePDF);
            this.Controls.Add(this.groupBox1);
            this.Name = "frmProcesaPDF";
            this.Text = "Procesar PDF";
            this.Load += new System.EventHandler(this.Form1Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #region Varables
        public static string _VALOR;
        public static string _VALOR_F;
        public static string _VALFUN;
        public static string KEY_ACTUAL = "";
        public static string NOMBRE_ARCHIVO;
        public static string RUTA_ALMACEN;
        public static string RUTA_TMP;
        public static System.Text.StringBuilder _BODY = new System.Text.StringBuilder();
        public static string[] filenames;
        #endregion
        #region Campos de la forma
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtAlmacen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAlmacen;
        private System.Windows.Forms.RichTextBox rtxtDetalles;
        private System.Windows.Forms.Button btnGenerar;
        private System.Windows.Forms.Button btnDialogPDF;
        private System.Windows.Forms.TextBox filePDF;
        private System.Windows.Forms.OpenFileDialog dialogPDF;
        private System.Windows.Forms.RadioButton rbtnIxnoto;
        private System.Windows.Forms.GroupBox groupBox1;
        #endregion
    }
}
