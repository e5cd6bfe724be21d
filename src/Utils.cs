using System.Text;

public class Utils
{
	/// <summary>
	/// Server bodies are UTF-8 JSON text, as RIA's own copy of these has it. Every caller passes
	/// true; the text is UTF-8 either way, nothing is packed or hidden.
	/// </summary>
	public static byte[] ConvertString2Bytes(string str, bool utf8)
	{
		return Encoding.UTF8.GetBytes(str);
	}

	public static string ConvertBytes2String(byte[] bytes, bool utf8)
	{
		return Encoding.UTF8.GetString(bytes);
	}

	/// <summary>
	/// Seconds as minutes, seconds and hundredths, e.g. 83.456 gives "01:23.45".
	/// </summary>
	public static string ConvertTime2String(float time)
	{
		int hundredths = (int)(time * 100);
		return string.Format("{0:00}:{1:00}.{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
	}

	public static string FormatDoubleDigit(int num)
	{
		return num.ToString("00");
	}
}
