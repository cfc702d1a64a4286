/*
 * Holds the service host, endpoint paths and JSON field names shared by the promotion requests,
 * plus helpers that build a full address and judge a WWW response and its parsed JSON.
 */
using Boomlagoon.JSON;
using UnityEngine;

public class PercentHttp
{
	public static string HOST = "https://www.percent-api.example";

	public static float RETRY_INTERVAL = 0.5f;
	public static int MAX_RETRY = 20;

	public static string POST_REQ_GET_MARKETING_DATA		= "/get_marketing_data";   //GET DATA
	public static string POST_REQ_CLICK						= "/post_cross_click";  //SEND CLICK

	public static string REQ_PARAM_GAME_ID					= "id";
	public static string REQ_PARAM_OS						= "os";
	public static string REQ_PARAM_COUNTRY					= "country";

	public static string REQ_PARAM_CLICK_GAME_ID				= "to_id";

	public static string RES_PARAM_RESULT						= "success";
	public static string RES_PARAM_HEAD_TITLE_IMG_URL			= "headTitle";
	public static string RES_PARAM_SUB_TITLE_IMG_URL			= "subTitle";
	public static string RES_PARAM_DATA_LIST					= "marketDataList";
	public static string RES_PARAM_GAME_ID						= "game_id";
	public static string RES_PARAM_STORE_URL					= "store_url";
	public static string RES_PARAM_IMG_URL						= "image_url";
	public static string RES_PARAM_ICON_URL					= "icon_url";

	//? Data IDX
	public static int DATA_MAIN			= 0;

	public static int DATA_SUB_FIRST	= 1;
	public static int DATA_SUB_SECOND	= 2;
	public static int DATA_SUB_THIRD	= 3;
	public static int DATA_SUB_FOURTH	= 4;


	/// <summary>
	/// Plain concatenation, e.g. resolve(POST_REQ_CLICK) gives HOST followed by
	/// "/post_cross_click", so the path must start with the slash.
	/// </summary>
	public static string resolve(string url)
	{
		return HOST + url;
	}

	/// <summary>
	/// Any non-null WWW error counts as a failure; a null error means the request completed.
	/// </summary>
	public static bool isRequestError(WWW www)
	{
		if(www.error == null)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// True only when the "success" field reads true.
	/// </summary>
	public static bool isRequestSuccess(JSONObject json)
	{
		if(json.GetBoolean(RES_PARAM_RESULT))
		{
			return true;
		}

		return false;
	}
}
