using System;
using System.Windows.Forms;
using TELTANOR.OutlookClickToDial.BusinessLogic;

namespace TELTANOR.OutlookClickToDial.Windows.Forms
{
	/// <summary>
	/// Edits the saved settings. OK saves them, Cancel drops the edits.
	/// </summary>
	public partial class OptionsForm : Form
	{
		private readonly AppSettings settings = AppSettings.Load();

		public OptionsForm()
		{
			InitializeComponent();
			propertyGrid.SelectedObject = settings;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			settings.Save();
		}
	}
}
