/*
 * A small JSON reader built on string splitting: Parse hands text to Ferr_JSONValue.FromString and
 * catches any exception into the static failed and error fields, which each call resets first.
 * Ferr_JSONObject parses one name:value pair, and _Split is the shared tokenizer that respects
 * quotes and bracket depth. MakeShallow builds a value from an object's public fields.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Collections.Generic;

public class Ferr_JSONObject {
	
	/* Our base type. We can do strings, numbers, other JSONObjects, null and an array of other types */
	
	public string name;
	public Ferr_JSONValue val;
	
	/* Constructors */
	
	public Ferr_JSONObject(string aText) { FromString(aText); }
	
	public Ferr_JSONObject(string aName, Ferr_JSONValue aVal) {
		name = aName;
		val = aVal;
	}
	
	public void FromString(string aText) {
		aText = aText.Trim();
		// Colons inside nested braces or quotes stay in the value, and anything other than exactly
		// one top-level colon throws.
		string[] split = Ferr_JSON._Split(aText, ':', true);
		
		if(split.Length != 2) {
			throw new Exception("Bad JSON Object: " + aText);
		}
		
		name = split[0].Trim().Replace("\"",string.Empty);
		val = new Ferr_JSONValue();
		val.FromString(split[1]);
	}
	
	/* Method To String */
	public override string ToString() { return "\"" + name + "\":" + (val == null ? "null" : val.ToString() ); }
	
}


public static class Ferr_JSON {
	public static bool failed = false;
	
	/* JSON Parser */
	public static Ferr_JSONValue Parse(string aText) {
		Ferr_JSONValue val = null;		
		failed = false;
		error = null;
		
		try {
			val = new Ferr_JSONValue();
			val.FromString(aText);
		} catch(Exception e) {
			error = e;
			failed = true;
		}
		
		// On failure this is the partly filled value, not null, so callers must check failed.
		return val;
	}
	
	/* Make a JSON Object from the public fields of any object */
	public static Ferr_JSONValue MakeShallow(object obj) {
		Type t = obj.GetType();
		FieldInfo[] fields = t.GetFields(BindingFlags.Public | BindingFlags.Instance);
		Ferr_JSONValue jv = new Ferr_JSONValue();
		
		for(int i=0; i < fields.Length; i++) {
			object o = fields[i].GetValue(obj);
			
			// All four numeric types are stored as float via Convert.ToSingle.
			if(o is float || o is int || o is double || o is long) {
				jv[fields[i].Name] = Convert.ToSingle(o);
			} else if (o is string) {
				jv[fields[i].Name] = (string)o;
			} else if (o is bool) {
				jv[fields[i].Name] = (bool)o;
			} else {
				// Other types become their ToString text, and null stays null.
				jv[fields[i].Name] = o == null ? null : o.ToString();
			}
		}
		
		return jv;
	}
	
	//split the main string bit up into components
	public static string[] _Split(string aText, char aDelimeter, bool aOuterOnly = false) {
		List<string> results = new List<string>();
		
		string text = string.Empty;
		bool isString = false;
		int curly = 0;
		
		
		for(int i=0; i < aText.Length; i++) {
			// Every double quote toggles string state, and delimiters are ignored while it is set.
			if( aText[i] == '\"' ) {
				isString = !isString;
			}
			
			//keep track of curlies [[1,2],[3,4]] and strings
			if(    aText[i] == '{' || aText[i] == '[' ) {
				curly++;
			}
			
			if(    aText[i] == '}' || aText[i] == ']') {
				curly--;
			}
			
			//check for delimeter
			if(aOuterOnly && curly > 0) {
				// With aOuterOnly, a depth above zero keeps the character in the current piece;
				// "[1,2],3" split on ',' gives "[1,2]" and "3", because the closing bracket drops
				// depth to 0 before its own check.
				;
			} else if( !isString && aText[i] == aDelimeter ) {
				results.Add(text);
				text = string.Empty;
				continue;
			}
			text+=aText[i];
		}
		
		// A trailing empty piece is dropped: "a," gives one piece and empty input gives none,
		// while "a,,b" keeps the middle empty string.
		if(text != string.Empty) {
			results.Add(text);
		}
		
		return results.ToArray();
	}
	
	public static Exception error = null;
}
