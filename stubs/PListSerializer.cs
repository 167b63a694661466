// Stand-in for the PListSerializer plug-in that the game's scripts call: reads and writes
// XML property lists into a Hashtable, handing the format itself to the plist-cil package.
using System.Collections;
using System.IO;
using Claunia.PropertyList;

public class PListSerializer
{
	public static void LoadPlistFromFile(string path, Hashtable table)
	{
		foreach (var pair in (NSDictionary)PropertyListParser.Parse(path)) table[pair.Key] = ToValue(pair.Value);
	}
	//===========================================
	public static void SavePlistToFile(string path, Hashtable table)
	{
		PropertyListParser.SaveAsXml(ToPlist(table), new FileInfo(path));
	}
	//===========================================
	static object ToValue(NSObject ob)
	{
		switch (ob)
		{
		case NSNumber n: return n.isBoolean() ? n.ToBool() : n.isInteger() ? n.ToInt() : (object)n.floatValue();
		case NSString s: return s.Content;
		case NSDictionary d:
			Hashtable table = new Hashtable();
			foreach (var pair in d) table[pair.Key] = ToValue(pair.Value);
			return table;
		case NSArray a:
			ArrayList list = new ArrayList();
			foreach (NSObject item in a) list.Add(ToValue(item));
			return list;
		}
		return ob.ToObject();
	}
	//===========================================
	static NSObject ToPlist(object value)
	{
		switch (value)
		{
		case Hashtable table:
			NSDictionary d = new NSDictionary();
			foreach (DictionaryEntry e in table) d.Add((string)e.Key, ToPlist(e.Value));
			return d;
		case ArrayList list:
			NSArray a = new NSArray();
			foreach (object item in list) a.Add(ToPlist(item));
			return a;
		}
		return NSObject.Wrap(value);
	}
}
