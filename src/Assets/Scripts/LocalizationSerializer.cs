/*
 * Converts between a string dictionary and XML that holds a list of TextItem key and text pairs,
 * using XmlSerializer in both directions. Deserialize is the path Localization reads through, and
 * Serialize writes the same format back. Each direction first goes through a private Convert
 * overload that switches between the list and the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

public class LocalizationSerializer
{

	public static string Serialize(Dictionary<string, string> dictionary)
	{
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<TextItem>));
		using (StringWriter stringWriter = new StringWriter())
		{
			xmlSerializer.Serialize(stringWriter, Convert(dictionary));
			return stringWriter.ToString();
		}
	}

	public static Dictionary<string, string> Deserialize(string xml)
	{
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<TextItem>));
		using (StringReader stringReader = new StringReader(xml))
		{
			return Convert(xmlSerializer.Deserialize(stringReader) as List<TextItem>);
		}
	}

	private static Dictionary<string, string> Convert(List<TextItem> list)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		foreach (TextItem item in list)
		{
			// Add throws on a repeated key, so each key must appear only once in the XML.
			dictionary.Add(item.key, item.text);
		}
		return dictionary;
	}

	private static List<TextItem> Convert(Dictionary<string, string> dictionary)
	{
		List<TextItem> list = new List<TextItem>();
		// Items are written in the dictionary's enumeration order.
		foreach (string key in dictionary.Keys)
		{
			var intermediate = new TextItem
			{
				key = key,
				text = dictionary[key]
			};
			list.Add(intermediate);
		}
		return list;
	}
}

/// <summary>
/// XmlSerializer writes and reads these public fields as child elements named key and text.
/// </summary>
public class TextItem
{
	public string key;
	public string text;
}
