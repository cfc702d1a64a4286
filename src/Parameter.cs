/*
 * Builds a request URL by appending key=value pairs to a prefix, joining the first with ? and
 * later ones with &; e.g. id=3 then os=ios gives prefix?id=3&os=ios.
 */
using UnityEngine;

public class Parameter
{
	private string url;
	private bool isFirstParameter = true;

	public Parameter(string prefix)
	{
		url = prefix;
	}

	public void addParamater(string key, string paramValue)
	{
		//? Qeury String
		if(isFirstParameter)
		{
			url += "?" + key + "=" + paramValue;
			isFirstParameter = false;
		}
		else
		{
			url += "&" + key + "=" + paramValue;
		}
	}

	public void addParamater(string key, int paramValue)
	{
		addParamater(key, paramValue.ToString());
	}

	public string getURL()
	{
		return url;
	}
}
