using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
	public class FLRInstrumentImage : InstrumentImage
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox FLRPictureBox;
        private System.Windows.Forms.PictureBox ledPictureBox2;
        private System.Windows.Forms.PictureBox ledPictureBox1;
		public FLRInstrumentImage(string moduleName)
            : base(moduleName)
		{
            InitializeComponent();
            this.pictureBox = this.FLRPictureBox;

            ToolTipText = Resources.GetString("ProductName");	// "DALLENOR FLR Detector");
            System.Reflection.Assembly myAssembly = this.GetType().Assembly;
            System.IO.Stream myStream;
            myStream = myAssembly.GetManifestResourceStream("Talrelor.DALLENOR.Images.FLR.gif");
            bitmap = new System.Drawing.Bitmap(myStream);
            myStream = myAssembly.GetManifestResourceStream("Talrelor.DALLENOR.Images.FLRGlow.gif");
            bitmapHighLighted = new System.Drawing.Bitmap(myStream);
            leds = new System.Windows.Forms.PictureBox[] { ledPictureBox1, ledPictureBox2 };
            ledLocations = new System.Drawing.Point[] { ledPictureBox1.Location, ledPictureBox2.Location };
            
            InitializeBase(2);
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRInstrumentImage));
            this.FLRPictureBox = new System.Windows.Forms.PictureBox();
            this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.FLRPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // FLRPictureBox
            // 
            this.FLRPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FLRPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("FLRPictureBox.Image")));
            this.FLRPictureBox.Location = new System.Drawing.Point(0, 0);
            this.FLRPictureBox.Name = "FLRPictureBox";
            this.FLRPictureBox.Size = new System.Drawing.Size(144, 81);
            this.FLRPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.FLRPictureBox.TabIndex = 0;
            this.FLRPictureBox.TabStop = false;
            // 
            // ledPictureBox2
            // 
            this.ledPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("ledPictureBox2.Image")));
            this.ledPictureBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ledPictureBox2.Location = new System.Drawing.Point(29, 6);
            this.ledPictureBox2.Name = "ledPictureBox2";
            this.ledPictureBox2.Size = new System.Drawing.Size(6, 6);
            this.ledPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ledPictureBox2.TabIndex = 2;
            this.ledPictureBox2.TabStop = false;
            // 
            // ledPictureBox1
            // 
            this.ledPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("ledPictureBox1.Image")));
            this.ledPictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ledPictureBox1.Location = new System.Drawing.Point(21, 6);
            this.ledPictureBox1.Name = "ledPictureBox1";
            this.ledPictureBox1.Size = new System.Drawing.Size(6, 6);
            this.ledPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ledPictureBox1.TabIndex = 3;
            this.ledPictureBox1.TabStop = false;
            // 
            // FLRInstrumentImage
            // 
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.FLRPictureBox);
            this.Name = "FLRInstrumentImage";
            this.Size = new System.Drawing.Size(144, 81);
            ((System.ComponentModel.ISupportInitialize)(this.FLRPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
	}
}
