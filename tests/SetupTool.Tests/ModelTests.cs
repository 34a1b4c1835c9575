/*
 * Parses a fixed XML device description into a SetupContainer and checks the resulting parameter
 * trees, change events, the expression evaluator behind show conditions, and the FormatException
 * raised for malformed descriptions. Each test parses its own container from the same constant, so
 * a value changed in one test never reaches another.
 */
using System;
using System.Collections;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Xunit;

public class ModelTests
{
	/// <summary>
	/// There are two setups with ids 0 and 2, leaving id 1 empty. The show condition is
	/// XML-escaped; once parsed it reads [/Camera/Auto] == false &amp;&amp; [/Camera/Gain] &gt;= 5,
	/// which holds for the stored values false and 5.
	/// </summary>
	const string Xml = @"<Device>
  <Setup id='0' name='Setup 1'>
    <Parameter path='/Camera/Auto' class='Boolean' value='false' />
    <Parameter path='/Camera/Illumination' class='Enumeration' value='1' show='[/Camera/Auto] == false &amp;&amp; [/Camera/Gain] &gt;= 5'>
      <Item>Internal</Item><Item>External</Item><Item>Off</Item>
    </Parameter>
    <Parameter path='/Camera/Gain' class='Integer' value='5' min='0' max='20' step='2' unit='dB' />
    <Parameter path='/Decoder/Match string' class='Text' value='abc' length='8' width='4' />
    <Parameter path='/Info/DeviceID' class='Display' value='14' />
  </Setup>
  <Setup id='2' name='Setup 3'><Parameter path='/Camera/Auto' class='Boolean' value='true' /></Setup>
  <DeviceInfo><Parameter path='/Info/DeviceID' class='Display' value='14' /></DeviceInfo>
</Device>";

	[Fact]
	public void DescriptionLoadsIntoTrees()
	{
		SetupContainer c = SetupContainer.Parse(Xml);
		ParameterDictionary main = c.MainSetup.ContentDataObjects;
		Assert.False(((BooleanParameter)main["/Camera/Auto"]).Value);
		EnumerationParameter illumination = (EnumerationParameter)main["/Camera/Illumination"];
		// Value 1 counts the items from zero (Internal 0, External 1, Off 2), so the description
		// is External while ValueString keeps the raw 1.
		Assert.Equal("External", illumination.ValueDescription);
		Assert.Equal("1", illumination.ValueString);
		IntegerParameter gain = (IntegerParameter)main["/Camera/Gain"];
		Assert.Equal(new object[] { 5, 0, 20, 2, "dB" }, new object[] { gain.Value, gain.Min, gain.Max, gain.Step, gain.Unit });
		Assert.Equal(8, ((TextParameter)main["/Decoder/Match string"]).Length);
		Assert.Equal("14", ((DisplayParameter)main["/Info/DeviceID"]).Value);
		// A lookup of an unknown path or of null yields null rather than throwing.
		Assert.Null(main["/No/such"]);
		Assert.Null(main[(string)null]);
		// AdditionalSetups is indexed by setup id. Id 0 is the main setup object itself, id 1 has
		// no setup, and AllSetups counts only the two present.
		Assert.Same(c.MainSetup, c.AdditionalSetups[0]);
		Assert.True(((BooleanParameter)c.AdditionalSetups[2].ContentDataObjects["/Camera/Auto"]).Value);
		Assert.Null(c.AdditionalSetups[1]);
		Assert.Equal(2, c.AllSetups.Count);
		Assert.Equal("14", c.DeviceInfo.ContentDataObjects["/Info/DeviceID"].ValueString);
	}

	[Fact]
	public void ValueChangedFiresOnlyOnChange()
	{
		SetupContainer c = SetupContainer.Parse(Xml);
		IntegerParameter gain = (IntegerParameter)c.MainSetup.ContentDataObjects["/Camera/Gain"];
		int changes = 0;
		ArrayList fromDevice = new ArrayList();
		gain.ValueChanged += delegate { changes++; };
		c.ParameterValueChanged += delegate(object sender, ParameterValueChangedEventArgs e) { Assert.Same(gain, sender); fromDevice.Add(e.FromDevice); };
		// Writing the current value 5, or setting it again as text, counts as no change: no event
		// fires and SetValueString returns false.
		gain.Value = 5;
		Assert.False(gain.SetValueString("5", true));
		gain.Value = 7;
		Assert.True(gain.SetValueString("9", true));
		Assert.Equal(2, changes);
		// Only 7 and 9 fire. The container event passes the parameter as sender and flags only the
		// SetValueString call as coming from the device.
		Assert.Equal(new object[] { false, true }, fromDevice.ToArray());
		// 21 is above max 20.
		Assert.Throws<FormatException>(() => gain.SetValueString("21", true));
	}

	[Fact]
	public void ExpressionEvaluatesAndFindsDependencies()
	{
		SetupContainer c = SetupContainer.Parse(Xml);
		ParameterDictionary main = c.MainSetup.ContentDataObjects;
		ContentParameter illumination = main["/Camera/Illumination"];
		Assert.True(ExpressionEvaluator.Evaluate(illumination.Show, illumination));
		// An enumeration compares both with its description External and with its numeric value 1,
		// and !(1 < 1) holds.
		Assert.True(ExpressionEvaluator.Evaluate("[/Camera/Illumination] == 'External' && !([/Camera/Illumination] < 1)", illumination));
		// The result is false, so both the comparison against an unknown path and DeviceID 14 ==
		// 13 are false.
		Assert.False(ExpressionEvaluator.Evaluate("[/No/such] != 3 || [/Info/DeviceID] == 13", illumination));
		((IntegerParameter)main["/Camera/Gain"]).Value = 4;
		Assert.False(ExpressionEvaluator.Evaluate(illumination.Show, illumination));
		ContentParameterCollection deps = new ContentParameterCollection();
		ExpressionEvaluator.DependsOn(illumination.Show, illumination, deps);
		ExpressionEvaluator.DependsOn("[/Camera/Auto] || [/No/such]", illumination, deps);
		// Auto and Gain come from the show condition in order of appearance. The second call adds
		// no second Auto and nothing for the unknown path.
		Assert.Equal(new ContentParameter[] { main["/Camera/Auto"], main["/Camera/Gain"] }, deps.ToArray());
		Assert.Throws<FormatException>(() => ExpressionEvaluator.Evaluate("[/Camera/Auto] ==", illumination));
	}

	[Theory]
	[InlineData("<Device><Setup id='0'><Parameter path='/a' class='Float' value='1' /></Setup></Device>", "unknown class")]
	[InlineData("<Device><Setup id='0'><Parameter path='/a' class='Enumeration' value='0' /></Setup></Device>", "no items")]
	[InlineData("<Device><Setup id='0'><Parameter path='/a' class='Integer' value='30' min='0' max='20' /></Setup></Device>", "outside 0..20")]
	[InlineData("<Device><Setup id='1' /></Device>", "no main setup")]
	public void BadDescriptionIsRefused(string xml, string reason)
	{
		// Each case gives text the message must contain: an unknown class Float, an enumeration
		// without Item elements, value 30 outside min 0 and max 20, and no setup with id 0.
		FormatException e = Assert.Throws<FormatException>(() => SetupContainer.Parse(xml));
		Assert.Contains(reason, e.Message);
	}
}
