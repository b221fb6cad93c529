/*
 * Converts between Unity Colors and 8-digit RRGGBBAA hex strings.
 */
using UnityEngine;
public static class Ferr_Color {
	public static Color FromHex(string aHex) {
		// Any other length gives red instead of throwing; "FF000080" gives red with alpha 128/255.
		if(aHex.Length != 8) {
			return Color.red;
		}
		
		return new Color(
  		System.Convert.ToInt32(string.Empty + aHex[0] + aHex[1], 16) / 255f,
  		System.Convert.ToInt32(string.Empty + aHex[2] + aHex[3], 16) / 255f,
  		System.Convert.ToInt32(string.Empty + aHex[4] + aHex[5], 16) / 255f,
  		System.Convert.ToInt32(string.Empty + aHex[6] + aHex[7], 16) / 255f);
	}
	
	public static string ToHex(Color aColor) {
		// Channels are truncated, so 0.5 becomes 127, written "7F".
		return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}",
  		(int)(aColor.r * 255), 
  		(int)(aColor.g * 255), 
  		(int)(aColor.b * 255), 
  		(int)(aColor.a * 255) );
	}
}
