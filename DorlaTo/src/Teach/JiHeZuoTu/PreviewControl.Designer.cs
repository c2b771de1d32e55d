namespace DorlaTo.Teach.JiHeZuoTu
{
    partial class PreviewControl
    {
        private DorlaTo.Common.Controls.CustomButton.ImageButton imgBtnPreviousPage;
        private DorlaTo.Common.Controls.CustomButton.ImageButton imgBtnNextPage;
        private DorlaTo.Common.Controls.CustomButton.ImageButton imgBtnPerspective;
        private DorlaTo.Common.Controls.CustomButton.ImageButton imgBtnOrthographic;

        private System.ComponentModel.IContainer components = null;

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
            this.imgBtnOrthographic = new DorlaTo.Common.Controls.CustomButton.ImageButton();
            this.imgBtnPerspective = new DorlaTo.Common.Controls.CustomButton.ImageButton();
            this.imgBtnNextPage = new DorlaTo.Common.Controls.CustomButton.ImageButton();
            this.imgBtnPreviousPage = new DorlaTo.Common.Controls.CustomButton.ImageButton();
            this.SuspendLayout();
            // 
            // imgBtnOrthographic
            // 
            this.imgBtnOrthographic.BackColor = System.Drawing.Color.Transparent;
            this.imgBtnOrthographic.IsSelected = false;
            this.imgBtnOrthographic.Location = new System.Drawing.Point(210, 15);
            this.imgBtnOrthographic.Name = "imgBtnOrthographic";
            this.imgBtnOrthographic.Size = new System.Drawing.Size(30, 30);
            this.imgBtnOrthographic.TabIndex = 11;
            this.imgBtnOrthographic.Text = "imageButton1";
            this.imgBtnOrthographic.Click += new System.EventHandler(this.imgBtnOrthographic_Click);
            // 
            // imgBtnPerspective
            // 
            this.imgBtnPerspective.BackColor = System.Drawing.Color.Transparent;
            this.imgBtnPerspective.IsSelected = false;
            this.imgBtnPerspective.Location = new System.Drawing.Point(149, 15);
            this.imgBtnPerspective.Name = "imgBtnPerspective";
            this.imgBtnPerspective.Size = new System.Drawing.Size(30, 30);
            this.imgBtnPerspective.TabIndex = 10;
            this.imgBtnPerspective.Text = "imageButton1";
            this.imgBtnPerspective.Click += new System.EventHandler(this.imgBtnPerspective_Click);
            // 
            // imgBtnNextPage
            // 
            this.imgBtnNextPage.BackColor = System.Drawing.Color.Transparent;
            this.imgBtnNextPage.IsSelected = false;
            this.imgBtnNextPage.Location = new System.Drawing.Point(88, 15);
            this.imgBtnNextPage.Name = "imgBtnNextPage";
            this.imgBtnNextPage.Size = new System.Drawing.Size(30, 30);
            this.imgBtnNextPage.TabIndex = 9;
            this.imgBtnNextPage.Text = "imageButton1";
            this.imgBtnNextPage.Click += new System.EventHandler(this.imgBtnNextPage_Click);
            // 
            // imgBtnPreviousPage
            // 
            this.imgBtnPreviousPage.BackColor = System.Drawing.Color.Transparent;
            this.imgBtnPreviousPage.IsSelected = false;
            this.imgBtnPreviousPage.Location = new System.Drawing.Point(27, 15);
            this.imgBtnPreviousPage.Name = "imgBtnPreviousPage";
            this.imgBtnPreviousPage.Size = new System.Drawing.Size(30, 30);
            this.imgBtnPreviousPage.TabIndex = 8;
            this.imgBtnPreviousPage.Text = "imageButton1";
            this.imgBtnPreviousPage.Click += new System.EventHandler(this.imgBtnPreviousPage_Click);
            // 
            // PreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.imgBtnOrthographic);
            this.Controls.Add(this.imgBtnPerspective);
            this.Controls.Add(this.imgBtnNextPage);
            this.Controls.Add(this.imgBtnPreviousPage);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.Name = "PreviewControl";
            this.Size = new System.Drawing.Size(264, 58);
            this.ResumeLayout(false);
        }
    }
}
