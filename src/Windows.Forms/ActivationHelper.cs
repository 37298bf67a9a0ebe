using System;
using System.Threading;
using System.Windows.Forms;
using TELTANOR.Components.Activation.Windows.Forms;

namespace TELTANOR.OutlookClickToDial.Windows.Forms
{
	public static class ActivationHelper
	{
		private static readonly Lazy<ActivationWizard> activationWizard =
			new Lazy<ActivationWizard>(() => new ActivationWizard());

		/// <summary>
		/// One per process, made on first use.
		/// </summary>
		public static ActivationWizard ActivationWizard
		{
			get { return activationWizard.Value; }
		}

		/// <summary>
		/// True when the product is activated or trial days remain, else false.
		/// </summary>
		public static bool? EnsureActivated()
		{
			ActivationProduct product = ActivationWizard.ActivationService.ActivationProduct;
			return product.IsActivated || product.DaysRemaining > 0;
		}

		public static void ShowLicenseError()
		{
			MessageBox.Show(string.Format("{0} is not activated, or its trial has ended.", Application.ProductName),
				Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Validates the licence off the UI thread, so start-up is not held up.
		/// </summary>
		public static void InitializeBackgroundValidation()
		{
			ThreadPool.QueueUserWorkItem(state => ActivationWizard.ActivationService.ValidateLicense());
		}
	}
}
