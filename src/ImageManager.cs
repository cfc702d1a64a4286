/*
 * Caches downloaded promotion images as PNG files in a cache folder under
 * Application.persistentDataPath and records in PlayerPrefs which server URL and which file name
 * belong to each image slot. saveTexture writes the file and then both prefs entries, and drops
 * the slot's previous file; isCacheExist
 * compares a fresh server URL with the stored one and checks that the file is still on disk;
 * loadTextureFromCache and loadPNG turn a stored name back into a Texture2D. Every stored name
 * goes through resolvePath, so prefs hold only the bare name.
 */
using UnityEngine;
using System;

public class ImageManager
{
	/// <summary>
	/// Base PlayerPrefs keys; the per-game ones get the game id appended, e.g. PREF_GAME_IMG_URL +
	/// 7 gives "percentGameImgUrl7".
	/// </summary>
	public const string PREF_MAIN_TITLE_URL			= "percentMainTitleImgUrl";
	public const string PREF_MAIN_TITLE_FILE_NAME		= "percentMainTitleImgFileName";
	public const string PREF_SUB_TITLE_URL			= "percentSubTitleImgUrl";
	public const string PREF_SUB_TITLE_FILE_NAME		= "percentSubTitleImgFileName";
	public const string PREF_GAME_IMG_URL				= "percentGameImgUrl";
	public const string PREF_GAME_ICON_IMG_URL			= "percentGameIconImgUrl";
	public const string PREF_GAME_IMG_FILE_NAME		= "percentGameImgFileName";
	public const string PREF_GAME_ICON_IMG_FILE_NAME	= "percentGameIconImgFileName";

	/// <summary>
	/// Default for PlayerPrefs lookups, so a key that was never set reads back as "empty".
	/// </summary>
	private const string STR_EMPTY	= "empty";
	private const string SLASH		= "/";
	private const string EX_PNG		= ".png";

	
	/// <summary>
	/// The field initializer runs before the constructor body, so the folder exists before any
	/// method here touches it.
	/// </summary>
	private string cachePath = Application.persistentDataPath + "/cache";

	public ImageManager()
	{
		if(!System.IO.Directory.Exists(cachePath))
		{
			System.IO.Directory.CreateDirectory(cachePath);
		}
	}

	/**
	 * Check url is changed or local cache file is exist.
	 * @param prefUrlName	: EX) PREF_GAME_IMG_URL + gamdId
	 * @param prefFileName	: EX) PREF_GAME_IMG_FILE_NAME + gamdId
	 * @param url			: Server reponse image url string.
	 * */
	public bool isCacheExist(string prefUrlName, string prefFileName, string url)
	{
		string serverUrl	= PlayerPrefs.GetString(prefUrlName, STR_EMPTY);
		string fileName		= resolvePath(PlayerPrefs.GetString(prefFileName, STR_EMPTY));

		//? have caching Data.
		if(serverUrl.Equals(url) && isFileExist(fileName))
		{
			return true;
		}
		return false;
	}

	public bool isCacheExist(int gamdId, string url)
	{
		// True when either the large image slot or the icon slot of that game already holds this
		// URL with its file present.
		if(isCacheExist(PREF_GAME_IMG_URL+gamdId, PREF_GAME_IMG_FILE_NAME+gamdId, url) ||
			isCacheExist(PREF_GAME_ICON_IMG_URL+gamdId, PREF_GAME_ICON_IMG_FILE_NAME+gamdId, url))
		{
			return true;
		}
		return false;
	}


	private bool isFileExist(string path)
	{
		System.IO.FileInfo file = new System.IO.FileInfo(path);
		
		if(file.Exists)
		{
			return true;
		}
		return false;
	}

	public void saveTexture(string prefUrlName, string prefFileName, Texture2D texture, string url)
	{
		byte[] bytes			= texture.EncodeToPNG();
		// Names the file after the current local time in file-time ticks, so the path becomes
		// cache/<ticks>.png.
		string cacheFileName	= System.DateTime.Now.ToFileTime().ToString();
		string oldFileName		= PlayerPrefs.GetString(prefFileName, STR_EMPTY);

		// Written before prefs are updated, so if the write throws, the old URL and file name stay
		// in place.
		System.IO.File.WriteAllBytes(resolvePath(cacheFileName), bytes);

		try
		{
			PlayerPrefs.SetString(prefUrlName, url);
			PlayerPrefs.SetString(prefFileName, cacheFileName);

			// The slot's previous file is no longer named by its pref, so it goes.
			if(!oldFileName.Equals(cacheFileName) && isFileExist(resolvePath(oldFileName)))
			{
				System.IO.File.Delete(resolvePath(oldFileName));
			}
		}
		catch
		{
			Logger.error("Save cache image fail.");
		}
	}

	/**
	 * Read Texts from Url PlayerPrefs and Load
	 * @param prefName
	 */
	public Texture2D loadTextureFromCache(string prefName)
	{
		// Does there is cached file url in local memory?

		string path = PlayerPrefs.GetString(prefName, STR_EMPTY);
		
		if(path.Equals(STR_EMPTY))
		{
			Logger.error("There is no cached file.");
			return null;
		}

		string fullPath = resolvePath(path);

		//Cached file list has file that have filelname. but not real file is existed.
		if(!isFileExist(fullPath))
		{
			Logger.error("Cached file is exist in list But There is no actual cached file.");
			return null;
		}

		Logger.info("Cached Hit!!");

		return loadPNG(fullPath);
	}

	public Texture2D loadPNG(string filePath)
	{
		Texture2D tex = null;
		
		if (isFileExist (filePath))
		{
			try
			{
				byte[] fileData = System.IO.File.ReadAllBytes(filePath);
				tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
				tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.
			}
			catch
			{
				Logger.error("Cached file load fail");
			}
		}
		
		// Null when the file is missing or reading it failed, so callers must check before use.
		return tex;
	}


	private string resolvePath(string fileName)
	{
		return cachePath + SLASH + fileName + EX_PNG;
	}
}
