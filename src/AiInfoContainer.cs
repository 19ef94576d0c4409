/*
 * Reads AI tuning values from an XML text asset under a Resources folder into a container whose
 * AiInfo element holds them.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.IO;
public class AiInfoContainer
{
    [XmlElement("AiInfo")]
    public AIInfo aiInfo;

    /// <summary>
    /// Nạp file xml
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static AiInfoContainer Load(string path)
    {
        // The path is resolved relative to a Resources folder and given without a file extension.
        TextAsset _xml = Resources.Load<TextAsset>(path);

        var serializer = new XmlSerializer(typeof(AiInfoContainer));
        //Read from Resource folder

        StringReader reader = new StringReader(_xml.text);
        var instance = serializer.Deserialize(reader) as AiInfoContainer;
        reader.Close();
        return instance;
    }
}
