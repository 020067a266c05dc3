namespace BcfEditor.Views.Controls {
	partial class AsyncOptionsControl {
		/// <summary> 
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナーで生成されたコード

		/// <summary> 
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.rbSync = new System.Windows.Forms.RadioButton();
			this.rbCpu = new System.Windows.Forms.RadioButton();
			this.rbIo = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// rbSync
			// 
			this.rbSync.AutoSize = true;
			this.rbSync.Dock = System.Windows.Forms.DockStyle.Left;
			this.rbSync.Location = new System.Drawing.Point(0, 0);
			this.rbSync.Name = "rbSync";
			this.rbSync.Padding = new System.Windows.Forms.Padding(0, 0, 9, 0);
			this.rbSync.Size = new System.Drawing.Size(79, 20);
			this.rbSync.TabIndex = 0;
			this.rbSync.TabStop = true;
			this.rbSync.Text = "Synchron";
			this.rbSync.UseVisualStyleBackColor = true;
			// 
			// rbCpu
			// 
			this.rbCpu.AutoSize = true;
			this.rbCpu.Dock = System.Windows.Forms.DockStyle.Left;
			this.rbCpu.Location = new System.Drawing.Point(79, 0);
			this.rbCpu.Name = "rbCpu";
			this.rbCpu.Padding = new System.Windows.Forms.Padding(0, 0, 9, 0);
			this.rbCpu.Size = new System.Drawing.Size(121, 20);
			this.rbCpu.TabIndex = 1;
			this.rbCpu.TabStop = true;
			this.rbCpu.Text = "Async CPU bound";
			this.rbCpu.UseVisualStyleBackColor = true;
			// 
			// rbIo
			// 
			this.rbIo.AutoSize = true;
			this.rbIo.Dock = System.Windows.Forms.DockStyle.Left;
			this.rbIo.Location = new System.Drawing.Point(200, 0);
			this.rbIo.Name = "rbIo";
			this.rbIo.Size = new System.Drawing.Size(101, 20);
			this.rbIo.TabIndex = 2;
			this.rbIo.TabStop = true;
			this.rbIo.Text = "Async IO bound";
			this.rbIo.UseVisualStyleBackColor = true;
			// 
			// AsyncOptionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.rbIo);
			this.Controls.Add(this.rbCpu);
			this.Controls.Add(this.rbSync);
			this.Name = "AsyncOptionsControl";
			this.Size = new System.Drawing.Size(284, 20);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.RadioButton rbSync;
		private System.Windows.Forms.RadioButton rbCpu;
		private System.Windows.Forms.RadioButton rbIo;
	}
}
