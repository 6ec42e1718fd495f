/*
 * Builds a per-app player id saved in PlayerPrefs, and hashes joined strings to lowercase hex MD5;
 * the id and its key both use Lumos.appId.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

using UnityEngine;

public static class LumosUtil {
	
	public static string playerIdPrefsKey {
		get {
			return "lumos_"+Lumos.appId+"_player_id";
		}
	}
	
	public static void CreateNewPlayer () {	
		string guid = System.Guid.NewGuid().ToString();
		// Substring(8) drops the GUID's first eight hex digits, keeping the leading dash, and the
		// app id takes their place.
		string playerId = Lumos.appId+guid.Substring(8);
		PlayerPrefs.SetString(playerIdPrefsKey, playerId);		
	}
	
	public static string MD5Hash(params string[] strings) {
		string source = string.Empty;
		foreach (string s in strings) {
			source+=s;	
		}
		// ASCII encoding turns non-ASCII characters into '?'.
		byte[] tmpSource = ASCIIEncoding.ASCII.GetBytes(source);
		MD5CryptoServiceProvider Md5 = new MD5CryptoServiceProvider();
		byte[] tmpHash = Md5.ComputeHash(tmpSource);
		
		StringBuilder sOutput = new StringBuilder();
		foreach (byte b in tmpHash) {
			// Each byte gives two hex digits, so 16 bytes yield 32 characters.
			sOutput.Append(b.ToString("x2").ToLower());
		}
		return sOutput.ToString();
	}
}
