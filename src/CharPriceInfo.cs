using UnityEngine;
using System.Xml.Serialization;
using System.IO;

/// <summary>
/// Character prices by index, from Resources/charpriceinfo.xml. A price of 0 is free.
/// </summary>
public class CharPriceInfo
{
    [XmlArray("charPrices"), XmlArrayItem("price")]
    public int[] charPrices;

    public static CharPriceInfo Load(string path)
    {
        TextAsset _xml = Resources.Load<TextAsset>(path);
        var serializer = new XmlSerializer(typeof(CharPriceInfo));
        StringReader reader = new StringReader(_xml.text);
        var instance = serializer.Deserialize(reader) as CharPriceInfo;
        reader.Close();
        return instance;
    }
}
