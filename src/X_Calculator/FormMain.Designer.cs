namespace X_Calculator
{
    partial class FormMain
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
            this.components = new System.ComponentModel.Container();
            this.tbFormula = new System.Windows.Forms.TextBox();
            this.tbResult = new System.Windows.Forms.TextBox();
            this.tbDetails = new System.Windows.Forms.TextBox();
            this.cbDegree = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.bnC = new System.Windows.Forms.Button();
            this.bnB = new System.Windows.Forms.Button();
            this.bnBracketL = new System.Windows.Forms.Button();
            this.bnBracketR = new System.Windows.Forms.Button();
            this.bnDou = new System.Windows.Forms.Button();
            this.bnFunEdit = new System.Windows.Forms.Button();
            this.bnSin = new System.Windows.Forms.Button();
            this.bnCos = new System.Windows.Forms.Button();
            this.bnTan = new System.Windows.Forms.Button();
            this.bnAdd = new System.Windows.Forms.Button();
            this.bnSub = new System.Windows.Forms.Button();
            this.bnMod = new System.Windows.Forms.Button();
            this.bnSinA = new System.Windows.Forms.Button();
            this.bnCosA = new System.Windows.Forms.Button();
            this.bnTanA = new System.Windows.Forms.Button();
            this.bnMuti = new System.Windows.Forms.Button();
            this.bnDivi = new System.Windows.Forms.Button();
            this.bnFac = new System.Windows.Forms.Button();
            this.bnSinH = new System.Windows.Forms.Button();
            this.bnCosH = new System.Windows.Forms.Button();
            this.bnTanH = new System.Windows.Forms.Button();
            this.bnPower2 = new System.Windows.Forms.Button();
            this.bnPower3 = new System.Windows.Forms.Button();
            this.bnPowerN = new System.Windows.Forms.Button();
            this.bnSqrt = new System.Windows.Forms.Button();
            this.bnCurt = new System.Windows.Forms.Button();
            this.bnExp = new System.Windows.Forms.Button();
            this.bnLn = new System.Windows.Forms.Button();
            this.bnLog10 = new System.Windows.Forms.Button();
            this.bnLog2 = new System.Windows.Forms.Button();
            this.bnSum = new System.Windows.Forms.Button();
            this.bnE = new System.Windows.Forms.Button();
            this.bnPi = new System.Windows.Forms.Button();
            this.bnGo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbFormula
            // 
            this.tbFormula.Location = new System.Drawing.Point(12, 12);
            this.tbFormula.Multiline = true;
            this.tbFormula.Name = "tbFormula";
            this.tbFormula.Size = new System.Drawing.Size(380, 60);
            this.tbFormula.TabIndex = 0;
            // 
            // tbResult
            // 
            this.tbResult.Location = new System.Drawing.Point(12, 80);
            this.tbResult.Name = "tbResult";
            this.tbResult.ReadOnly = true;
            this.tbResult.Size = new System.Drawing.Size(300, 20);
            this.tbResult.TabIndex = 1;
            // 
            // cbDegree
            // 
            this.cbDegree.AutoSize = true;
            this.cbDegree.Checked = true;
            this.cbDegree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDegree.Location = new System.Drawing.Point(324, 82);
            this.cbDegree.Name = "cbDegree";
            this.cbDegree.Size = new System.Drawing.Size(61, 17);
            this.cbDegree.TabIndex = 2;
            this.cbDegree.Text = "Degree";
            this.cbDegree.UseVisualStyleBackColor = true;
            this.cbDegree.CheckedChanged += new System.EventHandler(this.cbDegree_CheckedChanged);
            // 
            // tbDetails
            // 
            this.tbDetails.Location = new System.Drawing.Point(408, 12);
            this.tbDetails.Multiline = true;
            this.tbDetails.Name = "tbDetails";
            this.tbDetails.ReadOnly = true;
            this.tbDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbDetails.Size = new System.Drawing.Size(360, 308);
            this.tbDetails.TabIndex = 3;
            this.tbDetails.WordWrap = false;
            // 
            // bnC
            // 
            this.bnC.Location = new System.Drawing.Point(12, 110);
            this.bnC.Name = "bnC";
            this.bnC.Size = new System.Drawing.Size(60, 30);
            this.bnC.TabIndex = 4;
            this.bnC.Text = "C";
            this.toolTip.SetToolTip(this.bnC, Tips.m_strBnC);
            this.bnC.UseVisualStyleBackColor = true;
            this.bnC.Click += new System.EventHandler(this.bnC_Click);
            // 
            // bnB
            // 
            this.bnB.Location = new System.Drawing.Point(76, 110);
            this.bnB.Name = "bnB";
            this.bnB.Size = new System.Drawing.Size(60, 30);
            this.bnB.TabIndex = 5;
            this.bnB.Text = "Back";
            this.toolTip.SetToolTip(this.bnB, Tips.m_strBnB);
            this.bnB.UseVisualStyleBackColor = true;
            this.bnB.Click += new System.EventHandler(this.bnB_Click);
            // 
            // bnBracketL
            // 
            this.bnBracketL.Location = new System.Drawing.Point(140, 110);
            this.bnBracketL.Name = "bnBracketL";
            this.bnBracketL.Size = new System.Drawing.Size(60, 30);
            this.bnBracketL.TabIndex = 6;
            this.bnBracketL.Text = "(";
            this.toolTip.SetToolTip(this.bnBracketL, Tips.m_strBnBracketL);
            this.bnBracketL.UseVisualStyleBackColor = true;
            this.bnBracketL.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnBracketR
            // 
            this.bnBracketR.Location = new System.Drawing.Point(204, 110);
            this.bnBracketR.Name = "bnBracketR";
            this.bnBracketR.Size = new System.Drawing.Size(60, 30);
            this.bnBracketR.TabIndex = 7;
            this.bnBracketR.Text = ")";
            this.toolTip.SetToolTip(this.bnBracketR, Tips.m_strBnBracketR);
            this.bnBracketR.UseVisualStyleBackColor = true;
            this.bnBracketR.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnDou
            // 
            this.bnDou.Location = new System.Drawing.Point(268, 110);
            this.bnDou.Name = "bnDou";
            this.bnDou.Size = new System.Drawing.Size(60, 30);
            this.bnDou.TabIndex = 8;
            this.bnDou.Text = ",";
            this.toolTip.SetToolTip(this.bnDou, Tips.m_strBnDou);
            this.bnDou.UseVisualStyleBackColor = true;
            this.bnDou.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnFunEdit
            // 
            this.bnFunEdit.Location = new System.Drawing.Point(332, 110);
            this.bnFunEdit.Name = "bnFunEdit";
            this.bnFunEdit.Size = new System.Drawing.Size(60, 30);
            this.bnFunEdit.TabIndex = 9;
            this.bnFunEdit.Text = "f(x)";
            this.toolTip.SetToolTip(this.bnFunEdit, Tips.m_strBnFunEdit);
            this.bnFunEdit.UseVisualStyleBackColor = true;
            this.bnFunEdit.Click += new System.EventHandler(this.bnFunEdit_Click);
            // 
            // bnSin
            // 
            this.bnSin.Location = new System.Drawing.Point(12, 146);
            this.bnSin.Name = "bnSin";
            this.bnSin.Size = new System.Drawing.Size(60, 30);
            this.bnSin.TabIndex = 10;
            this.bnSin.Text = "sin(";
            this.toolTip.SetToolTip(this.bnSin, Tips.m_strBnSin);
            this.bnSin.UseVisualStyleBackColor = true;
            this.bnSin.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnCos
            // 
            this.bnCos.Location = new System.Drawing.Point(76, 146);
            this.bnCos.Name = "bnCos";
            this.bnCos.Size = new System.Drawing.Size(60, 30);
            this.bnCos.TabIndex = 11;
            this.bnCos.Text = "cos(";
            this.toolTip.SetToolTip(this.bnCos, Tips.m_strBnCos);
            this.bnCos.UseVisualStyleBackColor = true;
            this.bnCos.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnTan
            // 
            this.bnTan.Location = new System.Drawing.Point(140, 146);
            this.bnTan.Name = "bnTan";
            this.bnTan.Size = new System.Drawing.Size(60, 30);
            this.bnTan.TabIndex = 12;
            this.bnTan.Text = "tan(";
            this.toolTip.SetToolTip(this.bnTan, Tips.m_strBnTan);
            this.bnTan.UseVisualStyleBackColor = true;
            this.bnTan.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnAdd
            // 
            this.bnAdd.Location = new System.Drawing.Point(204, 146);
            this.bnAdd.Name = "bnAdd";
            this.bnAdd.Size = new System.Drawing.Size(60, 30);
            this.bnAdd.TabIndex = 13;
            this.bnAdd.Text = "+";
            this.toolTip.SetToolTip(this.bnAdd, Tips.m_strBnAdd);
            this.bnAdd.UseVisualStyleBackColor = true;
            this.bnAdd.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnSub
            // 
            this.bnSub.Location = new System.Drawing.Point(268, 146);
            this.bnSub.Name = "bnSub";
            this.bnSub.Size = new System.Drawing.Size(60, 30);
            this.bnSub.TabIndex = 14;
            this.bnSub.Text = "-";
            this.toolTip.SetToolTip(this.bnSub, Tips.m_strBnSub);
            this.bnSub.UseVisualStyleBackColor = true;
            this.bnSub.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnMod
            // 
            this.bnMod.Location = new System.Drawing.Point(332, 146);
            this.bnMod.Name = "bnMod";
            this.bnMod.Size = new System.Drawing.Size(60, 30);
            this.bnMod.TabIndex = 15;
            this.bnMod.Text = "%";
            this.toolTip.SetToolTip(this.bnMod, Tips.m_strBnMod);
            this.bnMod.UseVisualStyleBackColor = true;
            this.bnMod.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnSinA
            // 
            this.bnSinA.Location = new System.Drawing.Point(12, 182);
            this.bnSinA.Name = "bnSinA";
            this.bnSinA.Size = new System.Drawing.Size(60, 30);
            this.bnSinA.TabIndex = 16;
            this.bnSinA.Text = "arcsin(";
            this.toolTip.SetToolTip(this.bnSinA, Tips.m_strBnSinA);
            this.bnSinA.UseVisualStyleBackColor = true;
            this.bnSinA.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnCosA
            // 
            this.bnCosA.Location = new System.Drawing.Point(76, 182);
            this.bnCosA.Name = "bnCosA";
            this.bnCosA.Size = new System.Drawing.Size(60, 30);
            this.bnCosA.TabIndex = 17;
            this.bnCosA.Text = "arccos(";
            this.toolTip.SetToolTip(this.bnCosA, Tips.m_strBnCosA);
            this.bnCosA.UseVisualStyleBackColor = true;
            this.bnCosA.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnTanA
            // 
            this.bnTanA.Location = new System.Drawing.Point(140, 182);
            this.bnTanA.Name = "bnTanA";
            this.bnTanA.Size = new System.Drawing.Size(60, 30);
            this.bnTanA.TabIndex = 18;
            this.bnTanA.Text = "arctan(";
            this.toolTip.SetToolTip(this.bnTanA, Tips.m_strBnTanA);
            this.bnTanA.UseVisualStyleBackColor = true;
            this.bnTanA.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnMuti
            // 
            this.bnMuti.Location = new System.Drawing.Point(204, 182);
            this.bnMuti.Name = "bnMuti";
            this.bnMuti.Size = new System.Drawing.Size(60, 30);
            this.bnMuti.TabIndex = 19;
            this.bnMuti.Text = "*";
            this.toolTip.SetToolTip(this.bnMuti, Tips.m_strBnMuti);
            this.bnMuti.UseVisualStyleBackColor = true;
            this.bnMuti.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnDivi
            // 
            this.bnDivi.Location = new System.Drawing.Point(268, 182);
            this.bnDivi.Name = "bnDivi";
            this.bnDivi.Size = new System.Drawing.Size(60, 30);
            this.bnDivi.TabIndex = 20;
            this.bnDivi.Text = "/";
            this.toolTip.SetToolTip(this.bnDivi, Tips.m_strBnDivi);
            this.bnDivi.UseVisualStyleBackColor = true;
            this.bnDivi.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnFac
            // 
            this.bnFac.Location = new System.Drawing.Point(332, 182);
            this.bnFac.Name = "bnFac";
            this.bnFac.Size = new System.Drawing.Size(60, 30);
            this.bnFac.TabIndex = 21;
            this.bnFac.Text = "!";
            this.toolTip.SetToolTip(this.bnFac, Tips.m_strBnFac);
            this.bnFac.UseVisualStyleBackColor = true;
            this.bnFac.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnSinH
            // 
            this.bnSinH.Location = new System.Drawing.Point(12, 218);
            this.bnSinH.Name = "bnSinH";
            this.bnSinH.Size = new System.Drawing.Size(60, 30);
            this.bnSinH.TabIndex = 22;
            this.bnSinH.Text = "sinh(";
            this.toolTip.SetToolTip(this.bnSinH, Tips.m_strBnSinH);
            this.bnSinH.UseVisualStyleBackColor = true;
            this.bnSinH.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnCosH
            // 
            this.bnCosH.Location = new System.Drawing.Point(76, 218);
            this.bnCosH.Name = "bnCosH";
            this.bnCosH.Size = new System.Drawing.Size(60, 30);
            this.bnCosH.TabIndex = 23;
            this.bnCosH.Text = "cosh(";
            this.toolTip.SetToolTip(this.bnCosH, Tips.m_strBnCosH);
            this.bnCosH.UseVisualStyleBackColor = true;
            this.bnCosH.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnTanH
            // 
            this.bnTanH.Location = new System.Drawing.Point(140, 218);
            this.bnTanH.Name = "bnTanH";
            this.bnTanH.Size = new System.Drawing.Size(60, 30);
            this.bnTanH.TabIndex = 24;
            this.bnTanH.Text = "tanh(";
            this.toolTip.SetToolTip(this.bnTanH, Tips.m_strBnTanH);
            this.bnTanH.UseVisualStyleBackColor = true;
            this.bnTanH.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnPower2
            // 
            this.bnPower2.Location = new System.Drawing.Point(204, 218);
            this.bnPower2.Name = "bnPower2";
            this.bnPower2.Size = new System.Drawing.Size(60, 30);
            this.bnPower2.TabIndex = 25;
            this.bnPower2.Text = "^2";
            this.toolTip.SetToolTip(this.bnPower2, Tips.m_strBnPower2);
            this.bnPower2.UseVisualStyleBackColor = true;
            this.bnPower2.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnPower3
            // 
            this.bnPower3.Location = new System.Drawing.Point(268, 218);
            this.bnPower3.Name = "bnPower3";
            this.bnPower3.Size = new System.Drawing.Size(60, 30);
            this.bnPower3.TabIndex = 26;
            this.bnPower3.Text = "^3";
            this.toolTip.SetToolTip(this.bnPower3, Tips.m_strBnPower3);
            this.bnPower3.UseVisualStyleBackColor = true;
            this.bnPower3.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnPowerN
            // 
            this.bnPowerN.Location = new System.Drawing.Point(332, 218);
            this.bnPowerN.Name = "bnPowerN";
            this.bnPowerN.Size = new System.Drawing.Size(60, 30);
            this.bnPowerN.TabIndex = 27;
            this.bnPowerN.Text = "^";
            this.toolTip.SetToolTip(this.bnPowerN, Tips.m_strBnPowerN);
            this.bnPowerN.UseVisualStyleBackColor = true;
            this.bnPowerN.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnSqrt
            // 
            this.bnSqrt.Location = new System.Drawing.Point(12, 254);
            this.bnSqrt.Name = "bnSqrt";
            this.bnSqrt.Size = new System.Drawing.Size(60, 30);
            this.bnSqrt.TabIndex = 28;
            this.bnSqrt.Text = "sqrt(";
            this.toolTip.SetToolTip(this.bnSqrt, Tips.m_strBnSqrt);
            this.bnSqrt.UseVisualStyleBackColor = true;
            this.bnSqrt.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnCurt
            // 
            this.bnCurt.Location = new System.Drawing.Point(76, 254);
            this.bnCurt.Name = "bnCurt";
            this.bnCurt.Size = new System.Drawing.Size(60, 30);
            this.bnCurt.TabIndex = 29;
            this.bnCurt.Text = "curt(";
            this.toolTip.SetToolTip(this.bnCurt, Tips.m_strBnCurt);
            this.bnCurt.UseVisualStyleBackColor = true;
            this.bnCurt.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnExp
            // 
            this.bnExp.Location = new System.Drawing.Point(140, 254);
            this.bnExp.Name = "bnExp";
            this.bnExp.Size = new System.Drawing.Size(60, 30);
            this.bnExp.TabIndex = 30;
            this.bnExp.Text = "exp(";
            this.toolTip.SetToolTip(this.bnExp, Tips.m_strBnExp);
            this.bnExp.UseVisualStyleBackColor = true;
            this.bnExp.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnLn
            // 
            this.bnLn.Location = new System.Drawing.Point(204, 254);
            this.bnLn.Name = "bnLn";
            this.bnLn.Size = new System.Drawing.Size(60, 30);
            this.bnLn.TabIndex = 31;
            this.bnLn.Text = "ln(";
            this.toolTip.SetToolTip(this.bnLn, Tips.m_strBnLn);
            this.bnLn.UseVisualStyleBackColor = true;
            this.bnLn.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnLog10
            // 
            this.bnLog10.Location = new System.Drawing.Point(268, 254);
            this.bnLog10.Name = "bnLog10";
            this.bnLog10.Size = new System.Drawing.Size(60, 30);
            this.bnLog10.TabIndex = 32;
            this.bnLog10.Text = "lg(";
            this.toolTip.SetToolTip(this.bnLog10, Tips.m_strBnLog10);
            this.bnLog10.UseVisualStyleBackColor = true;
            this.bnLog10.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnLog2
            // 
            this.bnLog2.Location = new System.Drawing.Point(332, 254);
            this.bnLog2.Name = "bnLog2";
            this.bnLog2.Size = new System.Drawing.Size(60, 30);
            this.bnLog2.TabIndex = 33;
            this.bnLog2.Text = "log(2,";
            this.toolTip.SetToolTip(this.bnLog2, Tips.m_strBnLog2);
            this.bnLog2.UseVisualStyleBackColor = true;
            this.bnLog2.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnSum
            // 
            this.bnSum.Location = new System.Drawing.Point(12, 290);
            this.bnSum.Name = "bnSum";
            this.bnSum.Size = new System.Drawing.Size(60, 30);
            this.bnSum.TabIndex = 34;
            this.bnSum.Text = "sum(";
            this.toolTip.SetToolTip(this.bnSum, Tips.m_strBnSum);
            this.bnSum.UseVisualStyleBackColor = true;
            this.bnSum.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnE
            // 
            this.bnE.Location = new System.Drawing.Point(76, 290);
            this.bnE.Name = "bnE";
            this.bnE.Size = new System.Drawing.Size(60, 30);
            this.bnE.TabIndex = 35;
            this.bnE.Text = "E";
            this.toolTip.SetToolTip(this.bnE, Tips.m_strBnE);
            this.bnE.UseVisualStyleBackColor = true;
            this.bnE.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnPi
            // 
            this.bnPi.Location = new System.Drawing.Point(140, 290);
            this.bnPi.Name = "bnPi";
            this.bnPi.Size = new System.Drawing.Size(60, 30);
            this.bnPi.TabIndex = 36;
            this.bnPi.Text = "Pi";
            this.toolTip.SetToolTip(this.bnPi, Tips.m_strBnPi);
            this.bnPi.UseVisualStyleBackColor = true;
            this.bnPi.Click += new System.EventHandler(this.bnInsert_Click);
            // 
            // bnGo
            // 
            this.bnGo.Location = new System.Drawing.Point(204, 290);
            this.bnGo.Name = "bnGo";
            this.bnGo.Size = new System.Drawing.Size(188, 30);
            this.bnGo.TabIndex = 37;
            this.bnGo.Text = "=";
            this.toolTip.SetToolTip(this.bnGo, Tips.m_strBnGo);
            this.bnGo.UseVisualStyleBackColor = true;
            this.bnGo.Click += new System.EventHandler(this.bnGo_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 332);
            this.Controls.Add(this.tbFormula);
            this.Controls.Add(this.tbResult);
            this.Controls.Add(this.cbDegree);
            this.Controls.Add(this.tbDetails);
            this.Controls.Add(this.bnC);
            this.Controls.Add(this.bnB);
            this.Controls.Add(this.bnBracketL);
            this.Controls.Add(this.bnBracketR);
            this.Controls.Add(this.bnDou);
            this.Controls.Add(this.bnFunEdit);
            this.Controls.Add(this.bnSin);
            this.Controls.Add(this.bnCos);
            this.Controls.Add(this.bnTan);
            this.Controls.Add(this.bnAdd);
            this.Controls.Add(this.bnSub);
            this.Controls.Add(this.bnMod);
            this.Controls.Add(this.bnSinA);
            this.Controls.Add(this.bnCosA);
            this.Controls.Add(this.bnTanA);
            this.Controls.Add(this.bnMuti);
            this.Controls.Add(this.bnDivi);
            this.Controls.Add(this.bnFac);
            this.Controls.Add(this.bnSinH);
            this.Controls.Add(this.bnCosH);
            this.Controls.Add(this.bnTanH);
            this.Controls.Add(this.bnPower2);
            this.Controls.Add(this.bnPower3);
            this.Controls.Add(this.bnPowerN);
            this.Controls.Add(this.bnSqrt);
            this.Controls.Add(this.bnCurt);
            this.Controls.Add(this.bnExp);
            this.Controls.Add(this.bnLn);
            this.Controls.Add(this.bnLog10);
            this.Controls.Add(this.bnLog2);
            this.Controls.Add(this.bnSum);
            this.Controls.Add(this.bnE);
            this.Controls.Add(this.bnPi);
            this.Controls.Add(this.bnGo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.Text = Tips.m_strAppTitle;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.TextBox tbFormula;
        internal System.Windows.Forms.TextBox tbResult;
        internal System.Windows.Forms.TextBox tbDetails;
        internal System.Windows.Forms.CheckBox cbDegree;
        internal System.Windows.Forms.ToolTip toolTip;
        internal System.Windows.Forms.Button bnC;
        internal System.Windows.Forms.Button bnB;
        internal System.Windows.Forms.Button bnBracketL;
        internal System.Windows.Forms.Button bnBracketR;
        internal System.Windows.Forms.Button bnDou;
        internal System.Windows.Forms.Button bnFunEdit;
        internal System.Windows.Forms.Button bnSin;
        internal System.Windows.Forms.Button bnCos;
        internal System.Windows.Forms.Button bnTan;
        internal System.Windows.Forms.Button bnAdd;
        internal System.Windows.Forms.Button bnSub;
        internal System.Windows.Forms.Button bnMod;
        internal System.Windows.Forms.Button bnSinA;
        internal System.Windows.Forms.Button bnCosA;
        internal System.Windows.Forms.Button bnTanA;
        internal System.Windows.Forms.Button bnMuti;
        internal System.Windows.Forms.Button bnDivi;
        internal System.Windows.Forms.Button bnFac;
        internal System.Windows.Forms.Button bnSinH;
        internal System.Windows.Forms.Button bnCosH;
        internal System.Windows.Forms.Button bnTanH;
        internal System.Windows.Forms.Button bnPower2;
        internal System.Windows.Forms.Button bnPower3;
        internal System.Windows.Forms.Button bnPowerN;
        internal System.Windows.Forms.Button bnSqrt;
        internal System.Windows.Forms.Button bnCurt;
        internal System.Windows.Forms.Button bnExp;
        internal System.Windows.Forms.Button bnLn;
        internal System.Windows.Forms.Button bnLog10;
        internal System.Windows.Forms.Button bnLog2;
        internal System.Windows.Forms.Button bnSum;
        internal System.Windows.Forms.Button bnE;
        internal System.Windows.Forms.Button bnPi;
        internal System.Windows.Forms.Button bnGo;
    }
}
