// Replacement of ZXing.Net.Mobile.Forms' scanner page (not served): a page that stands for the
// camera view; the phone plays the camera reading a code with RaiseScanResult.
using Xamarin.Forms;

namespace ZXing
{
	public class Result
	{
		public Result(string text) { Text = text; }

		public string Text { get; }
	}
}

namespace ZXing.Net.Mobile.Forms
{
	public delegate void ScanResultDelegate(Result result);

	public class ZXingScannerPage : ContentPage
	{
		public event ScanResultDelegate OnScanResult;

		/// <summary>The camera has read a code. Like the real scanner, the phone calls this off the UI thread.</summary>
		public void RaiseScanResult(Result result) => OnScanResult?.Invoke(result);
	}
}
