using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;
using Xunit;

public class ResourcesTests
{
	/// <summary>
	/// Every form that does new ResourceManager(typeof(X)) has X.resx beside it holding each name the
	/// form asks for, with a value of the type the form casts it to, and X lives in the namespace the
	/// build embeds X.resx under (root namespace + folder).
	/// </summary>
	[Fact]
	public void EveryFormResourceNameIsInTheResxBesideItsClass()
	{
		string dir = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "SetupTool.sln")))
			dir = Path.GetDirectoryName(dir);
		string src = Path.Combine(dir, "src");
		Hashtable types = new Hashtable();
		types["System.Drawing.Icon"] = typeof(System.Drawing.Icon);
		types["System.Drawing.Image"] = typeof(System.Drawing.Image);
		types["System.Windows.Forms.ImageListStreamer"] = typeof(System.Windows.Forms.ImageListStreamer);
		types["System.Windows.Forms.AxHost.State"] = typeof(System.Windows.Forms.AxHost.State);
		int checkedNames = 0;
		foreach (string file in Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories))
		{
			string code = File.ReadAllText(file);
			Match owner = Regex.Match(code, @"ResourceManager\(\s*typeof\(([\w.]+)\)\)");
			if (!owner.Success)
				continue;
			string cls = owner.Groups[1].Value.Substring(owner.Groups[1].Value.LastIndexOf('.') + 1);
			string folder = Path.GetDirectoryName(file).Substring(src.Length).Replace(Path.DirectorySeparatorChar, '.');
			Assert.Equal("Cognex.GalnoRia.DataMan.UI" + folder, Regex.Match(code, @"namespace ([\w.]+)").Groups[1].Value);
			Hashtable resx = new Hashtable();
			using (ResXResourceReader reader = new ResXResourceReader(Path.Combine(Path.GetDirectoryName(file), cls + ".resx")))
				foreach (DictionaryEntry entry in reader)
					resx[entry.Key] = entry.Value;
			foreach (Match m in Regex.Matches(code, @"\(\s*\(?([\w.]+)\)?\s*\(?resources\.GetObject\(""([^""]+)""\)"))
			{
				Type type = (Type)types[m.Groups[1].Value];
				Assert.True(type != null && type.IsInstanceOfType(resx[m.Groups[2].Value]), cls + ": " + m.Groups[2].Value);
				checkedNames++;
			}
		}
		Assert.True(checkedNames > 100);
	}
}
