using System.Drawing;

namespace DalvoZo.Properties
{
	/// <summary>
	/// The images the designer reads. The art is missing: each is a blank (transparent) 16x16 placeholder.
	/// </summary>
	internal static class Resources
	{
		static Bitmap Blank { get { return new Bitmap(16, 16); } }

		internal static Bitmap APC_small_icon { get { return Blank; } }
		internal static Bitmap add_user { get { return Blank; } }
		internal static Bitmap aps1 { get { return Blank; } }
		internal static Bitmap cards { get { return Blank; } }
		internal static Bitmap cards_small { get { return Blank; } }
		internal static Bitmap chips_icon { get { return Blank; } }
		internal static Bitmap close_icon { get { return Blank; } }
		internal static Bitmap dine_save_dollar_icon_green { get { return Blank; } }
		internal static Bitmap dine_save_dollar_icon_red { get { return Blank; } }
		internal static Bitmap edit_player { get { return Blank; } }
		internal static Bitmap edit_profile1 { get { return Blank; } }
		internal static Bitmap exit { get { return Blank; } }
		internal static Bitmap export_icon_copy { get { return Blank; } }
		internal static Bitmap help_enabled { get { return Blank; } }
		internal static Bitmap icon_goto1 { get { return Blank; } }
		internal static Bitmap icon_red_arrow { get { return Blank; } }
		internal static Bitmap icon_refresh1 { get { return Blank; } }
		internal static Bitmap lobby2 { get { return Blank; } }
		internal static Bitmap lobby_small { get { return Blank; } }
		internal static Bitmap max_icon { get { return Blank; } }
		internal static Bitmap min_icon { get { return Blank; } }
		internal static Bitmap pc { get { return Blank; } }
		internal static Bitmap player_small { get { return Blank; } }
		internal static Bitmap pokerPlayer_Small1 { get { return Blank; } }
		internal static Bitmap test_on { get { return Blank; } }
	}
}
