using UnityEngine;

/// <summary>
/// Where a replay lives on the device: Filepath is the plain replay, UploadPath its LZMA-packed copy
/// that is uploaded or downloaded.
/// </summary>
public static class Playback
{
	public static string Filepath
	{
		get { return Application.persistentDataPath + "/recode.b"; }
	}

	public static string UploadPath
	{
		get { return Application.persistentDataPath + "/recode.z7"; }
	}
}
