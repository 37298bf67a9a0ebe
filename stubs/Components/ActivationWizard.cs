// Stand-in for the maker's licence components and their licence server, which can't be had.
// It always refuses: the product is never activated and has no trial days. Nothing changes that.
namespace TELTANOR.Components.Activation.Windows.Forms
{
	public class ActivationWizard
	{
		public ActivationService ActivationService { get; } = new ActivationService();
	}

	public class ActivationService
	{
		public ActivationProduct ActivationProduct { get; } = new ActivationProduct();

		/// <summary>
		/// Asks the licence server about the licence. There is none, so the state stays refused.
		/// </summary>
		public void ValidateLicense()
		{
		}
	}

	public class ActivationProduct
	{
		public bool IsActivated
		{
			get { return false; }
		}

		public int DaysRemaining
		{
			get { return 0; }
		}
	}
}
