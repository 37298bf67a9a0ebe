// Stand-in for the maker's About dialog, which can't be had. There is no update server: the
// update properties are kept and do nothing.
using System.Windows.Forms;

namespace TELTANOR.Components.Activation.Windows.Forms
{
	public class AboutDialog : Form
	{
		public AboutDialog(ActivationWizard activationWizard)
		{
			ActivationProduct product = activationWizard.ActivationService.ActivationProduct;
			string licence = product.IsActivated ? "Activated" :
				product.DaysRemaining > 0 ? string.Format("Trial: {0} days remaining", product.DaysRemaining) :
				"Not activated; the trial has ended";
			Label label = new Label
			{
				Text = string.Format("{0}\nVersion {1}\n\n{2}", Application.ProductName, Application.ProductVersion, licence),
				Dock = DockStyle.Fill,
				Padding = new Padding(8)
			};
			Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			Controls.Add(label);
			Controls.Add(okButton);
			AcceptButton = okButton;
			Text = "About " + Application.ProductName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new System.Drawing.Size(280, 140);
		}

		public string AutoUpdateProductName { get; set; }

		public bool ShowCheckForUpdate { get; set; }
	}
}
