namespace WaveGenerator
{
	partial class MainForm
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.cmbCOM = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.edtSwitch1Frequency = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtSwitch2Frequency = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.edtSwitch3Frequency = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnRefreshCOM = new System.Windows.Forms.Button();
            this.edtWaveNum = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rbTrigger = new System.Windows.Forms.RadioButton();
            this.rbContinuous = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rbT2B = new System.Windows.Forms.RadioButton();
            this.rbB2T = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnOpenCOM = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPort
            // 
            this.serialPort.BaudRate = 115200;
            this.serialPort.WriteTimeout = 1000;
            this.serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            // 
            // cmbCOM
            // 
            this.cmbCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCOM.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbCOM.FormattingEnabled = true;
            this.cmbCOM.Location = new System.Drawing.Point(89, 15);
            this.cmbCOM.Name = "cmbCOM";
            this.cmbCOM.Size = new System.Drawing.Size(99, 27);
            this.cmbCOM.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "串口号";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(784, 422);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 12);
            this.label5.TabIndex = 13;
            // 
            // edtSwitch1Frequency
            // 
            this.edtSwitch1Frequency.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.edtSwitch1Frequency.Location = new System.Drawing.Point(148, 74);
            this.edtSwitch1Frequency.Name = "edtSwitch1Frequency";
            this.edtSwitch1Frequency.Size = new System.Drawing.Size(97, 29);
            this.edtSwitch1Frequency.TabIndex = 15;
            this.edtSwitch1Frequency.Text = "300";
            this.edtSwitch1Frequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(16, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 19);
            this.label3.TabIndex = 16;
            this.label3.Text = "开关1频率";
            // 
            // edtSwitch2Frequency
            // 
            this.edtSwitch2Frequency.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.edtSwitch2Frequency.Location = new System.Drawing.Point(148, 109);
            this.edtSwitch2Frequency.Name = "edtSwitch2Frequency";
            this.edtSwitch2Frequency.Size = new System.Drawing.Size(97, 29);
            this.edtSwitch2Frequency.TabIndex = 15;
            this.edtSwitch2Frequency.Text = "400";
            this.edtSwitch2Frequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(16, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 19);
            this.label4.TabIndex = 16;
            this.label4.Text = "开关2频率";
            // 
            // edtSwitch3Frequency
            // 
            this.edtSwitch3Frequency.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.edtSwitch3Frequency.Location = new System.Drawing.Point(148, 144);
            this.edtSwitch3Frequency.Name = "edtSwitch3Frequency";
            this.edtSwitch3Frequency.Size = new System.Drawing.Size(97, 29);
            this.edtSwitch3Frequency.TabIndex = 15;
            this.edtSwitch3Frequency.Text = "500";
            this.edtSwitch3Frequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(16, 149);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(95, 19);
            this.label6.TabIndex = 16;
            this.label6.Text = "开关3频率";
            // 
            // btnSetting
            // 
            this.btnSetting.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetting.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetting.Location = new System.Drawing.Point(134, 250);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(225, 48);
            this.btnSetting.TabIndex = 59;
            this.btnSetting.Text = "设置";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnRefreshCOM
            // 
            this.btnRefreshCOM.BackColor = System.Drawing.SystemColors.Control;
            this.btnRefreshCOM.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRefreshCOM.Location = new System.Drawing.Point(188, 14);
            this.btnRefreshCOM.Name = "btnRefreshCOM";
            this.btnRefreshCOM.Size = new System.Drawing.Size(57, 29);
            this.btnRefreshCOM.TabIndex = 59;
            this.btnRefreshCOM.Text = "刷新";
            this.btnRefreshCOM.UseVisualStyleBackColor = true;
            this.btnRefreshCOM.Click += new System.EventHandler(this.btnRefreshCOM_Click);
            // 
            // edtWaveNum
            // 
            this.edtWaveNum.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.edtWaveNum.Location = new System.Drawing.Point(148, 180);
            this.edtWaveNum.Name = "edtWaveNum";
            this.edtWaveNum.Size = new System.Drawing.Size(97, 29);
            this.edtWaveNum.TabIndex = 15;
            this.edtWaveNum.Text = "1000";
            this.edtWaveNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(16, 184);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 19);
            this.label2.TabIndex = 16;
            this.label2.Text = "输出方波数量";
            // 
            // rbTrigger
            // 
            this.rbTrigger.AutoSize = true;
            this.rbTrigger.Location = new System.Drawing.Point(16, 29);
            this.rbTrigger.Name = "rbTrigger";
            this.rbTrigger.Size = new System.Drawing.Size(71, 16);
            this.rbTrigger.TabIndex = 60;
            this.rbTrigger.TabStop = true;
            this.rbTrigger.Text = "触发输出";
            this.toolTip1.SetToolTip(this.rbTrigger, "为电平改变单次触发");
            this.rbTrigger.UseVisualStyleBackColor = true;
            // 
            // rbContinuous
            // 
            this.rbContinuous.AutoSize = true;
            this.rbContinuous.Location = new System.Drawing.Point(94, 29);
            this.rbContinuous.Name = "rbContinuous";
            this.rbContinuous.Size = new System.Drawing.Size(71, 16);
            this.rbContinuous.TabIndex = 60;
            this.rbContinuous.TabStop = true;
            this.rbContinuous.Text = "持续输出";
            this.toolTip1.SetToolTip(this.rbContinuous, "表示按设置的电平状态持续输出");
            this.rbContinuous.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbContinuous);
            this.groupBox1.Controls.Add(this.rbTrigger);
            this.groupBox1.Location = new System.Drawing.Point(286, 74);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(181, 55);
            this.groupBox1.TabIndex = 61;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "输出触发类型";
            // 
            // rbT2B
            // 
            this.rbT2B.AutoSize = true;
            this.rbT2B.Location = new System.Drawing.Point(93, 29);
            this.rbT2B.Name = "rbT2B";
            this.rbT2B.Size = new System.Drawing.Size(71, 16);
            this.rbT2B.TabIndex = 60;
            this.rbT2B.TabStop = true;
            this.rbT2B.Text = "电平降低";
            this.toolTip1.SetToolTip(this.rbT2B, "信号由高变低执行单次触发，或者维持低电平状态期间连续输出方波");
            this.rbT2B.UseVisualStyleBackColor = true;
            // 
            // rbB2T
            // 
            this.rbB2T.AutoSize = true;
            this.rbB2T.Location = new System.Drawing.Point(16, 29);
            this.rbB2T.Name = "rbB2T";
            this.rbB2T.Size = new System.Drawing.Size(71, 16);
            this.rbB2T.TabIndex = 60;
            this.rbB2T.TabStop = true;
            this.rbB2T.Text = "电平拉升";
            this.toolTip1.SetToolTip(this.rbB2T, "信号由低变高执行单次触发，或者维持高电平状态期间连续输出方波");
            this.rbB2T.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbT2B);
            this.groupBox2.Controls.Add(this.rbB2T);
            this.groupBox2.Location = new System.Drawing.Point(286, 154);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(181, 55);
            this.groupBox2.TabIndex = 61;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "触发方式";
            // 
            // btnOpenCOM
            // 
            this.btnOpenCOM.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenCOM.Image = global::WaveGeneratorSetting.Properties.Resources.image1;
            this.btnOpenCOM.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenCOM.Location = new System.Drawing.Point(286, 15);
            this.btnOpenCOM.Name = "btnOpenCOM";
            this.btnOpenCOM.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnOpenCOM.Size = new System.Drawing.Size(181, 28);
            this.btnOpenCOM.TabIndex = 11;
            this.btnOpenCOM.Text = "开启串口";
            this.btnOpenCOM.UseVisualStyleBackColor = true;
            this.btnOpenCOM.Click += new System.EventHandler(this.btnOpenCOM_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 313);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnRefreshCOM);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.edtWaveNum);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.edtSwitch3Frequency);
            this.Controls.Add(this.edtSwitch2Frequency);
            this.Controls.Add(this.edtSwitch1Frequency);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnOpenCOM);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbCOM);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MainForm";
            this.Text = "方波信号发生器设置工具";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion

        private System.IO.Ports.SerialPort serialPort;
		private System.Windows.Forms.ComboBox cmbCOM;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOpenCOM;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox edtSwitch1Frequency;
		private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox edtSwitch2Frequency;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox edtSwitch3Frequency;
        private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btnSetting;
		private System.Windows.Forms.Button btnRefreshCOM;
        private System.Windows.Forms.TextBox edtWaveNum;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbTrigger;
        private System.Windows.Forms.RadioButton rbContinuous;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbT2B;
        private System.Windows.Forms.RadioButton rbB2T;
    }
}
