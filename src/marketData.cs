/*
 * Holds one game's id with its store, image and icon URLs as a value-type record.
 */
using UnityEngine;

public struct MarketData
{
	public int gameId;
	public string storeUrl;
	public string imageUrl;
	public string iconUrl;
}
