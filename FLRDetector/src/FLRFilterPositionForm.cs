/*
 * A dialog that lets the user pick one of four filter positions with radio buttons. The caller
 * sets FilterPosition before showing the form, which checks the matching radio button. OK copies
 * the checked button back into the stored value and closes with DialogResult.OK. Cancel closes
 * without touching the stored value. Toolbar buttons reach the same handlers through their Tag,
 * and activation swaps the context help key while the form is in front.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Table for the Filter Position panel.
	/// </summary>
	public class FLRFilterPositionForm : System.Windows.Forms.Form
	{		
		private ConsoleLabel filterPositionLabel;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private ParameterToolbar toolBar1;
		private ConsoleRadioButton filterPositionNone;
		private ConsoleRadioButton filterPositionOrder;
		private ConsoleRadioButton filterPositionErbium;
		private ConsoleRadioButton filterPositionShutter;

		/// <summary>
		/// Initializes a new instance of the FLRFilterPositionForm class.
		/// </summary>
		public FLRFilterPositionForm()
		{
			// Exceptions from building the controls are logged instead of thrown, so construction
			// itself still succeeds.
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}


		/// <summary>
		/// Used by the F1HelpFilter class to get .chm filename.
		/// This data member contains the correct value in all cases so that
		/// we need not set it individually for each Activated event.
		/// </summary>
		string filename;


		/// <summary>
		/// Used by the F1HelpFilter class to get the keyword.
		/// </summary>
		string keyword;


		/// <summary>
		/// Gets/sets the filter position in the table.
		/// </summary>
		Talrelor.DALLENOR.Remote.FLRFilterPosition filterPosition;

		public Talrelor.DALLENOR.Remote.FLRFilterPosition FilterPosition
		{
			get { return filterPosition; }
			// The value is stored first, then the matching radio button is checked. A value
			// outside the four cases is still stored but leaves the buttons as they were.
			set
			{
				filterPosition = value;
				switch (filterPosition)
				{
					case FLRFilterPosition.NONE:
						filterPositionNone.Checked = true;
						break;
					case FLRFilterPosition.ORDER_SORTING:
						filterPositionOrder.Checked = true;
						break;
					case FLRFilterPosition.ERBIUM_RETROFILTRATION:
						filterPositionErbium.Checked = true;
						break;
					case FLRFilterPosition.SHUTTER:
						filterPositionShutter.Checked = true;
						break;
					default:
						break;
				}
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not from the finalizer path.
			if(disposing)
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

		#region Windows Forms Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Talrelor.DALLENOR.FLRFilterPositionForm));
			this.filterPositionLabel = new ConsoleLabel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBar1 = new Talrelor.DALLENOR.ParameterToolbar();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.filterPositionNone = new ConsoleRadioButton();
			this.filterPositionOrder = new ConsoleRadioButton();
			this.filterPositionErbium = new ConsoleRadioButton();
			this.filterPositionShutter = new ConsoleRadioButton();

			((System.ComponentModel.ISupportInitialize)(this.filterPositionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filterPositionNone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filterPositionOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filterPositionErbium)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filterPositionShutter)).BeginInit();
			this.SuspendLayout();
			// 
			// filterPositionLabel
			// 
			this.filterPositionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.filterPositionLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.filterPositionLabel.ConsoleFontStyle = FontStyleType.BoldUnderline;
			this.filterPositionLabel.DecimalPlaces = -1;
			this.filterPositionLabel.Exclusive = false;
			resources.ApplyResources(this.filterPositionLabel, "filterPositionLabel");
			this.filterPositionLabel.ForeColor = System.Drawing.Color.Navy;
			this.filterPositionLabel.Name = "filterPositionLabel";
			this.filterPositionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Integer;
			this.filterPositionLabel.Offline = false;
			this.filterPositionLabel.WordWrap = false;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			// 
			// toolBar1
			// 
			this.toolBar1.AutoValidate = AutoValidate.Disable;
			this.toolBar1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			resources.ApplyResources(this.toolBar1, "toolBar1");
			this.toolBar1.CausesValidation = false;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.Click += new System.EventHandler(this.toolBar1_Click);
			// 
			// okButton
			// 
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(222)));
			this.okButton.Name = "okButton";
			this.okButton.TabStop = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.CausesValidation = false;
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(222)));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabStop = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// filterPositionNone
			// 
			resources.ApplyResources(this.filterPositionNone, "filterPositionNone");
			this.filterPositionNone.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.filterPositionNone.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.filterPositionNone.ConsoleFontStyle = FontStyleType.Italic;
			this.filterPositionNone.Exclusive = false;
			this.filterPositionNone.ForeColor = System.Drawing.Color.Navy;
			this.filterPositionNone.HasError = false;
			this.filterPositionNone.Name = "filterPositionNone";
			this.filterPositionNone.Offline = false;
			this.filterPositionNone.TabStop = true;
			this.filterPositionNone.ToolTip = "";
			this.filterPositionNone.UseVisualStyleBackColor = false;
			// 
			// filterPositionOrder
			// 
			resources.ApplyResources(this.filterPositionOrder, "filterPositionOrder");
			this.filterPositionOrder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.filterPositionOrder.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.filterPositionOrder.ConsoleFontStyle = FontStyleType.Italic;
			this.filterPositionOrder.Exclusive = false;
			this.filterPositionOrder.ForeColor = System.Drawing.Color.Navy;
			this.filterPositionOrder.HasError = false;
			this.filterPositionOrder.Name = "filterPositionOrder";
			this.filterPositionOrder.Offline = false;
			this.filterPositionOrder.TabStop = true;
			this.filterPositionOrder.ToolTip = "";
			this.filterPositionOrder.UseVisualStyleBackColor = false;
			// 
			// filterPositionErbium
			// 
			resources.ApplyResources(this.filterPositionErbium, "filterPositionErbium");
			this.filterPositionErbium.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.filterPositionErbium.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.filterPositionErbium.ConsoleFontStyle = FontStyleType.Italic;
			this.filterPositionErbium.Exclusive = false;
			this.filterPositionErbium.ForeColor = System.Drawing.Color.Navy;
			this.filterPositionErbium.HasError = false;
			this.filterPositionErbium.Name = "filterPositionErbium";
			this.filterPositionErbium.Offline = false;
			this.filterPositionErbium.TabStop = true;
			this.filterPositionErbium.ToolTip = "";
			this.filterPositionErbium.UseVisualStyleBackColor = false;
			// 
			// filterPositionShutter
			// 
			resources.ApplyResources(this.filterPositionShutter, "filterPositionShutter");
			this.filterPositionShutter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.filterPositionShutter.ConsoleBackStyle = BackgroundStyleType.Transparent;
			this.filterPositionShutter.ConsoleFontStyle = FontStyleType.Italic;
			this.filterPositionShutter.Exclusive = false;
			this.filterPositionShutter.ForeColor = System.Drawing.Color.Navy;
			this.filterPositionShutter.HasError = false;
			this.filterPositionShutter.Name = "filterPositionShutter";
			this.filterPositionShutter.Offline = false;
			this.filterPositionShutter.TabStop = true;
			this.filterPositionShutter.ToolTip = "";
			this.filterPositionShutter.UseVisualStyleBackColor = false;
			// 
			// FLRFilterPositionForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.filterPositionShutter,
																		  this.filterPositionErbium,
																		  this.filterPositionOrder,
																		  this.filterPositionNone,
																		  this.cancelButton,
																		  this.okButton,
																		  this.toolBar1,
																		  this.filterPositionLabel
																	  });
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FLRFilterPositionForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Deactivate += new System.EventHandler(this.FLRFilterPositionForm_Deactivate);
			this.Activated += new System.EventHandler(this.FLRFilterPositionForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.filterPositionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filterPositionNone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filterPositionOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filterPositionErbium)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filterPositionShutter)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Windows Forms Designer generated code
		
		/// <summary>
		/// Handles toolbar buttons.
		/// </summary>
		private void toolBar1_Click(object sender, System.EventArgs e)
		{
			ParameterToolbar toolBar = sender as ParameterToolbar;
			if (toolBar != null)
			{
				// A null Tag, or one matching no case, does nothing.
				switch((string)toolBar.Tag)
				{
					// Focus moves to OK before its handler is called directly, so the toolbar path
					// behaves like a button click.
					case "ok":      okButton.Focus(); okButton_Click(sender, e); break;
					case "cancel":  cancelButton_Click(sender, e); break;
					case "help":    F1HelpFilter.ShowContextHelp(); break; 
				}
			}
		}


		/// <summary>
		/// Handles the OK button event.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// The checks run in order and each match overwrites the last, so with several checked
			// the later one wins. With none checked, filterPosition keeps the value from the
			// setter.
			if (filterPositionNone.Checked)
			{
				filterPosition = FLRFilterPosition.NONE;
			}
			
			if (filterPositionOrder.Checked)
			{
				filterPosition = FLRFilterPosition.ORDER_SORTING;
			}
			
			if (filterPositionErbium.Checked)
			{
				filterPosition = FLRFilterPosition.ERBIUM_RETROFILTRATION;
			}
			
			if (filterPositionShutter.Checked)
			{
				filterPosition = FLRFilterPosition.SHUTTER;
			}

			// This is set here because the toolbar path calls the handler directly, bypassing the
			// button's own DialogResult.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}


		/// <summary>
		/// Handles the Cancel button event.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}


		/// <summary>
		/// The current help file and keyword are saved into the fields before this form's help
		/// topic is installed.
		/// </summary>
		private void FLRFilterPositionForm_Activated(object sender, System.EventArgs e)
		{
			// Set current context help key.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);		// save current context ID.
			F1HelpFilter.SetHelpID(this, "acqflr.chm::", "Preparing_the_FLR_Detector/setting_gain.htm");
		}


		/// <summary>
		/// This resets the help key to the default, not to the values saved on activation.
		/// </summary>
		private void FLRFilterPositionForm_Deactivate(object sender, System.EventArgs e)
		{
			// Restore context help key.
			F1HelpFilter.SetDefaultHelpID();
		}

	}
}
