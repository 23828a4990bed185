namespace X_Calculator
{
    partial class FormFunctions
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvFunctions = new System.Windows.Forms.ListView();
            this.lbID = new System.Windows.Forms.Label();
            this.tbID = new System.Windows.Forms.TextBox();
            this.lbName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lbNumberOfPara = new System.Windows.Forms.Label();
            this.tbNumberOfPara = new System.Windows.Forms.TextBox();
            this.lbParameters = new System.Windows.Forms.Label();
            this.tbParameters = new System.Windows.Forms.TextBox();
            this.lbFunction = new System.Windows.Forms.Label();
            this.tbFunction = new System.Windows.Forms.TextBox();
            this.lbComment = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.bnOpen = new System.Windows.Forms.Button();
            this.bnAdd = new System.Windows.Forms.Button();
            this.bnUpdate = new System.Windows.Forms.Button();
            this.bnDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvFunctions
            // 
            this.lvFunctions.FullRowSelect = true;
            this.lvFunctions.HideSelection = false;
            this.lvFunctions.Location = new System.Drawing.Point(12, 12);
            this.lvFunctions.MultiSelect = false;
            this.lvFunctions.Name = "lvFunctions";
            this.lvFunctions.Size = new System.Drawing.Size(620, 200);
            this.lvFunctions.TabIndex = 0;
            this.lvFunctions.UseCompatibleStateImageBehavior = false;
            this.lvFunctions.View = System.Windows.Forms.View.Details;
            this.lvFunctions.SelectedIndexChanged += new System.EventHandler(this.lvFunctions_SelectedIndexChanged);
            // 
            // lbID
            // 
            this.lbID.AutoSize = true;
            this.lbID.Location = new System.Drawing.Point(12, 227);
            this.lbID.Name = "lbID";
            this.lbID.Size = new System.Drawing.Size(80, 13);
            this.lbID.TabIndex = 1;
            this.lbID.Text = "ID";
            // 
            // tbID
            // 
            this.tbID.Location = new System.Drawing.Point(108, 224);
            this.tbID.Name = "tbID";
            this.tbID.Size = new System.Drawing.Size(208, 20);
            this.tbID.TabIndex = 2;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(12, 257);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(80, 13);
            this.lbName.TabIndex = 3;
            this.lbName.Text = "Name";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(108, 254);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(208, 20);
            this.tbName.TabIndex = 4;
            // 
            // lbNumberOfPara
            // 
            this.lbNumberOfPara.AutoSize = true;
            this.lbNumberOfPara.Location = new System.Drawing.Point(12, 287);
            this.lbNumberOfPara.Name = "lbNumberOfPara";
            this.lbNumberOfPara.Size = new System.Drawing.Size(80, 13);
            this.lbNumberOfPara.TabIndex = 5;
            this.lbNumberOfPara.Text = "NumberOfPara";
            // 
            // tbNumberOfPara
            // 
            this.tbNumberOfPara.Location = new System.Drawing.Point(108, 284);
            this.tbNumberOfPara.Name = "tbNumberOfPara";
            this.tbNumberOfPara.Size = new System.Drawing.Size(208, 20);
            this.tbNumberOfPara.TabIndex = 6;
            // 
            // lbParameters
            // 
            this.lbParameters.AutoSize = true;
            this.lbParameters.Location = new System.Drawing.Point(328, 227);
            this.lbParameters.Name = "lbParameters";
            this.lbParameters.Size = new System.Drawing.Size(80, 13);
            this.lbParameters.TabIndex = 7;
            this.lbParameters.Text = "Parameters";
            // 
            // tbParameters
            // 
            this.tbParameters.Location = new System.Drawing.Point(424, 224);
            this.tbParameters.Name = "tbParameters";
            this.tbParameters.Size = new System.Drawing.Size(208, 20);
            this.tbParameters.TabIndex = 8;
            // 
            // lbFunction
            // 
            this.lbFunction.AutoSize = true;
            this.lbFunction.Location = new System.Drawing.Point(328, 257);
            this.lbFunction.Name = "lbFunction";
            this.lbFunction.Size = new System.Drawing.Size(80, 13);
            this.lbFunction.TabIndex = 9;
            this.lbFunction.Text = "Function";
            // 
            // tbFunction
            // 
            this.tbFunction.Location = new System.Drawing.Point(424, 254);
            this.tbFunction.Name = "tbFunction";
            this.tbFunction.Size = new System.Drawing.Size(208, 20);
            this.tbFunction.TabIndex = 10;
            // 
            // lbComment
            // 
            this.lbComment.AutoSize = true;
            this.lbComment.Location = new System.Drawing.Point(328, 287);
            this.lbComment.Name = "lbComment";
            this.lbComment.Size = new System.Drawing.Size(80, 13);
            this.lbComment.TabIndex = 11;
            this.lbComment.Text = "Comment";
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(424, 284);
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(208, 20);
            this.tbComment.TabIndex = 12;
            // 
            // bnOpen
            // 
            this.bnOpen.Location = new System.Drawing.Point(12, 320);
            this.bnOpen.Name = "bnOpen";
            this.bnOpen.Size = new System.Drawing.Size(80, 28);
            this.bnOpen.TabIndex = 13;
            this.bnOpen.Text = "Open";
            this.bnOpen.UseVisualStyleBackColor = true;
            this.bnOpen.Click += new System.EventHandler(this.bnOpen_Click);
            // 
            // bnAdd
            // 
            this.bnAdd.Location = new System.Drawing.Point(100, 320);
            this.bnAdd.Name = "bnAdd";
            this.bnAdd.Size = new System.Drawing.Size(80, 28);
            this.bnAdd.TabIndex = 14;
            this.bnAdd.Text = "Add";
            this.bnAdd.UseVisualStyleBackColor = true;
            this.bnAdd.Click += new System.EventHandler(this.bnAddUpdate_Click);
            // 
            // bnUpdate
            // 
            this.bnUpdate.Location = new System.Drawing.Point(188, 320);
            this.bnUpdate.Name = "bnUpdate";
            this.bnUpdate.Size = new System.Drawing.Size(80, 28);
            this.bnUpdate.TabIndex = 15;
            this.bnUpdate.Text = "Update";
            this.bnUpdate.UseVisualStyleBackColor = true;
            this.bnUpdate.Click += new System.EventHandler(this.bnAddUpdate_Click);
            // 
            // bnDelete
            // 
            this.bnDelete.Location = new System.Drawing.Point(276, 320);
            this.bnDelete.Name = "bnDelete";
            this.bnDelete.Size = new System.Drawing.Size(80, 28);
            this.bnDelete.TabIndex = 16;
            this.bnDelete.Text = "Delete";
            this.bnDelete.UseVisualStyleBackColor = true;
            this.bnDelete.Click += new System.EventHandler(this.bnDelete_Click);
            // 
            // FormFunctions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 360);
            this.Controls.Add(this.lvFunctions);
            this.Controls.Add(this.lbID);
            this.Controls.Add(this.tbID);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lbNumberOfPara);
            this.Controls.Add(this.tbNumberOfPara);
            this.Controls.Add(this.lbParameters);
            this.Controls.Add(this.tbParameters);
            this.Controls.Add(this.lbFunction);
            this.Controls.Add(this.tbFunction);
            this.Controls.Add(this.lbComment);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.bnOpen);
            this.Controls.Add(this.bnAdd);
            this.Controls.Add(this.bnUpdate);
            this.Controls.Add(this.bnDelete);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFunctions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = FileFunctions.m_strTitle;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.ListView lvFunctions;
        private System.Windows.Forms.Label lbID;
        internal System.Windows.Forms.TextBox tbID;
        private System.Windows.Forms.Label lbName;
        internal System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lbNumberOfPara;
        internal System.Windows.Forms.TextBox tbNumberOfPara;
        private System.Windows.Forms.Label lbParameters;
        internal System.Windows.Forms.TextBox tbParameters;
        private System.Windows.Forms.Label lbFunction;
        internal System.Windows.Forms.TextBox tbFunction;
        private System.Windows.Forms.Label lbComment;
        internal System.Windows.Forms.TextBox tbComment;
        internal System.Windows.Forms.Button bnOpen;
        internal System.Windows.Forms.Button bnAdd;
        internal System.Windows.Forms.Button bnUpdate;
        internal System.Windows.Forms.Button bnDelete;
    }
}
