/*
 * Blends two colors at fraction t by converting both to HSBColor and interpolating there.
 */
using UnityEngine;

public class Colorx {
	public static Color Slerp(Color a,Color b,float t){
		HSBColor A = HSBColor.FromColor(a);
		HSBColor B = HSBColor.FromColor(b);
		return HSBColor.Lerp(A,B,t).ToColor();
	}
}
