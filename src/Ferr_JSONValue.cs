using System;
using System.Collections.Generic;
using System.Globalization;

public class Ferr_JSONValue {
	
	/* One JSON value: a string, a float, a bool, a list of Ferr_JSONObject members or a list of values */
	
	public Ferr_JSONType type;
	public object data;
	
	/* Members of an object; get gives a string, float or bool back as it is, and an object or array as its Ferr_JSONValue */
	public object this[string aName] {
		get {
			Ferr_JSONValue val = _Member(aName).val;
			return val.type == Ferr_JSONType.Object || val.type == Ferr_JSONType.Array ? val : val.data;
		}
		set {
			// A null value is kept as a member without a value, which writes as null.
			Ferr_JSONValue val = value == null ? null : new Ferr_JSONValue {
				type = value is string ? Ferr_JSONType.String : value is bool ? Ferr_JSONType.Bool : Ferr_JSONType.Number,
				data = value
			};
			if(type != Ferr_JSONType.Object || data == null) {
				type = Ferr_JSONType.Object;
				data = new List<Ferr_JSONObject>();
			}
			Ferr_JSONObject member = _Member(aName);
			if(member == null) {
				((List<Ferr_JSONObject>)data).Add(new Ferr_JSONObject(aName, val));
			} else {
				member.val = val;
			}
		}
	}
	
	Ferr_JSONObject _Member(string aName) {
		return ((List<Ferr_JSONObject>)data).Find(m => m.name == aName);
	}
	
	public void FromString(string aText) {
		aText = aText.Trim();
		
		if(aText.StartsWith("{") && aText.EndsWith("}")) {
			List<Ferr_JSONObject> members = new List<Ferr_JSONObject>();
			foreach(string item in Ferr_JSON._Split(aText.Substring(1, aText.Length-2), ',', true)) {
				members.Add(new Ferr_JSONObject(item));
			}
			type = Ferr_JSONType.Object;
			data = members;
		} else if(aText.StartsWith("[") && aText.EndsWith("]")) {
			List<Ferr_JSONValue> items = new List<Ferr_JSONValue>();
			foreach(string item in Ferr_JSON._Split(aText.Substring(1, aText.Length-2), ',', true)) {
				Ferr_JSONValue val = new Ferr_JSONValue();
				val.FromString(item);
				items.Add(val);
			}
			type = Ferr_JSONType.Array;
			data = items;
		} else if(aText.Length >= 2 && aText.StartsWith("\"") && aText.EndsWith("\"")) {
			type = Ferr_JSONType.String;
			data = aText.Substring(1, aText.Length-2);
		} else if(aText == "true" || aText == "false") {
			type = Ferr_JSONType.Bool;
			data = aText == "true";
		} else {
			// Throws on anything that is not a number, so Ferr_JSON.Parse reports it.
			type = Ferr_JSONType.Number;
			data = float.Parse(aText, NumberStyles.Float, CultureInfo.InvariantCulture);
		}
	}
	
	/* Method To String */
	public override string ToString() {
		switch(type) {
			case Ferr_JSONType.String: return "\"" + data + "\"";
			case Ferr_JSONType.Number: return ((float)data).ToString(CultureInfo.InvariantCulture);
			case Ferr_JSONType.Bool:   return (bool)data ? "true" : "false";
			case Ferr_JSONType.Object: return "{" + string.Join(",", (List<Ferr_JSONObject>)data) + "}";
			default:                   return "[" + string.Join(",", (List<Ferr_JSONValue>)data) + "]";
		}
	}
}
