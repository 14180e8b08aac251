// Stand-in for the phone's native popups: each call prints what the phone would show. The phone
// calls a popup's onPopUpCallBack when it is closed; here the host does.
using System;

namespace WP8PopUps
{
	public static class PopUp
	{
		public static void ShowPreLoader (int size)
		{
			Console.WriteLine("  popup: preloader shown (" + size + ")");
		}

		public static void HidePreLoader ()
		{
			Console.WriteLine("  popup: preloader hidden");
		}

		public static void ShowMessage (string title, string message)
		{
			Console.WriteLine("  popup: [" + title + "] " + message);
		}
	}
}
