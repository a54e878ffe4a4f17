/*
 * Shows the detector's lamp hours against a threshold and lets the user change that threshold
 * through a dialog. UpdateControl reads both values from the IRemoteFLR given through RemoteFLR,
 * so that property must be set before UpdateControl runs or the counter is clicked. Clicking the
 * counter opens a bounded dialog, and an accepted value is sent back to the detector.
 */
using System;
using System.Globalization;

using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;
using Talrelor.DALLENOR.CommonForms;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Shows the lamp hours of the FLR detector and lets the user set the lamp hours threshold.
	/// </summary>
	public class FLRLampCounterControl : PMIUserControl
	{
		private IRemoteFLR iRemoteFLR;

		public FLRLampCounterControl()
		{
			InitializeComponent();
			caption.Text = Resources.GetString("LampCounter_Caption");
			counter.Units = Resources.GetString("LampCounter_Units");

			//
			// Wire-up extended events
			//
			counter.Click += new EventHandler(lampCounter_Click);
		}

		public override void UpdateControl ()
		{
			// If the remote values are strings, invariant culture keeps the decimal separator
			// fixed whatever the user's locale.
			counter.Value = Convert.ToDouble(iRemoteFLR.LampHours, NumberFormatInfo.InvariantInfo);
			counter.Threshold = Convert.ToDouble(iRemoteFLR.LampHoursThreshold, NumberFormatInfo.InvariantInfo);
		}

        #region Extended events

        /// <summary>
		/// lampCounter Click event
		/// </summary>
		private void lampCounter_Click(object sender, EventArgs e)
		{
			// Any exception from the dialog or the remote call is logged instead of leaving the
			// click handler.
			try
			{
				SetMaintenanceLevelForm form = new SetMaintenanceLevelForm(
                        Resources.GetString("LampCounter_Prompt"),
                        counter,
                        "acqflr.chm::", "Preparing_the_FLR_Detector/configuring_the_lamp_life_maintenance_threshold.htm");

                form.Title = Resources.GetString("LampCounter_Caption");
				// The dialog bounds the new threshold to 0 through 50000 hours.
				form.Minimum = 0;
				form.Maximum = 50000;

				// On OK the setting is cast to int, so any fractional part is dropped
				// toward zero; 1234.9 hours is sent as 1234.
				if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    iRemoteFLR.SetLampHoursThreshold((int)form.Setting);
				form.Dispose();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
        #endregion

		#region Properties

		public IRemoteFLR RemoteFLR
		{
			set {iRemoteFLR = value; }
		}
		#endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLRLampCounterControl));
            ((System.ComponentModel.ISupportInitialize)(this.caption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.counter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // caption
            // 
            resources.ApplyResources(this.caption, "caption");
            this.caption.ForeColor = System.Drawing.Color.SlateGray;
            // 
            // counter
            // 
            resources.ApplyResources(this.counter, "counter");
            this.counter.ForeColor = System.Drawing.Color.Navy;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "FLRLampCounterControl";
            ((System.ComponentModel.ISupportInitialize)(this.caption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.counter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
