/*
 * Holds sprite and background arrays for editor scripts, and a map class whose string fields take
 * the version, orientation, size and tile-size attributes in XML deserialization.
 */
using UnityEngine;
using System.Xml.Serialization;

public class LevelEditorBase : MonoBehaviour {
	public Sprite[] sprites;
	public Sprite[] backgrounds;
}

public class map{
	[XmlAttribute("version")]
	public string version;
	[XmlAttribute("orientation")]
	public string orientation;
	[XmlAttribute("width")]
	public string width;
	[XmlAttribute("height")]
	public string height;
	[XmlAttribute("tilewidth")]
	public string tilewidth;
	[XmlAttribute("tileheight")]
	public string tileheight;
}
