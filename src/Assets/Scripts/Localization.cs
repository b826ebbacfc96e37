/*
 * Looks up translated strings by key in an XML TextAsset that is parsed through
 * LocalizationSerializer on the first lookup and then cached. Text returns an empty string before
 * Start has set the instance, and returns the key between triple slashes when it is missing, so
 * "Play" becomes "///Play///".
 */
using UnityEngine;
using System.Collections.Generic;

public class Localization : MonoBehaviour
{
	public TextAsset xml;

	private Dictionary<string, string> _dictionary;
	private static Localization _instance;

	private Dictionary<string, string> dictionary
	{
		get
		{
			if (_dictionary == null)
			{
				_dictionary = LocalizationSerializer.Deserialize(xml.text);
			}
			return _dictionary;
		}
	}

	// Use this for initialization
	void Start()
	{
		_instance = this;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public static string Text(string text)
	{
		if (_instance == null)
		{
			return string.Empty;
		}
		if (!_instance.dictionary.ContainsKey(text))
		{
			return string.Format("///{0}///", text);
		}
		// Translations are always returned in upper case.
		return _instance.dictionary[text].ToUpper();
	}
}
