/// <summary>
/// Text ids (StringData) of the settings screen and the common buttons.
/// </summary>
public class KEY
{
	/// <summary>
	/// Text ids of the shared button labels; DialogController labels its confirm and cancel buttons
	/// with the first two.
	/// </summary>
	public const int BASE_CONFIRM = 3;
	public const int BASE_CANCEL = 4;
	public const int BASE_SWITCH_ON = 264;
	public const int BASE_SWITCH_OFF = 265;

	/// <summary>
	/// Text ids of the settings screen. The values are not grouped by meaning: the pay-way choices
	/// sit apart from SETUP_PAYWAY.
	/// </summary>
	public const int SETUP_TITLE = 255;
	public const int SETUP_PAYWAY_USD = 256;
	public const int SETUP_MUSIC = 258;
	public const int SETUP_SOUND = 259;
	public const int SETUP_SIGHT = 260;
	public const int SETUP_CONTROL = 261;
	public const int SETUP_PAYWAY = 262;
	public const int SETUP_GYRO = 266;
	public const int SETUP_TOUCH = 267;
	public const int SETUP_FIRST = 268;
	public const int SETUP_TRD = 269;
	public const int SETUP_PAYWAY_WECHAT = 270;
	public const int SETUP_PAYWAY_ALIPAY = 271;
	public const int SETUP_PAYWAY_CIMB = 272;
	public const int SETUP_PAYWAY_DBS = 273;
}
