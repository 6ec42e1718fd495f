/**************************************************
 * this file simply holds a static enumeration of *
 * the different color variations available for   *
 * gameplay                                       *
 * ************************************************/

public enum style
{
	/// <summary>
	/// Explicit values fix each style's integer, so reordering members keeps stored numbers.
	/// </summary>
	blue = 0,
	red = 1,
	green = 2,
	purple = 3,
	yellow = 4,
	circle = 5,
	helix = 6,
	line = 7,
	quarter = 8
	
};
