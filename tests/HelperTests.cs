/*
 * Checks that Ferr_JSON reads each value type and writes the same text back, that bad text sets
 * failed and error and a good parse clears them, that MakeShallow writes public fields in order,
 * and Ferr_Color's hex conversions.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HelperTests {

	class Settings {
		public float speed = 1.5f;
		public int level = 3;
		public string name = "farm";
		public bool sound = false;
		public string note = null;
	}

	[Fact]
	public void JsonParseReadsEachTypeAndWritesItBack() {
		string text = "{\"name\":\"farm\",\"speed\":2.5,\"on\":true,\"list\":[1,\"a\"],\"inner\":{\"x\":3}}";
		// The leading space checks that Parse trims its input.
		Ferr_JSONValue json = Ferr_JSON.Parse(" " + text);
		Assert.False(Ferr_JSON.failed);
		Assert.Equal("farm", json["name"]);
		Assert.Equal(2.5f, json["speed"]);
		Assert.Equal(true, json["on"]);
		Assert.Equal("[1,\"a\"]", json["list"].ToString());
		Assert.Equal(3f, ((Ferr_JSONValue)json["inner"])["x"]);
		// The exact round trip means members keep their order and 2.5 writes back as 2.5.
		Assert.Equal(text, json.ToString());
	}

	[Fact]
	public void JsonTextThatCantBeReadSetsFailedAndError() {
		foreach (string bad in new[] { "{\"a\":}", "{\"a\" 1}", "[1,two]", "\"open" }) {
			Ferr_JSON.Parse(bad);
			Assert.True(Ferr_JSON.failed, bad);
			Assert.NotNull(Ferr_JSON.error);
		}
		// A good parse after the failures clears both.
		Ferr_JSON.Parse("[]");
		Assert.False(Ferr_JSON.failed);
		Assert.Null(Ferr_JSON.error);
	}

	[Fact]
	public void JsonMakeShallowWritesPublicFields() {
		Assert.Equal("{\"speed\":1.5,\"level\":3,\"name\":\"farm\",\"sound\":false,\"note\":null}", Ferr_JSON.MakeShallow(new Settings()).ToString());
	}

	[Fact]
	public void ColourFromHexAndBack() {
		Assert.Equal(new Color(1, 0, 0, 1), Ferr_Color.FromHex("FF0000FF"));
		// Lowercase hex is read too; each pair is a byte over 255, alpha last.
		Assert.Equal(new Color(0, 10 / 255f, 171 / 255f, 128 / 255f), Ferr_Color.FromHex("000aAB80"));
		Assert.Equal("000000FF", Ferr_Color.ToHex(new Color(0, 0, 0, 1)));
		Assert.Equal("0A7FFF00", Ferr_Color.ToHex(Ferr_Color.FromHex("0A7FFF00")));
	}

	[Fact]
	public void ColourOfWrongLengthIsRed() {
		Assert.Equal(Color.red, Ferr_Color.FromHex("000000"));
	}
}
