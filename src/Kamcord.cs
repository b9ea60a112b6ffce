/*
 * Declares orientation and video-category enums inside a partial Kamcord class.
 */
using UnityEngine;

public partial class Kamcord {
	public enum DeviceOrientation
	{
		LandscapeRight,
		Portrait
	}

	public enum YouTubeVideoCategory
	{
		Games
	}
}
