using System;

namespace TELTANOR.OutlookClickToDial.BusinessLogic
{
	/// <summary>
	/// The phone or the call server could not be reached, refused the request, or answered an error.
	/// </summary>
	[Serializable]
	public class PhoneCommunicationException : Exception
	{
		public PhoneCommunicationException(string message, Exception innerException = null)
			: base(message, innerException)
		{
		}
	}
}
