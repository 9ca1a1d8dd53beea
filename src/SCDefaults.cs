namespace StarChef
{
	/// <summary>
	/// Fixed values of the game's layout.
	/// </summary>
	public partial class SCDefaults
	{
		// The dimmed text of a button that cannot be pressed, as 0xRRGGBB.
		public const uint SC_UI_LIGHT_WHITE_TEXT_FONT_COLOR = 0xD8D8D8;

		// The terrain tile where the video-ad TV stands.
		public static readonly Neuron.CPoint SC_VIDEO_AD_OBJECT_POSITION = new Neuron.CPoint(12.0f, 4.0f);

		// The stove every restaurant starts with: its entity, object id and tile.
		public const uint SC_STARTER_STATION_ENTITY_ID = 3001;
		public const uint SC_STARTER_STATION_OBJECT_ID = 1;
		public static readonly Neuron.CPoint SC_STARTER_STATION_POSITION = new Neuron.CPoint(8.0f, 6.0f);

		// The music of the restaurant.
		public const string kDefaultMusic = "main_theme";
		// The maker's page of its other games.
		public const string SC_MORE_GAMES = "https://www.games-studio.example/games";

		// A colour that shows nothing, and the size of the "new" label over a shop item.
		public static readonly Neuron.CColor SC_CLEAR_COLOR = new Neuron.CColor(0f, 0f, 0f, 0f);
		public static readonly Neuron.CSize SC_NEW_ICON_SIZE = Neuron.CGeometry.CSizeMake(60f, 30f);

		// Text colour (RGB).
		public const uint SC_UI_BROWN_TEXT_FONT_COLOR = 0x5A3A1A;

		// The chef's challenge: count texts (RGB) and the calendar's active date block.
		public const uint SC_UI_RED_TEXT_FONT_COLOR = 0xE02020;
		public const uint SC_UI_WHITE_TEXT_FONT_COLOR = 0xFFFFFF;
		public const uint SC_DAILY_CALENDAR_NORMAL_ACTIVE_TXT = 0x5A3A1A;
		public static readonly Neuron.CColor SC_DAILY_CALENDAR_NORMAL_ACTIVE = new Neuron.CColor(1f, 0.85f, 0.4f, 1f);
		public static readonly Neuron.CColor SC_DAILY_CALENDAR_DATEBLOCK_OULINE = new Neuron.CColor(0.6f, 0.4f, 0.2f, 1f);
		public const uint SC_UI_DESCRIPTION_01_FONT_COLOR = 0x6B4A2A;
		public static readonly Neuron.CColor SC_WHITE_COLOR = new Neuron.CColor(1f, 1f, 1f, 1f);
		public const uint SC_WINE_COUNTER_ENTITY_ID = 11001;
		public const uint SC_CALL_BOOTH_ENTITY_ID = 10095;
		// The kitchen storages every restaurant has: the pantry, the refrigerator and the wooden cabinet.
		public const uint SC_PANTRY_ENTITY_ID = 5001;
		public const uint SC_REFRIGERATOR_ENTITY_ID = 5002;
		public const uint SC_WOODEN_CABINET_ENTITY_ID = 5003;
	}
}
