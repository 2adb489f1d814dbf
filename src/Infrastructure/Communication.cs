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
    /// 通信属性工厂
    /// </summary>
    public static class CommSimpleFactory
    {
        public static string CommunicationPropertyTostring(CommunicationProperty property, CommType commType)
        {
            return "";
        }

        public static CommunicationProperty CommunicationPropertyFromstring(string text, CommType commType)
        {
            return null;
        }
    }
}
