using System.IO;
using System.Xml.Serialization;

namespace JALRERIX.Infrastructure.Communication
{
    /// <summary>
    /// 通信方式
    /// </summary>
    public enum CommType
    {
        Serial,
        Tcp,
    }

    /// <summary>
    /// 编码方式(ASCII或HEX)
    /// </summary>
    public enum EncodingType
    {
        ASCII,
        Hex,
    }

    /// <summary>
    /// 通信属性
    /// </summary>
    public class CommunicationProperty
    {
        public CommType CommType { get; set; }
    }

    /// <summary>
    /// 通信属性工厂: converts a port's communication property to the text kept in
    /// PortInfo.PropertyValue and back.
    /// </summary>
    public static class CommSimpleFactory
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(CommunicationProperty));

        public static string CommunicationPropertyTostring(CommunicationProperty property, CommType commType)
        {
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, property);
                return writer.ToString();
            }
        }

        /// <summary>
        /// The text only has meaning together with the port's CommType, so it is read as that type.
        /// </summary>
        public static CommunicationProperty CommunicationPropertyFromstring(string text, CommType commType)
        {
            using (StringReader reader = new StringReader(text))
            {
                CommunicationProperty property = (CommunicationProperty)serializer.Deserialize(reader);
                property.CommType = commType;
                return property;
            }
        }
    }
}
